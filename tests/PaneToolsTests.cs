namespace OneKeyToolsPlus.Tests
{
    /// <summary>The pane's cover, near-group, similar-select, switch, slider and theme-font tools (PlusPane.5/6/7.cs).</summary>
    public class PaneToolsTests : PaneTestBase
    {
        private const string Deck = @"Presentation
Slides
  Shapes Name=""A"" Left=100 Top=100 Width=60 Height=40 Fill.ForeColor.RGB=255
    TextFrame2.TextRange Text=""甲"" Font.Name=""Arial"" Font.NameFarEast=""黑体""
  Shapes Name=""B"" Left=300 Top=200 Width=60 Height=40 Fill.ForeColor.RGB=255
    TextFrame2.TextRange Text=""乙"" Font.NameFarEast=""宋体""
  Shapes Name=""C"" Left=500 Top=100 Width=60 Height=40 Fill.ForeColor.RGB=65280
  Shapes Name=""D"" Left=700 Top=300 Width=80 Height=60 Fill.ForeColor.RGB=255
  Shapes Name=""G"" Left=100 Top=400 Fill.Type=msoFillGradient
    Fill.GradientStops Color.RGB=255 Position=0
    Fill.GradientStops Color.RGB=16711680 Position=1
  Shapes Name=""Ch"" Type=msoChart Left=400 Top=300 Chart.HasLegend=False
    Chart.ChartTitle.Format.TextFrame2.TextRange Text=""销量""
    Chart.AxisList
    Chart.SeriesList HasDataLabels=True
      LabelList
        Format.TextFrame2.TextRange Text=""42""
";
        private const string Row = @"Presentation
Slides
  Shapes Name=""N1"" Width=50 Height=50
  Shapes Name=""N2"" Left=60 Width=50 Height=50
  Shapes Name=""N3"" Left=300 Width=50 Height=50
  Shapes Name=""N4"" Left=360 Width=50 Height=50
  Shapes Name=""G"" Type=msoGroup
    GroupItems Name=""G1"" Top=200 Width=40 Height=40
    GroupItems Name=""G2"" Left=50 Top=200 Width=40 Height=40
";

        public PaneToolsTests() : base(Deck) { }

        private void Mode(string item)
        {
            ComboBox combo = Find<ComboBox>(pane, "comboBoxPlus1");
            combo.SelectedItem = item;
            Raise(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        [Fact]
        public void MultiCoverGroupsEachShapeWithAClearRectangleOverTheSelection()
        {
            Application app = Open();
            Select(app, "A", "C");
            Click("buttonLight13");
            Shape[] groups = Page(app).Shapes.Cast<Shape>().Where(s => s.Type == MsoShapeType.msoGroup).ToArray();
            Assert.Equal(2, groups.Length);
            Assert.Equal(groups.Select(g => g.Name).OrderBy(n => n), Selected(app).OrderBy(n => n));
            Shape cover = groups.Single(g => g.GroupItems.Cast<Shape>().Any(s => s.Name == "A")).GroupItems["补位_0"];
            Assert.Equal(new[] { 100f, 100f, 460f, 40f }, Frame(cover));
            Assert.Equal(1f, cover.Fill.Transparency);
            Assert.Equal(MsoTriState.msoFalse, cover.Line.Visible);
        }

        [Fact]
        public void MultiCoverWithCtrlAltPutsTheRectangleBelowNotLeftOrRight()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight13", "ctrl+alt");
            Shape cover = Page(app).Shapes.Cast<Shape>().Single(s => s.Type == MsoShapeType.msoGroup).GroupItems["补位_0"];
            Assert.Equal(new[] { 100f, 140f }, new[] { cover.Left, cover.Top });
        }

        [Fact]
        public void NearGroupGroupsTheShapesThatSitClose()
        {
            Application app = Open(Row);
            Select(app, "N1", "N2", "N3", "N4");
            Click("buttonLight14");
            Shape[] made = Page(app).Shapes.Cast<Shape>().Where(s => s.Name != "G").ToArray();
            Assert.Equal(2, made.Length);
            Assert.Equal(new[] { "N1", "N2" }, made[0].GroupItems.Cast<Shape>().Select(s => s.Name));
            Assert.Equal(new[] { "N3", "N4" }, made[1].GroupItems.Cast<Shape>().Select(s => s.Name));
        }

        [Fact]
        public void NearGroupWithCtrlUngroupsAndSelectsThePieces()
        {
            Application app = Open(Row);
            Select(app, "G");
            Click("buttonLight14", "ctrl");
            Assert.Equal(new[] { "G1", "G2" }, Selected(app));
            Assert.Null(Shape(app, "G1").ParentGroup);
            Assert.DoesNotContain(Page(app).Shapes.Cast<Shape>(), s => s.Name == "G");
        }

        [Fact]
        public void SimSelSelectsTheShapesAlikeAndNotTheOthers()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight15");
            Assert.Equal(new[] { "A", "B" }, Selected(app));
        }

        [Fact]
        public void SimSelWithNoOtherAlikeShapeSaysSoAndKeepsTheSelection()
        {
            Application app = Open();
            Select(app, "C");
            Assert.Contains("没找到相似度很高的其余对象", MessageOf(() => Click("buttonLight15")));
            Assert.Equal(new[] { "C" }, Selected(app));
        }

        [Fact]
        public void SwitchLocationSwapsTheCentres()
        {
            Application app = Open();
            Select(app, "A", "D");
            Click("buttonLight16");
            Assert.Equal(new[] { 710f, 310f, 90f, 90f }, new[] { Shape(app, "A").Left, Shape(app, "A").Top, Shape(app, "D").Left, Shape(app, "D").Top });
        }

        [Fact]
        public void SwitchSizeSwapsTheSizesAroundEachCentre()
        {
            Application app = Open();
            Select(app, "A", "D");
            Click("buttonLight17");
            Shape a = Shape(app, "A"), d = Shape(app, "D");
            Assert.Equal(new[] { 90f, 90f, 80f, 60f }, Frame(a));
            Assert.Equal(new[] { 710f, 310f, 60f, 40f }, Frame(d));
        }

        [Fact]
        public void SwitchFormatSwapsTheFillsAndLeavesNoCopy()
        {
            Application app = Open();
            Select(app, "A", "C");
            Click("buttonLight18");
            Assert.Equal(65280, Shape(app, "A").Fill.ForeColor.RGB);
            Assert.Equal(255, Shape(app, "C").Fill.ForeColor.RGB);
            Assert.Equal(6, Page(app).Shapes.Count);
        }

        [Fact]
        public void SwitchTextSwapsTheTexts()
        {
            Application app = Open();
            Select(app, "A", "B");
            Click("buttonLight19");
            Assert.Equal("乙", Shape(app, "A").TextFrame2.TextRange.Text);
            Assert.Equal("甲", Shape(app, "B").TextFrame2.TextRange.Text);
        }

        [Fact]
        public void SliderMovesTheCapturedShapesByItsChangeAndTheBoxTakesAFractionOnEnter()
        {
            Application app = Open();
            Select(app, "A", "C");
            Mode("页内水平移动");
            Slide(pane, "trackBarPlus1", 430);
            Assert.Equal(new[] { 200f, 600f }, new[] { Shape(app, "A").Left, Shape(app, "C").Left });
            Slide(pane, "trackBarPlus1", 330);
            Enter(pane, "textBoxPlus3", "0.5");
            Assert.Equal(new[] { 250f, 650f }, new[] { Shape(app, "A").Left, Shape(app, "C").Left });
        }

        [Fact]
        public void HueSliderShiftsEachSolidFillAndStopFromItsCapturedColour()
        {
            Application app = Open();
            Select(app, "G", "A");
            Mode("色调(填充)");
            Slide(pane, "trackBarPlus1", 40);
            Slide(pane, "trackBarPlus1", 80);
            Assert.Equal(Hue(255, 80), Shape(app, "A").Fill.ForeColor.RGB);
            Assert.Equal(Hue(255, 80), Shape(app, "G").Fill.GradientStops[1].Color.RGB);
            Assert.Equal(Hue(16711680, 80), Shape(app, "G").Fill.GradientStops[2].Color.RGB);
        }

        private static int Hue(int rgb, int dh)
        {
            var cp = new ColorPlus();
            int hsl = cp.Rgb2Hsl2(rgb);
            return cp.Hsl2Rgb((hsl % 256 + dh) % 256, hsl / 256 % 256, hsl / 65536 % 256);
        }

        [Fact]
        public void ThemeFontReadsWithCtrlAndAppliesToTextAndChartParts()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight20", "ctrl");
            Select(app, "B", "Ch");
            Click("buttonLight20");
            Font2 b = Shape(app, "B").TextFrame2.TextRange.Font;
            Assert.Equal(new[] { "Arial", "黑体" }, new[] { b.Name, b.NameFarEast });
            Chart chart = Shape(app, "Ch").Chart;
            Font2 title = chart.ChartTitle.Format.TextFrame2.TextRange.Font, label = chart.SeriesCollection().Item(1).DataLabels().Item(1).Format.TextFrame2.TextRange.Font;
            Assert.Equal(new[] { "Arial", "黑体", "Arial", "黑体" }, new[] { title.Name, title.NameFarEast, label.Name, label.NameFarEast });
            Assert.Equal("Arial", ((Axis)chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary)).TickLabels.Font.Name);
        }

        [Fact]
        public void ThemeFontMenuPresetAppliesTheThemeToken()
        {
            Application app = Open();
            ClickMenu("buttonLight20", "eastFont");
            Select(app, "B");
            Click("buttonLight20");
            Font2 b = Shape(app, "B").TextFrame2.TextRange.Font;
            Assert.Equal(new[] { "+mn-ea", "+mn-ea" }, new[] { b.Name, b.NameFarEast });
        }

        [Fact]
        public void NoSelectionShowsItsMessage()
        {
            Open();
            Assert.Contains("请选中多个图形", MessageOf(() => Click("buttonLight13")));
        }
    }
}
