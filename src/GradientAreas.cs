/*
 * Edits a PowerPoint shape's fill as a list of gradient stops, with sliders and text boxes for
 * position, transparency, hue, lightness and saturation. GetItems reads the first selected shape
 * into the gshps cache, sorted by position, and into the list box, and remembers that shape in
 * oshp. Most handlers then map a list row to a gshps entry by index, and to a PowerPoint stop
 * through the stop number stored in that entry. Operations that insert, delete or renumber stops
 * end by calling GetItems again, and most failures also end in a reread, so cache, list and shape
 * agree. When no shape has been read, several buttons instead run a batch version over every
 * selected shape and over the direct members of selected groups; the isClick flag decides whether
 * a typed value is written to the shape or only mirrored into its slider.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public partial class GradientAreas : FormPlus
    {
        /// <summary>
        /// The PowerPoint application hosting the add-in. It is used to read the current selection
        /// and, when a rectangle is created, the current slide and the slide size.
        /// </summary>
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        /// <summary>
        /// Colour helper whose results are unpacked here as byte-per-channel integers: HSL with h
        /// in the low byte, then l, then s; RGB with red in the low byte, then green, then blue.
        /// </summary>
        private readonly ColorPlus cp = new ColorPlus();
        /// <summary>
        /// Cache of the read shape's stops, one GShape per stop, sorted by position after GetItems.
        /// List box row k shows gshps[k], and every handler relies on that index match.
        /// </summary>
        private List<GShape> gshps = new List<GShape>();
        /// <summary>
        /// The shape last read by GetItems with a solid or gradient fill, null until then. Handlers
        /// test it together with gshps.Count to choose between editing this shape and
        /// batch-processing the current selection.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Shape oshp;
        /// <summary>
        /// When true, a value typed into one of the five parameter boxes is also sent to GBat; when
        /// false the box only clamps the value and moves its slider. Slider clicks and entering a
        /// text box set it; leaving a box and SelectedIndexChanged clear it.
        /// </summary>
        private bool isClick = true;
        public GradientAreas()
        {
            // Builds the controls and wires their events. The handlers below depend on the ranges
            // set there: the position and transparency sliders span 0 to 100, and the hue,
            // lightness and saturation sliders span 0 to 255.
            InitializeComponent();
        }
        private void GradientAreas_Load(object sender, EventArgs e)
        {
            // Passes the saved DarkMode setting to DarkThemeForm and then to DarkTheme once the
            // form loads.
            DarkModeChange dk = new DarkModeChange();
            dk.DarkThemeForm(this, Properties.Settings.Default.DarkMode);
            dk.DarkTheme(this, Properties.Settings.Default.DarkMode);

        }
        /// <summary>
        /// 重置参数
        /// </summary>
        private void SetDefault()
        {
            // Assigning each text raises its TextChanged handler, which clamps the value, sets the
            // slider and, if isClick is true, hands 0 to GBat. The callers here have no selected
            // rows at that moment, so GBat only reaches its own reset branch.
            textBoxPlus1.Text = "0";
            textBoxPlus2.Text = "0";
            textBoxPlus3.Text = "0";
            textBoxPlus4.Text = "0";
            textBoxPlus5.Text = "0";
            // The sliders are also set directly, so they reset even when a box already reads "0"
            // and raises no TextChanged.
            trackBarPlus1.Value = 0;
            trackBarPlus2.Value = 0;
            trackBarPlus3.Value = 0;
            trackBarPlus4.Value = 0;
            trackBarPlus5.Value = 0;
        }
        /// <summary>
        /// 读取形状的渐变颜色
        /// </summary>
        private void GetItems(object sender, EventArgs e)
        {
            // Only a shape selection is read. When shapes inside a group are picked, the child
            // range replaces the top-level range.
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange rng = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    rng = sel.ChildShapeRange;
                }
                // Only the first shape of the range is read; any other selected shapes are ignored
                // here.
                Microsoft.Office.Interop.PowerPoint.Shape oshpA = rng[1];

                // List, cache and controls are cleared before the type checks, so an unsupported
                // shape leaves the panel empty.
                listBoxPlus1.Items.Clear();
                gshps.Clear();
                SetDefault();
                // Accepts autoshapes, freeforms, text boxes and placeholders whose fill is
                // visible. Any other shape, such as a picture or a group, falls through with an
                // empty list and no message.
                if ((oshpA.Type == MsoShapeType.msoAutoShape ||
                oshpA.Type == MsoShapeType.msoFreeform ||
                oshpA.Type == MsoShapeType.msoTextBox ||
                oshpA.Type == MsoShapeType.msoPlaceholder) &&
                oshpA.Fill.Visible == MsoTriState.msoTrue
                )
                {
                    // oshp is assigned only once the fill is known to be a gradient or a solid
                    // fill.
                    if (oshpA.Fill.Type == MsoFillType.msoFillGradient)
                    {
                        oshp = oshpA;
                        // PowerPoint numbers gradient stops from 1, so i runs from 1 to Count and
                        // also serves as the stop number saved in the cache.
                        for (int i = 1; i <= oshpA.Fill.GradientStops.Count; i++)
                        {
                            // The colour goes through cp.Rgb2Hsl2 and back through cp.Hsl2Rgb. The
                            // cached r, g, b are therefore the round-tripped colour the HSL
                            // sliders work from, not necessarily the raw stop colour.
                            int tcolor = oshpA.Fill.GradientStops[i].Color.RGB;
                            int hsl = cp.Rgb2Hsl2(tcolor);
                            // Unpacks HSL one byte per channel: hsl = 3*65536 + 2*256 + 1 gives h
                            // = 1, l = 2, s = 3.
                            int h = (hsl % 256);
                            int l = (hsl / 256) % 256;
                            int s = (hsl / 256 / 256) % 256;
                            tcolor = cp.Hsl2Rgb(h, l, s);
                            // Unpacks RGB the same way, red lowest: tcolor = 0x0080FF gives r =
                            // 255, g = 128, b = 0.
                            int r = tcolor % 256;
                            int g = (tcolor / 256) % 256;
                            int b = (tcolor / 256 / 256) % 256;
                            // A two-digit stop number keeps the list labels aligned ("01" to "09",
                            // then "10" and up). Every later use parses it back with int.Parse, so
                            // the padding never changes the number.
                            string tnum = i.ToString();
                            if (i < 10)
                            {
                                tnum = "0" + i.ToString();
                            }
                            // tr stores opacity on 0–255, the inverse of PowerPoint's 0–1
                            // transparency: Transparency 0.25 gives 255 * 0.75 = 191.25, truncated
                            // to 191. pos holds the position in whole percent, truncated, so 0.337
                            // becomes 33.
                            GShape gShapeA = new GShape
                            {
                                i = tnum,
                                r = r,
                                g = g,
                                b = b,
                                tr = (int)(255 * (1 - oshpA.Fill.GradientStops[i].Transparency)),
                                pos = (int)(oshpA.Fill.GradientStops[i].Position * 100)
                            };
                            gshps.Add(gShapeA);
                        }

                    }
                    else if (oshpA.Fill.Type == MsoFillType.msoFillSolid)
                    {
                        // A solid fill becomes a single cached entry, numbered "01" at position 0.
                        // Its transparency comes from Fill.Transparency because there are no
                        // stops.
                        oshp = oshpA;
                        int tcolor = oshpA.Fill.ForeColor.RGB;
                        int hsl = cp.Rgb2Hsl2(tcolor);
                        int h = (hsl % 256);
                        int l = (hsl / 256) % 256;
                        int s = (hsl / 256 / 256) % 256;
                        tcolor = cp.Hsl2Rgb(h, l, s);
                        int r = tcolor % 256;
                        int g = (tcolor / 256) % 256;
                        int b = (tcolor / 256 / 256) % 256;
                        GShape gShapeA = new GShape
                        {
                            i = "01",
                            r = r,
                            g = g,
                            b = b,
                            tr = (int)(255 * (1 - oshpA.Fill.Transparency)),
                            pos = 0
                        };
                        gshps.Add(gShapeA);
                    }
                    else
                    {
                        // Any other fill type, such as a pattern or picture fill, stops here with
                        // a message and leaves list and cache empty.
                        MessageBox.Show("只支持纯色或渐变填充");
                        return;
                    }

                    // OrderBy is stable, so stops at the same position keep their PowerPoint
                    // order. From here on, list rows follow position while each entry's i still
                    // names its real stop.
                    if (gshps.Count > 0)
                    {
                        gshps = gshps.OrderBy(a => a.pos).ToList();
                    }

                    for (int i = 0; i < gshps.Count; i++)
                    {
                        // Each row gets a 20×20 swatch cleared to the cached colour and opacity.
                        // The Graphics object is disposed right after Clear; the bitmap itself
                        // goes to the list item.
                        Bitmap bmp = new Bitmap(20, 20);
                        Graphics g = Graphics.FromImage(bmp);
                        g.Clear(Color.FromArgb(gshps[i].tr, gshps[i].r, gshps[i].g, gshps[i].b));
                        g.Dispose();
                        // The label shows the two-digit stop number and the position percent.
                        // GBat, the spacing button and the move buttons rebuild labels in this
                        // same format.
                        ListBoxItemPlus item = new ListBoxItemPlus
                        {
                            Name = " " + gshps[i].i + " |  位置： " + gshps[i].pos + "%",
                            Image = bmp
                        };
                        listBoxPlus1.Items.Add(item);
                        item = null;
                    }
                }
            }
            else
            {
                // A selection that is not shapes only produces a message; the previous list, cache
                // and oshp stay as they were.
                MessageBox.Show("请选中一个带渐变填充的形状");
            }
        }
        private void ListBoxPlus1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected row feeds the controls. With several rows selected the
            // sliders show that row, while later edits apply to every selected row.
            if (listBoxPlus1.SelectedItems.Count > 0)
            {
                GShape gShapeA = gshps[listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[0])];
                // HSL is recomputed from the cached RGB with cp.Rgb2Hsl, not the Rgb2Hsl2 used
                // while reading.
                int hsl = cp.Rgb2Hsl(gShapeA.r, gShapeA.g, gShapeA.b);
                int h = (hsl % 256);
                int l = (hsl / 256) % 256;
                int s = (hsl / 256 / 256) % 256;
                int wz = gShapeA.pos;
                // Converts cached opacity back to a transparency percent: tr = 191 gives 100 * (1
                // - 0.749) = 25.1, truncated to 25.
                int tr = (int)(100 * (1 - gShapeA.tr / 255f));
                trackBarPlus1.Value = wz;
                trackBarPlus2.Value = tr;
                trackBarPlus3.Value = h;
                trackBarPlus4.Value = l;
                trackBarPlus5.Value = s;
                // Clearing isClick makes the TextChanged handlers only clamp and mirror these
                // values, so selecting a row writes nothing back to the shape. The flag stays
                // false until a slider click or until a text box gains focus.
                isClick = false;
                textBoxPlus1.Text = wz.ToString();
                textBoxPlus2.Text = tr.ToString();
                textBoxPlus3.Text = h.ToString();
                textBoxPlus4.Text = l.ToString();
                textBoxPlus5.Text = s.ToString();
            }
            else
            {
                // An empty selection resets sliders and boxes to 0.
                SetDefault();
            }
        }
        /// <summary>
        /// Applies one value to every selected row, writing the PowerPoint fill, the cache and the
        /// swatch. type picks the parameter: 1 position (0–100), 2 transparency percent (0–100), 3
        /// hue, 4 lightness, 5 saturation (each one HSL byte). Gradient fills are addressed through
        /// each entry's stop number; solid fills change the shape's own fill. Exceptions are
        /// swallowed, so rows handled before a failure stay changed.
        /// </summary>
        private void GBat(int val, int type)
        {
            try
            {
                // With no selected rows or no read shape, the controls are only reset to 0.
                if (listBoxPlus1.SelectedItems.Count > 0 && oshp != null)
                {
                    for (int i = 0; i < listBoxPlus1.SelectedItems.Count; i++)
                    {
                        GShape gShapeA = gshps[listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i])];
                        // Once the cache is sorted by position, row index and stop number differ,
                        // so the stop is found through the entry's i and not through the loop
                        // index.
                        int tnum = int.Parse(gShapeA.i);
                        // The fill type is checked on each pass against the live shape, not
                        // against the type seen when reading.
                        if (oshp.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            if (type == 1)
                            {
                                // Position is written as a fraction, so val 35 becomes 0.35. The
                                // cache is not re-sorted, so until the next read the row can sit
                                // out of position order.
                                oshp.Fill.GradientStops[tnum].Position = val / 100f;
                                gShapeA.pos = val;
                                listBoxPlus1.SelectedItems[i].Name = " " + gShapeA.i + " |  位置： " + gShapeA.pos + "%";
                                // When the text differs, this assignment raises TextChanged. With
                                // isClick true that handler calls GBat again with the same value,
                                // and the nested pass repeats the same writes and ends because the
                                // text no longer changes. The other type branches behave the same
                                // way.
                                textBoxPlus1.Text = val.ToString();
                            }
                            else if (type == 2)
                            {
                                // Converts percent transparency to opacity: val 25 gives 255 *
                                // 0.75 = 191.25, truncated to 191.
                                gShapeA.tr = (int)(255 * (1 - val / 100f));
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g = Graphics.FromImage(bmp);
                                g.Clear(Color.FromArgb(gShapeA.tr, gShapeA.r, gShapeA.g, gShapeA.b));
                                g.Dispose();
                                listBoxPlus1.SelectedItems[i].Image = bmp;
                                textBoxPlus2.Text = val.ToString();
                                // PowerPoint takes transparency as a 0–1 fraction, so val 25 is
                                // written as 0.25.
                                oshp.Fill.GradientStops[tnum].Transparency = val / 100f;
                            }
                            else if (type == 3)
                            {
                                // Hue edit: the cached colour's lightness and saturation are kept
                                // and only the hue byte becomes val. The result is packed back
                                // into RGB for the cache, the swatch and the stop.
                                int hsl = cp.Rgb2Hsl(gShapeA.r, gShapeA.g, gShapeA.b);
                                int h = val;
                                int l = (hsl / 256) % 256;
                                int s = (hsl / 256 / 256) % 256;
                                int tcolor = cp.Hsl2Rgb(h, l, s);
                                int r = tcolor % 256;
                                int g = (tcolor / 256) % 256;
                                int b = (tcolor / 256 / 256) % 256;
                                gShapeA.r = r;
                                gShapeA.g = g;
                                gShapeA.b = b;
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g1 = Graphics.FromImage(bmp);
                                g1.Clear(Color.FromArgb(gShapeA.tr, r, g, b));
                                g1.Dispose();
                                listBoxPlus1.SelectedItems[i].Image = bmp;
                                textBoxPlus3.Text = val.ToString();
                                oshp.Fill.GradientStops[tnum].Color.RGB = tcolor;
                            }
                            else if (type == 4)
                            {
                                // Lightness edit: hue and saturation come from the cached colour,
                                // and the lightness byte becomes val.
                                int hsl = cp.Rgb2Hsl(gShapeA.r, gShapeA.g, gShapeA.b);
                                int h = (hsl % 256);
                                int l = val;
                                int s = (hsl / 256 / 256) % 256;

                                int tcolor = cp.Hsl2Rgb(h, l, s);
                                int r = tcolor % 256;
                                int g = (tcolor / 256) % 256;
                                int b = (tcolor / 256 / 256) % 256;
                                gShapeA.r = r;
                                gShapeA.g = g;
                                gShapeA.b = b;
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g1 = Graphics.FromImage(bmp);
                                g1.Clear(Color.FromArgb(gShapeA.tr, r, g, b));
                                g1.Dispose();
                                listBoxPlus1.SelectedItems[i].Image = bmp;
                                textBoxPlus4.Text = val.ToString();
                                oshp.Fill.GradientStops[tnum].Color.RGB = tcolor;
                            }
                            else if (type == 5)
                            {
                                // Saturation edit: hue and lightness come from the cached colour,
                                // and the saturation byte becomes val.
                                int hsl = cp.Rgb2Hsl(gShapeA.r, gShapeA.g, gShapeA.b);
                                int h = (hsl % 256);
                                int l = (hsl / 256) % 256;
                                int s = val;
                                int tcolor = cp.Hsl2Rgb(h, l, s);
                                int r = tcolor % 256;
                                int g = (tcolor / 256) % 256;
                                int b = (tcolor / 256 / 256) % 256;
                                // The cached colour is updated only when the result is neither
                                // black (0) nor white (0xFFFFFF). In those two cases the stop is
                                // set through Brightness (-1 or 1) instead of RGB, and the cached
                                // r, g, b keep their earlier values.
                                if (tcolor < 0xFFFFFF && tcolor > 0)
                                {
                                    gShapeA.r = r;
                                    gShapeA.g = g;
                                    gShapeA.b = b;
                                }
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g1 = Graphics.FromImage(bmp);
                                // The swatch shows the computed colour even when it is black or
                                // white, while in those two cases the cache keeps its previous
                                // colour.
                                g1.Clear(Color.FromArgb(gShapeA.tr, r, g, b));
                                g1.Dispose();
                                listBoxPlus1.SelectedItems[i].Image = bmp;
                                textBoxPlus5.Text = val.ToString();
                                // When the result is black (0) or white (0xFFFFFF), the stop is
                                // set through Brightness. Any other value is written as RGB with
                                // Brightness reset to 0, so an earlier ±1 brightness does not
                                // linger.
                                if (tcolor == 0)
                                {
                                    oshp.Fill.GradientStops[tnum].Color.Brightness = -1;
                                }
                                else if (tcolor == 0xFFFFFF)
                                {
                                    oshp.Fill.GradientStops[tnum].Color.Brightness = 1;
                                }
                                else
                                {
                                    oshp.Fill.GradientStops[tnum].Color.RGB = tcolor;
                                    oshp.Fill.GradientStops[tnum].Color.Brightness = 0;
                                }

                            }
                        }
                        else if (oshp.Fill.Type == MsoFillType.msoFillSolid)
                        {
                            if (type == 1)
                            {
                                // A solid fill has no stop positions, so a position edit only
                                // snaps the slider and box back to 0.
                                trackBarPlus1.Value = 0;
                                textBoxPlus1.Text = "0";
                            }
                            else if (type == 2)
                            {
                                gShapeA.tr = (int)(255 * (1 - val / 100f));
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g = Graphics.FromImage(bmp);
                                g.Clear(Color.FromArgb(gShapeA.tr, gShapeA.r, gShapeA.g, gShapeA.b));
                                g.Dispose();
                                listBoxPlus1.SelectedItems[i].Image = bmp;
                                textBoxPlus2.Text = val.ToString();
                                // Solid transparency is written to the fill itself as a fraction,
                                // so val 40 becomes 0.4.
                                oshp.Fill.Transparency = val / 100f;
                            }
                            else if (type == 3)
                            {
                                // Hue replacement as in the gradient branch, written to
                                // Fill.ForeColor.
                                int hsl = cp.Rgb2Hsl(gShapeA.r, gShapeA.g, gShapeA.b);
                                int h = val;
                                int l = (hsl / 256) % 256;
                                int s = (hsl / 256 / 256) % 256;
                                int tcolor = cp.Hsl2Rgb(h, l, s);
                                int r = tcolor % 256;
                                int g = (tcolor / 256) % 256;
                                int b = (tcolor / 256 / 256) % 256;
                                gShapeA.r = r;
                                gShapeA.g = g;
                                gShapeA.b = b;
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g1 = Graphics.FromImage(bmp);
                                g1.Clear(Color.FromArgb(gShapeA.tr, r, g, b));
                                g1.Dispose();
                                listBoxPlus1.SelectedItems[i].Image = bmp;
                                textBoxPlus3.Text = val.ToString();
                                oshp.Fill.ForeColor.RGB = tcolor;
                            }
                            else if (type == 4)
                            {
                                // Lightness replacement as in the gradient branch, written to
                                // Fill.ForeColor.
                                int hsl = cp.Rgb2Hsl(gShapeA.r, gShapeA.g, gShapeA.b);
                                int h = (hsl % 256);
                                int l = val;
                                int s = (hsl / 256 / 256) % 256;

                                int tcolor = cp.Hsl2Rgb(h, l, s);
                                int r = tcolor % 256;
                                int g = (tcolor / 256) % 256;
                                int b = (tcolor / 256 / 256) % 256;
                                gShapeA.r = r;
                                gShapeA.g = g;
                                gShapeA.b = b;
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g1 = Graphics.FromImage(bmp);
                                g1.Clear(Color.FromArgb(gShapeA.tr, r, g, b));
                                g1.Dispose();
                                listBoxPlus1.SelectedItems[i].Image = bmp;
                                textBoxPlus4.Text = val.ToString();
                                oshp.Fill.ForeColor.RGB = tcolor;
                            }
                            else if (type == 5)
                            {
                                // Unlike the gradient branch, this branch writes every saturation
                                // result as RGB, black and white included. Only the cache update
                                // is skipped for those two values.
                                int hsl = cp.Rgb2Hsl(gShapeA.r, gShapeA.g, gShapeA.b);
                                int h = (hsl % 256);
                                int l = (hsl / 256) % 256;
                                int s = val;
                                int tcolor = cp.Hsl2Rgb(h, l, s);
                                int r = tcolor % 256;
                                int g = (tcolor / 256) % 256;
                                int b = (tcolor / 256 / 256) % 256;
                                if (tcolor < 0xFFFFFF && tcolor > 0)
                                {
                                    gShapeA.r = r;
                                    gShapeA.g = g;
                                    gShapeA.b = b;
                                }
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g1 = Graphics.FromImage(bmp);
                                g1.Clear(Color.FromArgb(gShapeA.tr, r, g, b));
                                g1.Dispose();
                                listBoxPlus1.SelectedItems[i].Image = bmp;
                                textBoxPlus5.Text = val.ToString();
                                oshp.Fill.ForeColor.RGB = tcolor;
                            }

                        }
                        // Redraws after each row so changed labels and swatches appear.
                        listBoxPlus1.Refresh();
                    }
                }
                else
                {
                    SetDefault();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Marks the edit as coming from the user and sends the position slider's value to GBat.
        /// The four handlers below do the same for transparency, hue, lightness and saturation,
        /// with types 2 to 5.
        /// </summary>
        private void TrackBarPlus1_Click(object sender, EventArgs e)
        {
            isClick = true;
            GBat(trackBarPlus1.Value, 1);
        }
        private void TrackBarPlus2_Click(object sender, EventArgs e)
        {
            isClick = true;
            GBat(trackBarPlus2.Value, 2);
        }
        private void TrackBarPlus3_Click(object sender, EventArgs e)
        {
            isClick = true;
            GBat(trackBarPlus3.Value, 3);
        }
        private void TrackBarPlus4_Click(object sender, EventArgs e)
        {
            isClick = true;
            GBat(trackBarPlus4.Value, 4);
        }
        private void TrackBarPlus5_Click(object sender, EventArgs e)
        {
            isClick = true;
            GBat(trackBarPlus5.Value, 5);
        }
        /// <summary>
        /// Position box. A non-number, including empty text, makes int.Parse throw and the catch
        /// ignores it, so half-typed input changes nothing.
        /// </summary>
        private void TextBoxPlus1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int tnum = int.Parse(textBoxPlus1.Text);
                // Clamps to 0–100, so 150 becomes 100. Writing the clamped text back raises
                // TextChanged once more, and that nested call repeats the work with the value
                // already in range.
                if (tnum < 0)
                {
                    tnum = 0;
                }
                else if (tnum > 100)
                {
                    tnum = 100;
                }
                textBoxPlus1.Text = tnum.ToString();
                trackBarPlus1.Value = tnum;
                // Writes to the shape only when isClick marks the change as coming from the user.
                if (isClick)
                {
                    GBat(tnum, 1);
                }
            }
            catch
            {
            }
        }
        private void TextBoxPlus2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Transparency box: the same parse, clamp to 0–100 and isClick gate, sent to GBat
                // as type 2.
                int tnum = int.Parse(textBoxPlus2.Text);
                if (tnum < 0)
                {
                    tnum = 0;
                }
                else if (tnum > 100)
                {
                    tnum = 100;
                }
                textBoxPlus2.Text = tnum.ToString();
                trackBarPlus2.Value = tnum;
                if (isClick)
                {
                    GBat(tnum, 2);
                }
            }
            catch
            {
            }
        }
        private void TextBoxPlus3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Hue box: clamped to 0–255 to match its slider, then sent as type 3.
                int tnum = int.Parse(textBoxPlus3.Text);
                if (tnum < 0)
                {
                    tnum = 0;
                }
                else if (tnum > 255)
                {
                    tnum = 255;
                }
                textBoxPlus3.Text = tnum.ToString();
                trackBarPlus3.Value = tnum;
                if (isClick)
                {
                    GBat(tnum, 3);
                }
            }
            catch
            {
            }
        }
        private void TextBoxPlus4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Lightness box: clamped to 0–255, then sent as type 4.
                int tnum = int.Parse(textBoxPlus4.Text);
                if (tnum < 0)
                {
                    tnum = 0;
                }
                else if (tnum > 255)
                {
                    tnum = 255;
                }
                textBoxPlus4.Text = tnum.ToString();
                trackBarPlus4.Value = tnum;
                if (isClick)
                {
                    GBat(tnum, 4);
                }
            }
            catch
            {
            }
        }
        private void TextBoxPlus5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Saturation box: clamped to 0–255, then sent as type 5.
                int tnum = int.Parse(textBoxPlus5.Text);
                if (tnum < 0)
                {
                    tnum = 0;
                }
                else if (tnum > 255)
                {
                    tnum = 255;
                }
                textBoxPlus5.Text = tnum.ToString();
                trackBarPlus5.Value = tnum;
                if (isClick)
                {
                    GBat(tnum, 5);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Gives the stops a single colour. With a read shape, the colour comes from the first
        /// selected row or, with none selected, from the lowest-position row. A gradient keeps its
        /// stops and each stop's transparency, while a solid fill becomes a two-stop gradient of
        /// that colour and is reread. Without a read shape it runs over the selection: solid fills
        /// become two-stop gradients, and gradient stops after the first take stop 1's colour.
        /// </summary>
        private void SameColor(object sender, EventArgs e)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    // gshps.Count > 0 means the list also has rows, so one of the two branches
                    // assigns gShapeA.
                    GShape gShapeA = null;
                    if (listBoxPlus1.SelectedItems.Count > 0)
                    {
                        gShapeA = gshps[listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[0])];
                    }
                    else if (listBoxPlus1.Items.Count > 0)
                    {
                        gShapeA = gshps[0];
                    }
                    // Packs the cached channels the way PowerPoint's RGB expects, red lowest: r
                    // 255, g 128, b 0 gives 255 + 128*256 = 33023.
                    int color = gShapeA.r + gShapeA.g * 256 + gShapeA.b * 256 * 256;
                    if (oshp.Fill.Type == MsoFillType.msoFillGradient)
                    {
                        for (int i = 1; i <= oshp.Fill.GradientStops.Count; i++)
                        {
                            // Each stop's transparency is read before the colour write and written
                            // back after it, so only the colour is meant to change.
                            float alpha = oshp.Fill.GradientStops[i].Transparency;
                            oshp.Fill.GradientStops[i].Color.RGB = color;
                            oshp.Fill.GradientStops[i].Transparency = alpha;
                        }

                        for (int i = 0; i < gshps.Count; i++)
                        {
                            // The source entry already has this colour and is skipped. Every other
                            // entry gets the new colour and a swatch redrawn with its own opacity;
                            // Items[i] matches gshps[i] because both keep the same order.
                            if (gshps[i] != gShapeA)
                            {
                                gshps[i].r = gShapeA.r;
                                gshps[i].g = gShapeA.g;
                                gshps[i].b = gShapeA.b;
                                Bitmap bmp = new Bitmap(20, 20);
                                Graphics g = Graphics.FromImage(bmp);
                                g.Clear(Color.FromArgb(gshps[i].tr, gShapeA.r, gShapeA.g, gShapeA.b));
                                g.Dispose();
                                listBoxPlus1.Items[i].Image = bmp;
                            }
                        }
                        listBoxPlus1.Refresh();
                    }
                    else if (oshp.Fill.Type == MsoFillType.msoFillSolid)
                    {
                        float alpha = oshp.Fill.Transparency;
                        // OneColorGradient replaces the solid fill with a horizontal gradient
                        // (variant 1, degree 1). Both of its stops are then overwritten with the
                        // cached colour, and the first takes the old transparency.
                        oshp.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                        oshp.Fill.GradientStops[1].Color.RGB = color;
                        oshp.Fill.GradientStops[1].Transparency = alpha;
                        oshp.Fill.GradientStops[2].Color.RGB = color;
                        // Holding Ctrl while clicking makes the second stop fully transparent, so
                        // the colour fades to nothing. Without Ctrl both stops share the old
                        // fill's transparency.
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            oshp.Fill.GradientStops[2].Transparency = 1;
                        }
                        else
                        {
                            oshp.Fill.GradientStops[2].Transparency = alpha;
                        }
                        // Rereads the shape so the list shows the two new stops.
                        GetItems(this, e);
                    }
                }
                else
                {
                    // No read shape: the same-colour operation runs over the current shape
                    // selection instead.
                    Selection sel = app.ActiveWindow.Selection;
                    if (sel.Type == PpSelectionType.ppSelectionShapes)
                    {
                        ShapeRange rng = sel.ShapeRange;
                        if (sel.HasChildShapeRange)
                        {
                            rng = sel.ChildShapeRange;
                        }
                        // Only direct members of a selected group are visited; groups nested below
                        // them are not entered.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpA in rng)
                        {
                            if (oshpA.Type == MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpB in oshpA.GroupItems)
                                {
                                    if (oshpB.Fill.Visible == MsoTriState.msoTrue)
                                    {
                                        if (oshpB.Fill.Type == MsoFillType.msoFillSolid)
                                        {
                                            // A batch solid fill becomes a two-stop gradient of
                                            // its own colour and transparency, with the same Ctrl
                                            // rule for the second stop.
                                            int color = oshpB.Fill.ForeColor.RGB;
                                            float alpha = oshpB.Fill.Transparency;
                                            oshpB.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                            oshpB.Fill.GradientStops[1].Color.RGB = color;
                                            oshpB.Fill.GradientStops[1].Transparency = alpha;
                                            oshpB.Fill.GradientStops[2].Color.RGB = color;
                                            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                            {
                                                oshpB.Fill.GradientStops[2].Transparency = 1;
                                            }
                                            else
                                            {
                                                oshpB.Fill.GradientStops[2].Transparency = alpha;
                                            }
                                        }
                                        else if (oshpB.Fill.Type == MsoFillType.msoFillGradient)
                                        {
                                            // In batch mode the colour source is stop number 1,
                                            // whatever its position. Stops 2 onward get that RGB,
                                            // and only their RGB is written.
                                            int color = oshpB.Fill.GradientStops[1].Color.RGB;
                                            for (int i = 2; i <= oshpB.Fill.GradientStops.Count; i++)
                                            {
                                                oshpB.Fill.GradientStops[i].Color.RGB = color;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (oshpA.Fill.Visible == MsoTriState.msoTrue)
                            {
                                if (oshpA.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    int color = oshpA.Fill.ForeColor.RGB;
                                    float alpha = oshpA.Fill.Transparency;
                                    oshpA.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                    oshpA.Fill.GradientStops[1].Color.RGB = color;
                                    oshpA.Fill.GradientStops[1].Transparency = alpha;
                                    oshpA.Fill.GradientStops[2].Color.RGB = color;
                                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        oshpA.Fill.GradientStops[2].Transparency = 1;
                                    }
                                    else
                                    {
                                        oshpA.Fill.GradientStops[2].Transparency = alpha;
                                    }
                                }
                                else if (oshpA.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    int color = oshpA.Fill.GradientStops[1].Color.RGB;
                                    for (int i = 2; i <= oshpA.Fill.GradientStops.Count; i++)
                                    {
                                        oshpA.Fill.GradientStops[i].Color.RGB = color;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请先选中矢量形状，单击读取按钮");
                    }
                }
            }
            catch
            {
                // Any failure rereads the shape so the list shows what was actually written.
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Spreads stop positions evenly. With a read gradient it moves one selected row, a set of
        /// selected rows, or all rows. With nothing read it processes the selection: solid fills
        /// become two-stop gradients, and gradient stops are respaced between their first and last
        /// positions.
        /// </summary>
        private void ButtonLight2_Click(object sender, EventArgs e)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    // One row means a solid fill, and spacing needs at least two stops. The
                    // message points to the same-colour button, which turns a solid fill into a
                    // two-stop gradient.
                    if (listBoxPlus1.Items.Count == 1)
                    {
                        MessageBox.Show("请先点同色按钮");
                    }
                    else if (listBoxPlus1.SelectedItems.Count == 1)
                    {
                        // A single selected row moves to the midpoint of its neighbours in list
                        // order. 0% counts as the neighbour before the first row and 100% as the
                        // one after the last.
                        int idx = listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[0]);
                        int tpos;
                        if (idx == 0)
                        {
                            // First row: half of the next position, rounded up, so a next stop at
                            // 35 gives ceil(17.5) = 18.
                            tpos = (int)Math.Ceiling(gshps[idx + 1].pos / 2f);
                        }
                        else if (idx == listBoxPlus1.Items.Count - 1)
                        {
                            // Last row: the midpoint between the previous position and 100,
                            // computed as 50 + ceil(prev / 2); prev 60 gives 50 + 30 = 80.
                            tpos = 50 + (int)Math.Ceiling(gshps[idx - 1].pos / 2f);
                        }
                        else
                        {
                            // Middle row: ceil((next + prev) / 2), so prev 20 and next 45 give
                            // ceil(32.5) = 33.
                            tpos = (int)Math.Ceiling((gshps[idx + 1].pos + gshps[idx - 1].pos) / 2f);
                        }
                        if (tpos > 100)
                        {
                            tpos = 100;
                        }
                        gshps[idx].pos = tpos;
                        listBoxPlus1.SelectedItems[0].Name = " " + gshps[idx].i + " |  位置： " + tpos + "%";
                        listBoxPlus1.Refresh();
                        // The stop number comes from the cache entry, because the row index
                        // follows position order.
                        oshp.Fill.GradientStops[int.Parse(gshps[idx].i)].Position = tpos / 100f;
                    }
                    else if (listBoxPlus1.SelectedItems.Count > 1)
                    {
                        // With several rows selected, each one is placed between the nearest
                        // unselected rows around it. A run of selected rows is thereby spread
                        // evenly across the gap between its two fixed neighbours.
                        List<int> stops = new List<int>();
                        for (int i = 0; i < listBoxPlus1.SelectedItems.Count; i++)
                        {
                            stops.Add(listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i]));
                        }

                        // Per selected row: [0] the nearest unselected row below (may be -1), [1]
                        // its distance, [2] the nearest unselected row above (may equal Count),
                        // [3] its distance.
                        int[,] stopAF = new int[stops.Count, 4];
                        for (int i = 0; i < stops.Count; i++)
                        {
                            int n = 1;
                            // The bound grows with n, so the loop keeps stepping outward until the
                            // row at distance n is unselected. With rows 1 and 2 selected, row 1
                            // gets row 0 below at distance 1 and row 3 above at distance 2.
                            for (int m = 1; m <= n; m++)
                            {
                                if (stops.Contains(stops[i] - n))
                                {
                                    n++;
                                }
                                else
                                {
                                    stopAF[i, 0] = stops[i] - n;
                                    stopAF[i, 1] = n;
                                    break;
                                }
                            }
                            n = 1;
                            for (int m = 1; m <= n; m++)
                            {
                                if (stops.Contains(stops[i] + n))
                                {
                                    n++;
                                }
                                else
                                {
                                    stopAF[i, 2] = stops[i] + n;
                                    stopAF[i, 3] = n;
                                    break;
                                }
                            }
                        }
                        for (int i = 0; i < stops.Count; i++)
                        {
                            int minpos;
                            // No unselected row below means the run starts at 0%; no unselected
                            // row above means it ends at 100%.
                            if (stopAF[i, 0] < 0)
                            {
                                minpos = 0;
                            }
                            else
                            {
                                minpos = gshps[stopAF[i, 0]].pos;
                            }
                            int maxpos;
                            if (stopAF[i, 2] > gshps.Count - 1)
                            {
                                maxpos = 100;
                            }
                            else
                            {
                                maxpos = gshps[stopAF[i, 2]].pos;
                            }
                            // The step is the gap divided by the number of intervals, rounded up.
                            // With rows at 0, 10, 20 and 100 and rows 1 and 2 selected, both use
                            // anchors 0 and 100 over 3 intervals, so the step is ceil(33.3) = 34:
                            // row 1 goes to 34 and row 2 to 0 + 34*2 = 68.
                            int npos = (int)Math.Ceiling((maxpos - minpos) / (float)(stopAF[i, 1] + stopAF[i, 3]));
                            int tpos = minpos + npos * stopAF[i, 1];
                            // Rounding up can overshoot, so results are capped at 100.
                            if (tpos > 100)
                            {
                                tpos = 100;
                            }
                            // Anchors are never selected, so updating selected entries inside this
                            // loop does not move the positions later rows are measured from.
                            gshps[stops[i]].pos = tpos;
                            listBoxPlus1.Items[stops[i]].Name = " " + gshps[stops[i]].i + " |  位置： " + tpos + "%";
                            oshp.Fill.GradientStops[int.Parse(gshps[stops[i]].i)].Position = tpos / 100f;
                        }
                        listBoxPlus1.Refresh();
                    }
                    else
                    {
                        // No selection: every row is spaced by ceil(100 / (Count - 1)) and capped
                        // at 100, so four rows get 0, 34, 68 and 100 (102 capped). A single row is
                        // refused above, so the divisor is never 0.
                        int numA = gshps.Count - 1;
                        int tpos = (int)Math.Ceiling(100f / numA);
                        for (int i = 0; i < gshps.Count; i++)
                        {
                            int tposA = tpos * i;
                            if (tposA > 100)
                            {
                                tposA = 100;
                            }
                            gshps[i].pos = tposA;
                            listBoxPlus1.Items[i].Name = " " + gshps[i].i + " |  位置： " + tposA + "%";
                            oshp.Fill.GradientStops[int.Parse(gshps[i].i)].Position = tposA / 100f;
                        }
                        listBoxPlus1.Refresh();
                    }
                }
                else
                {
                    // No read shape: respacing runs over the current shape selection.
                    Selection sel = app.ActiveWindow.Selection;
                    if (sel.Type == PpSelectionType.ppSelectionShapes)
                    {
                        ShapeRange rng = sel.ShapeRange;
                        if (sel.HasChildShapeRange)
                        {
                            rng = sel.ChildShapeRange;
                        }
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpA in rng)
                        {
                            if (oshpA.Type == MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpB in oshpA.GroupItems)
                                {
                                    if (oshpB.Fill.Visible == MsoTriState.msoTrue)
                                    {
                                        if (oshpB.Fill.Type == MsoFillType.msoFillSolid)
                                        {
                                            // A batch solid fill becomes a two-stop gradient of
                                            // its own colour and transparency; no respacing is
                                            // done on it in this pass.
                                            int color = oshpB.Fill.ForeColor.RGB;
                                            float alpha = oshpB.Fill.Transparency;
                                            oshpB.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                            oshpB.Fill.GradientStops[1].Color.RGB = color;
                                            oshpB.Fill.GradientStops[1].Transparency = alpha;
                                            oshpB.Fill.GradientStops[2].Color.RGB = color;
                                            oshpB.Fill.GradientStops[2].Transparency = alpha;
                                        }
                                        else if (oshpB.Fill.Type == MsoFillType.msoFillGradient)
                                        {
                                            // Stop numbers are collected with their live positions
                                            // and sorted, so the middle stops can be placed in
                                            // position order.
                                            List<GShape4> gShape4s = new List<GShape4>();
                                            for (int i = 1; i <= oshpB.Fill.GradientStops.Count; i++)
                                            {
                                                GShape4 gShape4 = new GShape4
                                                {
                                                    id = i,
                                                    pos = oshpB.Fill.GradientStops[i].Position
                                                };
                                                gShape4s.Add(gShape4);
                                            }
                                            gShape4s = gShape4s.OrderBy(a => a.pos).ToList();
                                            // Two stops are pushed to the ends, 0 and 1. With more
                                            // stops the first and last keep their positions and
                                            // only the stops between them move.
                                            if (oshpB.Fill.GradientStops.Count == 2)
                                            {
                                                oshpB.Fill.GradientStops[gShape4s[0].id].Position = 0;
                                                oshpB.Fill.GradientStops[gShape4s[gShape4s.Count - 1].id].Position = 1f;
                                            }
                                            else
                                            {
                                                float minpos = gShape4s[0].pos;
                                                // Even step between the ends: positions 0.1, 0.2,
                                                // 0.3 and 0.9 give 0.8 / 3 ≈ 0.267, so the middle
                                                // stops move to about 0.367 and 0.633.
                                                float npos = (gShape4s[gShape4s.Count - 1].pos - minpos) / (gShape4s.Count - 1);
                                                for (int i = 1; i < gShape4s.Count - 1; i++)
                                                {
                                                    oshpB.Fill.GradientStops[gShape4s[i].id].Position = minpos + npos * i;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (oshpA.Fill.Visible == MsoTriState.msoTrue)
                            {
                                if (oshpA.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    // Same solid-to-two-stop conversion for a top-level shape.
                                    int color = oshpA.Fill.ForeColor.RGB;
                                    float alpha = oshpA.Fill.Transparency;
                                    oshpA.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                    oshpA.Fill.GradientStops[1].Color.RGB = color;
                                    oshpA.Fill.GradientStops[1].Transparency = alpha;
                                    oshpA.Fill.GradientStops[2].Color.RGB = color;
                                    oshpA.Fill.GradientStops[2].Transparency = alpha;
                                }
                                else if (oshpA.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    List<GShape4> gShape4s = new List<GShape4>();
                                    for (int i = 1; i <= oshpA.Fill.GradientStops.Count; i++)
                                    {
                                        GShape4 gShape4 = new GShape4
                                        {
                                            id = i,
                                            pos = oshpA.Fill.GradientStops[i].Position
                                        };
                                        gShape4s.Add(gShape4);
                                    }
                                    // Same sorting and respacing for a top-level gradient shape.
                                    gShape4s = gShape4s.OrderBy(a => a.pos).ToList();
                                    if (oshpA.Fill.GradientStops.Count == 2)
                                    {
                                        oshpA.Fill.GradientStops[gShape4s[0].id].Position = 0;
                                        oshpA.Fill.GradientStops[gShape4s[gShape4s.Count - 1].id].Position = 1f;
                                    }
                                    else
                                    {
                                        float minpos = gShape4s[0].pos;
                                        float npos = (gShape4s[gShape4s.Count - 1].pos - minpos) / (gShape4s.Count - 1);
                                        for (int i = 1; i < gShape4s.Count - 1; i++)
                                        {
                                            oshpA.Fill.GradientStops[gShape4s[i].id].Position = minpos + npos * i;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请先选中矢量形状，单击读取按钮");
                    }
                }
            }
            catch
            {
                // Any failure rereads the shape.
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Swaps stop colours and leaves positions in place. With a read gradient, an even number
        /// of selected rows is paired first with last, second with second-to-last, and so on; with
        /// no selection, the colours of all rows are reversed. Without a read shape, every selected
        /// gradient has its colours mirrored along the position order.
        /// </summary>
        private void ButtonLight3_Click(object sender, EventArgs e)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    if (listBoxPlus1.Items.Count == 1)
                    {
                        MessageBox.Show("请先点同色按钮");
                    }
                    else if (listBoxPlus1.SelectedItems.Count % 2 == 0)
                    {
                        if (listBoxPlus1.SelectedItems.Count > 0)
                        {
                            List<int> stops = new List<int>();
                            for (int i = 0; i < listBoxPlus1.SelectedItems.Count; i++)
                            {
                                stops.Add(listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i]));
                            }
                            int num = stops.Count;
                            // Pairs run from the outside in, matching stops[i] with stops[num - 1
                            // - i]: selected rows 1, 2, 4 and 5 swap 1 with 5 and 2 with 4.
                            for (int i = 0; i < num / 2; i++)
                            {
                                int n1 = int.Parse(gshps[stops[num - 1 - i]].i);
                                int n2 = int.Parse(gshps[stops[i]].i);
                                // A scratch stop is appended (index -1) to hold n1's full colour
                                // state, meaning theme colour or RGB, brightness and transparency,
                                // while n1 is overwritten. The stop at the last index is taken as
                                // that new one, and appending leaves n1 and n2 at their numbers.
                                oshp.Fill.GradientStops.Insert(oshp.Fill.GradientStops[n1].Color.RGB, 1, oshp.Fill.GradientStops[n1].Transparency, -1);
                                GradientStop gs = oshp.Fill.GradientStops[oshp.Fill.GradientStops.Count];
                                if (oshp.Fill.GradientStops[n1].Color.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    gs.Color.ObjectThemeColor = oshp.Fill.GradientStops[n1].Color.ObjectThemeColor;
                                }
                                else
                                {
                                    gs.Color.RGB = oshp.Fill.GradientStops[n1].Color.RGB;
                                }
                                gs.Color.Brightness = oshp.Fill.GradientStops[n1].Color.Brightness;
                                gs.Transparency = oshp.Fill.GradientStops[n1].Transparency;

                                // Theme colours are copied as theme indices and plain colours as
                                // RGB; brightness and transparency are copied in both cases.
                                if (oshp.Fill.GradientStops[n2].Color.ObjectThemeColor == MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    oshp.Fill.GradientStops[n1].Color.RGB = oshp.Fill.GradientStops[n2].Color.RGB;
                                }
                                else
                                {
                                    oshp.Fill.GradientStops[n1].Color.ObjectThemeColor = oshp.Fill.GradientStops[n2].Color.ObjectThemeColor;
                                }
                                oshp.Fill.GradientStops[n1].Color.Brightness = oshp.Fill.GradientStops[n2].Color.Brightness;
                                oshp.Fill.GradientStops[n1].Transparency = oshp.Fill.GradientStops[n2].Transparency;

                                if (gs.Color.ObjectThemeColor == MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    oshp.Fill.GradientStops[n2].Color.RGB = gs.Color.RGB;
                                }
                                else
                                {
                                    oshp.Fill.GradientStops[n2].Color.ObjectThemeColor = gs.Color.ObjectThemeColor;
                                }
                                oshp.Fill.GradientStops[n2].Color.Brightness = gs.Color.Brightness;
                                oshp.Fill.GradientStops[n2].Transparency = gs.Transparency;

                                // Deleting the scratch stop returns the stop count to its earlier
                                // value.
                                oshp.Fill.GradientStops.Delete(oshp.Fill.GradientStops.Count);
                                // Only the swatches are swapped in the list. Labels keep their
                                // stop numbers and positions, and the cached colour fields stay
                                // unchanged until the next read.
                                Image image = listBoxPlus1.Items[stops[num - 1 - i]].Image;
                                listBoxPlus1.Items[stops[num - 1 - i]].Image = listBoxPlus1.Items[stops[i]].Image;
                                listBoxPlus1.Items[stops[i]].Image = image;
                            }
                            listBoxPlus1.Refresh();
                        }
                        else
                        {
                            // All rows: row i is paired with row num - 1 - i in position order,
                            // and with an odd count the middle row stays. Five rows swap 0 with 4
                            // and 1 with 3.
                            int num = gshps.Count;
                            for (int i = 0; i < num / 2; i++)
                            {
                                int n1 = int.Parse(gshps[num - 1 - i].i);
                                int n2 = int.Parse(gshps[i].i);
                                oshp.Fill.GradientStops.Insert(oshp.Fill.GradientStops[n1].Color.RGB, 1, oshp.Fill.GradientStops[n1].Transparency, -1);
                                GradientStop gs = oshp.Fill.GradientStops[oshp.Fill.GradientStops.Count];
                                if (oshp.Fill.GradientStops[n1].Color.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    gs.Color.ObjectThemeColor = oshp.Fill.GradientStops[n1].Color.ObjectThemeColor;
                                }
                                else
                                {
                                    gs.Color.RGB = oshp.Fill.GradientStops[n1].Color.RGB;
                                }
                                gs.Color.Brightness = oshp.Fill.GradientStops[n1].Color.Brightness;
                                gs.Transparency = oshp.Fill.GradientStops[n1].Transparency;

                                if (oshp.Fill.GradientStops[n2].Color.ObjectThemeColor == MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    oshp.Fill.GradientStops[n1].Color.RGB = oshp.Fill.GradientStops[n2].Color.RGB;
                                }
                                else
                                {
                                    oshp.Fill.GradientStops[n1].Color.ObjectThemeColor = oshp.Fill.GradientStops[n2].Color.ObjectThemeColor;
                                }
                                oshp.Fill.GradientStops[n1].Color.Brightness = oshp.Fill.GradientStops[n2].Color.Brightness;
                                oshp.Fill.GradientStops[n1].Transparency = oshp.Fill.GradientStops[n2].Transparency;

                                if (gs.Color.ObjectThemeColor == MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    oshp.Fill.GradientStops[n2].Color.RGB = gs.Color.RGB;
                                }
                                else
                                {
                                    oshp.Fill.GradientStops[n2].Color.ObjectThemeColor = gs.Color.ObjectThemeColor;
                                }
                                oshp.Fill.GradientStops[n2].Color.Brightness = gs.Color.Brightness;
                                oshp.Fill.GradientStops[n2].Transparency = gs.Transparency;

                                oshp.Fill.GradientStops.Delete(oshp.Fill.GradientStops.Count);
                            }
                            // Rereads so cache, swatches and labels match the swapped stops.
                            GetItems(this, e);
                        }
                    }
                    else
                    {
                        // An odd selection is refused before anything is written.
                        MessageBox.Show("请在左侧列表框选中偶数个停止点");
                    }
                }
                else
                {
                    // No read shape: colours are mirrored on each selected gradient shape.
                    Selection sel = app.ActiveWindow.Selection;
                    if (sel.Type == PpSelectionType.ppSelectionShapes)
                    {
                        ShapeRange rng = sel.ShapeRange;
                        if (sel.HasChildShapeRange)
                        {
                            rng = sel.ChildShapeRange;
                        }
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpA in rng)
                        {
                            if (oshpA.Type == MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpB in oshpA.GroupItems)
                                {
                                    if (oshpB.Fill.Visible == MsoTriState.msoTrue && oshpB.Fill.Type == MsoFillType.msoFillGradient)
                                    {
                                        // Every stop is snapshotted first, so mirrored values are
                                        // read from the untouched copy and no scratch stop is
                                        // needed.
                                        List<GShape3> gShape3s = new List<GShape3>();
                                        for (int i = 1; i <= oshpB.Fill.GradientStops.Count; i++)
                                        {
                                            GShape3 gShape3 = new GShape3
                                            {
                                                i = i,
                                                rgb = oshpB.Fill.GradientStops[i].Color.RGB,
                                                tr = oshpB.Fill.GradientStops[i].Transparency,
                                                br = oshpB.Fill.GradientStops[i].Color.Brightness,
                                                tcs = oshpB.Fill.GradientStops[i].Color.ObjectThemeColor,
                                                pos = oshpB.Fill.GradientStops[i].Position
                                            };
                                            gShape3s.Add(gShape3);
                                        }
                                        gShape3s = gShape3s.OrderBy(a => a.pos).ToList();
                                        for (int i = 0; i < gShape3s.Count; i++)
                                        {
                                            // n1 is the real stop at sorted place i and n2 the
                                            // mirrored sorted place, so the colour order along the
                                            // gradient is reversed while positions stay.
                                            int n1 = gShape3s[i].i;
                                            int n2 = gShape3s.Count - 1 - i;
                                            if (gShape3s[n2].tcs == MsoThemeColorIndex.msoNotThemeColor)
                                            {
                                                oshpB.Fill.GradientStops[n1].Color.RGB = gShape3s[n2].rgb;
                                            }
                                            else
                                            {
                                                oshpB.Fill.GradientStops[n1].Color.ObjectThemeColor = gShape3s[n2].tcs;
                                            }
                                            oshpB.Fill.GradientStops[n1].Color.Brightness = gShape3s[n2].br;
                                            oshpB.Fill.GradientStops[n1].Transparency = gShape3s[n2].tr;
                                        }
                                    }
                                }
                            }
                            else if (oshpA.Fill.Visible == MsoTriState.msoTrue && oshpA.Fill.Type == MsoFillType.msoFillGradient)
                            {
                                List<GShape3> gShape3s = new List<GShape3>();
                                for (int i = 1; i <= oshpA.Fill.GradientStops.Count; i++)
                                {
                                    GShape3 gShape3 = new GShape3
                                    {
                                        i = i,
                                        rgb = oshpA.Fill.GradientStops[i].Color.RGB,
                                        tr = oshpA.Fill.GradientStops[i].Transparency,
                                        br = oshpA.Fill.GradientStops[i].Color.Brightness,
                                        tcs = oshpA.Fill.GradientStops[i].Color.ObjectThemeColor,
                                        pos = oshpA.Fill.GradientStops[i].Position
                                    };
                                    gShape3s.Add(gShape3);
                                }
                                // Same snapshot, sort and mirror for a top-level gradient shape.
                                gShape3s = gShape3s.OrderBy(a => a.pos).ToList();
                                for (int i = 0; i < gShape3s.Count; i++)
                                {
                                    int n1 = gShape3s[i].i;
                                    int n2 = gShape3s.Count - 1 - i;
                                    if (gShape3s[n2].tcs == MsoThemeColorIndex.msoNotThemeColor)
                                    {
                                        oshpA.Fill.GradientStops[n1].Color.RGB = gShape3s[n2].rgb;
                                    }
                                    else
                                    {
                                        oshpA.Fill.GradientStops[n1].Color.ObjectThemeColor = gShape3s[n2].tcs;
                                    }
                                    oshpA.Fill.GradientStops[n1].Color.Brightness = gShape3s[n2].br;
                                    oshpA.Fill.GradientStops[n1].Transparency = gShape3s[n2].tr;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请先选中矢量形状，单击读取按钮");
                    }
                }
            }
            catch
            {
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Snapshot of one gradient stop, used by the batch swap, the batch sharpen and the
        /// reorder: stop number, RGB, theme colour index, position, transparency and brightness.
        /// </summary>
        public class GShape3
        {
            public int i;
            public int rgb;
            public MsoThemeColorIndex tcs;
            /// <summary>
            /// Live position as a 0–1 fraction, not the whole percent kept in GShape.pos.
            /// </summary>
            public float pos;
            /// <summary>
            /// PowerPoint transparency from 0 (opaque) to 1 (clear), unlike the 0–255 opacity in
            /// GShape.tr.
            /// </summary>
            public float tr;
            public float br;
        }
        /// <summary>
        /// Sharpens colour transitions. Between two stops at different positions it inserts a pair
        /// of new stops at one point: the first with the earlier stop's colour, the second with the
        /// later stop's. That point lies a fraction tx of the way from one stop to the other, read
        /// from textBoxPlus6 as a percent. With a read gradient it uses consecutive selected rows
        /// or all adjacent rows; without one it processes each selected gradient shape.
        /// </summary>
        private void ButtonLight4_Click(object sender, EventArgs e)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    if (listBoxPlus1.Items.Count == 1)
                    {
                        MessageBox.Show("请先点同色按钮");
                        return;
                    }
                    // Exactly one selected row is refused, since a pair of stops is needed.
                    if (listBoxPlus1.SelectedItems.Count == 1)
                    {
                        MessageBox.Show("请在左侧列表框选中多个停止点");
                        return;
                    }
                    float tx;
                    try
                    {
                        // Percent to fraction, so 50 gives 0.5. Values from 0 to 100 inclusive
                        // pass; text that float.Parse rejects gets the second message.
                        tx = float.Parse(textBoxPlus6.Text) / 100;
                        if (tx < 0 || tx > 1)
                        {
                            MessageBox.Show("锐化点的取值范围是：0≤ A ≤100");
                            return;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("锐化点数值有误，请重新输入。锐化点的取值范围是：0≤ A ≤100");
                        return;
                    }
                    if (listBoxPlus1.SelectedItems.Count > 1)
                    {
                        List<int> stops = new List<int>();
                        for (int i = 0; i < listBoxPlus1.SelectedItems.Count; i++)
                        {
                            stops.Add(listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i]));
                        }
                        int num = stops.Count;
                        // Consecutive selected rows are paired in list order; pairs with the same
                        // cached position are skipped.
                        for (int i = 0; i < num - 1; i++)
                        {
                            if (gshps[stops[i]].pos != gshps[stops[i + 1]].pos)
                            {
                                int n1 = int.Parse(gshps[stops[i]].i);
                                int n2 = int.Parse(gshps[stops[i + 1]].i);
                                // The new point is first + (second - first) * tx, so stops at 0.2
                                // and 0.6 with tx 0.5 give 0.4.
                                float pos = ((oshp.Fill.GradientStops[n2].Position - oshp.Fill.GradientStops[n1].Position) * tx) + oshp.Fill.GradientStops[n1].Position;
                                // The live stop positions must also differ before anything is
                                // inserted.
                                if (oshp.Fill.GradientStops[n1].Position != oshp.Fill.GradientStops[n2].Position)
                                {
                                    // Inserted stops are appended, so n1 and n2 keep naming the
                                    // original stops for the rest of the loop. The colour passed
                                    // to Insert is then replaced by the theme colour or RGB, and
                                    // brightness is copied; transparency comes from the Insert
                                    // argument.
                                    oshp.Fill.GradientStops.Insert(oshp.Fill.GradientStops[n1].Color.RGB, pos, oshp.Fill.GradientStops[n1].Transparency, -1);
                                    GradientStop gs = oshp.Fill.GradientStops[oshp.Fill.GradientStops.Count];
                                    if (oshp.Fill.GradientStops[n1].Color.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor)
                                    {
                                        gs.Color.ObjectThemeColor = oshp.Fill.GradientStops[n1].Color.ObjectThemeColor;
                                    }
                                    else
                                    {
                                        gs.Color.RGB = oshp.Fill.GradientStops[n1].Color.RGB;
                                    }
                                    gs.Color.Brightness = oshp.Fill.GradientStops[n1].Color.Brightness;
                                    // The second stop at the same point carries the later colour,
                                    // so the gradient jumps from one colour to the next at pos
                                    // instead of blending across that span.
                                    oshp.Fill.GradientStops.Insert(oshp.Fill.GradientStops[n2].Color.RGB, pos, oshp.Fill.GradientStops[n2].Transparency, -1);
                                    gs = oshp.Fill.GradientStops[oshp.Fill.GradientStops.Count];
                                    if (oshp.Fill.GradientStops[n2].Color.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor)
                                    {
                                        gs.Color.ObjectThemeColor = oshp.Fill.GradientStops[n2].Color.ObjectThemeColor;
                                    }
                                    else
                                    {
                                        gs.Color.RGB = oshp.Fill.GradientStops[n2].Color.RGB;
                                    }
                                    gs.Color.Brightness = oshp.Fill.GradientStops[n2].Color.Brightness;

                                }
                            }
                        }
                        // Rereads, and the new stops appear in the list in position order.
                        GetItems(this, e);
                    }
                    else
                    {
                        // No selection: every adjacent pair in position order gets a hard edge, so
                        // n rows at distinct positions gain 2 × (n − 1) stops.
                        int num = gshps.Count;
                        for (int i = 0; i < num - 1; i++)
                        {
                            if (gshps[i].pos != gshps[i + 1].pos)
                            {
                                int n1 = int.Parse(gshps[i].i);
                                int n2 = int.Parse(gshps[i + 1].i);
                                float pos = ((oshp.Fill.GradientStops[n2].Position - oshp.Fill.GradientStops[n1].Position) * tx) + oshp.Fill.GradientStops[n1].Position;
                                oshp.Fill.GradientStops.Insert(oshp.Fill.GradientStops[n1].Color.RGB, pos, oshp.Fill.GradientStops[n1].Transparency, -1);
                                GradientStop gs = oshp.Fill.GradientStops[oshp.Fill.GradientStops.Count];
                                if (oshp.Fill.GradientStops[n1].Color.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    gs.Color.ObjectThemeColor = oshp.Fill.GradientStops[n1].Color.ObjectThemeColor;
                                }
                                else
                                {
                                    gs.Color.RGB = oshp.Fill.GradientStops[n1].Color.RGB;
                                }
                                gs.Color.Brightness = oshp.Fill.GradientStops[n1].Color.Brightness;
                                oshp.Fill.GradientStops.Insert(oshp.Fill.GradientStops[n2].Color.RGB, pos, oshp.Fill.GradientStops[n2].Transparency, -1);
                                gs = oshp.Fill.GradientStops[oshp.Fill.GradientStops.Count];
                                if (oshp.Fill.GradientStops[n2].Color.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    gs.Color.ObjectThemeColor = oshp.Fill.GradientStops[n2].Color.ObjectThemeColor;
                                }
                                else
                                {
                                    gs.Color.RGB = oshp.Fill.GradientStops[n2].Color.RGB;
                                }
                                gs.Color.Brightness = oshp.Fill.GradientStops[n2].Color.Brightness;

                            }
                        }
                        GetItems(this, e);
                    }

                }
                else
                {
                    Selection sel = app.ActiveWindow.Selection;
                    if (sel.Type == PpSelectionType.ppSelectionShapes)
                    {
                        // In batch mode the value is checked only after a shape selection is
                        // confirmed.
                        float tx;
                        try
                        {
                            tx = float.Parse(textBoxPlus6.Text) / 100;
                            if (tx < 0 || tx > 1)
                            {
                                MessageBox.Show("锐化点的取值范围是：0≤ A ≤100");
                                return;
                            }
                        }
                        catch
                        {
                            MessageBox.Show("锐化点数值有误，请重新输入。锐化点的取值范围是：0≤ A ≤100");
                            return;
                        }
                        ShapeRange rng = sel.ShapeRange;
                        if (sel.HasChildShapeRange)
                        {
                            rng = sel.ChildShapeRange;
                        }
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpA in rng)
                        {
                            if (oshpA.Type == MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpB in oshpA.GroupItems)
                                {
                                    if (oshpB.Fill.Visible == MsoTriState.msoTrue && oshpB.Fill.Type == MsoFillType.msoFillGradient)
                                    {
                                        List<GShape3> gShape3s = new List<GShape3>();
                                        for (int i = 1; i <= oshpB.Fill.GradientStops.Count; i++)
                                        {
                                            GShape3 gShape3 = new GShape3
                                            {
                                                i = i,
                                                rgb = oshpB.Fill.GradientStops[i].Color.RGB,
                                                tr = oshpB.Fill.GradientStops[i].Transparency,
                                                br = oshpB.Fill.GradientStops[i].Color.Brightness,
                                                tcs = oshpB.Fill.GradientStops[i].Color.ObjectThemeColor,
                                                pos = oshpB.Fill.GradientStops[i].Position
                                            };
                                            gShape3s.Add(gShape3);
                                        }
                                        // The snapshot is sorted by position, so each pair are
                                        // neighbours along the gradient, and stops appended during
                                        // the loop are not visited again.
                                        gShape3s = gShape3s.OrderBy(a => a.pos).ToList();
                                        for (int i = 0; i < gShape3s.Count - 1; i++)
                                        {
                                            if (gShape3s[i].pos != gShape3s[i + 1].pos)
                                            {
                                                float pos = ((gShape3s[i + 1].pos - gShape3s[i].pos) * tx) + gShape3s[i].pos;
                                                oshpB.Fill.GradientStops.Insert(gShape3s[i].rgb, pos, gShape3s[i].tr, -1);
                                                GradientStop gs = oshpB.Fill.GradientStops[oshpB.Fill.GradientStops.Count];
                                                if (gShape3s[i].tcs != MsoThemeColorIndex.msoNotThemeColor)
                                                {
                                                    gs.Color.ObjectThemeColor = gShape3s[i].tcs;
                                                }
                                                else
                                                {
                                                    gs.Color.RGB = gShape3s[i].rgb;
                                                }
                                                gs.Color.Brightness = gShape3s[i].br;
                                                oshpB.Fill.GradientStops.Insert(gShape3s[i + 1].rgb, pos, gShape3s[i + 1].tr, -1);
                                                gs = oshpB.Fill.GradientStops[oshpB.Fill.GradientStops.Count];
                                                if (gShape3s[i + 1].tcs != MsoThemeColorIndex.msoNotThemeColor)
                                                {
                                                    gs.Color.ObjectThemeColor = gShape3s[i + 1].tcs;
                                                }
                                                else
                                                {
                                                    gs.Color.RGB = gShape3s[i + 1].rgb;
                                                }
                                                gs.Color.Brightness = gShape3s[i + 1].br;

                                            }
                                        }
                                    }
                                }
                            }
                            else if (oshpA.Fill.Visible == MsoTriState.msoTrue && oshpA.Fill.Type == MsoFillType.msoFillGradient)
                            {
                                List<GShape3> gShape3s = new List<GShape3>();
                                for (int i = 1; i <= oshpA.Fill.GradientStops.Count; i++)
                                {
                                    GShape3 gShape3 = new GShape3
                                    {
                                        i = i,
                                        rgb = oshpA.Fill.GradientStops[i].Color.RGB,
                                        tr = oshpA.Fill.GradientStops[i].Transparency,
                                        br = oshpA.Fill.GradientStops[i].Color.Brightness,
                                        tcs = oshpA.Fill.GradientStops[i].Color.ObjectThemeColor,
                                        pos = oshpA.Fill.GradientStops[i].Position
                                    };
                                    gShape3s.Add(gShape3);
                                }
                                // Same snapshot and pairwise insertion for a top-level gradient
                                // shape.
                                gShape3s = gShape3s.OrderBy(a => a.pos).ToList();
                                for (int i = 0; i < gShape3s.Count - 1; i++)
                                {
                                    if (gShape3s[i].pos != gShape3s[i + 1].pos)
                                    {
                                        float pos = ((gShape3s[i + 1].pos - gShape3s[i].pos) * tx) + gShape3s[i].pos;
                                        oshpA.Fill.GradientStops.Insert(gShape3s[i].rgb, pos, gShape3s[i].tr, -1);
                                        GradientStop gs = oshpA.Fill.GradientStops[oshpA.Fill.GradientStops.Count];
                                        if (gShape3s[i].tcs != MsoThemeColorIndex.msoNotThemeColor)
                                        {
                                            gs.Color.ObjectThemeColor = gShape3s[i].tcs;
                                        }
                                        else
                                        {
                                            gs.Color.RGB = gShape3s[i].rgb;
                                        }
                                        gs.Color.Brightness = gShape3s[i].br;
                                        oshpA.Fill.GradientStops.Insert(gShape3s[i + 1].rgb, pos, gShape3s[i + 1].tr, -1);
                                        gs = oshpA.Fill.GradientStops[oshpA.Fill.GradientStops.Count];
                                        if (gShape3s[i + 1].tcs != MsoThemeColorIndex.msoNotThemeColor)
                                        {
                                            gs.Color.ObjectThemeColor = gShape3s[i + 1].tcs;
                                        }
                                        else
                                        {
                                            gs.Color.RGB = gShape3s[i + 1].rgb;
                                        }
                                        gs.Color.Brightness = gShape3s[i + 1].br;

                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请先选中矢量形状，单击读取按钮");
                    }
                }
            }
            catch
            {
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Stop number and live position, used by the batch spacing to order stops by position.
        /// </summary>
        public class GShape4
        {
            public int id;
            public float pos;
        }
        /// <summary>
        /// Applies the cached stops to other shapes, or to a new rectangle when no shape is
        /// selected. One cached entry becomes a solid fill. Two or more become a gradient: its
        /// first two stops are overwritten and the remaining entries inserted, each with the cached
        /// colour, its opacity turned back into transparency, and its position.
        /// </summary>
        private void ButtonLight5_Click(object sender, EventArgs e)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    // A read shape is needed even for the new-rectangle case, because the colours
                    // come from the cache.
                    Selection sel = app.ActiveWindow.Selection;
                    if (sel.Type == PpSelectionType.ppSelectionShapes)
                    {
                        ShapeRange rng = sel.ShapeRange;
                        if (sel.HasChildShapeRange)
                        {
                            rng = sel.ChildShapeRange;
                        }
                        int num = gshps.Count;
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpA in rng)
                        {
                            // Only the shape types GetItems accepts are changed. Groups, other
                            // types and shapes with a hidden fill are passed over.
                            if (oshpA.Type == MsoShapeType.msoAutoShape || oshpA.Type == MsoShapeType.msoFreeform || oshpA.Type == MsoShapeType.msoTextBox || oshpA.Type == MsoShapeType.msoPlaceholder)
                            {
                                if (oshpA.Fill.Visible == MsoTriState.msoTrue)
                                {
                                    // The fill is reset to solid before it is rebuilt, so any
                                    // gradient is created fresh through OneColorGradient.
                                    oshpA.Fill.Solid();
                                    if (num == 1)
                                    {
                                        oshpA.Fill.ForeColor.RGB = gshps[0].r + gshps[0].g * 256 + gshps[0].b * 256 * 256;
                                        // Opacity back to transparency: tr 191 gives 1 - 0.749 ≈
                                        // 0.25.
                                        oshpA.Fill.Transparency = 1 - gshps[0].tr / 255f;
                                    }
                                    else
                                    {
                                        // OneColorGradient yields two stops, which take cached
                                        // entries 0 and 1; because the cache is sorted by
                                        // position, those are the two lowest.
                                        oshpA.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                        oshpA.Fill.GradientStops[1].Color.RGB = gshps[0].r + gshps[0].g * 256 + gshps[0].b * 256 * 256;
                                        oshpA.Fill.GradientStops[1].Transparency = 1 - gshps[0].tr / 255f;
                                        oshpA.Fill.GradientStops[1].Position = gshps[0].pos / 100f;
                                        oshpA.Fill.GradientStops[2].Color.RGB = gshps[1].r + gshps[1].g * 256 + gshps[1].b * 256 * 256;
                                        oshpA.Fill.GradientStops[2].Transparency = 1 - gshps[1].tr / 255f;
                                        oshpA.Fill.GradientStops[2].Position = gshps[1].pos / 100f;
                                        if (num > 2)
                                        {
                                            for (int i = 2; i < num; i++)
                                            {
                                                int color = gshps[i].r + gshps[i].g * 256 + gshps[i].b * 256 * 256;
                                                float alpha = 1 - gshps[i].tr / 255f;
                                                float pos = gshps[i].pos / 100f;
                                                // Each remaining entry is inserted at its own
                                                // position with its own colour and transparency.
                                                oshpA.Fill.GradientStops.Insert(color, pos, alpha, -1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no shape selected, the view's current slide gets a 100×100
                        // rectangle centred on the slide: on a 960-point-wide slide its left edge
                        // is 480 - 50 = 430.
                        Microsoft.Office.Interop.PowerPoint.Slide slide = (Slide)app.ActiveWindow.View.Slide;
                        float width = app.ActivePresentation.PageSetup.SlideWidth;
                        float height = app.ActivePresentation.PageSetup.SlideHeight;
                        Microsoft.Office.Interop.PowerPoint.Shape oshpC = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, width / 2 - 50, height / 2 - 50, 100, 100);
                        oshpC.Select();
                        // A hidden fill is switched on before the colours are written.
                        if (oshpC.Fill.Visible == MsoTriState.msoFalse)
                        {
                            oshpC.Fill.Visible = MsoTriState.msoTrue;
                        }
                        oshpC.Fill.Solid();
                        int num = gshps.Count;
                        if (num == 1)
                        {
                            oshpC.Fill.ForeColor.RGB = gshps[0].r + gshps[0].g * 256 + gshps[0].b * 256 * 256;
                            oshpC.Fill.Transparency = 1 - gshps[0].tr / 255f;
                        }
                        else
                        {
                            oshpC.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                            oshpC.Fill.GradientStops[1].Color.RGB = gshps[0].r + gshps[0].g * 256 + gshps[0].b * 256 * 256;
                            oshpC.Fill.GradientStops[1].Transparency = 1 - gshps[0].tr / 255f;
                            oshpC.Fill.GradientStops[1].Position = gshps[0].pos / 100f;
                            oshpC.Fill.GradientStops[2].Color.RGB = gshps[1].r + gshps[1].g * 256 + gshps[1].b * 256 * 256;
                            oshpC.Fill.GradientStops[2].Transparency = 1 - gshps[1].tr / 255f;
                            oshpC.Fill.GradientStops[2].Position = gshps[1].pos / 100f;
                            if (num > 2)
                            {
                                for (int i = 2; i < num; i++)
                                {
                                    int color = gshps[i].r + gshps[i].g * 256 + gshps[i].b * 256 * 256;
                                    float alpha = 1 - gshps[i].tr / 255f;
                                    float pos = gshps[i].pos / 100f;
                                    oshpC.Fill.GradientStops.Insert(color, pos, alpha, -1);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("请先选中矢量形状，单击读取按钮");
                }
            }
            catch
            {
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Moves the colours of the selected rows up one row, while positions stay with their rows.
        /// Each selected entry swaps stop number, colour and opacity with the row above, and the
        /// two PowerPoint stops swap positions to match.
        /// </summary>
        private void ListBoxPlus1_BtnUP(object sender, EventArgs e)
        {
            try
            {
                List<int> rows = new List<int>();
                for (int i = 0; i < listBoxPlus1.SelectedItems.Count; i++)
                {
                    rows.Add(listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i]));
                }
                // Rows are swapped in the order SelectedItems gives them, moving upward from each
                // row.
                for (int i = 0; i < rows.Count; i++)
                {
                    int n = rows[i];
                    string s = gshps[n].i;
                    int r = gshps[n].r;
                    int g = gshps[n].g;
                    int b = gshps[n].b;
                    int tr = gshps[n].tr;
                    // pos is left alone, so each row keeps its position while the stop and its
                    // colour move.
                    gshps[n].i = gshps[n - 1].i;
                    gshps[n].r = gshps[n - 1].r;
                    gshps[n].g = gshps[n - 1].g;
                    gshps[n].b = gshps[n - 1].b;
                    gshps[n].tr = gshps[n - 1].tr;
                    gshps[n - 1].i = s;
                    gshps[n - 1].r = r;
                    gshps[n - 1].g = g;
                    gshps[n - 1].b = b;
                    gshps[n - 1].tr = tr;
                    listBoxPlus1.Items[n].Name = " " + gshps[n].i + " |  位置： " + gshps[n].pos + "%";
                    listBoxPlus1.Items[n - 1].Name = " " + gshps[n - 1].i + " |  位置： " + gshps[n - 1].pos + "%";
                    // Row n's image is cloned before row n takes row n − 1's image; the clone then
                    // goes to row n − 1.
                    Image image = (Image)listBoxPlus1.Items[n].Image.Clone();
                    listBoxPlus1.Items[n].Image = listBoxPlus1.Items[n - 1].Image;
                    listBoxPlus1.Items[n - 1].Image = image;
                    int n1 = int.Parse(gshps[n].i);
                    int n2 = int.Parse(gshps[n - 1].i);
                    // After the swap, gshps[n] names the stop that was above. Giving the two stops
                    // each other's positions puts each one at the position of its new row: with
                    // stop 2 at 30% above stop 5 at 60%, moving stop 5 up puts it at 30% and stop
                    // 2 at 60%.
                    float pos1 = oshp.Fill.GradientStops[n1].Position;
                    oshp.Fill.GradientStops[n1].Position = oshp.Fill.GradientStops[n2].Position;
                    oshp.Fill.GradientStops[n2].Position = pos1;
                }
            }
            catch
            {
                // A selected first row reaches gshps[-1] and throws; the catch rereads the shape.
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Mirror of the upward move. The selection is walked from its end, so neighbouring
        /// selected rows each move down one place.
        /// </summary>
        private void ListBoxPlus1_BtnDown(object sender, EventArgs e)
        {
            try
            {
                List<int> rows = new List<int>();
                for (int i = 0; i < listBoxPlus1.SelectedItems.Count; i++)
                {
                    rows.Add(listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i]));
                }
                for (int i = rows.Count - 1; i >= 0; i--)
                {
                    int n = rows[i];
                    string s = gshps[n].i;
                    int r = gshps[n].r;
                    int g = gshps[n].g;
                    int b = gshps[n].b;
                    int tr = gshps[n].tr;
                    gshps[n].i = gshps[n + 1].i;
                    gshps[n].r = gshps[n + 1].r;
                    gshps[n].g = gshps[n + 1].g;
                    gshps[n].b = gshps[n + 1].b;
                    gshps[n].tr = gshps[n + 1].tr;
                    gshps[n + 1].i = s;
                    gshps[n + 1].r = r;
                    gshps[n + 1].g = g;
                    gshps[n + 1].b = b;
                    gshps[n + 1].tr = tr;
                    listBoxPlus1.Items[n].Name = " " + gshps[n].i + " |  位置： " + gshps[n].pos + "%";
                    listBoxPlus1.Items[n + 1].Name = " " + gshps[n + 1].i + " |  位置： " + gshps[n + 1].pos + "%";
                    Image image = (Image)listBoxPlus1.Items[n].Image.Clone();
                    listBoxPlus1.Items[n].Image = listBoxPlus1.Items[n + 1].Image;
                    listBoxPlus1.Items[n + 1].Image = image;
                    int n1 = int.Parse(gshps[n].i);
                    int n2 = int.Parse(gshps[n + 1].i);
                    float pos1 = oshp.Fill.GradientStops[n1].Position;
                    oshp.Fill.GradientStops[n1].Position = oshp.Fill.GradientStops[n2].Position;
                    oshp.Fill.GradientStops[n2].Position = pos1;
                }
            }
            catch
            {
                // A selected last row reaches gshps[Count] and throws; the catch rereads the
                // shape.
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Deletes the stops of the selected rows. If fewer than two rows would remain, nothing is
        /// deleted and the fill becomes solid instead; otherwise the selected stops are deleted one
        /// by one.
        /// </summary>
        private void ListBoxPlus1_BtnDelete(object sender, EventArgs e)
        {
            try
            {
                int num = listBoxPlus1.Items.Count;
                if (num > 0)
                {
                    int numA = listBoxPlus1.SelectedItems.Count;
                    if (num - numA < 2)
                    {
                        List<int> tis = new List<int>();
                        for (int i = 0; i < numA; i++)
                        {
                            tis.Add(listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i]));
                        }
                        // Everything selected: the fill becomes solid in the colour and opacity of
                        // the lowest-position row.
                        if (num - numA == 0)
                        {
                            oshp.Fill.Solid();
                            oshp.Fill.ForeColor.RGB = gshps[0].r + gshps[0].g * 256 + gshps[0].b * 256 * 256;
                            oshp.Fill.Transparency = 1 - gshps[0].tr / 255f;
                        }
                        else
                        {
                            // One row would remain: the first unselected row supplies the solid
                            // colour. With a single row and nothing selected, that row is used.
                            for (int i = 0; i < gshps.Count; i++)
                            {
                                if (!tis.Contains(i))
                                {
                                    oshp.Fill.Solid();
                                    oshp.Fill.ForeColor.RGB = gshps[i].r + gshps[i].g * 256 + gshps[i].b * 256 * 256;
                                    oshp.Fill.Transparency = 1 - gshps[i].tr / 255f;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        List<GShape> gShapes = new List<GShape>();
                        for (int i = 0; i < numA; i++)
                        {
                            gShapes.Add(gshps[listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i])]);
                        }
                        // Sorting by stop number and deleting from the highest down keeps the
                        // lower numbers valid: removing stops 2 and 4 of 5 deletes 4 first, then
                        // 2.
                        gShapes = gShapes.OrderBy(a => int.Parse(a.i)).ToList();
                        for (int i = gShapes.Count - 1; i >= 0; i--)
                        {
                            oshp.Fill.GradientStops.Delete(int.Parse(gShapes[i].i));
                        }
                    }
                    // Rereads to renumber rows and rebuild the cache after the deletion.
                    GetItems(this, e);
                }
            }
            catch
            {
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Duplicates stops. Each selected row, or every row when none is selected, gets a copy
        /// inserted halfway to the next row's position, or halfway to 100% for the last row. The
        /// copy has the same colour, theme colour, brightness and transparency.
        /// </summary>
        private void CopyTo(object sender, EventArgs e)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    int num = listBoxPlus1.SelectedItems.Count;
                    List<int> rows = new List<int>();
                    if (num > 0)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            rows.Add(listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i]));
                        }
                    }
                    else
                    {
                        num = listBoxPlus1.Items.Count;
                        for (int i = 0; i < num; i++)
                        {
                            rows.Add(i);
                        }
                    }
                    for (int i = 0; i < rows.Count; i++)
                    {
                        float pos;
                        if (rows[i] < listBoxPlus1.Items.Count - 1)
                        {
                            // Midpoint as a fraction: rows at 40% and 80% give (80 + 40) / 200 =
                            // 0.6.
                            pos = (gshps[rows[i] + 1].pos + gshps[rows[i]].pos) / 200f;
                        }
                        else
                        {
                            // Last row: halfway to 100%, so 60% gives 0.5 + 0.3 = 0.8.
                            pos = 0.5f + gshps[rows[i]].pos / 200f;
                        }
                        int tnum = int.Parse(gshps[rows[i]].i);
                        // The cache is not touched during the loop and new stops are appended, so
                        // each row's neighbour and stop number still describe the state before
                        // copying.
                        oshp.Fill.GradientStops.Insert(oshp.Fill.GradientStops[tnum].Color.RGB, pos, oshp.Fill.GradientStops[tnum].Transparency, -1);
                        GradientStop gs = oshp.Fill.GradientStops[oshp.Fill.GradientStops.Count];
                        if (oshp.Fill.GradientStops[tnum].Color.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor)
                        {
                            gs.Color.ObjectThemeColor = oshp.Fill.GradientStops[tnum].Color.ObjectThemeColor;
                        }
                        else
                        {
                            gs.Color.RGB = oshp.Fill.GradientStops[tnum].Color.RGB;
                        }
                        gs.Color.Brightness = oshp.Fill.GradientStops[tnum].Color.Brightness;
                    }
                    // Rereads so the copies appear in position order.
                    GetItems(this, e);
                }
                else
                {
                    MessageBox.Show("请先选中矢量形状，单击读取按钮");
                }
            }
            catch
            {
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Removes stops that share a position. Stops are sorted by live position into a keep list;
        /// when two neighbours have the same position, both leave the list, and every stop not kept
        /// is then deleted. With a read shape deletion stops at two stops with a message; in batch
        /// mode it stops there silently for each shape. A coincident pair made by the sharpen
        /// button is thus removed whole.
        /// </summary>
        private void DelRepeat(object sender, EventArgs e)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    List<GShape2> gShape2s = new List<GShape2>();
                    for (int i = 1; i <= oshp.Fill.GradientStops.Count; i++)
                    {
                        GShape2 gShape2 = new GShape2
                        {
                            i = i,
                            pos = oshp.Fill.GradientStops[i].Position
                        };
                        gShape2s.Add(gShape2);
                    }
                    gShape2s = gShape2s.OrderBy(a => a.pos).ToList();
                    // Walking from the end: after an equal pair at i and i − 1 is removed, the
                    // next index can lie past the shortened list, and the inner catch skips that
                    // step. Three stops at one position thus lose two and keep one.
                    for (int i = gShape2s.Count - 1; i > 0; i--)
                    {
                        try
                        {
                            if (gShape2s.Count > 1)
                            {
                                if (gShape2s[i].pos == gShape2s[i - 1].pos)
                                {
                                    gShape2s.RemoveAt(i);
                                    gShape2s.RemoveAt(i - 1);
                                }
                            }
                        }
                        catch { }
                    }
                    // nums holds the stop numbers to keep.
                    List<int> nums = new List<int>();
                    for (int i = 0; i < gShape2s.Count; i++)
                    {
                        nums.Add(gShape2s[i].i);
                    }
                    // Deleting from the highest number down keeps lower numbers valid; the loop
                    // stops with a message once only two stops are left.
                    for (int i = oshp.Fill.GradientStops.Count; i > 0; i--)
                    {
                        if (!nums.Contains(i))
                        {
                            if (oshp.Fill.GradientStops.Count >= 3)
                            {
                                oshp.Fill.GradientStops.Delete(i);
                            }
                            else
                            {
                                MessageBox.Show("需至少保留2个停止点");
                                break;
                            }
                        }
                    }
                    // Rereads so the list drops the deleted stops.
                    GetItems(this, e);
                }
                else
                {
                    // No read shape: duplicate removal runs on each selected gradient shape.
                    Selection sel = app.ActiveWindow.Selection;
                    if (sel.Type == PpSelectionType.ppSelectionShapes)
                    {
                        ShapeRange rng = sel.ShapeRange;
                        if (sel.HasChildShapeRange)
                        {
                            rng = sel.ChildShapeRange;
                        }
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpA in rng)
                        {
                            if (oshpA.Type == MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape oshpB in oshpA.GroupItems)
                                {
                                    if (oshpB.Fill.Visible == MsoTriState.msoTrue && oshpB.Fill.Type == MsoFillType.msoFillGradient)
                                    {
                                        List<GShape2> gShape2s = new List<GShape2>();
                                        for (int i = 1; i <= oshpB.Fill.GradientStops.Count; i++)
                                        {
                                            GShape2 gShape2 = new GShape2
                                            {
                                                i = i,
                                                pos = oshpB.Fill.GradientStops[i].Position
                                            };
                                            gShape2s.Add(gShape2);
                                        }
                                        gShape2s = gShape2s.OrderBy(a => a.pos).ToList();
                                        for (int i = gShape2s.Count - 1; i > 0; i--)
                                        {
                                            try
                                            {
                                                if (gShape2s.Count > 1)
                                                {
                                                    if (gShape2s[i].pos == gShape2s[i - 1].pos)
                                                    {
                                                        gShape2s.RemoveAt(i);
                                                        gShape2s.RemoveAt(i - 1);
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                        List<int> nums = new List<int>();
                                        for (int i = 0; i < gShape2s.Count; i++)
                                        {
                                            nums.Add(gShape2s[i].i);
                                        }
                                        // Same deletion from the highest number down, stopping
                                        // silently at two stops.
                                        for (int i = oshpB.Fill.GradientStops.Count; i > 0; i--)
                                        {
                                            if (!nums.Contains(i))
                                            {
                                                if (oshpB.Fill.GradientStops.Count > 2)
                                                {
                                                    oshpB.Fill.GradientStops.Delete(i);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (oshpA.Fill.Visible == MsoTriState.msoTrue && oshpA.Fill.Type == MsoFillType.msoFillGradient)
                            {
                                List<GShape2> gShape2s = new List<GShape2>();
                                for (int i = 1; i <= oshpA.Fill.GradientStops.Count; i++)
                                {
                                    GShape2 gShape2 = new GShape2
                                    {
                                        i = i,
                                        pos = oshpA.Fill.GradientStops[i].Position
                                    };
                                    gShape2s.Add(gShape2);
                                }
                                gShape2s = gShape2s.OrderBy(a => a.pos).ToList();
                                for (int i = gShape2s.Count - 1; i > 0; i--)
                                {
                                    try
                                    {
                                        if (gShape2s.Count > 1)
                                        {
                                            if (gShape2s[i].pos == gShape2s[i - 1].pos)
                                            {
                                                gShape2s.RemoveAt(i);
                                                gShape2s.RemoveAt(i - 1);
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                List<int> nums = new List<int>();
                                for (int i = 0; i < gShape2s.Count; i++)
                                {
                                    nums.Add(gShape2s[i].i);
                                }
                                // Same deletion for a top-level gradient shape.
                                for (int i = oshpA.Fill.GradientStops.Count; i > 0; i--)
                                {
                                    if (!nums.Contains(i))
                                    {
                                        if (oshpA.Fill.GradientStops.Count > 2)
                                        {
                                            oshpA.Fill.GradientStops.Delete(i);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请先选中矢量形状，单击读取按钮");
                    }
                }
            }
            catch
            {
                GetItems(this, e);
            }
        }
        /// <summary>
        /// Renumbers stops so that stop numbers rise with position. The stops are snapshotted,
        /// sorted by position and written back, so stop 1 holds the lowest position and so on, each
        /// with its colour, theme colour, brightness and transparency. Stop 1 red at 0.8 and stop 2
        /// blue at 0.2 become stop 1 blue at 0.2 and stop 2 red at 0.8.
        /// </summary>
        private void OrderByItems(object sender, EventArgs e)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    List<GShape3> gShape3s = new List<GShape3>();
                    // The snapshot reads as many stops as the cache has rows; for a gradient read
                    // by GetItems that is all of them.
                    for (int i = 1; i <= gshps.Count; i++)
                    {
                        GShape3 gShape3 = new GShape3
                        {
                            i = i,
                            rgb = oshp.Fill.GradientStops[i].Color.RGB,
                            tcs = oshp.Fill.GradientStops[i].Color.ObjectThemeColor,
                            pos = oshp.Fill.GradientStops[i].Position,
                            tr = oshp.Fill.GradientStops[i].Transparency,
                            br = oshp.Fill.GradientStops[i].Color.Brightness
                        };
                        gShape3s.Add(gShape3);
                    }
                    gShape3s = gShape3s.OrderBy(a => a.pos).ToList();
                    // The whole snapshot is taken before any write, so overwriting stop i + 1
                    // never loses a value still to be copied.
                    for (int i = 0; i < gShape3s.Count; i++)
                    {
                        if (gShape3s[i].tcs == MsoThemeColorIndex.msoNotThemeColor)
                        {
                            oshp.Fill.GradientStops[i + 1].Color.RGB = gShape3s[i].rgb;
                        }
                        else
                        {
                            oshp.Fill.GradientStops[i + 1].Color.ObjectThemeColor = gShape3s[i].tcs;
                        }
                        oshp.Fill.GradientStops[i + 1].Position = gShape3s[i].pos;
                        oshp.Fill.GradientStops[i + 1].Color.Brightness = gShape3s[i].br;
                        oshp.Fill.GradientStops[i + 1].Transparency = gShape3s[i].tr;
                    }

                    // Rereads, so labels now run 01, 02 and on in position order.
                    GetItems(this, e);
                }
                else
                {
                    MessageBox.Show("请先选中矢量形状，单击读取按钮");
                }
            }
            catch
            {
                GetItems(this, e);
            }
        }

        /// <summary>
        /// 选中列表框中与所选项颜色或位置相同的项目
        /// </summary>
        /// <param name="type">1：位置，2：颜色</param>
        private void GetSame(object sender,EventArgs e,int type)
        {
            try
            {
                if (oshp != null && gshps.Count > 0)
                {
                    // Selected row indices are captured before any selection changes, so rows
                    // added here do not seed further matches.
                    int num = listBoxPlus1.SelectedItems.Count;
                    if (num > 0)
                    {
                        List<int> idxs = new List<int>();
                        for (int i = 0; i < num; i++)
                        {
                            idxs.Add(listBoxPlus1.Items.IndexOf(listBoxPlus1.SelectedItems[i]));
                        }

                        if (type == 1)
                        {
                            for (int i = 0; i < idxs.Count; i++)
                            {
                                for (int j = 0; j < gshps.Count; j++)
                                {
                                    if (idxs[i] != j)
                                    {
                                        // Positions are compared in the cached whole percent, so
                                        // stops at 0.331 and 0.339 both read as 33 and are
                                        // selected together.
                                        if (gshps[j].pos == gshps[idxs[i]].pos)
                                        {
                                            listBoxPlus1.SetSelected(j, true);
                                        }
                                    }
                                    else
                                    {
                                        // The row being matched stays selected.
                                        listBoxPlus1.SetSelected(j, true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < idxs.Count; i++)
                            {
                                // Colour match packs the cached r, g, b into one integer. Opacity
                                // is not compared, so the same colour at different transparencies
                                // still matches.
                                int tnum = gshps[idxs[i]].r + gshps[idxs[i]].g * 256 + gshps[idxs[i]].b * 256 * 256;
                                for (int j = 0; j < gshps.Count; j++)
                                {
                                    if (idxs[i] != j)
                                    {
                                        if (gshps[j].r + gshps[j].g * 256 + gshps[j].b * 256 * 256 == tnum)
                                        {
                                            listBoxPlus1.SetSelected(j, true);
                                        }
                                    }
                                    else
                                    {
                                        listBoxPlus1.SetSelected(j, true);
                                    }
                                }
                            }
                        }
                        listBoxPlus1.Refresh();
                    }
                    else
                    {
                        // Matching needs at least one selected row.
                        MessageBox.Show("请选中列表框中的一项");
                    }

                }
                else
                {
                    MessageBox.Show("请先选中矢量形状，单击读取按钮");
                }
            }
            catch
            {
                GetItems(this, e);
            }
        }
        private void SelFromPosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects every row whose cached position equals that of any selected row.
            GetSame(this, e, 1);
        }
        private void SelFromColToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects every row whose cached colour equals that of any selected row.
            GetSame(this, e, 2);
        }
        private void TextBox_Enter(object sender, EventArgs e)
        {
            // Entering a parameter box arms isClick, so typing there edits the shape.
            isClick = true;
        }
        private void TextBox_Leave(object sender, EventArgs e)
        {
            // Leaving a box disarms isClick, so later text updates made by code only move the
            // sliders.
            isClick = false;
        }
        private void ListBoxPlus1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double-click selects all rows at the same position as the current selection.
            if (e.Button == MouseButtons.Left)
            {
                GetSame(this,e,1);
            }
        }
        /// <summary>
        /// One cached stop as shown in the list. i is the two-digit PowerPoint stop number, r, g, b
        /// are 0–255 channels, tr is opacity from 0 to 255 (255 opaque), and pos is the position in
        /// whole percent from 0 to 100.
        /// </summary>
        public class GShape
        {
            public string i;
            public int r;
            public int g;
            public int b;
            public int tr;
            public int pos;
        }
        /// <summary>
        /// Stop number and live position, used when removing stops that share a position.
        /// </summary>
        public class GShape2
        {
            public int i;
            public float pos;
        }
    }
}
