/*
 * Turns menu picks into theme-colour codes and applies those codes to PowerPoint shapes.
 * GetThemeColorType maps a menu item's text to a negative code from -1 to -10 and keeps it in the
 * shared tColor field; its "保存颜色" entry writes the current tColor to the application settings.
 * SetThemeColor and SetStopThemeColor both read such a code and set the matching Office theme
 * colour index on a shape's fill, outline or text, or on one gradient stop. A code is only
 * meaningful once it is chosen here, so the menu pick has to come before saving or applying it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;
using OneKeyToolsPlus.Properties;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Shared click handler for the theme-colour menu items; the item's label alone picks the
        /// branch.
        /// </summary>
        private void GetThemeColorType(object sender, EventArgs e)//根据菜单选择主题颜色
        {
            // The cast assumes the sender is a ToolStripMenuItem. The label must match a case
            // exactly, and any other label leaves tColor as it was.
            string tp = ((ToolStripMenuItem)sender).Text;//获取菜单文字
            switch (tp)
            {
                // Background and text codes alternate: -1 Background1, -2 Text1, -3 Background2,
                // -4 Text2. The same order is used in every switch below, so a new code has to be
                // added to all of them together.
                case "背景1":
                    tColor = -1;
                    break;
                case "文字1":
                    tColor = -2;
                    break;
                case "背景2":
                    tColor = -3;
                    break;
                case "文字2":
                    tColor = -4;
                    break;
                // Accent slots run in order from -5 to -10. For example, "个性色3" gives -7, which
                // SetThemeColor and SetStopThemeColor turn into Accent3.
                case "个性色1":
                    tColor = -5;
                    break;
                case "个性色2":
                    tColor = -6;
                    break;
                case "个性色3":
                    tColor = -7;
                    break;
                case "个性色4":
                    tColor = -8;
                    break;
                case "个性色5":
                    tColor = -9;
                    break;
                case "个性色6":
                    tColor = -10;
                    break;
                // Saving does not choose a colour. It stores whatever tColor already holds, so
                // picking "个性色2" and then "保存颜色" stores -6.
                case "保存颜色":
                    Settings.Default.ppCustomerColor = tColor;
                    // Save writes the value to the settings store, so ppCustomerColor is still
                    // there the next time the settings are loaded.
                    Settings.Default.Save();
                    break;
            }
        }

        /// <summary>
        /// type selects the target: 1 is the shape fill, 2 its outline, 3 its text. Any other type,
        /// or a colorid outside -1 to -10, changes nothing and raises no error.
        /// </summary>
        private void SetThemeColor(PPT.Shape shp, int type, int colorid)//设置背景色、轮廓色、字体色
        {
            if (type == 1)//背景
            {
                // Setting ObjectThemeColor ties the fill to the theme slot, so the fill follows
                // the slot when the presentation's theme changes. For example, colorid -5 gives
                // Accent1.
                switch (colorid)
                {
                    case -1: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorBackground1; break;
                    case -2: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorText1; break;
                    case -3: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorBackground2; break;
                    case -4: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorText2; break;
                    case -5: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent1; break;
                    case -6: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent2; break;
                    case -7: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent3; break;
                    case -8: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent4; break;
                    case -9: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent5; break;
                    case -10: shp.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent6; break;
                    default: break;
                }
            }
            else if (type == 2)//轮廓
            {
                // Same table as the fill branch, written to the outline's colour, so the outline
                // keeps whatever visibility and weight it already has.
                switch (colorid)
                {
                    case -1: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorBackground1; break;
                    case -2: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorText1; break;
                    case -3: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorBackground2; break;
                    case -4: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorText2; break;
                    case -5: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent1; break;
                    case -6: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent2; break;
                    case -7: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent3; break;
                    case -8: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent4; break;
                    case -9: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent5; break;
                    case -10: shp.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent6; break;
                    default: break;
                }
            }
            else if (type == 3)//字体
            {
                // Goes through TextFrame2 and its whole TextRange, so every run of text in the
                // shape gets the colour and earlier per-run colours are overwritten.
                switch (colorid)
                {
                    // Colours the glyph fill of the font, not the shape's background; code -1
                    // (Background1) therefore gives text in the background colour.
                    case -1: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorBackground1; break;
                    case -2: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorText1; break;
                    case -3: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorBackground2; break;
                    case -4: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorText2; break;
                    case -5: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent1; break;
                    case -6: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent2; break;
                    case -7: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent3; break;
                    case -8: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent4; break;
                    case -9: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent5; break;
                    case -10: shp.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent6; break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Same code table as SetThemeColor, applied to one gradient stop's colour. Codes outside the
        /// table leave the stop unchanged.
        /// </summary>
        private void SetStopThemeColor(GradientStop gd, int colorid)//渐变设置颜色
        {
            // The code is written to the stop's own Color, so other stops of the same gradient
            // keep their colours. A caller looping over the stops can colour each one differently.
            switch (colorid)
            {
                case -1: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorBackground1; break;
                case -2: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorText1; break;
                case -3: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorBackground2; break;
                case -4: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorText2; break;
                case -5: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent1; break;
                case -6: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent2; break;
                case -7: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent3; break;
                case -8: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent4; break;
                case -9: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent5; break;
                // -10 is the last code in the table, matching Accent6 in the other switches.
                case -10: gd.Color.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorAccent6; break;
                default: break;
            }
        }
    }
}
