/*
 * Selection tools that act on the active PowerPoint window: they wrap shapes with invisible
 * rectangles, group or ungroup shapes by nearness or per slide, select the members of a group,
 * select the shapes returned for a reference shape, and swap position, size, format or text
 * between two shapes. Each handler reads app.ActiveWindow.Selection and checks its type, and
 * several also branch on ModifierKeys as held at click time. Wrong selections are reported with a
 * message box. The Selection object is live, so shapes and slides are copied into lists before it
 * changes. New selections are built with Unselect and then Select(msoFalse), which adds each shape
 * to the selection. The two-shape swaps work on child shapes when the selection is inside a group.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Collections.Generic;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        //多选补位动画制作
        private void MultiCover(object sender, EventArgs e)
        {
            // Any exception ends the handler without a message, and groups already built by
            // earlier passes stay on the slide.
            try
            {
                Selection selection = app.ActiveWindow.Selection;

                if (selection.Type != PpSelectionType.ppSelectionShapes)
                {
                    System.Windows.Forms.MessageBox.Show("请选中多个图形");
                    return;
                }
                else
                {
                    Slide slide = app.ActiveWindow.View.Slide;
                    ShapeRange shapes = selection.ShapeRange;
                    // The selection is copied into a list first because it is live: each pass
                    // below replaces it with one shape and its rectangle.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> shape_list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    // Each new group is collected here so the whole set can be selected together
                    // at the end.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> shape_group = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shapes)
                    {
                        shape_list.Add(s);
                    }

                    selection.Unselect();

                    // Branch order matters. Ctrl+Alt is tested before Alt alone and Ctrl alone, or
                    // one of those would catch it. Shift is tested before Ctrl, so Ctrl+Shift
                    // lands in the Shift branch, and Alt+Shift lands in the Alt branch.
                    if ((ModifierKeys & Keys.Control) == Keys.Control && (ModifierKeys & Keys.Alt) == Keys.Alt)//左补位
                    {
                        for (int i = 0; i < shape_list.Count; i++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape s = shape_list[i];
                            // Ctrl+Alt puts a rectangle of the shape's size directly below it:
                            // same Left, Top moved down by one Height. Example: a shape at Top 50,
                            // Height 30 gets a rectangle at Top 80.
                            Microsoft.Office.Interop.PowerPoint.Shape rec = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, s.Left, s.Top+s.Height, s.Width, s.Height);
                            // A fully transparent fill and a hidden outline make the rectangle
                            // invisible, yet it still widens the bounds of the group it joins.
                            rec.Fill.Transparency = 1;
                            rec.Line.Visible = MsoTriState.msoFalse;
                            // Names are numbered by position in the copied list, starting at 0.
                            rec.Name = "补位_"+i.ToString();
                            // The rectangle is sent to the back of the slide, so it lies behind
                            // the original shape and every other shape.
                            rec.ZOrder(MsoZOrderCmd.msoSendToBack);
                            // msoTrue replaces the selection with this shape alone, and msoFalse
                            // then adds the rectangle, so Group joins exactly this pair.
                            s.Select(MsoTriState.msoTrue);
                            rec.Select(MsoTriState.msoFalse);
                            // Group returns the new group shape, which replaces the pair in the
                            // live selection.
                            Microsoft.Office.Interop.PowerPoint.Shape shape_one = selection.ShapeRange.Group();
                            shape_group.Add(shape_one);
                        }
                    }
                    else if ((ModifierKeys & Keys.Alt) == Keys.Alt)//上补位
                    {
                        for (int i = 0; i < shape_list.Count; i++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape s = shape_list[i];
                            // Alt alone places the rectangle to the right of the shape. Example:
                            // Left 10, Width 40 gives a rectangle at Left 50.
                            Microsoft.Office.Interop.PowerPoint.Shape rec = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, s.Left + s.Width, s.Top, s.Width, s.Height);
                            rec.Fill.Transparency = 1;
                            rec.Line.Visible = MsoTriState.msoFalse;
                            rec.Name = "补位_"+i.ToString();
                            rec.ZOrder(MsoZOrderCmd.msoSendToBack);
                            s.Select(MsoTriState.msoTrue);
                            rec.Select(MsoTriState.msoFalse);
                            Microsoft.Office.Interop.PowerPoint.Shape shape_one = selection.ShapeRange.Group();
                            shape_group.Add(shape_one);
                        }
                    }
                    else if ((ModifierKeys & Keys.Shift) == Keys.Shift)//下补位
                    {
                        for (int i = 0; i < shape_list.Count; i++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape s = shape_list[i];
                            // Shift places the rectangle above the shape. Example: Top 50, Height
                            // 30 gives Top 20; a shape near the top edge gives a negative Top,
                            // above the slide.
                            Microsoft.Office.Interop.PowerPoint.Shape rec = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, s.Left, s.Top - s.Height, s.Width, s.Height);
                            rec.Fill.Transparency = 1;
                            rec.Line.Visible = MsoTriState.msoFalse;
                            rec.Name = "补位_"+i.ToString();
                            rec.ZOrder(MsoZOrderCmd.msoSendToBack);
                            s.Select(MsoTriState.msoTrue);
                            rec.Select(MsoTriState.msoFalse);
                            Microsoft.Office.Interop.PowerPoint.Shape shape_one = selection.ShapeRange.Group();
                            shape_group.Add(shape_one);
                        }
                    }
                    else if ((ModifierKeys & Keys.Control) == Keys.Control)//右补位
                    {
                        for (int i = 0; i < shape_list.Count; i++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape s = shape_list[i];
                            // Ctrl alone places the rectangle to the left of the shape. Example:
                            // Left 100, Width 40 gives Left 60.
                            Microsoft.Office.Interop.PowerPoint.Shape rec = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, s.Left - s.Width, s.Top, s.Width, s.Height);
                            rec.Fill.Transparency = 1;
                            rec.Line.Visible = MsoTriState.msoFalse;
                            rec.Name = "补位_"+i.ToString();
                            rec.ZOrder(MsoZOrderCmd.msoSendToBack);
                            s.Select(MsoTriState.msoTrue);
                            rec.Select(MsoTriState.msoFalse);
                            Microsoft.Office.Interop.PowerPoint.Shape shape_one = selection.ShapeRange.Group();
                            shape_group.Add(shape_one);
                        }
                    }
                    else//矩形补位
                    {
                        // With no modifier, every rectangle covers the bounding box of the whole
                        // selection, from min_left, min_top to max_right, max_bottom.
                        // Example: shapes at Left 10, Width 20 and Left 50, Width 30 give a box
                        // from 10 to 80, width 70.
                        float max_right = shape_list[0].Left + shape_list[0].Width;
                        // The bounds are seeded from the first shape, and the loop below widens
                        // them.
                        float min_left = shape_list[0].Left;
                        float max_bottom = shape_list[0].Top + shape_list[0].Height;
                        float min_top = shape_list[0].Top;

                        // The loop starts at 1 because shape 0 already seeded the four bounds.
                        for (int i = 1; i < shape_list.Count(); i++)
                        {
                            min_left = Math.Min(shape_list[i].Left, min_left);
                            min_top = Math.Min(shape_list[i].Top, min_top);
                            max_right = Math.Max(shape_list[i].Left + shape_list[i].Width, max_right);
                            max_bottom = Math.Max(shape_list[i].Top + shape_list[i].Height, max_bottom);
                        }

                        for (int i = 0; i < shape_list.Count; i++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape s = shape_list[i];
                            // Every shape gets its own rectangle the size of the whole bounding
                            // box, so N selected shapes give N groups, all with the same outer
                            // bounds.
                            Microsoft.Office.Interop.PowerPoint.Shape rec = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, min_left, min_top, max_right - min_left, max_bottom - min_top);
                            rec.Fill.Transparency = 1;
                            rec.Line.Visible = MsoTriState.msoFalse;
                            rec.Name = "补位_"+i.ToString();
                            rec.ZOrder(MsoZOrderCmd.msoSendToBack);
                            s.Select(MsoTriState.msoTrue);
                            rec.Select(MsoTriState.msoFalse);
                            Microsoft.Office.Interop.PowerPoint.Shape shape_one = selection.ShapeRange.Group();
                            shape_group.Add(shape_one);
                        }
                    }

                    // The final selection is all new groups together: Unselect clears the last
                    // pair's group, then each group is added with msoFalse.
                    if (shape_group.Count > 0)
                    {
                        selection.Unselect();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape one in shape_group)
                        {
                            one.Select(MsoTriState.msoFalse);
                        }
                    }
                }
            }
            catch { }
        }

        //邻近成组, 拆组
        private void NearGroup(object sender, EventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;

            // Ctrl chooses between ungrouping or per-slide grouping and the non-Ctrl modes, which
            // select a group's members or group shapes by nearness.
            if ((ModifierKeys & Keys.Control) == Keys.Control)//邻近成组/拆组到精位
            {
                if (selection.Type == PpSelectionType.ppSelectionShapes)//选中对象
                {
                    // Only group shapes from the selection are kept; other selected shapes are
                    // ignored.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape s in selection.ShapeRange)
                    {
                        if (s.Type == MsoShapeType.msoGroup)
                        {
                            shapes.Add(s);
                        }
                    }
                    if (shapes.Count > 0)//拆组到精位
                    {
                        // Names of first-level items are recorded before ungrouping, because the
                        // group shapes are gone afterwards and the items are found again by name.
                        List<string> shapes_name = new List<string>();
                        for (int i = 0; i < shapes.Count; i++)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shapes[i].GroupItems)
                            {
                                shapes_name.Add(s.Name);
                            }
                        }
                        // The list grows while this loop runs. Pieces from each Ungroup are
                        // appended, and the Count bound reaches them, so groups nested inside
                        // groups are ungrouped too, layer by layer. Pieces that are not groups are
                        // passed over.
                        for (int i = 0; i < shapes.Count; i++)
                        {
                            if (shapes[i].Type == MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shapes[i].Ungroup())
                                {
                                    shapes.Add(s);
                                }
                            }
                        }
                        ((Slide)app.ActiveWindow.View.Slide).Shapes.Range(shapes_name.ToArray()).Select(MsoTriState.msoTrue);
                        return;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("请选中对象");
                        return;
                    }
                }
                else if(selection.Type == PpSelectionType.ppSelectionSlides)//选中幻灯片
                {
                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        // The slide range is copied because Unselect clears the live selection.
                        List<Slide> slides = new List<Slide>();
                        foreach (Slide s in selection.SlideRange)//成组到精位
                        {
                            slides.Add(s);
                        }
                        selection.Unselect();
                        foreach (Slide slide in slides)
                        {
                            slide.Select();
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in slide.Shapes)
                            {
                                // Only these shape types are gathered. Placeholders, tables, media
                                // and any other type stay outside the new group.
                                if (s.Type == MsoShapeType.msoAutoShape || s.Type == MsoShapeType.msoFreeform || s.Type == MsoShapeType.msoTextBox || s.Type == MsoShapeType.msoLine || s.Type == MsoShapeType.msoPicture || s.Type == MsoShapeType.msoGroup || s.Type == MsoShapeType.msoChart || s.Type == MsoShapeType.msoSmartArt)
                                {
                                    s.Select(MsoTriState.msoFalse);
                                }
                            }
                            // Group needs at least two shapes, so a slide with zero or one
                            // matching shape is left unchanged. A Group call that throws is
                            // ignored.
                            if (selection.Type == PpSelectionType.ppSelectionShapes && selection.ShapeRange.Count > 1)
                            {
                                try
                                {
                                    selection.ShapeRange.Group();//成组
                                }
                                catch { }
                            }
                            // Clearing here keeps this slide's shapes out of the next slide's
                            // selection.
                            selection.Unselect();
                        }
                        // The handler ends with the first copied slide selected.
                        slides[0].Select();
                        return;
                    }
                    else
                    {
                        foreach (Slide slide in selection.SlideRange)
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in slide.Shapes)
                            {
                                shapes.Add(s);//拆组到精位
                            }

                            for (int i = 0; i < shapes.Count; i++)
                            {
                                if (shapes[i].Type == MsoShapeType.msoGroup)
                                {
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shapes[i].Ungroup())
                                    {
                                        shapes.Add(s);
                                    }
                                }
                            }
                        }
                        return;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请选中对象或幻灯片");
                    return;
                }
            }
            else
            {
                if ((ModifierKeys & Keys.Shift) == Keys.Shift)//选中单一对象
                {
                    // The && short-circuits, so ShapeRange[1] is read only when no child range
                    // exists. The test passes when shapes inside a group are selected, or when the
                    // first selected top-level shape is a group.
                    if (selection.Type == PpSelectionType.ppSelectionShapes && (selection.HasChildShapeRange || selection.ShapeRange[1].Type == MsoShapeType.msoGroup))
                    {
                        if (selection.HasChildShapeRange)
                        {
                            // With child shapes selected, the group to expand is the parent of the
                            // first selected child.
                            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>
                            {
                                selection.ChildShapeRange[1].ParentGroup
                            };
                            selection.Unselect();
                            // GroupItems is 1-based. Each visible item is added with msoFalse, so
                            // the result is every visible member of the group, and hidden members
                            // are left out.
                            for (int i = 1; i <= shapes[0].GroupItems.Count; i++)
                            {
                                if (shapes[0].GroupItems[i].Visible == MsoTriState.msoTrue)
                                {
                                    shapes[0].GroupItems[i].Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                        else
                        {
                            // With a whole group selected, the first selected shape is expanded;
                            // any other selected shapes are dropped by the Unselect below.
                            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>
                            {
                                selection.ShapeRange[1]
                            };
                            selection.Unselect();
                            for (int i = 1; i <= shapes[0].GroupItems.Count; i++)
                            {
                                if (shapes[0].GroupItems[i].Visible == MsoTriState.msoTrue)
                                {
                                    shapes[0].GroupItems[i].Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("请选中一个组合");
                        return;
                    }
                }
                else if (selection.Type == PpSelectionType.ppSelectionShapes)//选中多个对象
                {
                    // Without Shift, the selected shapes are put in a nearest-neighbour chain, and
                    // the chain is cut where the gap between neighbours jumps. Each run of the
                    // chain becomes a group.
                    ShapeRange shapeRange = selection.ShapeRange;
                    if (shapeRange.Count > 1)
                    {
                        //combinedShape objects
                        List<ShapeSpacing> shapes = new List<ShapeSpacing>();

                        //dump indexes for combined shapes
                        List<int> ishk = new List<int>();

                        //dump indexes for objects
                        List<int> ishkm = new List<int>();

                        // Index 1 is marked visited, because the chain starts at the first shape
                        // of the selection.
                        ishk.Add(1);

                        int cur = 1;

                        // The loop runs Count-1 times. Each pass records the current shape in
                        // ishkm, finds its nearest shape not yet visited, marks it in ishk and
                        // moves to it, so each shape is visited once.
                        for (int n = 1; n < shapeRange.Count; n++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape s1 = shapeRange[cur];

                            ishkm.Add(cur);

                            float asx = 0;
                            List<float> v = new List<float>();
                            float res = 0;
                            int curk = 0;
                            int flxk = 0;

                            for (int k = 1; k <= shapeRange.Count; k++)
                            {
                                if (k != cur && !ishk.Contains(k))
                                {
                                    Microsoft.Office.Interop.PowerPoint.Shape s2 = shapeRange[k];
                                    float xsj = 0;
                                    float ysj = 0;

                                    // The horizontal gap is the space between facing edges when
                                    // one shape lies wholly left of the other; it stays 0 when
                                    // their x ranges overlap.
                                    if (s1.Left + s1.Width <= s2.Left)
                                    {
                                        xsj = s2.Left - s1.Left - s1.Width;
                                    }
                                    else if (s1.Left >= s2.Left + s2.Width)
                                    {
                                        xsj = s1.Left - s2.Left - s2.Width;
                                    }

                                    // The vertical gap follows the same rule, measured between top
                                    // and bottom edges.
                                    if (s1.Top >= s2.Top + s2.Height)
                                    {
                                        ysj = s1.Top - s2.Top - s2.Height;
                                    }
                                    else if (s1.Top + s1.Height <= s2.Top)
                                    {
                                        ysj = s2.Top - s1.Top - s1.Height;
                                    }

                                    // The distance is the larger of the two gaps. Example: s1 Left
                                    // 0, Width 10 and s2 Left 15 give xsj 5; s1 Top 0, Height 10
                                    // and s2 Top 30 give ysj 20; so asx is 20. Shapes that overlap
                                    // on both axes have distance 0.
                                    if (xsj < ysj)
                                    {
                                        asx = ysj;
                                    }
                                    else
                                    {
                                        asx = xsj;
                                    }

                                    v.Add(asx);
                                    // The first candidate seeds the minimum.
                                    if (flxk == 0)
                                    {
                                        res = asx;
                                        curk = k;
                                        flxk = 1;
                                    }

                                    // The strict < keeps the earlier index when two candidates
                                    // tie.
                                    if (res > asx)
                                    {
                                        res = asx;
                                        curk = k;
                                    }

                                }
                            }

                            // The nearest shape is marked visited. The entry stores the current
                            // shape with sp set to its gap to the next shape in the chain.
                            ishk.Add(curk);
                            ShapeSpacing a = new ShapeSpacing();
                            a.shape = s1;
                            a.sp = res;
                            shapes.Add(a);

                            cur = curk;

                        }

                        // After the loop exactly one index is missing from ishkm: the last shape
                        // reached. It is appended with its predecessor's gap, so the list holds
                        // Count entries in chain order.
                        for (int w = 1; w <= shapeRange.Count; w++)
                        {
                            if (!ishkm.Contains(w))
                            {
                                ShapeSpacing a = new ShapeSpacing();
                                a.shape = shapeRange[w];
                                a.sp = shapes[shapes.Count - 1].sp;
                                shapes.Add(a);
                                break;
                            }
                        }


                        float sumsp = 0;

                        // The sum runs over entries 1 to the end, skipping entry 0. Count is above
                        // 1, so the divisor below is at least 1.
                        for (int j = 1; j < shapes.Count; j++)
                        {
                            sumsp = sumsp + shapes[j].sp;
                        }

                        float pjsp = sumsp / (shapes.Count - 1);

                        // end holds the index where each run starts; the first run starts at 0.
                        List<int> end = new List<int>();

                        end.Add(0);

                        // Entry k's sp is the gap between the shapes of entries k and k+1. A rise
                        // of more than the average at k+1 means a wide gap after k+1, so a run
                        // starts at k+2. A drop of more than the average means a wide gap after k,
                        // so a run starts at k+1. Repeated indices are skipped, and they arrive in
                        // ascending order.
                        for (int k = 0; k < shapes.Count - 1; k++)
                        {
                            if (shapes[k + 1].sp - shapes[k].sp > pjsp && !end.Contains(k + 2))
                            {
                                end.Add(k + 2);
                            }
                            else if (shapes[k].sp - shapes[k + 1].sp > pjsp && !end.Contains(k + 1))
                            {
                                end.Add(k + 1);
                            }
                        }

                        // Example: sp values 5, 6, 40, 4, 4 sum to 54 over entries 1 to 4, giving
                        // an average of 13.5. The rise from 6 to 40 adds start 3, so end is [0,3],
                        // and entries 0 to 2 and entries 3 to 4 become two groups.
                        for (int i_s = 0; i_s < end.Count; i_s++)
                        {
                            // Each run clears the selection, adds its entries up to the next start
                            // minus one, and groups them when there are two or more; a Group call
                            // that throws is ignored.
                            selection.Unselect();
                            for (int i = end[i_s]; i < shapes.Count; i++)
                            {
                                if (i_s < end.Count - 1)
                                {
                                    if (i <= end[i_s + 1] - 1)
                                    {
                                        shapes[i].shape.Select(MsoTriState.msoFalse);
                                    }
                                    if (i == end[i_s + 1] - 1)
                                    {
                                        if (selection.Type == PpSelectionType.ppSelectionShapes && selection.ShapeRange.Count > 1)
                                        {
                                            try
                                            {
                                                selection.ShapeRange.Group();
                                            }
                                            catch { }
                                        }
                                        break;
                                    }
                                }
                                else
                                {
                                    // The last run takes every entry from its start to the end of
                                    // the list. A start equal to Count selects nothing.
                                    if (i_s == end.Count - 1)
                                    {
                                        if (i <= shapes.Count - 1)
                                        {
                                            shapes[i].shape.Select(MsoTriState.msoFalse);
                                        }
                                        if (i == shapes.Count - 1 && selection.Type == PpSelectionType.ppSelectionShapes && selection.ShapeRange.Count > 1)
                                        {
                                            try
                                            {
                                                selection.ShapeRange.Group();
                                            }
                                            catch { }
                                        }
                                    }
                                }

                            }

                        }

                        return;
                    }
                    else
                    {
                        // A single selected shape is refused, because the chain needs at least
                        // two.
                        System.Windows.Forms.MessageBox.Show("请选中多个对象");
                        return;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请选中多个对象");
                    return;
                }

            }
        }

        //简约相似选择
        private void SimSel(object sender, EventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)//选中对象
            {
                ShapeRange shapeRange = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    // The first selected child shape is passed along with the items of the first
                    // top-level shape, which is the group holding that child.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> ls = ps.ShapeSimilarGroup(selection.ChildShapeRange[1], shapeRange[1].GroupItems);
                    if (ls.Count > 0)
                    {
                        // The selection is replaced with the returned shapes, each added with
                        // msoFalse. A shape that throws on Select is skipped.
                        selection.Unselect();
                        for (int i = 0; i < ls.Count; i++)
                        {
                            try
                            {
                                ls[i].Select(MsoTriState.msoFalse);
                            }
                            catch { }
                        }
                        return;
                    }
                    else
                    {
                        MessageBox.Show("没找到相似度很高的其余对象");
                        return;
                    }

                }
                else
                {
                    Slide slide = app.ActiveWindow.View.Slide;
                    // Range() with no arguments covers every shape on the current slide.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> ls = ps.ShapeSimilar(shapeRange[1], slide.Shapes.Range());
                    if (ls.Count > 0)
                    {
                        selection.Unselect();
                        for (int i = 0; i < ls.Count; i++)
                        {
                            try
                            {
                                ls[i].Select(MsoTriState.msoFalse);
                            }
                            catch { }
                        }
                        return;
                    }
                    else
                    {
                        MessageBox.Show("没找到相似度很高的其余对象");
                        return;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中对象");
                return;
            }
        }

        //快速对换所在位置
        private void SwitchLocation(object sender, EventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapeRange = selection.ShapeRange;
                // When shapes inside a group are selected, the swap works on those child shapes.
                if (selection.HasChildShapeRange)
                {
                    shapeRange = selection.ChildShapeRange;
                }
                if (shapeRange.Count == 2)
                {
                    // Both centres are read before anything moves. Example: shape 1 at Left 0,
                    // Width 20 has centre 10, and shape 2 at Left 100, Width 40 has centre 120.
                    // Afterwards shape 1 sits at Left 110 and shape 2 at Left -10.
                    float x1 = shapeRange[1].Left + (shapeRange[1].Width / 2);
                    float y1 = shapeRange[1].Top + (shapeRange[1].Height / 2);
                    float x2 = shapeRange[2].Left + (shapeRange[2].Width / 2);
                    float y2 = shapeRange[2].Top + (shapeRange[2].Height / 2);
                    shapeRange[1].Left = x2 - (shapeRange[1].Width / 2);
                    shapeRange[1].Top = y2 - (shapeRange[1].Height / 2);
                    shapeRange[2].Left = x1 - (shapeRange[2].Width / 2);
                    shapeRange[2].Top = y1 - (shapeRange[2].Height / 2);
                    return;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请仅选中2个图形");
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中2个图形");
                return;
            }
        }

        //快速对换大小
        private void SwitchSize(object sender, EventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapeRange = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    shapeRange = selection.ChildShapeRange;
                }
                if (shapeRange.Count == 2)
                {
                    float x1, y1, x2, y2, ws, hs;
                    // v remembers whether shape 1's aspect ratio was locked before it is cleared.
                    bool v = false;

                    // Centres are kept so each shape can be recentred on its old spot after
                    // resizing.
                    x1 = shapeRange[1].Left + (shapeRange[1].Width / 2);
                    y1 = shapeRange[1].Top + (shapeRange[1].Height / 2);
                    x2 = shapeRange[2].Left + (shapeRange[2].Width / 2);
                    y2 = shapeRange[2].Top + (shapeRange[2].Height / 2);
                    ws = shapeRange[1].Width;
                    hs = shapeRange[1].Height;

                    if (shapeRange[1].LockAspectRatio == MsoTriState.msoTrue)
                    {
                        v = true;
                    }
                    // The lock is cleared before resizing; with it on, setting Width would also
                    // rescale Height, and the Height set next would rescale Width again.
                    shapeRange[1].LockAspectRatio = MsoTriState.msoFalse;
                    shapeRange[1].Width = shapeRange[2].Width;
                    shapeRange[1].Height = shapeRange[2].Height;
                    // Shape 2's lock is read before it is cleared below, so this is its original
                    // state, and the two lock states end up swapped.
                    if (shapeRange[2].LockAspectRatio == MsoTriState.msoTrue)
                    {
                        shapeRange[1].LockAspectRatio = MsoTriState.msoTrue;
                    }
                    // Example: shape 1 at 40×20, Left 10, has centre x 30. After taking shape 2's
                    // 10×10 size it is placed at Left 30 − 5 = 25.
                    shapeRange[1].Left = x1 - (shapeRange[1].Width / 2);
                    shapeRange[1].Top = y1 - (shapeRange[1].Height / 2);

                    shapeRange[2].LockAspectRatio = MsoTriState.msoFalse;
                    shapeRange[2].Width = ws;
                    shapeRange[2].Height = hs;
                    if (v)
                    {
                        shapeRange[2].LockAspectRatio = MsoTriState.msoTrue;
                    }
                    shapeRange[2].Left = x2 - (shapeRange[2].Width / 2);
                    shapeRange[2].Top = y2 - (shapeRange[2].Height / 2);

                    return;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请仅选中2个图形");
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中2个图形");
                return;
            }
        }

        //快速对换格式
        private void SwitchFormat(object sender, EventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapeRange = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    shapeRange = selection.ChildShapeRange;
                }
                if (shapeRange.Count == 2)
                {
                    // The copy holds shape 1's original formatting, because Apply overwrites shape
                    // 1 before shape 2 receives it. ShapeRange is 1-based, so [1] is the single
                    // duplicated shape.
                    Microsoft.Office.Interop.PowerPoint.Shape cb = shapeRange[1].Duplicate()[1];
                    try
                    {
                        // PickUp copies a shape's formatting and Apply pastes it, like the format
                        // painter. The order is shape 2 onto shape 1, then the copy onto shape 2.
                        shapeRange[2].PickUp();
                        shapeRange[1].Apply();
                        cb.PickUp();
                        shapeRange[2].Apply();
                        cb.Delete();
                    }
                    catch
                    {
                        // The copy is deleted on failure too, so no extra shape stays on the
                        // slide.
                        cb.Delete();
                        System.Windows.Forms.MessageBox.Show("发生错误，可能是所选对象不支持格式刷");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请仅选中2个图形");
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中2个图形");
                return;
            }
        }

        //快速对换文本
        private void SwitchText(object sender,EventArgs e)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapeRange = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    shapeRange = selection.ChildShapeRange;
                }
                if (shapeRange.Count == 2)
                {
                    try
                    {
                        // The text goes through a temporary string so each shape receives the
                        // other's original text. Any exception is ignored.
                        string text = shapeRange[1].TextFrame2.TextRange.Text;
                        shapeRange[1].TextFrame2.TextRange.Text = shapeRange[2].TextFrame2.TextRange.Text;
                        shapeRange[2].TextFrame2.TextRange.Text = text;
                    }
                    catch { }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请仅选中2个图形");
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选中2个图形");
                return;
            }
        }

    }
}
