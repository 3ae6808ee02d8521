using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 右键菜单，由自带的 PlusRenderer 按下列颜色绘制。
    /// </summary>
    public class ContextMenuStripPlus : ContextMenuStrip
    {
        #region 属性字段
        Color _fontColor = Color.FromArgb(30, 30, 30);//文字颜色
        Color _dropDownBorder = Color.FromArgb(183, 71, 42);//菜单边框
        Color _mainMenuBackColor = Color.FromArgb(252, 252, 252);//主菜单底色（边框内上下留白处）
        Color _mainMenuStartColor = Color.FromArgb(252, 252, 252);//主菜单背景渐变起始（左上，露在分隔符处）
        Color _mainMenuEndColor = Color.FromArgb(252, 252, 252);//主菜单背景渐变结束（右下）
        Color _marginStartColor = Color.FromArgb(252, 252, 252);//图标侧边渐变起始
        Color _marginEndColor = Color.FromArgb(252, 252, 252);//图标侧边渐变结束
        Color _dropDownItemBackColor = Color.FromArgb(252, 252, 252);//菜单项背景（图标侧边右侧），及子菜单背景
        Color _dropDownItemStartColor = Color.FromArgb(183, 71, 42);//悬停项边框渐变起始
        Color _dropDownItemEndColor = Color.FromArgb(183, 71, 42);//悬停项边框渐变结束
        Color _menuItemStartColor = Color.FromArgb(252, 240, 237);//悬停项填充渐变起始
        Color _menuItemEndColor = Color.FromArgb(252, 240, 237);//悬停项填充渐变结束
        Color _separatorColor = Color.FromArgb(127, 127, 127);//分隔符颜色
        #endregion

        public ContextMenuStripPlus()
        {
            this.Font = new Font("微软雅黑", 9F);
            this.Renderer = new PlusRenderer(this);
        }

        public ContextMenuStripPlus(IContainer container) : this()
        {
            container.Add(this);
        }

        #region 自定义属性
        [Description("文字颜色")]
        [Category("自定义属性")]
        public Color FontColor { get { return _fontColor; } set { _fontColor = value; this.Invalidate(); } }

        [Description("菜单边框颜色")]
        [Category("自定义属性")]
        public Color DropDownBorder { get { return _dropDownBorder; } set { _dropDownBorder = value; this.Invalidate(); } }

        [Description("主菜单底色")]
        [Category("自定义属性")]
        public Color MainMenuBackColor { get { return _mainMenuBackColor; } set { _mainMenuBackColor = value; this.Invalidate(); } }

        [Description("主菜单背景渐变起始颜色（左上角）")]
        [Category("自定义属性")]
        public Color MainMenuStartColor { get { return _mainMenuStartColor; } set { _mainMenuStartColor = value; this.Invalidate(); } }

        [Description("主菜单背景渐变结束颜色（右下角）")]
        [Category("自定义属性")]
        public Color MainMenuEndColor { get { return _mainMenuEndColor; } set { _mainMenuEndColor = value; this.Invalidate(); } }

        [Description("图标侧边渐变起始颜色")]
        [Category("自定义属性")]
        public Color MarginStartColor { get { return _marginStartColor; } set { _marginStartColor = value; this.Invalidate(); } }

        [Description("图标侧边渐变结束颜色")]
        [Category("自定义属性")]
        public Color MarginEndColor { get { return _marginEndColor; } set { _marginEndColor = value; this.Invalidate(); } }

        [Description("菜单项背景颜色")]
        [Category("自定义属性")]
        public Color DropDownItemBackColor { get { return _dropDownItemBackColor; } set { _dropDownItemBackColor = value; this.Invalidate(); } }

        [Description("悬停项边框渐变起始颜色")]
        [Category("自定义属性")]
        public Color DropDownItemStartColor { get { return _dropDownItemStartColor; } set { _dropDownItemStartColor = value; this.Invalidate(); } }

        [Description("悬停项边框渐变结束颜色")]
        [Category("自定义属性")]
        public Color DropDownItemEndColor { get { return _dropDownItemEndColor; } set { _dropDownItemEndColor = value; this.Invalidate(); } }

        [Description("悬停项填充渐变起始颜色")]
        [Category("自定义属性")]
        public Color MenuItemStartColor { get { return _menuItemStartColor; } set { _menuItemStartColor = value; this.Invalidate(); } }

        [Description("悬停项填充渐变结束颜色")]
        [Category("自定义属性")]
        public Color MenuItemEndColor { get { return _menuItemEndColor; } set { _menuItemEndColor = value; this.Invalidate(); } }

        [Description("分隔符颜色")]
        [Category("自定义属性")]
        public Color SeparatorColor { get { return _separatorColor; } set { _separatorColor = value; this.Invalidate(); } }
        #endregion

        #region 绘制
        static void FillGradient(Graphics g, Rectangle rect, Color start, Color end, LinearGradientMode mode)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, start, end, mode))
            {
                g.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// 绘制顺序：底色和背景渐变，图标侧边，再逐项绘制（未悬停项填菜单项背景，悬停项用渐变填充和边框）。
        /// </summary>
        class PlusRenderer : ToolStripRenderer
        {
            readonly ContextMenuStripPlus m;
            int marginRight = 0;//图标侧边的右边界，菜单项背景从这里开始

            public PlusRenderer(ContextMenuStripPlus menu)
            {
                m = menu;
            }

            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                Rectangle rect = new Rectangle(Point.Empty, e.ToolStrip.Size);
                marginRight = 0;
                if (e.ToolStrip == m)
                {
                    using (SolidBrush brush = new SolidBrush(m.MainMenuBackColor))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                    }
                    FillGradient(e.Graphics, e.ToolStrip.DisplayRectangle, m.MainMenuStartColor, m.MainMenuEndColor, LinearGradientMode.ForwardDiagonal);
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(m.DropDownItemBackColor))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                    }
                }
            }

            protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
            {
                FillGradient(e.Graphics, e.AffectedBounds, m.MarginStartColor, m.MarginEndColor, LinearGradientMode.Horizontal);
                marginRight = e.AffectedBounds.Right;
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                using (Pen pen = new Pen(m.DropDownBorder))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
                }
            }

            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                if (!e.Item.Selected || !e.Item.Enabled)
                {
                    using (SolidBrush brush = new SolidBrush(m.DropDownItemBackColor))
                    {
                        int left = System.Math.Max(2, marginRight - e.Item.Bounds.X);
                        e.Graphics.FillRectangle(brush, left, 0, e.Item.Width - left - 2, e.Item.Height);
                    }
                    return;
                }
                Rectangle rect = new Rectangle(2, 0, e.Item.Width - 4, e.Item.Height - 1);
                FillGradient(e.Graphics, rect, m.MenuItemStartColor, m.MenuItemEndColor, LinearGradientMode.Vertical);
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, m.DropDownItemStartColor, m.DropDownItemEndColor, LinearGradientMode.Vertical))
                using (Pen pen = new Pen(brush))
                {
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }

            protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
            {
                int y = e.Item.Height / 2;
                using (Pen pen = new Pen(m.SeparatorColor))
                {
                    e.Graphics.DrawLine(pen, 4, y, e.Item.Width - 4, y);
                }
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                e.TextColor = e.Item.Enabled ? m.FontColor : SystemColors.GrayText;
                base.OnRenderItemText(e);
            }

            protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
            {
                e.ArrowColor = m.FontColor;
                base.OnRenderArrow(e);
            }

            protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
            {
                // 勾选项：边框色方框内画一个文字色的勾
                Rectangle rect = e.ImageRectangle;
                using (Pen pen = new Pen(m.DropDownBorder))
                {
                    e.Graphics.DrawRectangle(pen, rect.X - 1, rect.Y - 1, rect.Width + 1, rect.Height + 1);
                }
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (Pen pen = new Pen(m.FontColor, 2F))
                {
                    e.Graphics.DrawLines(pen, new Point[] {
                        new Point(rect.X + rect.Width / 4, rect.Y + rect.Height / 2),
                        new Point(rect.X + rect.Width * 2 / 5, rect.Y + rect.Height * 3 / 4),
                        new Point(rect.X + rect.Width * 3 / 4, rect.Y + rect.Height / 4) });
                }
                e.Graphics.SmoothingMode = SmoothingMode.None;
            }
        }
        #endregion
    }
}
