/*
 * An owner-drawn ListBox that paints each row itself and keeps its own highlight list, mitems,
 * apart from the base selection. The row in clickItem also gets inline delete, move-down and
 * move-up icons. OnMouseMove sets DelUpDown when the pointer is over one of those icons on the
 * clickItem row, and the next left click acts on it by raising BtnDelete, BtnDown or BtnUP.
 * Between them, OnMouseClick and OnKeyDown decide what mitems and the base selection hold.
 * OnKeyDown and OnKeyUp keep the Ctrl and Shift flags that choose how a click extends the
 * highlight. _isMouseClick is set before each selection change the control makes itself, so that
 * OnSelectedIndexChanged skips the base event and leaves mitems alone.
 */
using OneKeyToolsPlus.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public partial class ListBoxPlus : ListBox
    {
        /// <summary>
        /// Colors exposed through the properties below; changing them through the properties
        /// triggers a repaint.
        /// </summary>
        Color _boxBorderColor = Color.FromArgb(127, 127, 127);//整体边框颜色
        Color _hotBdColor = Color.FromArgb(232, 221, 219);//代表所选项边框颜色
        Color _hotItemBgColor = Color.FromArgb(252, 240, 237);//代表所选项背景颜色
        Color _hotFontColor = Control.DefaultForeColor;//代表所选项字体颜色

        /// <summary>
        /// Icon images read from the project resources when each instance is created, and drawn on
        /// the clickItem row by OnPaint.
        /// </summary>
        readonly Image DeleteImage = Resources.OKPlus_Delete;
        readonly Image DownImage = Resources.OKPlus_DownArrow;
        readonly Image UpImage = Resources.OKPlus_UpArrow;

        /// <summary>
        /// The row the pointer last moved over. OnMouseMove sets it and OnMouseLeave clears it; a
        /// plain click with no icon armed makes it the clickItem.
        /// </summary>
        public ListBoxItemPlus mouseItem;
        /// <summary>
        /// The row that owns the inline icons and anchors Shift ranges; whenever it is assigned a
        /// row, that entry's IsFocus is set true, and it is null when nothing is highlighted.
        /// </summary>
        public ListBoxItemPlus clickItem;

        /// <summary>
        /// The entries OnPaint draws highlighted. Ctrl inserts keep it in row order, Shift rebuilds
        /// it as a contiguous range, and OnSelectedIndexChanged copies it from SelectedItems.
        /// </summary>
        List<ListBoxItemPlus> mitems = new List<ListBoxItemPlus>();

        /// <summary>
        /// Scratch hit rectangles, recomputed for each row inside the mouse loops; after a loop
        /// they hold the values for the last row examined.
        /// </summary>
        Rectangle bounds;
        Rectangle deleteBounds;
        Rectangle DownBounds;
        Rectangle UpBounds;

        /// <summary>
        /// Icon armed by OnMouseMove: 1 delete, 2 move down, 3 move up, 0 none. OnMouseClick acts
        /// on it and then resets it to 0.
        /// </summary>
        public int DelUpDown;

        /// <summary>
        /// _isMouseClick and _isKeysClick gate OnSelectedIndexChanged and are reset there after
        /// each notification; _isCtrlSel and _isShiftSel hold the modifier state between key down
        /// and key up.
        /// </summary>
        bool _isMouseClick = false,_isKeysClick=false,_isCtrlSel=false,_isShiftSel=false;
        public delegate void BtnClickHandle(object sender, EventArgs e);

        public ListBoxPlus()
        {
            InitializeComponent();
            // The base Items and SelectedItems are hidden by the wrapper collections created here,
            // which receive this control.
            this.Items = new ListBoxItemCollectionPlus(this);
            this.SelectedItems = new ListBoxItemSelectedCollectionPlus(this);
            this.BorderStyle = BorderStyle.None;
            this.ForeColor = Color.FromArgb(30, 30, 30);
            // OwnerDrawVariable makes the base list ask OnMeasureItem for each row height; with
            // UserPaint set below, OnPaint draws the rows.
            this.DrawMode = DrawMode.OwnerDrawVariable;

            this.SetStyle(ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.SupportsTransparentBackColor |
                    // Do all painting in WmPaint - so that double buffering is available
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer |
                    ControlStyles.OptimizedDoubleBuffer,
                    true);
            this.UpdateStyles();
            // MultiExtended lets SetSelected(i, true) add a row to the base selection instead of
            // replacing it, which the range and all-items loops below rely on.
            this.SelectionMode = SelectionMode.MultiExtended;
        }

        /// <summary>
        /// 上移事件
        /// </summary>
        public event BtnClickHandle BtnUP;
        /// <summary>
        /// 下移事件
        /// </summary>
        public event BtnClickHandle BtnDown;
        /// <summary>
        /// 删除事件
        /// </summary>
        public event BtnClickHandle BtnDelete;

        /// <summary>
        /// Forwards the given sender with a fresh EventArgs, and does nothing when no handler is
        /// attached.
        /// </summary>
        private void BtnUP_Click(object sender, EventArgs e)
        {
            if (BtnUP != null)
            {
                BtnUP(sender, new EventArgs());
            }
        }

        private void BtnDown_Click(object sender, EventArgs e)
        {
            if (BtnDown != null)
            {
                BtnDown(sender, new EventArgs());
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (BtnDelete != null)
            {
                BtnDelete(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Set once in the constructor and never reassigned, so callers always get the same wrapper
        /// instance.
        /// </summary>
        public new ListBoxItemCollectionPlus Items { get; }

        public new ListBoxItemSelectedCollectionPlus SelectedItems { get; }

        /// <summary>
        /// Expose the base collections, which the new properties hide, to code in the same
        /// assembly.
        /// </summary>
        internal ListBox.ObjectCollection OldItemSource => base.Items;

        internal ListBox.SelectedObjectCollection OldSelectedItemSource => base.SelectedItems;

        /// <summary>
        /// 整体边框颜色
        /// </summary>
        [Description("列表框边框颜色")]
        [Category("自定义属性")]
        public Color BoxBorderColor
        {
            get
            {
                return _boxBorderColor;
            }
            set
            {
                // Repaints only on a real change; Refresh invalidates and repaints immediately, so
                // setting the same color again costs nothing.
                if (_boxBorderColor != value)
                {
                    _boxBorderColor = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 代表所选项边框颜色
        /// </summary>
        [Description("列表框边框热点颜色")]
        [Category("自定义属性")]
        public Color HotBdColor
        {
            get
            {
                return _hotBdColor;
            }
            set
            {
                // Same change check and immediate repaint as the other color properties.
                if (_hotBdColor != value)
                {
                    _hotBdColor = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 代表所选项背景颜色
        /// </summary>
        [Description("所选项背景颜色")]
        [Category("自定义属性")]
        public Color HotItemBgColor
        {
            get
            {
                return _hotItemBgColor;
            }
            set
            {
                // Same change check and immediate repaint as the other color properties.
                if (_hotItemBgColor != value)
                {
                    _hotItemBgColor = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 代表所选项文字颜色
        /// </summary>
        [Description("所选项文字颜色")]
        [Category("自定义属性")]
        public Color HotFontColor
        {
            get
            {
                return _hotFontColor;
            }
            set
            {
                // Same change check and immediate repaint as the other color properties.
                if (_hotFontColor != value)
                {
                    _hotFontColor = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Paints the whole client area itself. Each row gets its name text 24 px in and 4 px down,
        /// an optional 20 by 20 image at the left, and the highlight colors when its entry is in
        /// mitems. The clickItem row also gets its icons.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rectangle = new Rectangle(0, 0, Width - 1, Height - 1);
            using (SolidBrush back = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(back, rectangle);
            }
            // With no items, only the background is filled and base.OnPaint is not called.
            if (this.Items.Count > 0)
            {
                // A fixed 9-point font is used for row text, so the control's Font property does
                // not change how rows are drawn.
                Font font = new Font("微软雅黑", 9);
                SolidBrush hotItemBgBrush = new SolidBrush(HotItemBgColor);
                SolidBrush foreBrush = new SolidBrush(ForeColor);
                SolidBrush hotFontBrush = new SolidBrush(HotFontColor);
                Rectangle itemRectangle;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    itemRectangle = GetItemRectangle(i);
                    if (mitems.Contains(Items[i]))
                    {
                        // The highlight fill is inset by 1 px on every side of the row rectangle.
                        g.FillRectangle(hotItemBgBrush, new Rectangle(itemRectangle.X + 1, itemRectangle.Y + 1, itemRectangle.Width - 2, itemRectangle.Height - 2));
                        g.DrawString(Items[i].Name, font, hotFontBrush, itemRectangle.Left + 24, itemRectangle.Top + 4);
                    }
                    else
                    {
                        g.DrawString(Items[i].Name, font, foreBrush, itemRectangle.Left + 24, itemRectangle.Top + 4);

                    }
                    //添加第一列图标
                    if (Items[i].Image != null)
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        g.DrawImage(Items[i].Image, new Rectangle(itemRectangle.X + 2, itemRectangle.Top + 2, 20, 20));
                    }
                    // Icons are measured from the row width. For a width of 200, down sits at x
                    // 136, up at 156 and delete at 176, each 20 px square; OnMouseMove tests the
                    // same rectangles.
                    if (this.clickItem == this.Items[i])
                    {
                        // Move icons are skipped when there is only one row or every row is
                        // highlighted; the delete icon below is drawn in every case.
                        if (this.Items.Count > 1 && this.mitems.Count != Items.Count)
                        {
                            // For a single highlighted row, the first row gets only down, the last
                            // row gets only up, and any other row gets both.
                            if (this.mitems.Count == 1)
                            {
                                if (i == 0)
                                {
                                    g.DrawImage(DownImage, new Rectangle(itemRectangle.Width - 64, itemRectangle.Top + 2, 20, 20));
                                }
                                else if (i == this.Items.Count - 1)
                                {
                                    g.DrawImage(UpImage, new Rectangle(itemRectangle.Width - 44, itemRectangle.Top + 2, 20, 20));
                                }
                                else
                                {
                                    g.DrawImage(DownImage, new Rectangle(itemRectangle.Width - 64, itemRectangle.Top + 2, 20, 20));
                                    g.DrawImage(UpImage, new Rectangle(itemRectangle.Width - 44, itemRectangle.Top + 2, 20, 20));
                                }
                            }
                            else if (this.mitems.Count > 1)
                            {
                                // The first and last entries of mitems are taken as the
                                // selection's ends. With 5 rows: rows 0 and 1 give down only, rows
                                // 3 and 4 give up only, and rows 1 to 3 give both. If both ends
                                // touch the list edges without covering every row, for example
                                // rows 0 and 4, none of these branches matches and no move icon is
                                // drawn.
                                if (this.Items.IndexOf(this.mitems[0]) == 0 && this.Items.IndexOf(this.mitems[this.mitems.Count - 1]) != Items.Count - 1)
                                {
                                    g.DrawImage(DownImage, new Rectangle(itemRectangle.Width - 64, itemRectangle.Top + 2, 20, 20));
                                }
                                else if (this.Items.IndexOf(this.mitems[this.mitems.Count - 1]) == this.Items.Count - 1 && this.Items.IndexOf(this.mitems[0]) != 0)
                                {
                                    g.DrawImage(UpImage, new Rectangle(itemRectangle.Width - 44, itemRectangle.Top + 2, 20, 20));
                                }
                                else if (this.Items.IndexOf(this.mitems[0]) != 0 && this.Items.IndexOf(this.mitems[this.mitems.Count - 1]) != Items.Count - 1)
                                {
                                    g.DrawImage(DownImage, new Rectangle(itemRectangle.Width - 64, itemRectangle.Top + 2, 20, 20));
                                    g.DrawImage(UpImage, new Rectangle(itemRectangle.Width - 44, itemRectangle.Top + 2, 20, 20));
                                }
                            }
                        }
                        g.DrawImage(DeleteImage, new Rectangle(itemRectangle.Width - 24, itemRectangle.Top + 2, 20, 20));
                    }
                }
                font.Dispose();
                hotItemBgBrush.Dispose();
                foreBrush.Dispose();
                hotFontBrush.Dispose();
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Every real row is 24 px high, which matches the 20 px icons drawn at Top+2; an index of
        /// -1 is passed through untouched.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index > -1)
            {
                e.ItemHeight = 24;
                base.OnMeasureItem(e);
            }
        }
        /// <summary>
        /// Only left clicks change state. When a row already has focus, the click is handled by
        /// Ctrl, Shift or plain rules, and a plain click may carry out the armed icon action. When
        /// no row has focus, the click picks a single row or clears everything.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            bool picked = false;
            if(e.Button== MouseButtons.Left)
            {
                // IsFocus is set true every time this control assigns clickItem, so this normally
                // means "a focused row exists".
                if (this.clickItem != null && this.clickItem.IsFocus)
                {
                    #region Ctrl
                    if (_isCtrlSel)
                    {
                        // The focused row is appended to mitems if it is missing, so it is counted
                        // as part of the Ctrl selection.
                        if (!this.mitems.Contains(this.clickItem))
                        {
                            this.mitems.Add(this.clickItem);
                        }

                        for (int i = 0; i < this.Items.Count; i++)
                        {
                            bounds = GetItemRectangle(i);
                            if (bounds.Contains(e.X, e.Y))
                            {
                                // Ctrl-clicking a highlighted row removes it. If it was the
                                // focused row, focus passes to the first remaining entry, or
                                // clears when none is left.
                                if (this.mitems.Contains(Items[i]))
                                {
                                    if (Items[i] == clickItem)
                                    {
                                        this.mitems.Remove(this.Items[i]);
                                        // The flag is set just before the selection change so that
                                        // any notification it raises is treated as control-made.
                                        _isMouseClick = true;
                                        this.SelectedItems.Remove(this.Items[i]);
                                        if (this.mitems.Count < 1)
                                        {
                                            this.clickItem = null;
                                            this.mitems.Clear();
                                        }
                                        else
                                        {
                                            this.mitems[0].IsFocus = true;
                                            this.clickItem = this.mitems[0];
                                        }
                                    }
                                    else
                                    {
                                        this.mitems.Remove(this.Items[i]);
                                        _isMouseClick = true;
                                        this.SelectedItems.Remove(this.Items[i]);
                                        this.mouseItem = null;
                                    }
                                }
                                else if (this.Items[i] != this.clickItem)
                                {
                                    this.mouseItem = this.Items[i];
                                    // An entry is inserted in mitems before the first entry below
                                    // it, or appended when there is none, so mitems stays in row
                                    // order. OnPaint and OnMouseMove read the first and last
                                    // entries of mitems as the ends of the selection.
                                    int below = this.mitems.FindIndex(m => this.Items.IndexOf(m) > i);
                                    this.mitems.Insert(below < 0 ? this.mitems.Count : below, this.mouseItem);
                                    _isMouseClick = true;
                                    this.SetSelected(i, true);
                                }
                                Invalidate();
                                break;
                            }
                        }
                    }
                    #endregion
                    #region Shift
                    else if (_isShiftSel)
                    {
                        // The Shift range is anchored at the focused row's index.
                        int start = Items.IndexOf(clickItem), end = -1;
                        for (int i = 0; i < Items.Count; i++)
                        {
                            bounds = GetItemRectangle(i);
                            if (bounds.Contains(e.X, e.Y))
                            {
                                if (mitems.Contains(Items[i]))
                                {
                                    // Shift-clicking inside the highlight trims it. For example,
                                    // with mitems at rows 2 to 6, clicking row 4 gives start 4 and
                                    // end 6, so rows 5 and 6 are removed and rows 2 to 4 remain.
                                    start = i;
                                    end = Items.IndexOf(mitems[mitems.Count - 1]);

                                    for (int j = Math.Min(start, end) + 1; j <= Math.Max(start, end); j++)
                                    {
                                        // The flag is set again on every pass because
                                        // OnSelectedIndexChanged clears it after each
                                        // notification.
                                        mitems.Remove(Items[j]);
                                        _isMouseClick = true;
                                        this.SelectedItems.Remove(this.Items[j]);
                                        this.mouseItem = null;
                                    }
                                }
                                else if (this.Items[i] != this.clickItem)
                                {
                                    // Shift-clicking outside the highlight rebuilds it as the
                                    // whole range between anchor and click. For example, anchor
                                    // row 3 and click row 7 give rows 3 to 7, while a click on row
                                    // 1 gives rows 1 to 3, with focus moving to row 1.
                                    end = i;
                                    mitems.Clear();
                                    for (int j = Math.Min(start, end); j <= Math.Max(start, end); j++)
                                    {
                                        this.mouseItem = Items[j];
                                        this.mitems.Add(Items[j]);
                                        _isMouseClick = true;
                                        this.SetSelected(j, true);
                                    }
                                    clickItem = mitems[0];
                                    clickItem.IsFocus = true;
                                }
                                Invalidate();
                                break;
                            }
                        }
                    }
                    #endregion
                    else
                    {
                        // Counts the rows passed before a hit; it ends equal to Items.Count only
                        // when the click landed below every row.
                        int isJudgData = 0;
                        for (int i = 0; i < this.Items.Count; i++)
                        {
                            bounds = GetItemRectangle(i);
                            if (bounds.Contains(e.X, e.Y))
                            {
                                //如果当前点击的列表项没有被选中
                                if (!this.mitems.Contains(this.Items[i]))
                                {
                                    this.mitems.Clear();
                                    clickItem = this.Items[i];
                                    clickItem.IsFocus = true;
                                    this.mitems.Add(clickItem);
                                    _isMouseClick = true;
                                    base.SetSelected(i, true);
                                }
                                Invalidate();
                                break;
                            }
                            isJudgData+=1;
                        }
                        // Only a click on a row with a non-empty highlight goes on to the armed
                        // icon action, using the value OnMouseMove left in DelUpDown.
                        if(isJudgData!=this.Items.Count)
                        {
                            if (this.mitems.Count!=0)
                            {
                                if (DelUpDown == 1)
                                {
                                    _isMouseClick = true;
                                    // The delete action asks for confirmation first; Cancel leaves
                                    // everything unchanged.
                                    if (MessageBox.Show("确定删除该项？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                                    {
                                        try
                                        {
                                            this._isMouseClick = true;
                                            // The base selection is rebuilt from mitems so that
                                            // the BtnDelete handlers see exactly the highlighted
                                            // entries.
                                            this.SelectedItems.Clear();
                                            for (int i = 0; i < this.mitems.Count; i++)
                                            {
                                                this._isMouseClick = true;
                                                this.SetSelected(this.Items.IndexOf(this.mitems[i]), true);
                                            }
                                            this.BtnDelete_Click(this, new EventArgs());
                                            // Entries are removed from the last to the first, and
                                            // each entry's image is disposed before the entry is
                                            // removed.
                                            for (int i = this.mitems.Count - 1; i >= 0; i--)
                                            {
                                                if (this.mitems[i].Image != null)
                                                {
                                                    this.mitems[i].Image.Dispose();
                                                }
                                                this.Items.Remove(this.mitems[i]);
                                            }
                                            this.clickItem = null;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else if (DelUpDown == 2)
                                {
                                    try
                                    {
                                        this._isMouseClick = true;
                                        this.SelectedItems.Clear();
                                        for (int i = 0; i < this.mitems.Count; i++)
                                        {
                                            this._isMouseClick = true;
                                            this.SetSelected(this.Items.IndexOf(this.mitems[i]), true);
                                        }
                                        // After the BtnDown handlers run, the new highlight is the
                                        // entry one row below each selected entry at its current
                                        // index. For example, selected rows 2 and 3 yield rows 3
                                        // and 4.
                                        this.BtnDown(this, new EventArgs());
                                        this.mitems.Clear();
                                        for (int i = 0; i < this.SelectedItems.Count; i++)
                                        {
                                            this.mitems.Add(this.Items[this.Items.IndexOf(this.SelectedItems[i]) + 1]);
                                        }
                                        this._isMouseClick = true;
                                        this.SelectedItems.Clear();
                                        // Reselecting runs backwards, so mitems[0] is the last row
                                        // passed to SetSelected; it then becomes the focused row.
                                        for (int i = (mitems.Count - 1); i >= 0; i--)
                                        {
                                            this._isMouseClick = true;
                                            this.SetSelected(this.Items.IndexOf(this.mitems[i]), true);
                                        }
                                        this.clickItem = this.mitems[0];
                                        this.clickItem.IsFocus = true;
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (DelUpDown == 3)
                                {
                                    try
                                    {
                                        this._isMouseClick = true;
                                        this.SelectedItems.Clear();
                                        for (int i = 0; i < this.mitems.Count; i++)
                                        {
                                            this._isMouseClick = true;
                                            this.SetSelected(this.Items.IndexOf(this.mitems[i]), true);
                                        }
                                        this.BtnUP(this, new EventArgs());
                                        this.mitems.Clear();
                                        for (int i = 0; i < this.SelectedItems.Count; i++)
                                        {
                                            // Mirror of the down action: each selected entry is
                                            // replaced by the entry one row above it, so rows 2
                                            // and 3 yield rows 1 and 2.
                                            this.mitems.Add(this.Items[this.Items.IndexOf(this.SelectedItems[i]) - 1]);
                                        }
                                        this._isMouseClick = true;
                                        this.SelectedItems.Clear();
                                        for (int i = (mitems.Count - 1); i >= 0; i--)
                                        {
                                            this._isMouseClick = true;
                                            this.SetSelected(this.Items.IndexOf(this.mitems[i]), true);
                                        }
                                        this.clickItem = this.mitems[0];
                                        this.clickItem.IsFocus = true;
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (this.mouseItem != null)
                                {
                                    // With no icon armed, focus moves to the row the pointer last
                                    // moved over.
                                    if (this.clickItem != this.mouseItem)
                                    {
                                        this.clickItem = this.mouseItem;
                                        this.clickItem.IsFocus = true;
                                    }
                                    // The flag is cleared so this SetSelected raises the base
                                    // event and OnSelectedIndexChanged copies SelectedItems into
                                    // mitems.
                                    this._isMouseClick = false;
                                    this.SetSelected(this.Items.IndexOf(this.clickItem), true);
                                    picked = true;
                                }
                                // The armed icon is cleared after every plain click on a row with
                                // a highlight, so a new action needs the pointer to move over an
                                // icon again.
                                this.DelUpDown = 0;
                                this.Cursor = Cursors.Arrow;
                            }
                        }
                        else
                        {
                            // A click below the last row clears the highlight, the focus, the
                            // hover row and the base selection.
                            this.mitems.Clear();
                            this.clickItem = null;
                            this.mouseItem = null;
                            this._isMouseClick = true;
                            this.SelectedItems.Clear();
                            this.Invalidate();
                        }
                    }
                }
                else
                {
                    // Without a focused row, a click on a row makes it the single highlighted and
                    // focused row, and a click below all rows clears everything.
                    int isJudgData = 0;
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        this.bounds = GetItemRectangle(i);
                        // These are the hit areas for the inline icons, where OnPaint draws them:
                        // delete at Width-24, down at Width-64 and up at Width-44, each 20 by 20
                        // at Top+2.
                        this.deleteBounds = new Rectangle(this.bounds.Width - 24, this.bounds.Top + 2, 20, 20);
                        this.DownBounds = new Rectangle(this.bounds.Width - 64, this.bounds.Top + 2, 20, 20);
                        this.UpBounds = new Rectangle(this.bounds.Width - 44, this.bounds.Top + 2, 20, 20);
                        if (this.bounds.Contains(e.X, e.Y))
                        {
                            if (this.Items[i] != this.clickItem)
                            {
                                this.clickItem = this.Items[i];
                                this.clickItem.IsFocus = true;
                                // The flag is cleared so that this SetSelected raises the base
                                // event for the newly picked row.
                                this._isMouseClick = false;
                                this.SetSelected(i, true);
                                picked = true;
                                this.mitems.Clear();
                                this.mitems.Add(this.clickItem);
                            }
                            Invalidate();
                            break;
                        }
                        isJudgData += 1;
                    }
                    if (isJudgData == this.Items.Count)
                    {
                        this.mitems.Clear();
                        this.clickItem = null;
                        this.mouseItem = null;
                        this._isMouseClick = true;
                        this.SelectedItems.Clear();
                        Invalidate();
                    }
                }
            }
            // The flag is left set after a Ctrl, Shift or icon click, so the next selection
            // notification is handled as control-made unless something clears it first. After a
            // plain pick of a row it stays clear: SetSelected raises no event for a row the mouse
            // has already selected, and under Mono the list's own notification comes after the
            // click, so that one fills the handlers.
            _isMouseClick = !picked;
        }

        /// <summary>
        /// Tracks the row under the pointer and, on the focused row only, arms DelUpDown and
        /// switches to a hand cursor when the pointer is over a drawn icon. It repaints whenever
        /// the pointer is over any row.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            for (int i = 0; i < this.Items.Count; i++)
            {
                this.bounds = GetItemRectangle(i);
                this.deleteBounds = new Rectangle(this.bounds.Width - 24, this.bounds.Top + 2, 20, 20);
                this.DownBounds = new Rectangle(this.bounds.Width - 64, this.bounds.Top + 2, 20, 20);
                this.UpBounds = new Rectangle(this.bounds.Width - 44, this.bounds.Top + 2, 20, 20);

                if (this.bounds.Contains(e.X, e.Y))
                {
                    if (this.Items[i] != this.mouseItem)
                    {
                        this.mouseItem = this.Items[i];
                    }
                    if (this.Items[i] == this.clickItem)
                    {
                        if (this.deleteBounds.Contains(e.X, e.Y))
                        {                            
                            // Delete is armed whenever the pointer is over its icon, matching
                            // OnPaint, which draws the delete icon on the focused row in every
                            // case.
                            this.DelUpDown = 1;                            
                            this.Cursor = Cursors.Hand;
                        }
                        // A move icon is armed only where OnPaint draws it: not with every entry
                        // selected, nor when the selection's last (first) entry is the last (first)
                        // row.
                        else if (this.DownBounds.Contains(e.X, e.Y) && this.mitems.Count > 0 && this.mitems.Count != this.Items.Count && this.Items.IndexOf(this.mitems[this.mitems.Count - 1]) < this.Items.Count - 1)
                        {
                            this.DelUpDown = 2;
                            this.Cursor = Cursors.Hand;
                        }
                        else if (this.UpBounds.Contains(e.X, e.Y) && this.mitems.Count > 0 && this.mitems.Count != this.Items.Count && this.Items.IndexOf(this.mitems[0]) > 0)
                        {
                            this.DelUpDown = 3;
                            this.Cursor = Cursors.Hand;
                        }
                        else
                        {
                            this.DelUpDown = 0;
                            this.Cursor = Cursors.Arrow;
                        }
                    }
                    Invalidate();
                    break;
                }
            }
        }

        /// <summary>
        /// Leaving the control clears the hover row.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseItem = null;
            Invalidate();
        }

        /// <summary>
        /// If _isMouseClick is clear, the change is treated as coming from the user: the base event
        /// is raised and, when something is selected, mitems becomes a copy of SelectedItems in
        /// their order. If it is set, both are skipped unless _isKeysClick is also set, in which
        /// case only the base event is raised. Both flags are cleared on every call.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!_isMouseClick)
            {
                base.OnSelectedIndexChanged(e);
                if(this.Items.Count>0&&this.SelectedItems.Count>0)
                {
                    this.mitems.Clear();
                    for (int i=0;i< this.SelectedItems.Count;i++)
                    {
                        this.mitems.Add(this.SelectedItems[i]);
                    }
                }
            }
            if(_isKeysClick)
            {
                base.OnSelectedIndexChanged(e);
            }
            _isMouseClick = false;
            _isKeysClick = false;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Modifiers must equal Control exactly, so Ctrl+Shift+A does not count as select-all.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                if (this.Items.Count > 0)
                {
                    this.mitems.Clear();
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        this.mitems.Add(this.Items[i]);
                    }
                    // Select all: every row is highlighted and the first row gets focus.
                    clickItem = mitems[0];
                    clickItem.IsFocus = true;
                    this.mouseItem = clickItem;
                    this.SelectedItems.Clear();
                    // Both flags are set for the first SetSelected, so one base notification is
                    // raised with only row 0 selected. The remaining rows are added with the mouse
                    // flag alone, so they raise no event and leave mitems unchanged.
                    this._isKeysClick = true;
                    this._isMouseClick = true;
                    this.SetSelected(0, true);
                    if (this.Items.Count > 1)
                    {
                        for (int i = 1; i < this.Items.Count; i++)
                        {
                            this._isMouseClick = true;
                            this.SetSelected(i, true);
                        }
                    }
                }
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.D)
            {
                if (this.mitems.Count > 0)
                {
                    this.mitems.Clear();
                    this.clickItem = null;
                    this.mouseItem = null;
                    this._isMouseClick = true;
                    this.SelectedItems.Clear();
                }
            }
            else
            {
                // Any other key press with Ctrl held sets the Ctrl flag; Shift is considered only
                // when Ctrl is not held, so Ctrl wins when both are down.
                if (e.Control)
                {
                    _isCtrlSel = true;
                }
                else if (e.Shift)
                {
                    _isShiftSel = true;
                }
            }
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Each key release clears one flag, Ctrl first, so if both are set a second release is
            // needed to clear Shift.
            if (_isCtrlSel)
            {
                _isCtrlSel = false;
            }
            else if (_isShiftSel)
            {
                _isShiftSel = false;
            }
        }
    }
}
