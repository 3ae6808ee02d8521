/*
 * Tests for the add-in's task pane. They cover the ribbon button that toggles it, folding of its
 * seven label-headed sections, docking from its context menu, and restoring saved settings on
 * load. They also cover three shape tools: rounded corners, format copying and guide alignment.
 * Each test builds the slide deck from the Deck description and opens the pane through
 * PaneTestBase. Settings are written by the pane and read back here through
 * Properties.Settings.Default.
 */
using System.Drawing;
using Microsoft.Office.Tools;

namespace OneKeyToolsPlus.Tests
{
    public class PaneTests : PaneTestBase
    {
        /// <summary>
        /// Two guides (vertical at 480, horizontal at 285) and three shapes: T is a 200×100 rounded
        /// rectangle with corner adjustment 0.2, A is a plain 50×40 shape, and B is a 100×80
        /// rounded rectangle at (470, 250).
        /// </summary>
        private const string Deck = @"Presentation
  Guides Orientation=ppVerticalGuide Position=480
  Guides Orientation=ppHorizontalGuide Position=285
Slides
  Shapes Name=""T"" AutoShapeType=msoShapeRoundedRectangle Width=200 Height=100 Fill.ForeColor.RGB=255 Line.ForeColor.RGB=65280 Line.Weight=3
    Adjustments Value=0.2
  Shapes Name=""A"" Left=300 Width=50 Height=40
  Shapes Name=""B"" AutoShapeType=msoShapeRoundedRectangle Left=470 Top=250 Width=100 Height=80
";

        /// <summary>
        /// The light grey background given to the base is what the theme check in the load test
        /// contrasts with a dark one.
        /// </summary>
        public PaneTests() : base(Deck, Color.FromArgb(230, 230, 230)) { }

        /// <summary>
        /// Section headers are named label1 to label7, and each sits above the panel with the same
        /// number.
        /// </summary>
        private Label Label(int n) => Find<Label>(pane, "label" + n);

        [Fact]
        public void RibbonButtonShowsAndHidesThePane()
        {
            Start(Deck);
            ClickRibbon("工具窗格");
            CustomTaskPane tp = Globals.Ribbons.Ribbon1.PPane;
            Assert.True(tp.Visible);
            Assert.IsType<PlusPane>(tp.Control);
            Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionRight, tp.DockPosition);
            Assert.Equal(Properties.Settings.Default.ppWidth, tp.Width);
            ClickRibbon("工具窗格");
            Assert.False(tp.Visible);
            // The second click only hides the pane; the ribbon keeps the same CustomTaskPane
            // object rather than building a new one.
            Assert.Same(tp, Globals.Ribbons.Ribbon1.PPane);
        }

        [Fact]
        public void LabelClickFoldsItsSectionAndSavesIt()
        {
            Open();
            int below = Label(3).Top;
            // Folding hides panel1, marks its label with the "title" tag, stores false in
            // ppTitle1, and pulls the sections below it upward.
            Raise(Label(1), "OnClick", EventArgs.Empty);
            Assert.False(Find<Panel>(pane, "panel1").Visible);
            Assert.Equal("title", Label(1).Tag);
            Assert.False(Properties.Settings.Default.ppTitle1);
            Assert.True(Label(3).Top < below);
            Raise(Label(1), "OnClick", EventArgs.Empty);
            Assert.True(Properties.Settings.Default.ppTitle1);
            Assert.Equal(below, Label(3).Top);
        }

        [Fact]
        public void MenuFoldsAndUnfoldsEverySection()
        {
            Open();
            // Label7 is the last header, so its Top shows that every fold above it moved it up and
            // every unfold moved it back.
            int below = Label(7).Top;
            ((ToolStripMenuItem)pane.ContextMenuStrip.Items["AllFold"]).PerformClick();
            Assert.All(Enumerable.Range(1, 7), n => Assert.False(Find<Panel>(pane, "panel" + n).Visible));
            Assert.All(Enumerable.Range(1, 7), n => Assert.Equal("title", Label(n).Tag));
            Assert.True(Label(7).Top < below);
            ((ToolStripMenuItem)pane.ContextMenuStrip.Items["AllUnfold"]).PerformClick();
            Assert.All(Enumerable.Range(1, 7), n => Assert.True(Find<Panel>(pane, "panel" + n).Visible));
            Assert.All(Enumerable.Range(1, 7), n => Assert.Equal("", Label(n).Tag));
            Assert.Equal(below, Label(7).Top);
        }

        [Fact]
        public void DockMenuMovesThePaneAndSavesWhere()
        {
            Open();
            var menu = pane.ContextMenuStrip;
            ((ToolStripMenuItem)menu.Items["moveToTop"]).PerformClick();
            CustomTaskPane tp = Globals.Ribbons.Ribbon1.PPane;
            Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionTop, tp.DockPosition);
            // The saved dock codes seen in these tests are 0 for left, 2 for top and 3 for bottom.
            Assert.Equal(2, Properties.Settings.Default.PPanelLocation);
            Assert.True(((ToolStripMenuItem)menu.Items["moveToTop"]).Checked);
            // When docked on top, the height fits the tallest stacked column: panel6 plus its
            // label plus 18. Label6 then shares a row with label4.
            Assert.Equal(pane.Controls["panel6"].Height + Label(6).Height + 18, tp.Height);
            Assert.Equal(tp.Height, Properties.Settings.Default.ppHeight);
            Assert.Equal(Label(4).Top, Label(6).Top);
            ((ToolStripMenuItem)menu.Items["moveToLeft"]).PerformClick();
            Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionLeft, tp.DockPosition);
            Assert.Equal(0, Properties.Settings.Default.PPanelLocation);
            Assert.False(((ToolStripMenuItem)menu.Items["moveToTop"]).Checked);
            // When docked on the left again, the width is the right edge of panel1 plus the width
            // of buttonLight7 plus 7.
            Assert.Equal(pane.Controls["panel1"].Right + Find<Button>(pane, "buttonLight7").Width + 7, tp.Width);
        }

        [Fact]
        public void LoadRestoresTheSavedPaneAndTakesTheThemeFromTheBackground()
        {
            // These settings are written before Open, so they check that loading reads them back.
            Properties.Settings.Default.ppTitle3 = false;
            Properties.Settings.Default.PPanelLocation = 3;
            Properties.Settings.Default.ppSpacing = 1.2f;
            Properties.Settings.Default.guidesNum = 4;
            // A background of 0x26 grey (38, 38, 38) is dark, and the pane records theme 2 in
            // DarkMode.
            Open(back: Color.FromArgb(0x26, 0x26, 0x26));
            Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionBottom, Globals.Ribbons.Ribbon1.PPane.DockPosition);
            Assert.True(((ToolStripMenuItem)pane.ContextMenuStrip.Items["moveToBottom"]).Checked);
            Assert.False(Find<Panel>(pane, "panel3").Visible);
            Assert.Equal("1.2", Find<TextBox>(pane, "textBoxPlus1").Text);
            Assert.Equal("4", Find<TextBox>(pane, "textBoxPlus4").Text);
            Assert.Equal(2, Properties.Settings.Default.DarkMode);
        }

        [Fact]
        public void RoundedRectangleGivesOthersTheSameCornerSize()
        {
            Application app = Open();
            Select(app, "T");
            // Ctrl-click reads T's corner: adjustment 0.2 on its shorter side of 100 gives a
            // radius of 20.
            Click("buttonLight1", "ctrl");
            Select(app, "A", "B");
            Click("buttonLight1");
            Shape a = Shape(app, "A"), b = Shape(app, "B");
            Assert.Equal(MsoAutoShapeType.msoShapeRoundedRectangle, a.AutoShapeType);
            // The same 20-point radius is turned into a fraction of each shape's shorter side:
            // 20/40 = 0.5 for A and 20/80 = 0.25 for B. A is also converted to a rounded
            // rectangle.
            Assert.Equal(20f / 40, a.Adjustments[1], 4);
            Assert.Equal(20f / 80, b.Adjustments[1], 4);
            Assert.Equal(0.2f, Shape(app, "T").Adjustments[1], 4);
        }

        [Fact]
        public void RoundedRectangleWithNothingStoredSaysSo()
        {
            Application app = Open();
            Select(app, "A");
            // With no corner stored yet, the button shows a message asking the user to select an
            // object and Ctrl-click first, and A stays a plain rectangle.
            Assert.Contains("请先选中对象，按Ctrl单击本按钮进行初始化读取", MessageOf(() => Click("buttonLight1")));
            Assert.Equal(MsoAutoShapeType.msoShapeRectangle, Shape(app, "A").AutoShapeType);
        }

        [Fact]
        public void FormatUniteCopiesFillAndLine()
        {
            Application app = Open();
            Select(app, "T");
            Click("buttonLight2", "ctrl");
            Select(app, "A");
            Click("buttonLight2");
            Shape a = Shape(app, "A");
            Assert.Equal(255, a.Fill.ForeColor.RGB);
            Assert.Equal(65280, a.Line.ForeColor.RGB);
            Assert.Equal(3f, a.Line.Weight);
        }

        [Fact]
        public void AlignToGuidesMovesTheNearestEdgeOrCentreOntoAGuide()
        {
            Application app = Open();
            Select(app, "A", "B");
            // A's edges are 300 and 350 and its centre is 325. The nearest point to the 480 guide
            // is the right edge, so Left becomes 430. B's left edge at 470 is only 10 away, so B's
            // Left becomes 480. Without Shift nothing moves vertically.
            Click("buttonLight3");
            Assert.Equal(480f, Shape(app, "A").Left + 50);
            Assert.Equal(480f, Shape(app, "B").Left);
            Assert.Equal(250f, Shape(app, "B").Top);
            Select(app, "B");
            Click("buttonLight3", "shift");
            // With Shift, B's top 250, centre 290 and bottom 330 are compared with the 285 guide.
            // The centre is nearest, so Top becomes 285 − 40 = 245.
            Assert.Equal(285f, Shape(app, "B").Top + 40);
        }
    }
}
