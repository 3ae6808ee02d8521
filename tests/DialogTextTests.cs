/*
 * Drives the ReNew and BulletRS dialogs against small decks written as Deck.Read text, where
 * indentation nests a collection under its owner and each line sets properties. Each test starts
 * the add-in on a deck and selects slides, shapes or text. It then opens a dialog through Open and
 * works its checkboxes, buttons, radio buttons and text boxes by control name. Finally it reads
 * the presentation back through Shape and Para. The ReNew tests check that only the ticked effects
 * or font styles are cleared and that a shape selection is refused with a message. The BulletRS
 * tests check bullet size, baseline, indents and saved settings.
 */
namespace OneKeyToolsPlus.Tests
{
    /// <summary>The 形文规整 (ReNew) and BulletRS dialogs, opened from the ribbon.</summary>
    public class DialogTextTests
    {
        /// <summary>
        /// A has both shadow and glow, so clearing one can be seen to leave the other; G's member
        /// g1 checks that grouped shapes are reached through GroupItems.
        /// </summary>
        private const string Effects = @"Presentation
Slides
  Shapes Name=""A"" Shadow.Visible=msoTrue Glow.Radius=5
  Shapes Name=""G"" Type=msoGroup
    GroupItems Name=""g1"" Shadow.Visible=msoTrue
";

        /// <summary>
        /// T is bold and italic throughout. P has each style on only one of its two runs. The
        /// table's first cell is bold only on a and its second cell is italic, so styles must be
        /// found inside cells too.
        /// </summary>
        private const string Texts = @"Presentation
Slides
  Shapes Name=""T"" Type=msoTextBox
    TextFrame2.TextRange Text=""bold italic"" Font.Bold=msoTrue Font.Italic=msoTrue
  Shapes Name=""P"" Type=msoTextBox
    TextFrame2.TextRange Text=""one "" Font.Bold=msoTrue
    TextFrame2.TextRange Text=""word"" Font.Italic=msoTrue
  Shapes Name=""Tab"" Type=msoTable
    Table.Rows
      Cells
        Shape.TextFrame2.TextRange Text=""a"" Font.Bold=msoTrue
        Shape.TextFrame2.TextRange Text=""z""
      Cells
        Shape.TextFrame2.TextRange Text=""b"" Font.Italic=msoTrue
";

        /// <summary>
        /// L's paragraphs are bulleted, plain, bulleted, so each test can check that the plain one
        /// is left alone; H's single bulleted paragraph has a hanging first-line indent of -36
        /// points.
        /// </summary>
        private const string Bullets = @"Presentation
Slides
  Shapes Name=""L"" Type=msoTextBox
    TextFrame2.TextRange Text=""first\r"" ParagraphFormat.Bullet.Visible=msoTrue
    TextFrame2.TextRange Text=""plain\r""
    TextFrame2.TextRange Text=""third"" ParagraphFormat.Bullet.Visible=msoTrue
  Shapes Name=""H"" Type=msoTextBox
    TextFrame2.TextRange Text=""hung"" ParagraphFormat.Bullet.Visible=msoTrue ParagraphFormat.FirstLineIndent=-36
";

        /// <summary>
        /// Settings are reset first so that a value saved by an earlier test does not fill the
        /// dialog's boxes; the pump runs pending messages so the form is up before OpenForm takes
        /// the newest one of type T.
        /// </summary>
        private static T Open<T>(string label) where T : Form
        {
            ResetSettings();
            ClickRibbon(label);
            Pump(100);
            return OpenForm<T>();
        }

        /// <summary>
        /// A name that matches no checkbox, or more than one, makes Find's Single throw.
        /// </summary>
        private static void Tick(Form f, params string[] names)
        {
            foreach (string n in names) Find<CheckBox>(f, n).Checked = true;
        }

        /// <summary>
        /// The tests use i as the paragraph number counted from 1: in L, 2 is the plain paragraph.
        /// </summary>
        private static ParagraphFormat2 Para(Application app, string shape, int i) => Shape(app, shape).TextFrame2.TextRange[i, -1].ParagraphFormat;

        [Fact]
        public void ShapesClearsTheTickedEffectOnly()
        {
            var app = Start(Effects);
            app.ActivePresentation.Slides[1].Select();
            using (var form = Open<ReNew>("形文规整"))
            {
                // Judged by the assertions, checkBoxPlus1 is the shadow option: shadow goes off on
                // A and on the group member, while A's glow radius stays 5.
                Tick(form, "checkBoxPlus1");
                Click(form, "buttonDark1");
            }
            Assert.Equal(MsoTriState.msoFalse, Shape(app, "A").Shadow.Visible);
            Assert.Equal(5, Shape(app, "A").Glow.Radius);
            Assert.Equal(MsoTriState.msoFalse, Shape(app, "G").GroupItems[1].Shadow.Visible);
        }

        [Fact]
        public void ShapesWantsSlidesSelected()
        {
            var app = Start(Effects);
            // With a shape selected instead of a slide, buttonDark1 only shows a message asking
            // for slides, and A's shadow stays on.
            Select(app, "A");
            using (var form = Open<ReNew>("形文规整"))
            {
                Tick(form, "checkBoxPlus1");
                Assert.Contains("请选中幻灯片", MessageOf(() => Click(form, "buttonDark1")));
            }
            Assert.Equal(MsoTriState.msoTrue, Shape(app, "A").Shadow.Visible);
        }

        [Fact]
        public void TextClearsBoldAndItalicInBoxesAndCellsAlsoWherePartlySet()
        {
            var app = Start(Texts);
            app.ActivePresentation.Slides[1].Select();
            using (var form = Open<ReNew>("形文规整"))
            {
                // Judged by the assertions, checkBoxPlus6 and checkBoxPlus7 are bold and italic;
                // text is cleared with buttonLight1, where shape effects used buttonDark1.
                Tick(form, "checkBoxPlus6", "checkBoxPlus7");
                Click(form, "buttonLight1");
            }
            Font2 t = Shape(app, "T").TextFrame2.TextRange.Font;
            Assert.Equal(MsoTriState.msoFalse, t.Bold);
            Assert.Equal(MsoTriState.msoFalse, t.Italic);
            Table tab = Shape(app, "Tab").Table;
            // Cell 1 is bold only on its first run, so this checks that a partly set style is
            // cleared inside a table.
            Assert.Equal(MsoTriState.msoFalse, tab.Rows[1].Cells[1].Shape.TextFrame2.TextRange.Font.Bold);
            Assert.Equal(MsoTriState.msoFalse, tab.Rows[1].Cells[2].Shape.TextFrame2.TextRange.Font.Italic);
            Font2 p = Shape(app, "P").TextFrame2.TextRange.Font;
            // P had each style on one run only; afterwards the whole range reads msoFalse for
            // both.
            Assert.Equal(new[] { MsoTriState.msoFalse, MsoTriState.msoFalse }, new[] { p.Bold, p.Italic });
        }

        [Fact]
        public void ArrowsStepTheSizeOfBulletedParagraphsOnly()
        {
            var app = Start(Bullets);
            app.ActivePresentation.Slides[1].Select();
            using (var form = Open<BulletRS>("项目符号"))
            {
                // After the reset, the size box opens at 100, read as percent.
                Assert.Equal("100", Find<TextBox>(form, "textBoxPlus1").Text);
                // buttonLight4 raises bulleted paragraphs by one percent, 100 to 101, giving
                // RelativeSize 1.01 and a centred baseline; the plain paragraph keeps size 1.
                Click(form, "buttonLight4");
                Assert.Equal(1.01f, Para(app, "L", 1).Bullet.RelativeSize, 3);
                Assert.Equal(MsoBaselineAlignment.msoBaselineAlignCenter, Para(app, "L", 3).BaselineAlignment);
                Assert.Equal(1f, Para(app, "L", 2).Bullet.RelativeSize);
                // buttonLight3 lowers by one percent per click: 101, 100, 99, so paragraph 3 ends
                // at 0.99 and the plain paragraph's baseline stays auto.
                Click(form, "buttonLight3");
                Click(form, "buttonLight3");
            }
            Assert.Equal(0.99f, Para(app, "L", 3).Bullet.RelativeSize, 3);
            Assert.Equal(MsoBaselineAlignment.msoBaselineAlignAuto, Para(app, "L", 2).BaselineAlignment);
        }

        [Fact]
        public void OutOfRangeSizeIsRefused()
        {
            var app = Start(Bullets);
            app.ActivePresentation.Slides[1].Select();
            using (var form = Open<BulletRS>("项目符号"))
            {
                // 500 lies above the 45 to 400 range the message names, so the click only shows
                // the message: the box keeps 500 and no size changes.
                Find<TextBox>(form, "textBoxPlus1").Text = "500";
                Assert.Contains("参数不能小于45%或大于400%", MessageOf(() => Click(form, "buttonLight4")));
                Assert.Equal("500", Find<TextBox>(form, "textBoxPlus1").Text);
            }
            Assert.Equal(1f, Para(app, "L", 1).Bullet.RelativeSize);
        }

        [Fact]
        public void EnterInTheSizeBoxSetsTheTypedSizeOnTheSelectedShapes()
        {
            var app = Start(Bullets);
            // Both shapes are selected; Enter in the size box applies the typed 150 at once, as
            // RelativeSize 1.5, and centres the baseline.
            Select(app, "H", "L");
            using (var form = Open<BulletRS>("项目符号"))
                Enter(form, "textBoxPlus1", "150");
            Assert.Equal(1.5f, Para(app, "H", 1).Bullet.RelativeSize, 3);
            Assert.Equal(MsoBaselineAlignment.msoBaselineAlignCenter, Para(app, "H", 1).BaselineAlignment);
            // L's bullets are mixed: its bulleted paragraphs change, its plain one does not.
            Assert.Equal(1.5f, Para(app, "L", 3).Bullet.RelativeSize, 3);
            Assert.Equal(1f, Para(app, "L", 2).Bullet.RelativeSize);
        }

        [Fact]
        public void IndentArrowsStepTheBoxByAMillimetreAndSetTheChosenIndent()
        {
            var app = Start(Bullets);
            using (var form = Open<BulletRS>("项目符号"))
            {
                // The shape is selected after the dialog opens, because the buttons act on the
                // selection at the time of the click.
                Select(app, "L");
                TextBox box = Find<TextBox>(form, "textBoxPlus2");
                Find<RadioButton>(form, "radioButtonPlus1").Checked = true;
                box.Text = "1";
                // radioButtonPlus1 picks the first-line indent: 1 becomes 1.1 cm, which is 1.1 ×
                // 72 / 2.54 ≈ 31.18 points on paragraph 1.
                Click(form, "buttonLight2");
                Assert.Equal("1.1", box.Text);
                // radioButtonPlus3 picks the left indent: two clicks take 1.1 to 0.9 cm, about
                // 25.51 points on paragraph 3, while plain paragraph 2 keeps 0 for both.
                Find<RadioButton>(form, "radioButtonPlus3").Checked = true;
                Click(form, "buttonLight1");
                Click(form, "buttonLight1");
                Assert.Equal("0.9", box.Text);
            }
            Assert.Equal(31.18f, Para(app, "L", 1).FirstLineIndent, 2);
            Assert.Equal(25.51f, Para(app, "L", 3).LeftIndent, 2);
            Assert.Equal(new[] { 0f, 0f }, new[] { Para(app, "L", 2).FirstLineIndent, Para(app, "L", 2).LeftIndent });
        }

        [Fact]
        public void SaveButtonsKeepTheSizeAndIndentForTheNextOpening()
        {
            Start(Bullets);
            using (var form = Open<BulletRS>("项目符号"))
            {
                Find<TextBox>(form, "textBoxPlus1").Text = "120";
                // buttonDark1 saves the size, and buttonDark2 saves the indent with its chosen
                // radio button. The dialog is then reopened without Open, because Open would reset
                // the settings first.
                Click(form, "buttonDark1");
                Find<RadioButton>(form, "radioButtonPlus3").Checked = true;
                Find<TextBox>(form, "textBoxPlus2").Text = "0.5";
                Click(form, "buttonDark2");
            }
            ClickRibbon("项目符号");
            Pump(100);
            using (var form = OpenForm<BulletRS>())
            {
                Assert.Equal("120", Find<TextBox>(form, "textBoxPlus1").Text);
                Assert.Equal("0.5", Find<TextBox>(form, "textBoxPlus2").Text);
                Assert.True(Find<RadioButton>(form, "radioButtonPlus3").Checked);
            }
            // Returns the saved values to their defaults so later tests do not open with 120 and
            // 0.5.
            ResetSettings();
        }

        [Fact]
        public void IndentBoxFollowsTheSelectionAndEnterSetsAHangingIndent()
        {
            var app = Start(Bullets);
            using (var form = Open<BulletRS>("项目符号"))
            {
                TextBox box = Find<TextBox>(form, "textBoxPlus2");
                Find<RadioButton>(form, "radioButtonPlus2").Checked = true;
                Select(app, "H");
                // radioButtonPlus2 is the hanging indent: selecting H fills the box from its -36
                // point first-line indent, 36 × 2.54 / 72 ≈ 1.27 cm, shown positive.
                Assert.Equal("1.27", box.Text);
                Select(app, "L");
                // Enter with 1 gives L's bulleted paragraph 1 a first-line indent of -28.35
                // points, 1 cm hanging; the plain paragraph and the unselected H keep theirs.
                Enter(form, "textBoxPlus2", "1");
            }
            Assert.Equal(-28.35f, Para(app, "L", 1).FirstLineIndent, 2);
            Assert.Equal(0f, Para(app, "L", 2).FirstLineIndent);
            Assert.Equal(-36f, Para(app, "H", 1).FirstLineIndent);
        }

        [Fact]
        public void SelectedTextStepsOnlyItsParagraphs()
        {
            var app = Start(Bullets);
            using (var form = Open<BulletRS>("项目符号"))
            {
                // Only paragraph 3 of L is selected as text, so the step reaches it and not
                // paragraph 1.
                Shape(app, "L").TextFrame2.TextRange[3, -1].Select();
                Click(form, "buttonLight4");
            }
            Assert.Equal(1f, Para(app, "L", 1).Bullet.RelativeSize);
            Assert.Equal(1.01f, Para(app, "L", 3).Bullet.RelativeSize, 3);
        }
    }
}
