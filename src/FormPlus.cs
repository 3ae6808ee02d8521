using System.Drawing;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 所有对话框的基类：固定大小、居中显示。配色由 DarkModeChange 在各窗体 Load 时设置。
    /// </summary>
    public class FormPlus : Form
    {
        public FormPlus()
        {
            this.BackColor = Color.FromArgb(243, 242, 241);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
