/*
 * Drives the GradientAreas dialog, which lists a shape's fill stops as rows and edits them through
 * sliders, buttons, row icons and a menu. The shapes are G, with three gradient stops, and the
 * solid shapes S and T. Open selects a shape and opens the dialog from the ribbon. By default it
 * then clicks buttonDark1 to read the fill into the list, and it keeps the form in a field for
 * Dispose to close. Each test selects rows, acts, and reads colours and positions back through
 * Stops in the fill's own order. Near allows for the rounding of the dialog's 8-bit HSL.
 */
namespace OneKeyToolsPlus.Tests
{
    public class GradientAreasTests : IDisposable
    {
        /// <summary>
        /// Colours are packed as red + green·256 + blue·65536, the layout Color.RGB uses, so Red is
        /// 255 and Blue is 255·65536.
        /// </summary>
        private const int Red = 255, Green = 65280, Blue = 16711680;
        // G's stops in insertion order: red at 0, blue at 1, green at 0.3; the list shows 01, 03, 02.
        private const string Deck = @"Presentation
Slides
  Shapes Name=""G"" Fill.Type=msoFillGradient
    Fill.GradientStops Color.RGB=255 Position=0
    Fill.GradientStops Color.RGB=16711680 Position=1
    Fill.GradientStops Color.RGB=65280 Position=0.3
  Shapes Name=""S"" Fill.ForeColor.RGB=8421504
  Shapes Name=""T"" Fill.ForeColor.RGB=255
";
        // G with a fourth stop, red at 0.3, on the green stop's place.
        private static readonly string Overlap = Deck.Replace("Position=0.3\n", "Position=0.3\n    Fill.GradientStops Color.RGB=255 Position=0.3\n");

        /// <summary>
        /// Set by Open, so Dispose closes the dialog even when an assertion fails partway through.
        /// </summary>
        private GradientAreas form;

        public void Dispose() => form?.Close();

        /// <summary>Opens the dialog from the ribbon, with the shape selected, and clicks 读取 unless told not to; the test's end closes it.</summary>
        private GradientAreas Open(Application app, string shape, bool read = true)
        {
            // The shape is selected before the ribbon click, so the dialog opens with it selected.
            Select(app, shape);
            ClickRibbon("渐变区域");
            GradientAreas f = form = OpenForm<GradientAreas>();
            Pump(100);
            // buttonDark1 is 读取; with read false the test acts on the shape without reading it
            // into the list first.
            if (read) Click(f, "buttonDark1");
            return f;
        }

        private static ListBoxPlus List(Form f) => Find<ListBoxPlus>(f, "listBoxPlus1");
        /// <summary>
        /// The names the rows show, in list order, which is position order rather than stop order.
        /// </summary>
        private static string[] Rows(Form f) => Enumerable.Range(0, List(f).Items.Count).Select(i => List(f).Items[i].Name).ToArray();
        /// <summary>
        /// Stops come in the fill's own order, not by position: G's sit at 0, 1 and 0.3.
        /// </summary>
        private static GradientStop[] Stops(Application app, string name = "G") => Shape(app, name).Fill.GradientStops.Cast<GradientStop>().ToArray();
        private static float[] Positions(Application app) => Stops(app).Select(s => s.Position).ToArray();
        private static int[] Colours(Application app, string name = "G") => Stops(app, name).Select(s => s.Color.RGB).ToArray();

        /// <summary>Moves the mouse onto a row's text and, unless told not to, clicks it.</summary>
        private static void ClickRow(ListBoxPlus list, int row, bool click = true)
        {
            System.Drawing.Rectangle r = list.GetItemRectangle(row);
            // 30 pixels in and 5 down lands on the row's text, left of the icons, which are
            // measured from the right edge; the move comes before the click as with a real mouse.
            var text = new MouseEventArgs(MouseButtons.Left, 1, r.X + 30, r.Y + 5, 0);
            Raise(list, "OnMouseMove", text);
            if (click) Raise(list, "OnMouseClick", text);
        }

        /// <summary>Clicks a row's icon as the user does: pick the row (unless picked), hover the icon (x from the right edge), click it.</summary>
        private static void ClickIcon(ListBoxPlus list, int row, int fromRight, bool pick = true)
        {
            ClickRow(list, row, pick);
            System.Drawing.Rectangle r = list.GetItemRectangle(row);
            // The extra 10 and Top + 12 land inside an icon: fromRight 64 gives x = Width - 54,
            // inside the down icon drawn from Width - 64 to Width - 44.
            var icon = new MouseEventArgs(MouseButtons.Left, 1, r.Width - fromRight + 10, r.Top + 12, 0);
            Raise(list, "OnMouseMove", icon);
            Raise(list, "OnMouseClick", icon);
        }

        /// <summary>Colours go through 8-bit HSL in the list, so each channel may move by one.</summary>
        private static void Near(int expected, int actual)
        {
            // Compares red, green and blue bytes one at a time, each within two either way.
            for (int shift = 0; shift < 24; shift += 8)
                Assert.InRange((actual >> shift & 255) - (expected >> shift & 255), -2, 2);
        }

        [Fact]
        public void ReadListsStopsInPositionOrder()
        {
            GradientAreas f = Open(Start(Deck), "G");
            // Rows sort by position but keep their stop number, so stop 03 at 30% comes before 02
            // at 100%.
            Assert.Equal(new[] { " 01 |  位置： 0%", " 03 |  位置： 30%", " 02 |  位置： 100%" }, Rows(f));
        }

        [Fact]
        public void ReadShowsASolidFillAsOneRow()
        {
            GradientAreas f = Open(Start(Deck), "S");
            // A solid fill still shows one row, at 0%.
            Assert.Equal(new[] { " 01 |  位置： 0%" }, Rows(f));
        }

        [Fact]
        public void PositionSliderMovesTheSelectedStop()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // Row 1 is stop 03; the slider at 70 moves it to 0.7 while the fill keeps its stop
            // order.
            List(f).SetSelected(1, true);
            Slide(f, "trackBarPlus1", 70);
            Assert.Equal(new[] { 0f, 1f, 0.7f }, Positions(app));
            Assert.Equal(" 03 |  位置： 70%", Rows(f)[1]);
        }

        [Fact]
        public void AMouseClickOnARowFillsTheSliders()
        {
            GradientAreas f = Open(Start(Deck), "G");
            ListBoxPlus list = List(f);
            foreach (int row in new[] { 1, 2 })
            {
                System.Drawing.Rectangle r = list.RectangleToScreen(list.GetItemRectangle(row));
                // Real pointer events through xdotool on screen coordinates, with pumps so the
                // pointer arrives and each click is handled; the last click is on row 2, stop 02
                // at 100%, so slider and box read 100.
                Xdotool($"mousemove {r.X + 30} {r.Y + 8}");
                Pump(200);
                Xdotool("click 1");
                Pump();
            }
            Assert.Equal(100, Find<TrackBarPlus>(f, "trackBarPlus1").Value);
            Assert.Equal("100", Find<TextBoxPlus>(f, "textBoxPlus1").Text);
        }

        [Fact]
        public void TypingAPositionMovesTheSelectedStop()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            List(f).SetSelected(1, true);
            TextBoxPlus box = Find<TextBoxPlus>(f, "textBoxPlus1");
            // OnEnter is raised before typing. The test expects 250, above 100, to put the stop at
            // 1 and rewrite the box to 100.
            Raise(box, "OnEnter", EventArgs.Empty);
            box.Text = "250";
            Assert.Equal(1f, Stops(app)[2].Position);
            Assert.Equal("100", box.Text);
        }

        [Fact]
        public void TransparencySliderSetsTheSelectedStops()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            List(f).SetSelected(0, true);
            // Rows 0 and 2 are stops 01 and 02, fill indices 0 and 1, so transparency 0.4 goes to
            // those two while stop 03 stays at 0.
            List(f).SetSelected(2, true);
            Slide(f, "trackBarPlus2", 40);
            Assert.Equal(new[] { 0.4f, 0.4f, 0f }, Stops(app).Select(s => s.Transparency));
        }

        [Fact]
        public void HueSliderTurnsRedToGreen()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            List(f).SetSelected(0, true);
            // Row 0 is stop 01, red; hue 85 is the third of 255 that ColorPlus gives pure green.
            Slide(f, "trackBarPlus3", 85);
            Near(Green, Stops(app)[0].Color.RGB);
        }

        [Fact]
        public void SaturationSliderAtZeroGivesGrey()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            List(f).SetSelected(0, true);
            // With saturation 0 only lightness is left, so red, at lightness about 128, becomes
            // mid grey 0x808080.
            Slide(f, "trackBarPlus4", 0);
            Near(0x808080, Stops(app)[0].Color.RGB);
        }

        [Fact]
        public void LightnessSliderSetsBlackAndWhiteThroughBrightness()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // Row 2 is stop 02, blue, fill index 1.
            List(f).SetSelected(2, true);
            Slide(f, "trackBarPlus5", 0);
            // The ends 0 and 255 are written as Brightness -1 and 1 with the RGB left blue.
            Assert.Equal(-1f, Stops(app)[1].Color.Brightness);
            Slide(f, "trackBarPlus5", 255);
            Assert.Equal(1f, Stops(app)[1].Color.Brightness);
            Assert.Equal(Blue, Stops(app)[1].Color.RGB);
            // 191 lies between the ends, so it goes into the RGB instead: blue at lightness 0.75
            // gives blue 255 and red and green 128, packed 0xFF8080, with brightness back at 0.
            Slide(f, "trackBarPlus5", 191);
            Near(0xFF8080, Stops(app)[1].Color.RGB);
            Assert.Equal(0f, Stops(app)[1].Color.Brightness);
            // The row keeps the lighter colour, so 同色 spreads it.
            Click(f, "buttonLight1");
            // Stop 01, fill index 0, takes on the lightened blue.
            Near(0xFF8080, Stops(app)[0].Color.RGB);
        }

        [Fact]
        public void SameColourGivesEveryStopTheSelectedColour()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            List(f).SetSelected(1, true);
            // Row 1 is stop 03, green.
            Click(f, "buttonLight1");
            foreach (int c in Colours(app)) Near(Green, c);
        }

        [Fact]
        public void SameColourTurnsASolidIntoTwoStops()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "S");
            // On solid S, 同色 makes a two-stop gradient of its colour 0x808080, and the list then
            // shows two rows.
            Click(f, "buttonLight1");
            Assert.Equal(MsoFillType.msoFillGradient, Shape(app, "S").Fill.Type);
            Assert.Equal(new[] { 0x808080, 0x808080 }, Colours(app, "S"));
            Assert.Equal(2, List(f).Items.Count);
        }

        [Fact]
        public void EvenSpacingSpreadsTheStops()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // The stops at 0 and 1 stay where they are, and the inner one moves to the midpoint:
            // 0.3 becomes 0.5.
            Click(f, "buttonLight2");
            Assert.Equal(new[] { 0f, 1f, 0.5f }, Positions(app));
        }

        [Fact]
        public void EvenSpacingWithoutReadSpreadsTheInnerStopsOfTheSelection()
        {
            // Stop 01 starts at 0.2, so without a read the inner stop goes halfway between 0.2 and
            // 1, to 0.6.
            var app = Start(Deck.Replace("Position=0\n", "Position=0.2\n"));
            GradientAreas f = Open(app, "G", read: false);
            Click(f, "buttonLight2");
            Assert.Equal(new[] { 0.2f, 1f, 0.6f }, Positions(app));
        }

        [Fact]
        public void EvenSpacingAsksForSameColourOnASolid()
        {
            GradientAreas f = Open(Start(Deck), "S");
            // A solid has no stops to space, so the dialog asks for 同色 first.
            Assert.Contains("请先点同色按钮", MessageOf(() => Click(f, "buttonLight2")));
        }

        [Fact]
        public void SwapColoursReversesThemByPosition()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // Colours reverse along position order: the stop at 0 takes blue, the one at 1 takes
            // red, and green stays at 0.3; positions do not move.
            Click(f, "buttonLight3");
            Assert.Equal(new[] { Blue, Red, Green }, Colours(app));
            Assert.Equal(new[] { 0f, 1f, 0.3f }, Positions(app));
        }

        [Fact]
        public void SharpenPutsTwoStopsBetweenEachPair()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            Click(f, "buttonLight4");
            // Each neighbouring pair gets two stops at one point halfway between them, the left
            // and right colour, giving a hard edge: red and green at 0.15, green and blue at 0.65.
            Assert.Equal(new[] { Red, Blue, Green, Red, Green, Green, Blue }, Colours(app));
            Assert.Equal(new[] { 0f, 1f, 0.3f, 0.15f, 0.15f, 0.65f, 0.65f }, Positions(app));
            Assert.Equal(7, List(f).Items.Count);
        }

        [Fact]
        public void SharpenRefusesAPointOutOfRange()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // 150 is outside the 0 to 100 the message names, so no stop is added and three remain.
            Find<TextBoxPlus>(f, "textBoxPlus6").Text = "150";
            Assert.Contains("0≤ A ≤100", MessageOf(() => Click(f, "buttonLight4")));
            Assert.Equal(3, Stops(app).Length);
        }

        [Fact]
        public void CopyToGivesTheSelectedShapeTheGradient()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // T is selected after the read, so buttonLight5 copies the listed gradient onto it;
            // T's stops come out in position order, unlike G's.
            Select(app, "T");
            Click(f, "buttonLight5");
            int[] c = Colours(app, "T");
            Near(Red, c[0]); Near(Green, c[1]); Near(Blue, c[2]);
            Assert.Equal(new[] { 0f, 0.3f, 1f }, Stops(app, "T").Select(s => s.Position));
        }

        [Fact]
        public void MoveIconsSwapPositionsWithTheNeighbourRow()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // fromRight 46 on row 2 is the up icon: stop 02 at 1 swaps positions with stop 03 at
            // 0.3, and the list then shows 02 at 30%.
            ClickIcon(List(f), 2, 46);
            Assert.Equal(new[] { 0f, 0.3f, 1f }, Positions(app));
            Assert.Equal(" 02 |  位置： 30%", Rows(f)[1]);
            // fromRight 68 hits row 0's down icon: stop 01 at 0 swaps with stop 02, now at 0.3.
            ClickIcon(List(f), 0, 68);
            Assert.Equal(new[] { 0.3f, 0f, 1f }, Positions(app));
        }

        [Fact]
        public void MoveIconsActWhereTheyAreDrawnAndOnlyWhereTheSelectionCanMove()
        {
            var app = Start(Overlap);
            GradientAreas f = Open(app, "G");
            ListBoxPlus list = List(f);
            // The right part of row 01's down icon (drawn from Width-64 to Width-44).
            ClickIcon(list, 0, 56);
            Assert.Equal(new[] { 0.3f, 1f, 0f, 0.3f }, Positions(app));
            // Row 2 picked, then Ctrl+click on rows 4 and 3: the selection reaches the last row,
            // so its down icon is neither drawn nor armed.
            ClickRow(list, 1);
            // Ctrl goes down through OnKeyDown with the key code and the modifier and comes up
            // through OnKeyUp, so the two row clicks between add to the selection.
            Raise(list, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            ClickRow(list, 3);
            ClickRow(list, 2);
            Raise(list, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
            ClickIcon(list, 1, 64, pick: false);
            Assert.Equal(new[] { 0.3f, 1f, 0f, 0.3f }, Positions(app));
            // The selection is kept as rows 1 to 3.
            Assert.Equal(new[] { 1, 2, 3 }, list.SelectedIndices.Cast<int>());
        }

        [Fact]
        public void DeleteIconRemovesTheStop()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // fromRight 24 is the delete icon, and its confirmation is answered with OK; row 1 is
            // stop 03, green, so red and blue remain.
            MessageOf(() => ClickIcon(List(f), 1, 24), "OK");
            Assert.Equal(new[] { Red, Blue }, Colours(app));
            Assert.Equal(2, List(f).Items.Count);
        }

        [Fact]
        public void DeletingAllButOneStopLeavesASolid()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // Ctrl+A selects every row, so the icon is clicked without picking one; a single red
            // stop is left, as a solid fill.
            Raise(List(f), "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
            MessageOf(() => ClickIcon(List(f), 0, 24, pick: false), "OK");
            Assert.Equal(new[] { " 01 |  位置： 0%" }, Rows(f));
            Near(Red, Shape(app, "G").Fill.ForeColor.RGB);
            Assert.Equal(MsoFillType.msoFillSolid, Shape(app, "G").Fill.Type);
        }

        [Fact]
        public void MenuCopyStopsAddsACopyAfterEach()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            // Field reaches the designer's menu item, as a ToolStripMenuItem is not a Control that
            // Find could search for.
            Field<ToolStripMenuItem>(f, "CopyItemsToolStripMenuItem").PerformClick();
            // Each stop in position order gets a copy halfway to the next: red at 0.15, green at
            // 0.65, and blue, with no next, at its own 1.
            Assert.Equal(new[] { Red, Blue, Green, Red, Green, Blue }, Colours(app));
            Assert.Equal(new[] { 0f, 1f, 0.3f, 0.15f, 0.65f, 1f }, Positions(app));
        }

        [Fact]
        public void MenuDeleteOverlapsRemovesStopsOnOnePosition()
        {
            var app = Start(Overlap);
            GradientAreas f = Open(app, "G");
            Field<ToolStripMenuItem>(f, "DeleteRepeatToolStripMenuItem").PerformClick();
            // Green and red both sat at 0.3 and both go, leaving red at 0 and blue at 1.
            Assert.Equal(new[] { Red, Blue }, Colours(app));
            Assert.Equal(2, List(f).Items.Count);
        }

        [Fact]
        public void MenuReorderNumbersStopsByPosition()
        {
            var app = Start(Deck);
            GradientAreas f = Open(app, "G");
            Field<ToolStripMenuItem>(f, "OrderByItemsToolStripMenuItem").PerformClick();
            // Stops are renumbered so the fill's order follows position, and the row at 30% is now
            // named 02.
            Assert.Equal(new[] { Red, Green, Blue }, Colours(app));
            Assert.Equal(new[] { 0f, 0.3f, 1f }, Positions(app));
            Assert.Equal(" 02 |  位置： 30%", Rows(f)[1]);
        }

        [Fact]
        public void MenuSelectsRowsOfTheSamePositionOrColour()
        {
            GradientAreas f = Open(Start(Overlap), "G");
            List(f).SetSelected(1, true);
            Field<ToolStripMenuItem>(f, "SelFromPosToolStripMenuItem").PerformClick();
            // Row 1 is green at 0.3, a position shared with the added red stop, so two rows end up
            // selected.
            Assert.Equal(2, List(f).SelectedItems.Count);
            List(f).SelectedItems.Clear();
            List(f).SetSelected(0, true);
            Field<ToolStripMenuItem>(f, "SelFromColToolStripMenuItem").PerformClick();
            // Row 0 is red at 0, and the only other red, at 0.3, is row 2.
            Assert.Equal(new[] { 0, 2 }, List(f).SelectedIndices.Cast<int>());
        }
    }
}
