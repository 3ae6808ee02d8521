/*
 * Checks ColorPlus's HSL packing: a colour goes through Rgb2Hsl2 and back through Hsl2Rgb to
 * within two per channel, and Rgb2Hsl puts hue, saturation and lightness in the low, middle and
 * high bytes.
 */
namespace OneKeyToolsPlus.Tests
{
    public class ColorPlusTests
    {
        [Fact]
        public void ColourSurvivesHslAndBack()
        {
            int r = 68, g = 114, b = 196;
            var cp = new ColorPlus();
            int hsl = cp.Rgb2Hsl2(r + g * 256 + b * 65536);
            // Each HSL part is cut from its own byte before Hsl2Rgb takes the three as separate
            // arguments.
            int rgb = cp.Hsl2Rgb(hsl % 256, hsl / 256 % 256, hsl / 65536 % 256);
            Assert.InRange(rgb % 256 - r, -2, 2);
            Assert.InRange(rgb / 256 % 256 - g, -2, 2);
            Assert.InRange(rgb / 65536 - b, -2, 2);
        }

        [Fact]
        public void PacksHueSaturationLightness()
        {
            // Pure green: hue a third of the circle, full saturation, half lightness.
            int hsl = new ColorPlus().Rgb2Hsl(0, 255, 0);
            Assert.Equal(85, hsl % 256);
            Assert.Equal(255, hsl / 256 % 256);
            Assert.Equal(128, hsl / 65536);
        }
    }
}
