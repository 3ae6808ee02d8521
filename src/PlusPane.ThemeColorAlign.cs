/*
 * Recolors and aligns shapes in the active PowerPoint window from a task-pane control. ThemeColor
 * works in two steps that share the field tColor. With Ctrl held, it reads a color from the first
 * selected shape into tColor. Without Ctrl, it writes tColor to the fills, outlines or text of the
 * selected shapes, or of every shape on the selected slides, and Shift and Alt choose which part.
 * A negative tColor is handed to SetThemeColor or SetStopThemeColor instead of being written as
 * RGB. The six alignment handlers each move one selected shape against the slide's edges or
 * center, several selected shapes against the first of them, and all shapes on the selected slides
 * against the slide. AlignClassic only opens a context menu at the pointer.
 */
using System;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
		
		//套用
        void ThemeColor(object sender, EventArgs e)
        {
            // Ctrl is tested before Shift and Alt, so any key combination that includes Ctrl reads
            // a color and never applies one. The read branch assigns tColor only when one of the
            // checks below matches; otherwise tColor keeps whatever value it already held.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                PowerPoint.Selection oSelection = app.ActiveWindow.Selection;
                // Only a shape selection can be read. A text or slide selection falls through to
                // the prompt at the end of this branch.
                if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    PowerPoint.ShapeRange oShapeRange = oSelection.ShapeRange;
                    // When shapes inside a group are selected, HasChildShapeRange is true and the
                    // selected children are used instead. In that case oShapeRange[1] is the first
                    // selected group member, not the group itself.
                    if (oSelection.HasChildShapeRange)
                    {
                        oShapeRange = oSelection.ChildShapeRange;
                    }
                    // Sources are tried in a fixed order: a visible fill, then a visible outline,
                    // then the text's font fill. A visible fill of any other type, such as a
                    // pattern or picture, reads nothing. It does not fall back to the outline or
                    // the text, because the else below belongs only to a fill that is not visible.
                    if (oShapeRange[1].Fill.Visible == Office.MsoTriState.msoTrue)
                    {
                        // Solid, gradient and textured fills all expose ForeColor.RGB, which
                        // becomes the stored color. For a gradient this is the fill's ForeColor,
                        // not a list of its stops.
                        if (oShapeRange[1].Fill.Type == Office.MsoFillType.msoFillSolid || oShapeRange[1].Fill.Type == Office.MsoFillType.msoFillGradient || oShapeRange[1].Fill.Type == Office.MsoFillType.msoFillTextured)
                        {
                            tColor = oShapeRange[1].Fill.ForeColor.RGB;
                        }
                    }
                    else
                    {
                        // This is reached only when the first shape's fill is not visible. The
                        // outline is read only if it is visible; otherwise the text is tried.
                        if (oShapeRange[1].Line.Visible == Office.MsoTriState.msoTrue)
                        {
                            tColor = oShapeRange[1].Line.ForeColor.RGB;
                        }
                        else
                        {
                            // HasTextFrame is checked before TextFrame2 is touched, and the &&
                            // operator stops at the first false test. HasText ensures there is
                            // text whose font fill can be read. The fill of the whole text range
                            // is read, not the fill of a single character.
                            if (oShapeRange[1].HasTextFrame == Office.MsoTriState.msoTrue && oShapeRange[1].TextFrame2.HasText == Office.MsoTriState.msoTrue)
                            {
                                // As with shape fills, only solid, gradient and textured font
                                // fills are read. Any other font fill type leaves tColor as it
                                // was.
                                if (oShapeRange[1].TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillSolid || oShapeRange[1].TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient || oShapeRange[1].TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillTextured)
                                {
                                    tColor = oShapeRange[1].TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                }
                            }
                        }
                    }

                }
                else
                {
                    // This is shown when Ctrl is held but the selection is not shapes. It asks the
                    // user to select vector objects to read from, and tColor is left unchanged.
                    MessageBox.Show("请选中矢量对象进行读取");
                }
            }
            else if (tColor > -11)
            {
                // Applying only happens when tColor is above -11. For example, -11 or lower falls
                // to the final else and shows the prompt to read with Ctrl; -10 through -1 take
                // the SetThemeColor paths; 0 or more is written directly as RGB.
                PowerPoint.Selection oSelection = app.ActiveWindow.Selection;
                // A shape selection is recolored in place. A slide selection is handled further
                // down by walking every shape on each slide, and any other selection shows a
                // prompt.
                if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    PowerPoint.ShapeRange oShapeRange = oSelection.ShapeRange;
                    // As in the read branch, a selection inside a group is narrowed to the
                    // selected children. The loops below then see those shapes, not the parent
                    // group.
                    if (oSelection.HasChildShapeRange)
                    {
                        oShapeRange = oSelection.ChildShapeRange;
                    }
                    // tTransparency and tBrightness are scratch values shared by every shape and
                    // stop. Each is read just before a color change and written just after it, so
                    // no value carries over from one shape to the next.
                    float tTransparency = 0;
                    float tBrightness = 0;
                    // Shift recolors text, Alt recolors outlines, and no modifier recolors fills.
                    // Shift is tested first, so Shift+Alt recolors text.
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        foreach (PowerPoint.Shape oShape in oShapeRange)
                        {
                            // A whole selected group is opened through GroupItems and each member
                            // is filtered by type. The group shape itself is never recolored
                            // directly.
                            if (oShape.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (PowerPoint.Shape tShape in oShape.GroupItems)
                                {
                                    // Only autoshapes, freeforms, text boxes and placeholders are
                                    // changed, so pictures, tables, charts and other kinds of
                                    // member are skipped.
                                    if (tShape.Type == Office.MsoShapeType.msoAutoShape || tShape.Type == Office.MsoShapeType.msoFreeform || tShape.Type == Office.MsoShapeType.msoTextBox || tShape.Type == Office.MsoShapeType.msoPlaceholder)
                                    {
                                        // The three tests are joined with &&, so TextFrame2 is
                                        // only read for shapes that have a text frame. Empty text,
                                        // or text whose font fill is not visible, is left alone.
                                        if (tShape.HasTextFrame == Office.MsoTriState.msoTrue && tShape.TextFrame2.HasText == Office.MsoTriState.msoTrue && tShape.TextFrame2.TextRange.Font.Fill.Visible == Office.MsoTriState.msoTrue)
                                        {
                                            // For a solid text fill, the transparency is saved,
                                            // the color is written, and then the transparency is
                                            // written back. This keeps the text's existing level
                                            // of see-through after the color changes.
                                            if (tShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillSolid)
                                            {
                                                tTransparency = tShape.TextFrame2.TextRange.Font.Fill.Transparency;
                                                if (tColor < 0)
                                                { SetThemeColor(tShape, 3, tColor); }
                                                else
                                                { tShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor; }

                                                tShape.TextFrame2.TextRange.Font.Fill.Transparency = tTransparency;
                                            }
                                            else if (tShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient)
                                            {
                                                // A gradient is recolored one stop at a time, and
                                                // every stop receives the same tColor. Only the
                                                // brightness and transparency saved from each stop
                                                // keep the stops apart afterward.
                                                foreach (Office.GradientStop gs in tShape.TextFrame2.TextRange.Font.Fill.GradientStops)
                                                {
                                                    tTransparency = gs.Transparency;
                                                    // Brightness is saved along with transparency
                                                    // because the stop's color is about to be replaced.
                                                    // Writing it back afterward keeps each stop's
                                                    // lighter or darker shade relative to the new color.
                                                    tBrightness = gs.Color.Brightness;
                                                    // A negative value goes to SetStopThemeColor, which
                                                    // takes the gradient stop itself rather than a shape
                                                    // and a target number.
                                                    if (tColor < 0)
                                                    { SetStopThemeColor(gs, tColor); }
                                                    else
                                                    { gs.Color.RGB = tColor; }

                                                    gs.Color.Brightness = tBrightness;
                                                    gs.Transparency = tTransparency;
                                                }
                                            }
                                            else if (tShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillTextured)
                                            {
                                                // A textured text fill gets the new ForeColor
                                                // without its transparency being saved or restored,
                                                // unlike the solid and gradient branches.
                                                if (tColor < 0)
                                                { SetThemeColor(tShape, 3, tColor); }
                                                else
                                                { tShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor; }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (oShape.Type == Office.MsoShapeType.msoAutoShape || oShape.Type == Office.MsoShapeType.msoFreeform || oShape.Type == Office.MsoShapeType.msoTextBox || oShape.Type == Office.MsoShapeType.msoPlaceholder)
                            {
                                // A shape selected directly, not through a group, passes the same
                                // type filter and the same three text checks as a group member.
                                if (oShape.HasTextFrame == Office.MsoTriState.msoTrue && oShape.TextFrame2.HasText == Office.MsoTriState.msoTrue && oShape.TextFrame2.TextRange.Font.Fill.Visible == Office.MsoTriState.msoTrue)
                                {
                                    if (oShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillSolid)
                                    {
                                        tTransparency = oShape.TextFrame2.TextRange.Font.Fill.Transparency;
                                        // Same rule as for group members: a negative tColor goes
                                        // to SetThemeColor with 3 for text.
                                        if (tColor < 0)
                                        { SetThemeColor(oShape, 3, tColor); }
                                        else
                                        { oShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor; }

                                        oShape.TextFrame2.TextRange.Font.Fill.Transparency = tTransparency;
                                    }
                                    else if (oShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient)
                                    {
                                        // For a directly selected shape, each stop of the text
                                        // gradient keeps its own brightness and transparency in
                                        // the same way as for group members.
                                        foreach (Office.GradientStop gs in oShape.TextFrame2.TextRange.Font.Fill.GradientStops)
                                        {
                                            tTransparency = gs.Transparency;
                                            tBrightness = gs.Color.Brightness;
                                            if (tColor < 0)
                                            { SetStopThemeColor(gs, tColor); }
                                            else
                                            { gs.Color.RGB = tColor; }

                                            gs.Color.Brightness = tBrightness;
                                            gs.Transparency = tTransparency;
                                        }
                                    }
                                    else if (oShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillTextured)
                                    {
                                        // As for group members, a textured text fill only has its
                                        // ForeColor set, with no transparency handling.
                                        if (tColor < 0)
                                        { SetThemeColor(oShape, 3, tColor); }
                                        else
                                        { oShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor; }
                                    }
                                }
                            }
                        }
                    }
                    else if ((ModifierKeys & Keys.Alt) == Keys.Alt)
                    {
                        // Alt recolors outlines. Only an outline whose Visible is already true is
                        // changed, so a shape without an outline is not given one.
                        foreach (PowerPoint.Shape oShape in oShapeRange)
                        {
                            if (oShape.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (PowerPoint.Shape tShape in oShape.GroupItems)
                                {
                                    // Group members pass through the same four-type filter as in
                                    // the text branch.
                                    if (tShape.Type == Office.MsoShapeType.msoAutoShape || tShape.Type == Office.MsoShapeType.msoFreeform || tShape.Type == Office.MsoShapeType.msoTextBox || tShape.Type == Office.MsoShapeType.msoPlaceholder)
                                    {
                                        // A hidden outline is skipped rather than being made
                                        // visible in the new color.
                                        if (tShape.Line.Visible == Office.MsoTriState.msoTrue)
                                        {
                                            tTransparency = tShape.Line.Transparency;
                                            // The 2 passed to SetThemeColor is used in every
                                            // outline branch of this method, against 3 in the text
                                            // branches and 1 in the fill branches.
                                            if (tColor < 0)
                                            { SetThemeColor(tShape, 2, tColor); }
                                            else
                                            { tShape.Line.ForeColor.RGB = tColor; }

                                            // Writing the saved transparency back keeps a
                                            // semi-transparent outline at its old opacity once its
                                            // color has changed.
                                            tShape.Line.Transparency = tTransparency;
                                        }
                                    }
                                }
                            }
                            else if (oShape.Type == Office.MsoShapeType.msoAutoShape || oShape.Type == Office.MsoShapeType.msoFreeform || oShape.Type == Office.MsoShapeType.msoTextBox || oShape.Type == Office.MsoShapeType.msoPlaceholder)
                            {
                                if (oShape.Line.Visible == Office.MsoTriState.msoTrue)
                                {
                                    // A directly selected shape's outline follows the same save,
                                    // recolor and restore order as a group member's.
                                    tTransparency = oShape.Line.Transparency;
                                    if (tColor < 0)
                                    { SetThemeColor(oShape, 2, tColor); }
                                    else
                                    { oShape.Line.ForeColor.RGB = tColor; }

                                    oShape.Line.Transparency = tTransparency;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no modifier key, fills are recolored.
                        foreach (PowerPoint.Shape oShape in oShapeRange)
                        {
                            if (oShape.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (PowerPoint.Shape tShape in oShape.GroupItems)
                                {
                                    // Group members here are filtered without the placeholder
                                    // type. A shape selected on its own, by contrast, may also be
                                    // a placeholder.
                                    if (tShape.Type == Office.MsoShapeType.msoAutoShape || tShape.Type == Office.MsoShapeType.msoFreeform || tShape.Type == Office.MsoShapeType.msoTextBox)
                                    {
                                        // A fill that is not visible is left alone, so a shape
                                        // with no fill does not gain one. Pattern and picture
                                        // fills are visible but match none of the three types
                                        // below, so they are skipped.
                                        if (tShape.Fill.Visible == Office.MsoTriState.msoTrue)
                                        {
                                            if (tShape.Fill.Type == Office.MsoFillType.msoFillSolid)
                                            {
                                                tTransparency = tShape.Fill.Transparency;
                                                // The 1 passed to SetThemeColor is used in every
                                                // fill branch. A negative tColor takes this call; a
                                                // non-negative one is written straight into
                                                // ForeColor.RGB.
                                                if (tColor < 0)
                                                { SetThemeColor(tShape, 1, tColor); }
                                                else
                                                { tShape.Fill.ForeColor.RGB = tColor; }

                                                tShape.Fill.Transparency = tTransparency;
                                            }
                                            else if (tShape.Fill.Type == Office.MsoFillType.msoFillGradient)
                                            {
                                                // Each stop of the shape's gradient is recolored
                                                // while keeping its own brightness and transparency,
                                                // so the gradient's light-to-dark pattern survives
                                                // in the new color.
                                                foreach (Office.GradientStop gs in tShape.Fill.GradientStops)
                                                {
                                                    tTransparency = gs.Transparency;
                                                    tBrightness = gs.Color.Brightness;
                                                    if (tColor < 0)
                                                    { SetStopThemeColor(gs, tColor); }
                                                    else
                                                    { gs.Color.RGB = tColor; }

                                                    gs.Color.Brightness = tBrightness;
                                                    gs.Transparency = tTransparency;
                                                }
                                            }
                                            else if (tShape.Fill.Type == Office.MsoFillType.msoFillTextured)
                                            {
                                                // A textured fill only has its ForeColor changed;
                                                // its transparency is not saved or restored.
                                                if (tColor < 0)
                                                { SetThemeColor(tShape, 1, tColor); }
                                                else
                                                { tShape.Fill.ForeColor.RGB = tColor; }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (oShape.Type == Office.MsoShapeType.msoAutoShape || oShape.Type == Office.MsoShapeType.msoFreeform || oShape.Type == Office.MsoShapeType.msoTextBox || oShape.Type == Office.MsoShapeType.msoPlaceholder)
                            {

                                // Top-level shapes include placeholders, so a selected
                                // placeholder's own fill is recolored. Placeholders inside a group
                                // are not.
                                if (oShape.Fill.Visible == Office.MsoTriState.msoTrue)
                                {
                                    if (oShape.Fill.Type == Office.MsoFillType.msoFillSolid)
                                    {
                                        tTransparency = oShape.Fill.Transparency;
                                        if (tColor < 0)
                                        { SetThemeColor(oShape, 1, tColor); }
                                        else
                                        { oShape.Fill.ForeColor.RGB = tColor; }

                                        oShape.Fill.Transparency = tTransparency;
                                    }
                                    else if (oShape.Fill.Type == Office.MsoFillType.msoFillGradient)
                                    {
                                        foreach (Office.GradientStop gs in oShape.Fill.GradientStops)
                                        {
                                            tTransparency = gs.Transparency;
                                            tBrightness = gs.Color.Brightness;
                                            if (tColor < 0)
                                            { SetStopThemeColor(gs, tColor); }
                                            else
                                            { gs.Color.RGB = tColor; }

                                            gs.Color.Brightness = tBrightness;
                                            gs.Transparency = tTransparency;
                                        }
                                    }
                                    else if (oShape.Fill.Type == Office.MsoFillType.msoFillTextured)
                                    {
                                        if (tColor < 0)
                                        { SetThemeColor(oShape, 1, tColor); }
                                        else
                                        { oShape.Fill.ForeColor.RGB = tColor; }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
                {
                    // In slide mode, every shape on each selected slide is visited, not only the
                    // selected ones. The same Shift and Alt choice as in shape mode applies.
                    foreach (PowerPoint.Slide tSlide in oSelection.SlideRange)
                    {

                        // Only transparency is saved in this mode. There is no brightness variable
                        // here, so gradient stops are recolored without their brightness being
                        // written back afterward.
                        float tTransparency = 0;
                        // ModifierKeys is read again for each slide, so the mode for a slide is
                        // the key state at the moment that slide is reached.
                        if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                        {
                            // Shift: the text of every qualifying shape on the slide is recolored,
                            // including members of groups.
                            foreach (PowerPoint.Shape oShape in tSlide.Shapes)
                            {
                                // A group on the slide is opened through GroupItems, and only its
                                // members are checked. The group shape itself is not.
                                if (oShape.Type == Office.MsoShapeType.msoGroup)
                                {
                                    foreach (PowerPoint.Shape gShape in oShape.GroupItems)
                                    {
                                        if (gShape.Type == Office.MsoShapeType.msoAutoShape || gShape.Type == Office.MsoShapeType.msoFreeform || gShape.Type == Office.MsoShapeType.msoTextBox || gShape.Type == Office.MsoShapeType.msoPlaceholder)
                                        {
                                            // The same three && checks as in shape mode guard
                                            // TextFrame2, so shapes without text are skipped.
                                            if (gShape.HasTextFrame == Office.MsoTriState.msoTrue && gShape.TextFrame2.HasText == Office.MsoTriState.msoTrue && gShape.TextFrame2.TextRange.Font.Fill.Visible == Office.MsoTriState.msoTrue)
                                            {
                                                if (gShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillSolid)
                                                {
                                                    // This uses the same save, recolor and restore order
                                                    // as in shape mode, so the text keeps its
                                                    // transparency.
                                                    tTransparency = gShape.TextFrame2.TextRange.Font.Fill.Transparency;
                                                    if (tColor < 0)
                                                    { SetThemeColor(gShape, 3, tColor); }
                                                    else
                                                    { gShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor; }
                                                    gShape.TextFrame2.TextRange.Font.Fill.Transparency = tTransparency;
                                                }
                                                else if (gShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient)
                                                {
                                                    // Each stop gets tColor and then has its own
                                                    // transparency restored. Brightness is not saved in
                                                    // this loop.
                                                    foreach (Office.GradientStop gs in gShape.TextFrame2.TextRange.Font.Fill.GradientStops)
                                                    {
                                                        tTransparency = gs.Transparency;
                                                        if (tColor < 0)
                                                        { SetStopThemeColor(gs, tColor); }
                                                        else
                                                        { gs.Color.RGB = tColor; }

                                                        gs.Transparency = tTransparency;
                                                    }
                                                }
                                                else if (gShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillTextured)
                                                {
                                                    if (tColor < 0)
                                                    { SetThemeColor(gShape, 3, tColor); }
                                                    else
                                                    { gShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor; }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (oShape.Type == Office.MsoShapeType.msoAutoShape || oShape.Type == Office.MsoShapeType.msoFreeform || oShape.Type == Office.MsoShapeType.msoTextBox || oShape.Type == Office.MsoShapeType.msoPlaceholder)
                                {
                                    // A top-level shape on the slide goes through the same
                                    // four-type filter and text checks as a group member.
                                    if (oShape.HasTextFrame == Office.MsoTriState.msoTrue && oShape.TextFrame2.HasText == Office.MsoTriState.msoTrue && oShape.TextFrame2.TextRange.Font.Fill.Visible == Office.MsoTriState.msoTrue)
                                    {
                                        if (oShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillSolid)
                                        {
                                            tTransparency = oShape.TextFrame2.TextRange.Font.Fill.Transparency;
                                            if (tColor < 0)
                                            { SetThemeColor(oShape, 3, tColor); }
                                            else
                                            { oShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor; }
                                            oShape.TextFrame2.TextRange.Font.Fill.Transparency = tTransparency;
                                        }
                                        else if (oShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient)
                                        {
                                            // Top-level text gradients are handled like group
                                            // members: every stop receives tColor and keeps its
                                            // transparency.
                                            foreach (Office.GradientStop gs in oShape.TextFrame2.TextRange.Font.Fill.GradientStops)
                                            {
                                                tTransparency = gs.Transparency;
                                                if (tColor < 0)
                                                { SetStopThemeColor(gs, tColor); }
                                                else
                                                { gs.Color.RGB = tColor; }

                                                gs.Transparency = tTransparency;
                                            }
                                        }
                                        else if (oShape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillTextured)
                                        {
                                            if (tColor < 0)
                                            { SetThemeColor(oShape, 3, tColor); }
                                            else
                                            { oShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = tColor; }
                                        }
                                    }
                                }
                            }
                        }
                        else if ((ModifierKeys & Keys.Alt) == Keys.Alt)
                        {
                            // Alt: the outline of every qualifying shape on the slide is
                            // recolored.
                            foreach (PowerPoint.Shape oShape in tSlide.Shapes)
                            {
                                if (oShape.Type == Office.MsoShapeType.msoGroup)
                                {
                                    foreach (PowerPoint.Shape gShape in oShape.GroupItems)
                                    {
                                        if (gShape.Type == Office.MsoShapeType.msoAutoShape || gShape.Type == Office.MsoShapeType.msoFreeform || gShape.Type == Office.MsoShapeType.msoTextBox || gShape.Type == Office.MsoShapeType.msoPlaceholder)
                                        {
                                            // Only a visible outline is changed, so a shape
                                            // without one is not given one.
                                            if (gShape.Line.Visible == Office.MsoTriState.msoTrue)
                                            {
                                                tTransparency = gShape.Line.Transparency;
                                                if (tColor < 0)
                                                { SetThemeColor(gShape, 2, tColor); }
                                                else
                                                { gShape.Line.ForeColor.RGB = tColor; }
                                                gShape.Line.Transparency = tTransparency;
                                            }
                                        }
                                    }
                                }
                                else if (oShape.Type == Office.MsoShapeType.msoAutoShape || oShape.Type == Office.MsoShapeType.msoFreeform || oShape.Type == Office.MsoShapeType.msoTextBox || oShape.Type == Office.MsoShapeType.msoPlaceholder)
                                {
                                    // A top-level shape's outline is changed only if it is
                                    // visible, and its transparency is kept.
                                    if (oShape.Line.Visible == Office.MsoTriState.msoTrue)
                                    {
                                        tTransparency = oShape.Line.Transparency;
                                        if (tColor < 0)
                                        { SetThemeColor(oShape, 2, tColor); }
                                        else
                                        { oShape.Line.ForeColor.RGB = tColor; }
                                        oShape.Line.Transparency = tTransparency;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // With no modifier key, fills of every qualifying shape on the slide
                            // are recolored.
                            foreach (PowerPoint.Shape oShape in tSlide.Shapes)
                            {
                                if (oShape.Type == Office.MsoShapeType.msoGroup)
                                {
                                    foreach (PowerPoint.Shape gShape in oShape.GroupItems)
                                    {
                                        // As in shape mode, group members are filtered without the
                                        // placeholder type, while top-level shapes include it.
                                        if (gShape.Type == Office.MsoShapeType.msoAutoShape || gShape.Type == Office.MsoShapeType.msoFreeform || gShape.Type == Office.MsoShapeType.msoTextBox)
                                        {
                                            // Invisible fills, and visible fills of pattern or
                                            // picture type, are skipped.
                                            if (gShape.Fill.Visible == Office.MsoTriState.msoTrue)
                                            {
                                                if (gShape.Fill.Type == Office.MsoFillType.msoFillSolid)
                                                {
                                                    tTransparency = gShape.Fill.Transparency;
                                                    if (tColor < 0)
                                                    { SetThemeColor(gShape, 1, tColor); }
                                                    else
                                                    { gShape.Fill.ForeColor.RGB = tColor; }
                                                    gShape.Fill.Transparency = tTransparency;
                                                }
                                                else if (gShape.Fill.Type == Office.MsoFillType.msoFillGradient)
                                                {
                                                    // Each stop gets tColor and its transparency back.
                                                    // As elsewhere in slide mode, brightness is not
                                                    // restored.
                                                    foreach (Office.GradientStop gs in gShape.Fill.GradientStops)
                                                    {
                                                        tTransparency = gs.Transparency;
                                                        if (tColor < 0)
                                                        { SetStopThemeColor(gs, tColor); }
                                                        else
                                                        { gs.Color.RGB = tColor; }

                                                        gs.Transparency = tTransparency;
                                                    }
                                                }
                                                else if (gShape.Fill.Type == Office.MsoFillType.msoFillTextured)
                                                {
                                                    if (tColor < 0)
                                                    { SetThemeColor(gShape, 1, tColor); }
                                                    else
                                                    { gShape.Fill.ForeColor.RGB = tColor; }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (oShape.Type == Office.MsoShapeType.msoAutoShape || oShape.Type == Office.MsoShapeType.msoFreeform || oShape.Type == Office.MsoShapeType.msoTextBox || oShape.Type == Office.MsoShapeType.msoPlaceholder)
                                {
                                    // Top-level placeholders on the slide also pass the filter, so
                                    // their fills are recolored.
                                    if (oShape.Fill.Visible == Office.MsoTriState.msoTrue)
                                    {
                                        if (oShape.Fill.Type == Office.MsoFillType.msoFillSolid)
                                        {
                                            tTransparency = oShape.Fill.Transparency;
                                            if (tColor < 0)
                                            { SetThemeColor(oShape, 1, tColor); }
                                            else
                                            { oShape.Fill.ForeColor.RGB = tColor; }
                                            oShape.Fill.Transparency = tTransparency;
                                        }
                                        else if (oShape.Fill.Type == Office.MsoFillType.msoFillGradient)
                                        {
                                            // A top-level gradient fill is recolored stop by stop,
                                            // and each stop keeps its transparency.
                                            foreach (Office.GradientStop gs in oShape.Fill.GradientStops)
                                            {
                                                tTransparency = gs.Transparency;
                                                if (tColor < 0)
                                                { SetStopThemeColor(gs, tColor); }
                                                else
                                                { gs.Color.RGB = tColor; }

                                                gs.Transparency = tTransparency;
                                            }
                                        }
                                        else if (oShape.Fill.Type == Office.MsoFillType.msoFillTextured)
                                        {
                                            // A textured fill on a top-level shape only has its
                                            // ForeColor set.
                                            if (tColor < 0)
                                            { SetThemeColor(oShape, 1, tColor); }
                                            else
                                            { oShape.Fill.ForeColor.RGB = tColor; }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other selection type, such as text inside a shape or nothing selected,
                    // shows a prompt asking the user to select vector objects or slides to apply
                    // the color to.
                    MessageBox.Show("请选中矢量对象/幻灯片进行套用");
                    return;
                }
            }
            else
            {
                // This is reached when Ctrl is not held and tColor is -11 or lower. The prompt
                // asks the user to select a vector object and hold Ctrl to read its color.
                MessageBox.Show("请选中矢量对象，按Ctrl进行读取");
            }
        }

		//对齐 - 经典
        private void AlignClassic(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, so the alignment context menu opens right
            // at the mouse pointer.
            aligncontextMenuStripPlus.Show(Cursor.Position.X, Cursor.Position.Y);
        }
        //左对齐
        void LeftAlign(object sender, EventArgs e)
        {
            // Left alignment follows the same three cases as the other alignment handlers: one
            // shape, several shapes, or whole slides.
            PowerPoint.Selection oSelection = app.ActiveWindow.Selection;
            if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange oShapeRange = oSelection.ShapeRange;
                // A selection inside a group is narrowed to the selected children, so only those
                // members move, not the whole group.
                if (oSelection.HasChildShapeRange)
                {
                    oShapeRange = oSelection.ChildShapeRange;
                }

                // A single shape is moved to the slide's left edge, where Left is 0. With several
                // shapes, the first shape of the range stays put and serves as the anchor for the
                // rest.
                if (oShapeRange.Count == 1)
                {
                    oShapeRange[1].Left = 0;
                }
                else
                {
                    // The loop starts at 2 because the range is 1-based and item 1 is the anchor.
                    // Every other shape copies the anchor's Left, so their left edges line up.
                    for (int i = 2; i <= oShapeRange.Count; i++)
                    {
                        oShapeRange[i].Left = oShapeRange[1].Left;
                    }
                }
            }
            else if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // Only a slide selection reaches here; text or nothing selected leaves the shapes alone.
                foreach (PowerPoint.Slide tSlide in oSelection.SlideRange)
                {
                    // Each top-level shape on the slide, with groups moved as one, has its Left
                    // set to 0. This applies whatever its type.
                    for (int i = 1; i <= tSlide.Shapes.Count; i++)
                    {
                        tSlide.Shapes[i].Left = 0;
                    }
                }
            }
        }

        //水平居中
        void CenterAlign(object sender, EventArgs e)
        {
            PowerPoint.Selection oSelection = app.ActiveWindow.Selection;
            if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange oShapeRange = oSelection.ShapeRange;
                if (oSelection.HasChildShapeRange)
                {
                    oShapeRange = oSelection.ChildShapeRange;
                }
                // With one shape, it is centered on the slide's width. With several, their centers
                // are matched to the first shape's center.
                if (oShapeRange.Count == 1)
                {
                    // Example: with a slide width of 960 and a shape width of 200, Left becomes
                    // 480 - 100 = 380.
                    oShapeRange[1].Left = app.ActivePresentation.PageSetup.SlideWidth / 2 - oShapeRange[1].Width / 2;
                }
                else
                {
                    for (int i = 2; i <= oShapeRange.Count; i++)
                    {
                        // Example: the first shape has Left 100 and Width 200, so its center is at
                        // 200. A shape of width 50 then gets Left 200 - 25 = 175.
                        oShapeRange[i].Left = oShapeRange[1].Left + oShapeRange[1].Width / 2 - oShapeRange[i].Width / 2;
                    }
                }
            }
            else if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                PowerPoint.SlideRange oSlideRange = oSelection.SlideRange;
                // The slide width is read once before the loop because every slide shares the
                // presentation's page setup.
                float tSlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                foreach (PowerPoint.Slide tSlide in oSlideRange)
                {
                    for (int i = 1; i <= tSlide.Shapes.Count; i++)
                    {
                        // Each shape on every selected slide is centered horizontally on its own.
                        // Shapes are not kept in their positions relative to each other.
                        tSlide.Shapes[i].Left = tSlideWidth / 2 - tSlide.Shapes[i].Width / 2;
                    }
                }
            }
        }

        //右对齐
        void RightAlign(object sender, EventArgs e)
        {
            PowerPoint.Selection oSelection = app.ActiveWindow.Selection;
            if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange oShapeRange = oSelection.ShapeRange;
                if (oSelection.HasChildShapeRange)
                {
                    oShapeRange = oSelection.ChildShapeRange;
                }
                // With one shape, it is moved against the slide's right edge. With several, their
                // right edges are matched to the first shape's right edge.
                if (oShapeRange.Count == 1)
                {
                    // Example: with a slide width of 960 and a shape width of 200, Left becomes
                    // 760, so the shape's right edge is at 960.
                    oShapeRange[1].Left = app.ActivePresentation.PageSetup.SlideWidth - oShapeRange[1].Width;
                }
                else
                {
                    for (int i = 2; i <= oShapeRange.Count; i++)
                    {
                        // Example: the anchor has Left 100 and Width 200, so its right edge is at
                        // 300. A shape of width 50 then gets Left 250.
                        oShapeRange[i].Left = oShapeRange[1].Left + oShapeRange[1].Width - oShapeRange[i].Width;
                    }
                }
            }
            else if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                PowerPoint.SlideRange oSlideRange = oSelection.SlideRange;
                float tSlideWidth = app.ActivePresentation.PageSetup.SlideWidth;
                foreach (PowerPoint.Slide tSlide in oSlideRange)
                {
                    for (int i = 1; i <= tSlide.Shapes.Count; i++)
                    {
                        // Every shape on the slide is pushed to the right edge by subtracting its
                        // own width from the slide width.
                        tSlide.Shapes[i].Left = tSlideWidth - tSlide.Shapes[i].Width;
                    }
                }
            }
        }

        //顶端对齐
        void TopAlign(object sender, EventArgs e)
        {
            PowerPoint.Selection oSelection = app.ActiveWindow.Selection;
            if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange oShapeRange = oSelection.ShapeRange;
                if (oSelection.HasChildShapeRange)
                {
                    oShapeRange = oSelection.ChildShapeRange;
                }
                // With one shape, it is moved to the slide's top edge. With several, each copies
                // the first shape's Top.
                if (oShapeRange.Count == 1)
                {
                    oShapeRange[1].Top = 0;
                }
                else
                {
                    for (int i = 2; i <= oShapeRange.Count; i++)
                    {
                        // Only Top changes, so horizontal positions stay as they were. Item 1 is
                        // the anchor and is never moved.
                        oShapeRange[i].Top = oShapeRange[1].Top;
                    }
                }
            }
            else if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                foreach (PowerPoint.Slide tSlide in oSelection.SlideRange)
                {
                    for (int i = 1; i <= tSlide.Shapes.Count; i++)
                    {
                        // Every top-level shape on each selected slide gets Top 0 and keeps its
                        // Left.
                        tSlide.Shapes[i].Top = 0;
                    }
                }
            }
        }

        //垂直居中
        void MiddleAlign(object sender, EventArgs e)
        {
            PowerPoint.Selection oSelection = app.ActiveWindow.Selection;
            if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange oShapeRange = oSelection.ShapeRange;
                if (oSelection.HasChildShapeRange)
                {
                    oShapeRange = oSelection.ChildShapeRange;
                }
                // With one shape, it is centered on the slide's height. With several, their
                // vertical centers are matched to the first shape's.
                if (oShapeRange.Count == 1)
                {
                    // Example: with a slide height of 540 and a shape height of 100, Top becomes
                    // 270 - 50 = 220.
                    oShapeRange[1].Top = app.ActivePresentation.PageSetup.SlideHeight / 2 - oShapeRange[1].Height / 2;
                }
                else
                {
                    for (int i = 2; i <= oShapeRange.Count; i++)
                    {
                        // Example: the anchor has Top 50 and Height 100, so its middle is at 100.
                        // A shape of height 40 then gets Top 80.
                        oShapeRange[i].Top = oShapeRange[1].Top + oShapeRange[1].Height / 2 - oShapeRange[i].Height / 2;
                    }
                }
            }
            else if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                PowerPoint.SlideRange oSlideRange = oSelection.SlideRange;
                // The slide height is read once before the loop and is shared by all the selected
                // slides.
                float oSlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                foreach (PowerPoint.Slide tSlide in oSlideRange)
                {
                    for (int i = 1; i <= tSlide.Shapes.Count; i++)
                    {
                        // Each shape is centered vertically on the slide on its own, so shapes
                        // that were stacked may end up overlapping.
                        tSlide.Shapes[i].Top = oSlideHeight / 2 - tSlide.Shapes[i].Height / 2;
                    }
                }
            }
        }

        //底端对齐
        void BottomAlign(object sender, EventArgs e)
        {
            PowerPoint.Selection oSelection = app.ActiveWindow.Selection;
            if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange oShapeRange = oSelection.ShapeRange;
                if (oSelection.HasChildShapeRange)
                {
                    oShapeRange = oSelection.ChildShapeRange;
                }
                // With one shape, it is moved down to the slide's bottom edge. With several, their
                // bottom edges are matched to the first shape's bottom edge.
                if (oShapeRange.Count == 1)
                {
                    // Example: with a slide height of 540 and a shape height of 100, Top becomes
                    // 440.
                    oShapeRange[1].Top = app.ActivePresentation.PageSetup.SlideHeight - oShapeRange[1].Height;
                }
                else
                {
                    for (int i = 2; i <= oShapeRange.Count; i++)
                    {
                        // Example: the anchor has Top 50 and Height 100, so its bottom is at 150.
                        // A shape of height 40 then gets Top 110.
                        oShapeRange[i].Top = oShapeRange[1].Top + oShapeRange[1].Height - oShapeRange[i].Height;
                    }
                }
            }
            else if (oSelection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                PowerPoint.SlideRange oSlideRange = oSelection.SlideRange;
                float oSlideHeight = app.ActivePresentation.PageSetup.SlideHeight;
                foreach (PowerPoint.Slide tSlide in oSlideRange)
                {
                    for (int i = 1; i <= tSlide.Shapes.Count; i++)
                    {
                        // Every shape on each selected slide has its bottom edge placed on the
                        // slide's bottom by subtracting its height from the slide height.
                        tSlide.Shapes[i].Top = oSlideHeight - tSlide.Shapes[i].Height;
                    }
                }
            }
        }
    }
}
