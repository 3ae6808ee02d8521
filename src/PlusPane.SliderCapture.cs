/*
 * Drives a slider-and-textbox control pair that adjusts the current PowerPoint selection, and
 * applies chosen or captured font names to shapes. Picking an item in comboBoxPlus1 sets the
 * slider range and the shared mode number. It then calls RefreshShp, which reads the selection
 * into oshps and stores per-mode state in fields that outlive the call: a centre midpoint,
 * collected colours or transparencies, sorted shapes with group starts, or arc geometry. The font
 * half works through the fntname list. GetThemeFont fills that list with theme tokens or saves it
 * to settings, and ThemeFont with Ctrl held fills it from the first selected shape. Otherwise
 * ThemeFont passes the list's two entries to Themefont, which walks the shapes and calls
 * Gthemefont on each.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PowerPointApplication = Microsoft.Office.Interop.PowerPoint.Application;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        #region 排布选项
        /// <summary>
        /// Rebuilds oshps from the current selection and resets the slider and text box to match
        /// the active mode. It must run after mode is set, because every branch reads mode. With
        /// empty combo text it disables both controls and returns before oshps or any per-mode
        /// field is touched.
        /// </summary>
        private void RefreshShp()
        {
            PowerPoint.Selection slct = app.ActiveWindow.Selection;
            if (slct.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                if (comboBoxPlus1.Text == "")
                {
                    trackBarPlus1.Enabled = false;
                    textBoxPlus3.Enabled = false;
                    return;
                }
                trackBarPlus1.Enabled = true;
                textBoxPlus3.Enabled = true;
                PowerPoint.ShapeRange shps = slct.ShapeRange;
                // When the selection is inside a group, ChildShapeRange holds the picked members,
                // so those replace the group itself.
                if (slct.HasChildShapeRange)
                {
                    shps = slct.ChildShapeRange;
                }
                // oshps is cleared before refilling so shapes from an earlier selection never
                // carry over; the colour and transparency branches then remove entries from it in
                // place.
                oshps.Clear();
                foreach (PowerPoint.Shape shp in shps)
                {
                    oshps.Add(shp);
                }
                // Mode 1 places the slider at a horizontal centre in points and shows that centre
                // as a fraction of the slide width, rounded to two places.
                if (mode == 1)
                {
                    if (oshps.Count == 1)
                    {
                        // One shape uses its own centre: Left 100 and Width 200 give 200, and on a
                        // 960-point slide the box shows 0.21. A centre left of the slide or past
                        // its right edge is set to 0, so the slider stays inside its 0 to
                        // SlideWidth range.
                        float center = oshps[0].Left + oshps[0].Width / 2f;
                        if (center < 0f || center > app.ActivePresentation.PageSetup.SlideWidth)
                        {
                            center = 0f;
                        }
                        trackBarPlus1.Value = (int)center;
                        textBoxPlus3.Text = Math.Round((center / app.ActivePresentation.PageSetup.SlideWidth), 2).ToString();
                        return;
                    }
                    // Several shapes use the midpoint of their joint bounding box, kept in mid.
                    // Lefts 50 and 200 with right edges 150 and 350 give (350 - 50) / 2 + 50 =
                    // 200.
                    float left = oshps.Select(a => a.Left).Min();
                    float right = oshps.Select(a => a.Left + a.Width).Max();
                    mid = (right - left) / 2f + left;
                    trackBarPlus1.Value = (int)mid;
                    textBoxPlus3.Text = Math.Round((mid / app.ActivePresentation.PageSetup.SlideWidth), 2).ToString();
                    return;
                }
                // Mode 2 mirrors mode 1 on the vertical axis, using Top and Height against the
                // slide height.
                if (mode == 2)
                {
                    if (oshps.Count == 1)
                    {
                        // Top 300 and Height 100 give a centre of 350, which shows as 0.65 on a
                        // 540-point-high slide.
                        float center = oshps[0].Top + oshps[0].Height / 2f;
                        if (center < 0f || center > app.ActivePresentation.PageSetup.SlideHeight)
                        {
                            center = 0f;
                        }
                        trackBarPlus1.Value = (int)center;
                        textBoxPlus3.Text = Math.Round((center / app.ActivePresentation.PageSetup.SlideHeight), 2).ToString();
                        return;
                    }
                    float tp = oshps.Select(a => a.Top).Min();
                    float bm = oshps.Select(a => a.Top + a.Height).Max();
                    mid = (bm - tp) / 2f + tp;
                    trackBarPlus1.Value = (int)mid;
                    textBoxPlus3.Text = Math.Round((mid / app.ActivePresentation.PageSetup.SlideHeight), 2).ToString();
                    return;
                }
                // Modes 3 to 5 keep only auto shapes, freeforms and text boxes that have a solid
                // or gradient fill. The loop walks backwards so RemoveAt does not shift entries
                // that are still to be checked.
                if (mode == 3 || mode == 4 || mode == 5)
                {
                    for (int i = (oshps.Count - 1); i >= 0; i--)
                    {
                        if (oshps[i].Type != Office.MsoShapeType.msoAutoShape && oshps[i].Type != Office.MsoShapeType.msoFreeform && oshps[i].Type != Office.MsoShapeType.msoTextBox)
                        {
                            oshps.RemoveAt(i);
                        }
                        else if (oshps[i].Fill.Type != Office.MsoFillType.msoFillSolid && oshps[i].Fill.Type != Office.MsoFillType.msoFillGradient)
                        {
                            oshps.RemoveAt(i);
                        }
                    }
                    if (oshps.Count > 0)
                    {
                        // ocol gets one entry per solid fill and one per gradient stop, in oshps
                        // order, each holding what cp.Rgb2Hsl2 returns for that colour. rgb and
                        // hsl are fields and keep the last values afterwards.
                        ocol.Clear();
                        foreach (PowerPoint.Shape shp in oshps)
                        {
                            if (shp.Fill.Type == Office.MsoFillType.msoFillSolid)
                            {
                                rgb = shp.Fill.ForeColor.RGB;
                                hsl = cp.Rgb2Hsl2(rgb);
                                ocol.Add(hsl);
                            }
                            else if (shp.Fill.Type == Office.MsoFillType.msoFillGradient)
                            {
                                // GradientStops is a COM collection and is indexed from 1 to Count
                                // inclusive.
                                for (int i = 1; i <= shp.Fill.GradientStops.Count; i++)
                                {
                                    rgb = shp.Fill.GradientStops[i].Color.RGB;
                                    hsl = cp.Rgb2Hsl2(rgb);
                                    ocol.Add(hsl);
                                }
                            }
                        }
                        // The slider and box reset to 0 only when colours were collected; if no
                        // usable shape remains, they keep their previous value.
                        if (ocol.Count > 0)
                        {
                            trackBarPlus1.Value = 0;
                            textBoxPlus3.Text = "0";
                            return;
                        }
                    }
                }
                else if (mode == 6)
                {
                    // Transparency mode uses the same backwards filter but also accepts picture
                    // fills.
                    for (int i = (oshps.Count - 1); i >= 0; i--)
                    {
                        if (oshps[i].Type != Office.MsoShapeType.msoAutoShape && oshps[i].Type != Office.MsoShapeType.msoFreeform && oshps[i].Type != Office.MsoShapeType.msoTextBox)
                        {
                            oshps.RemoveAt(i);
                        }
                        else if (oshps[i].Fill.Type != Office.MsoFillType.msoFillSolid && oshps[i].Fill.Type != Office.MsoFillType.msoFillGradient && oshps[i].Fill.Type != Office.MsoFillType.msoFillPicture)
                        {
                            oshps.RemoveAt(i);
                        }
                    }
                    if (oshps.Count > 0)
                    {
                        otr.Clear();
                        foreach (PowerPoint.Shape shp in oshps)
                        {
                            // Solid and picture fills add their Fill.Transparency directly to otr,
                            // while a gradient adds one value per stop.
                            if (shp.Fill.Type == Office.MsoFillType.msoFillSolid || shp.Fill.Type == Office.MsoFillType.msoFillPicture)
                            {
                                otr.Add(shp.Fill.Transparency);
                            }
                            else if (shp.Fill.Type == Office.MsoFillType.msoFillGradient)
                            {
                                for (int i = 1; i <= shp.Fill.GradientStops.Count; i++)
                                {
                                    otr.Add(shp.Fill.GradientStops[i].Transparency);
                                }
                            }
                        }
                        if (otr.Count > 0)
                        {
                            trackBarPlus1.Value = 0;
                            textBoxPlus3.Text = "0";
                            return;
                        }
                    }
                }
                else if (mode == 7)
                {
                    // Horizontal spacing always restarts the slider at 0; its maximum depends on
                    // how many shapes are selected.
                    trackBarPlus1.MinNum = 0;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";

                    if (oshps.Count == 1)
                    {
                        // A single shape gets a 0 to 10 range, copyShps is emptied, and
                        // nextCopyPos is set to the shape's right edge, so Left 100 and Width 50
                        // give 150.
                        trackBarPlus1.MaxNum = 10;
                        copyShps.Clear();
                        nextCopyPos = oshps[0].Left + oshps[0].Width;
                    }
                    else
                    {
                        // With several shapes, each is wrapped in a Shapex whose x is its Left.
                        // The list is ordered by x so that list neighbours are neighbours from
                        // left to right.
                        sortedShps.Clear();
                        for (int i = 0; i < oshps.Count; i++)
                        {
                            Shapex ix = new Shapex();
                            ix.shape = oshps[i];
                            ix.x = oshps[i].Left;
                            sortedShps.Add(ix);
                        }
                        sortedShps = sortedShps.OrderBy(a => a.x).ToList();

                        // groupStarts collects indices into sortedShps where a shape is counted as
                        // starting a new run; exactly two shapes always give the single index 1.
                        groupStarts.Clear();
                        if (sortedShps.Count == 2)
                        {
                            groupStarts.Add(1);
                        }
                        else if (sortedShps.Count > 2)
                        {
                            float gap1, gap2;
                            // For each inner shape i, gap1 and gap2 are the larger and smaller of
                            // two differences built from the positions and widths of i and its two
                            // neighbours. Each inner pair is checked from both sides, and Contains
                            // stops an index from being added twice.
                            for (int i = 1; i < sortedShps.Count - 1; i++)
                            {
                                gap1 = Math.Max(sortedShps[i].x + sortedShps[i].shape.Width - sortedShps[i - 1].x - sortedShps[i - 1].shape.Width, sortedShps[i + 1].x - sortedShps[i + 1].shape.Width - sortedShps[i].x - sortedShps[i].shape.Width);
                                gap2 = Math.Min(sortedShps[i].x + sortedShps[i].shape.Width - sortedShps[i - 1].x - sortedShps[i - 1].shape.Width, sortedShps[i + 1].x - sortedShps[i + 1].shape.Width - sortedShps[i].x - sortedShps[i].shape.Width);

                                // A shape qualifies when its Left, given 1 point of tolerance, is
                                // not before the previous right edge and its vertical-centre
                                // offset passes the gap test. With Lefts 0, 100, 200, Width 80 and
                                // equal Tops, 101 >= 80 holds, the offset 0 is at most gap1 = 100,
                                // and index 1 is added; index 2 follows the same way.
                                if (sortedShps[i].shape.Left + 1f >= sortedShps[i - 1].x + sortedShps[i - 1].shape.Width)
                                {
                                    if (Math.Abs(sortedShps[i].shape.Top + sortedShps[i].shape.Height / 2f - sortedShps[i - 1].shape.Top - sortedShps[i - 1].shape.Height / 2f) <= gap1 || Math.Abs(sortedShps[i].shape.Top + sortedShps[i].shape.Height / 2f - sortedShps[i - 1].shape.Top - sortedShps[i - 1].shape.Height / 2f) >= gap2)
                                    {
                                        if (!groupStarts.Contains(i))
                                        {
                                            groupStarts.Add(i);
                                        }
                                    }
                                }
                                if (sortedShps[i + 1].shape.Left + 1f >= sortedShps[i].x + sortedShps[i].shape.Width)
                                {
                                    if (Math.Abs(sortedShps[i + 1].shape.Top + sortedShps[i + 1].shape.Height / 2f - sortedShps[i].shape.Top - sortedShps[i].shape.Height / 2f) <= gap1 || Math.Abs(sortedShps[i + 1].shape.Top + sortedShps[i + 1].shape.Height / 2f - sortedShps[i].shape.Top - sortedShps[i].shape.Height / 2f) >= gap2)
                                    {
                                        if (!groupStarts.Contains(i + 1))
                                        {
                                            groupStarts.Add(i + 1);
                                        }
                                    }
                                }
                            }
                        }
                        // The cast applies to SlideWidth before the division, so this is integer
                        // division: a 960-point slide with groupStarts {1, 2} gives 960 / 3 = 320.
                        trackBarPlus1.MaxNum = (int)app.ActivePresentation.PageSetup.SlideWidth / (groupStarts.Count + 1);
                    }

                    return;
                }
                else if (mode == 8)
                {
                    // Vertical spacing repeats mode 7 with Top, Height and horizontal centres in
                    // place of Left, Width and vertical centres.
                    trackBarPlus1.MinNum = 0;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";

                    if (oshps.Count == 1)
                    {
                        trackBarPlus1.MaxNum = 10;
                        copyShps.Clear();
                        // A single shape's nextCopyPos is its bottom edge, so Top 40 and Height 60
                        // give 100.
                        nextCopyPos = oshps[0].Top + oshps[0].Height;
                    }
                    else
                    {
                        sortedShps.Clear();
                        for (int i = 0; i < oshps.Count; i++)
                        {
                            Shapex ix = new Shapex();
                            ix.shape = oshps[i];
                            ix.x = oshps[i].Top;
                            sortedShps.Add(ix);
                        }
                        sortedShps = sortedShps.OrderBy(a => a.x).ToList();

                        groupStarts.Clear();
                        if (sortedShps.Count == 2)
                        {
                            groupStarts.Add(1);
                        }
                        else if (sortedShps.Count > 2)
                        {
                            float gap1, gap2;
                            // This is the same neighbour test as mode 7, using Top plus 1 point
                            // against the previous bottom edge and comparing horizontal centres.
                            for (int i = 1; i < sortedShps.Count - 1; i++)
                            {
                                gap1 = Math.Max(sortedShps[i].x + sortedShps[i].shape.Height - sortedShps[i - 1].x - sortedShps[i - 1].shape.Height, sortedShps[i + 1].x + sortedShps[i + 1].shape.Height - sortedShps[i].x - sortedShps[i].shape.Height);
                                gap2 = Math.Min(sortedShps[i].x + sortedShps[i].shape.Height - sortedShps[i - 1].x - sortedShps[i - 1].shape.Height, sortedShps[i + 1].x + sortedShps[i + 1].shape.Height - sortedShps[i].x - sortedShps[i].shape.Height);

                                if (sortedShps[i].shape.Top + 1f >= sortedShps[i - 1].x + sortedShps[i - 1].shape.Height)
                                {
                                    if (Math.Abs(sortedShps[i].shape.Left + sortedShps[i].shape.Width / 2f - sortedShps[i - 1].shape.Left - sortedShps[i - 1].shape.Width / 2f) <= gap1 || Math.Abs(sortedShps[i].shape.Left + sortedShps[i].shape.Width / 2f - sortedShps[i - 1].shape.Left - sortedShps[i - 1].shape.Width / 2f) >= gap2)
                                    {
                                        if (!groupStarts.Contains(i))
                                        {
                                            groupStarts.Add(i);
                                        }
                                    }
                                }
                                if (sortedShps[i + 1].shape.Top + 1f >= sortedShps[i].x + sortedShps[i].shape.Height)
                                {
                                    if (Math.Abs(sortedShps[i + 1].shape.Left + sortedShps[i + 1].shape.Width / 2f - sortedShps[i].shape.Left - sortedShps[i].shape.Width / 2f) <= gap1 || Math.Abs(sortedShps[i + 1].shape.Left + sortedShps[i + 1].shape.Width / 2f - sortedShps[i].shape.Left - sortedShps[i].shape.Width / 2f) >= gap2)
                                    {
                                        if (!groupStarts.Contains(i + 1))
                                        {
                                            groupStarts.Add(i + 1);
                                        }
                                    }
                                }
                            }
                        }
                        // The slide height is divided by the number of runs with integer division,
                        // as in mode 7.
                        trackBarPlus1.MaxNum = (int)app.ActivePresentation.PageSetup.SlideHeight / (groupStarts.Count + 1);
                    }

                    return;
                }
                else if (mode == 9)
                {
                    // The arc needs at least two shapes. With one shape only the reset to 0
                    // happens, and arcRadius, arcStartX and arcStartY keep their earlier values.
                    trackBarPlus1.MinNum = 0;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";

                    if (oshps.Count > 1)
                    {
                        sortedShps.Clear();
                        for (int i = 0; i < oshps.Count; i++)
                        {
                            Shapex ix = new Shapex();
                            ix.shape = oshps[i];
                            // Shapes are keyed and sorted by horizontal centre, so index 0 and the
                            // last index hold the outermost centres.
                            ix.x = oshps[i].Left + oshps[i].Width / 2f;
                            sortedShps.Add(ix);
                        }
                        sortedShps = sortedShps.OrderBy(a => a.x).ToList();
                        // The arc spans from the leftmost to the rightmost centre. arcRadius is half
                        // that distance, so centres at 100 and 500 give 200.
                        arcRadius = (sortedShps[sortedShps.Count - 1].x - sortedShps[0].x) / 2f;
                        // arcStartX and arcStartY record the leftmost shape's centre point.
                        arcStartX = sortedShps[0].x;
                        arcStartY = sortedShps[0].shape.Top + sortedShps[0].shape.Height / 2f;
                        return;
                    }
                }
                else if (mode == 10)
                {
                    // Gradient angle resets the controls here only when oshps is empty; otherwise
                    // the slider keeps its value and the range set by the combo handler.
                    if (oshps.Count == 0)
                    {
                        trackBarPlus1.MinNum = 0;
                        trackBarPlus1.Value = 0;
                        textBoxPlus3.Text = "0";
                        return;
                    }
                }

            }
            else
            {
                // Any selection other than shapes disables the slider and box but leaves mode and
                // oshps as they were.
                trackBarPlus1.Enabled = false;
                textBoxPlus3.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the slider range and mode for the committed combo item, then calls RefreshShp so
        /// the controls reflect the current selection under the new mode. Items are matched by
        /// exact text. Text that matches none of them keeps the previous mode and range but still
        /// enables the controls and sets isCan.
        /// </summary>
        private void ComboBox1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string ItemName = comboBoxPlus1.SelectedItem.ToString();
            if (ItemName != "")
            {
                trackBarPlus1.Enabled = true;
                textBoxPlus3.Enabled = true;
                isCan = true;
                if (ItemName == "页内水平移动")
                {
                    trackBarPlus1.MinNum = 0;
                    // Positional modes use the slide size in points, truncated to int, as the
                    // slider maximum, so a slider value corresponds to a slide coordinate.
                    trackBarPlus1.MaxNum = (int)app.ActivePresentation.PageSetup.SlideWidth;
                    mode = 1;
                }
                else if (ItemName == "页内垂直移动")
                {
                    trackBarPlus1.MinNum = 0;
                    trackBarPlus1.MaxNum = (int)app.ActivePresentation.PageSetup.SlideHeight;
                    mode = 2;
                }
                else if (ItemName == "色调(填充)")
                {
                    // The three colour modes share a symmetric -128 to 128 range centred on 0, and
                    // RefreshShp resets to 0 again once colours are collected.
                    trackBarPlus1.MinNum = -128;
                    trackBarPlus1.MaxNum = 128;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";
                    mode = 3;
                }
                else if (ItemName == "饱和度(填充)")
                {
                    trackBarPlus1.MinNum = -128;
                    trackBarPlus1.MaxNum = 128;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";
                    mode = 4;
                }
                else if (ItemName == "亮度(填充)")
                {
                    trackBarPlus1.MinNum = -128;
                    trackBarPlus1.MaxNum = 128;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";
                    mode = 5;
                }
                else if (ItemName == "透明度(填充)")
                {
                    // Transparency uses a -100 to 100 range.
                    trackBarPlus1.MinNum = -100;
                    trackBarPlus1.MaxNum = 100;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";
                    mode = 6;
                }
                else if (ItemName == "水平间距")
                {
                    trackBarPlus1.MinNum = 0;
                    // 0 to 10 is only a starting range; RefreshShp replaces MaxNum when modes 7
                    // and 8 see more than one shape.
                    trackBarPlus1.MaxNum = 10;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";
                    mode = 7;
                }
                else if (ItemName == "垂直间距")
                {
                    trackBarPlus1.MinNum = 0;
                    trackBarPlus1.MaxNum = 10;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";
                    mode = 8;
                }
                else if (ItemName == "弧形分布")
                {
                    trackBarPlus1.MinNum = 0;
                    // The arc and gradient-angle items both use 0 to 360.
                    trackBarPlus1.MaxNum = 360;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";
                    mode = 9;
                }
                else if (ItemName == "渐变角度")
                {
                    trackBarPlus1.MinNum = 0;
                    trackBarPlus1.MaxNum = 360;
                    trackBarPlus1.Value = 0;
                    textBoxPlus3.Text = "0";
                    mode = 10;
                }

                // This call comes after mode is assigned, because RefreshShp branches on the new
                // value.
                RefreshShp();
            }
            else
            {
                // Empty item text disables both controls and clears isCan.
                trackBarPlus1.Enabled = false;
                textBoxPlus3.Enabled = false;
                isCan = false;
            }
        }
#endregion
#region 主题字体 
        /// <summary>
        /// Sets the Latin font fname and the East Asian font fname2 on the selected shapes, or on
        /// every shape of each selected slide. A group is expanded through its GroupItems, and each
        /// member goes to Gthemefont. Any other selection type only shows a message box and changes
        /// nothing.
        /// </summary>
        void Themefont(string fname, string fname2)
        {
            PowerPoint.Selection slct = app.ActiveWindow.Selection;
            if (slct.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange shps = slct.ShapeRange;
                if (slct.HasChildShapeRange)
                {
                    shps = slct.ChildShapeRange;
                }
                foreach (PowerPoint.Shape shp in shps)
                {
                    if (shp.Type == Office.MsoShapeType.msoGroup)
                    {
                        foreach (PowerPoint.Shape shap in shp.GroupItems)
                        {
                            Gthemefont(fname, fname2, shap);
                        }
                    }
                    else
                    {
                        Gthemefont(fname, fname2, shp);
                    }
                }
            }
            else if (slct.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                foreach (PowerPoint.Slide sld in slct.SlideRange)
                {
                    foreach (PowerPoint.Shape shp in sld.Shapes)
                    {
                        if (shp.Type == Office.MsoShapeType.msoGroup)
                        {
                            foreach (PowerPoint.Shape shap in shp.GroupItems)
                            {
                                Gthemefont(fname, fname2, shap);
                            }
                        }
                        else
                        {
                            Gthemefont(fname, fname2, shp);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选中文本框或幻灯片");
            }
        }

        /// <summary>
        /// Applies the two names to whatever text the shape carries: its text frame, every table
        /// cell, or the parts of a chart. The table branch returns early, so a table shape never
        /// reaches the chart code.
        /// </summary>
        void Gthemefont(string fname, string fname2, PowerPoint.Shape shape)
        {
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                shape.TextFrame.TextRange.Font.Name = fname;
                shape.TextFrame.TextRange.Font.NameFarEast = fname2;
            }

            if (shape.HasTable == Office.MsoTriState.msoTrue)
            {
                int nRows, nCols;
                nRows = shape.Table.Rows.Count;
                nCols = shape.Table.Columns.Count;
                for (int i = 1; i <= nRows; i++)
                {
                    for (int j = 1; j <= nCols; j++)
                    {
                        // Table cells are reached through TextFrame2, with rows and columns
                        // indexed from 1.
                        shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.Font.Name = fname;
                        shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.Font.NameFarEast = fname2;
                    }
                }
                return;
            }

            // Each chart part is set inside its own try, so a chart without a title, legend or
            // some axis skips only that part. Failures are swallowed without any message.
            if (shape.HasChart == Office.MsoTriState.msoTrue)
            {
                try
                {
                    shape.Chart.ChartTitle.Format.TextFrame2.TextRange.Font.Name = fname;
                    shape.Chart.ChartTitle.Format.TextFrame2.TextRange.Font.NameFarEast = fname2;
                }
                catch
                {

                }

                try
                {
                    shape.Chart.Legend.Format.TextFrame2.TextRange.Font.Name = fname;
                    shape.Chart.Legend.Format.TextFrame2.TextRange.Font.NameFarEast = fname2;
                }
                catch
                {

                }

                // Axis tick labels receive only fname, never fname2; the six blocks cover
                // category, value and series axes in both the primary and secondary groups.
                try
                {
                    ((PowerPoint.Axis)shape.Chart.Axes(PowerPoint.XlAxisType.xlCategory, PowerPoint.XlAxisGroup.xlPrimary)).TickLabels.Font.Name = fname;
                }
                catch
                {

                }

                try
                {
                    ((PowerPoint.Axis)shape.Chart.Axes(PowerPoint.XlAxisType.xlValue, PowerPoint.XlAxisGroup.xlPrimary)).TickLabels.Font.Name = fname;
                }
                catch
                {

                }

                try
                {
                    ((PowerPoint.Axis)shape.Chart.Axes(PowerPoint.XlAxisType.xlSeriesAxis, PowerPoint.XlAxisGroup.xlPrimary)).TickLabels.Font.Name = fname;
                }
                catch
                {

                }

                try
                {
                    ((PowerPoint.Axis)shape.Chart.Axes(PowerPoint.XlAxisType.xlCategory, PowerPoint.XlAxisGroup.xlSecondary)).TickLabels.Font.Name = fname;
                }
                catch
                {

                }

                try
                {
                    ((PowerPoint.Axis)shape.Chart.Axes(PowerPoint.XlAxisType.xlValue, PowerPoint.XlAxisGroup.xlSecondary)).TickLabels.Font.Name = fname;
                }
                catch
                {

                }

                try
                {
                    ((PowerPoint.Axis)shape.Chart.Axes(PowerPoint.XlAxisType.xlSeriesAxis, PowerPoint.XlAxisGroup.xlSecondary)).TickLabels.Font.Name = fname;
                }
                catch
                {

                }

                try
                {
                    // All series share one try, so an exception in one series ends the loop and
                    // leaves later series unchanged.
                    PowerPoint.SeriesCollection seriesCollection = shape.Chart.SeriesCollection();
                    for (int i = 1; i <= seriesCollection.Count; i++)
                    {
                        if (seriesCollection.Item(i).HasDataLabels)
                        {
                            PowerPoint.DataLabels dataLabels = seriesCollection.Item(i).DataLabels();
                            for (int j = 1; j <= dataLabels.Count; j++)
                            {
                                dataLabels.Item(j).Format.TextFrame2.TextRange.Font.Name = fname;
                                dataLabels.Item(j).Format.TextFrame2.TextRange.Font.NameFarEast = fname2;
                            }
                        }
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Menu handler chosen by the clicked item's text: it either saves the current fntname pair
        /// as the stored custom font or loads a theme font reference into fntname. Loading applies
        /// nothing by itself; ThemeFont does that on its next click without Ctrl.
        /// </summary>
        void GetThemeFont(object sender, EventArgs e)
        {
            string ItemName = ((ToolStripMenuItem)sender).Text;
            if (ItemName == "保存初始字体")
            {
                // Only an exact pair is saved, and anything else stores two empty strings; Save
                // then writes the settings so they persist.
                if (fntname.Count == 2)
                {
                    Properties.Settings.Default.ppCustomerFont = fntname[0];
                    Properties.Settings.Default.ppCustomerFontEast = fntname[1];
                }
                else
                {
                    Properties.Settings.Default.ppCustomerFont = "";
                    Properties.Settings.Default.ppCustomerFontEast = "";
                }

                Properties.Settings.Default.Save();
                return;
            }
            if (ItemName == "中文(标题)")
            {
                // Tokens starting with + are theme font references: mj and mn pick the major or
                // minor font, and ea and lt pick the East Asian or Latin slot. The same token
                // fills both entries, so Name and NameFarEast both point at it.
                fntname.Clear();
                fntname.Add("+mj-ea");
                fntname.Add("+mj-ea");
            }
            else if (ItemName == "中文(正文)")
            {
                fntname.Clear();
                fntname.Add("+mn-ea");
                fntname.Add("+mn-ea");
            }
            else if (ItemName == "西文(标题)")
            {
                fntname.Clear();
                fntname.Add("+mj-lt");
                fntname.Add("+mj-lt");
            }
            else if (ItemName == "西文(正文)")
            {
                fntname.Clear();
                fntname.Add("+mn-lt");
                fntname.Add("+mn-lt");
            }
        }

        /// <summary>
        /// Ctrl+click captures fonts and a plain click applies them. Capture reads Name and
        /// NameFarEast from the first shape in the selection, shps[1], because the range is indexed
        /// from 1. It empties fntname when that shape has no text frame.
        /// </summary>
        void ThemeFont(object sender, EventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                PowerPoint.Selection slct = app.ActiveWindow.Selection;
                if (slct.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    PowerPoint.ShapeRange shps = slct.ShapeRange;
                    if (slct.HasChildShapeRange)
                    {
                        shps = slct.ChildShapeRange;
                    }
                    PowerPoint.Shape shp = shps[1];
                    if (shp.HasTextFrame == Office.MsoTriState.msoTrue)
                    {
                        fntname.Clear();
                        fntname.Add(shp.TextFrame2.TextRange.Font.Name);
                        fntname.Add(shp.TextFrame2.TextRange.Font.NameFarEast);
                    }
                    else
                    {
                        fntname.Clear();
                    }
                }
                else
                {
                    MessageBox.Show("请选中一个支持带文本的形状或文本框，按Ctrl进行读取");
                }
                return;
            }

            // Every path shown fills fntname with exactly two entries or none, so a Count above 0
            // means both indexes exist.
            if (fntname.Count > 0)
            {
                Themefont(fntname[0], fntname[1]);
            }
            else
            {
                MessageBox.Show("请选中一个支持带文本的形状或文本框，按Ctrl进行读取");
            }
        }
#endregion
    }
}
