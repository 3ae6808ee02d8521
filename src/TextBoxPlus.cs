using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 带边框颜色、空白提示文字、文字边距的文本框。设计器把它设为无边框多行，边框和提示文字在系统绘制之后画上。
    /// </summary>
    public class TextBoxPlus : TextBox
    {
        #region 属性字段
        Color _borderColor = Color.FromArgb(127, 127, 127);//边框颜色
        Color _hotBorderColor = Color.FromArgb(183, 71, 42);//滑过或获得焦点时边框颜色
        string _emptyText = "";//无内容时的提示文字
        Color _emptyTextColor = Color.DarkGray;//提示文字颜色
        Padding _textMargin = new Padding(2);//文字与边框的距离
        bool _allowReturn = false;//是否允许回车换行
        bool _isHot = false;//是否滑过

        const int WM_PAINT = 0x000F;
        const int EM_SETRECT = 0x00B3;
        #endregion

        public TextBoxPlus()
        {
            this.BorderStyle = BorderStyle.None;
            this.Multiline = true;
            this.WordWrap = false;
        }

        public TextBoxPlus(IContainer container) : this()
        {
            container.Add(this);
        }

        #region 自定义属性
        [Description("边框颜色")]
        [Category("自定义属性")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }

        [Description("滑过或获得焦点时的边框颜色")]
        [Category("自定义属性")]
        public Color HotBorderColor
        {
            get { return _hotBorderColor; }
            set { _hotBorderColor = value; this.Invalidate(); }
        }

        [Description("无内容时显示的提示文字")]
        [Category("自定义属性")]
        public string EmptyText
        {
            get { return _emptyText; }
            set { _emptyText = value ?? ""; this.Invalidate(); }
        }

        [Description("提示文字颜色")]
        [Category("自定义属性")]
        public Color EmptyTextColor
        {
            get { return _emptyTextColor; }
            set { _emptyTextColor = value; this.Invalidate(); }
        }

        [Description("文字与边框的距离")]
        [Category("自定义属性")]
        public Padding TextMargin
        {
            get { return _textMargin; }
            set { _textMargin = value; SetTextRect(); this.Invalidate(); }
        }

        [Description("是否允许回车换行")]
        [Category("自定义属性")]
        public bool AllowReturn
        {
            get { return _allowReturn; }
            set { _allowReturn = value; }
        }
        #endregion

        #region 文字区域
        [StructLayout(LayoutKind.Sequential)]
        struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref RECT lParam);

        /// <summary>
        /// 多行文本框的文字区域按 TextMargin 内缩（Windows 的 EM_SETRECT；其他平台没有这条消息，文字保持原位）
        /// </summary>
        void SetTextRect()
        {
            if (!this.IsHandleCreated || Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            RECT rc = new RECT
            {
                Left = _textMargin.Left,
                Top = _textMargin.Top,
                Right = this.ClientSize.Width - _textMargin.Right,
                Bottom = this.ClientSize.Height - _textMargin.Bottom
            };
            SendMessage(this.Handle, EM_SETRECT, IntPtr.Zero, ref rc);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SetTextRect();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetTextRect();
        }
        #endregion

        #region 事件
        protected override void OnMouseEnter(EventArgs e)
        {
            _isHot = true;
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _isHot = false;
            base.OnMouseLeave(e);
            this.Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// KeyPress 事件先照常触发（处理程序能看到回车），不允许换行时再把回车标为已处理。
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!_allowReturn && (e.KeyChar == '\r' || e.KeyChar == '\n'))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region 绘制
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    if (this.Text.Length == 0 && !this.Focused && _emptyText.Length > 0)
                    {
                        Rectangle rect = new Rectangle(_textMargin.Left, _textMargin.Top,
                            this.Width - _textMargin.Horizontal, this.Height - _textMargin.Vertical);
                        TextRenderer.DrawText(g, _emptyText, this.Font, rect, _emptyTextColor,
                            TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPadding);
                    }
                    using (Pen pen = new Pen(this.Focused || _isHot ? _hotBorderColor : _borderColor))
                    {
                        g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                    }
                }
            }
        }
        #endregion
    }
}
