// Stand-in for PowerPoint's object model: an in-memory presentation with the members the add-in
// calls, each doing to the presentation what PowerPoint does. Collections are 1-based and
// enumerable; the window's Selection is a live view of what is selected.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);

    /// <summary>A list the deck file can add items to (see OfficeStandIn.Deck).</summary>
    public interface IDeckList : IEnumerable
    {
        object AddNew();
    }

    public partial class Application
    {
        private Presentation presentation;
        public Application() { ActiveWindow = new DocumentWindow(this); }
        public Presentation ActivePresentation
        {
            // With no presentation set this stub returns null, unlike PowerPoint, which throws a
            // COMException when no presentation is active.
            get => presentation;
            set { presentation = value; value.Application = this; ActiveWindow.Open(value); }
        }
        /// <summary>
        /// The window exists from construction on, even with no presentation open; PowerPoint's
        /// ActiveWindow throws a COMException when no document window is open.
        /// </summary>
        public DocumentWindow ActiveWindow { get; }
        public MsoTriState DisplayGuides { get; set; } = MsoTriState.msoFalse;
        public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
        internal void OnSelectionChange() { ActiveWindow.SelectionChanging(); WindowSelectionChange?.Invoke(ActiveWindow.Selection); }
    }

    public partial class Presentation
    {
        public Application Application { get; internal set; }
        public PageSetup PageSetup { get; } = new PageSetup();
        public Slides Slides { get; }
        public Guides Guides { get; } = new Guides();
        public Presentation() { Slides = new Slides(this); }
    }

    public partial class PageSetup
    {
        public float SlideWidth { get; set; } = 960;
        public float SlideHeight { get; set; } = 540;
    }

    public partial class DocumentWindow
    {
        private readonly Application app;
        internal readonly List<Shape> selected = new List<Shape>();
        internal readonly List<Slide> selectedSlides = new List<Slide>();
        internal DocumentWindow(Application app) { this.app = app; Selection = new Selection(this); View = new View(this); }
        public Selection Selection { get; }
        public View View { get; }
        internal Slide current;
        internal Presentation Presentation => app.ActivePresentation;

        internal void Open(Presentation p)
        {
            selected.Clear(); selectedSlides.Clear();
            current = p.Slides.Count > 0 ? p.Slides[1] : null;
        }

        /// <summary>Selects a shape, replacing the selection or adding to it, and tells the add-in.</summary>
        internal void SelectShape(Shape s, bool replace)
        {
            if (replace) { selected.Clear(); }
            selectedSlides.Clear();
            if (s.Slide != null) current = s.Slide;
            if (!selected.Contains(s)) selected.Add(s);
            app.OnSelectionChange();
        }

        internal void SelectSlides(IEnumerable<Slide> slides)
        {
            selected.Clear(); selectedSlides.Clear();
            selectedSlides.AddRange(slides);
            if (selectedSlides.Count > 0) current = selectedSlides[0];
            app.OnSelectionChange();
        }

        internal void Clear()
        {
            selected.Clear(); selectedSlides.Clear();
            app.OnSelectionChange();
        }

        /// <summary>Drops shapes that left the presentation (deleted, grouped away) from the selection.</summary>
        internal void Forget(Shape s)
        {
            if (selected.Remove(s)) app.OnSelectionChange();
        }
    }

    public partial class View
    {
        private readonly DocumentWindow window;
        internal View(DocumentWindow window) { this.window = window; }
        /// <summary>The slide being edited (an object member of an embedded interop type reads as dynamic).</summary>
        public dynamic Slide => window.current;
        public void GotoSlide(int Index)
        {
            window.current = window.Presentation.Slides[Index];
            window.Clear();
        }
    }

    public partial class Selection
    {
        private readonly DocumentWindow w;
        internal Selection(DocumentWindow w) { this.w = w; }

        public PpSelectionType Type =>
            w.textSel != null && w.selected.Count == 1 ? PpSelectionType.ppSelectionText :
            w.selected.Count > 0 ? PpSelectionType.ppSelectionShapes
            : w.selectedSlides.Count > 0 ? PpSelectionType.ppSelectionSlides
            : PpSelectionType.ppSelectionNone;

        /// <summary>True when the selected shapes are items picked inside one group.</summary>
        public bool HasChildShapeRange =>
            w.selected.Count > 0 && w.selected[0].ParentGroup != null && w.selected.All(s => s.ParentGroup == w.selected[0].ParentGroup);

        public ShapeRange ChildShapeRange
        {
            get
            {
                // This stub throws InvalidOperationException here, as it does for ShapeRange and
                // SlideRange below, where PowerPoint raises a COMException for the same case.
                if (!HasChildShapeRange) throw new InvalidOperationException("Nothing appropriate is currently selected.");
                return new ShapeRange(w.selected);
            }
        }

        public ShapeRange ShapeRange
        {
            get
            {
                if (w.selected.Count == 0) throw new InvalidOperationException("Nothing appropriate is currently selected.");
                return new ShapeRange(w.selected.Select(s => s.TopShape).Distinct());
            }
        }

        public SlideRange SlideRange
        {
            get
            {
                if (w.selectedSlides.Count > 0) return new SlideRange(w.selectedSlides);
                if (w.current == null) throw new InvalidOperationException("Nothing appropriate is currently selected.");
                return new SlideRange(new[] { w.current });
            }
        }

        public void Unselect() => w.Clear();
    }

    public partial class Slides : IDeckList
    {
        private readonly Presentation pres;
        internal readonly List<Slide> items = new List<Slide>();
        private int nextId = 256;
        internal Slides(Presentation pres) { this.pres = pres; }
        public int Count => items.Count;
        /// <summary>
        /// An index outside 1..Count surfaces as the list's ArgumentOutOfRangeException, where
        /// PowerPoint raises a COMException.
        /// </summary>
        public Slide this[int Index] => items[Index - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        /// <summary>The slides at these 1-based indexes (an int or an array of them), in that order.</summary>
        public SlideRange Range(object Index) =>
            new SlideRange((Index as IEnumerable)?.Cast<object>().Select(i => this[Convert.ToInt32(i)]) ?? new[] { this[Convert.ToInt32(Index)] });
        internal Slide Insert(int index)
        {
            var s = new Slide(pres, nextId++);
            items.Insert(index - 1, s);
            return s;
        }
        object IDeckList.AddNew() => Insert(items.Count + 1);
    }

    public partial class SlideRange : IEnumerable
    {
        internal readonly List<Slide> items;
        internal SlideRange(IEnumerable<Slide> slides) { items = slides.ToList(); }
        public int Count => items.Count;
        public Slide this[object Index] => items[Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public int SlideID => items[0].SlideID;
        /// <summary>Selects these slides, in this order, as a Ctrl+click in the slides list does.</summary>
        public void Select() => items[0].Parent.Application?.ActiveWindow.SelectSlides(items);
    }

    public partial class Slide
    {
        internal Slide(Presentation pres, int id) { Parent = pres; SlideID = id; Shapes = new Shapes(this); Name = "Slide" + id; }
        internal Presentation Parent { get; }
        public int SlideID { get; }
        public string Name { get; set; }
        public int SlideIndex => Parent.Slides.items.IndexOf(this) + 1;
        public Shapes Shapes { get; }
        public CustomLayout CustomLayout { get; } = new CustomLayout();
        public void Select() => Parent.Application?.ActiveWindow.SelectSlides(new[] { this });
    }

    public partial class CustomLayout
    {
        public Guides Guides { get; } = new Guides();
    }

    public partial class Guides : IDeckList
    {
        internal readonly List<Guide> items = new List<Guide>();
        public int Count => items.Count;
        public Guide this[int Index] => items[Index - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public Guide Add(PpGuideOrientation Orientation, float Position)
        {
            var g = new Guide(this) { Orientation = Orientation, Position = Position };
            items.Add(g);
            return g;
        }
        object IDeckList.AddNew() => Add(PpGuideOrientation.ppVerticalGuide, 0);
    }

    public partial class Guide
    {
        private readonly Guides owner;
        internal Guide(Guides owner) { this.owner = owner; }
        public PpGuideOrientation Orientation { get; set; }
        public float Position { get; set; }
        public void Delete() => owner.items.Remove(this);
    }

    /// <summary>The shapes of a slide, or the items of a group, in z-order (back to front).</summary>
    public partial class Shapes : IDeckList
    {
        internal readonly List<Shape> items = new List<Shape>();
        internal Slide slide;
        internal Shape group;
        internal Shapes(Slide slide) { this.slide = slide; }
        internal Shapes(Shape group) { this.group = group; slide = group.Slide; }
        public int Count => items.Count;
        public Shape this[object Index]
        {
            get
            {
                if (Index is string name)
                    return items.FirstOrDefault(s => s.Name == name) ?? throw new ArgumentException("The item '" + name + "' was not found.");
                return items[Convert.ToInt32(Index) - 1];
            }
        }
        public IEnumerator GetEnumerator() => items.GetEnumerator();

        internal Shape Add(Shape s)
        {
            Shapes root = slide.Shapes;
            s.id = root.nextId++;
            s.owner = this;
            if (s.Name == null) s.Name = s.DefaultName() + " " + (s.id - 1);
            items.Add(s);
            return s;
        }
        private int nextId = 2;
        object IDeckList.AddNew() => Add(new Shape());

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height) =>
            Add(new Shape { Type = MsoShapeType.msoAutoShape, AutoShapeType = Type, Left = Left, Top = Top, Width = Width, Height = Height });
    }

    public partial class ShapeRange : IEnumerable
    {
        internal readonly List<Shape> items;
        internal ShapeRange(IEnumerable<Shape> shapes) { items = shapes.ToList(); }
        public int Count => items.Count;
        public Shape this[object Index] => Index is string n ? items.First(s => s.Name == n) : items[Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();

        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            for (int i = 0; i < items.Count; i++) items[i].Select(i == 0 ? Replace : MsoTriState.msoFalse);
        }

        /// <summary>Aligns the shapes to one another's outer edges, or to the slide.</summary>
        public void Align(MsoAlignCmd AlignCmd, MsoTriState RelativeTo)
        {
            if (items.Count == 0) return;
            bool slide = RelativeTo == MsoTriState.msoTrue;
            PageSetup page = items[0].Slide.Parent.PageSetup;
            float left = slide ? 0 : items.Min(s => s.Left), right = slide ? page.SlideWidth : items.Max(s => s.Left + s.Width);
            float top = slide ? 0 : items.Min(s => s.Top), bottom = slide ? page.SlideHeight : items.Max(s => s.Top + s.Height);
            foreach (Shape s in items)
            {
                switch (AlignCmd)
                {
                    case MsoAlignCmd.msoAlignLefts: s.Left = left; break;
                    case MsoAlignCmd.msoAlignCenters: s.Left = (left + right - s.Width) / 2; break;
                    case MsoAlignCmd.msoAlignRights: s.Left = right - s.Width; break;
                    case MsoAlignCmd.msoAlignTops: s.Top = top; break;
                    case MsoAlignCmd.msoAlignMiddles: s.Top = (top + bottom - s.Height) / 2; break;
                    case MsoAlignCmd.msoAlignBottoms: s.Top = bottom - s.Height; break;
                }
            }
        }
    }

    public partial class Shape
    {
        internal Shapes owner;
        private float left, top, width = 100, height = 100;
        private Shapes groupItems;

        internal int id;
        public string Name { get; set; }
        public MsoShapeType Type { get; set; } = MsoShapeType.msoAutoShape;
        public MsoAutoShapeType AutoShapeType { get; set; } = MsoAutoShapeType.msoShapeRectangle;
        public float Rotation { get; set; }

        internal Slide Slide => owner?.slide;
        public Shape ParentGroup => owner?.group;
        internal Shape TopShape => ParentGroup == null ? this : ParentGroup.TopShape;
        internal string DefaultName() => Type == MsoShapeType.msoGroup ? "Group" : Type == MsoShapeType.msoTextBox ? "TextBox" : Type == MsoShapeType.msoPicture ? "Picture" : "Rectangle";

        /// <summary>The items of a group; the deck file adds to it (a shape with items is a group).</summary>
        public Shapes GroupItems
        {
            get
            {
                if (groupItems == null) groupItems = new Shapes(this);
                return groupItems;
            }
        }
        private bool IsGroup => Type == MsoShapeType.msoGroup && groupItems != null && groupItems.Count > 0;

        // A group's frame is the box around its items; moving or sizing it moves or scales them.
        public float Left
        {
            get => IsGroup ? groupItems.items.Min(s => s.Left) : left;
            set { if (IsGroup) { float d = value - Left; foreach (Shape s in groupItems.items) s.Left += d; } else left = value; }
        }
        public float Top
        {
            get => IsGroup ? groupItems.items.Min(s => s.Top) : top;
            set { if (IsGroup) { float d = value - Top; foreach (Shape s in groupItems.items) s.Top += d; } else top = value; }
        }
        public float Width
        {
            get => IsGroup ? groupItems.items.Max(s => s.Left + s.Width) - Left : width;
            set
            {
                if (KeepAspect(value, true)) return;
                if (!IsGroup) { width = value; return; }
                float l = Left, k = value / Width;
                foreach (Shape s in groupItems.items) { s.Left = l + (s.Left - l) * k; s.Width *= k; }
            }
        }
        public float Height
        {
            get => IsGroup ? groupItems.items.Max(s => s.Top + s.Height) - Top : height;
            set
            {
                if (KeepAspect(value, false)) return;
                if (!IsGroup) { height = value; return; }
                float t = Top, k = value / Height;
                foreach (Shape s in groupItems.items) { s.Top = t + (s.Top - t) * k; s.Height *= k; }
            }
        }

        /// <summary>Selects the shape, replacing the selection (msoTrue) or adding to it (msoFalse).</summary>
        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            Presentation p = Slide?.Parent;
            p?.Application?.ActiveWindow.SelectShape(this, Replace != MsoTriState.msoFalse);
        }
    }
}
