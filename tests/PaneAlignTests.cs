/*
 * Drives the pane's colour, align, distribute, follow-align and guide buttons against small decks
 * written as indented text, then checks the resulting shape frames, fills and guide positions.
 * Each test opens a deck with Open, selects shapes or slides, and clicks a named pane button,
 * sometimes with a modifier key or through one of its menus. It then asserts on the application
 * object. Align reaches items through the menu a left click opens, AlignEx through the right-click
 * menu, and Positions sorts guide positions so the asserts ignore the order guides were added in.
 * The constructor hands Deck to the base, while Row and Tall are passed to Open explicitly.
 */
namespace OneKeyToolsPlus.Tests
{
    /// <summary>The pane's theme colours, align menus, distribute, follow-align and guides.</summary>
    public class PaneAlignTests : PaneTestBase
    {
        /// <summary>
        /// A has a solid RGB fill, B a half-transparent fill, C a two-stop gradient whose stops
        /// carry their own brightness and transparency, and T a text run with font transparency;
        /// the colour tests check that painting keeps those per-stop and per-run values. A is also
        /// the reference in the align tests: its left 100, centre 200, right 300, top 50, middle
        /// 100 and bottom 150 give the expected numbers below.
        /// </summary>
        private const string Deck = @"Presentation ThemeColors.Accent2=255
Slides
  Shapes Name=""A"" Left=100 Top=50 Width=200 Height=100 Fill.ForeColor.RGB=65280
  Shapes Name=""B"" Left=400 Top=300 Width=100 Height=40 Fill.Transparency=0.5
  Shapes Name=""C"" Left=600 Top=200 Width=50 Height=60 Fill.Type=msoFillGradient
    Fill.GradientStops Position=0 Color.Brightness=0.4
    Fill.GradientStops Position=1 Transparency=0.3
  Shapes Name=""T"" Left=700 Top=400 Width=100 Height=50
    TextFrame2.TextRange Text=""Hi"" Font.Fill.Transparency=0.2
";

        public PaneAlignTests() : base(Deck) { }

        /// <summary>Clicks AlignClassic, which opens the align menu, then the item.</summary>
        private void Align(string item)
        {
            Click("buttonLight22");
            var menu = Field<ContextMenuStrip>(pane, "aligncontextMenuStripPlus");
            // The click must have left the menu open; the assert stops the test here rather than
            // clicking an item of a hidden menu.
            Assert.True(menu.Visible);
            menu.Items[item].PerformClick();
            // Closing after the item runs keeps the menu from staying open into the next Align
            // call of the same test.
            menu.Close();
        }

        /// <summary>An item of AlignClassic's right-click menu.</summary>
        private void AlignEx(string item) => ClickMenu("buttonLight22", item);

        /// <summary>
        /// Keeps only guides of one orientation and sorts their positions ascending, so asserts
        /// compare values and not the order guides were added in.
        /// </summary>
        private static float[] Positions(Guides g, PpGuideOrientation o) =>
            g.Cast<Guide>().Where(x => x.Orientation == o).Select(x => x.Position).OrderBy(x => x).ToArray();

        /// <summary>
        /// A ctrl-click reads A's fill colour 65280, and the plain click sets it on B and on every
        /// stop of C. B keeps transparency 0.5 and C's stops keep brightness 0.4 and transparency
        /// 0.3; gradient stops are indexed from 1.
        /// </summary>
        [Fact]
        public void ThemeColorCtrlClickReadsAFillAndAClickPaintsFills()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight21", "ctrl");
            Select(app, "B", "C");
            Click("buttonLight21");
            Shape b = Shape(app, "B"), c = Shape(app, "C");
            Assert.Equal(65280, b.Fill.ForeColor.RGB);
            Assert.Equal(0.5f, b.Fill.Transparency);
            Assert.All(c.Fill.GradientStops.Cast<GradientStop>(), s => Assert.Equal(65280, s.Color.RGB));
            Assert.Equal(0.4f, c.Fill.GradientStops[1].Color.Brightness);
            Assert.Equal(0.3f, c.Fill.GradientStops[2].Transparency);
        }

        /// <summary>
        /// Picking Accent2 from the menu makes the colour theme-linked, and the deck's Accent2 of
        /// 255 is why RGB 255 is asserted. A shift-click paints only the text fill and keeps its
        /// 0.2 transparency, an alt-click paints only the line, and the save item stores the value
        /// the test expects in ppCustomerColor.
        /// </summary>
        [Fact]
        public void ThemeColourItemThenShiftPaintsTextAltPaintsLinesAndSaveKeepsIt()
        {
            Application app = Open();
            ClickMenu("buttonLight21", "accent2ToolStripMenuItem");
            Select(app, "T");
            Click("buttonLight21", "shift");
            Shape t = Shape(app, "T");
            Font2 font = t.TextFrame2.TextRange.Font;
            Assert.Equal(MsoThemeColorIndex.msoThemeColorAccent2, font.Fill.ForeColor.ObjectThemeColor);
            Assert.Equal(255, font.Fill.ForeColor.RGB);
            Assert.Equal(0.2f, font.Fill.Transparency);
            // The line carries no theme colour yet, which shows shift painted the text alone.
            Assert.Equal(MsoThemeColorIndex.msoNotThemeColor, t.Line.ForeColor.ObjectThemeColor);
            Click("buttonLight21", "alt");
            Assert.Equal(MsoThemeColorIndex.msoThemeColorAccent2, t.Line.ForeColor.ObjectThemeColor);
            Assert.Equal(MsoThemeColorIndex.msoNotThemeColor, t.Fill.ForeColor.ObjectThemeColor);
            ClickMenu("buttonLight21", "saveColorToolStripMenuItem");
            Assert.Equal(-6, Properties.Settings.Default.ppCustomerColor);
        }

        /// <summary>
        /// With no colour read by an earlier ctrl-click, the click only shows the message and B's
        /// fill keeps the colour it opened with.
        /// </summary>
        [Fact]
        public void ThemeColorWithNothingReadAsksForACtrlRead()
        {
            Application app = Open();
            Select(app, "B");
            Assert.Contains("按Ctrl进行读取", MessageOf(() => Click("buttonLight21")));
            Assert.Equal(0xC47244, Shape(app, "B").Fill.ForeColor.RGB);
        }

        /// <summary>
        /// Each case aligns B and C on A, which stays put; the first three rows compare Left, the
        /// others Top. For example, centre puts A's centre x at 100 + 200/2 = 200, so B (width 100)
        /// goes to 150 and C (width 50) to 175. Bottom puts A's bottom at 150, so B (height 40)
        /// goes to 110 and C (height 60) to 90.
        /// </summary>
        [Theory]
        [InlineData("leftAlignToolStripMenuItem", true, 100, 100)]
        [InlineData("centerAlignToolStripMenuItem", true, 150, 175)]
        [InlineData("rightAlignToolStripMenuItem", true, 200, 250)]
        [InlineData("topAlignToolStripMenuItem", false, 50, 50)]
        [InlineData("middleAlignToolStripMenuItem", false, 80, 70)]
        [InlineData("bottomAlignToolStripMenuItem", false, 110, 90)]
        public void AlignItemLinesUpOnTheFirstShape(string item, bool across, float b, float c)
        {
            Application app = Open();
            Select(app, "A", "B", "C");
            Align(item);
            Func<string, float> at = n => across ? Shape(app, n).Left : Shape(app, n).Top;
            Assert.Equal(across ? 100 : 50, at("A"));
            Assert.Equal(b, at("B"));
            Assert.Equal(c, at("C"));
        }

        /// <summary>
        /// With a single shape the slide is the reference: the right edge 960 minus C's width 50
        /// gives 910. With a slide selected instead of shapes, bottom align moves every shape so
        /// its bottom sits at the slide height 540.
        /// </summary>
        [Fact]
        public void AlignOnOneShapeOrASlideGoesToTheSlideEdge()
        {
            Application app = Open();
            Select(app, "C");
            Align("rightAlignToolStripMenuItem");
            Assert.Equal(910, Shape(app, "C").Left);
            app.ActivePresentation.Slides[1].Select();
            Align("bottomAlignToolStripMenuItem");
            Assert.All(Page(app).Shapes.Cast<Shape>(), s => Assert.Equal(540, s.Top + s.Height));
        }

        /// <summary>
        /// Neither a text selection nor an empty selection moves anything. The expected array lists
        /// the lefts of A, B, C and T followed by their tops, all as in Deck.
        /// </summary>
        [Fact]
        public void AlignWithTextOrNothingSelectedMovesNoShape()
        {
            Application app = Open();
            Shape(app, "T").TextFrame2.TextRange.Select();
            Align("leftAlignToolStripMenuItem");
            app.ActiveWindow.Selection.Unselect();
            Align("bottomAlignToolStripMenuItem");
            Assert.Equal(new[] { 100f, 400, 600, 700, 50, 300, 200, 400 }, Page(app).Shapes.Cast<Shape>().Select(s => s.Left).Concat(Page(app).Shapes.Cast<Shape>().Select(s => s.Top)));
        }

        /// <summary>
        /// Both shapes are centred on the centre of their combined bounds. Left 100 to right 650
        /// gives x 375, and top 50 to bottom 260 gives y 155, so A (200 by 100) goes to 275,105 and
        /// C (50 by 60) to 350,125.
        /// </summary>
        [Fact]
        public void CenterMiddleCentresShapesOnEachOther()
        {
            Application app = Open();
            Select(app, "A", "C");
            AlignEx("centerMiddletoolStripMenuItem");
            Assert.Equal(new[] { 275f, 105f, 350f, 125f }, new[] { Shape(app, "A").Left, Shape(app, "A").Top, Shape(app, "C").Left, Shape(app, "C").Top });
        }

        /// <summary>
        /// Four loose shapes plus a group whose items repeat D1 to D4's tops and heights, so
        /// distribute on a selection and on a group's items share the same expected tops.
        /// </summary>
        private const string Row = @"Presentation
Slides
  Shapes Name=""D1"" Left=0 Top=400 Width=100 Height=50
  Shapes Name=""D2"" Left=50 Top=0 Width=50 Height=30
  Shapes Name=""D3"" Left=60 Top=10 Width=50 Height=30
  Shapes Name=""D4"" Left=500 Top=0 Width=100 Height=40
  Shapes Name=""G"" Type=msoGroup
    GroupItems Name=""g1"" Top=400 Height=50
    GroupItems Name=""g2"" Top=0 Height=30
    GroupItems Name=""g3"" Top=10 Height=30
    GroupItems Name=""g4"" Top=0 Height=40
";
        // Tall shapes, last above first, that do not fit between the two ends.
        private const string Tall = @"Presentation
Slides
  Shapes Name=""E1"" Top=300 Height=50
  Shapes Name=""E2"" Top=0 Height=150
  Shapes Name=""E3"" Top=50 Height=150
  Shapes Name=""E4"" Top=0 Height=100
  Shapes Name=""H"" Type=msoGroup
    GroupItems Name=""h1"" Top=300 Height=50
    GroupItems Name=""h2"" Top=0 Height=150
    GroupItems Name=""h3"" Top=50 Height=150
    GroupItems Name=""h4"" Top=0 Height=100
";

        /// <summary>
        /// Sorted by left, D1 at 0 and D4 at 500 stay in place. The span 0 to 600, less the widths
        /// 300, leaves three gaps of 100, so D2 goes to 100 + 100 = 200 and D3 to 250 + 100 = 350.
        /// </summary>
        [Fact]
        public void HdistributeKeepsTheEndsAndSpacesTheMiddle()
        {
            Application app = Open(Row);
            Select(app, "D1", "D2", "D3", "D4");
            AlignEx("hdistributeToolStripMenuItem");
            Assert.Equal(new[] { 0f, 200, 350, 500 }, new[] { "D1", "D2", "D3", "D4" }.Select(n => Shape(app, n).Left));
        }

        /// <summary>
        /// D1 stays at top 400 and D4 ends at top 0. The span 0 to 450, less the heights 150, gives
        /// gaps of 100. Stacking upward from D1 puts D2's bottom at 300 (top 270), D3's at 170 (top
        /// 140) and D4's at 40 (top 0).
        /// </summary>
        [Fact]
        public void VdistributePicksFromBottomToTopSpacesUpward()
        {
            Application app = Open(Row);
            Select(app, "D1", "D2", "D3", "D4");
            AlignEx("vdistributeToolStripMenuItem");
            Assert.Equal(new[] { 400f, 270, 140, 0 }, new[] { "D1", "D2", "D3", "D4" }.Select(n => Shape(app, n).Top));
        }

        /// <summary>
        /// The same upward spacing applies to a selected group's items, so g1 to g4 end at the tops
        /// D1 to D4 get above.
        /// </summary>
        [Fact]
        public void VdistributeSpacesTheItemsOfAGroupUpward()
        {
            Application app = Open(Row);
            Select(app, "G");
            AlignEx("vdistributeToolStripMenuItem");
            Assert.Equal(new[] { 400f, 270, 140, 0 }, Shape(app, "G").GroupItems.Cast<Shape>().Select(s => s.Top));
        }

        /// <summary>
        /// The heights 50 + 150 + 150 + 100 = 450 exceed the span 0 to 350. Instead of equal gaps,
        /// the tops are stepped evenly from 300 to 0 in three steps of 100, for loose shapes and
        /// group items alike.
        /// </summary>
        [Fact]
        public void VdistributeStepsTheTopsUpwardWhenTheShapesOrItemsDoNotFit()
        {
            Application app = Open(Tall);
            Select(app, "E1", "E2", "E3", "E4");
            AlignEx("vdistributeToolStripMenuItem");
            Assert.Equal(new[] { 300f, 200, 100, 0 }, new[] { "E1", "E2", "E3", "E4" }.Select(n => Shape(app, n).Top));
            Select(app, "H");
            AlignEx("vdistributeToolStripMenuItem");
            Assert.Equal(new[] { 300f, 200, 100, 0 }, Shape(app, "H").GroupItems.Cast<Shape>().Select(s => s.Top));
        }

        /// <summary>
        /// A slide selection gets the three-shape message from both items, and D2 keeps its left of
        /// 50.
        /// </summary>
        [Fact]
        public void DistributeWithSlidesSelectedSaysSo()
        {
            Application app = Open(Row);
            app.ActivePresentation.Slides[1].Select();
            Assert.Contains("请至少选择三个形状", MessageOf(() => AlignEx("hdistributeToolStripMenuItem")));
            Assert.Contains("请至少选择三个形状", MessageOf(() => AlignEx("vdistributeToolStripMenuItem")));
            Assert.Equal(50, Shape(app, "D2").Left);
        }

        /// <summary>
        /// With two shapes the horizontal item's message is worded differently from the vertical
        /// one, which is checked after clearing the selection; neither item moves D2.
        /// </summary>
        [Fact]
        public void DistributeWithFewerThanThreeShapesSaysSo()
        {
            Application app = Open(Row);
            Select(app, "D1", "D2");
            Assert.Contains("请选择至少三个形状", MessageOf(() => AlignEx("hdistributeToolStripMenuItem")));
            app.ActiveWindow.Selection.Unselect();
            Assert.Contains("请至少选择三个形状", MessageOf(() => AlignEx("vdistributeToolStripMenuItem")));
            Assert.Equal(50, Shape(app, "D2").Left);
        }

        /// <summary>
        /// Horizontal follow places each shape right after the previous one and on its top: B at
        /// A's right 300 and top 50, C at B's right 400. A ctrl vertical follow then stacks B under
        /// A (top 150) and C under B (top 190) while the lefts 300 and 400 stay.
        /// </summary>
        [Fact]
        public void FollowAlignChainsShapesCtrlKeepsTheOtherAxis()
        {
            Application app = Open();
            Select(app, "A", "B", "C");
            AlignEx("hfollowtoolStripMenuItem");
            Assert.Equal(new[] { 300f, 50, 400, 50 }, new[] { Shape(app, "B").Left, Shape(app, "B").Top, Shape(app, "C").Left, Shape(app, "C").Top });
            // Ctrl is held around the call because AlignEx takes no key argument.
            WithKeys("ctrl", () => AlignEx("vfollowtoolStripMenuItem"), host);
            Assert.Equal(new[] { 300f, 150, 400, 190 }, new[] { Shape(app, "B").Left, Shape(app, "B").Top, Shape(app, "C").Left, Shape(app, "C").Top });
        }

        /// <summary>
        /// Entering 4 stores guidesNum. The click then adds vertical guides at the quarters of the
        /// 960-wide slide, 240, 480 and 720, and turns guide display on. Shift gives horizontal
        /// guides at quarters of 540, ctrl puts the guides on the slide's layout, and a second
        /// plain click removes the vertical presentation guides.
        /// </summary>
        [Fact]
        public void GuidesHalveSplitsTheSlideAndEnterSavesTheCount()
        {
            Application app = Open();
            Enter(pane, "textBoxPlus4", "4");
            Assert.Equal(4, Properties.Settings.Default.guidesNum);
            Click("buttonLight23");
            Guides pres = app.ActivePresentation.Guides, layout = Page(app).CustomLayout.Guides;
            Assert.Equal(MsoTriState.msoTrue, app.DisplayGuides);
            Assert.Equal(new[] { 240f, 480, 720 }, Positions(pres, PpGuideOrientation.ppVerticalGuide));
            Click("buttonLight23", "shift");
            Assert.Equal(new[] { 135f, 270, 405 }, Positions(pres, PpGuideOrientation.ppHorizontalGuide));
            Click("buttonLight23", "ctrl");
            Assert.Equal(new[] { 240f, 480, 720 }, Positions(layout, PpGuideOrientation.ppVerticalGuide));
            Click("buttonLight23");
            Assert.Empty(Positions(pres, PpGuideOrientation.ppVerticalGuide));
        }

        /// <summary>
        /// Setting Text directly skips the Enter save, so only the click sees the count 1, which it
        /// refuses without adding a guide.
        /// </summary>
        [Fact]
        public void GuidesHalveRefusesACountBelowTwo()
        {
            Application app = Open();
            Find<TextBox>(pane, "textBoxPlus4").Text = "1";
            Assert.Contains("大于1的正整数", MessageOf(() => Click("buttonLight23")));
            Assert.Equal(0, app.ActivePresentation.Guides.Count);
        }

        /// <summary>
        /// The deck gains presentation guides at vertical 100.5 and horizontal 20, plus a layout
        /// guide at 10. For A (x 100 and 300, y 50 and 150), the 100.5 guide counts as lying on the
        /// left edge and is removed, 300 is added, 20 lies on no edge and stays, and 50 and 150 are
        /// added. Without a selection the click clears only the presentation guides; with ctrl it
        /// clears the layout's.
        /// </summary>
        [Fact]
        public void DelGuidesTogglesGuidesAtTheShapeEdgesAndClearsThemWithoutOne()
        {
            // The replacement nests the two guide lines under Presentation and the
            // CustomLayout.Guides line under the slide, by indentation.
            Application app = Open(Deck.Replace("Slides\n", "  Guides Orientation=ppVerticalGuide Position=100.5\n  Guides Orientation=ppHorizontalGuide Position=20\nSlides\n    CustomLayout.Guides Position=10\n"));
            Guides pres = app.ActivePresentation.Guides, layout = Page(app).CustomLayout.Guides;
            Select(app, "A");
            Click("buttonLight24");
            Assert.Equal(new[] { 300f }, Positions(pres, PpGuideOrientation.ppVerticalGuide));
            Assert.Equal(new[] { 20f, 50, 150 }, Positions(pres, PpGuideOrientation.ppHorizontalGuide));
            app.ActiveWindow.Selection.Unselect();
            Click("buttonLight24");
            Assert.Equal(0, pres.Count);
            Assert.Equal(1, layout.Count);
            Click("buttonLight24", "ctrl");
            Assert.Equal(0, layout.Count);
        }
    }
}
