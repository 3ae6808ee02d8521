/*
 * Tests for the pane's multi-cover, near-group, similar-select, four swap tools, the adjustment
 * slider and the theme-font button. Each test opens one of three deck descriptions, selects shapes
 * by name, clicks a numbered pane button (some with modifier keys) or moves the slider, then
 * checks the shapes' frames, fills, fonts or the selection. Slider tests first pick a mode in
 * comboBoxPlus1; the selected shapes are then changed from the state they had when captured.
 */
namespace OneKeyToolsPlus.Tests
{
    /// <summary>The pane's cover, near-group, similar-select, switch, slider and theme-font tools (PlusPane.GroupSelectSwitch, SliderApply and SliderCapture files).</summary>
    public class PaneToolsTests : PaneTestBase
    {
        /// <summary>
        /// A and B match in size and fill, and both hold text; C differs in fill and D in size. G
        /// has a two-stop gradient, and Ch is a chart with a title and one data label.
        /// </summary>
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
        /// <summary>
        /// N1 and N2 are 10 apart, and so are N3 and N4, while the two pairs are 190 apart. G is an
        /// existing group of G1 and G2.
        /// </summary>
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
        /// <summary>
        /// Three 50×50 squares step 100 right and 100 down. R3 has a gradient whose second stop has
        /// the same colour as the others' solid fill.
        /// </summary>
        private const string Stairs = @"Presentation
Slides
  Shapes Name=""R1"" Left=100 Top=100 Width=50 Height=50 Fill.ForeColor.RGB=3302600
  Shapes Name=""R2"" Left=200 Top=200 Width=50 Height=50 Fill.ForeColor.RGB=3302600
  Shapes Name=""R3"" Left=300 Top=300 Width=50 Height=50 Fill.Type=msoFillGradient
    Fill.GradientStops Color.RGB=255 Position=0
    Fill.GradientStops Color.RGB=3302600 Position=1
";

        public PaneToolsTests() : base(Deck) { }

        private void Mode(string item)
        {
            ComboBox combo = Find<ComboBox>(pane, "comboBoxPlus1");
            combo.SelectedItem = item;
            // Setting SelectedItem from code does not raise SelectionChangeCommitted in WinForms,
            // so the event is raised by hand to make the pane switch mode.
            Raise(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        [Fact]
        public void MultiCoverGroupsEachShapeWithAClearRectangleOverTheSelection()
        {
            Application app = Open();
            Select(app, "A", "C");
            // Each selected shape is grouped with its own cover rectangle, and the new groups
            // become the selection.
            Click("buttonLight13");
            Shape[] groups = Page(app).Shapes.Cast<Shape>().Where(s => s.Type == MsoShapeType.msoGroup).ToArray();
            Assert.Equal(2, groups.Length);
            Assert.Equal(groups.Select(g => g.Name).OrderBy(n => n), Selected(app).OrderBy(n => n));
            Shape cover = groups.Single(g => g.GroupItems.Cast<Shape>().Any(s => s.Name == "A")).GroupItems["补位_0"];
            // The cover spans the whole selection: from A's left at 100 to C's right at 500 + 60 =
            // 560, giving a width of 460, with A's top 100 and height 40. It is fully transparent
            // and has no line.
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
            // With Ctrl+Alt the cover starts at A's bottom, 100 + 40 = 140, on A's left edge.
            Assert.Equal(new[] { 100f, 140f }, new[] { cover.Left, cover.Top });
        }

        [Fact]
        public void NearGroupGroupsTheShapesThatSitClose()
        {
            Application app = Open(Row);
            Select(app, "N1", "N2", "N3", "N4");
            Click("buttonLight14");
            // Only the two new groups and the untouched G remain at top level, so no selected
            // shape is left ungrouped.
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
        public void NearGroupWithShiftOnAPlainShapeAsksForAGroupAndKeepsTheSelection()
        {
            Application app = Open(Row);
            Select(app, "N1");
            // Shift on a shape that is not a group shows a message asking for a group, and changes
            // nothing.
            Assert.Contains("请选中一个组合", MessageOf(() => Click("buttonLight14", "shift")));
            Assert.Equal(new[] { "N1" }, Selected(app));
        }

        [Fact]
        public void SimSelSelectsTheShapesAlikeAndNotTheOthers()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight15");
            // B matches A, while C (other fill) and D (other size) are left out.
            Assert.Equal(new[] { "A", "B" }, Selected(app));
        }

        [Fact]
        public void SimSelWithNoOtherAlikeShapeSaysSoAndKeepsTheSelection()
        {
            Application app = Open();
            Select(app, "C");
            // When nothing else is alike, the message says no highly similar objects were found.
            Assert.Contains("没找到相似度很高的其余对象", MessageOf(() => Click("buttonLight15")));
            Assert.Equal(new[] { "C" }, Selected(app));
        }

        [Fact]
        public void SwitchLocationSwapsTheCentres()
        {
            Application app = Open();
            Select(app, "A", "D");
            Click("buttonLight16");
            // The centres are A (130, 120) and D (740, 330). After the swap A's Left is 740 − 30 =
            // 710 and its Top 330 − 20 = 310, while D's Left is 130 − 40 = 90 and its Top 120 − 30
            // = 90.
            Assert.Equal(new[] { 710f, 310f, 90f, 90f }, new[] { Shape(app, "A").Left, Shape(app, "A").Top, Shape(app, "D").Left, Shape(app, "D").Top });
        }

        [Fact]
        public void SwitchSizeSwapsTheSizesAroundEachCentre()
        {
            Application app = Open();
            Select(app, "A", "D");
            Click("buttonLight17");
            Shape a = Shape(app, "A"), d = Shape(app, "D");
            // A takes D's 80×60 around its own centre (130, 120), which puts it at (90, 90). D
            // takes 60×40 around (740, 330), which puts it at (710, 310).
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
            // The shape count stays at the deck's six, so the swap uses no extra shape.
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
            // The block of A and C spans 100 to 560, so its middle is 330. Sliding to 430 moves
            // both by +100.
            Assert.Equal(new[] { 200f, 600f }, new[] { Shape(app, "A").Left, Shape(app, "C").Left });
            Slide(pane, "trackBarPlus1", 330);
            Enter(pane, "textBoxPlus3", "0.5");
            // Sliding back to 330 returns them to 100 and 500. Entering 0.5 then moves both by 150
            // from those captured places.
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
            // After a slide to 40 and then to 80, the result is a hue shift of 80, not 120, so
            // each move starts again from the captured colours. Both gradient stops and the solid
            // fill are shifted.
            Assert.Equal(Hsl(255, dh: 80), Shape(app, "A").Fill.ForeColor.RGB);
            Assert.Equal(Hsl(255, dh: 80), Shape(app, "G").Fill.GradientStops[1].Color.RGB);
            Assert.Equal(Hsl(16711680, dh: 80), Shape(app, "G").Fill.GradientStops[2].Color.RGB);
        }

        /// <summary>The colour shifted in hue (wrapping) or saturation and lightness (kept within 0..255).</summary>
        private static int Hsl(int rgb, int dh = 0, int ds = 0, int dl = 0)
        {
            var cp = new ColorPlus();
            // The packed value holds hue in the low byte, saturation in the next byte and
            // lightness in the third, as the arithmetic below unpacks it.
            int hsl = cp.Rgb2Hsl2(rgb);
            return cp.Hsl2Rgb((hsl % 256 + dh) % 256, Math.Max(0, Math.Min(255, hsl / 256 % 256 + ds)), Math.Max(0, Math.Min(255, hsl / 65536 % 256 + dl)));
        }

        [Theory]
        [InlineData("页内垂直移动", 245)]
        [InlineData("饱和度(填充)", -40)]
        [InlineData("亮度(填充)", 40)]
        [InlineData("透明度(填充)", 30)]
        [InlineData("水平间距", 20)]
        [InlineData("垂直间距", 20)]
        [InlineData("弧形分布", 180)]
        [InlineData("渐变角度", 45)]
        public void EachOtherSliderModeChangesTheCapturedShapesItsWay(string mode, int value)
        {
            Application app = Open(Stairs);
            Select(app, "R1", "R2", "R3");
            Mode(mode);
            Slide(pane, "trackBarPlus1", value);
            Shape[] r = { Shape(app, "R1"), Shape(app, "R2"), Shape(app, "R3") };
            GradientStop stop = r[2].Fill.GradientStops[2];
            switch (mode)
            {
                case "页内垂直移动": // by the change from the middle of the block, 225
                    // The block spans tops 100 to 350, so its middle is 225. Sliding to 245 moves
                    // every shape down by 20.
                    Assert.Equal(new[] { 120f, 220f, 320f }, r.Select(s => s.Top));
                    break;
                case "饱和度(填充)":
                    Assert.Equal(new[] { Hsl(3302600, ds: -40), Hsl(3302600, ds: -40) }, new[] { r[0].Fill.ForeColor.RGB, stop.Color.RGB });
                    break;
                case "亮度(填充)":
                    Assert.Equal(new[] { Hsl(3302600, dl: 40), Hsl(3302600, dl: 40) }, new[] { r[0].Fill.ForeColor.RGB, stop.Color.RGB });
                    break;
                case "透明度(填充)":
                    Assert.Equal(new[] { 0.3f, 0.3f }, new[] { r[0].Fill.Transparency, stop.Transparency });
                    break;
                case "水平间距":
                    // The gap between neighbours becomes the slider's 20: the 50-wide shapes go to
                    // 100, 170 and 240, and the tops stay as they were.
                    Assert.Equal(new[] { 100f, 170f, 240f, 100f, 200f, 300f }, r.Select(s => s.Left).Concat(r.Select(s => s.Top)));
                    break;
                case "垂直间距":
                    Assert.Equal(new[] { 100f, 170f, 240f, 100f, 200f, 300f }, r.Select(s => s.Top).Concat(r.Select(s => s.Left)));
                    break;
                case "弧形分布": // a half circle through the outer centres, each shape turned to its angle
                    // The new centres (125, 125), (225, 25) and (325, 125) lie on a half circle of
                    // radius 100 around (225, 125). The rotations are 0, 90 and 180.
                    Assert.Equal(new[] { 100f, 100f, 0f, 200f, 0f, 90f, 300f, 100f, 180f }, r.SelectMany(s => new[] { s.Left, s.Top, s.Rotation }).Select(x => (float)Math.Round(x, 3)));
                    break;
                case "渐变角度":
                    Assert.Equal(45f, r[2].Fill.GradientAngle);
                    break;
            }
        }

        [Fact]
        public void ThemeFontReadsWithCtrlAndAppliesToTextAndChartParts()
        {
            Application app = Open();
            Select(app, "A");
            // Ctrl-click reads A's Latin and East Asian font names. A plain click then writes them
            // to the shape text and to the chart title, data labels and axis tick labels.
            Click("buttonLight20", "ctrl");
            Select(app, "B", "Ch");
            Click("buttonLight20");
            Font2 b = Shape(app, "B").TextFrame2.TextRange.Font;
            Assert.Equal(new[] { "Arial", "黑体" }, new[] { b.Name, b.NameFarEast });
            Chart chart = Shape(app, "Ch").Chart;
            Font2 title = chart.ChartTitle.Format.TextFrame2.TextRange.Font, label = chart.SeriesCollection().Item(1).DataLabels().Item(1).Format.TextFrame2.TextRange.Font;
            Assert.Equal(new[] { "Arial", "黑体", "Arial", "黑体" }, new[] { title.Name, title.NameFarEast, label.Name, label.NameFarEast });
            // Axis tick labels are checked only for the Latin name.
            Assert.Equal("Arial", ((Axis)chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary)).TickLabels.Font.Name);
        }

        [Fact]
        public void ThemeFontMenuPresetAppliesTheThemeToken()
        {
            Application app = Open();
            // The eastFont menu item stores the theme token +mn-ea, which is then written as both
            // the Latin and the East Asian name.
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
            // Clicking with nothing selected shows a message asking for several shapes.
            Assert.Contains("请选中多个图形", MessageOf(() => Click("buttonLight13")));
        }
    }
}
