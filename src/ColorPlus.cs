using System;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// Converts between Office colours (r + g × 256 + b × 65536) and packed HSL (hue + saturation ×
    /// 256 + lightness × 65536), each part 0–255.
    /// </summary>
    public class ColorPlus
    {
        public int Rgb2Hsl(int r, int g, int b)
        {
            double rd = r / 255d, gd = g / 255d, bd = b / 255d;
            double max = Math.Max(rd, Math.Max(gd, bd));
            double min = Math.Min(rd, Math.Min(gd, bd));
            double h = 0, s = 0, l = (max + min) / 2;
            double d = max - min;
            if (d > 0)
            {
                s = l > 0.5 ? d / (2 - max - min) : d / (max + min);
                if (max == rd)
                {
                    h = (gd - bd) / d + (gd < bd ? 6 : 0);
                }
                else if (max == gd)
                {
                    h = (bd - rd) / d + 2;
                }
                else
                {
                    h = (rd - gd) / d + 4;
                }
                h /= 6;
            }
            // A hue of 255 is the full circle, the same colour as 0.
            return (int)Math.Round(h * 255) % 256 + (int)Math.Round(s * 255) * 256 + (int)Math.Round(l * 255) * 65536;
        }

        public int Rgb2Hsl2(int rgb)
        {
            return Rgb2Hsl(rgb % 256, rgb / 256 % 256, rgb / 65536 % 256);
        }

        public int Hsl2Rgb(int h, int s, int l)
        {
            double hd = h / 255d, sd = s / 255d, ld = l / 255d;
            double r = ld, g = ld, b = ld;
            if (sd > 0)
            {
                double q = ld < 0.5 ? ld * (1 + sd) : ld + sd - ld * sd;
                double p = 2 * ld - q;
                r = Hue2Rgb(p, q, hd + 1 / 3d);
                g = Hue2Rgb(p, q, hd);
                b = Hue2Rgb(p, q, hd - 1 / 3d);
            }
            return (int)Math.Round(r * 255) + (int)Math.Round(g * 255) * 256 + (int)Math.Round(b * 255) * 65536;
        }

        private static double Hue2Rgb(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            if (t < 1 / 6d) return p + (q - p) * 6 * t;
            if (t < 1 / 2d) return q;
            if (t < 2 / 3d) return p + (q - p) * (2 / 3d - t) * 6;
            return p;
        }
    }
}
