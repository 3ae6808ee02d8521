// Stand-in for PowerPoint's shape operations: duplicate, delete, copy/paste (an in-process
// clipboard), group/ungroup, z-order, Shapes.Range, slide duplicates, scaling, the aspect-ratio
// lock, autoshape adjustments, picture crops, Export and CommandBars.ExecuteMso.
// A copy (Duplicate, Paste, Slide.Duplicate) carries what the deck carries: the writable values
// and lists that differ from a new object's, so whatever one area adds to a shape is copied too.
// Plain stand-ins where PowerPoint would need its renderer or geometry engine:
// - a duplicate, or a paste onto the slide it was copied from, lands 10 pt right and down of the
//   source (PowerPoint's step; the exact amount is the stand-in's); pastes go to the end (front);
// - a paste as picture (PasteSpecial PNG/JPG/bitmap) is a picture shape with the copied shapes'
//   frame (the box around them) as its native size; Export writes a blank PNG of the shape's size
//   (one pixel a point unless ScaleWidth/ScaleHeight are given);
// - ExecuteMso("ShapesIntersect") replaces the selected shapes by one freeform on the
//   intersection of their (unrotated) frames, formatted as the first selected; no overlap leaves
//   nothing.
// A picture keeps its native size (PictureFormat.OriginalWidth/OriginalHeight; a deck picture
// without them is taken at scale 1 on its first change) and its crops in native points, as
// PowerPoint does; Crop's values are worked out from these and the frame.
// Edits act as in PowerPoint (the lock keeps the ratio, a crop moves the frame edge) once the
// presentation is open in the application; while the deck is read, and inside a copy, values are
// stored as they are, so the order of a deck line's values does not matter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public partial class CommandBars
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app;
        internal CommandBars(Microsoft.Office.Interop.PowerPoint.Application app) { this.app = app; }

        /// <summary>Runs a built-in command on the current selection (only ShapesIntersect here).</summary>
        public void ExecuteMso(string idMso)
        {
            if (idMso != "ShapesIntersect") throw new ArgumentException("ExecuteMso: unknown or unavailable control " + idMso);
            Microsoft.Office.Interop.PowerPoint.Shape.Intersect(app);
        }
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial class Application
    {
        private CommandBars commandBars;
        public CommandBars CommandBars => commandBars ?? (commandBars = new CommandBars(this));
    }

    public partial class Slide
    {
        /// <summary>Copies the slide right after itself; the copy gets a new name and ID.</summary>
        public SlideRange Duplicate()
        {
            Slide copy = Parent.Slides.Insert(SlideIndex + 1);
            string name = copy.Name;
            Shape.Transfer(this, copy, new Presentation().Slides.Insert(1));
            copy.Name = name;
            return new SlideRange(new[] { copy });
        }
    }

    public partial class Shapes
    {
        /// <summary>Some of the shapes: by index, name, or an array of them; all with no argument.</summary>
        public ShapeRange Range(object Index = null)
        {
            if (Index == null) return new ShapeRange(items);
            IEnumerable keys = Index is string || !(Index is IEnumerable e) ? new[] { Index } : e;
            return new ShapeRange(keys.Cast<object>().Select(k => this[k]));
        }

        /// <summary>Pastes the clipboard's shapes on top of this slide's shapes.</summary>
        public ShapeRange Paste()
        {
            List<Shape> clip = Clipboard.Shapes();
            float step = Clipboard.source == slide ? Shape.Step : 0;
            var pasted = new List<Shape>();
            foreach (Shape s in clip)
            {
                Shape c = Shape.CopyInto(s, this);
                c.Left += step; c.Top += step;
                pasted.Add(c);
            }
            return new ShapeRange(pasted);
        }

        /// <summary>Pastes in a format: as a picture for the picture formats, else as Paste does.</summary>
        public ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault, MsoTriState DisplayAsIcon = MsoTriState.msoFalse,
            string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse)
        {
            if (DataType == PpPasteDataType.ppPasteDefault) return Paste();
            List<Shape> clip = Clipboard.Shapes();
            float step = Clipboard.source == slide ? Shape.Step : 0;
            float l = clip.Min(s => s.Left), t = clip.Min(s => s.Top);
            float w = clip.Max(s => s.Left + s.Width) - l, h = clip.Max(s => s.Top + s.Height) - t;
            Shape p = Add(new Shape { Type = MsoShapeType.msoPicture, Left = l + step, Top = t + step, Width = w, Height = h });
            p.PictureFormat.OriginalWidth = w;
            p.PictureFormat.OriginalHeight = h;
            return new ShapeRange(new[] { p });
        }
    }

    public partial class ShapeRange
    {
        /// <summary>Puts the shapes on the clipboard (in their z-order, as PowerPoint does).</summary>
        public void Copy() => Clipboard.Put(items);

        /// <summary>Groups the shapes; the group takes the z-position of the frontmost one.</summary>
        public Shape Group()
        {
            if (items.Count < 2) throw new InvalidOperationException("Group: select two or more shapes.");
            Shapes owner = items[0].owner;
            List<Shape> z = owner.items.Where(items.Contains).ToList();
            int at = owner.items.IndexOf(z[z.Count - 1]);
            Shape g = owner.Add(new Shape { Type = MsoShapeType.msoGroup });
            owner.items.Remove(g);
            owner.items.Insert(at + 1, g);
            DocumentWindow w = g.OpenWindow;
            bool wasSelected = w != null && z.Any(w.selected.Contains);
            foreach (Shape s in z)
            {
                owner.items.Remove(s);
                s.owner = g.GroupItems;
                g.GroupItems.items.Add(s);
                w?.Forget(s);
            }
            if (wasSelected) g.Select(MsoTriState.msoFalse);
            return g;
        }
    }

    /// <summary>The adjustment values of an autoshape (1-based); unset ones read as the shape's defaults.</summary>
    public partial class Adjustments : IDeckList
    {
        private readonly Shape shape;
        private readonly List<AdjustmentValue> items = new List<AdjustmentValue>();
        internal Adjustments(Shape shape) { this.shape = shape; }

        private float[] Defaults
        {
            get
            {
                switch (shape.AutoShapeType)
                {
                    case MsoAutoShapeType.msoShapeRoundedRectangle: return new[] { 0.16667f };
                    case MsoAutoShapeType.msoShapeParallelogram: return new[] { 0.25f };
                    case MsoAutoShapeType.msoShapeFrame: return new[] { 0.125f };
                    case MsoAutoShapeType.msoShapeDonut: return new[] { 0.25f };
                    default: return new float[0];
                }
            }
        }

        public int Count => Math.Max(items.Count, Defaults.Length);

        public float this[int Index]
        {
            get
            {
                if (Index < 1 || Index > Count) throw new ArgumentException("Adjustments: index out of range.");
                return Index <= items.Count ? items[Index - 1].Value : Defaults[Index - 1];
            }
            set
            {
                if (Index < 1 || Index > Count) throw new ArgumentException("Adjustments: index out of range.");
                while (items.Count < Index) items.Add(new AdjustmentValue { Value = this[items.Count + 1] });
                items[Index - 1].Value = value;
            }
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
        object IDeckList.AddNew()
        {
            var a = new AdjustmentValue();
            items.Add(a);
            return a;
        }
    }

    /// <summary>One set adjustment (a line of the deck under its shape).</summary>
    public partial class AdjustmentValue
    {
        public float Value { get; set; }
    }

    public partial class Shape
    {
        internal const float Step = 10;
        [ThreadStatic] private static int storeOnly;
        private Adjustments adjustments;
        private PictureFormat pictureFormat;
        private MsoTriState? lockAspectRatio;

        internal DocumentWindow OpenWindow => Slide?.Parent?.Application?.ActiveWindow;
        /// <summary>True once the presentation is open in the application and no copy is under way.</summary>
        internal bool Live => storeOnly == 0 && OpenWindow != null;

        public Adjustments Adjustments => adjustments ?? (adjustments = new Adjustments(this));

        /// <summary>Pictures keep their width-to-height ratio unless unlocked.</summary>
        public MsoTriState LockAspectRatio
        {
            get => lockAspectRatio ?? (Type == MsoShapeType.msoPicture ? MsoTriState.msoTrue : MsoTriState.msoFalse);
            set => lockAspectRatio = value;
        }

        /// <summary>A picture's format; null for other shapes (PowerPoint fails on their picture members).</summary>
        public PictureFormat PictureFormat
        {
            get
            {
                if (Type != MsoShapeType.msoPicture && Live) return null;
                return pictureFormat ?? (pictureFormat = new PictureFormat(this));
            }
        }

        /// <summary>
        /// Called first by the Width and Height setters: with the lock on, the other side follows;
        /// a group's items follow the group and not their own locks. False leaves the setter to it.
        /// </summary>
        internal bool KeepAspect(float value, bool isWidth)
        {
            if (!Live) return false;
            bool locked = LockAspectRatio == MsoTriState.msoTrue;
            if (!locked && Type != MsoShapeType.msoGroup) return false;
            pictureFormat?.Pin();
            float w = Width, h = Height;
            storeOnly++;
            try
            {
                if (isWidth) { Width = value; if (locked && w != 0) Height = h * value / w; }
                else { Height = value; if (locked && h != 0) Width = w * value / h; }
            }
            finally { storeOnly--; }
            return true;
        }

        /// <summary>Sets the frame without the lock (crops and the like).</summary>
        internal void SetFrame(float l, float t, float w, float h)
        {
            storeOnly++;
            try { Left = l; Top = t; Width = w; Height = h; }
            finally { storeOnly--; }
        }

        /// <summary>A copy in the same place in the z-order's front, 10 pt right and down.</summary>
        public ShapeRange Duplicate()
        {
            Shape c = CopyInto(this, owner);
            c.Left += Step;
            c.Top += Step;
            return new ShapeRange(new[] { c });
        }

        public void Delete()
        {
            owner.items.Remove(this);
            Shape g = owner.group;
            DocumentWindow w = OpenWindow ?? g?.OpenWindow;
            foreach (Shape s in AllShapes(this)) w?.Forget(s);
            if (g != null && g.GroupItems.Count == 0) g.Delete();
        }

        public void Copy() => Clipboard.Put(new[] { this });

        /// <summary>Puts the items back on the slide at the group's z-position; returns them.</summary>
        public ShapeRange Ungroup()
        {
            if (Type != MsoShapeType.msoGroup) throw new InvalidOperationException("Ungroup: this shape is not a group.");
            List<Shape> items = GroupItems.items.ToList();
            DocumentWindow w = OpenWindow;
            bool wasSelected = w != null && w.selected.Contains(this);
            int at = owner.items.IndexOf(this);
            owner.items.InsertRange(at, items);
            foreach (Shape s in items) s.owner = owner;
            GroupItems.items.Clear();
            owner.items.Remove(this);
            w?.Forget(this);
            if (wasSelected) foreach (Shape s in items) s.Select(MsoTriState.msoFalse);
            return new ShapeRange(items);
        }

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            List<Shape> list = owner.items;
            int i = list.IndexOf(this), n = list.Count;
            int to = ZOrderCmd == MsoZOrderCmd.msoBringToFront ? n - 1 : ZOrderCmd == MsoZOrderCmd.msoSendToBack ? 0 : Math.Min(i + 1, n - 1);
            list.RemoveAt(i);
            list.Insert(to, this);
        }

        /// <summary>Scales the width, by the current width or (pictures) by the native one.</summary>
        public void ScaleWidth(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom fScale = MsoScaleFrom.msoScaleFromTopLeft) =>
            Scale(Factor, RelativeToOriginalSize, fScale, true);

        public void ScaleHeight(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom fScale = MsoScaleFrom.msoScaleFromTopLeft) =>
            Scale(Factor, RelativeToOriginalSize, fScale, false);

        private void Scale(float factor, MsoTriState relative, MsoScaleFrom from, bool isWidth)
        {
            float size;
            if (relative == MsoTriState.msoTrue)
            {
                if (Type != MsoShapeType.msoPicture) throw new ArgumentException("This member can only be accessed for a picture or OLE object.");
                PictureFormat p = PictureFormat;
                p.Pin();
                size = isWidth ? p.OriginalWidth - p.CropLeft - p.CropRight : p.OriginalHeight - p.CropTop - p.CropBottom;
            }
            else size = isWidth ? Width : Height;
            float l = Left, t = Top, r = Left + Width, b = Top + Height;
            if (isWidth) Width = size * factor; else Height = size * factor;
            if (from == MsoScaleFrom.msoScaleFromMiddle) { Left = (l + r - Width) / 2; Top = (t + b - Height) / 2; }
            else if (from == MsoScaleFrom.msoScaleFromBottomRight) { Left = r - Width; Top = b - Height; }
        }

        /// <summary>Writes a blank PNG (or other format) of the shape's size.</summary>
        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide)
        {
            int w = ScaleWidth > 0 ? ScaleWidth : Math.Max(1, (int)Math.Round(Width));
            int h = ScaleHeight > 0 ? ScaleHeight : Math.Max(1, (int)Math.Round(Height));
            ImageFormat f = Filter == PpShapeFormat.ppShapeFormatJPG ? ImageFormat.Jpeg : Filter == PpShapeFormat.ppShapeFormatBMP ? ImageFormat.Bmp
                : Filter == PpShapeFormat.ppShapeFormatGIF ? ImageFormat.Gif : ImageFormat.Png;
            using (var bmp = new Bitmap(w, h)) bmp.Save(PathName, f);
        }

        /// <summary>ShapesIntersect: the selected shapes become one freeform on the overlap of their frames.</summary>
        internal static void Intersect(Application app)
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes || sel.ShapeRange.Count < 2) throw new InvalidOperationException("ShapesIntersect: select two or more shapes.");
            List<Shape> shapes = sel.ShapeRange.items;
            Shape first = shapes[0];
            float l = shapes.Max(s => s.Left), t = shapes.Max(s => s.Top);
            float r = shapes.Min(s => s.Left + s.Width), b = shapes.Min(s => s.Top + s.Height);
            Shape result = null;
            if (r > l && b > t)
            {
                Shapes owner = first.owner;
                result = CopyInto(first, owner);
                owner.items.Remove(result);
                owner.items.Insert(owner.items.IndexOf(first), result);
                result.Type = MsoShapeType.msoFreeform;
                result.AutoShapeType = MsoAutoShapeType.msoShapeNotPrimitive;
                result.Name = "Freeform " + (result.id - 1);
                result.Rotation = 0;
                result.SetFrame(l, t, r - l, b - t);
            }
            foreach (Shape s in shapes) s.Delete();
            result?.Select();
        }

        internal static IEnumerable<Shape> AllShapes(Shape s) =>
            new[] { s }.Concat(s.Type == MsoShapeType.msoGroup ? s.GroupItems.items.SelectMany(AllShapes) : Enumerable.Empty<Shape>());

        /// <summary>Adds a copy of the shape to the end of the list.</summary>
        internal static Shape CopyInto(Shape s, Shapes to)
        {
            Shape c = to.Add(new Shape());
            Transfer(s, c, new Presentation().Slides.Insert(1).Shapes.Add(new Shape()));
            return c;
        }

        // Copying goes as the deck does (Deck.Print, then Deck.Read): the writable values that
        // differ from a new object's, through nested objects, then the lists' items.
        internal static void Transfer(object from, object to, object template)
        {
            storeOnly++;
            try
            {
                var values = new List<KeyValuePair<List<PropertyInfo>, object>>();
                var lists = new List<Tuple<List<PropertyInfo>, IDeckList, IDeckList>>();
                OfficeStandIn.Deck.Collect(from, template, new List<PropertyInfo>(), values, lists);
                foreach (var v in values)
                {
                    object owner = to;
                    foreach (PropertyInfo p in v.Key.Take(v.Key.Count - 1)) owner = p.GetValue(owner);
                    v.Key[v.Key.Count - 1].SetValue(owner, v.Value);
                }
                foreach (var l in lists)
                {
                    object target = to;
                    foreach (PropertyInfo p in l.Item1) target = p.GetValue(target);
                    object itemTemplate = l.Item3.AddNew();
                    foreach (object item in l.Item2) Transfer(item, ((IDeckList)target).AddNew(), itemTemplate);
                }
            }
            finally { storeOnly--; }
        }
    }

    /// <summary>A picture's native size and crops (native points, as in PowerPoint).</summary>
    public partial class PictureFormat
    {
        private readonly Shape shape;
        private float cropLeft, cropRight, cropTop, cropBottom;
        internal PictureFormat(Shape shape) { this.shape = shape; Crop = new Crop(this); }
        internal Shape Shape => shape;

        /// <summary>The picture's native size in points (not a PowerPoint member; the deck needs it).</summary>
        public float OriginalWidth { get; set; }
        public float OriginalHeight { get; set; }

        /// <summary>A picture without a native size is taken at scale 1 when it is first changed.</summary>
        internal void Pin()
        {
            if (!shape.Live) return;
            if (OriginalWidth <= 0) OriginalWidth = NativeWidth;
            if (OriginalHeight <= 0) OriginalHeight = NativeHeight;
        }
        internal float NativeWidth => OriginalWidth > 0 ? OriginalWidth : shape.Width + cropLeft + cropRight;
        internal float NativeHeight => OriginalHeight > 0 ? OriginalHeight : shape.Height + cropTop + cropBottom;
        /// <summary>Shown points per native point.</summary>
        internal float ScaleX => shape.Width / (NativeWidth - cropLeft - cropRight);
        internal float ScaleY => shape.Height / (NativeHeight - cropTop - cropBottom);

        // A crop keeps the picture where it is and moves that edge of the frame.
        public float CropLeft
        {
            get => cropLeft;
            set { if (Edit()) { float d = (value - cropLeft) * ScaleX; shape.SetFrame(shape.Left + d, shape.Top, shape.Width - d, shape.Height); } cropLeft = value; }
        }
        public float CropRight
        {
            get => cropRight;
            set { if (Edit()) { float d = (value - cropRight) * ScaleX; shape.SetFrame(shape.Left, shape.Top, shape.Width - d, shape.Height); } cropRight = value; }
        }
        public float CropTop
        {
            get => cropTop;
            set { if (Edit()) { float d = (value - cropTop) * ScaleY; shape.SetFrame(shape.Left, shape.Top + d, shape.Width, shape.Height - d); } cropTop = value; }
        }
        public float CropBottom
        {
            get => cropBottom;
            set { if (Edit()) { float d = (value - cropBottom) * ScaleY; shape.SetFrame(shape.Left, shape.Top, shape.Width, shape.Height - d); } cropBottom = value; }
        }

        private bool Edit()
        {
            Pin();
            return shape.Live;
        }

        internal void SetCrops(float l, float r, float t, float b) { cropLeft = l; cropRight = r; cropTop = t; cropBottom = b; }

        public Crop Crop { get; }
    }

    /// <summary>
    /// The crop as frame and picture: the picture's shown size, and its centre's offset from the
    /// frame's centre. Worked out from the crops; the deck sets the crops, so setting these while
    /// it is read does nothing.
    /// </summary>
    public partial class Crop
    {
        private readonly PictureFormat f;
        internal Crop(PictureFormat f) { this.f = f; }
        private Shape S => f.Shape;

        public float PictureWidth => f.NativeWidth * f.ScaleX;
        public float PictureHeight => f.NativeHeight * f.ScaleY;

        /// <summary>Moves the picture in the frame; the frame and the scale stay.</summary>
        public float PictureOffsetX
        {
            get => (f.CropRight - f.CropLeft) / 2 * f.ScaleX;
            set
            {
                if (!Edit()) return;
                float shown = f.NativeWidth - f.CropLeft - f.CropRight, diff = 2 * value / f.ScaleX;
                f.SetCrops((f.NativeWidth - shown - diff) / 2, (f.NativeWidth - shown + diff) / 2, f.CropTop, f.CropBottom);
            }
        }
        public float PictureOffsetY
        {
            get => (f.CropBottom - f.CropTop) / 2 * f.ScaleY;
            set
            {
                if (!Edit()) return;
                float shown = f.NativeHeight - f.CropTop - f.CropBottom, diff = 2 * value / f.ScaleY;
                f.SetCrops(f.CropLeft, f.CropRight, (f.NativeHeight - shown - diff) / 2, (f.NativeHeight - shown + diff) / 2);
            }
        }

        /// <summary>Resizes the frame from its left edge; the picture keeps its place and size.</summary>
        public float ShapeWidth
        {
            get => S.Width;
            set
            {
                if (!Edit()) return;
                float s = f.ScaleX;
                f.SetCrops(f.CropLeft, f.NativeWidth - f.CropLeft - value / s, f.CropTop, f.CropBottom);
                S.SetFrame(S.Left, S.Top, value, S.Height);
            }
        }
        public float ShapeHeight
        {
            get => S.Height;
            set
            {
                if (!Edit()) return;
                float s = f.ScaleY;
                f.SetCrops(f.CropLeft, f.CropRight, f.CropTop, f.NativeHeight - f.CropTop - value / s);
                S.SetFrame(S.Left, S.Top, S.Width, value);
            }
        }

        private bool Edit()
        {
            f.Pin();
            return S.Live;
        }
    }

    /// <summary>The clipboard: copies of the shapes last copied, and the slide they came from.</summary>
    internal static class Clipboard
    {
        private static Slide held;
        internal static Slide source;

        internal static void Put(IEnumerable<Shape> shapes)
        {
            List<Shape> list = shapes.ToList();
            if (list.Count == 0) return;
            held = new Presentation().Slides.Insert(1);
            source = list[0].Slide;
            IEnumerable<Shape> z = list[0].owner.items.Where(list.Contains).Concat(list.Where(s => !list[0].owner.items.Contains(s)));
            foreach (Shape s in z) Shape.CopyInto(s, held.Shapes);
        }

        internal static List<Shape> Shapes()
        {
            if (held == null || held.Shapes.Count == 0) throw new InvalidOperationException("Shapes.Paste: Clipboard is empty or contains data which may not be pasted here.");
            return held.Shapes.items.ToList();
        }
    }
}
