// Stand-in for PowerPoint's text and tables: a shape's text (TextFrame2, and TextFrame, the older
// view of the same text) with fonts per character and formats per paragraph; ranges over
// paragraphs, lines, characters and runs (1-based, Start -1 for all, Length -1 for one); the text
// selection; tables whose cells have shapes that hold text. A range reads mixed
// (msoTriStateMixed and the like) where its characters or paragraphs differ; a mixed size, indent
// or name reads as the first one's. Setting a mixed value leaves the text as it is.
// Plain stand-ins: lines are counted by a width estimate where PowerPoint lays the text out (a
// CJK character is as wide as its size, any other half of it, 7.2 pt margins on each side); a
// range whose runs have different text fills or effects gives them the first run's when its
// Font.Fill/Shadow/Glow/Reflection is read (PowerPoint reads them as mixed).
// Deck: a text is the list TextFrame2.TextRange, one line per run (Text, Font.*, and
// ParagraphFormat.* of its paragraph; "\r" or "\n" in Text ends a paragraph); a table is
// Table.Rows lines with a Cells line for each cell, whose text is Shape.TextFrame2.TextRange.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial class Shape
    {
        private TextFrame2 textFrame2;
        private Table table;

        public MsoTriState HasTextFrame =>
            Type == MsoShapeType.msoAutoShape || Type == MsoShapeType.msoTextBox || Type == MsoShapeType.msoPlaceholder || Type == MsoShapeType.msoFreeform
                ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public TextFrame2 TextFrame2 => textFrame2 ?? (textFrame2 = new TextFrame2(this));
        /// <summary>The older view of the same text (not printed: TextFrame2 holds it).</summary>
        public TextFrame TextFrame => new TextFrame(TextFrame2);
        public MsoTriState HasTable => Type == MsoShapeType.msoTable ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public Table Table => table ?? (table = new Table(this));
    }

    public partial class ShapeRange
    {
        public MsoTriState HasTextFrame =>
            items.All(s => s.HasTextFrame == MsoTriState.msoTrue) ? MsoTriState.msoTrue
            : items.Any(s => s.HasTextFrame == MsoTriState.msoTrue) ? MsoTriState.msoTriStateMixed : MsoTriState.msoFalse;

        public TextFrame TextFrame =>
            items.Count == 1 ? items[0].TextFrame : throw new InvalidOperationException("This member can only be accessed for a single shape.");
    }

    public partial class DocumentWindow
    {
        /// <summary>The selected text while the selection is text (its shape is then the one selected shape).</summary>
        internal TextRange2 textSel;
        private bool keepText;

        internal void SelectText(TextRange2 r)
        {
            Shape s = r.frame.shape is TableCellShape c ? c.table.shape : r.frame.shape;
            textSel = new TextRange2(r.frame, r.S, r.L, TextUnit.Plain);
            keepText = true;
            try { SelectShape(s, true); }
            finally { keepText = false; }
        }

        /// <summary>Any other change of the selection ends the text selection.</summary>
        internal void SelectionChanging()
        {
            if (!keepText) textSel = null;
        }
    }

    public partial class Selection
    {
        /// <summary>The selected text, or the whole text of the one selected shape.</summary>
        public TextRange2 TextRange2
        {
            get
            {
                if (Type == PpSelectionType.ppSelectionText) return w.textSel;
                if (w.selected.Count == 1 && w.selected[0].HasTextFrame == MsoTriState.msoTrue) return w.selected[0].TextFrame2.TextRange;
                throw new InvalidOperationException("Nothing appropriate is currently selected.");
            }
        }
        public TextRange TextRange => new TextRange(TextRange2);
    }

    public partial class TextFrame
    {
        private readonly TextFrame2 frame;
        internal TextFrame(TextFrame2 frame) { this.frame = frame; }
        public MsoTriState HasText => frame.HasText;
        public TextRange TextRange => new TextRange(frame.TextRange);
    }

    public partial class TextRange
    {
        internal readonly TextRange2 r;
        internal TextRange(TextRange2 r) { this.r = r; }
        public string Text => r.Text;
        public Font Font => new Font(r.Font);
        public ParagraphFormat ParagraphFormat => new ParagraphFormat(r.ParagraphFormat);
        public int Count => r.Count;
        public TextRange Lines(int Start = -1, int Length = -1) => new TextRange(r.get_Lines(Start, Length));
        public TextRange Characters(int Start = -1, int Length = -1) => new TextRange(r.get_Characters(Start, Length));
    }

    public partial class Font
    {
        private readonly Font2 f;
        internal Font(Font2 f) { this.f = f; }
        public string Name { get => f.Name; set => f.Name = value; }
        public string NameFarEast { get => f.NameFarEast; set => f.NameFarEast = value; }
        public float Size { get => f.Size; set => f.Size = value; }
    }

    public partial class ParagraphFormat
    {
        private readonly ParagraphFormat2 p;
        internal ParagraphFormat(ParagraphFormat2 p) { this.p = p; }
        public float SpaceWithin { get => p.SpaceWithin; set => p.SpaceWithin = value; }
        public MsoTriState LineRuleWithin { get => p.LineRuleWithin; set => p.LineRuleWithin = value; }
    }

    /// <summary>A table: rows of cells, one per column.</summary>
    public partial class Table
    {
        internal readonly Shape shape;
        internal readonly List<Row> rows = new List<Row>();
        internal int columns;
        internal Table(Shape shape) { this.shape = shape; Rows = new Rows(this); Columns = new Columns(this); }
        public Rows Rows { get; }
        public Columns Columns { get; }

        internal Row AddRow()
        {
            var row = new Row(this);
            for (int i = 0; i < columns; i++) row.cells.Add(new Cell(this));
            rows.Add(row);
            return row;
        }

        internal void AddColumn()
        {
            columns++;
            foreach (Row row in rows) row.cells.Add(new Cell(this));
        }
    }

    public partial class Rows : IDeckList
    {
        private readonly Table table;
        internal Rows(Table table) { this.table = table; }
        public int Count => table.rows.Count;
        public Row this[int Index] => table.rows[Index - 1];
        public IEnumerator GetEnumerator() => table.rows.GetEnumerator();
        object IDeckList.AddNew() => table.AddRow();
    }

    public partial class Row
    {
        internal readonly List<Cell> cells = new List<Cell>();
        internal readonly Table table;
        internal int read;
        internal Row(Table table) { this.table = table; Cells = new CellRange(this); }
        public CellRange Cells { get; }
    }

    public partial class Columns
    {
        private readonly Table table;
        internal Columns(Table table) { this.table = table; }
        public int Count => table.columns;
    }

    /// <summary>The cells of a row. The deck reads a row's cells in order: a line names the next cell the row has, or adds a column.</summary>
    public partial class CellRange : IDeckList
    {
        private readonly Row row;
        internal CellRange(Row row) { this.row = row; }
        public int Count => row.cells.Count;
        public Cell this[int Index] => row.cells[Index - 1];
        public IEnumerator GetEnumerator() => row.cells.GetEnumerator();
        object IDeckList.AddNew()
        {
            if (row.read >= row.cells.Count) row.table.AddColumn();
            return row.cells[row.read++];
        }
    }

    public partial class Cell
    {
        internal Cell(Table table) { Shape = new TableCellShape(table); }
        public TableCellShape Shape { get; }
    }

    /// <summary>The shape of a table cell, which holds its text (a type of its own so that the deck prints it); it sits in the table's shape.</summary>
    public class TableCellShape : Shape
    {
        internal readonly Table table;
        internal TableCellShape(Table table) { this.table = table; owner = new Shapes(table.shape); }
    }

    /// <summary>A character's font; shared between characters and copied before a change.</summary>
    internal sealed class CharFormat
    {
        internal MsoTriState Bold = MsoTriState.msoFalse, Italic = MsoTriState.msoFalse;
        internal float Size = 18;
        internal string Name = "+mn-lt", NameFarEast = "+mn-ea";
        internal MsoSoftEdgeType SoftEdge = MsoSoftEdgeType.msoSoftEdgeTypeNone;
        internal FillFormat Fill;
        internal ShadowFormat Shadow = new ShadowFormat();
        internal GlowFormat Glow = new GlowFormat();
        internal ReflectionFormat Reflection = new ReflectionFormat();

        internal CharFormat(Func<Presentation> presentation) { Fill = new FillFormat(presentation, 0); }
        internal CharFormat With(Action<CharFormat> set)
        {
            var c = (CharFormat)MemberwiseClone();
            set(c);
            return c;
        }
        internal bool Same(CharFormat o) =>
            Bold == o.Bold && Italic == o.Italic && Size == o.Size && Name == o.Name && NameFarEast == o.NameFarEast && SoftEdge == o.SoftEdge
            && Fill == o.Fill && Shadow == o.Shadow && Glow == o.Glow && Reflection == o.Reflection;
    }

    internal sealed class ParaFormat
    {
        internal MsoTriState BulletVisible = MsoTriState.msoFalse, LineRuleWithin = MsoTriState.msoTrue;
        internal float BulletSize = 1, FirstLineIndent, LeftIndent, SpaceWithin = 1;
        internal MsoBaselineAlignment Baseline = MsoBaselineAlignment.msoBaselineAlignAuto;
        internal ParaFormat Clone() => (ParaFormat)MemberwiseClone();
    }

    internal enum TextUnit { Whole, Plain, Paragraph, Line, Character, Run }
}

namespace Microsoft.Office.Core
{
    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>A shape's text: its characters with their fonts, and its paragraphs' formats.</summary>
    public partial class TextFrame2
    {
        internal readonly Shape shape;
        internal readonly StringBuilder text = new StringBuilder();
        internal readonly List<CharFormat> fmt = new List<CharFormat>();
        /// <summary>One more than the paragraph marks ('\r') in the text.</summary>
        internal readonly List<ParaFormat> paras = new List<ParaFormat> { new ParaFormat() };
        /// <summary>The font of text typed into an empty frame.</summary>
        internal CharFormat tail;
        private ThreeDFormat threeD;

        internal TextFrame2(Shape shape) { this.shape = shape; tail = NewFormat(); }

        public MsoTriState HasText => text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        /// <summary>The whole text (in the deck: its runs).</summary>
        public TextRange2 TextRange => new TextRange2(this, 0, 0, TextUnit.Whole);
        public ThreeDFormat ThreeD => threeD ?? (threeD = new ThreeDFormat());

        internal Shape Host => shape is TableCellShape c ? c.table.shape : shape;
        internal CharFormat NewFormat() => new CharFormat(() => Host?.Slide?.Parent);

        /// <summary>Replaces characters s..s+l by t; new text takes the replaced (or preceding) font, new paragraphs the paragraph's format (a run the deck adds: the defaults).</summary>
        internal int Replace(int s, int l, string t, bool fresh)
        {
            t = (t ?? "").Replace("\r\n", "\r").Replace('\n', '\r');
            int p = ParaIndex(s), removed = 0;
            for (int i = s; i < s + l; i++) if (text[i] == '\r') removed++;
            CharFormat f = fresh ? NewFormat() : l > 0 ? fmt[s] : s > 0 ? fmt[s - 1] : fmt.Count > 0 ? fmt[0] : tail;
            text.Remove(s, l).Insert(s, t);
            fmt.RemoveRange(s, l);
            fmt.InsertRange(s, Enumerable.Repeat(f, t.Length));
            paras.RemoveRange(p + 1, removed);
            foreach (char c in t) if (c == '\r') paras.Insert(p + 1, fresh ? new ParaFormat() : paras[p].Clone());
            return t.Length;
        }

        internal int ParaIndex(int pos)
        {
            int n = 0;
            for (int i = 0; i < pos && i < text.Length; i++) if (text[i] == '\r') n++;
            return n;
        }

        /// <summary>The spans (start, length) of each unit of the whole text, in order.</summary>
        internal List<int[]> Spans(TextUnit u)
        {
            var list = new List<int[]>();
            if (u == TextUnit.Character) { for (int i = 0; i < text.Length; i++) list.Add(new[] { i, 1 }); return list; }
            int ps = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i < text.Length && text[i] != '\r') continue;
                int pe = Math.Min(i + 1, text.Length);
                if (u == TextUnit.Paragraph) list.Add(new[] { ps, pe - ps });
                else if (u == TextUnit.Run)
                {
                    for (int a = ps, b = ps; b <= pe; b++)
                        if (b == pe || !fmt[b].Same(fmt[a])) { if (b > a) list.Add(new[] { a, b - a }); a = b; }
                }
                else Wrap(ps, pe, list);
                ps = i + 1;
            }
            return list;
        }

        // Lines: a line break ('\v') or the width estimate (see the top of the file) starts a new line.
        private void Wrap(int ps, int pe, List<int[]> list)
        {
            float avail = shape == null ? float.MaxValue : shape.Width - 14.4f, w = 0;
            int ls = ps;
            for (int i = ps; i < pe; i++)
            {
                char c = text[i];
                if (c == '\r') continue;
                if (c == '\v') { list.Add(new[] { ls, i + 1 - ls }); ls = i + 1; w = 0; continue; }
                float cw = fmt[i].Size * (c >= 0x2E80 ? 1f : 0.5f);
                if (w > 0 && w + cw > avail) { list.Add(new[] { ls, i - ls }); ls = i; w = 0; }
                w += cw;
            }
            list.Add(new[] { ls, pe - ls });
        }

        internal IEnumerable<CharFormat> CharsOf(TextRange2 r) =>
            r.L > 0 ? fmt.GetRange(r.S, r.L) : new List<CharFormat> { r.S > 0 ? fmt[r.S - 1] : fmt.Count > 0 ? fmt[0] : tail };

        internal void SetChars(TextRange2 r, Action<CharFormat> set)
        {
            if (r.L == 0) tail = tail.With(set);
            for (int i = r.S; i < r.S + r.L; i++) fmt[i] = fmt[i].With(set);
        }

        internal IEnumerable<ParaFormat> ParasOf(TextRange2 r)
        {
            int a = ParaIndex(r.S), b = r.L > 0 ? ParaIndex(r.S + r.L - 1) : a;
            return paras.GetRange(a, b - a + 1);
        }

        /// <summary>The one value of the items, or mixed (when mixed is null: the first item's).</summary>
        internal static T Read<T, F>(IEnumerable<F> items, Func<F, T> get, object mixed)
        {
            List<T> v = items.Select(get).Distinct().ToList();
            return v.Count == 1 || mixed == null ? v[0] : (T)mixed;
        }

        internal static bool IsMixed(object v) => v is Enum && v.ToString().EndsWith("Mixed");

        /// <summary>Gives the range's characters the first one's effect object and returns it.</summary>
        internal T Shared<T>(TextRange2 r, Func<CharFormat, T> get, Action<CharFormat, T> set) where T : class
        {
            T first = get(CharsOf(r).First());
            if (CharsOf(r).Any(c => get(c) != first)) SetChars(r, c => set(c, first));
            return first;
        }
    }

    /// <summary>
    /// A range of a text. The default member (this[Start, Length]) is Paragraphs; Count is the number of
    /// the range's units (paragraphs, lines…; 1 for a plain range). It lists its runs (the deck's lines).
    /// </summary>
    public partial class TextRange2 : IDeckList
    {
        internal readonly TextFrame2 frame;
        private readonly int start;
        private int length;
        private readonly TextUnit unit;
        private readonly bool fresh;

        internal TextRange2(TextFrame2 frame, int start, int length, TextUnit unit, bool fresh = false)
        {
            this.frame = frame; this.start = start; this.length = length; this.unit = unit; this.fresh = fresh;
        }

        internal int S => unit == TextUnit.Whole ? 0 : Math.Min(start, frame.text.Length);
        internal int L => unit == TextUnit.Whole ? frame.text.Length : Math.Max(0, Math.Min(length, frame.text.Length - S));

        // Declared first: the deck sets a run's text before its font and paragraph format.
        public string Text
        {
            get => frame.text.ToString(S, L);
            set { int n = frame.Replace(S, L, value, fresh); if (unit != TextUnit.Whole) length = n; }
        }
        public Font2 Font => new Font2(this);
        public ParagraphFormat2 ParagraphFormat => new ParagraphFormat2(this);
        public int Count => unit == TextUnit.Whole || unit == TextUnit.Plain ? 1 : Units(unit).Count;

        public TextRange2 this[int Start, int Length] => get_Paragraphs(Start, Length);
        public TextRange2 get_Paragraphs(int Start = -1, int Length = -1) => Pick(TextUnit.Paragraph, Start, Length);
        public TextRange2 get_Lines(int Start = -1, int Length = -1) => Pick(TextUnit.Line, Start, Length);
        public TextRange2 get_Characters(int Start = -1, int Length = -1) => Pick(TextUnit.Character, Start, Length);
        public TextRange2 get_Runs(int Start = -1, int Length = -1) => Pick(TextUnit.Run, Start, Length);

        /// <summary>Selects the text in the window (a text selection).</summary>
        public void Select() => frame.Host?.Slide?.Parent?.Application?.ActiveWindow.SelectText(this);

        public IEnumerator GetEnumerator()
        {
            TextUnit u = unit == TextUnit.Whole || unit == TextUnit.Plain ? TextUnit.Run : unit;
            return Units(u).Select(sp => new TextRange2(frame, sp[0], sp[1], u)).ToList().GetEnumerator();
        }

        /// <summary>The deck's next run, at the end of the text, in the default font and paragraph format.</summary>
        object IDeckList.AddNew() => new TextRange2(frame, frame.text.Length, 0, TextUnit.Run, true);

        /// <summary>The units that share characters with this range.</summary>
        private List<int[]> Units(TextUnit u) =>
            frame.Spans(u).Where(sp => sp[1] > 0 && sp[0] < S + L && sp[0] + sp[1] > S).ToList();

        private TextRange2 Pick(TextUnit u, int Start, int Length)
        {
            List<int[]> list = Units(u);
            int first = Start == -1 ? 1 : Start, n = Start == -1 ? list.Count : Length == -1 ? 1 : Length;
            if (first < 1 || first > list.Count || n < 1) return new TextRange2(frame, S + L, 0, u);
            int[] a = list[first - 1], b = list[Math.Min(list.Count, first - 1 + n) - 1];
            return new TextRange2(frame, a[0], b[0] + b[1] - a[0], u);
        }
    }

    public partial class Font2
    {
        private readonly TextRange2 r;
        internal Font2(TextRange2 r) { this.r = r; }
        private T Get<T>(Func<CharFormat, T> get, object mixed) => TextFrame2.Read(r.frame.CharsOf(r), get, mixed);
        private void Set(object v, Action<CharFormat> set) { if (!TextFrame2.IsMixed(v)) r.frame.SetChars(r, set); }

        public MsoTriState Bold { get => Get(c => c.Bold, MsoTriState.msoTriStateMixed); set => Set(value, c => c.Bold = value); }
        public MsoTriState Italic { get => Get(c => c.Italic, MsoTriState.msoTriStateMixed); set => Set(value, c => c.Italic = value); }
        public float Size { get => Get(c => c.Size, null); set => Set(value, c => c.Size = value); }
        /// <summary>Theme fonts are kept as given ("+mn-lt", "+mj-ea"…).</summary>
        public string Name { get => Get(c => c.Name, null); set => Set(value, c => c.Name = value); }
        public string NameFarEast { get => Get(c => c.NameFarEast, null); set => Set(value, c => c.NameFarEast = value); }
        public MsoSoftEdgeType SoftEdgeFormat { get => Get(c => c.SoftEdge, MsoSoftEdgeType.msoSoftEdgeTypeMixed); set => Set(value, c => c.SoftEdge = value); }
        public FillFormat Fill => r.frame.Shared(r, c => c.Fill, (c, v) => c.Fill = v);
        public ShadowFormat Shadow => r.frame.Shared(r, c => c.Shadow, (c, v) => c.Shadow = v);
        public GlowFormat Glow => r.frame.Shared(r, c => c.Glow, (c, v) => c.Glow = v);
        public ReflectionFormat Reflection => r.frame.Shared(r, c => c.Reflection, (c, v) => c.Reflection = v);
    }

    /// <summary>The format of the paragraphs a range touches (an empty range: the paragraph it is in).</summary>
    public partial class ParagraphFormat2
    {
        private readonly TextRange2 r;
        internal ParagraphFormat2(TextRange2 r) { this.r = r; Bullet = new BulletFormat2(this); }
        internal T Get<T>(Func<ParaFormat, T> get, object mixed) => TextFrame2.Read(r.frame.ParasOf(r), get, mixed);
        internal void Set(object v, Action<ParaFormat> set) { if (!TextFrame2.IsMixed(v)) foreach (ParaFormat p in r.frame.ParasOf(r)) set(p); }

        public BulletFormat2 Bullet { get; }
        public float FirstLineIndent { get => Get(p => p.FirstLineIndent, null); set => Set(value, p => p.FirstLineIndent = value); }
        public float LeftIndent { get => Get(p => p.LeftIndent, null); set => Set(value, p => p.LeftIndent = value); }
        public MsoBaselineAlignment BaselineAlignment { get => Get(p => p.Baseline, MsoBaselineAlignment.msoBaselineAlignMixed); set => Set(value, p => p.Baseline = value); }
        /// <summary>Line spacing: in lines while LineRuleWithin is true, else in points.</summary>
        public float SpaceWithin { get => Get(p => p.SpaceWithin, null); set => Set(value, p => p.SpaceWithin = value); }
        public MsoTriState LineRuleWithin { get => Get(p => p.LineRuleWithin, MsoTriState.msoTriStateMixed); set => Set(value, p => p.LineRuleWithin = value); }
    }

    public partial class BulletFormat2
    {
        private readonly ParagraphFormat2 p;
        internal BulletFormat2(ParagraphFormat2 p) { this.p = p; }
        public MsoTriState Visible { get => p.Get(x => x.BulletVisible, MsoTriState.msoTriStateMixed); set => p.Set(value, x => x.BulletVisible = value); }
        /// <summary>The bullet's size as a fraction of the text's.</summary>
        public float RelativeSize { get => p.Get(x => x.BulletSize, null); set => p.Set(value, x => x.BulletSize = value); }
    }
}
