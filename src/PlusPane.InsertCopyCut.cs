/*
 * Button handlers for a pane that edit the selection in the active PowerPoint window through the
 * Office interop objects reached from app. They insert borderless rectangles, duplicate shapes or
 * slides next to the original, trim shapes to the slide area, turn shapes into pictures, and match
 * sizes or font sizes. Each handler reads app.ActiveWindow.Selection once and branches on its
 * type. Most handlers also read Control.ModifierKeys at click time, so Ctrl, Shift and Alt pick a
 * variant of the same command. Several handlers copy the selected shapes into a List and clear the
 * selection before changing them. They then add each result back to the selection with msoFalse,
 * so the results end selected together. The handlers share no state apart from app and the
 * presentation they change.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using System.Drawing;

using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;


using System.IO;



namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Adds rounded rectangles with corner adjustment 0 and no outline. With shapes selected,
        /// Ctrl stretches the shapes themselves over the slide, and no modifier lays a new
        /// rectangle over each shape. Otherwise one rectangle goes on every slide in the slide
        /// range: slide-sized with Ctrl, or 100 by 100 points at the top-left corner without.
        /// </summary>
        private void InsertShape(object sender, EventArgs e)
        {
            // Any exception from the interop calls ends the handler silently, and shapes already
            // added or changed before the failure stay as they are.
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;

                if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    //Slide是临时定义的类型，用于赋值插入的shape
                    Microsoft.Office.Interop.PowerPoint.Slide insertToSlide = app.ActiveWindow.View.Slide;
                    Microsoft.Office.Interop.PowerPoint.ShapeRange ShRange = sel.ShapeRange;

                    // When the selection is inside a group, the child range replaces the top-level
                    // range, so the selected items of the group are handled one by one rather than
                    // the group as a whole.
                    if (sel.HasChildShapeRange)
                    {
                        ShRange = sel.ChildShapeRange;
                    }

                    //当按下CTRL键时......
                    if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        

                        float slideWidth = app.ActivePresentation.PageSetup.SlideWidth;//幻灯片宽
                        float slideHeight = app.ActivePresentation.PageSetup.SlideHeight;//高
                        // Target aspect ratio for cropping pictures; a 960 by 540 slide gives
                        // about 1.778.
                        float slideRatio = slideWidth / slideHeight;//获取宽高比

                        float gg;//用于加工图片尺寸
                        //直接铺满全屏，不插入蒙版
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in ShRange)
                        {
                            // Only pictures are cropped to the slide ratio first; any other shape
                            // is simply stretched to the slide size below, so its proportions
                            // change whenever they differ from the slide's.
                            if (sp.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            {
                                // Scaling to 1 relative to the original size and clearing all four
                                // crops returns the picture to its full original size, so sp.Width
                                // and sp.Height below are the uncropped size and the crop amounts
                                // computed from them are in the same units.
                                sp.ScaleWidth(1, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoScaleFrom.msoScaleFromMiddle);
                                sp.ScaleHeight(1, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoScaleFrom.msoScaleFromMiddle);
                                sp.PictureFormat.CropLeft = 0;
                                sp.PictureFormat.CropRight = 0;
                                sp.PictureFormat.CropTop = 0;
                                sp.PictureFormat.CropBottom = 0;

                                // Whichever dimension is too long for the slide ratio is cropped,
                                // half from each side. Example with a 400 by 200 picture and ratio
                                // 1.778: 400 - 200 * 1.778 = 44.4 is not negative, so 22.2 is cut
                                // from left and right, leaving 355.6 by 200, which matches the
                                // slide ratio.
                                if (sp.Width >= sp.Height)
                                {
                                    if (sp.Width - sp.Height * slideRatio >= 0)
                                    {
                                        gg = (sp.Width - sp.Height * slideRatio) / 2;
                                        sp.PictureFormat.CropLeft = gg;
                                        sp.PictureFormat.CropRight = gg;
                                    }
                                    else
                                    {
                                        // The picture is wider than tall but still narrower than
                                        // the slide ratio, so the excess is in height: a 300 by
                                        // 200 picture gives (200 - 300 / 1.778) / 2 = 15.6 cut
                                        // from top and bottom, leaving 300 by 168.8.
                                        gg = (sp.Height - sp.Width / slideRatio) / 2;
                                        sp.PictureFormat.CropTop = gg;
                                        sp.PictureFormat.CropBottom = gg;
                                    }
                                }
                                else
                                {
                                    // Tall pictures usually have excess height: a 200 by 400
                                    // picture gives (400 - 200 / 1.778) / 2 = 143.8 from top and
                                    // bottom. The else branch is reached only when the slide ratio
                                    // is below 1, where the width can be the excess instead.
                                    if (sp.Height - sp.Width / slideRatio >= 0)
                                    {
                                        gg = (sp.Height - sp.Width / slideRatio) / 2;
                                        sp.PictureFormat.CropTop = gg;
                                        sp.PictureFormat.CropBottom = gg;
                                    }
                                    else
                                    {
                                        gg = (sp.Width - sp.Height * slideRatio) / 2;
                                        sp.PictureFormat.CropLeft = gg;
                                        sp.PictureFormat.CropRight = gg;
                                    }
                                }
                            }

                            // Left and Top are computed from the size the shape actually ends
                            // with, so the shape is centred on the slide even if the two size
                            // assignments do not leave it exactly slide-sized.
                            sp.Width = slideWidth;
                            sp.Height = slideHeight;
                            sp.Left = slideWidth / 2 - sp.Width / 2;
                            sp.Top = slideHeight / 2 - sp.Height / 2;
                        }
                    }
                    else
                    {
                        // The shapes are copied into a list before Unselect, so the loop keeps its
                        // own references while the selection is cleared and rebuilt from the new
                        // rectangles.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> listShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape sht in ShRange)
                        {
                            listShapes.Add(sht);
                        }
                        sel.Unselect();

                        for(int i=0;i<listShapes.Count;i++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape shpe = listShapes[i];
                            // Each rectangle takes the bounds of the shape it covers and is added
                            // to the view's current slide.
                            Microsoft.Office.Interop.PowerPoint.Shape newShape = insertToSlide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle, shpe.Left, shpe.Top, shpe.Width, shpe.Height);
                            // Adjustment 1 of a rounded rectangle is its corner rounding; 0 gives
                            // square corners, so the result looks like a plain rectangle.
                            newShape.Adjustments[1] = 0;
                            // The outline is hidden only if it is currently shown, and its weight
                            // is then set to 0 in either case.
                            if (newShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                            newShape.Line.Weight = 0;
                            // Copying the rotation makes the rectangle sit exactly over a rotated
                            // source, since it was created with the source's unrotated bounds.
                            newShape.Rotation = shpe.Rotation;
                            // msoFalse adds the rectangle to the selection instead of replacing
                            // it, so after the loop all new rectangles are selected together.
                            newShape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        }
                    }
                }

                //按下CTRL键，铺满全屏
                else if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    Microsoft.Office.Interop.PowerPoint.SlideRange selSlideRg = sel.SlideRange;
                    // A single slide gets one rectangle, which is then selected alone. With
                    // several selected slides each slide gets one, and the selection is left
                    // unchanged.
                    if (sel.SlideRange.Count == 1)
                    {
                        // Covers the slide exactly, from the top-left corner at 0,0 to the page
                        // setup's full width and height.
                        Microsoft.Office.Interop.PowerPoint.Shape newShape = sel.SlideRange[1].Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, app.ActivePresentation.PageSetup.SlideWidth, app.ActivePresentation.PageSetup.SlideHeight);
                        newShape.Adjustments[1] = 0;
                        if (newShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                        }
                        newShape.Line.Weight = 0;
                        newShape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                    }
                    else
                    {
                        //给所有选中的插入色块
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slde in selSlideRg)//针对多选幻灯片
                        {
                            // The same slide-sized rectangle, repeated on every slide in the
                            // captured range.
                            Microsoft.Office.Interop.PowerPoint.Shape newShape = slde.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, app.ActivePresentation.PageSetup.SlideWidth, app.ActivePresentation.PageSetup.SlideHeight);
                            newShape.Adjustments[1] = 0;
                            if (newShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                            newShape.Line.Weight = 0;
                        }
                    }
                }
                else //给当前页添加圆角矩形，大小为100*100
                {
                    Microsoft.Office.Interop.PowerPoint.SlideRange selSlideRg = sel.SlideRange;
                    if (sel.SlideRange.Count == 1)
                    {
                        // A 100 by 100 point rectangle at the top-left corner; without Ctrl no
                        // sizes are read from the page setup.
                        Microsoft.Office.Interop.PowerPoint.Shape newShape = sel.SlideRange[1].Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, 100, 100);
                        newShape.Adjustments[1] = 0;
                        if (newShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                        }
                        newShape.Line.Weight = 0;
                        newShape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                    }
                    else
                    {
                        //给所有选中的插入色块
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slde in selSlideRg)
                        {
                            // Repeated for each selected slide, and none of these rectangles is
                            // selected afterwards.
                            Microsoft.Office.Interop.PowerPoint.Shape newShape = slde.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, 100, 100);

                            newShape.Adjustments[1] = 0;
                            if (newShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                            newShape.Line.Weight = 0;
                        }
                    }
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Duplicates the selected shapes or the selected slides. Each shape copy is placed next to
        /// its source according to the modifier keys held at click time.
        /// </summary>
        private void DuplicateEx(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            // With nothing selected, only a message is shown. A text selection matches neither
            // branch below, so nothing is duplicated.
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
            {
                //没有选中内容
                System.Windows.Forms.MessageBox.Show("请选择一个元素");
            }
            else
            {
                //默认复制前后左右移动0
                int direction = 0;
                //CTRL+ALT 下
                if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control && (System.Windows.Forms.Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    // Ctrl with Alt is tested first; otherwise the Ctrl-only test below would
                    // catch it and the copy would go left instead of down.
                    direction = 4;
                }
                else if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Ctrl alone places the copy to the left of the source.
                    direction = 1;
                }
                else if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    //SHIFT 上
                    direction = 2;
                }
                else if ((System.Windows.Forms.Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    //ALT 右
                    direction = 3;
                }

                if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange ShapeRg = sel.ShapeRange;

                    //如果选中组合，则处理组合内所有子对象
                    if (sel.HasChildShapeRange)
                    {
                        ShapeRg = sel.ChildShapeRange;
                    }

                    // Copied into a list so the loop keeps references to the sources after the
                    // selection is cleared.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> listShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape sht in ShapeRg)
                    {
                        listShapes.Add(sht);
                    }
                    // Clearing the selection lets each copy be added to it with msoFalse, so only
                    // the copies end selected.
                    sel.Unselect();

                    for(int i=0;i<listShapes.Count;i++)
                    {
                        // Duplicate returns a ShapeRange holding the copy, and index 1 takes it
                        // because interop collections are 1-based.
                        Microsoft.Office.Interop.PowerPoint.Shape newShape = listShapes[i].Duplicate()[1];

                        // Each case moves the copy by its own width or height, so it touches the
                        // source on one side. Example: a source at Left 100 with Width 50 gives
                        // the copy Left 50 for direction 1 and Left 150 for direction 3.
                        switch (direction)
                        {
                            case 1:
                                newShape.Left = listShapes[i].Left - newShape.Width;
                                newShape.Top = listShapes[i].Top;
                                break;

                            case 2:
                                newShape.Top = listShapes[i].Top - newShape.Height;
                                newShape.Left = listShapes[i].Left;
                                break;

                            case 3:
                                newShape.Left = listShapes[i].Left + newShape.Width;
                                newShape.Top = listShapes[i].Top;
                                break;
                            case 4:
                                newShape.Left = listShapes[i].Left;
                                newShape.Top = listShapes[i].Top + newShape.Height;
                                break;
                            // With no modifier, the copy is put back exactly over the source,
                            // whatever position Duplicate gave it.
                            default:
                                newShape.Top = listShapes[i].Top;
                                newShape.Left = listShapes[i].Left;
                                break;

                        }
                        //最后，选中一上操作的对象
                        newShape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                    }
                }

                // Slides are checked with a separate if after the shape branch; the two types
                // exclude each other, so at most one branch runs.
                if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
                {

                    Microsoft.Office.Interop.PowerPoint.SlideRange slideShRange = sel.SlideRange;
                    // Each selected slide is duplicated once, walking the range captured before
                    // any copies were made.
                    for (int i = 1; i <= slideShRange.Count; i++)
                    {
                        slideShRange[i].Duplicate();
                    }
                }
            }
        }

        /// <summary>
        /// Trims each selected shape of an allowed type to the slide area by intersecting it with a
        /// slide-sized rectangle through PowerPoint's built-in shape-merge command. A message is
        /// shown when the selection holds no shapes.
        /// </summary>
        private void OutCut(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.Slide insertToSlide = app.ActiveWindow.View.Slide;
                float slideWidth = app.ActivePresentation.PageSetup.SlideWidth;//幻灯片宽
                float slideHeight = app.ActivePresentation.PageSetup.SlideHeight;//高

                Microsoft.Office.Interop.PowerPoint.ShapeRange ShRange = sel.ShapeRange;

                // Copied into a list so the loop keeps references to the original shapes while the
                // selection is replaced on every pass.
                List<Microsoft.Office.Interop.PowerPoint.Shape> listShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                foreach (Microsoft.Office.Interop.PowerPoint.Shape sht in ShRange)
                {
                    listShapes.Add(sht);
                }

                for (int i = 0; i < listShapes.Count; i++)
                {
                    // Only autoshapes, freeforms, text boxes and pictures are intersected; groups
                    // and shapes of any other type are left unchanged.
                    if (listShapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || listShapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || listShapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || listShapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                    {
                        // Covers the slide from 0,0 to its full width and height, so the
                        // intersection keeps only the part of the shape that lies on the slide.
                        Microsoft.Office.Interop.PowerPoint.Shape newShape = insertToSlide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, slideWidth, slideHeight);
                        // The source is selected first, replacing the selection, and the rectangle
                        // is then added to it. The merge acts on exactly these two shapes and
                        // takes its formatting from the shape selected first, so the result keeps
                        // the source's look.
                        listShapes[i].Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                        newShape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);

                        string icoNameInShapesIntersect = "ShapesIntersect";
                        // Runs the ribbon's Intersect command by its control id on the current
                        // selection, which replaces the source and the rectangle with the merged
                        // result.
                        Globals.ThisAddIn.Application.CommandBars.ExecuteMso(icoNameInShapesIntersect);

                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中图形");
            }
        }


        /// <summary>
        /// Replaces shapes with pictures of themselves. For selected shapes, Shift exports each one
        /// to a PNG file and uses it as the fill of a new rectangle. Otherwise each shape is copied
        /// and pasted back as a PNG, or a JPG with Ctrl, with a bitmap as fallback. For selected
        /// slides, every shape on each slide is converted in the default way.
        /// </summary>
        private void Paste2Pic(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            // After the message, the type checks below match neither shapes nor slides, so nothing
            // else happens.
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
            {
                //没有选中内容
                System.Windows.Forms.MessageBox.Show("请选中元素或幻灯片，且做好备份！");
            }
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.Slide insertToSlide = app.ActiveWindow.View.Slide;
                Microsoft.Office.Interop.PowerPoint.ShapeRange ShRange = sel.ShapeRange;

                List<Microsoft.Office.Interop.PowerPoint.Shape> listShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape sht in ShRange)
                {
                    listShapes.Add(sht);
                }
                // The selection is cleared so each new picture can join it on its own with
                // msoFalse; the list keeps the originals reachable after they leave the selection.
                sel.Unselect();

                //按下shift键转单图片
                if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // One temporary file in the presentation's folder is reused for every shape.
                    // It is written by Export and deleted as soon as it has filled the new
                    // rectangle, before the next shape exports again.
                    string pngFilePath = System.IO.Path.Combine(app.ActivePresentation.Path, "xshape.png");
                    for(int i=0;i<listShapes.Count;i++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shp = listShapes[i];
                        shp.Export(pngFilePath, Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
                        //如果对象没有旋转，用rectangle处理，如果旋转了，用粘贴板。
                        if (shp.Rotation == 0)
                        {
                            // An unrotated shape maps straight onto a rectangle with the same
                            // bounds, filled with the exported image and drawn without an outline.
                            Microsoft.Office.Interop.PowerPoint.Shape newShape = insertToSlide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, shp.Left, shp.Top, shp.Width, shp.Height);
                            newShape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            newShape.Fill.UserPicture(pngFilePath);
                            newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            System.IO.File.Delete(pngFilePath);
                            // The source is deleted only after its image has been placed, and the
                            // new rectangle then joins the selection.
                            shp.Delete();
                            newShape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        }
                        else
                        {
                            //再次复制
                            shp.Copy();
                            // A rotated shape is pasted as a PNG only to measure the rotated
                            // image. The rectangle is built with that picture's width and height,
                            // centred on the source's centre, and filled from the exported file.
                            // Example: a source at Left 100 and Width 80 with a pasted picture 120
                            // wide gives the rectangle Left 100 + 40 - 60 = 80.
                            Microsoft.Office.Interop.PowerPoint.Shape newPicShape = insertToSlide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, System.String.Empty, 0, System.String.Empty, MsoTriState.msoFalse)[1];
                            newPicShape.ScaleHeight(1, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoScaleFrom.msoScaleFromTopLeft);
                            Microsoft.Office.Interop.PowerPoint.Shape newShape = insertToSlide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, shp.Left + (shp.Width / 2) - (newPicShape.Width / 2), shp.Top + (shp.Height / 2) - (newPicShape.Height / 2), newPicShape.Width, newPicShape.Height);
                            newShape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            newShape.Fill.UserPicture(pngFilePath);
                            newShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            System.IO.File.Delete(pngFilePath);
                            // The measuring picture and the source are both removed, leaving only
                            // the filled rectangle.
                            newPicShape.Delete();
                            shp.Delete();
                            newShape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        }
                    }
                }
                else
                {
                    for(int i=0;i<listShapes.Count;i++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shp = listShapes[i];
                        // Each shape is copied to the clipboard and pasted back as a picture on
                        // the view's current slide.
                        shp.Copy();
                        Microsoft.Office.Interop.PowerPoint.Shape newPicShape = null;

                        //CTRL转jpg,默认转出的是png图片。
                        try
                        {
                            // Ctrl, read again for every shape, selects JPG, and PNG is used
                            // otherwise. If that paste throws, the catch pastes the same clipboard
                            // content as a bitmap, and an exception there ends the handler.
                            if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                newPicShape = insertToSlide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPasteJPG, MsoTriState.msoFalse, System.String.Empty, 0, System.String.Empty, MsoTriState.msoFalse)[1];
                            }
                            else
                            {
                                newPicShape = insertToSlide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, System.String.Empty, 0, System.String.Empty, MsoTriState.msoFalse)[1];
                            }

                        }
                        catch
                        {
                            newPicShape = insertToSlide.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPasteBitmap, MsoTriState.msoFalse, System.String.Empty, 0, System.String.Empty, MsoTriState.msoFalse)[1];
                        }

                        // Scaling the height to 1 relative to the original size, about the middle,
                        // sets the pasted picture to its native size before it is centred on the
                        // source.
                        newPicShape.ScaleHeight(1, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoScaleFrom.msoScaleFromMiddle);
                        //重新对准图片
                        newPicShape.Left = shp.Left + (shp.Width / 2) - (newPicShape.Width / 2);
                        newPicShape.Top = shp.Top + (shp.Height / 2) - (newPicShape.Height / 2);

                        // The source is removed and the picture joins the selection, so all new
                        // pictures are selected at the end.
                        shp.Delete();
                        newPicShape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                    }
                }

            }
            else if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // Slide mode converts every shape on each selected slide, with no Shift variant
                // and without selecting the results.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slde in sel.SlideRange) //针对多选幻灯片
                {
                    // Indices run from the last shape down to 1. Each pasted picture is appended
                    // above the current count, so the loop never reaches it again. Deleting shape
                    // i shifts only the shapes above it, so lower indices still point to
                    // unprocessed shapes.
                    for (int i = slde.Shapes.Count; i >= 1; i--)
                    {
                        // Ctrl is read per shape here too, with the same JPG, PNG and bitmap
                        // fallback order as for selected shapes.
                        slde.Shapes[i].Copy();
                        Microsoft.Office.Interop.PowerPoint.Shape newPicShape = null;

                        try
                        {
                            if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                newPicShape = slde.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPasteJPG, MsoTriState.msoFalse, System.String.Empty, 0, System.String.Empty, MsoTriState.msoFalse)[1];
                            }
                            else
                            {
                                newPicShape = slde.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, System.String.Empty, 0, System.String.Empty, MsoTriState.msoFalse)[1];
                            }
                        }
                        catch
                        {
                            newPicShape = slde.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPasteBitmap, MsoTriState.msoFalse, System.String.Empty, 0, System.String.Empty, MsoTriState.msoFalse)[1];
                        }

                        newPicShape.ScaleHeight(1, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoScaleFrom.msoScaleFromMiddle);
                        // Shapes[i] still names the source because the picture was appended at the
                        // end, so the picture can be centred on it before the source is deleted.
                        newPicShape.Left = slde.Shapes[i].Left + (slde.Shapes[i].Width / 2) - (newPicShape.Width / 2);
                        newPicShape.Top = slde.Shapes[i].Top + (slde.Shapes[i].Height / 2) - (newPicShape.Height / 2);
                        slde.Shapes[i].Delete();
                    }
                }
                // Shown once, after all selected slides are processed.
                System.Windows.Forms.MessageBox.Show("已将所选页面中的所有元素转为png/jpg图片");
            }
        }

        /// <summary>
        /// Makes sizes equal to a reference. With text selected, the reference is the font size of
        /// the first character. With shapes, it is the first shape of the range, or the first item
        /// of a single selected group. Ctrl matches width, Shift matches height, Alt matches both
        /// while keeping locked aspect ratios, and no modifier matches both with extra cropping for
        /// pictures. Each resized shape keeps its centre on the changed axis.
        /// </summary>
        private void SameSize(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            //没有选中对象
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
            {
                System.Windows.Forms.MessageBox.Show("请至少选择2个形状或1个文本框");
            }
            //如果选中的是文本框或选中了文本
            else if ((sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && sel.ShapeRange.Count == 1 && sel.ShapeRange.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && sel.ShapeRange.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) || sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionText)
            {
                // Text mode applies to one shape that has text, or to a text selection, and uses
                // the size of the first character as the target.
                Microsoft.Office.Interop.PowerPoint.TextRange charRg;
                charRg = sel.TextRange;
                float selFontSize = charRg.Characters(1, -1).Font.Size;
                // Text.Count() is the string's character count; positions 2 through that count
                // each get the first character's size through the range that starts there.
                for (int i = 2; i <= charRg.Text.Count(); i++)
                {
                    charRg.Characters(i, -1).Font.Size = selFontSize;
                }
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange ShapeRg = sel.ShapeRange;
                //如果选中内容为组合，对组合内对象做处理，否则对选中对象做处理
                if (sel.HasChildShapeRange)
                {
                    ShapeRg = sel.ChildShapeRange;
                }

                // From here on, ShapeRg[1] is the reference and positions 2 through the count are
                // changed. A single shape is handled only if it is a group, whose first item
                // becomes the reference.
                int selShapeCount = ShapeRg.Count;

                //按下了ctr键，宽度大小统一
                if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // A lone group matches items 2 and on to item 1 of the group; a lone shape
                    // that is not a group only gets a message.
                    if (selShapeCount == 1)
                    {
                        if (ShapeRg[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            for (int i = 2; i <= ShapeRg[1].GroupItems.Count; i++)
                            {
                                // Left moves by half the width change before Width is set, which
                                // keeps the centre. Example: an item at Left 100 and Width 60
                                // matched to a width of 40 gets Left 100 + 30 - 20 = 110, so its
                                // centre stays at 130.
                                ShapeRg[1].GroupItems[i].Left = ShapeRg[1].GroupItems[i].Left + (ShapeRg[1].GroupItems[i].Width / 2) - (ShapeRg[1].GroupItems[1].Width / 2);
                                ShapeRg[1].GroupItems[i].Width = ShapeRg[1].GroupItems[1].Width;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请选中一个组合或者两个以上形状");
                        }
                    }
                    else if (selShapeCount >= 2)
                    {
                        for (int i = 2; i <= selShapeCount; i++)
                        {
                            // The same centre-keeping width change, applied to shapes 2 and on
                            // against shape 1 of the range.
                            ShapeRg[i].Left = ShapeRg[i].Left + (ShapeRg[i].Width / 2) - (ShapeRg[1].Width / 2);
                            ShapeRg[i].Width = ShapeRg[1].Width;
                        }
                    }
                }
                //按下SHIFT键，高度大小统一
                else if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {

                    if (selShapeCount == 1)
                    {
                        if (ShapeRg[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            for (int i = 2; i <= ShapeRg[1].GroupItems.Count; i++)
                            {
                                // Vertical counterpart: Top shifts by half the height change so
                                // the item's vertical centre stays put, e.g. Top 50 and Height 100
                                // matched to 60 gives Top 70.
                                ShapeRg[1].GroupItems[i].Top = ShapeRg[1].GroupItems[i].Top + (ShapeRg[1].GroupItems[i].Height / 2) - (ShapeRg[1].GroupItems[1].Height / 2);
                                ShapeRg[1].GroupItems[i].Height = ShapeRg[1].GroupItems[1].Height;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请选中一个组合或者两个以上形状");
                        }
                    }
                    else if (selShapeCount >= 2)
                    {
                        for (int i = 2; i <= selShapeCount; i++)
                        {
                            // The same centre-keeping height change, applied to shapes 2 and on
                            // against shape 1.
                            ShapeRg[i].Top = ShapeRg[i].Top + (ShapeRg[i].Height / 2) - (ShapeRg[1].Height / 2);
                            ShapeRg[i].Height = ShapeRg[1].Height;
                        }
                    }
                }
                //按下ALT，所有宽高统一
                else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    if (selShapeCount == 1)
                    {
                        if (ShapeRg[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            for (int i = 2; i <= ShapeRg[1].GroupItems.Count; i++)
                            {

                                // A locked aspect ratio makes setting Height also change Width,
                                // and the reverse, so the lock is lifted for the resize and
                                // restored afterwards only if it had been on.
                                bool ggg = false;
                                //判断组内对象是否锁定宽高比
                                if (ShapeRg[1].GroupItems[i].LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    ShapeRg[1].GroupItems[i].LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    ggg = true;
                                }

                                // The centre is recorded before resizing, and Left and Top are
                                // then recomputed from it and the new size.
                                float xtop = ShapeRg[1].GroupItems[i].Top + (ShapeRg[1].GroupItems[i].Height / 2);
                                float xleft = ShapeRg[1].GroupItems[i].Left + (ShapeRg[1].GroupItems[i].Width / 2);
                                ShapeRg[1].GroupItems[i].Height = ShapeRg[1].GroupItems[1].Height;
                                ShapeRg[1].GroupItems[i].Width = ShapeRg[1].GroupItems[1].Width;
                                ShapeRg[1].GroupItems[i].Left = xleft - (ShapeRg[1].GroupItems[i].Width / 2);
                                ShapeRg[1].GroupItems[i].Top = xtop - (ShapeRg[1].GroupItems[i].Height / 2);

                                if (ggg == true)
                                {
                                    ShapeRg[1].GroupItems[i].LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                                }
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请选中一个组合或者两个以上形状");
                        }
                    }
                    else if (selShapeCount > 1)
                    {
                        for (int i = 2; i <= selShapeCount; i++)
                        {
                            // The same lock handling and centre-keeping resize, applied to
                            // separate shapes 2 and on against shape 1.
                            bool tg = false;
                            if (ShapeRg[i].LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                ShapeRg[i].LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoFalse;
                                tg = true;
                            }
                            float xtop = ShapeRg[i].Top + (ShapeRg[i].Height / 2);
                            float xleft = ShapeRg[i].Left + (ShapeRg[i].Width / 2);
                            ShapeRg[i].Height = ShapeRg[1].Height;
                            ShapeRg[i].Width = ShapeRg[1].Width;
                            ShapeRg[i].Left = xleft - (ShapeRg[i].Width / 2);
                            ShapeRg[i].Top = xtop - (ShapeRg[i].Height / 2);

                            if (tg == true)
                            {
                                ShapeRg[i].LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                            }
                        }
                    }
                }
                else
                //普通铺满
                {
                    if (selShapeCount == 1)
                    {
                        if (ShapeRg[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            for (int i = 2; i <= ShapeRg[1].GroupItems.Count; i++)
                            {
                                // Same as the Alt case for a group, but LockAspectRatio is not
                                // changed here.
                                float xtop = ShapeRg[1].GroupItems[i].Top + (ShapeRg[1].GroupItems[i].Height / 2);
                                float xleft = ShapeRg[1].GroupItems[i].Left + (ShapeRg[1].GroupItems[i].Width / 2);
                                ShapeRg[1].GroupItems[i].Height = ShapeRg[1].GroupItems[1].Height;
                                ShapeRg[1].GroupItems[i].Width = ShapeRg[1].GroupItems[1].Width;
                                ShapeRg[1].GroupItems[i].Left = xleft - (ShapeRg[1].GroupItems[i].Width / 2);
                                ShapeRg[1].GroupItems[i].Top = xtop - (ShapeRg[1].GroupItems[i].Height / 2);
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请选中一个组合或者两个以上形状");
                        }
                    }
                    else if (selShapeCount >= 2)
                    {
                        for (int i = 2; i <= selShapeCount; i++)
                        {
                            // Pictures are fitted by cropping instead of stretching. First the
                            // crop frame is set to the whole picture, and both offsets become 0
                            // because each is computed from a difference that is now 0. The
                            // picture is then centred again on its recorded centre.
                            if (ShapeRg[i].Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            {
                                float xleft = ShapeRg[i].Left + (ShapeRg[i].Width / 2);
                                float xtop = ShapeRg[i].Top + (ShapeRg[i].Height / 2);
                                ShapeRg[i].PictureFormat.Crop.ShapeHeight = ShapeRg[i].PictureFormat.Crop.PictureHeight;
                                ShapeRg[i].PictureFormat.Crop.ShapeWidth = ShapeRg[i].PictureFormat.Crop.PictureWidth;
                                ShapeRg[i].PictureFormat.Crop.PictureOffsetX = (ShapeRg[i].PictureFormat.Crop.ShapeWidth - ShapeRg[i].PictureFormat.Crop.PictureWidth) / 1024;
                                ShapeRg[i].PictureFormat.Crop.PictureOffsetY = (ShapeRg[i].PictureFormat.Crop.ShapeHeight - ShapeRg[i].PictureFormat.Crop.PictureHeight) / 1024;
                                ShapeRg[i].Top = xtop - (ShapeRg[i].Height / 2);
                                ShapeRg[i].Left = xleft - (ShapeRg[i].Width / 2);
                                // The width then takes the reference width and the picture is
                                // recentred horizontally; the height that results decides the next
                                // step.
                                ShapeRg[i].Width = ShapeRg[1].Width;
                                ShapeRg[i].Left = xleft - (ShapeRg[i].Width / 2);

                                // If the picture is taller than the reference, the crop frame's
                                // height is cut to the reference height and recentred vertically,
                                // so the overflow is cropped off rather than squeezed.
                                if (ShapeRg[i].Height > ShapeRg[1].Height)
                                {
                                    ShapeRg[i].PictureFormat.Crop.ShapeHeight = ShapeRg[1].Height;
                                    ShapeRg[i].Top = xtop - (ShapeRg[i].Height / 2);

                                    ShapeRg[i].PictureFormat.Crop.PictureOffsetY = (ShapeRg[i].PictureFormat.Crop.ShapeHeight - ShapeRg[i].PictureFormat.Crop.PictureHeight) / 2 / 1024;
                                }
                                else if (ShapeRg[i].Height < ShapeRg[1].Height)
                                {
                                    // If the picture is shorter than the reference, its height is
                                    // raised to the reference height. The crop frame's width is
                                    // then brought back to the reference width and recentred, so
                                    // the overflow is cropped from the sides.
                                    ShapeRg[i].Height = ShapeRg[1].Height;
                                    ShapeRg[i].Top = xtop - (ShapeRg[i].Height / 2);
                                    ShapeRg[i].PictureFormat.Crop.ShapeWidth = ShapeRg[1].Width;
                                    ShapeRg[i].Left = xleft - (ShapeRg[i].Width / 2);
                                    ShapeRg[i].PictureFormat.Crop.PictureOffsetX = (ShapeRg[i].PictureFormat.Crop.PictureWidth - ShapeRg[i].Width) / 2 / 1024;
                                }
                                else
                                {
                                    // If the heights are already equal, only the vertical position
                                    // is restored around the recorded centre.
                                    ShapeRg[i].Top = xtop - (ShapeRg[i].Height / 2);
                                }
                            }
                            else
                            {
                                // Shapes other than pictures are stretched to the reference height
                                // and width with their centre kept, without touching
                                // LockAspectRatio.
                                float xtop = ShapeRg[i].Top + (ShapeRg[i].Height / 2);
                                float xleft = ShapeRg[i].Left + (ShapeRg[i].Width / 2);
                                ShapeRg[i].Height = ShapeRg[1].Height;
                                ShapeRg[i].Width = ShapeRg[1].Width;
                                ShapeRg[i].Left = xleft - (ShapeRg[i].Width / 2);
                                ShapeRg[i].Top = xtop - (ShapeRg[i].Height / 2);
                            }
                        }
                    }
                }
            }
        }
    }
}
