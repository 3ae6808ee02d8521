/*
 * Applies one numeric setting, chosen by the mode field, to the shapes held in oshps. The value
 * comes either from trackBarPlus1 (TrackScroll, isTrack true) or from textBoxPlus3 when Enter is
 * pressed (isTrack false), and each branch copies it into the other control. Modes 1 and 2 move
 * shapes across or down the slide. Modes 3 to 6 shift hue, saturation, lightness or transparency
 * from the stored ocol or otr baselines. Modes 7 and 8 make copies or space groups, mode 9 lays
 * shapes on an arc and mode 10 sets gradient angles; any exception ends in RefreshShp.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// isTrack tells which control holds the new value: true means read the slider and write
        /// the text box, false means parse the text box, range-check it and push it into the
        /// slider. Most branches then apply the slider's value, so both entry paths end in the same
        /// code.
        /// </summary>
        private void TrackText(bool isTrack)
        {
            // Holding Ctrl while scrolling or pressing Enter calls RefreshShp first, before any
            // mode branch runs and reads oshps or the stored baselines.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                RefreshShp();
            }
            // Every parse or COM call below can throw. The catch at the end does not report the
            // error; it calls RefreshShp.
            try
            {
                float f;
                // Mode 1 maps a fraction in [0, 1] of the slide width to a slider position in
                // points. For example, 0.5 on a 960-point-wide slide gives 480.
                if (mode == 1)
                {
                    if (!isTrack)
                    {
                        // An out-of-range entry shows a message and returns before the slider or
                        // any shape is changed.
                        f = float.Parse(textBoxPlus3.Text.Trim());
                        if (f > 1 || f < 0) { System.Windows.Forms.MessageBox.Show("数值只能是[0, 1]之间"); return; }
                        // The cast truncates, so 0.333 on a 960-point slide gives 319, not 319.68.
                        trackBarPlus1.Value = (int)(f * app.ActivePresentation.PageSetup.SlideWidth);
                    }
                    // A single shape is centred on the slider position. Several shapes are moved
                    // together by a relative step, so their spacing is kept.
                    if (oshps.Count == 1)
                    {
                        // Subtracting half the width puts the shape's centre, not its left edge,
                        // at the slider value. A 100-point shape at 480 gets Left 430.
                        oshps[0].Left = trackBarPlus1.Value - oshps[0].Width / 2;

                        // Shows the centre position back as a fraction of the slide width, rounded
                        // to two decimals.
                        if (isTrack) textBoxPlus3.Text = Math.Round(trackBarPlus1.Value / app.ActivePresentation.PageSetup.SlideWidth, 2).ToString();
                    }
                    else
                    {
                        // Each shape moves by the difference between the new value and mid. mid
                        // must therefore hold the previous slider position; if it is stale, the
                        // whole group jumps by the error.
                        foreach (Shape o in oshps)
                        {
                            o.Left += trackBarPlus1.Value - mid;
                        }
                        // Storing the new position here makes the next call move the group only by
                        // the next step. For example, mid 400 and value 450 move every shape 50
                        // points right, and the next value 430 moves them 20 back.
                        mid = trackBarPlus1.Value;
                        if (isTrack) textBoxPlus3.Text = Math.Round(mid / app.ActivePresentation.PageSetup.SlideWidth, 2).ToString();
                    }
                }
                else if (mode == 2)
                {
                    // Mode 2 is the vertical form of mode 1: it uses SlideHeight, Top and Height
                    // in place of SlideWidth, Left and Width.
                    if (!isTrack)
                    {
                        f = float.Parse(textBoxPlus3.Text.Trim());
                        if (f > 1 || f < 0) { System.Windows.Forms.MessageBox.Show("数值只能是[0, 1]之间"); return; }
                        trackBarPlus1.Value = (int)(f * app.ActivePresentation.PageSetup.SlideHeight);
                    }
                    if (oshps.Count == 1)
                    {
                        oshps[0].Top = trackBarPlus1.Value - oshps[0].Height / 2;

                        if (isTrack) textBoxPlus3.Text = Math.Round(trackBarPlus1.Value / app.ActivePresentation.PageSetup.SlideHeight, 2).ToString();
                    }
                    else
                    {
                        foreach (Shape o in oshps)
                        {
                            o.Top += trackBarPlus1.Value - mid;
                        }
                        mid = trackBarPlus1.Value;
                        if (isTrack) textBoxPlus3.Text = Math.Round(mid / app.ActivePresentation.PageSetup.SlideHeight, 2).ToString();
                    }

                }
                else if (mode == 3)
                {
                    // Mode 3 shifts hue by an offset in [-128, 128], always starting from the
                    // colours stored in ocol rather than from the current fill, so repeated slider
                    // moves do not stack.
                    int i;
                    if (!isTrack)
                    {
                        i = int.Parse(textBoxPlus3.Text.Trim());
                        if (i > 128 || i < -128) { System.Windows.Forms.MessageBox.Show("数值只能是[-128, 128]之间"); return; }
                        trackBarPlus1.Value = i;
                    }
                    else
                    {
                        i = trackBarPlus1.Value;
                        textBoxPlus3.Text = i.ToString();
                    }
                    // j walks ocol in step with the shapes. It takes one entry per solid fill and
                    // one per gradient stop, and none for other fill types, so ocol must have been
                    // filled in that same order and with that same filter.
                    int j = 0;
                    foreach (Shape o in oshps)
                    {
                        if (o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                        {
                            // The stored value packs three bytes: h in the low byte, s in the next
                            // and l in the third. For example, 460035 = 3 + 5*256 + 7*65536 gives
                            // h 3, s 5, l 7.
                            hsl = ocol[j];
                            h = hsl % 256;
                            s = hsl / 256 % 256;
                            l = hsl / 256 / 256 % 256;
                            // Hue wraps around instead of clamping. With h 250 and offset 10 the
                            // sum 260 becomes 4; with h 5 and offset -10 the sum -5 becomes 251.
                            h += i;
                            if (h > 255) { h %= 256; }
                            else if (h < 0) { h = 256 + h; }
                            o.Fill.ForeColor.RGB = cp.Hsl2Rgb(h, s, l);
                            j++;
                        }
                        else if (o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                        {
                            // For a gradient, each stop gets its own ocol entry and is shifted the
                            // same way as a solid fill.
                            float t = 0;
                            for (int n = 1; n <= o.Fill.GradientStops.Count; n++)
                            {
                                // The stop's transparency is read before its colour is set and
                                // written back afterwards, so the stop keeps the transparency it
                                // had before the colour change.
                                t = o.Fill.GradientStops[n].Transparency;
                                hsl = ocol[j];
                                h = hsl % 256;
                                s = hsl / 256 % 256;
                                l = hsl / 256 / 256 % 256;
                                h += i;
                                if (h > 255) { h %= 256; }
                                else if (h < 0) { h = 256 + h; }
                                o.Fill.GradientStops[n].Color.RGB = cp.Hsl2Rgb(h, s, l);
                                o.Fill.GradientStops[n].Transparency = t;
                                j++;
                            }

                        }
                    }
                }
                else if (mode == 4)
                {
                    int i;
                    if (!isTrack)
                    {
                        i = int.Parse(textBoxPlus3.Text.Trim());
                        if (i > 128 || i < -128) { System.Windows.Forms.MessageBox.Show("数值只能是[-128, 128]之间"); return; }
                        trackBarPlus1.Value = i;
                    }
                    else
                    {
                        i = trackBarPlus1.Value;
                        textBoxPlus3.Text = i.ToString();
                    }
                    // Mode 4 follows mode 3 step by step, except that the offset is added to
                    // saturation and the result is clamped to [0, 255] instead of wrapped.
                    int j = 0;
                    foreach (Shape o in oshps)
                    {
                        if (o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                        {
                            hsl = ocol[j];
                            h = hsl % 256;
                            s = hsl / 256 % 256;
                            l = hsl / 256 / 256 % 256;
                            // Clamping means that, for example, s 240 plus 30 gives 255, not 14,
                            // so a large offset cannot flip a vivid colour to grey.
                            s += i;
                            if (s > 255) { s = 255; }
                            else if (s < 0) { s = 0; }
                            o.Fill.ForeColor.RGB = cp.Hsl2Rgb(h, s, l);
                            j++;
                        }
                        else if (o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                        {
                            float t = 0;
                            for (int n = 1; n <= o.Fill.GradientStops.Count; n++)
                            {
                                t = o.Fill.GradientStops[n].Transparency;
                                hsl = ocol[j];
                                h = hsl % 256;
                                s = hsl / 256 % 256;
                                l = hsl / 256 / 256 % 256;
                                s += i;
                                if (s > 255) { s = 255; }
                                else if (s < 0) { s = 0; }
                                o.Fill.GradientStops[n].Color.RGB = cp.Hsl2Rgb(h, s, l);
                                o.Fill.GradientStops[n].Transparency = t;
                                j++;
                            }
                        }
                    }
                }
                else if (mode == 5)
                {
                    int i;
                    if (!isTrack)
                    {
                        i = int.Parse(textBoxPlus3.Text.Trim());
                        if (i > 128 || i < -128) { System.Windows.Forms.MessageBox.Show("数值只能是[-128, 128]之间"); return; }
                        trackBarPlus1.Value = i;
                    }
                    else
                    {
                        i = trackBarPlus1.Value;
                        textBoxPlus3.Text = i.ToString();
                    }
                    // Mode 5 is the same as mode 4 but applies the offset to lightness, again
                    // clamped to [0, 255].
                    int j = 0;
                    foreach (Shape o in oshps)
                    {
                        if (o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                        {
                            hsl = ocol[j];
                            h = hsl % 256;
                            s = hsl / 256 % 256;
                            l = hsl / 256 / 256 % 256;
                            l += i;
                            if (l > 255) { l = 255; }
                            else if (l < 0) { l = 0; }
                            o.Fill.ForeColor.RGB = cp.Hsl2Rgb(h, s, l);
                            j++;
                        }
                        else if (o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                        {
                            float t = 0;
                            for (int n = 1; n <= o.Fill.GradientStops.Count; n++)
                            {
                                t = o.Fill.GradientStops[n].Transparency;
                                hsl = ocol[j];
                                h = hsl % 256;
                                s = hsl / 256 % 256;
                                l = hsl / 256 / 256 % 256;
                                l += i;
                                if (l > 255) { l = 255; }
                                else if (l < 0) { l = 0; }
                                o.Fill.GradientStops[n].Color.RGB = cp.Hsl2Rgb(h, s, l);
                                o.Fill.GradientStops[n].Transparency = t;
                                j++;
                            }
                        }
                    }
                }
                else if (mode == 6)
                {
                    // Mode 6 takes a percentage in [-100, 100] and adds it, as a fraction, to the
                    // baseline transparencies stored in otr.
                    if (!isTrack)
                    {
                        f = float.Parse(textBoxPlus3.Text.Trim());
                        if (f > 100 || f < -100) { System.Windows.Forms.MessageBox.Show("数值只能是[-100, 100]之间"); return; }
                        trackBarPlus1.Value = (int)f;
                    }
                    else
                    {
                        f = trackBarPlus1.Value;
                        textBoxPlus3.Text = f.ToString();
                    }
                    // The percentage becomes a fraction here, so 30 becomes 0.3 before it is added
                    // to each baseline.
                    f = f / 100;
                    int j = 0;
                    foreach (Shape o in oshps)
                    {
                        // Solid and picture fills each use one otr entry for the whole fill.
                        // Gradients use one per stop, so otr must be filled in the same order and
                        // with the same filter.
                        if (o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid || o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                        {
                            // A sum outside [0, 1] wraps instead of clamping. A baseline of 0.8
                            // plus 0.3 gives 1.1, which becomes 0.1; 0.2 minus 0.5 gives -0.3,
                            // which becomes 0.7.
                            float f2 = otr[j] + f;
                            if (f2 > 1)
                            {
                                f2--;
                            }
                            else if (f2 < 0)
                            {
                                f2 = 1 + f2;
                            }
                            o.Fill.Transparency = f2;
                            j++;
                        }
                        else if (o.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                        {
                            for (int n = 1; n <= o.Fill.GradientStops.Count; n++)
                            {
                                float f2 = otr[j] + f;
                                if (f2 > 1)
                                {
                                    f2--;
                                }
                                else if (f2 < 0)
                                {
                                    f2 = 1 + f2;
                                }
                                o.Fill.GradientStops[n].Transparency = f2;
                                j++;
                            }
                        }
                    }
                }
                else if (mode == 7)
                {
                    // Mode 7 has two behaviours. With one selected shape, the value is a number of
                    // copies laid out to its right. With several shapes, it is a horizontal gap in
                    // points between groups.
                    if (!isTrack)
                    {
                        int i = int.Parse(textBoxPlus3.Text.Trim());
                        // In copy mode, typing a count above 10 first sets the slider's MaxNum to
                        // that count, and only then is the count assigned to Value.
                        if (oshps.Count == 1)
                        {
                            if (i < 0) { textBoxPlus3.Text = "0"; System.Windows.Forms.MessageBox.Show("数值不能小于0"); return; }
                            if (i > 10) trackBarPlus1.MaxNum = i;
                        }
                        else if (i > app.ActivePresentation.PageSetup.SlideWidth || i < 0)
                        {
                            // An out-of-range gap is not applied. The text box is reset to the
                            // slide width divided by the group count plus one, and the method
                            // returns.
                            textBoxPlus3.Text = (app.ActivePresentation.PageSetup.SlideWidth / (groupStarts.Count + 1)).ToString();
                            return;
                        }
                        trackBarPlus1.Value = i;
                    }
                    else
                    {
                        textBoxPlus3.Text = trackBarPlus1.Value.ToString();
                    }
                    // Copies are tracked in copyShps, and nextCopyPos is the left edge where the
                    // next copy goes. Only the difference from the current copy count is added or
                    // removed.
                    if (oshps.Count == 1)
                    {
                        if (trackBarPlus1.Value > 0)
                        {
                            if (trackBarPlus1.Value < copyShps.Count)
                            {
                                // Surplus copies are removed from the end. nextCopyPos shrinks by each
                                // removed width, so it stays at the next free left edge.
                                for (int i = copyShps.Count - 1; i > trackBarPlus1.Value - 1; i--)
                                {
                                    nextCopyPos -= copyShps[i].Width;
                                    copyShps[i].Delete();
                                    copyShps.RemoveAt(i);
                                }
                            }
                            else if (trackBarPlus1.Value > copyShps.Count)
                            {
                                // For example, with 1 existing copy and a value of 3, two
                                // duplicates are made. Each is placed at nextCopyPos, which then
                                // advances by that copy's width.
                                for (int n = trackBarPlus1.Value - copyShps.Count, i = 1; i <= n; i++)
                                {
                                    // Index 1 is the first shape of the range
                                    // returned by Duplicate.
                                    Shape s1 = oshps[0].Duplicate()[1];
                                    // New copies are laid end to end from nextCopyPos, on the same top
                                    // as the original.
                                    s1.Left = nextCopyPos;
                                    s1.Top = oshps[0].Top;
                                    nextCopyPos += s1.Width;
                                    copyShps.Add(s1);
                                }
                            }
                        }
                        else
                        {
                            // A value of 0 deletes every copy and moves nextCopyPos back to the
                            // original's right edge, so later copies start again right beside it.
                            if (copyShps.Count > 0)
                            {
                                for (int i = copyShps.Count - 1; i >= 0; i--)
                                {
                                    copyShps[i].Delete();
                                }
                                copyShps.Clear();
                            }
                            nextCopyPos = oshps[0].Left + oshps[0].Width;
                        }
                    }
                    else
                    {
                        // Spaces groups of shapes. groupStarts holds the starting index of each group
                        // in sortedShps. Shapes before the first group stay in place. Each group
                        // starts at the accumulated extent plus the gap times its group number.
                        // Shapes inside a group keep their stored offset from the group's first
                        // shape.
                        float trackvalue = trackBarPlus1.Value;
                        // diptr indexes groupStarts and dipid is the 1-based group number that
                        // multiplies the gap. curMaxX is the left edge where the current group
                        // begins, before its gap is added. curMaxW is the current group's width so
                        // far. tmpid is the index of the group's first shape.
                        int diptr = 0;
                        int dipid = 1;
                        float curDisX = 0;
                        float curMaxW = 0;
                        float curMaxX = 0;
                        int tmpid = 0;
                        // Worked example: groupStarts [1, 3], stored x values 0, 100, 130, 200,
                        // every width 50, gap 10. Shape 0 stays in place, and curMaxX becomes 50.
                        // Shapes 1 and 2 get Left 60 and 90, and the group width becomes 80. Shape
                        // 3 gets Left 50 + 80 + 20 = 150.
                        for (int i = 0; i < sortedShps.Count; i++)
                        {
                            if (i >= groupStarts[diptr])
                            {
                                if (i == groupStarts[diptr])
                                {
                                    tmpid = i;
                                    curDisX = 0;
                                    // Adding the previous group's width here, when the next group
                                    // starts, makes groups follow one another without overlapping,
                                    // before the gaps are added.
                                    curMaxX += curMaxW;
                                    curMaxW = sortedShps[i].shape.Width;
                                }
                                else
                                {
                                    // The offset is taken from the stored x values, not from the
                                    // current Left, so moving the slider again always starts from
                                    // the original layout.
                                    curDisX = sortedShps[i].x - sortedShps[tmpid].x;
                                    curMaxW = Math.Max(curDisX + sortedShps[i].shape.Width, curMaxW);
                                }
                                sortedShps[i].shape.Left = curMaxX + curDisX + trackvalue * dipid;
                                // Moves to the next group once the next index reaches that group's
                                // start. The checks keep diptr + 1 inside groupStarts.
                                if (i != (sortedShps.Count - 1) && diptr != (groupStarts.Count - 1) && i + 1 >= groupStarts[diptr + 1])
                                {
                                    diptr++;
                                    dipid++;
                                }
                            }
                            else
                            {
                                // Shapes before the first group are not moved. They only push
                                // curMaxX out to their furthest right edge, which becomes the base
                                // for the first group.
                                curMaxX = Math.Max(sortedShps[i].x + sortedShps[i].shape.Width, curMaxX);
                            }
                        }
                    }
                }
                else if (mode == 8)
                {
                    // Mode 8 is the vertical form of mode 7. It uses SlideHeight, Top and Height,
                    // and it stacks copies downward from nextCopyPos.
                    if (!isTrack)
                    {
                        int i = int.Parse(textBoxPlus3.Text.Trim());
                        if (oshps.Count == 1)
                        {
                            if (i < 0) { textBoxPlus3.Text = "0"; System.Windows.Forms.MessageBox.Show("数值不能小于0"); return; }
                            if (i > 10) trackBarPlus1.MaxNum = i;
                        }
                        else if (i > app.ActivePresentation.PageSetup.SlideHeight || i < 0)
                        {
                            textBoxPlus3.Text = (app.ActivePresentation.PageSetup.SlideHeight / (groupStarts.Count + 1)).ToString();
                            return;
                        }
                        trackBarPlus1.Value = i;
                    }
                    else
                    {
                        textBoxPlus3.Text = trackBarPlus1.Value.ToString();
                    }
                    if (oshps.Count == 1)
                    {
                        if (trackBarPlus1.Value > 0)
                        {
                            if (trackBarPlus1.Value < copyShps.Count)
                            {
                                for (int i = copyShps.Count - 1; i > trackBarPlus1.Value - 1; i--)
                                {
                                    nextCopyPos -= copyShps[i].Height;
                                    copyShps[i].Delete();
                                    copyShps.RemoveAt(i);
                                }
                            }
                            else if (trackBarPlus1.Value > copyShps.Count)
                            {
                                for (int n = trackBarPlus1.Value - copyShps.Count, i = 1; i <= n; i++)
                                {
                                    Shape s1 = oshps[0].Duplicate()[1];
                                    s1.Top = nextCopyPos;
                                    s1.Left = oshps[0].Left;
                                    nextCopyPos += s1.Height;
                                    copyShps.Add(s1);
                                }
                            }
                        }
                        else
                        {
                            if (copyShps.Count > 0)
                            {
                                for (int i = copyShps.Count - 1; i >= 0; i--)
                                {
                                    copyShps[i].Delete();
                                }
                                copyShps.Clear();
                            }
                            // Resetting nextCopyPos to the original's bottom edge means the next
                            // copies start directly below the original.
                            nextCopyPos = oshps[0].Top + oshps[0].Height;
                        }
                    }
                    else
                    {
                        // This is the same group walk as in mode 7. The variables named for x hold
                        // vertical values here, and the stored x field of sortedShps is used as
                        // the baseline position.
                        float trackvalue = trackBarPlus1.Value;
                        int diptr = 0;
                        int dipid = 1;
                        float curDisX = 0;
                        float curMaxW = 0;
                        float curMaxX = 0;
                        int tmpid = 0;
                        for (int i = 0; i < sortedShps.Count; i++)
                        {
                            if (i >= groupStarts[diptr])
                            {
                                if (i == groupStarts[diptr])
                                {
                                    tmpid = i;
                                    curDisX = 0;
                                    curMaxX += curMaxW;
                                    curMaxW = sortedShps[i].shape.Height;
                                }
                                else
                                {
                                    curDisX = sortedShps[i].x - sortedShps[tmpid].x;
                                    curMaxW = Math.Max(curDisX + sortedShps[i].shape.Height, curMaxW);
                                }
                                sortedShps[i].shape.Top = curMaxX + curDisX + trackvalue * dipid;
                                if (i != (sortedShps.Count - 1) && diptr != (groupStarts.Count - 1) && i + 1 >= groupStarts[diptr + 1])
                                {
                                    diptr++;
                                    dipid++;
                                }
                            }
                            else
                            {
                                curMaxX = Math.Max(sortedShps[i].x + sortedShps[i].shape.Height, curMaxX);
                            }
                        }
                    }
                }
                else if (mode == 9)
                {
                    // Mode 9 reads the end angle in degrees with no range check. A value the
                    // slider will not accept throws, and the catch calls RefreshShp.
                    if (!isTrack)
                    {
                        trackBarPlus1.Value = int.Parse(textBoxPlus3.Text.Trim());
                    }
                    else
                    {
                        textBoxPlus3.Text = trackBarPlus1.Value.ToString();
                    }
                    // An arc needs at least two shapes, so with one or none nothing is moved.
                    if (oshps.Count > 1)
                    {
                        float valueToSet = trackBarPlus1.Value;
                        // arcRadius must be positive because it is the radius used below. Otherwise
                        // only a message is shown.
                        if (arcRadius > 0)
                        {
                            float curRot = oshps[0].Rotation;
                            // The span runs from the first shape's current rotation to the target
                            // angle. For example, rotation 0 and target 180 give a 180-degree
                            // span.
                            double angleBetweenShp = valueToSet - curRot;
                            // When the span is a multiple of 360, it is split into Count steps so
                            // the last shape does not land on the first. Three shapes over 360
                            // degrees are placed 120 degrees apart.
                            if (angleBetweenShp % 360 == 0)
                            {
                                angleBetweenShp = angleBetweenShp / oshps.Count * Math.PI / 180;
                            }
                            else
                            {
                                // Otherwise it is split into Count - 1 steps so shapes sit on both
                                // ends. Three shapes over 180 degrees land at 0, 90 and 180
                                // degrees.
                                angleBetweenShp = angleBetweenShp / (oshps.Count - 1) * Math.PI / 180;
                            }
                            // The centre is arcRadius to the right of arcStartX, at height arcStartY. Angles
                            // start at the first shape's current rotation.
                            float curLeft, curTop, calMiddleX = arcStartX + arcRadius, calMiddleY = arcStartY;
                            double ArcVal = curRot * Math.PI / 180;
                            for (int i = 0; i < oshps.Count; i++)
                            {
                                // At angle 0 the cosine term puts the shape's centre at arcStartX,
                                // the left end of the circle's diameter. Subtracting half the
                                // width and height centres each shape on its point.
                                curLeft = calMiddleX - arcRadius * (float)Math.Cos(ArcVal) - oshps[i].Width / 2;
                                curTop = calMiddleY - arcRadius * (float)Math.Sin(ArcVal) - oshps[i].Height / 2;
                                oshps[i].Left = curLeft;
                                oshps[i].Top = curTop;
                                // Each shape is rotated to its own position angle in degrees, so
                                // shapes turn as they go around the arc.
                                oshps[i].Rotation = (float)(ArcVal / Math.PI * 180);
                                // The step is already in radians, so ArcVal stays in radians until
                                // it is converted for Rotation above.
                                ArcVal += angleBetweenShp;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请拉开水平距离以确定分布的直径");
                        }
                    }
                }
                else if (mode == 10)
                {
                    // Mode 10 sets the gradient angle straight from the slider value. Only visible
                    // shapes with a gradient fill are changed; the others are skipped.
                    if (!isTrack)
                    {
                        trackBarPlus1.Value = int.Parse(textBoxPlus3.Text.Trim());
                    }
                    else
                    {
                        textBoxPlus3.Text = trackBarPlus1.Value.ToString();
                    }
                    if (oshps.Count > 0)
                    {
                        for (int i = 0; i < oshps.Count; i++)
                        {
                            if (oshps[i].Visible == Microsoft.Office.Core.MsoTriState.msoTrue && oshps[i].Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                            {
                                oshps[i].Fill.GradientAngle = trackBarPlus1.Value;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Failures from bad text, index errors in the stored lists or COM errors end here,
                // and they are not reported to the user.
                RefreshShp();
            }
        }

        /// <summary>
        /// Scroll handler: passes true so the slider's value drives the shapes and the text box is
        /// updated to match.
        /// </summary>
        private void TrackScroll(object sender, EventArgs e)
        {
            TrackText(true);
        }

        /// <summary>
        /// Applies the text box value only on Enter. Other keys are passed on unchanged.
        /// </summary>
        private void TextBoxPlus3_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is carriage return, which is the character Enter produces.
                if (e.KeyChar == Convert.ToChar(13))
                {
                    TrackText(false);
                    // Marking the key as handled stops the text box from processing the Enter
                    // further after the value has been applied.
                    e.Handled = true;
                }
            }
            catch
            {
                RefreshShp();
            }
        }
    }
}
