/*
 * Tests for the ribbon's group-align command. By default it centres a column of shapes on the
 * first one. With Ctrl+Alt held it aligns the bottoms of a row to the first one. In both cases the
 * first shape keeps its position.
 */
namespace OneKeyToolsPlus.Tests
{
    public class RibbonTests
    {
        /// <summary>
        /// A, B and C form a column of different widths, and R1 to R3 form a row of different
        /// heights.
        /// </summary>
        private const string Column = @"Presentation
Slides
  Shapes Name=""A"" Left=100 Top=50 Width=120 Height=40
  Shapes Name=""B"" Left=130 Top=150 Width=60 Height=40
  Shapes Name=""C"" Left=90 Top=250 Width=200 Height=40
  Shapes Name=""R1"" Left=400 Top=100 Width=50 Height=50
  Shapes Name=""R2"" Left=500 Top=120 Width=50 Height=90
  Shapes Name=""R3"" Left=600 Top=90 Width=50 Height=70
";

        [Fact]
        public void AlignGroupCentresAColumn()
        {
            var app = Start(Column);
            Select(app, "A", "B", "C");
            ClickRibbon("分组对齐");
            float centre = Shape(app, "A").Left + Shape(app, "A").Width / 2;
            // A's centre is 100 + 120/2 = 160, so B's Left is 160 − 30 = 130 and C's Left is 160 −
            // 100 = 60, checked to 2 decimals.
            Assert.Equal(centre, Shape(app, "B").Left + 30, 2);
            Assert.Equal(centre, Shape(app, "C").Left + 100, 2);
            Assert.Equal(50, Shape(app, "A").Top);
        }

        [Fact]
        public void AlignGroupWithCtrlAltAlignsBottomsOfARow()
        {
            var app = Start(Column);
            Select(app, "R1", "R2", "R3");
            WithKeys("ctrl+alt", () => ClickRibbon("分组对齐"));
            float bottom = Shape(app, "R1").Top + Shape(app, "R1").Height;
            // R1's bottom is 100 + 50 = 150, so R2's Top becomes 60 and R3's Top becomes 80.
            Assert.Equal(bottom, Shape(app, "R2").Top + 90, 2);
            Assert.Equal(bottom, Shape(app, "R3").Top + 70, 2);
            Assert.Equal(400, Shape(app, "R1").Left);
        }
    }
}
