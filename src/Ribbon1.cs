/*
 * Handles ribbon clicks for the add-in. Most handlers construct an object and call its Show
 * method, and one toggles a docked task pane that is created on first use and kept in PPane.
 * AlignGroup reads the active window's selection, picks an alignment edge from the modifier keys
 * held, and moves a single selected shape against the slide. For several shapes it sorts them
 * along one axis and splits the sorted run into groups wherever neighbours leave a gap. It then
 * rebuilds the selection group by group so each group is aligned on its own, and finally selects
 * all the shapes again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using static OneKeyToolsPlus.PlusPane;
using Microsoft.Office.Core;
namespace OneKeyToolsPlus
{
    public partial class Ribbon1
    {
        //形文规整
        private void ReNewShow(object sender, RibbonControlEventArgs e)
        {
            // Each click constructs a fresh ReNew and calls Show on it. No reference is kept in
            // Ribbon1, so later clicks neither reuse nor reach earlier instances.
            ReNew reNew = new ReNew();
            reNew.Show();
        }

        //项目符号
        private void BulletRSShow(object sender, RibbonControlEventArgs e)
        {
            // As in ReNewShow, every click makes a new BulletRS, and nothing here holds on to it
            // after Show.
            BulletRS bulletRS = new BulletRS();
            bulletRS.Show();
        }

        /// <summary>
        /// The task pane, made by the first click of ShowPane. PlusPane docks and sizes it.
        /// </summary>
        internal Microsoft.Office.Tools.CustomTaskPane PPane;

        /// <summary>
        /// Shows the task pane, or hides it while it is shown. The first click makes it, docked
        /// where PPanelLocation says (0 left, 1 right, 2 top, 3 bottom) at the saved width or height.
        /// </summary>
        private void ShowPane(object sender, RibbonControlEventArgs e)
        {
            // The pane is built only while PPane is null. Later clicks skip this block and only
            // flip visibility, so the dock and size settings are read on the first click alone,
            // and nothing in this method sets PPane back to null.
            if (PPane == null)
            {
                // CustomTaskPanes.Add places a new PlusPane control in the add-in's pane
                // collection under the given title. A newly added pane starts hidden, so the
                // toggle at the end of this method shows it on the first click.
                PPane = Globals.ThisAddIn.CustomTaskPanes.Add(new PlusPane(), "Plus");
                // A setting of 0 docks left and applies ppWidth, and 2 or 3 dock top or bottom and
                // apply ppHeight. A setting of 1, or any other value, falls to default and docks
                // right with ppWidth. Side docks get a width and top or bottom docks get a height,
                // because the docked edge fixes the other dimension.
                switch (Properties.Settings.Default.PPanelLocation)
                {
                    case 0:
                        PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionLeft;
                        PPane.Width = Properties.Settings.Default.ppWidth;
                        break;
                    case 2:
                        PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
                        PPane.Height = Properties.Settings.Default.ppHeight;
                        break;
                    case 3:
                        PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionBottom;
                        PPane.Height = Properties.Settings.Default.ppHeight;
                        break;
                    default:
                        PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
                        PPane.Width = Properties.Settings.Default.ppWidth;
                        break;
                }
            }
            // Inverting Visible lets the same button both open and close the pane. If the user
            // closed the pane with its own close control, Visible is already false, so the next
            // click shows it again.
            PPane.Visible = !PPane.Visible;
        }

        /// <summary>
        /// Opens the random show dialog; button1 stays disabled until the dialog closes.
        /// </summary>
        private void Button1_Click(object sender, RibbonControlEventArgs e)
        {
            // A new RandShow is made on each click. button1 is turned off right after Show is
            // called, and this handler never turns it back on.
            RandShow randShow = new RandShow();
            randShow.Show();
            button1.Enabled = false;
        }

        /// <summary>
        /// Opens the gradient stop editor. It is not modal, so shapes can be picked while it is open.
        /// </summary>
        private void GradientAreasShow(object sender, RibbonControlEventArgs e)
        {
            // As with the other openers, Ribbon1 stores no reference to this instance.
            GradientAreas gradientAreas = new GradientAreas();
            gradientAreas.Show();
        }

        /// <summary>
        /// Constructs a new Desensitization on each click and shows it without keeping a reference.
        /// </summary>
        private void DesensitizationShow(object sender, RibbonControlEventArgs e)
        {
            new Desensitization().Show();
        }

        /// <summary>
        /// Constructs a new RectangleGroup on each click and shows it without keeping a reference.
        /// </summary>
        private void RectangleGroupShow(object sender, RibbonControlEventArgs e)
        {
            new RectangleGroup().Show();
        }

        /// <summary>
        /// Aligns the selected shapes, with the edge chosen by the modifier keys held: Ctrl+Alt
        /// bottoms, Ctrl+Shift tops, Ctrl lefts, Alt rights, Shift middles, and no key centers. A
        /// single shape is placed against the slide instead. Two shapes are aligned together. Three
        /// or more are split at gaps into rows or columns, and each part is aligned separately.
        /// Afterwards every sorted shape is left selected.
        /// </summary>
        private void AlignGroup(object sender, RibbonControlEventArgs e)
        {
            // The selection is read once. Every later step re-reads ShapeRange or ChildShapeRange
            // from this same Selection object after changing what is selected.
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            // Only a shape selection is handled. Any other selection type falls through to the
            // message box at the end and leaves the slide unchanged.
            if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
                bool isChild = false;
                // When members inside a group are picked, ChildShapeRange holds them and
                // ShapeRange would give the enclosing group. isChild makes every re-read of the
                // selection below use ChildShapeRange again.
                if (selection.HasChildShapeRange)
                {
                    shapeRange = selection.ChildShapeRange;
                    isChild = true;
                }
                // list holds the shapes sorted by their sort key. breaks holds the indices in list
                // where a new row or column starts.
                List<Shapex> list = new List<Shapex>();
                List<int> breaks = new List<int>();
                // The branches are tested in this order, so combined keys win over single ones.
                // Ctrl+Alt+Shift takes this first branch, Ctrl+Shift is caught before plain Ctrl,
                // and Alt+Shift without Ctrl reaches the Alt branch rather than the Shift one.
                // ModifierKeys is read again at each test and reports the keys held while the
                // handler runs.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    // A lone shape has nothing to align with, so it is moved to the slide's bottom
                    // edge, and only its Top changes. For a slide height of 540 and a shape height
                    // of 100, Top becomes 440.
                    if (shapeRange.Count == 1)
                    {
                        shapeRange[1].Top = app.ActivePresentation.PageSetup.SlideHeight - shapeRange[1].Height;
                    }
                    else
                    {
                        int i;
                        // The COM shape range is 1-based, while list and breaks below are 0-based.
                        for (i = 1; i <= shapeRange.Count; i++)
                        {
                            // Each Shapex pairs a shape with its sort key. Here the key is Top,
                            // read once at this point. The gap tests below also read Top live from
                            // the shape, which gives the same value because nothing has moved yet.
                            Shapex shapex = new Shapex();
                            shapex.shape = shapeRange[i];
                            shapex.x = shapeRange[i].Top;
                            list.Add(shapex);
                        }
                        // LINQ orderby is a stable sort, so shapes with equal Top keep their order
                        // from the shape range. After sorting, list[0] is the highest shape on the
                        // slide.
                        list = (from a in list orderby a.x select a).ToList();
                        // With exactly two shapes no gap test runs. Break 1 is added
                        // unconditionally, and the two-shape case below then aligns both shapes
                        // together however far apart they are.
                        if (list.Count == 2)
                        {
                            breaks.Add(1);
                        }
                        else
                        {
                            // With three or more shapes, each inner index i is tested against both
                            // neighbours, so every adjacent pair from (0,1) to (Count-2, Count-1)
                            // is tested at least once. Breaks are added in rising order, because i
                            // is added before i+1 and i only grows. The group walk below depends
                            // on that order.
                            if (list.Count > 2)
                            {
                                for (i = 1; i < list.Count - 1; i++)
                                {
                                    // larger and smaller are the max and min of two values. The
                                    // first is the change in bottom edge from shape i-1 to shape
                                    // i. The second is the next shape's Top minus its own Height
                                    // minus shape i's bottom. With tops 0, 60 and 120 and heights
                                    // of 50 at i = 1, the two values are 60 and 120 - 50 - 110 =
                                    // -40, so larger is 60 and smaller is -40.
                                    float larger = Math.Max(list[i].x + list[i].shape.Height - list[i - 1].x - list[i - 1].shape.Height, list[i + 1].x - list[i + 1].shape.Height - list[i].x - list[i].shape.Height);
                                    float smaller = Math.Min(list[i].x + list[i].shape.Height - list[i - 1].x - list[i - 1].shape.Height, list[i + 1].x - list[i + 1].shape.Height - list[i].x - list[i].shape.Height);
                                    // Gap test: shape i may start at most 1 point above the bottom
                                    // of shape i-1. If shape i-1 has Top 0 and Height 50, a shape
                                    // i at Top 49.5 passes (50.5 >= 50). A shape i at Top 45
                                    // overlaps and fails (46 < 50), so no break is made at i.
                                    if (list[i].shape.Top + 1 >= list[i - 1].x + list[i - 1].shape.Height)
                                    {
                                        // The second test compares the horizontal distance between
                                        // the two shapes' centers with larger and smaller. Index i
                                        // becomes the start of a new group only when both this
                                        // test and the gap test pass.
                                        if (Math.Abs(list[i].shape.Left + list[i].shape.Width / 2 - list[i - 1].shape.Left - list[i - 1].shape.Width / 2) <= larger || Math.Abs(list[i].shape.Left + list[i].shape.Width / 2 - list[i - 1].shape.Left - list[i - 1].shape.Width / 2) >= smaller)
                                        {
                                            // The same pair is tested as (i, i+1) in one pass and
                                            // as (i-1, i) in the next, so this check keeps breaks
                                            // free of duplicates.
                                            if (!breaks.Contains(i))
                                            {
                                                breaks.Add(i);
                                            }
                                        }
                                    }
                                    // The same two tests are applied to the pair (i, i+1), and a
                                    // pass marks i+1 as a group start. This test is the only place
                                    // where the last index can become a break, when i = Count-2.
                                    if (list[i + 1].shape.Top + 1 >= list[i].x + list[i].shape.Height)
                                    {
                                        if (Math.Abs(list[i + 1].shape.Left + list[i + 1].shape.Width / 2 - list[i].shape.Left - list[i].shape.Width / 2) <= larger || Math.Abs(list[i + 1].shape.Left + list[i + 1].shape.Width / 2 - list[i].shape.Left - list[i].shape.Width / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i + 1))
                                            {
                                                breaks.Add(i + 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // breakIndex is the position in breaks of the break that starts the group
                        // being built.
                        int breakIndex = 0;
                        // Clearing the selection lets the Select calls below build each group from
                        // nothing. Select with msoFalse adds a shape to the current selection,
                        // while msoTrue replaces the selection with that one shape.
                        selection.Unselect();
                        // When no gaps were found, all shapes form one group. They are added to
                        // the selection one at a time, and on the last one the selection is read
                        // back and aligned as a whole.
                        if (breaks.Count == 0)
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i != list.Count - 1)
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                    // The range has to be read back from the selection, because
                                    // shapeRange still holds the range captured before Unselect.
                                    if (isChild)
                                    {
                                        shapeRange = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        shapeRange = selection.ShapeRange;
                                    }
                                    if (shapeRange.Count > 1)
                                    {
                                        // Passing msoFalse as the second argument aligns the
                                        // shapes relative to one another rather than to the slide.
                                        shapeRange.Align(MsoAlignCmd.msoAlignBottoms, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (breaks.Count == 1 && list.Count == 2)
                        {
                            // In the two-shape case both shapes are added and aligned in one call,
                            // so the break at 1 never splits them.
                            list[0].shape.Select(MsoTriState.msoFalse);
                            list[1].shape.Select(MsoTriState.msoFalse);
                            if (isChild)
                            {
                                shapeRange = selection.ChildShapeRange;
                            }
                            else
                            {
                                shapeRange = selection.ShapeRange;
                            }
                            shapeRange.Align(MsoAlignCmd.msoAlignBottoms, MsoTriState.msoFalse);
                        }
                        else
                        {
                            // This walks the groups in order. For example, with 6 shapes and breaks
                            // = {2, 4}, the groups are {0,1}, {2,3} and {4,5}. Each group is
                            // aligned when the next group's first shape is reached, and the last
                            // group is aligned at the final index.
                            for (i = 0; i < list.Count; i++)
                            {
                                // An index below breaks[breakIndex] can only occur while breakIndex
                                // is still 0. Those shapes form the first group.
                                if (i >= breaks[breakIndex])
                                {
                                    // Trace for 4 shapes with breaks {1, 3}. Index 0 is added. At
                                    // 1, the one-shape group is left as it is and shape 1 replaces
                                    // the selection. At 2 the shape is added and breakIndex moves
                                    // to 1. At 3, shapes 1 and 2 are aligned and shape 3 is
                                    // selected alone. Shape 3 is last and alone, so it is never
                                    // aligned.
                                    if (i == breaks[breakIndex])
                                    {
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        // The first group can be a single shape, for example when
                                        // breaks starts with 1. The guard leaves such a shape
                                        // unmoved.
                                        if (shapeRange.Count > 1)
                                        {
                                            shapeRange.Align(MsoAlignCmd.msoAlignBottoms, MsoTriState.msoFalse);
                                        }
                                        // Replacing the selection with shape i starts the next
                                        // group, now that the previous group has just been
                                        // aligned.
                                        list[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        // An index past the group's start joins the current group.
                                        // If it is also the last index, the group is aligned here,
                                        // because no later break will reach it.
                                        list[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        if (i == list.Count - 1 && shapeRange.Count > 1)
                                        {
                                            shapeRange.Align(MsoAlignCmd.msoAlignBottoms, MsoTriState.msoFalse);
                                        }
                                    }
                                    // breakIndex advances only when the next index reaches the
                                    // next break, and it never passes the last entry of breaks.
                                    // This keeps breaks[breakIndex + 1] in range.
                                    if (i != list.Count - 1 && breakIndex != breaks.Count - 1 && i + 1 >= breaks[breakIndex + 1])
                                    {
                                        breakIndex++;
                                    }
                                }
                                else
                                {
                                    // Shapes before the first break are only gathered here. They
                                    // are aligned together when the loop reaches breaks[0].
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Ctrl+Shift follows the same steps as the Ctrl+Alt branch but aligns tops. A
                    // lone shape gets Top 0, which puts it on the slide's top edge while its Left
                    // stays as it was.
                    if (shapeRange.Count == 1)
                    {
                        shapeRange[1].Top = 0;
                    }
                    else
                    {
                        int i;
                        for (i = 1; i <= shapeRange.Count; i++)
                        {
                            Shapex shapex = new Shapex();
                            shapex.shape = shapeRange[i];
                            // As in the bottoms branch, the key is Top, so groups are made of
                            // shapes that overlap vertically, one row each.
                            shapex.x = shapeRange[i].Top;
                            list.Add(shapex);
                        }
                        list = (from a in list orderby a.x select a).ToList();
                        if (list.Count == 2)
                        {
                            // For two shapes this forced break again leads to a single Align call
                            // on both shapes.
                            breaks.Add(1);
                        }
                        else
                        {
                            if (list.Count > 2)
                            {
                                for (i = 1; i < list.Count - 1; i++)
                                {
                                    // The same two values as in the bottoms branch, computed from
                                    // bottom edges. With tops 10, 100 and 300 and heights of 40 at
                                    // i = 1, they are 90 and 300 - 40 - 140 = 120, so larger is
                                    // 120 and smaller is 90.
                                    float larger = Math.Max(list[i].x + list[i].shape.Height - list[i - 1].x - list[i - 1].shape.Height, list[i + 1].x - list[i + 1].shape.Height - list[i].x - list[i].shape.Height);
                                    float smaller = Math.Min(list[i].x + list[i].shape.Height - list[i - 1].x - list[i - 1].shape.Height, list[i + 1].x - list[i + 1].shape.Height - list[i].x - list[i].shape.Height);
                                    // A gap of 1 point is tolerated. A shape whose Top is within 1
                                    // point above the previous shape's bottom still counts as
                                    // separate.
                                    if (list[i].shape.Top + 1 >= list[i - 1].x + list[i - 1].shape.Height)
                                    {
                                        if (Math.Abs(list[i].shape.Left + list[i].shape.Width / 2 - list[i - 1].shape.Left - list[i - 1].shape.Width / 2) <= larger || Math.Abs(list[i].shape.Left + list[i].shape.Width / 2 - list[i - 1].shape.Left - list[i - 1].shape.Width / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i))
                                            {
                                                breaks.Add(i);
                                            }
                                        }
                                    }
                                    if (list[i + 1].shape.Top + 1 >= list[i].x + list[i].shape.Height)
                                    {
                                        if (Math.Abs(list[i + 1].shape.Left + list[i + 1].shape.Width / 2 - list[i].shape.Left - list[i].shape.Width / 2) <= larger || Math.Abs(list[i + 1].shape.Left + list[i + 1].shape.Width / 2 - list[i].shape.Left - list[i].shape.Width / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i + 1))
                                            {
                                                breaks.Add(i + 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        int breakIndex = 0;
                        // Unselect here means the only shapes selected from now on are the ones
                        // this branch adds.
                        selection.Unselect();
                        if (breaks.Count == 0)
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i != list.Count - 1)
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChild)
                                    {
                                        shapeRange = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        shapeRange = selection.ShapeRange;
                                    }
                                    if (shapeRange.Count > 1)
                                    {
                                        // With no breaks and three or more shapes, the whole set
                                        // is aligned on tops in one call.
                                        shapeRange.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (breaks.Count == 1 && list.Count == 2)
                        {
                            list[0].shape.Select(MsoTriState.msoFalse);
                            list[1].shape.Select(MsoTriState.msoFalse);
                            if (isChild)
                            {
                                shapeRange = selection.ChildShapeRange;
                            }
                            else
                            {
                                shapeRange = selection.ShapeRange;
                            }
                            // For a two-shape pair there is no Count guard, because both shapes
                            // were just added to the selection.
                            shapeRange.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
                        }
                        else
                        {
                            // Trace for 5 shapes with breaks {2}. Indices 0 and 1 are gathered. At
                            // 2, shapes 0 and 1 are aligned and shape 2 replaces the selection.
                            // breakIndex stays 0 because it is already the last entry. Indices 3
                            // and 4 join, and at 4 the group {2,3,4} is aligned on tops.
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i >= breaks[breakIndex])
                                {
                                    if (i == breaks[breakIndex])
                                    {
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        if (shapeRange.Count > 1)
                                        {
                                            shapeRange.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
                                        }
                                        // Selecting with msoTrue drops the group just aligned from
                                        // the selection, so the next Align only sees the new
                                        // group.
                                        list[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        list[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        // Only the final index aligns the open group here. Earlier
                                        // groups were aligned when the following break was
                                        // reached.
                                        if (i == list.Count - 1 && shapeRange.Count > 1)
                                        {
                                            shapeRange.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
                                        }
                                    }
                                    if (i != list.Count - 1 && breakIndex != breaks.Count - 1 && i + 1 >= breaks[breakIndex + 1])
                                    {
                                        breakIndex++;
                                    }
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Ctrl alone: shapes are sorted by Left and grouped into columns. A lone shape
                    // is moved to Left 0 while its Top stays as it was.
                    if (shapeRange.Count == 1)
                    {
                        shapeRange[1].Left = 0;
                    }
                    else
                    {
                        int i;
                        for (i = 1; i <= shapeRange.Count; i++)
                        {
                            Shapex shapex = new Shapex();
                            shapex.shape = shapeRange[i];
                            // The key is now Left, so after sorting the list runs from the
                            // leftmost shape to the rightmost, and the gap tests work along the
                            // horizontal axis.
                            shapex.x = shapeRange[i].Left;
                            list.Add(shapex);
                        }
                        list = (from a in list orderby a.x select a).ToList();
                        if (list.Count == 2)
                        {
                            breaks.Add(1);
                        }
                        else
                        {
                            if (list.Count > 2)
                            {
                                for (i = 1; i < list.Count - 1; i++)
                                {
                                    // Here both values come from right edges. The first is the
                                    // change in right edge from shape i-1 to shape i. The second
                                    // is the next shape's Left minus its Width minus shape i's
                                    // right edge. With Lefts 0, 100 and 200 and widths of 80 at i
                                    // = 1, they are 100 and 200 - 80 - 180 = -60.
                                    float smaller = Math.Min(list[i].x + list[i].shape.Width - list[i - 1].x - list[i - 1].shape.Width, list[i + 1].x - list[i + 1].shape.Width - list[i].x - list[i].shape.Width);
                                    float larger = Math.Max(list[i].x + list[i].shape.Width - list[i - 1].x - list[i - 1].shape.Width, list[i + 1].x - list[i + 1].shape.Width - list[i].x - list[i].shape.Width);
                                    // Gap test along x: shape i may begin at most 1 point left of
                                    // the right edge of shape i-1. For a right edge at 80, a Left
                                    // of 79.5 passes (80.5 >= 80) and a Left of 70 fails (71 <
                                    // 80).
                                    if (list[i].shape.Left + 1 >= list[i - 1].x + list[i - 1].shape.Width)
                                    {
                                        // In this horizontal case the distance compared is
                                        // vertical, measured between the two shapes' middle lines.
                                        if (Math.Abs(list[i].shape.Top + list[i].shape.Height / 2 - list[i - 1].shape.Top - list[i - 1].shape.Height / 2) <= larger || Math.Abs(list[i].shape.Top + list[i].shape.Height / 2 - list[i - 1].shape.Top - list[i - 1].shape.Height / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i))
                                            {
                                                breaks.Add(i);
                                            }
                                        }
                                    }
                                    // A pass on the right-hand pair marks i+1, so a shape standing
                                    // clear to the right of the others starts its own column.
                                    if (list[i + 1].shape.Left + 1 >= list[i].x + list[i].shape.Width)
                                    {
                                        if (Math.Abs(list[i + 1].shape.Top + list[i + 1].shape.Height / 2 - list[i].shape.Top - list[i].shape.Height / 2) <= larger || Math.Abs(list[i + 1].shape.Top + list[i + 1].shape.Height / 2 - list[i].shape.Top - list[i].shape.Height / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i + 1))
                                            {
                                                breaks.Add(i + 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        int breakIndex = 0;
                        // Clearing the selection first keeps shapes outside this alignment from
                        // joining any group.
                        selection.Unselect();
                        if (breaks.Count == 0)
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i != list.Count - 1)
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChild)
                                    {
                                        shapeRange = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        shapeRange = selection.ShapeRange;
                                    }
                                    if (shapeRange.Count > 1)
                                    {
                                        // When there is a single column, every shape is aligned to
                                        // the left edge together.
                                        shapeRange.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (breaks.Count == 1 && list.Count == 2)
                        {
                            list[0].shape.Select(MsoTriState.msoFalse);
                            list[1].shape.Select(MsoTriState.msoFalse);
                            if (isChild)
                            {
                                shapeRange = selection.ChildShapeRange;
                            }
                            else
                            {
                                shapeRange = selection.ShapeRange;
                            }
                            // Two shapes are left-aligned as one pair, as in the other two-shape
                            // cases.
                            shapeRange.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                        }
                        else
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i >= breaks[breakIndex])
                                {
                                    if (i == breaks[breakIndex])
                                    {
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        if (shapeRange.Count > 1)
                                        {
                                            shapeRange.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                                        }
                                        // Shape i becomes the only selected shape and opens the
                                        // next column.
                                        list[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        list[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        // The final column is aligned here, but only when it holds
                                        // at least two shapes.
                                        if (i == list.Count - 1 && shapeRange.Count > 1)
                                        {
                                            shapeRange.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
                                        }
                                    }
                                    if (i != list.Count - 1 && breakIndex != breaks.Count - 1 && i + 1 >= breaks[breakIndex + 1])
                                    {
                                        breakIndex++;
                                    }
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    // Alt alone puts a lone shape's right edge on the slide's right edge. For a
                    // slide width of 960 and a shape width of 200, Left becomes 760. Several
                    // shapes are handled as in the Ctrl branch but aligned to rights.
                    if (shapeRange.Count == 1)
                    {
                        shapeRange[1].Left = app.ActivePresentation.PageSetup.SlideWidth - shapeRange[1].Width;
                    }
                    else
                    {
                        int i;
                        for (i = 1; i <= shapeRange.Count; i++)
                        {
                            Shapex shapex = new Shapex();
                            shapex.shape = shapeRange[i];
                            // Left stays the sort key even though rights are aligned, so columns
                            // are found left to right exactly as in the lefts branch.
                            shapex.x = shapeRange[i].Left;
                            list.Add(shapex);
                        }
                        list = (from a in list orderby a.x select a).ToList();
                        if (list.Count == 2)
                        {
                            breaks.Add(1);
                        }
                        else
                        {
                            if (list.Count > 2)
                            {
                                for (i = 1; i < list.Count - 1; i++)
                                {
                                    // These values are computed as in the lefts branch, from right
                                    // edges and widths.
                                    float smaller = Math.Min(list[i].x + list[i].shape.Width - list[i - 1].x - list[i - 1].shape.Width, list[i + 1].x - list[i + 1].shape.Width - list[i].x - list[i].shape.Width);
                                    float larger = Math.Max(list[i].x + list[i].shape.Width - list[i - 1].x - list[i - 1].shape.Width, list[i + 1].x - list[i + 1].shape.Width - list[i].x - list[i].shape.Width);
                                    if (list[i].shape.Left + 1 >= list[i - 1].x + list[i - 1].shape.Width)
                                    {
                                        if (Math.Abs(list[i].shape.Top + list[i].shape.Height / 2 - list[i - 1].shape.Top - list[i - 1].shape.Height / 2) <= larger || Math.Abs(list[i].shape.Top + list[i].shape.Height / 2 - list[i - 1].shape.Top - list[i - 1].shape.Height / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i))
                                            {
                                                breaks.Add(i);
                                            }
                                        }
                                    }
                                    if (list[i + 1].shape.Left + 1 >= list[i].x + list[i].shape.Width)
                                    {
                                        if (Math.Abs(list[i + 1].shape.Top + list[i + 1].shape.Height / 2 - list[i].shape.Top - list[i].shape.Height / 2) <= larger || Math.Abs(list[i + 1].shape.Top + list[i + 1].shape.Height / 2 - list[i].shape.Top - list[i].shape.Height / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i + 1))
                                            {
                                                breaks.Add(i + 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        int breakIndex = 0;
                        // The selection is emptied before the right-aligned groups are rebuilt.
                        selection.Unselect();
                        if (breaks.Count == 0)
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i != list.Count - 1)
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChild)
                                    {
                                        shapeRange = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        shapeRange = selection.ShapeRange;
                                    }
                                    if (shapeRange.Count > 1)
                                    {
                                        // A single column of three or more shapes is aligned on
                                        // rights in one call.
                                        shapeRange.Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (breaks.Count == 1 && list.Count == 2)
                        {
                            list[0].shape.Select(MsoTriState.msoFalse);
                            list[1].shape.Select(MsoTriState.msoFalse);
                            if (isChild)
                            {
                                shapeRange = selection.ChildShapeRange;
                            }
                            else
                            {
                                shapeRange = selection.ShapeRange;
                            }
                            // A two-shape selection is aligned on rights as one pair.
                            shapeRange.Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                        }
                        else
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i >= breaks[breakIndex])
                                {
                                    if (i == breaks[breakIndex])
                                    {
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        if (shapeRange.Count > 1)
                                        {
                                            // The column that ends just before index i is aligned
                                            // on rights, if it holds more than one shape.
                                            shapeRange.Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                                        }
                                        list[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        list[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        if (i == list.Count - 1 && shapeRange.Count > 1)
                                        {
                                            shapeRange.Align(MsoAlignCmd.msoAlignRights, MsoTriState.msoFalse);
                                        }
                                    }
                                    // The advance rule is the same as in the other branches, so
                                    // breakIndex + 1 always stays inside breaks.
                                    if (i != list.Count - 1 && breakIndex != breaks.Count - 1 && i + 1 >= breaks[breakIndex + 1])
                                    {
                                        breakIndex++;
                                    }
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Shift alone centers a lone shape vertically: a slide height of 540 and a
                    // shape height of 100 give Top (540 - 100) / 2 = 220. Several shapes are
                    // sorted by Top, and each row is aligned on its middles.
                    if (shapeRange.Count == 1)
                    {
                        shapeRange[1].Top = (app.ActivePresentation.PageSetup.SlideHeight - shapeRange[1].Height) / 2;
                    }
                    else
                    {
                        int i;
                        for (i = 1; i <= shapeRange.Count; i++)
                        {
                            Shapex shapex = new Shapex();
                            shapex.shape = shapeRange[i];
                            // Top is the key, so rows are detected exactly as in the tops and
                            // bottoms branches.
                            shapex.x = shapeRange[i].Top;
                            list.Add(shapex);
                        }
                        list = (from a in list orderby a.x select a).ToList();
                        if (list.Count == 2)
                        {
                            breaks.Add(1);
                        }
                        else
                        {
                            if (list.Count > 2)
                            {
                                for (i = 1; i < list.Count - 1; i++)
                                {
                                    // The values are computed from bottom edges, as in the other
                                    // Top-sorted branches.
                                    float larger = Math.Max(list[i].x + list[i].shape.Height - list[i - 1].x - list[i - 1].shape.Height, list[i + 1].x - list[i + 1].shape.Height - list[i].x - list[i].shape.Height);
                                    float smaller = Math.Min(list[i].x + list[i].shape.Height - list[i - 1].x - list[i - 1].shape.Height, list[i + 1].x - list[i + 1].shape.Height - list[i].x - list[i].shape.Height);
                                    if (list[i].shape.Top + 1 >= list[i - 1].x + list[i - 1].shape.Height)
                                    {
                                        if (Math.Abs(list[i].shape.Left + list[i].shape.Width / 2 - list[i - 1].shape.Left - list[i - 1].shape.Width / 2) <= larger || Math.Abs(list[i].shape.Left + list[i].shape.Width / 2 - list[i - 1].shape.Left - list[i - 1].shape.Width / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i))
                                            {
                                                breaks.Add(i);
                                            }
                                        }
                                    }
                                    if (list[i + 1].shape.Top + 1 >= list[i].x + list[i].shape.Height)
                                    {
                                        if (Math.Abs(list[i + 1].shape.Left + list[i + 1].shape.Width / 2 - list[i].shape.Left - list[i].shape.Width / 2) <= larger || Math.Abs(list[i + 1].shape.Left + list[i + 1].shape.Width / 2 - list[i].shape.Left - list[i].shape.Width / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i + 1))
                                            {
                                                breaks.Add(i + 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        int breakIndex = 0;
                        // The selection is emptied before the rows are rebuilt for middle
                        // alignment.
                        selection.Unselect();
                        if (breaks.Count == 0)
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i != list.Count - 1)
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChild)
                                    {
                                        shapeRange = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        shapeRange = selection.ShapeRange;
                                    }
                                    if (shapeRange.Count > 1)
                                    {
                                        // A single row of three or more shapes is aligned on
                                        // middles in one call.
                                        shapeRange.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (breaks.Count == 1 && list.Count == 2)
                        {
                            list[0].shape.Select(MsoTriState.msoFalse);
                            list[1].shape.Select(MsoTriState.msoFalse);
                            if (isChild)
                            {
                                shapeRange = selection.ChildShapeRange;
                            }
                            else
                            {
                                shapeRange = selection.ShapeRange;
                            }
                            shapeRange.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                        }
                        else
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i >= breaks[breakIndex])
                                {
                                    if (i == breaks[breakIndex])
                                    {
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        if (shapeRange.Count > 1)
                                        {
                                            // The row that ends before index i is aligned on
                                            // middles if it holds more than one shape.
                                            shapeRange.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                                        }
                                        list[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        list[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        // The last row is aligned on middles once its final shape
                                        // has been added.
                                        if (i == list.Count - 1 && shapeRange.Count > 1)
                                        {
                                            shapeRange.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                                        }
                                    }
                                    if (i != list.Count - 1 && breakIndex != breaks.Count - 1 && i + 1 >= breaks[breakIndex + 1])
                                    {
                                        breakIndex++;
                                    }
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no modifier, a lone shape is centered horizontally: a slide width of
                    // 960 and a shape width of 200 give Left 380. Several shapes are sorted by
                    // Left, and each column is aligned on its centers.
                    if (shapeRange.Count == 1)
                    {
                        shapeRange[1].Left = (app.ActivePresentation.PageSetup.SlideWidth - shapeRange[1].Width) / 2;
                    }
                    else
                    {
                        int i;
                        for (i = 1; i <= shapeRange.Count; i++)
                        {
                            Shapex shapex = new Shapex();
                            shapex.shape = shapeRange[i];
                            // Left is the key here, as in the Ctrl and Alt branches.
                            shapex.x = shapeRange[i].Left;
                            list.Add(shapex);
                        }
                        list = (from a in list orderby a.x select a).ToList();
                        if (list.Count == 2)
                        {
                            breaks.Add(1);
                        }
                        else
                        {
                            if (list.Count > 2)
                            {
                                for (i = 1; i < list.Count - 1; i++)
                                {
                                    // The values are computed from right edges and widths, as in
                                    // the other Left-sorted branches.
                                    float smaller = Math.Min(list[i].x + list[i].shape.Width - list[i - 1].x - list[i - 1].shape.Width, list[i + 1].x - list[i + 1].shape.Width - list[i].x - list[i].shape.Width);
                                    float larger = Math.Max(list[i].x + list[i].shape.Width - list[i - 1].x - list[i - 1].shape.Width, list[i + 1].x - list[i + 1].shape.Width - list[i].x - list[i].shape.Width);
                                    if (list[i].shape.Left + 1 >= list[i - 1].x + list[i - 1].shape.Width)
                                    {
                                        if (Math.Abs(list[i].shape.Top + list[i].shape.Height / 2 - list[i - 1].shape.Top - list[i - 1].shape.Height / 2) <= larger || Math.Abs(list[i].shape.Top + list[i].shape.Height / 2 - list[i - 1].shape.Top - list[i - 1].shape.Height / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i))
                                            {
                                                breaks.Add(i);
                                            }
                                        }
                                    }
                                    if (list[i + 1].shape.Left + 1 >= list[i].x + list[i].shape.Width)
                                    {
                                        if (Math.Abs(list[i + 1].shape.Top + list[i + 1].shape.Height / 2 - list[i].shape.Top - list[i].shape.Height / 2) <= larger || Math.Abs(list[i + 1].shape.Top + list[i + 1].shape.Height / 2 - list[i].shape.Top - list[i].shape.Height / 2) >= smaller)
                                        {
                                            if (!breaks.Contains(i + 1))
                                            {
                                                breaks.Add(i + 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        int breakIndex = 0;
                        // The selection is emptied before the columns are rebuilt for center
                        // alignment.
                        selection.Unselect();
                        if (breaks.Count == 0)
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i != list.Count - 1)
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                    if (isChild)
                                    {
                                        shapeRange = selection.ChildShapeRange;
                                    }
                                    else
                                    {
                                        shapeRange = selection.ShapeRange;
                                    }
                                    if (shapeRange.Count > 1)
                                    {
                                        // A single column of three or more shapes is aligned on
                                        // centers in one call.
                                        shapeRange.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                        else if (breaks.Count == 1 && list.Count == 2)
                        {
                            list[0].shape.Select(MsoTriState.msoFalse);
                            list[1].shape.Select(MsoTriState.msoFalse);
                            if (isChild)
                            {
                                shapeRange = selection.ChildShapeRange;
                            }
                            else
                            {
                                shapeRange = selection.ShapeRange;
                            }
                            // Two shapes are centered on each other in one call.
                            shapeRange.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                        }
                        else
                        {
                            for (i = 0; i < list.Count; i++)
                            {
                                if (i >= breaks[breakIndex])
                                {
                                    if (i == breaks[breakIndex])
                                    {
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        if (shapeRange.Count > 1)
                                        {
                                            // The column that ends before index i is aligned on
                                            // centers if it holds more than one shape.
                                            shapeRange.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                                        }
                                        list[i].shape.Select(MsoTriState.msoTrue);
                                    }
                                    else
                                    {
                                        list[i].shape.Select(MsoTriState.msoFalse);
                                        if (isChild)
                                        {
                                            shapeRange = selection.ChildShapeRange;
                                        }
                                        else
                                        {
                                            shapeRange = selection.ShapeRange;
                                        }
                                        if (i == list.Count - 1 && shapeRange.Count > 1)
                                        {
                                            // The last column is aligned on centers once its final
                                            // shape has been added.
                                            shapeRange.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                                        }
                                    }
                                    if (i != list.Count - 1 && breakIndex != breaks.Count - 1 && i + 1 >= breaks[breakIndex + 1])
                                    {
                                        breakIndex++;
                                    }
                                }
                                else
                                {
                                    list[i].shape.Select(MsoTriState.msoFalse);
                                }
                            }
                        }
                    }
                }
                // Adds every sorted shape back to the selection, on top of what the last group
                // left selected, so all the shapes end up selected. In the single-shape cases list
                // is empty, so this loop does nothing and the original selection is kept.
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].shape.Select(MsoTriState.msoFalse);
                }
            }
            else
            {
                // Reached only when the selection is not a shape selection. A message box is shown
                // and nothing on the slide changes.
                System.Windows.Forms.MessageBox.Show("请选中对象");
            }
        }
    }
}
