// Stand-in for PowerPoint's shape formatting: fills (solid, gradient stops, picture), colours
// (RGB, theme colours resolved through the presentation's ThemeColors, brightness), lines,
// effects (shadow, glow, reflection, soft edge, 3-D) and the format painter (PickUp/Apply).
// Plain stand-ins where PowerPoint would need its renderer: OneColorGradient's second stop is the
// colour blended toward black (Degree 0) or white (Degree 1); a picture fill keeps only its type.
// The gradient stops keep their insertion order (Insert with Index -1 appends); setting a stop's
// Position does not reorder them. A gradient keeps at least two stops, as in PowerPoint.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial class Presentation
    {
        /// <summary>The theme's colour slots that ObjectThemeColor resolves through (deck: ThemeColors.Accent1=…).</summary>
        public ThemeColors ThemeColors { get; } = new ThemeColors();
    }

    /// <summary>The theme colours as Office RGB (r + g·256 + b·65536); the defaults are the Office theme's.</summary>
    public partial class ThemeColors
    {
        internal static readonly ThemeColors Default = new ThemeColors();
        public int Text1 { get; set; } = 0x000000;
        public int Background1 { get; set; } = 0xFFFFFF;
        public int Text2 { get; set; } = 0x6A5444;
        public int Background2 { get; set; } = 0xE6E6E7;
        public int Accent1 { get; set; } = 0xC47244;
        public int Accent2 { get; set; } = 0x317DED;
        public int Accent3 { get; set; } = 0xA5A5A5;
        public int Accent4 { get; set; } = 0x00C0FF;
        public int Accent5 { get; set; } = 0xD59B5B;
        public int Accent6 { get; set; } = 0x47AD70;

        internal int this[MsoThemeColorIndex i]
        {
            get
            {
                switch (i)
                {
                    case MsoThemeColorIndex.msoThemeColorText1: return Text1;
                    case MsoThemeColorIndex.msoThemeColorBackground1: return Background1;
                    case MsoThemeColorIndex.msoThemeColorText2: return Text2;
                    case MsoThemeColorIndex.msoThemeColorBackground2: return Background2;
                    case MsoThemeColorIndex.msoThemeColorAccent1: return Accent1;
                    case MsoThemeColorIndex.msoThemeColorAccent2: return Accent2;
                    case MsoThemeColorIndex.msoThemeColorAccent3: return Accent3;
                    case MsoThemeColorIndex.msoThemeColorAccent4: return Accent4;
                    case MsoThemeColorIndex.msoThemeColorAccent5: return Accent5;
                    case MsoThemeColorIndex.msoThemeColorAccent6: return Accent6;
                    default: throw new ArgumentException("The specified value is out of range.");
                }
            }
        }
    }

    /// <summary>
    /// A colour: a plain RGB or a theme slot (RGB then reads the slot's colour in the presentation's
    /// theme). Brightness (-1 darkest … 1 lightest) is kept apart and does not change RGB.
    /// </summary>
    public partial class ColorFormat
    {
        private readonly Func<Presentation> presentation;
        private int rgb;
        private MsoThemeColorIndex theme = MsoThemeColorIndex.msoNotThemeColor;
        internal ColorFormat(Func<Presentation> presentation, int rgb) { this.presentation = presentation; this.rgb = rgb; }

        // Declared before ObjectThemeColor: the deck sets (and Apply copies) RGB first, then the theme slot.
        public int RGB
        {
            get => theme == MsoThemeColorIndex.msoNotThemeColor ? rgb : (presentation?.Invoke()?.ThemeColors ?? ThemeColors.Default)[theme];
            set { rgb = value & 0xFFFFFF; theme = MsoThemeColorIndex.msoNotThemeColor; }
        }

        public MsoThemeColorIndex ObjectThemeColor
        {
            get => theme;
            set
            {
                if (value == MsoThemeColorIndex.msoNotThemeColor) { rgb = RGB; theme = value; return; }
                _ = ThemeColors.Default[value]; // a slot the theme has, or PowerPoint's out-of-range error
                theme = value;
            }
        }

        public float Brightness { get; set; }
    }

    public partial class FillFormat
    {
        internal const int DefaultRGB = 0xC47244;
        internal readonly Func<Presentation> presentation;
        private readonly ColorFormat foreColor;
        private float transparency;

        internal FillFormat(Func<Presentation> presentation, int rgb = DefaultRGB)
        {
            this.presentation = presentation;
            foreColor = new ColorFormat(presentation, rgb);
            GradientStops = new GradientStops(presentation);
        }
        internal FillFormat(Shape shape) : this(() => shape.Slide?.Parent) { }

        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        /// <summary>Read-only in PowerPoint (set by Solid, OneColorGradient, UserPicture); writable here for the deck.</summary>
        public MsoFillType Type { get; set; } = MsoFillType.msoFillSolid;
        /// <summary>For a gradient, setting it sets every stop's transparency (declared before the stops, which the deck and Apply set after it).</summary>
        public float Transparency
        {
            get => transparency;
            set
            {
                transparency = value;
                if (Type == MsoFillType.msoFillGradient) foreach (GradientStop s in GradientStops) s.Transparency = value;
            }
        }

        /// <summary>The stops of a gradient fill, in insertion order (deck: child lines Fill.GradientStops).</summary>
        public GradientStops GradientStops { get; }
        /// <summary>The fill colour; for a gradient, the first stop's colour, as PowerPoint reports it.</summary>
        public ColorFormat ForeColor => Type == MsoFillType.msoFillGradient && GradientStops.Count > 0 ? GradientStops[1].Color : foreColor;
        public float GradientAngle { get; set; }

        /// <summary>A solid fill; a gradient leaves its first stop's colour and transparency.</summary>
        public void Solid()
        {
            if (Type == MsoFillType.msoFillGradient && GradientStops.Count > 0)
            {
                GradientStop first = GradientStops[1];
                foreColor.CopyFrom(first.Color);
                transparency = first.Transparency;
            }
            GradientStops.items.Clear();
            Type = MsoFillType.msoFillSolid;
            Visible = MsoTriState.msoTrue;
        }

        /// <summary>
        /// A two-stop gradient of the fill colour: stop 1 the colour at 0, stop 2 the colour blended
        /// toward black (Degree 0) or white (Degree 1) at 1. Horizontal runs top to bottom (angle 90).
        /// </summary>
        public void OneColorGradient(MsoGradientStyle Style, int Variant, float Degree)
        {
            ColorFormat c = ForeColor;
            int rgb = c.RGB;
            MsoThemeColorIndex theme = c.ObjectThemeColor;
            float brightness = c.Brightness, alpha = Transparency;
            GradientStops.items.Clear();
            GradientStop a = GradientStops.Insert(rgb, 0, alpha);
            if (theme != MsoThemeColorIndex.msoNotThemeColor) a.Color.ObjectThemeColor = theme;
            a.Color.Brightness = brightness;
            GradientStops.Insert(Blend(rgb, Degree), 1, alpha);
            Type = MsoFillType.msoFillGradient;
            GradientAngle = Style == MsoGradientStyle.msoGradientVertical ? 0 : 90;
            Visible = MsoTriState.msoTrue;
        }

        public void UserPicture(string PictureFile)
        {
            if (!System.IO.File.Exists(PictureFile)) throw new System.IO.FileNotFoundException("The specified file wasn't found.", PictureFile);
            GradientStops.items.Clear();
            Type = MsoFillType.msoFillPicture;
            Visible = MsoTriState.msoTrue;
        }

        private static int Blend(int rgb, float degree)
        {
            int result = 0;
            for (int shift = 0; shift < 24; shift += 8)
            {
                int c = (rgb >> shift) & 255;
                int v = degree < 0.5f ? (int)Math.Round(c * degree * 2) : (int)Math.Round(c + (255 - c) * (degree * 2 - 1));
                result |= Math.Max(0, Math.Min(255, v)) << shift;
            }
            return result;
        }
    }

    public partial class LineFormat
    {
        internal LineFormat(Func<Presentation> presentation) { ForeColor = new ColorFormat(presentation, 0x8F522F); }
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; }
        public float Transparency { get; set; }
        public float Weight { get; set; } = 1;
    }

    public partial class ShadowFormat
    {
        internal ShadowFormat() { }
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
    }

    public partial class ThreeDFormat
    {
        internal ThreeDFormat() { }
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
    }

    /// <summary>The format store of PickUp/Apply: one per application, like PowerPoint's format painter.</summary>
    public partial class Application
    {
        internal List<FormatCopy> pickedUp;
    }

    public partial class Shape
    {
        private FillFormat fill;
        private LineFormat line;
        private ShadowFormat shadow;
        private GlowFormat glow;
        private ReflectionFormat reflection;
        private SoftEdgeFormat softEdge;
        private ThreeDFormat threeD;

        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public FillFormat Fill => fill ?? (fill = new FillFormat(this));
        public LineFormat Line => line ?? (line = new LineFormat(() => Slide?.Parent));
        public ShadowFormat Shadow => shadow ?? (shadow = new ShadowFormat());
        public GlowFormat Glow => glow ?? (glow = new GlowFormat());
        public ReflectionFormat Reflection => reflection ?? (reflection = new ReflectionFormat());
        public SoftEdgeFormat SoftEdge => softEdge ?? (softEdge = new SoftEdgeFormat());
        public ThreeDFormat ThreeD => threeD ?? (threeD = new ThreeDFormat());

        /// <summary>The objects the format painter carries: fill, line, effects, and the font of a shape with a text frame.</summary>
        private IEnumerable<object> Formats()
        {
            yield return Fill; yield return Line; yield return Shadow; yield return Glow;
            yield return Reflection; yield return SoftEdge; yield return ThreeD;
            object font = Font();
            if (font != null) yield return font;
        }

        private object Font() => HasTextFrame == MsoTriState.msoTrue ? TextFrame2.TextRange.Font : null;

        /// <summary>Copies the shape's format into the application's format store.</summary>
        public void PickUp()
        {
            Application app = Slide?.Parent?.Application ?? throw new InvalidOperationException("The shape is not on a slide.");
            app.pickedUp = Formats().Select(FormatCopy.Take).ToList();
        }

        /// <summary>Gives the shape, and each shape of a group, the format last picked up (the font only when both have a text frame).</summary>
        public void Apply()
        {
            Application app = Slide?.Parent?.Application;
            if (app?.pickedUp == null) throw new InvalidOperationException("Apply: nothing has been picked up.");
            if (IsGroup) foreach (Shape s in groupItems.items) s.Apply();
            List<object> targets = Formats().ToList();
            for (int i = 0; i < Math.Min(targets.Count, app.pickedUp.Count); i++) app.pickedUp[i].Put(targets[i]);
        }
    }

    /// <summary>
    /// A snapshot of a format object: its writable values in declaration order, the format objects
    /// inside it, and gradient stops. Mixed values are not carried.
    /// </summary>
    internal sealed class FormatCopy
    {
        private static readonly Type[] Nested = { typeof(FillFormat), typeof(ColorFormat), typeof(LineFormat), typeof(ShadowFormat), typeof(ThreeDFormat), typeof(GlowFormat), typeof(ReflectionFormat), typeof(SoftEdgeFormat) };
        private readonly List<KeyValuePair<PropertyInfo, object>> items = new List<KeyValuePair<PropertyInfo, object>>();

        internal static FormatCopy Take(object o)
        {
            var c = new FormatCopy();
            foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0) continue;
                Type t = p.PropertyType;
                object v;
                try { v = p.GetValue(o); } catch (TargetInvocationException) { continue; }
                if (v is GradientStops stops) c.items.Add(new KeyValuePair<PropertyInfo, object>(p, stops.Cast<GradientStop>().Select(Take).ToList()));
                else if (Nested.Contains(t)) c.items.Add(new KeyValuePair<PropertyInfo, object>(p, Take(v)));
                else if ((t.IsPrimitive || t.IsEnum || t == typeof(string)) && p.SetMethod != null && p.SetMethod.IsPublic
                    && !TextFrame2.IsMixed(v))
                    c.items.Add(new KeyValuePair<PropertyInfo, object>(p, v));
            }
            return c;
        }

        internal void Put(object o)
        {
            foreach (var kv in items)
            {
                if (kv.Value is FormatCopy nested) nested.Put(kv.Key.GetValue(o));
                else if (kv.Value is List<FormatCopy> stops)
                {
                    var target = (GradientStops)kv.Key.GetValue(o);
                    target.items.Clear();
                    foreach (FormatCopy s in stops) s.Put(target.Insert(0, 0));
                }
                else kv.Key.SetValue(o, kv.Value);
            }
        }
    }

    public partial class ColorFormat
    {
        internal void CopyFrom(ColorFormat c)
        {
            RGB = c.RGB;
            if (c.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor) ObjectThemeColor = c.ObjectThemeColor;
            Brightness = c.Brightness;
        }
    }
}

namespace Microsoft.Office.Core
{
    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>The stops of a gradient fill, 1-based, in insertion order.</summary>
    public partial class GradientStops : IDeckList
    {
        private readonly Func<Presentation> presentation;
        internal readonly List<GradientStop> items = new List<GradientStop>();
        internal GradientStops(Func<Presentation> presentation) { this.presentation = presentation; }
        public int Count => items.Count;
        public GradientStop this[int Index] => items[Index - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();

        /// <summary>Adds a stop; Index -1 appends it at the end, another index puts it at that place.</summary>
        public GradientStop Insert(int RGB, float Position, float Transparency = 0, int Index = -1)
        {
            var s = new GradientStop(presentation) { Position = Position, Transparency = Transparency };
            s.Color.RGB = RGB;
            if (Index == -1) items.Add(s);
            else if (Index >= 1 && Index <= items.Count + 1) items.Insert(Index - 1, s);
            else throw new ArgumentException("The specified value is out of range.");
            return s;
        }

        /// <summary>Removes a stop (Index -1: the last); PowerPoint keeps at least two.</summary>
        public void Delete(int Index = -1)
        {
            if (Index == -1) Index = items.Count;
            if (Index < 1 || Index > items.Count) throw new ArgumentException("The specified value is out of range.");
            if (items.Count <= 2) throw new InvalidOperationException("A gradient needs at least two stops.");
            items.RemoveAt(Index - 1);
        }

        object IDeckList.AddNew() => Insert(0, 0);
    }

    public partial class GradientStop
    {
        internal GradientStop(Func<Presentation> presentation) { Color = new ColorFormat(presentation, 0); }
        public ColorFormat Color { get; }
        public float Position { get; set; }
        public float Transparency { get; set; }
    }

    public partial class GlowFormat
    {
        internal GlowFormat() { }
        public float Radius { get; set; }
    }

    public partial class ReflectionFormat
    {
        internal ReflectionFormat() { }
        public MsoReflectionType Type { get; set; } = MsoReflectionType.msoReflectionTypeNone;
    }

    /// <summary>Setting Type sets the radius that type stands for (none: 0), as PowerPoint does.</summary>
    public partial class SoftEdgeFormat
    {
        private static readonly float[] Radii = { 0, 1, 2.5f, 5, 10, 25, 50 };
        private MsoSoftEdgeType type = MsoSoftEdgeType.msoSoftEdgeTypeNone;
        internal SoftEdgeFormat() { }
        public MsoSoftEdgeType Type
        {
            get => type;
            set { type = value; if ((int)value >= 0 && (int)value < Radii.Length) Radius = Radii[(int)value]; }
        }
        public float Radius { get; set; }
    }
}
