/*
 * Recolors Windows Forms windows and user controls to one of four fixed palettes chosen by an
 * integer theme id (0 colored, 1 gray, 2 black, 3 white). A caller sets the window background with
 * DarkThemeForm and then calls DarkTheme. DarkTheme loads the palette into instance fields, styles
 * the direct children and the children of panels by a substring of each control's Name, and styles
 * context menu strips found by reflection. The hover and leave handlers it attaches read the
 * palette fields when the event fires, so they follow whatever palette this instance loaded last.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

namespace OneKeyToolsPlus
{
    class DarkModeChange
    {
        /// <summary>
        /// Scratch references that CtlBat and the menu loops reuse for whichever control is being
        /// cast at the moment; no other code reads them between calls.
        /// </summary>
        Label lb;
        ButtonLight bl;
        TextBoxPlus tb;
        ComboBoxPlus cb;
        TrackBarPlus tbr;
        CheckBoxPlus cbp;
        ListBoxPlus lbp;
        RadioButtonPlus rbp;
        ContextMenuStripPlus cmsp;

        /// <summary>
        /// Fixed palette for the four themes. ThemeChange copies one theme's set into the working
        /// fields below, so theme 2, for example, takes blackNormal, blackBorder, blackHover and
        /// blackDown for buttons.
        /// </summary>
        readonly Color blackform = Color.FromArgb(38, 37, 36);//黑色主题背景
        readonly Color grayform = Color.FromArgb(87, 87, 87);//灰色主题背景
        readonly Color grayNormal = Color.FromArgb(102, 102, 102);//灰色主题按钮背景
        readonly Color blackNormal = Color.FromArgb(38, 38, 38);//黑色主题按钮背景
        readonly Color coloredNormal = Color.FromArgb(243, 242, 241);//彩色主题背景
        readonly Color whiteNormal = Color.White;//白色主题背景
        readonly Color grayHover = Color.FromArgb(72, 72, 72);//灰色主题按钮悬停背景
        readonly Color blackHover = Color.FromArgb(10, 10, 10);//黑色主题按钮悬停背景
        readonly Color coloredHover = Color.FromArgb(252, 240, 237);//彩色主题按钮悬停背景
        readonly Color whiteHover = Color.FromArgb(252, 228, 220);//白色主题按钮悬停背景
        readonly Color grayDown = Color.FromArgb(52, 52, 52);//灰色主题按钮点击背景
        readonly Color blackDown = Color.Black;//黑色主题按钮点击背景
        readonly Color coloredDown = Color.FromArgb(253, 201, 181);//彩色主题按钮点击背景
        readonly Color whiteDown = Color.FromArgb(253, 201, 181);//白色主题按钮点击背景
        readonly Color grayBorder = Color.FromArgb(211, 221, 221);//灰色主题按钮 标签边框 按钮前景
        readonly Color blackBorder = Color.FromArgb(147, 147, 146);//黑色主题按钮 标签边框 按钮前景
        readonly Color coloredBorder = Color.FromArgb(183, 71, 42);//彩色主题按钮 标签边框 按钮前景
        readonly Color whiteBorder = Color.FromArgb(210, 71, 38);//白色主题按钮 标签边框 按钮前景
        readonly Color grayboxFill = Color.FromArgb(212, 212, 212);//灰色主题 输入框背景
        readonly Color blackboxFill = Color.FromArgb(54, 54, 54);//黑色主题 输入框背景
        readonly Color coloredboxFill = Color.White;//彩色主题 输入框背景
        readonly Color whiteboxFill = Color.White;//白色主题 输入框背景
        readonly Color grayboxBorder = Color.FromArgb(171, 171, 171);//灰色主题 输入框边框 滚轮边框
        readonly Color blackboxBorder = Color.FromArgb(104, 104, 104);//黑色主题 输入框边框 滚轮边框
        readonly Color coloredboxBorder = Color.FromArgb(171, 171, 171);//彩色主题 输入框边框 滚轮边框
        readonly Color whiteboxBorder = Color.FromArgb(171, 171, 171);//白色主题 输入框边框 滚轮边框
        readonly Color grayboxForeHot = Color.FromArgb(38, 38, 38);//灰色主题 输入框字体 listbox字体
        readonly Color blackboxForeHot = Color.FromArgb(240, 240, 240);//黑色主题 输入框字体 listbox字体
        readonly Color coloredboxForeHot = Color.FromArgb(68, 68, 68);//彩色主题 输入框字体 listbox字体
        readonly Color whiteboxForeHot = Color.FromArgb(68, 68, 68);//白色主题 输入框字体 listbox字体
        readonly Color darkLabel = Color.FromArgb(38, 38, 38);//深色标签字体
        readonly Color lightlabel = Color.FromArgb(240, 240, 240);//浅色标签字体
        /// <summary>
        /// Working palette loaded by ThemeChange and read by CtlBat, the menu loops and every hover
        /// handler. On a new instance these fields start as Color.Empty, and an id outside 0 to 3
        /// leaves them as they were.
        /// </summary>
        Color ctlBg, ctlBorder, ctlFore, ctlHover, ctlDown,titleNormal,titleHot,
            normalLabel,boxBorder,boxFill,boxTextHot,fmBg;

        /// <summary>
        /// Sets only the window background and stores it in fmBg; an id other than 0 to 3 leaves
        /// the form color untouched. DarkTheme never sets the form's own BackColor, so both calls
        /// are needed for a complete theme.
        /// </summary>
        public void DarkThemeForm(Form fm, int ThemeId)//窗体背景色
        {
            if (ThemeId == 2)//黑色主题
            {
                fmBg = blackform;
                fm.BackColor = fmBg;
            }
            else if (ThemeId == 1)//灰色主题
            {
                fmBg = grayform;
                fm.BackColor = fmBg;
            }
            else if (ThemeId == 0)//彩色主题
            {
                fmBg = coloredNormal;
                fm.BackColor = fmBg;
            }
            else if (ThemeId == 3)//白色主题
            {
                fmBg = whiteNormal;
                fm.BackColor = fmBg;
            }
        }
        /// <summary>
        /// Loads the working palette for one theme. Buttons reuse their border color as text color,
        /// and hover titles switch to an accent color: in theme 2 labels go from (240,240,240) to
        /// (210,71,38), and in theme 3 from (210,71,38) to (183,71,42).
        /// </summary>
        void ThemeChange(int ThemeId)//更改控件颜色
        {
            if (ThemeId == 2)//黑色主题
            {
                fmBg = blackform;
                ctlBg = blackNormal;
                ctlFore = blackBorder;
                ctlBorder = blackBorder;
                ctlHover = blackHover;
                ctlDown = blackDown;
                boxBorder = blackboxBorder;
                boxFill = blackboxFill;
                boxTextHot = blackboxForeHot;
                titleNormal = blackboxForeHot;
                titleHot = whiteBorder;
                normalLabel = lightlabel;
            }
            else if (ThemeId == 1)//灰色主题
            {
                fmBg = grayform;
                ctlBg = grayNormal;
                ctlFore = grayBorder;
                ctlBorder = grayBorder;
                ctlHover = grayHover;
                ctlDown = grayDown;
                boxBorder = grayboxBorder;
                boxFill = grayboxFill;
                boxTextHot = grayboxForeHot;
                titleNormal = grayBorder;
                titleHot = Color.White;
                normalLabel = lightlabel;
            }
            else if (ThemeId == 0)//彩色主题
            {
                fmBg = coloredNormal;
                ctlBg = coloredNormal;
                ctlFore = coloredBorder;
                ctlBorder = coloredBorder;
                ctlHover = coloredHover;
                ctlDown = coloredDown;
                boxBorder = coloredboxBorder;
                boxFill = coloredboxFill;
                boxTextHot = coloredboxForeHot;
                titleNormal = coloredBorder;
                titleHot = whiteBorder;
                normalLabel = darkLabel;

            }
            else if (ThemeId == 3)//白色主题
            {
                fmBg = whiteNormal;
                ctlBg = whiteNormal;
                ctlFore = whiteBorder;
                ctlBorder = whiteBorder;
                ctlHover = whiteHover;
                ctlDown = whiteDown;
                boxBorder = whiteboxBorder;
                boxFill = whiteboxFill;
                boxTextHot = whiteboxForeHot;
                titleNormal = whiteBorder;
                titleHot = coloredBorder;
                normalLabel = darkLabel;
            }
        }
        public void DarkTheme(Form fm, int ThemeId)//窗口内控件配色
        {
            // The palette has to be loaded before the walk, because CtlBat and the menu loop below
            // copy values from the working fields.
            ThemeChange(ThemeId);//更改控件配色
            for (int i = 0; i < fm.Controls.Count; i++)//更改窗口内控件颜色
            {
                // A control whose Name contains "panel" is not recolored itself; only its direct
                // children are. Controls nested two or more levels deep are never visited.
                if (fm.Controls[i].Name.Contains("panel"))//更改panel标签内的控件
                {
                    if(fm.Controls[i].Controls.Count>0)
                    {
                        for(int j=0;j< fm.Controls[i].Controls.Count; j++)
                        {
                            CtlBat(fm.Controls[i].Controls[j]);
                        }
                    }
                }
                else//不是面板内控件
                {
                    CtlBat(fm.Controls[i]);
                }



            }
            // Context menu strips are not children in Controls, so they are found among the
            // non-public instance fields reachable through the runtime type. Any field whose type
            // name contains "MenuStrip" must hold a non-null ContextMenuStripPlus, or the cast or
            // the property writes throw.
            System.Reflection.FieldInfo[] fieldInfo = fm.GetType().GetFields(System.Reflection.BindingFlags.NonPublic |System.Reflection.BindingFlags.Instance);
            if (fieldInfo.Length > 0)
            {

                for (int i = 0; i < fieldInfo.Length; i++)
                {
                    if (fieldInfo[i].FieldType.Name.Contains("MenuStrip"))
                    {
                        cmsp = (ContextMenuStripPlus)(fieldInfo[i].GetValue(fm));
                        cmsp.FontColor = normalLabel;
                        cmsp.DropDownBorder = ctlBorder;//下拉边框
                        // Every menu background and the item hover gradient take the form
                        // background so menus blend with the window. Only the text, the drop-down
                        // border and the separators use other palette colors.
                        cmsp.MainMenuBackColor = fmBg;//主菜单背景
                        cmsp.MainMenuStartColor = fmBg;//主菜单背景左上角
                        cmsp.MainMenuEndColor = fmBg;//主菜单背景右下角

                        cmsp.MarginStartColor = fmBg;//主菜单侧边
                        cmsp.MarginEndColor = fmBg;//主菜单侧边
                        cmsp.DropDownItemBackColor = fmBg;//子菜单背景
                        cmsp.MenuItemStartColor = fmBg;//子菜单悬停
                        cmsp.MenuItemEndColor = fmBg;//子菜单悬停
                        cmsp.SeparatorColor = ctlBorder;//分隔符
                    }
                }
            }
        }
        /// <summary>
        /// Same sequence as the Form overload, applied to a UserControl: load the palette, walk the
        /// children and the insides of panels, then style menu strips found in its non-public
        /// instance fields under the same cast rules.
        /// </summary>
        public void DarkTheme(UserControl fm, int ThemeId)//用户控件内控件配色
        {
            ThemeChange(ThemeId);//更改控件配色
            for (int i = 0; i < fm.Controls.Count; i++)//更改窗口内控件颜色
            {
                if (fm.Controls[i].Name.Contains("panel"))//更改panel标签内的控件
                {
                    if (fm.Controls[i].Controls.Count > 0)
                    {
                        for (int j = 0; j < fm.Controls[i].Controls.Count; j++)
                        {
                            CtlBat(fm.Controls[i].Controls[j]);
                        }
                    }
                }
                else//不是面板内控件
                {
                    CtlBat(fm.Controls[i]);
                }



            }
            FieldInfo[] fieldInfo = fm.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            if (fieldInfo.Length > 0)
            {

                for (int i = 0; i < fieldInfo.Length; i++)
                {
                    if (fieldInfo[i].FieldType.Name.Contains("MenuStrip"))
                    {
                        cmsp = (ContextMenuStripPlus)(fieldInfo[i].GetValue(fm));
                        cmsp.FontColor = normalLabel;
                        cmsp.DropDownBorder = ctlBorder;//下拉边框
                        cmsp.MainMenuBackColor = fmBg;//主菜单背景
                        cmsp.MainMenuStartColor = fmBg;//主菜单背景左上角
                        cmsp.MainMenuEndColor = fmBg;//主菜单背景右下角

                        cmsp.MarginStartColor = fmBg;//主菜单侧边
                        cmsp.MarginEndColor = fmBg;//主菜单侧边
                        cmsp.DropDownItemBackColor = fmBg;//子菜单背景
                        cmsp.MenuItemStartColor = fmBg;//子菜单悬停
                        cmsp.MenuItemEndColor = fmBg;//子菜单悬停
                        cmsp.SeparatorColor = ctlBorder;//分隔符
                    }
                }
            }
        }
        /// <summary>
        /// Styles one control by the first Name substring that matches, in the order below. The
        /// control is then cast to the matching type, so a control named that way must be that type
        /// or an InvalidCastException follows. A name that matches none, such as "buttonDark1",
        /// keeps its designer colors.
        /// </summary>
        void CtlBat(Control ctl)
        {
            if (ctl.Name.Contains("buttonLight"))
            {
                bl = (ButtonLight)ctl;
                bl.BackColor = ctlBg;
                bl.ForeColor = ctlFore;
                bl.FlatAppearance.BorderColor = ctlBorder;
                bl.FlatAppearance.MouseOverBackColor = ctlHover;
                bl.FlatAppearance.MouseDownBackColor = ctlDown;
            }
            else if (ctl.Name.Contains("textBox"))
            {
                tb = (TextBoxPlus)ctl;
                // Text, combo and list boxes take the box fill, text and border colors rather than
                // the button colors.
                tb.BackColor = boxFill;
                tb.ForeColor = boxTextHot;
                tb.BorderColor = boxBorder;
            }
            else if (ctl.Name.Contains("comboBox"))
            {
                cb = (ComboBoxPlus)ctl;
                cb.BackColor = boxFill;
                cb.ForeColor = boxTextHot;
                cb.BdColor = boxBorder;
            }
            else if (ctl.Name.Contains("trackBar"))
            {
                tbr = (TrackBarPlus)ctl;
                // Track bars start in titleNormal, and their hover handlers switch both colors
                // between titleNormal and titleHot.
                tbr.TickBorderColor = boxBorder;
                tbr.BordFillStartColor = titleNormal;
                tbr.HotBorderThumbColor = titleNormal;
                tbr.MouseHover += TkBarHover;
                tbr.MouseLeave += TkBarLeave;
            }
            else if (ctl.Name.Contains("checkBox"))
            {
                cbp = (CheckBoxPlus)ctl;
                cbp.ForeColor = normalLabel;
                cbp.BoxFillColor = boxFill;
                cbp.BoxBorderColor = boxBorder;
                cbp.MouseHover += ChBoxForeHover;
                cbp.MouseLeave += ChBoxForeLeave;
            }
            else if (ctl.Name.Contains("listBox"))
            {
                lbp = (ListBoxPlus)ctl;
                lbp.ForeColor = boxTextHot;
                lbp.BackColor = boxFill;
                lbp.BoxBorderColor = boxBorder;
            }
            else if (ctl.Name.Contains("radioButton"))
            {
                rbp = (RadioButtonPlus)ctl;
                rbp.ForeColor = normalLabel;
                rbp.RadioBgColor = boxFill;
                rbp.RadioColor = boxBorder;
                rbp.MouseHover += RdBtnHover;
                rbp.MouseLeave += RdBtnLeave;
            }
            else if (ctl.Name.Contains("labelN"))//一般标签
            {
                // This branch is checked before the plain "label" branch because a name such as
                // "labelN1" also contains "label". These labels get the normal text color and no
                // hover handlers.
                lb = (Label)ctl;
                lb.ForeColor = normalLabel;
            }
            else if (ctl.Name.Contains("label"))//有悬停的标签
            {
                lb = (Label)ctl;
                // A label tagged "title" uses blackBorder (147,147,146) in every theme, both here
                // and after the mouse leaves. Other hover labels use titleNormal.
                if (lb.Tag != null && (string)lb.Tag == "title")
                {
                    lb.ForeColor = blackBorder;
                }
                else
                {
                    lb.ForeColor = titleNormal;
                }
                lb.MouseHover += LabelHover;
                lb.MouseLeave += LabelLeave;
            }
        }

        #region label悬停事件
        /// <summary>
        /// The color comes from the palette field at event time, not from the value present when
        /// the handler was attached.
        /// </summary>
        void LabelHover(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            lb.ForeColor = titleHot;
        }
        void LabelLeave(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            if (lb.Tag != null && (string)lb.Tag == "title")
            {
                lb.ForeColor = blackBorder;
            }
            else
            {
                lb.ForeColor = titleNormal;
            }

        }
        void LabelNHover(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            lb.ForeColor = titleHot;
        }
        void LabelNLeave(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            lb.ForeColor = normalLabel;
        }
        /// <summary>
        /// Check box and radio button text switches to titleHot on hover and back to normalLabel on
        /// leave, which is the color CtlBat gave it.
        /// </summary>
        void ChBoxForeHover(object sender, EventArgs e)
        {
            CheckBoxPlus cbp = (CheckBoxPlus)sender;
            cbp.ForeColor = titleHot;
        }
        void ChBoxForeLeave(object sender, EventArgs e)
        {
            CheckBoxPlus cbp = (CheckBoxPlus)sender;
            cbp.ForeColor = normalLabel;
        }
        void RdBtnHover(object sender, EventArgs e)
        {
            RadioButtonPlus rbp = (RadioButtonPlus)sender;
            rbp.ForeColor = titleHot;
        }
        void RdBtnLeave(object sender, EventArgs e)
        {
            RadioButtonPlus rbp = (RadioButtonPlus)sender;
            rbp.ForeColor = normalLabel;
        }
        void TkBarHover(object sender, EventArgs e)
        {
            // The fill start and the hot thumb border change together, so on hover and leave the
            // two always show the same color.
            TrackBarPlus tbr = (TrackBarPlus)sender;
            tbr.BordFillStartColor = titleHot;
            tbr.HotBorderThumbColor = titleHot;
        }
        void TkBarLeave(object sender, EventArgs e)
        {
            TrackBarPlus tbr = (TrackBarPlus)sender;
            tbr.BordFillStartColor = titleNormal;
            tbr.HotBorderThumbColor = titleNormal;
        }
        #endregion
    }
}
