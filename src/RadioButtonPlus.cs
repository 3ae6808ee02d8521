/*
 * Draws a radio button with its own circular indicator painted over the standard rendering. The
 * hover and leave handlers set or clear _isHot and force a repaint. OnPaint reads that flag
 * together with Checked to choose the indicator image and the ring's color and thickness. The
 * color fields are read on every paint, so a change shows on the next repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace OneKeyToolsPlus
{
    public class RadioButtonPlus : RadioButton
    {
        #region 属性字段

        public Color RadioColor = Color.FromArgb(127, 127, 127);//无指针外圈颜色
        public Color RadioBgColor = Color.White;//单选按钮背景内圈颜色
        public Color HotRadioColor = Color.FromArgb(183, 71, 42);//滑过颜色
        /// <summary>
        /// Set by OnMouseHover and cleared by OnMouseLeave; OnPaint uses it to pick the hover image
        /// and the thicker ring.
        /// </summary>
        public bool _isHot = false;//是否滑过

        #endregion

        #region 构造函数

        public RadioButtonPlus()
        {
            InitializeComponent();
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
        }

        /// <summary>
        /// Adds the control to the designer container so it is disposed with it; unlike the
        /// parameterless constructor, this one keeps the inherited font and text color.
        /// </summary>
        public RadioButtonPlus(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region Private Components
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region 事件测试
        /// <summary>
        /// Hover is raised only after the mouse rests over the control, not on entry, so the hot
        /// look appears after a short pause; Invalidate makes OnPaint redraw with the new flag.
        /// </summary>
        protected override void OnMouseHover(System.EventArgs e)
        {
            _isHot = true;
            base.OnMouseHover(e);
            this.Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs eventargs)
        {
            _isHot = false;
            base.OnMouseLeave(eventargs);
            this.Invalidate();
        }
        #endregion

        #region 绘制
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graphics = e.Graphics;
            // The square is three fifths of the control height, left-aligned and vertically
            // centered; with Height 20 it is (0, 4, 12, 12).
            Rectangle rect = new Rectangle(0, this.Height / 5, this.Height * 3 / 5, this.Height * 3 / 5);
            // 消除锯齿 图形图像尽可能平滑
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (SolidBrush bgBrush = new SolidBrush(this.RadioBgColor))
            {
                // 填充图形 填充单选时外圆
                graphics.FillEllipse(bgBrush, rect);
            }
            // 对象单选就绘制单选对象 中间的小圆点
            if (this.Checked == true)
            {
                // Shrinks the square by one pixel on each side so the image sits inside the ring,
                // e.g. (0, 4, 12, 12) becomes (1, 5, 10, 10); the Inflate(1, 1) below restores it
                // so the ring is drawn at full size.
                rect.Inflate(-1, -1);
                if (_isHot == true)
                {

                    //填充内部horvercont的样子

                    graphics.DrawImage(Properties.Resources.OKPLUS_4, rect);
                }
                else
                {
                    graphics.DrawImage(Properties.Resources.OKPLUS_5, rect);
                }
                rect.Inflate(1, 1);
            }

            if (_isHot == true)
            {
                // hot时 绘制圆圈更粗
                using (System.Drawing.Pen hotPen = new Pen(this.HotRadioColor, 2F))
                {
                    // The 2-pixel pen is centered on the ellipse bounds, so the hot ring reaches
                    // half a pixel further inward and outward than the 1-pixel ring.
                    graphics.DrawEllipse(hotPen, rect);
                }
            }
            else
            {
                // 正常时绘制正常圆圈
                using (System.Drawing.Pen normalPen = new Pen(this.RadioColor, 1F))
                {
                    graphics.DrawEllipse(normalPen, rect);
                }
            }
        }
        #endregion
    }
}
