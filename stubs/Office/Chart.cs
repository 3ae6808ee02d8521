// Stand-in for PowerPoint's charts: as far as the add-in reads them (the title, the legend, the
// axes' tick labels and the series' data labels, each with its font). No data sheet and no
// plotting: a chart is the parts the deck lists. A new chart has a title and a legend, as
// PowerPoint's inserted chart does; its axes and series are listed in the deck:
// The text of a title, a legend or a data label is its Format.TextFrame2's, given in the deck:
//   Shapes Name="Sales" Type=msoChart Chart.HasLegend=False
//     Chart.ChartTitle.Format.TextFrame2.TextRange Text="Sales"
//     Chart.AxisList Type=xlValue AxisGroup=xlSecondary TickLabels.Font.Name="Arial"
//     Chart.SeriesList HasDataLabels=True
//       LabelList
//         Format.TextFrame2.TextRange Text="42"
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum XlAxisType { xlCategory = 1, xlValue = 2, xlSeriesAxis = 3 }
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }

    public partial class Shape
    {
        private Chart chart;
        public MsoTriState HasChart => Type == MsoShapeType.msoChart ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        /// <summary>The chart of a chart shape (HasChart); there on every shape so the deck can print it.</summary>
        public Chart Chart => chart ?? (chart = new Chart());
    }

    public partial class Chart
    {
        private Legend legend = new Legend();
        public bool HasLegend { get => legend != null; set => legend = value ? legend ?? new Legend() : null; }
        public ChartTitle ChartTitle { get; } = new ChartTitle();
        // Null where PowerPoint throws (no legend), so the deck printer skips it.
        public Legend Legend => legend;
        public Axes AxisList { get; } = new Axes();
        public SeriesCollection SeriesList { get; } = new SeriesCollection();

        /// <summary>The axis of that type and group; a chart without it throws, as PowerPoint does.</summary>
        public object Axes(XlAxisType Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary)
        {
            foreach (Axis a in AxisList.items) if (a.Type == Type && a.AxisGroup == AxisGroup) return a;
            throw new COMException("Method 'Axes' of object '_Chart' failed");
        }

        public SeriesCollection SeriesCollection() => SeriesList;
    }

    public partial class ChartTitle
    {
        public ChartFormat Format { get; } = new ChartFormat();
    }

    public partial class Legend
    {
        public ChartFormat Format { get; } = new ChartFormat();
    }

    /// <summary>The format of a chart part: here its text, with fonts as a shape's text has.</summary>
    public partial class ChartFormat
    {
        public TextFrame2 TextFrame2 { get; } = new TextFrame2(null);
    }

    public partial class Axes : IDeckList
    {
        internal readonly List<Axis> items = new List<Axis>();
        public int Count => items.Count;
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        object IDeckList.AddNew() { var a = new Axis(); items.Add(a); return a; }
    }

    public partial class Axis
    {
        public XlAxisType Type { get; set; } = XlAxisType.xlCategory;
        public XlAxisGroup AxisGroup { get; set; } = XlAxisGroup.xlPrimary;
        public TickLabels TickLabels { get; } = new TickLabels();
    }

    public partial class TickLabels
    {
        public ChartFont Font { get; } = new ChartFont();
    }

    public partial class ChartFont
    {
        public string Name { get; set; } = "+mn-lt";
    }

    public partial class SeriesCollection : IDeckList
    {
        internal readonly List<Series> items = new List<Series>();
        public int Count => items.Count;
        public Series Item(object Index) => items[System.Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        object IDeckList.AddNew() { var s = new Series(); items.Add(s); return s; }
    }

    public partial class Series
    {
        public bool HasDataLabels { get; set; }
        /// <summary>One label a point; hidden (DataLabels throws) while HasDataLabels is off.</summary>
        public DataLabels LabelList { get; } = new DataLabels();
        public DataLabels DataLabels() => HasDataLabels ? LabelList : throw new COMException("Method 'DataLabels' of object 'Series' failed");
    }

    public partial class DataLabels : IDeckList
    {
        internal readonly List<DataLabel> items = new List<DataLabel>();
        public int Count => items.Count;
        public DataLabel Item(object Index) => items[System.Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        object IDeckList.AddNew() { var d = new DataLabel(); items.Add(d); return d; }
    }

    public partial class DataLabel
    {
        public ChartFormat Format { get; } = new ChartFormat();
    }
}
