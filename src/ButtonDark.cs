using System.ComponentModel;
using System.Drawing;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 深色按钮：强调色底、白字，绘制与 ButtonLight 相同，只是默认配色不同。
    /// DarkModeChange 不按名称匹配 buttonDark，所以它保留设计器配色。
    /// </summary>
    public class ButtonDark : ButtonLight
    {
        public ButtonDark()
        {
            this.BackColor = Color.FromArgb(183, 71, 42);
            this.ForeColor = Color.White;
            this.FlatAppearance.BorderColor = Color.FromArgb(183, 71, 42);
            this.FlatAppearance.MouseOverBackColor = Color.FromArgb(210, 71, 38);
            this.FlatAppearance.MouseDownBackColor = Color.FromArgb(150, 55, 30);
        }

        public ButtonDark(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
