/*
 * Event handlers on the PlusPane user control that move shapes in the active PowerPoint window and
 * add or remove its guides. Each shape handler reads app.ActiveWindow.Selection and uses
 * ChildShapeRange when shapes inside a group are selected. When the only selected shape is a
 * group, it works on that group's GroupItems. The distribute handlers keep the first and last
 * items in range order fixed and space the ones between; the follow handlers chain each item to
 * the edge of the one before it. The guide handlers delete guides that match computed positions
 * and add the rest. Ctrl and Shift, read at click time, switch between variants, and no handler
 * sorts items by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using OneKeyToolsPlus.Properties;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {

        #region 分配形状

        //水平
        private void HdistributeAlign(object sender, EventArgs e)
        {
            // Spaces items along the horizontal axis. Items 1 and Count, in ShapeRange or
            // GroupItems order rather than by position, keep their places, and only the items
            // between them move.
            Selection slt = app.ActiveWindow.Selection;
            // Any selection other than shapes, such as text or slides, stops here with a prompt to
            // select at least three shapes.
            if (slt.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请至少选择三个形状");
                return;
            }
            ShapeRange sltRan = slt.ShapeRange;
            // When shapes inside a group are selected, ChildShapeRange holds just those members,
            // so they are spaced within the group and the group as a whole does not move.
            if (slt.HasChildShapeRange)
            {
                sltRan = slt.ChildShapeRange;
            }
            else
            {
                sltRan = slt.ShapeRange;
            }
            int sltNum = sltRan.Count;
            // A single selected shape is only accepted if it is a group; its members are then
            // distributed in GroupItems order.
            if (sltNum == 1)
            {
                // A group with three or more members uses the same algorithm as the multi-shape
                // branch below, applied to GroupItems, with member 1 and the last member as the
                // fixed ends.
                if (sltRan[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && sltRan[1].GroupItems.Count > 2)
                {
                    float intervalTotal = 0;
                    // Sums the widths of the inner members only (2 to Count-1). The ends do not
                    // move, so their widths are not part of the space the inner members must fit
                    // into.
                    for (int r = 2; r < sltRan[1].GroupItems.Count; r++)
                    {
                        intervalTotal = intervalTotal + sltRan[1].GroupItems[r].Width;
                    }
                    float itrv = 0;
                    // Direction test: if the last member's left edge is at or right of the first
                    // member's, inner members are placed left to right starting after member 1.
                    // Otherwise the mirrored branch places them right to left starting from the
                    // last member.
                    if (sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Left >= sltRan[1].GroupItems[1].Left)
                    {
                        // Equal-gap mode applies when the inner widths fit in the space between
                        // the first member's right edge and the last member's left edge.
                        if (intervalTotal <= sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Left - sltRan[1].GroupItems[1].Left - sltRan[1].GroupItems[1].Width)
                        {
                            // Count-1 gaps separate Count items. Example: 4 items, first at Left 0
                            // with Width 10, last at Left 100, inner widths 20 and 20. The gap is
                            // (100-0-10-40)/3 ≈ 16.67, so item 2 goes to 26.67 and item 3 to
                            // 63.33, and its right edge plus one gap lands on 100.
                            itrv = (sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Left - sltRan[1].GroupItems[1].Left - sltRan[1].GroupItems[1].Width - intervalTotal) / (sltRan[1].GroupItems.Count - 1);
                            for (int i = 2; i < sltRan[1].GroupItems.Count; i++)
                            {
                                // Each member is placed from the just-updated position of the
                                // member before it, so this loop must run upward.
                                sltRan[1].GroupItems[i].Left = sltRan[1].GroupItems[i - 1].Left + sltRan[1].GroupItems[i - 1].Width + itrv;
                            }
                            return;
                        }
                        else
                        {
                            // The inner members don't fit, so left edges are spaced evenly instead
                            // and shapes may overlap. Example: first Left 0, last Left 30, 4 items
                            // gives a step of 10, so items 2 and 3 get Left 10 and 20.
                            itrv = (sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Left - sltRan[1].GroupItems[1].Left) / (sltRan[1].GroupItems.Count - 1);
                            for (int i = 2; i < sltRan[1].GroupItems.Count; i++)
                            {
                                sltRan[1].GroupItems[i].Left = sltRan[1].GroupItems[i - 1].Left + itrv;
                            }
                            return;
                        }
                    }
                    else
                    {
                        // Mirrored case: the last member is further left, so the free space runs
                        // from its right edge to the first member's left edge.
                        if (intervalTotal <= sltRan[1].GroupItems[1].Left - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Left - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Width)
                        {
                            itrv = (sltRan[1].GroupItems[1].Left - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Left - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Width - intervalTotal) / (sltRan[1].GroupItems.Count - 1);
                            // Runs downward from Count-1 because each member is placed after
                            // member i+1, which must already be in its final place.
                            for (int i = sltRan[1].GroupItems.Count - 1; i > 1; i--)
                            {
                                sltRan[1].GroupItems[i].Left = sltRan[1].GroupItems[i + 1].Left + sltRan[1].GroupItems[i + 1].Width + itrv;
                            }
                            return;
                        }
                        else
                        {
                            // The step is positive here because the first member is right of the
                            // last, so each inner left edge lands one step right of the next
                            // member's.
                            itrv = (sltRan[1].GroupItems[1].Left - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Left) / (sltRan[1].GroupItems.Count - 1);
                            for (int i = sltRan[1].GroupItems.Count - 1; i > 1; i--)
                            {
                                sltRan[1].GroupItems[i].Left = sltRan[1].GroupItems[i + 1].Left + itrv;
                            }
                            return;
                        }
                    }
                }
                else if (sltRan[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && sltRan[1].GroupItems.Count < 3)
                {
                    MessageBox.Show("组合内至少要有三个形状");
                    return;
                }
                else
                {
                    // A lone shape that is not a group cannot be distributed.
                    MessageBox.Show("请至少选中三个形状，或一个组合内至少要有三个形状");
                    return;
                }
            }
            else if (sltNum == 2)
            {
                // With two shapes there is no inner shape to move.
                MessageBox.Show("请选择至少三个形状");
                return;
            }
            else
            {
                // Three or more selected shapes, or selected group members, take this branch. It
                // runs the same fixed-ends algorithm as the single-group branch, indexed directly
                // on the ShapeRange.
                float intervalTotal = 0;
                for (int i = 2; i < sltRan.Count; i++)
                {
                    intervalTotal = intervalTotal + sltRan[i].Width;
                }

                float itrv = 0;
                // sltRan[1] and sltRan[Count] are the ends in ShapeRange order. If the last one
                // lies left of the first, the mirrored branch below is used.
                if (sltRan[sltRan.Count].Left >= sltRan[1].Left)
                {
                    // Same fit test as for groups: inner widths against the space between the
                    // first shape's right edge and the last shape's left edge.
                    if (intervalTotal <= sltRan[sltRan.Count].Left - sltRan[1].Left - sltRan[1].Width)
                    {
                        itrv = (sltRan[sltRan.Count].Left - sltRan[1].Left - sltRan[1].Width - intervalTotal) / (sltRan.Count - 1);
                        for (int i = 2; i < sltRan.Count; i++)
                        {
                            // This reads the Left already assigned to shape i-1 in the previous
                            // iteration, so shapes chain from shape 1 with equal gaps.
                            sltRan[i].Left = sltRan[i - 1].Left + sltRan[i - 1].Width + itrv;
                        }
                        return;
                    }
                    else
                    {
                        // Overlap fallback: left edges are evenly spaced by (last Left - first
                        // Left)/(Count-1).
                        itrv = (sltRan[sltRan.Count].Left - sltRan[1].Left) / (sltRan.Count - 1);
                        for (int i = 2; i < sltRan.Count; i++)
                        {
                            sltRan[i].Left = sltRan[i - 1].Left + itrv;
                        }
                        return;
                    }
                }
                else
                {
                    // The last shape is further left, so the space is measured from its right edge
                    // to the first shape's left edge.
                    if (intervalTotal <= sltRan[1].Left - sltRan[sltRan.Count].Left - sltRan[sltRan.Count].Width)
                    {
                        itrv = (sltRan[1].Left - sltRan[sltRan.Count].Left - sltRan[sltRan.Count].Width - intervalTotal) / (sltRan.Count - 1);
                        // The loop descends so that shape i+1 is already positioned when shape i
                        // is placed after it.
                        for (int i = sltRan.Count - 1; i > 1; i--)
                        {
                            sltRan[i].Left = sltRan[i + 1].Left + sltRan[i + 1].Width + itrv;
                        }
                        return;
                    }
                    else
                    {
                        itrv = (sltRan[1].Left - sltRan[sltRan.Count].Left) / (sltRan.Count - 1);
                        for (int i = sltRan.Count - 1; i > 1; i--)
                        {
                            sltRan[i].Left = sltRan[i + 1].Left + itrv;
                        }
                        return;
                    }
                }
            }
        }

        //垂直
        private void VdistributeAlign(object sender, EventArgs e)
        {
            // Vertical counterpart of HdistributeAlign, with identical branches that use Top and
            // Height in place of Left and Width and keep the first and last items fixed.
            Selection slt = app.ActiveWindow.Selection;
            if (slt.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请至少选择三个形状");
                return;
            }
            ShapeRange sltRan = slt.ShapeRange;
            if (slt.HasChildShapeRange)
            {
                sltRan = slt.ChildShapeRange;
            }
            else
            {
                sltRan = slt.ShapeRange;
            }
            int sltNum = sltRan.Count;
            if (sltNum == 1)
            {
                if (sltRan[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && sltRan[1].GroupItems.Count > 2)
                {
                    float intervalTotal = 0;
                    // Adds up the inner heights only. This total must fit between the first
                    // member's bottom edge and the last member's top edge.
                    for (int r = 2; r < sltRan[1].GroupItems.Count; r++)
                    {
                        intervalTotal = intervalTotal + sltRan[1].GroupItems[r].Height;
                    }
                    float itrv = 0;
                    // If the last member sits at or below the first, members are stacked downward
                    // from member 1; otherwise upward from the last member.
                    if (sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Top >= sltRan[1].GroupItems[1].Top)
                    {
                        if (intervalTotal <= sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Top - sltRan[1].GroupItems[1].Top - sltRan[1].GroupItems[1].Height)
                        {
                            // Example: first at Top 0 with Height 20, last at Top 200, 4 items
                            // with inner heights 30 and 30. The gap is (200-0-20-60)/3 = 40,
                            // giving Top 60 and 130, and 130+30+40 reaches 200.
                            itrv = (sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Top - sltRan[1].GroupItems[1].Top - sltRan[1].GroupItems[1].Height - intervalTotal) / (sltRan[1].GroupItems.Count - 1);
                            for (int j = 2; j < sltRan[1].GroupItems.Count; j++)
                            {
                                sltRan[1].GroupItems[j].Top = sltRan[1].GroupItems[j - 1].Top + sltRan[1].GroupItems[j - 1].Height + itrv;
                            }
                            return;
                        }
                        else
                        {
                            // Overlap fallback: tops are spaced evenly with a step of (last Top -
                            // first Top)/(Count-1).
                            itrv = (sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Top - sltRan[1].GroupItems[1].Top) / (sltRan[1].GroupItems.Count - 1);
                            for (int j = 2; j < sltRan[1].GroupItems.Count; j++)
                            {
                                sltRan[1].GroupItems[j].Top = sltRan[1].GroupItems[j - 1].Top + itrv;
                            }
                            return;
                        }
                    }
                    else
                    {
                        // Mirrored case: the free space runs from the last member's bottom edge to
                        // the first member's top edge.
                        if (intervalTotal <= sltRan[1].GroupItems[1].Top - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Top - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Height)
                        {
                            itrv = (sltRan[1].GroupItems[1].Top - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Top - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Height - intervalTotal) / (sltRan[1].GroupItems.Count - 1);
                            // Descending loop, so member j+1 is already placed when member j is
                            // positioned from it.
                            for (int j = sltRan[1].GroupItems.Count - 1; j > 1; j--)
                            {
                                sltRan[1].GroupItems[j].Top = sltRan[1].GroupItems[j + 1].Top + sltRan[1].GroupItems[j + 1].Height + itrv;
                            }
                            return;
                        }
                        else
                        {

                            itrv = (sltRan[1].GroupItems[1].Top - sltRan[1].GroupItems[sltRan[1].GroupItems.Count].Top) / (sltRan[1].GroupItems.Count - 1);
                            for (int j = sltRan[1].GroupItems.Count - 1; j > 1; j--)
                            {
                                sltRan[1].GroupItems[j].Top = sltRan[1].GroupItems[j + 1].Top + itrv;
                            }
                            return;
                        }
                    }
                }
                else if (sltRan[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && sltRan[1].GroupItems.Count == 2)
                {
                    // A group with two members has no inner member to move.
                    MessageBox.Show("组合内至少要有三个形状");
                    return;
                }
                else
                {
                    // A single shape that is not a group cannot be distributed.
                    MessageBox.Show("请至少选中三个形状，或一个组合内至少要有三个形状");
                    return;
                }
            }
            else if (sltNum == 2)
            {
                MessageBox.Show("请选择至少三个形状");
                return;
            }
            else
            {
                // Multi-shape path: sums the inner heights, then applies the same two-mode,
                // two-direction placement as above to the ShapeRange.
                float intervalTotal = 0;
                for (int i = 2; i < sltRan.Count; i++)
                {
                    intervalTotal = intervalTotal + sltRan[i].Height;
                }
                float itrv = 0;

                if (sltRan[sltRan.Count].Top >= sltRan[1].Top)
                {
                    if (intervalTotal <= sltRan[sltRan.Count].Top - sltRan[1].Top - sltRan[1].Height)
                    {
                        itrv = (sltRan[sltRan.Count].Top - sltRan[1].Top - sltRan[1].Height - intervalTotal) / (sltRan.Count - 1);
                        for (int i = 2; i < sltRan.Count; i++)
                        {
                            // Uses the Top just assigned to shape i-1, so the loop must run
                            // upward.
                            sltRan[i].Top = sltRan[i - 1].Top + sltRan[i - 1].Height + itrv;
                        }
                        return;
                    }
                    else
                    {
                        itrv = (sltRan[sltRan.Count].Top - sltRan[1].Top) / (sltRan.Count - 1);
                        for (int i = 2; i < sltRan.Count; i++)
                        {
                            sltRan[i].Top = sltRan[i - 1].Top + itrv;
                        }
                        return;
                    }
                }
                else
                {
                    if (intervalTotal <= sltRan[1].Top - sltRan[sltRan.Count].Top - sltRan[sltRan.Count].Height)
                    {
                        itrv = (sltRan[1].Top - sltRan[sltRan.Count].Top - sltRan[sltRan.Count].Height - intervalTotal) / (sltRan.Count - 1);
                        for (int i = sltRan.Count - 1; i > 1; i--)
                        {
                            // Shape i+1 has already been placed by the descending loop, so shape i
                            // goes one gap below its bottom edge.
                            sltRan[i].Top = sltRan[i + 1].Top + sltRan[i + 1].Height + itrv;
                        }
                        return;
                    }
                    else
                    {
                        itrv = (sltRan[1].Top - sltRan[sltRan.Count].Top) / (sltRan.Count - 1);
                        for (int i = sltRan.Count - 1; i > 1; i--)
                        {
                            sltRan[i].Top = sltRan[i + 1].Top + itrv;
                        }
                        return;
                    }

                }

            }
        }

        #endregion

        #region 居中对齐

        //居中和水平垂直居中对齐
        private void CenterMiddleAlign(object sender, EventArgs e)
        {
            // Centers one shape on the slide, or lines up several shapes on a common center point.
            Selection slt = app.ActiveWindow.Selection;
            if (slt.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中至少两个图形");
                return;
            }
            ShapeRange sltRange = slt.ShapeRange;
            // Selected group members replace the top-level range, so they are aligned inside their
            // group.
            if (slt.HasChildShapeRange)
            {
                sltRange = slt.ChildShapeRange;
            }
            // A single shape is centered on the slide using the PageSetup size. Example: for a
            // 960×540 slide and a 100×50 shape, Top = 270-25 = 245 and Left = 480-50 = 430.
            if (sltRange.Count == 1)
            {
                float sldWidth = app.ActivePresentation.PageSetup.SlideWidth;
                float sldHeight = app.ActivePresentation.PageSetup.SlideHeight;
                sltRange[1].Top = sldHeight / 2f - sltRange[1].Height / 2f;
                sltRange[1].Left = sldWidth / 2f - sltRange[1].Width / 2f;
            }
            else
            {
                // msoFalse aligns the shapes relative to each other, not to the slide. The first
                // call gives them a shared horizontal center and the second a shared vertical
                // middle, so together they stack all centers on one point.
                sltRange.Align(Microsoft.Office.Core.MsoAlignCmd.msoAlignCenters, Microsoft.Office.Core.MsoTriState.msoFalse);
                sltRange.Align(Microsoft.Office.Core.MsoAlignCmd.msoAlignMiddles, Microsoft.Office.Core.MsoTriState.msoFalse);
            }
        }

        #endregion

        #region 形状依次对齐

        //横向形状依次对齐  
        private void HfollowAlign(object sender, EventArgs e)
        {
            // Chains items left to right so each one's left edge touches the previous one's right
            // edge. Holding Ctrl changes only Left; otherwise the vertical position is adjusted as
            // well.
            Selection slt = app.ActiveWindow.Selection;
            if (slt.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange sltRange = slt.ShapeRange;
                if (slt.HasChildShapeRange)
                {
                    sltRange = slt.ChildShapeRange;
                }
                // One selected shape is accepted only if it is a group, whose members are then
                // chained in GroupItems order.
                if (sltRange.Count == 1)
                {
                    if (sltRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        // With Ctrl held, each member keeps its vertical position.
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            // The outer loop repeats the whole chain pass once per member; each
                            // pass recomputes every member from the one before it.
                            for (int i = 1; i <= sltRange[1].GroupItems.Count; i++)
                            {
                                for (int j = 2; j <= sltRange[1].GroupItems.Count; j++)
                                {
                                    // The right edge of member j-1 becomes member j's left edge.
                                    // Example: member 1 at Left 50 with Width 100 and member 2
                                    // with Width 40 put member 2 at 150 and member 3 at 190.
                                    sltRange[1].GroupItems[j].Left = sltRange[1].GroupItems[j - 1].Left + sltRange[1].GroupItems[j - 1].Width;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= sltRange[1].GroupItems.Count; i++)
                            {
                                for (int j = 2; j <= sltRange[1].GroupItems.Count; j++)
                                {
                                    // Without Ctrl, member j also takes member j-1's Top, so the
                                    // chain is top-aligned.
                                    sltRange[1].GroupItems[j].Top = sltRange[1].GroupItems[j - 1].Top;
                                    sltRange[1].GroupItems[j].Left = sltRange[1].GroupItems[j - 1].Left + sltRange[1].GroupItems[j - 1].Width;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请至少选择两个形状");
                        return;
                    }
                }
                else
                {
                    // Several shapes or selected group members get one forward pass in ShapeRange
                    // order, with each shape placed from the already-moved shape before it.
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        for (int i = 2; i <= sltRange.Count; i++)
                        {
                            sltRange[i].Left = sltRange[i - 1].Left + sltRange[i - 1].Width;
                        }
                    }
                    else
                    {
                        for (int i = 2; i <= sltRange.Count; i++)
                        {
                            sltRange[i].Left = sltRange[i - 1].Left + sltRange[i - 1].Width;
                            sltRange[i].Top = sltRange[i - 1].Top;
                        }
                    }

                }
            }
            else if (slt.Type == PpSelectionType.ppSelectionSlides)
            {
                // With slides selected, every shape on each selected slide is chained in that
                // slide's Shapes order. Slides with fewer than two shapes are left unchanged.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    foreach (Slide sld in slt.SlideRange)
                    {
                        if (sld.Shapes.Count > 1)
                        {
                            for (int i = 2; i <= sld.Shapes.Count; i++)
                            {
                                // With Ctrl held, only Left changes, so shapes keep their heights
                                // on the slide.
                                sld.Shapes[i].Left = sld.Shapes[i - 1].Left + sld.Shapes[i - 1].Width;
                            }
                        }
                    }
                }
                else
                {
                    foreach (Slide sld in slt.SlideRange)
                    {
                        if (sld.Shapes.Count > 1)
                        {
                            for (int i = 2; i <= sld.Shapes.Count; i++)
                            {
                                // Without Ctrl, vertical centers are matched rather than tops: Top
                                // = previous Top + previous Height/2 - own Height/2. Example:
                                // previous Top 100 with Height 60 and own Height 20 give Top 120.
                                sld.Shapes[i].Top = sld.Shapes[i - 1].Top + sld.Shapes[i - 1].Height / 2f - sld.Shapes[i].Height / 2f;
                                sld.Shapes[i].Left = sld.Shapes[i - 1].Left + sld.Shapes[i - 1].Width;
                            }
                        }
                    }
                }
            }
            else
            {
                // Other selection types, such as text or no selection, only get a prompt.
                MessageBox.Show("请至少选择两个形状或幻灯片");
            }
        }

        //纵向形状依次对齐
        private void VfollowAlign(object sender, EventArgs e)
        {
            // Vertical counterpart that stacks each item directly below the previous one (Top =
            // previous Top + previous Height). Without Ctrl, Left is also copied for shapes, and
            // for slide shapes horizontal centers are matched.
            Selection slt = app.ActiveWindow.Selection;
            if (slt.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange sltRange = slt.ShapeRange;
                if (slt.HasChildShapeRange)
                {
                    sltRange = slt.ChildShapeRange;
                }
                if (sltRange.Count == 1)
                {
                    if (sltRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            // Repeated chain passes, as in HfollowAlign; Ctrl keeps each member's
                            // Left.
                            for (int i = 1; i <= sltRange[1].GroupItems.Count; i++)
                            {
                                for (int j = 2; j <= sltRange[1].GroupItems.Count; j++)
                                {
                                    sltRange[1].GroupItems[j].Top = sltRange[1].GroupItems[j - 1].Top + sltRange[1].GroupItems[j - 1].Height;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= sltRange[1].GroupItems.Count; i++)
                            {
                                for (int j = 2; j <= sltRange[1].GroupItems.Count; j++)
                                {
                                    // Example: member 1 at Top 40 with Height 30 moves member 2 to
                                    // Top 70. Without Ctrl, member 2 also takes member 1's Left,
                                    // so the column is left-aligned.
                                    sltRange[1].GroupItems[j].Top = sltRange[1].GroupItems[j - 1].Top + sltRange[1].GroupItems[j - 1].Height;
                                    sltRange[1].GroupItems[j].Left = sltRange[1].GroupItems[j - 1].Left;
                                }

                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请至少选择两个形状");
                        return;
                    }
                }
                else
                {
                    // With Ctrl held, each shape keeps its Left and only Top follows the previous
                    // shape's bottom edge.
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        for (int i = 2; i <= sltRange.Count; i++)
                        {
                            sltRange[i].Top = sltRange[i - 1].Top + sltRange[i - 1].Height;
                        }
                    }
                    else
                    {
                        for (int i = 2; i <= sltRange.Count; i++)
                        {
                            sltRange[i].Top = sltRange[i - 1].Top + sltRange[i - 1].Height;
                            sltRange[i].Left = sltRange[i - 1].Left;
                        }

                    }


                }
            }
            else if (slt.Type == PpSelectionType.ppSelectionSlides)
            {

                // With slides selected, this acts on all shapes of every selected slide, skipping
                // slides with fewer than two shapes.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    foreach (Slide sld in slt.SlideRange)
                    {
                        if (sld.Shapes.Count > 1)
                        {
                            for (int i = 2; i <= sld.Shapes.Count; i++)
                            {
                                sld.Shapes[i].Top = sld.Shapes[i - 1].Top + sld.Shapes[i - 1].Height;
                            }
                        }
                    }
                }
                else
                {
                    foreach (Slide sld in slt.SlideRange)
                    {
                        if (sld.Shapes.Count > 1)
                        {
                            for (int i = 2; i <= sld.Shapes.Count; i++)
                            {
                                sld.Shapes[i].Top = sld.Shapes[i - 1].Top + sld.Shapes[i - 1].Height;
                                // Centers horizontally on the previous shape: Left = previous Left
                                // + previous Width/2 - own Width/2. Example: previous Left 200
                                // with Width 100 and own Width 40 give 230.
                                sld.Shapes[i].Left = sld.Shapes[i - 1].Left + sld.Shapes[i - 1].Width / 2f - sld.Shapes[i].Width / 2f;
                            }
                        }
                    }
                }
            }
            else
            {
                // Other selection types only get a prompt.
                MessageBox.Show("请至少选择两个形状或幻灯片");
            }

        }

        #endregion

        #region 辅助线等分

        //保存参考线参数
        private void SaveGuidesNum(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key (character 13) commits the value; other keys reach the text box
            // as usual.
            if (e.KeyChar == Convert.ToChar(13))
            {
                try
                {
                    // int.Parse throws on empty, non-numeric or out-of-range text, and that or a
                    // failing Save lands in the catch. Any integer that parses is stored as it is.
                    Settings.Default.guidesNum = int.Parse(textBoxPlus4.Text.Trim());
                    Settings.Default.Save();
                }
                catch
                {
                    MessageBox.Show("发生错误，可能是数值有误或配置文件无法保存");
                }
                // Set whether or not saving worked, so this handler consumes the Enter keypress
                // and the text box does not process it further.
                e.Handled = true;
            }
        }

        //按参数等分参考线
        private void GuidesHalve(object sender, EventArgs e)
        {
            int n;
            try
            {
                // Reads the count from the same text box that SaveGuidesNum stores, not from
                // Settings.
                n = int.Parse(textBoxPlus4.Text.Trim());
            }
            catch
            {
                MessageBox.Show("请输入大于1的正整数");
                return;
            }
            // n is the number of equal parts, so n-1 guides sit at the inner division points.
            if (n > 1)
            {
                // Guide display is switched on first so the added or removed guides are visible.
                if (app.DisplayGuides == Microsoft.Office.Core.MsoTriState.msoFalse)
                {
                    app.DisplayGuides = Microsoft.Office.Core.MsoTriState.msoTrue;
                }

                // Takes the current slide from the active view; its CustomLayout guides are used
                // when Ctrl is held.
                Slide curSld = app.ActiveWindow.View.Slide;
                Guides gds;
                List<float> gdPos = new List<float>();
                // Modifier table: Ctrl+Shift gives horizontal guides on the slide's layout, Shift
                // horizontal guides on the presentation, Ctrl vertical guides on the layout, and
                // no key vertical guides on the presentation. Ctrl+Shift must be tested first
                // because the single-key tests would also match it.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    float HT = app.ActivePresentation.PageSetup.SlideHeight;
                    gds = curSld.CustomLayout.Guides;
                    gdPos.Clear();
                    for (int i = 1; i < n; i++)
                    {
                        // Division points come from the slide height. Example: height 540 with n =
                        // 3 gives 180 and 360.
                        gdPos.Add(HT / n * i);
                    }
                    // Existing guides of the same orientation at a computed position are deleted
                    // and dropped from the list. Clicking again with the same n therefore removes
                    // the guides it added, so the button works as a toggle.
                    if (gds.Count > 0)
                    {
                        // Guides are indexed from 1. Walking from Count down keeps the lower
                        // indices valid after each Delete.
                        for (int g = gds.Count; g > 0; g--)
                        {
                            // The match uses exact float equality through List.Contains, so a
                            // guide that sits even slightly off a division point is kept and a new
                            // guide is added beside it.
                            if (gds[g].Orientation == PpGuideOrientation.ppHorizontalGuide && gdPos.Contains(gds[g].Position))
                            {
                                gdPos.Remove(gds[g].Position);
                                gds[g].Delete();
                            }
                        }
                    }
                    // Only positions without a matching guide remain here, and each one becomes a
                    // new guide.
                    if (gdPos.Count > 0)
                    {
                        for (int i = 0; i < gdPos.Count; i++)
                        {
                            gds.Add(PpGuideOrientation.ppHorizontalGuide, gdPos[i]);
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Same steps as the Ctrl+Shift branch, but on the presentation-wide guides.
                    float HT = app.ActivePresentation.PageSetup.SlideHeight;
                    gds = app.ActivePresentation.Guides;
                    gdPos.Clear();
                    for (int i = 1; i < n; i++)
                    {
                        gdPos.Add(HT / n * i);
                    }
                    if (gds.Count > 0)
                    {
                        for (int g = gds.Count; g > 0; g--)
                        {
                            if (gds[g].Orientation == PpGuideOrientation.ppHorizontalGuide && gdPos.Contains(gds[g].Position))
                            {
                                gdPos.Remove(gds[g].Position);
                                gds[g].Delete();
                            }
                        }
                    }
                    if (gdPos.Count > 0)
                    {
                        for (int i = 0; i < gdPos.Count; i++)
                        {
                            gds.Add(PpGuideOrientation.ppHorizontalGuide, gdPos[i]);
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Vertical guides come from the slide width. Example: width 960 with n = 4
                    // gives 240, 480 and 720.
                    float WT = app.ActivePresentation.PageSetup.SlideWidth;
                    gds = curSld.CustomLayout.Guides;
                    gdPos.Clear();
                    for (int i = 1; i < n; i++)
                    {
                        gdPos.Add(WT / n * i);
                    }
                    if (gds.Count > 0)
                    {
                        for (int g = gds.Count; g > 0; g--)
                        {
                            if (gds[g].Orientation == PpGuideOrientation.ppVerticalGuide && gdPos.Contains(gds[g].Position))
                            {
                                gdPos.Remove(gds[g].Position);
                                gds[g].Delete();
                            }
                        }
                    }
                    if (gdPos.Count > 0)
                    {
                        for (int i = 0; i < gdPos.Count; i++)
                        {
                            gds.Add(PpGuideOrientation.ppVerticalGuide, gdPos[i]);
                        }
                    }
                }
                else
                {
                    // Default: vertical guides on the presentation.
                    float WT = app.ActivePresentation.PageSetup.SlideWidth;
                    gds = app.ActivePresentation.Guides;
                    gdPos.Clear();
                    for (int i = 1; i < n; i++)
                    {
                        gdPos.Add(WT / n * i);
                    }
                    if (gds.Count > 0)
                    {
                        for (int g = gds.Count; g > 0; g--)
                        {
                            if (gds[g].Orientation == PpGuideOrientation.ppVerticalGuide && gdPos.Contains(gds[g].Position))
                            {
                                gdPos.Remove(gds[g].Position);
                                gds[g].Delete();
                            }
                        }
                    }
                    if (gdPos.Count > 0)
                    {
                        for (int i = 0; i < gdPos.Count; i++)
                        {
                            gds.Add(PpGuideOrientation.ppVerticalGuide, gdPos[i]);
                        }
                    }

                }

            }
            else
            {
                // Zero, negative numbers and 1 are refused with the same prompt as unparsable
                // text.
                MessageBox.Show("请输入大于1的正整数");
                return;
            }
        }

        //删除参考线
        private void DelGuides(object sender, EventArgs e)
        {
            // With shapes selected, toggles guides on their edges or centers. With any other
            // selection, removes every guide in the chosen collection.
            Selection slt = app.ActiveWindow.Selection;
            // Guide display is switched on first so the result is visible.
            if (app.DisplayGuides == Microsoft.Office.Core.MsoTriState.msoFalse)
            {
                app.DisplayGuides = Microsoft.Office.Core.MsoTriState.msoTrue;
            }
            Guides gds;
            if (slt.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange sltRange = slt.ShapeRange;
                if (slt.HasChildShapeRange)
                {
                    sltRange = slt.ChildShapeRange;
                }
                // Pending positions: HT holds y values for horizontal guides, WT holds x values
                // for vertical guides.
                List<float> gdPosHT = new List<float>();
                List<float> gdPosWT = new List<float>();
                // Ctrl targets the current slide's layout guides; otherwise the presentation's
                // guides are used.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    gds = app.ActiveWindow.View.Slide.CustomLayout.Guides;
                }
                else
                {
                    gds = app.ActivePresentation.Guides;
                }
                // Shift gives one center line per shape in each direction. Example: a shape at
                // Left 100 with Width 200 and Top 50 with Height 80 gives x 200 and y 90.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    for (int i = 1; i <= sltRange.Count; i++)
                    {
                        gdPosHT.Add(sltRange[i].Top + sltRange[i].Height / 2f);
                        gdPosWT.Add(sltRange[i].Left + sltRange[i].Width / 2f);
                    }
                }
                else
                {
                    // Default: four edge lines per shape. The same example gives x 100 and 300,
                    // and y 50 and 130.
                    for (int i = 1; i <= sltRange.Count; i++)
                    {
                        gdPosHT.Add(sltRange[i].Top);
                        gdPosHT.Add(sltRange[i].Top + sltRange[i].Height);
                        gdPosWT.Add(sltRange[i].Left);
                        gdPosWT.Add(sltRange[i].Left + sltRange[i].Width);
                    }
                }
                // Exact duplicates, such as shared edges of touching shapes, are merged so each
                // yields only one guide.
                gdPosHT = gdPosHT.Distinct().ToList();
                gdPosWT = gdPosWT.Distinct().ToList();
                if (gds.Count > 0)
                {
                    // Walks the guides from the last index down so Delete doesn't shift indices
                    // still to be visited.
                    for (int g = gds.Count; g > 0; g--)
                    {
                        if (gds[g].Orientation == PpGuideOrientation.ppHorizontalGuide)
                        {
                            for (int i = gdPosHT.Count - 1; i >= 0; i--)
                            {
                                // A guide within 1 point of a pending position counts as a match.
                                // The guide is deleted and that position is not added again, so a
                                // second press clears the guides the first press added.
                                if (Math.Abs(gds[g].Position - gdPosHT[i]) < 1)
                                {
                                    gdPosHT.RemoveAt(i);
                                    gds[g].Delete();
                                    // Stops after the first match, so one guide consumes only one
                                    // pending position.
                                    break;
                                }
                            }
                        }
                        else if (gds[g].Orientation == PpGuideOrientation.ppVerticalGuide)
                        {
                            for (int i = gdPosWT.Count - 1; i >= 0; i--)
                            {
                                if (Math.Abs(gds[g].Position - gdPosWT[i]) < 1)
                                {
                                    gdPosWT.RemoveAt(i);
                                    gds[g].Delete();
                                    break;
                                }
                            }
                        }

                    }
                }
                // The remaining positions had no nearby guide and are added as new guides.
                if (gdPosHT.Count > 0)
                {
                    for (int i = 0; i < gdPosHT.Count; i++)
                    {
                        gds.Add(PpGuideOrientation.ppHorizontalGuide, gdPosHT[i]);
                    }
                }
                if (gdPosWT.Count > 0)
                {
                    for (int i = 0; i < gdPosWT.Count; i++)
                    {
                        gds.Add(PpGuideOrientation.ppVerticalGuide, gdPosWT[i]);
                    }
                }
            }
            else
            {
                // Non-shape selection: Ctrl picks the layout guides, otherwise the presentation
                // guides are used.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    gds = app.ActiveWindow.View.Slide.CustomLayout.Guides;
                }
                else
                {
                    gds = app.ActivePresentation.Guides;
                }
                if (gds.Count > 0)
                {
                    // Deletes from the highest index down so each index is still valid when it is
                    // reached.
                    for (int g = gds.Count; g > 0; g--)
                    {
                        gds[g].Delete();
                    }
                }
            }
        }

        #endregion

    }
}
