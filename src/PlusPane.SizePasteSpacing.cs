/*
 * Three pane handlers resize, duplicate and re-space PowerPoint content, using shapes remembered
 * from an earlier click. CrossSize and CopyPaste work the same way. A Ctrl-click stores the
 * selected shapes (or the selected children inside a group) in the sizeshps or copyshps field. A
 * later plain click then applies them to the current shape selection or to every shape on each
 * selected slide. CrossSize copies width, height or both while keeping each target centred, and
 * crops pictures instead of stretching them; CopyPaste pastes copies at the stored shapes'
 * positions. MultiSpaceWidth applies the spacing value typed in textBoxPlus1 to text shapes, group
 * members and table cells, and pressing Enter in that box saves the value to settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.CSharp.RuntimeBinder;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Resizes targets to match the stored source shapes, so a Ctrl-click must come before any
        /// apply because every apply path needs sizeshps set. Ctrl is tested before Shift and Alt,
        /// so Ctrl+Shift or Ctrl+Alt still only stores. The Shift, Alt or no-modifier choice is
        /// read from ModifierKeys at click time, which lets one button give three operations.
        /// </summary>
        private void CrossSize(object sender, EventArgs e)
        {
            
            // The selection is read once per click, and its Type picks the shape path or the slide
            // path below.
            Selection selection = app.ActiveWindow.Selection;
            if((ModifierKeys&Keys.Control) == Keys.Control)
            {
                if (selection.Type == PpSelectionType.ppSelectionShapes)
                {
                    ShapeRange curshps = selection.ShapeRange;
                    // When shapes inside a group are selected, the child range replaces the
                    // top-level range, so the group's members rather than the whole group become
                    // the source.
                    if (selection.HasChildShapeRange)
                        curshps = selection.ChildShapeRange;
                    // The stored range stays in the field across clicks and is reused by every
                    // later plain click until the next Ctrl-click replaces it.
                    sizeshps = curshps;
                    // The apply paths below test this same field for null to decide whether a
                    // source exists.
                    if (sizeshps == null)
                    {
                        MessageBox.Show("读取失败");
                        return;
                    }
                }
                else
                {
                    // Storing needs a shape selection; with slides or text selected the field
                    // keeps whatever it held before.
                    MessageBox.Show("请选中一个对象，按Ctrl进行读取");
                    return;
                }
            }
            else
            {
                //两条路线，一条是选中对象时，一条是选中幻灯片时
                if (sizeshps != null && selection.Type == PpSelectionType.ppSelectionShapes)
                {
                    // Targets are the current shape selection, narrowed to selected group children
                    // when present, so sizes can be pasted onto shapes inside a group.
                    ShapeRange curshps = selection.ShapeRange;
                    if (selection.HasChildShapeRange)
                    {
                        curshps = selection.ChildShapeRange;
                        
                    }
                    // Shift copies only the width and leaves height untouched.
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        //糊脸点击shift：当前形状替换成初始形状的宽度

                        //如果初始形状只有一个，则赋值给所有选中形状

                        if (sizeshps.Count == 1)
                        {
                            // With one source, every target gets its size no matter how many
                            // targets are selected.
                            for (int j = 1; j <= curshps.Count; j++)
                            {
                                // Left moves by half the width difference before Width is written,
                                // so the horizontal centre stays fixed. For example, Left 100 and
                                // Width 200 (centre 200) with a source width of 80 give Left 100 +
                                // 100 - 40 = 160, spanning 160 to 240 and still centred on 200.
                                // The old Width must still be in place when this line runs.
                                curshps[j].Left = curshps[j].Left + curshps[j].Width / 2 - sizeshps[1].Width / 2;
                                curshps[j].Width = sizeshps[1].Width;
                            }
                        }
                        else if (sizeshps.Count >= curshps.Count)
                        {
                            // With several sources, targets are paired by position: with three
                            // sources and two targets, target 1 takes source 1, target 2 takes
                            // source 2 and source 3 is ignored. Pairing follows the order of the
                            // two ranges, not any match by name.
                            for (int j = 1; j <= curshps.Count; j++)
                            {
                                curshps[j].Left = curshps[j].Left + curshps[j].Width / 2 - sizeshps[j].Width / 2;
                                curshps[j].Width = sizeshps[j].Width;
                            }
                        }
                        else
                        {
                            // When there are more targets than sources (and more than one source),
                            // every target is left unchanged and only this message appears.
                            MessageBox.Show("所选对象数量不能超过初始对象的数量");
                        }

                    }
                    else if ((ModifierKeys & Keys.Alt) == Keys.Alt)
                    {
                        //糊脸点击alt：当前形状替换成初始形状的高度
                        if (sizeshps.Count == 1)
                        {
                            // The Alt path mirrors the Shift path on the vertical axis: Top shifts
                            // by half the height difference before Height is written, keeping the
                            // vertical centre fixed.
                            for (int j = 1; j <= curshps.Count; j++)
                            {
                                curshps[j].Top = curshps[j].Top + curshps[j].Height / 2 - sizeshps[1].Height / 2;
                                curshps[j].Height = sizeshps[1].Height;
                            }
                        }
                        else if (sizeshps.Count >= curshps.Count)
                        {
                            for (int j = 1; j <= curshps.Count; j++)
                            {
                                curshps[j].Top = curshps[j].Top + curshps[j].Height / 2 - sizeshps[j].Height / 2;
                                curshps[j].Height = sizeshps[j].Height;
                            }
                        }
                        else
                        {
                            MessageBox.Show("所选对象数量不能超过初始对象的数量");
                        }

                    }
                    else//糊脸：并集

                    {
                        // Without Shift or Alt both width and height are copied, and pictures take
                        // a different route from other shapes.
                        if (sizeshps.Count == 1)
                        {
                            for (int j = 1; j <= curshps.Count; j++)
                            {
                                if (curshps[j].Type == Office.MsoShapeType.msoPicture)
                                {
                                    // The centre is saved first because the crop and size writes
                                    // below move the frame, and every later Top or Left write
                                    // recomputes the position from this fixed centre.
                                    float l = curshps[j].Left + curshps[j].Width / 2;
                                    float t = curshps[j].Top + curshps[j].Height / 2;
                                    // Setting the crop frame to the picture's own size clears any
                                    // earlier crop, giving a known starting frame before the new
                                    // width is applied.
                                    curshps[j].PictureFormat.Crop.ShapeHeight = curshps[j].PictureFormat.Crop.PictureHeight;
                                    curshps[j].PictureFormat.Crop.ShapeWidth = curshps[j].PictureFormat.Crop.PictureWidth;
                                    curshps[j].Top = t - curshps[j].Height / 2;
                                    curshps[j].Left = l - curshps[j].Width / 2;
                                    // Width is set to the source width first; the height the frame
                                    // has after this write is what the comparison below uses to
                                    // choose between cropping vertically and enlarging.
                                    curshps[j].Width = sizeshps[1].Width;
                                    curshps[j].Left = l - curshps[j].Width / 2;
                                    // If the frame is taller than the source, the crop frame
                                    // height is cut to the source height, so the width stays at
                                    // the source width and the overflow is trimmed vertically. The
                                    // vertical picture offset is then set from half the difference
                                    // between frame and picture height.
                                    if (curshps[j].Height > sizeshps[1].Height)
                                    {
                                        curshps[j].PictureFormat.Crop.ShapeHeight = sizeshps[1].Height;
                                        curshps[j].Top = t - curshps[j].Height / 2;
                                        curshps[j].PictureFormat.Crop.PictureOffsetY = ((curshps[j].PictureFormat.Crop.ShapeHeight - curshps[j].PictureFormat.Crop.PictureHeight) / 2) / 1024;
                                    }
                                    else if (curshps[j].Height < sizeshps[1].Height)
                                    {
                                        // If the frame is shorter than the source, Height is
                                        // raised to the source height, then the crop frame width
                                        // is set to the source width and recentred, so both
                                        // dimensions end at the source's values. The horizontal
                                        // offset is set from half the difference between picture
                                        // and frame width.
                                        curshps[j].Height = sizeshps[1].Height;
                                        curshps[j].Top = t - curshps[j].Height / 2;
                                        curshps[j].PictureFormat.Crop.ShapeWidth = sizeshps[1].Width;
                                        curshps[j].Left = l - curshps[j].Width / 2;
                                        curshps[j].PictureFormat.Crop.PictureOffsetX = ((curshps[j].PictureFormat.Crop.PictureWidth - curshps[j].Width) / 2) / 1024;
                                    }
                                    else { curshps[j].Top = t - curshps[j].Height / 2; }
                                }
                                else
                                {
                                    // Non-picture shapes are stretched to the source width and
                                    // height and recentred on their saved centre. A 100 by 50
                                    // shape centred at (300, 200) given a 40 by 40 source ends
                                    // with Left 280 and Top 180.
                                    float t = curshps[j].Top + curshps[j].Height / 2;
                                    float l = curshps[j].Left + curshps[j].Width / 2;
                                    curshps[j].Height = sizeshps[1].Height;
                                    curshps[j].Width = sizeshps[1].Width;
                                    curshps[j].Left = l - curshps[j].Width / 2;
                                    curshps[j].Top = t - curshps[j].Height / 2;
                                }
                            }

                        }
                        else if (sizeshps.Count >= curshps.Count)
                        {
                            // These are the same crop-or-stretch steps as the single-source case,
                            // with source j taking the place of source 1 for target j.
                            for (int j = 1; j <= curshps.Count; j++)
                            {
                                if (curshps[j].Type == Office.MsoShapeType.msoPicture)
                                {
                                    float l = curshps[j].Left + curshps[j].Width / 2;
                                    float t = curshps[j].Top + curshps[j].Height / 2;
                                    curshps[j].PictureFormat.Crop.ShapeHeight = curshps[j].PictureFormat.Crop.PictureHeight;
                                    curshps[j].PictureFormat.Crop.ShapeWidth = curshps[j].PictureFormat.Crop.PictureWidth;
                                    curshps[j].Top = t - curshps[j].Height / 2;
                                    curshps[j].Left = l - curshps[j].Width / 2;
                                    curshps[j].Width = sizeshps[j].Width;
                                    curshps[j].Left = l - curshps[j].Width / 2;
                                    if (curshps[j].Height > sizeshps[j].Height)
                                    {
                                        curshps[j].PictureFormat.Crop.ShapeHeight = sizeshps[j].Height;
                                        curshps[j].Top = t - curshps[j].Height / 2;
                                        curshps[j].PictureFormat.Crop.PictureOffsetY = ((curshps[j].PictureFormat.Crop.ShapeHeight - curshps[j].PictureFormat.Crop.PictureHeight) / 2) / 1024;
                                    }
                                    else if (curshps[j].Height < sizeshps[j].Height)
                                    {
                                        curshps[j].Height = sizeshps[j].Height;
                                        curshps[j].Top = t - curshps[j].Height / 2;
                                        curshps[j].PictureFormat.Crop.ShapeWidth = sizeshps[j].Width;
                                        curshps[j].Left = l - curshps[j].Width / 2;
                                        curshps[j].PictureFormat.Crop.PictureOffsetX = ((curshps[j].PictureFormat.Crop.PictureWidth - curshps[j].Width) / 2) / 1024;
                                    }
                                    else { curshps[j].Top = t - curshps[j].Height / 2; }
                                }
                                else
                                {
                                    float t = curshps[j].Top + curshps[j].Height / 2;
                                    float l = curshps[j].Left + curshps[j].Width / 2;
                                    curshps[j].Height = sizeshps[j].Height;
                                    curshps[j].Width = sizeshps[j].Width;
                                    curshps[j].Left = l - curshps[j].Width / 2;
                                    curshps[j].Top = t - curshps[j].Height / 2;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("所选对象数量不能超过初始对象的数量");
                        }


                    }
                        
                }
                else if (sizeshps != null && selection.Type == PpSelectionType.ppSelectionSlides)
                {
                        // On the slide path, every shape on each selected slide is a target, taken
                        // in the order of that slide's Shapes collection.
                        foreach (Slide slide in selection.SlideRange)
                        {
                            // Slides without shapes are skipped.
                            if (slide.Shapes.Count > 0)
                            {
                                // The whole slide's collection is used, so shapes not selected on
                                // screen change too, and a group is resized as a single shape.
                                Shapes curshps = slide.Shapes;
                                // Modifiers are read again for each slide, so the key must stay
                                // held while the loop runs for every slide to get the same mode.
                                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    //糊脸点击shift：当前形状替换成初始形状的宽度
                                    //如果初始形状只有一个，则赋值给所有选中形状
                                    if (sizeshps.Count == 1)
                                    {
                                        for (int j = 1; j <= curshps.Count; j++)
                                        {
                                            curshps[j].Left = curshps[j].Left + curshps[j].Width / 2 - sizeshps[1].Width / 2;
                                            curshps[j].Width = sizeshps[1].Width;
                                        }
                                    }
                                    else if (sizeshps.Count >= curshps.Count)
                                    {
                                        // Pairing by position means target j is the j-th shape of
                                        // each slide, and every selected slide is paired with the
                                        // same sources starting again at source 1. Unlike the
                                        // shape path, a slide with more shapes than sources is
                                        // left as it is, with no message.
                                        for (int j = 1; j <= curshps.Count; j++)
                                        {
                                            curshps[j].Left = curshps[j].Left + curshps[j].Width / 2 - sizeshps[j].Width / 2;
                                            curshps[j].Width = sizeshps[j].Width;
                                        }
                                    }

                                }
                                else if ((ModifierKeys & Keys.Alt) == Keys.Alt)
                                {
                                    //糊脸点击alt：当前形状替换成初始形状的高度
                                    if (sizeshps.Count == 1)
                                    {
                                        for (int j = 1; j <= curshps.Count; j++)
                                        {
                                            // The vertical-centre rule from the shape path is
                                            // applied here to every shape on the slide.
                                            curshps[j].Top = (curshps[j].Top + curshps[j].Height / 2) - sizeshps[1].Height / 2;
                                            curshps[j].Height = sizeshps[1].Height;
                                        }
                                    }
                                    else if (sizeshps.Count >= curshps.Count)
                                    {
                                        for (int j = 1; j <= curshps.Count; j++)
                                        {
                                            curshps[j].Top = (curshps[j].Top + curshps[j].Height / 2) - sizeshps[j].Height / 2;
                                            curshps[j].Height = sizeshps[j].Height;
                                        }
                                    }

                                }
                                else//糊脸：并集
                                {
                                    // Both dimensions are copied, with pictures cropped rather
                                    // than stretched, using the same steps as the shape path.
                                    if (sizeshps.Count == 1)
                                    {
                                        for (int j = 1; j <= curshps.Count; j++)
                                        {
                                            if (curshps[j].Type == Office.MsoShapeType.msoPicture)
                                            {
                                                float l = curshps[j].Left + curshps[j].Width / 2;
                                                float t = curshps[j].Top + curshps[j].Height / 2;
                                                curshps[j].PictureFormat.Crop.ShapeHeight = curshps[j].PictureFormat.Crop.PictureHeight;
                                                curshps[j].PictureFormat.Crop.ShapeWidth = curshps[j].PictureFormat.Crop.PictureWidth;
                                                curshps[j].Top = t - curshps[j].Height / 2;
                                                curshps[j].Left = l - curshps[j].Width / 2;
                                                curshps[j].Width = sizeshps[1].Width;
                                                curshps[j].Left = l - curshps[j].Width / 2;
                                                if (curshps[j].Height > sizeshps[1].Height)
                                                {
                                                    curshps[j].PictureFormat.Crop.ShapeHeight = sizeshps[1].Height;
                                                    curshps[j].Top = t - curshps[j].Height / 2;
                                                    curshps[j].PictureFormat.Crop.PictureOffsetY = ((curshps[j].PictureFormat.Crop.ShapeHeight - curshps[j].PictureFormat.Crop.PictureHeight) / 2) / 1024;
                                                }
                                                else if (curshps[j].Height < sizeshps[1].Height)
                                                {
                                                    curshps[j].Height = sizeshps[1].Height;
                                                    curshps[j].Top = t - curshps[j].Height / 2;
                                                    curshps[j].PictureFormat.Crop.ShapeWidth = sizeshps[1].Width;
                                                    curshps[j].Left = l - curshps[j].Width / 2;
                                                    curshps[j].PictureFormat.Crop.PictureOffsetX = ((curshps[j].PictureFormat.Crop.PictureWidth - curshps[j].Width) / 2) / 1024;
                                                }
                                                else { curshps[j].Top = t - curshps[j].Height / 2; }
                                            }
                                            else
                                            {
                                                float t = curshps[j].Top + curshps[j].Height / 2;
                                                float l = curshps[j].Left + curshps[j].Width / 2;
                                                curshps[j].Height = sizeshps[1].Height;
                                                curshps[j].Width = sizeshps[1].Width;
                                                curshps[j].Left = l - curshps[j].Width / 2;
                                                curshps[j].Top = t - curshps[j].Height / 2;
                                            }
                                        }

                                    }
                                    else if (sizeshps.Count >= curshps.Count)
                                    {
                                        // When the slide has no more shapes than there are
                                        // sources, shape j takes source j; a slide with more
                                        // shapes than sources gets no change in this mode either.
                                        for (int j = 1; j <= curshps.Count; j++)
                                        {
                                            if (curshps[j].Type == Office.MsoShapeType.msoPicture)
                                            {
                                                float l = curshps[j].Left + curshps[j].Width / 2;
                                                float t = curshps[j].Top + curshps[j].Height / 2;
                                                curshps[j].PictureFormat.Crop.ShapeHeight = curshps[j].PictureFormat.Crop.PictureHeight;
                                                curshps[j].PictureFormat.Crop.ShapeWidth = curshps[j].PictureFormat.Crop.PictureWidth;
                                                curshps[j].Top = t - curshps[j].Height / 2;
                                                curshps[j].Left = l - curshps[j].Width / 2;
                                                curshps[j].Width = sizeshps[j].Width;
                                                curshps[j].Left = l - curshps[j].Width / 2;
                                                if (curshps[j].Height > sizeshps[j].Height)
                                                {
                                                    curshps[j].PictureFormat.Crop.ShapeHeight = sizeshps[j].Height;
                                                    curshps[j].Top = t - curshps[j].Height / 2;
                                                    curshps[j].PictureFormat.Crop.PictureOffsetY = ((curshps[j].PictureFormat.Crop.ShapeHeight - curshps[j].PictureFormat.Crop.PictureHeight) / 2) / 1024;
                                                }
                                                else if (curshps[j].Height < sizeshps[j].Height)
                                                {
                                                    curshps[j].Height = sizeshps[j].Height;
                                                    curshps[j].Top = t - curshps[j].Height / 2;
                                                    curshps[j].PictureFormat.Crop.ShapeWidth = sizeshps[j].Width;
                                                    curshps[j].Left = l - curshps[j].Width / 2;
                                                    curshps[j].PictureFormat.Crop.PictureOffsetX = ((curshps[j].PictureFormat.Crop.PictureWidth - curshps[j].Width) / 2) / 1024;
                                                }
                                                else { curshps[j].Top = t - curshps[j].Height / 2; }
                                            }
                                            else
                                            {
                                                float t = curshps[j].Top + curshps[j].Height / 2;
                                                float l = curshps[j].Left + curshps[j].Width / 2;
                                                curshps[j].Height = sizeshps[j].Height;
                                                curshps[j].Width = sizeshps[j].Width;
                                                curshps[j].Left = l - curshps[j].Width / 2;
                                                curshps[j].Top = t - curshps[j].Height / 2;
                                            }
                                        }
                                    }
                                    
                            }
                        }
                    }
                }
                else
                {
                        // This branch is reached when nothing has been stored yet, or when the
                        // selection is neither shapes nor slides, such as text being edited.
                        MessageBox.Show("找不到初始对象，或请选中要粘贴对象的幻灯片");
                }
            }
      
        }
        


        /// <summary>
        /// Pastes copies of the stored shapes at the stored shapes' current Left and Top. A
        /// Ctrl-click stores copyshps the same way CrossSize stores sizeshps, and a later plain
        /// click does the pasting.
        /// </summary>
        private void CopyPaste(object sender, EventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (selection.Type == PpSelectionType.ppSelectionShapes)
                {
                    ShapeRange curshps = selection.ShapeRange;
                    if (selection.HasChildShapeRange)
                        curshps = selection.ChildShapeRange;
                    // Only the range object is kept; nothing goes to the clipboard until a later
                    // paste click.
                    copyshps = curshps;
                    if (copyshps == null)
                    {
                        MessageBox.Show("读取失败");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("请选中一个对象，按Ctrl进行读取");
                    return;
                }
            }
            else
            {
                //两条路线，一条是选中对象时，一条是选中幻灯片时
                if (copyshps != null && selection.Type != PpSelectionType.ppSelectionSlides)
                {
                    // Any non-slide selection, including a shape selection, text or nothing,
                    // pastes onto the slide shown in the active window's view.
                    Slide curslide = app.ActiveWindow.View.Slide;
                    // Copy puts the stored shapes on the system clipboard, replacing what was
                    // there, and must run before Paste.
                    copyshps.Copy();

                    try
                    {
                        // Paste returns the new shapes. A failure in Paste or in the position
                        // writes is caught and reported, and any shapes already pasted stay on the
                        // slide.
                        ShapeRange pasteshps = curslide.Shapes.Paste();
                        // Pasted shape i takes Left and Top from stored shape i, which relies on
                        // Paste returning the shapes in the stored order. A shape copied at (50,
                        // 80) lands at (50, 80) on the new slide rather than wherever Paste placed
                        // it.
                        for (int i = 1; i <= pasteshps.Count; i++)
                        {
                            pasteshps[i].Left = copyshps[i].Left;
                            pasteshps[i].Top = copyshps[i].Top;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("粘贴失败");
                    }

                }
                else if (copyshps != null && selection.Type == PpSelectionType.ppSelectionSlides)
                {
                    // The slide path pastes one copy onto each selected slide.
                    foreach (Slide slide in selection.SlideRange)
                    {
                        // Copying again inside the loop refills the clipboard before each slide's
                        // paste.
                        copyshps.Copy();
                        try
                        {
                            ShapeRange pasteshps = slide.Shapes.Paste();
                            for (int i = 1; i <= pasteshps.Count; i++)
                            {
                                pasteshps[i].Left = copyshps[i].Left;
                                pasteshps[i].Top = copyshps[i].Top;
                            }
                        }

                        catch
                        {
                            // A failure on one slide shows a message and the loop moves on to the
                            // next slide, so a run can end with some slides pasted and others not.
                            MessageBox.Show("粘贴失败");
                        }


                    }
                }
                else
                {
                    // This is shown only when nothing has been stored, because when copyshps is
                    // set every selection type falls into one of the two branches above.
                    MessageBox.Show("找不到初始对象，或请选中要粘贴对象的幻灯片");
                }

            }
        }
        /// <summary>
        /// Saves the spacing box's number to user settings when Enter (character 13) is pressed;
        /// other keys pass through unchanged.
        /// </summary>
        private void TextBoxPlus1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar==Convert.ToChar(13))
            {
                try
                {
                    // Surrounding whitespace is trimmed, and parsing uses the current culture, so
                    // the decimal separator follows the system locale.
                    float value = float.Parse(textBoxPlus1.Text.Trim());
                    Properties.Settings.Default.ppSpacing = value;
                    // Save writes the settings file. A parse failure and a save failure share the
                    // same message, and when parsing fails ppSpacing is not assigned at all.
                    Properties.Settings.Default.Save();
                }
                catch
                {
                    MessageBox.Show("发生错误，可能是数值有误或配置文件无法保存");
                }
                // Every Enter is marked handled, including failed ones, so the text box does not
                // process the key further.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Sets line spacing within paragraphs to the number in the spacing box, reading the box on
        /// each click rather than the saved setting. With Ctrl held, every text found is changed;
        /// without Ctrl, only text that Lines(-1, -1) counts as more than one line is changed, so
        /// single-line labels keep their spacing.
        /// </summary>
        private void MultiSpaceWidth(object sender, EventArgs e)
        {

            // Any failure inside this block, not only a bad number, ends in the conversion
            // message, and changes already made to earlier shapes are kept.
            try
            {
                float value = float.Parse(textBoxPlus1.Text.Trim());
                Selection selection = app.ActiveWindow.Selection;
                // With slides selected, every shape on each slide is processed; with shapes
                // selected, only those shapes or the selected group children are processed.
                if (selection.Type == PpSelectionType.ppSelectionSlides)
                {
                    foreach (Slide slide in selection.SlideRange)
                    {
                        foreach (Shape shape in slide.Shapes)
                        {
                            // Groups are opened one level through GroupItems. Their members are
                            // checked only against the auto shape, freeform and text box types, so
                            // placeholders are handled at the top level alone.
                            if (shape.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (Shape gshape in shape.GroupItems)
                                {
                                    if (gshape.Type == Office.MsoShapeType.msoAutoShape || gshape.Type == Office.MsoShapeType.msoFreeform || gshape.Type == Office.MsoShapeType.msoTextBox)
                                    {
                                        // HasText is tested so empty text frames are left alone.
                                        // The text frame is read only after HasTextFrame confirms
                                        // one exists, because && stops at the first false test.
                                        if (gshape.HasTextFrame == Office.MsoTriState.msoTrue && gshape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                                        {
                                            if ((ModifierKeys & Keys.Control) == Keys.Control)
                                            {
                                                // LineRuleWithin is turned on before SpaceWithin so
                                                // the value counts lines rather than points; 1.5
                                                // gives one-and-a-half line spacing.
                                                gshape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                                gshape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                            }
                                            else if (gshape.TextFrame.TextRange.Lines(-1, -1).Count > 1)
                                            {
                                                gshape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                                gshape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (shape.Type == Office.MsoShapeType.msoAutoShape || shape.Type == Office.MsoShapeType.msoFreeform || shape.Type == Office.MsoShapeType.msoTextBox || shape.Type == Office.MsoShapeType.msoPlaceholder)

                            {
                                if (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                                {
                                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                        shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                    }
                                    else if (shape.TextFrame.TextRange.Lines(-1, -1).Count > 1)
                                    {
                                        shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                        shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                    }
                                }
                            }
                            else if (shape.HasTable == Office.MsoTriState.msoTrue)
                            {
                                // Tables are walked cell by cell over every row and column. Cells
                                // get no HasText check, so with Ctrl held an empty cell still gets
                                // the new spacing.
                                int i = shape.Table.Rows.Count;
                                int j = shape.Table.Columns.Count;
                                for (int m = 1; m <= i; m++)
                                {
                                    for (int n = 1; n <= j; n++)
                                    {
                                        // Ctrl is read again for every cell, as it is for every
                                        // shape elsewhere in this method.
                                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                                        {
                                            shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                            shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                        }
                                        else if (shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.Lines(-1, -1).Count > 1)
                                        {
                                            shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                            shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                        }
                                    }
                                }
                            }


                        }
                    }
                }
                else if (selection.Type == PpSelectionType.ppSelectionShapes)
                {
                    ShapeRange curshps = selection.ShapeRange;
                    if (selection.HasChildShapeRange)
                        curshps = selection.ChildShapeRange;
                    // The selected-shapes path applies the slide path's rules shape by shape. A
                    // group selected as a whole is opened through GroupItems, while selected group
                    // children arrive as separate shapes through ChildShapeRange.
                    foreach (Shape shape in curshps)
                    {
                        if (shape.Type == Office.MsoShapeType.msoGroup)
                        {
                            foreach (Shape gshape in shape.GroupItems)
                            {
                                if (gshape.Type == Office.MsoShapeType.msoAutoShape || gshape.Type == Office.MsoShapeType.msoFreeform || gshape.Type == Office.MsoShapeType.msoTextBox)
                                {
                                    if (gshape.HasTextFrame == Office.MsoTriState.msoTrue && gshape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                                    {
                                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                                        {
                                            gshape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                            gshape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                        }
                                        else if (gshape.TextFrame.TextRange.Lines(-1, -1).Count > 1)
                                        {
                                            gshape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                            gshape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                        }
                                    }
                                }
                            }
                        }
                        else if (shape.Type == Office.MsoShapeType.msoAutoShape || shape.Type == Office.MsoShapeType.msoFreeform || shape.Type == Office.MsoShapeType.msoTextBox || shape.Type == Office.MsoShapeType.msoPlaceholder)

                        {
                            if (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame.HasText == Office.MsoTriState.msoTrue)
                            {
                                if ((ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                    shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                }
                                else if (shape.TextFrame.TextRange.Lines(-1, -1).Count > 1)
                                {
                                    shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                    shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                }
                            }
                        }
                        else if (shape.HasTable == Office.MsoTriState.msoTrue)
                        {
                            // Table shapes in the selection get the same per-cell treatment as on
                            // the slide path.
                            int i = shape.Table.Rows.Count;
                            int j = shape.Table.Columns.Count;
                            for (int m = 1; m <= i; m++)
                            {
                                for (int n = 1; n <= j; n++)
                                {
                                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                        shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                    }
                                    else if (shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.Lines(-1, -1).Count > 1)
                                    {
                                        shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = Office.MsoTriState.msoTrue;
                                        shape.Table.Rows[m].Cells[n].Shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = value;
                                    }
                                }
                            }
                        }

                    }
                }
                else
                {
                    // Any other selection, such as text being edited, leaves everything unchanged.
                    MessageBox.Show("请选中幻灯片或包含文字的形状");
                }        
            }
            catch
            {
                MessageBox.Show("行距值无法转换，请重新输入");
            }

        }
    }
}
