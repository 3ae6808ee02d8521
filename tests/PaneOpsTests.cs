/*
 * Exercises the pane's size, copy, line-spacing, insert, duplicate, cut, picture and batch tools
 * on one two-slide deck, then asserts the frames, text, spacing and names that result. Frames
 * compare as left, top, width and height, as the cross-size numbers show. Batch selects an
 * operation in the combo box and then enters text in the batch box. Last returns the
 * highest-indexed shape, where the tests expect a new one, and Spacing reads a shape's paragraph
 * format.
 */
namespace OneKeyToolsPlus.Tests
{
    /// <summary>The pane's size, copy, spacing, insert, duplicate, cut and picture tools and the batch text box (PlusPane.SizePasteSpacing, LineSpacingBatch and InsertCopyCut files).</summary>
    public class PaneOpsTests : PaneTestBase
    {
        /// <summary>
        /// Edge runs from 900 to 1020, past the 960-wide slide. Pic shows its 600 by 300 source at
        /// 300 by 150. T1's text fits on one line while T2's wraps in its 60-wide box, which the
        /// spacing tests rely on. Slide Two is empty, ready for pasting.
        /// </summary>
        private const string Deck = @"Presentation
Slides Name=""One""
  Shapes Name=""A"" Left=100 Top=100 Width=120 Height=60
  Shapes Name=""B"" Left=300 Top=100 Width=40 Height=40
  Shapes Name=""C"" Left=500 Top=100 Width=80 Height=20
  Shapes Name=""Edge"" Left=900 Top=400 Width=120 Height=60
  Shapes Name=""Pic"" Type=msoPicture Left=100 Top=300 Width=300 Height=150 PictureFormat.OriginalWidth=600 PictureFormat.OriginalHeight=300
  Shapes Name=""T1"" Type=msoTextBox Left=600 Top=300 Width=200 Height=40
    TextFrame2.TextRange Text=""一行"" ParagraphFormat.SpaceWithin=2
  Shapes Name=""T2"" Type=msoTextBox Left=600 Top=360 Width=60 Height=80
    TextFrame2.TextRange Text=""四行的字四行的字"" ParagraphFormat.SpaceWithin=2
Slides Name=""Two""
";

        public PaneOpsTests() : base(Deck) { }

        /// <summary>Picks the batch operation and enters the text.</summary>
        private void Batch(string operation, string text)
        {
            // The operation is chosen before Enter, which is what runs it in these tests.
            Find<ComboBox>(pane, "comboBoxPlus2").SelectedItem = operation;
            Enter(pane, "textBoxPlus2", text);
        }

        /// <summary>
        /// Shapes are indexed from 1, so Count gives the last, topmost one.
        /// </summary>
        private static Shape Last(Application app) => Page(app).Shapes[Page(app).Shapes.Count];
        private static ParagraphFormat2 Spacing(Application app, string name) => Shape(app, name).TextFrame2.TextRange.ParagraphFormat;

        /// <summary>
        /// Ctrl records A's size of 120 by 60. B, centred at 320,120, then takes that size around
        /// its centre: left 260, top 90.
        /// </summary>
        [Fact]
        public void CrossSizeRecordsWithCtrlThenSizesAroundTheCentre()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight4", "ctrl");
            Select(app, "B");
            Click("buttonLight4");
            Assert.Equal(new[] { 260f, 90f, 120f, 60f }, Frame(Shape(app, "B")));
        }

        /// <summary>
        /// Pic's centre 250,375 gives the frame 230,355,40,40. The 2:1 picture is kept at 80 by 40
        /// inside the 40 by 40 box with offset 0, so its sides are cropped evenly rather than
        /// squeezed.
        /// </summary>
        [Fact]
        public void CrossSizeFitsAPictureByCroppingNotStretching()
        {
            Application app = Open();
            Select(app, "B");
            Click("buttonLight4", "ctrl");
            Select(app, "Pic");
            Click("buttonLight4");
            Shape pic = Shape(app, "Pic");
            Assert.Equal(new[] { 230f, 355f, 40f, 40f }, Frame(pic));
            Assert.Equal(80f, pic.PictureFormat.Crop.PictureWidth, 3);
            Assert.Equal(40f, pic.PictureFormat.Crop.PictureHeight, 3);
            Assert.Equal(0f, pic.PictureFormat.Crop.PictureOffsetX, 1);
        }

        /// <summary>
        /// Ctrl records A and B. After moving to slide 2, the plain click pastes them there under
        /// the same names, at 100,100 and 300,100.
        /// </summary>
        [Fact]
        public void CopyPastePutsTheRecordedShapesAtTheirPlacesOnAnotherSlide()
        {
            Application app = Open();
            Select(app, "A", "B");
            Click("buttonLight5", "ctrl");
            app.ActiveWindow.View.GotoSlide(2);
            Click("buttonLight5");
            Shapes two = app.ActivePresentation.Slides[2].Shapes;
            Assert.Equal(new[] { "A", "B" }, two.Cast<Shape>().Select(s => s.Name));
            Assert.Equal(new[] { 100f, 100f, 300f, 100f }, new[] { two[1].Left, two[1].Top, two[2].Left, two[2].Top });
        }

        /// <summary>
        /// Without a ctrl record the click only shows its message.
        /// </summary>
        [Fact]
        public void CopyPasteWithNothingRecordedSaysSo()
        {
            Open();
            Assert.Contains("找不到初始对象", MessageOf(() => Click("buttonLight5")));
        }

        /// <summary>
        /// The text is set without Enter, so nothing is saved, yet the click uses 1.5. T2 wraps and
        /// gets it, while T1 fits on one line and keeps 2.
        /// </summary>
        [Fact]
        public void MultiSpaceWidthSetsTheBoxSpacingOnlyWhereTextRunsOverOneLine()
        {
            Application app = Open();
            Find<TextBox>(pane, "textBoxPlus1").Text = "1.5";
            Select(app, "T1", "T2");
            Click("buttonLight6");
            Assert.Equal(1.5f, Spacing(app, "T2").SpaceWithin);
            Assert.Equal(2f, Spacing(app, "T1").SpaceWithin);
        }

        /// <summary>
        /// Enter stores the typed value in ppSpacing.
        /// </summary>
        [Fact]
        public void SpacingBoxSavesItsValueOnEnter()
        {
            Open();
            Enter(pane, "textBoxPlus1", "1.3");
            Assert.Equal(1.3f, Properties.Settings.Default.ppSpacing);
        }

        /// <summary>
        /// With nothing selected the slide's texts are used: one-line T1 drops to single spacing 1,
        /// while wrapping T2 keeps 2.
        /// </summary>
        [Fact]
        public void SpaceWidthWithNothingSelectedMakesOneLineTextsSingleSpaced()
        {
            Application app = Open();
            app.ActiveWindow.Selection.Unselect();
            Click("buttonLight7");
            Assert.Equal(1f, Spacing(app, "T1").SpaceWithin);
            Assert.Equal(2f, Spacing(app, "T2").SpaceWithin);
        }

        /// <summary>
        /// Shift sets spacing in points, with LineRuleWithin false and a value of 0, on the
        /// selected box even though it wraps.
        /// </summary>
        [Fact]
        public void SpaceWidthWithShiftSetsZeroPoints()
        {
            Application app = Open();
            Select(app, "T2");
            Click("buttonLight7", "shift");
            Assert.Equal(MsoTriState.msoFalse, Spacing(app, "T2").LineRuleWithin);
            Assert.Equal(0f, Spacing(app, "T2").SpaceWithin);
        }

        /// <summary>
        /// Both slides carry the same two-cell table. With the slides selected in the order 2 then
        /// 1, each one-line cell becomes 1 and each wrapping cell keeps 2 on both slides.
        /// </summary>
        [Fact]
        public void SpaceWidthOnSelectedSlidesMakesOneLineCellsSingleSpaced()
        {
            const string table = @"
  Shapes Name=""Tab"" Type=msoTable
    Table.Rows
      Cells
        Shape.TextFrame2.TextRange Text=""一行"" ParagraphFormat.SpaceWithin=2
      Cells
        Shape.TextFrame2.TextRange Text=""两行的字两行的字"" ParagraphFormat.SpaceWithin=2";
            // The fragment starts with a newline so its lines nest under each Slides line by
            // indentation.
            Application app = Open("Presentation\nSlides" + table + "\nSlides" + table + "\n");
            app.ActivePresentation.Slides.Range(new[] { 2, 1 }).Select();
            Click("buttonLight7");
            foreach (Slide slide in app.ActivePresentation.Slides)
            {
                Row row = slide.Shapes["Tab"].Table.Rows[1];
                Assert.Equal(1f, row.Cells[1].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin);
                Assert.Equal(2f, row.Cells[2].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin);
            }
        }

        /// <summary>
        /// The new block copies A's frame, has its first adjustment at 0 for square corners and no
        /// visible line, and becomes the only selected shape.
        /// </summary>
        [Fact]
        public void InsertShapePutsASquareCorneredBorderlessBlockOverTheShape()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight8");
            Shape block = Last(app);
            Assert.Equal(Frame(Shape(app, "A")), Frame(block));
            Assert.Equal(0f, block.Adjustments[1]);
            Assert.Equal(MsoTriState.msoFalse, block.Line.Visible);
            Assert.Equal(new[] { block.Name }, Selected(app));
        }

        /// <summary>
        /// The 2:1 picture is cropped to the 960:540 slide ratio, so 300 × 960 / 540 ≈ 533.33 of
        /// the 600 source width stays and (600 − 533.33) / 2 ≈ 33.33 is cut from each side. The
        /// frame then fills the slide; rounding to two places absorbs float error.
        /// </summary>
        [Fact]
        public void InsertShapeWithCtrlCropsAPictureToTheSlideRatioAndFillsTheSlide()
        {
            Application app = Open();
            Select(app, "Pic");
            Click("buttonLight8", "ctrl");
            Shape pic = Shape(app, "Pic");
            Assert.Equal(new[] { 0f, 0f, 960f, 540f }, Frame(pic).Select(v => (float)Math.Round(v, 2)));
            Assert.Equal((600 - 300 * 960 / 540f) / 2, pic.PictureFormat.CropLeft, 3);
        }

        /// <summary>
        /// The copy keeps the name A and A's frame, and becomes the selection, so ShapeRange[1] is
        /// the same object.
        /// </summary>
        [Fact]
        public void DuplicateExCopiesOntoTheShapeAndSelectsTheCopy()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight9");
            Shape copy = Last(app);
            Assert.Equal("A", copy.Name);
            Assert.Equal(Frame(Shape(app, "A")), Frame(copy));
            Assert.Same(copy, app.ActiveWindow.Selection.ShapeRange[1]);
        }

        /// <summary>
        /// With ctrl the copy's top stays 100 and its left is the −20 the test expects.
        /// </summary>
        [Fact]
        public void DuplicateExWithCtrlPutsTheCopyFlushLeft()
        {
            Application app = Open();
            Select(app, "A");
            Click("buttonLight9", "ctrl");
            Assert.Equal(new[] { -20f, 100f }, new[] { Last(app).Left, Last(app).Top });
        }

        [Fact]
        public void DuplicateExWithNothingSelectedSaysSo()
        {
            Open();
            Assert.Contains("请选择一个元素", MessageOf(() => Click("buttonLight9")));
        }

        /// <summary>
        /// The result is a freeform covering only 900 to 960, width 60, at Edge's index 4. The
        /// count stays 7 because Edge is replaced, and no shape named Edge or as wide as the slide
        /// is left behind.
        /// </summary>
        [Fact]
        public void OutCutKeepsTheOnSlidePartOfAShapeOverTheEdge()
        {
            Application app = Open();
            Select(app, "Edge");
            Click("buttonLight10");
            Shape cut = Page(app).Shapes[4];
            Assert.Equal(MsoShapeType.msoFreeform, cut.Type);
            Assert.Equal(new[] { 900f, 400f, 60f, 60f }, Frame(cut));
            Assert.Equal(7, Page(app).Shapes.Count);
            Assert.DoesNotContain(Page(app).Shapes.Cast<Shape>(), s => s.Name == "Edge" || s.Width == 960);
        }

        /// <summary>
        /// B becomes a picture with B's frame 300,100,40,40, and the original is removed.
        /// </summary>
        [Fact]
        public void Paste2PicTurnsTheShapeIntoAPictureAtItsCentre()
        {
            Application app = Open();
            Select(app, "B");
            Click("buttonLight11");
            Shape pic = Last(app);
            Assert.Equal(MsoShapeType.msoPicture, pic.Type);
            Assert.Equal(new[] { 300f, 100f, 40f, 40f }, Frame(pic));
            Assert.DoesNotContain(Page(app).Shapes.Cast<Shape>(), s => s.Name == "B");
        }

        /// <summary>
        /// Shift gives a rectangle with a picture fill at B's frame instead of a picture, and no
        /// xshape.png is left in the presentation's folder.
        /// </summary>
        [Fact]
        public void Paste2PicWithShiftGivesARectangleFilledWithTheExportedPicture()
        {
            Application app = Open();
            Select(app, "B");
            Click("buttonLight11", "shift");
            Shape block = Last(app);
            Assert.Equal(MsoShapeType.msoAutoShape, block.Type);
            Assert.Equal(MsoAutoShapeType.msoShapeRectangle, block.AutoShapeType);
            Assert.Equal(MsoFillType.msoFillPicture, block.Fill.Type);
            Assert.Equal(new[] { 300f, 100f, 40f, 40f }, Frame(block));
            Assert.DoesNotContain(Page(app).Shapes.Cast<Shape>(), s => s.Name == "B");
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(app.ActivePresentation.Path, "xshape.png")));
        }

        /// <summary>
        /// C takes A's 120 by 60 around its own centre 540,110, so its left becomes 480 and its top
        /// 80.
        /// </summary>
        [Fact]
        public void SameSizeGivesTheOthersTheFirstSizeAroundTheirCentres()
        {
            Application app = Open();
            Select(app, "A", "C");
            Click("buttonLight12");
            Assert.Equal(new[] { 480f, 80f, 120f, 60f }, Frame(Shape(app, "C")));
        }

        /// <summary>
        /// Alt gives Pic exactly 40 by 40 around its centre 250,375 despite its locked aspect
        /// ratio, and the lock is still on afterwards.
        /// </summary>
        [Fact]
        public void SameSizeWithAltSizesALockedPictureExactlyAndKeepsItsLock()
        {
            Application app = Open();
            Select(app, "B", "Pic");
            Click("buttonLight12", "alt");
            Assert.Equal(new[] { 230f, 355f, 40f, 40f }, Frame(Shape(app, "Pic")));
            Assert.Equal(MsoTriState.msoTrue, Shape(app, "Pic").LockAspectRatio);
        }

        [Fact]
        public void BatchModifyWordReplacesTheText()
        {
            Application app = Open();
            Select(app, "T1");
            Batch("修改文字", "新字");
            Assert.Equal("新字", Shape(app, "T1").TextFrame2.TextRange.Text);
        }

        /// <summary>
        /// The entered base gets 1 and 2 appended in selection order; A and B are the slide's first
        /// two shapes.
        /// </summary>
        [Fact]
        public void BatchModifyNameNumbersTheNames()
        {
            Application app = Open();
            Select(app, "A", "B");
            Batch("批量命名", "框");
            Assert.Equal(new[] { "框1", "框2" }, Page(app).Shapes.Cast<Shape>().Take(2).Select(s => s.Name));
        }

        /// <summary>
        /// As the results show, A,1,2 gives the prefix A with numbers starting at 1 and rising by
        /// 2, so A, B and C get A1, A3 and A5.
        /// </summary>
        [Fact]
        public void BatchModifyNumWritesASequence()
        {
            Application app = Open();
            Select(app, "A", "B", "C");
            Batch("批量编号", "A,1,2");
            Assert.Equal(new[] { "A1", "A3", "A5" }, new[] { "A", "B", "C" }.Select(n => Shape(app, n).TextFrame2.TextRange.Text));
        }

        /// <summary>
        /// Entering 2 makes two copies named A at A's place. Skipping the first A leaves just the
        /// copies, and the selection holds those two.
        /// </summary>
        [Fact]
        public void BatchDuplicateMakesThatManyCopiesInPlace()
        {
            Application app = Open();
            Select(app, "A");
            Batch("批量复制", "2");
            Shape[] copies = Page(app).Shapes.Cast<Shape>().Where(s => s.Name == "A").Skip(1).ToArray();
            Assert.Equal(2, copies.Length);
            Assert.All(copies, c => Assert.Equal(new[] { 100f, 100f }, new[] { c.Left, c.Top }));
            Assert.Equal(2, app.ActiveWindow.Selection.ShapeRange.Count);
        }

        /// <summary>
        /// The results show 2 rows by 3 columns: the 300 by 150 picture becomes six 100 by 75
        /// tiles. The last sits at left 100 + 200 = 300 and top 300 + 75 = 375. Each tile shows the
        /// whole 300-wide picture cropped to its part, so the last one's offset is −100, its centre
        /// 350 against the picture's 250.
        /// </summary>
        [Fact]
        public void BatchPicSplitCutsThePictureIntoTiles()
        {
            Application app = Open();
            Select(app, "Pic");
            Batch("图片切割", "2,3,0,0,0");
            Shape[] tiles = Page(app).Shapes.Cast<Shape>().Where(s => s.Type == MsoShapeType.msoPicture).ToArray();
            Assert.Equal(6, tiles.Length);
            Assert.Equal(new[] { 300f, 375f, 100f, 75f }, Frame(tiles[5]));
            Assert.All(tiles, t => Assert.Equal(300f, t.PictureFormat.Crop.PictureWidth, 3));
            Assert.Equal(-100f, tiles[5].PictureFormat.Crop.PictureOffsetX, 3);
        }

        /// <summary>
        /// Two values are too few; the deck printed as text must match before and after, so nothing
        /// changed.
        /// </summary>
        [Fact]
        public void BatchPicSplitWithTooFewValuesSaysSoAndSplitsNothing()
        {
            Application app = Open();
            Select(app, "Pic");
            string before = OfficeStandIn.Deck.Print(app.ActivePresentation);
            Assert.Contains("数值有误", MessageOf(() => Batch("图片切割", "2,3")));
            Assert.Equal(before, OfficeStandIn.Deck.Print(app.ActivePresentation));
        }
    }
}
