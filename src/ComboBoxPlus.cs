using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 只能从列表中选择的平面下拉框，边框颜色可设。背景和文字用 BackColor、ForeColor，边框和下拉箭头在系统绘制之后画上。
    /// </summary>
    public class ComboBoxPlus : ComboBox
    {
        Color _bdColor = Color.FromArgb(127, 127, 127);//边框颜色

        const int WM_PAINT = 0x000F;

        public ComboBoxPlus()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FlatStyle = FlatStyle.Flat;
            this.BackColor = Color.White;
            this.ForeColor = Color.FromArgb(30, 30, 30);
        }

        [Description("下拉框边框颜色")]
        [Category("自定义属性")]
        public Color BdColor
        {
            get { return _bdColor; }
            set { _bdColor = value; this.Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = this.CreateGraphics())
                using (SolidBrush back = new SolidBrush(this.BackColor))
                using (SolidBrush fore = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
                using (Pen pen = new Pen(_bdColor))
                {
                    // 下拉按钮区域也按 BackColor/ForeColor 重画，箭头居中
                    int w = SystemInformation.VerticalScrollBarWidth;
                    g.FillRectangle(back, this.Width - w - 1, 1, w, this.Height - 2);
                    int cx = this.Width - 1 - w / 2, cy = this.Height / 2;
                    g.FillPolygon(fore, new Point[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
                    g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
        }
    }
}
