/*
 * Adjusts bullet size and paragraph indents in the current PowerPoint selection from a small
 * add-in form, and saves the chosen values as defaults. On load it fills a percent box, a
 * centimetre box and three indent-mode radio buttons from the saved settings. It also subscribes
 * to the host's selection-change event so the centimetre box follows the indent of whatever is
 * selected. The arrow buttons and the Enter key parse a box, step and clamp the value, then hand
 * it to one of two batch walkers. Each walker visits the selected shapes, group members, table
 * cells, slides or text and calls a per-paragraph helper that only changes paragraphs whose bullet
 * is visible.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public partial class BulletRS : FormPlus
    {
        /// <summary>
        /// Container that the custom controls are created with in InitializeComponent; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Bullet size shown in percent, for example 100 for a bullet as tall as the text; the code
        /// divides it by 100 before use.
        /// </summary>
        private TextBoxPlus textBoxPlus1;

        private System.Windows.Forms.Label labelN2;

        private ButtonDark buttonDark1;

        /// <summary>
        /// Indent amount in centimetres, always handled as a non-negative number; the radio buttons
        /// decide which indent it sets and in which direction.
        /// </summary>
        private TextBoxPlus textBoxPlus2;

        private System.Windows.Forms.Label labelN1;

        private ButtonLight buttonLight1;

        private ButtonLight buttonLight2;

        private ButtonDark buttonDark2;

        /// <summary>
        /// Mode 1, matching IndentType 1 and isCh 1: the number becomes a positive first-line
        /// indent.
        /// </summary>
        private RadioButtonPlus radioButtonPlus1;

        /// <summary>
        /// Mode 2, matching IndentType 2 and isCh 2: the number becomes a negative first-line
        /// indent. It is checked by default in InitializeComponent.
        /// </summary>
        private RadioButtonPlus radioButtonPlus2;

        /// <summary>
        /// Mode 3, matching IndentType 3 and isCh 3: the number becomes the left indent instead of
        /// the first-line indent.
        /// </summary>
        private RadioButtonPlus radioButtonPlus3;

        private ButtonLight buttonLight3;

        private ButtonLight buttonLight4;

        /// <summary>
        /// Host application taken when the form is constructed. It is used both to subscribe to
        /// selection changes and to read the active window's selection each time a change is
        /// applied.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;

        private System.Windows.Forms.Label labelN3;

        public BulletRS()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Load handler. It applies the theme, copies the saved settings into the controls and
        /// starts listening for selection changes.
        /// </summary>
        private void BulletRS_Load(object sender, EventArgs e)
        {
            //设置主题
            DarkModeChange darkModeChange = new DarkModeChange();
            darkModeChange.DarkThemeForm(this, OneKeyToolsPlus.Properties.Settings.Default.DarkMode);
            darkModeChange.DarkTheme(this, OneKeyToolsPlus.Properties.Settings.Default.DarkMode);
            // The saved size is a fraction; the box shows it in percent.
            this.textBoxPlus1.Text = (OneKeyToolsPlus.Properties.Settings.Default.BulletRS * 100).ToString();
            // FirstIndent holds centimetres without a sign, because ButtonDark2_Click stores
            // Math.Abs of the box.
            this.textBoxPlus2.Text = OneKeyToolsPlus.Properties.Settings.Default.FirstIndent.ToString();
            // An IndentType other than 1, 2 or 3 matches no branch, so the designer default (mode
            // 2) stays checked.
            if (OneKeyToolsPlus.Properties.Settings.Default.IndentType == 1)
            {
                radioButtonPlus1.Checked = true;
            }
            else if (OneKeyToolsPlus.Properties.Settings.Default.IndentType == 2)
            {
                radioButtonPlus2.Checked = true;
            }
            else if (OneKeyToolsPlus.Properties.Settings.Default.IndentType == 3)
            {
                radioButtonPlus3.Checked = true;
            }
            // From here on, every selection change in the host rewrites the indent box while the
            // form is open.
            app.WindowSelectionChange += App_WindowSelectionChange;
        }

        //厘米转换成磅
        private float CMtoP(float cm)
        {
            // 72 points per inch divided by 2.54 centimetres per inch. For example, 1 cm gives
            // 28.35 pt and 1.3 cm gives about 36.85 pt.
            return (float)(cm * 72.0f / 2.54);
        }

        //磅转换成厘米
        private float PtoCM(float p)
        {
            // Inverse of CMtoP. For example, 36 pt gives 1.27 cm and 18 pt gives 0.635 cm.
            return (float)(p * 2.54 / 72.0);
        }

        /// <summary>
        /// Shows the indent of the new selection in the centimetre box. Only the box changes;
        /// nothing is written to the slide. Modes 1 and 2 both read FirstLineIndent. Math.Abs
        /// removes the minus sign of a hanging indent, so -18 pt is shown as 0.64 (0.635 rounded to
        /// two decimals).
        /// </summary>
        private void App_WindowSelectionChange(Microsoft.Office.Interop.PowerPoint.Selection Sel)
        {
            if (Sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = Sel.ShapeRange;
                // When shapes inside a group are selected, the child range is used so that the
                // value comes from the picked member rather than from the group.
                if (Sel.HasChildShapeRange)
                {
                    shapeRange = Sel.ChildShapeRange;
                }
                // Only the first shape of the selection is read, even if several are selected.
                Microsoft.Office.Interop.PowerPoint.Shape shape = shapeRange[1];
                // A shape without text leaves the box as it was.
                if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                {
                    if (radioButtonPlus1.Checked)
                    {
                        this.textBoxPlus2.Text = Math.Abs(Math.Round(this.PtoCM(shape.TextFrame2.TextRange.ParagraphFormat.FirstLineIndent), 2)).ToString();
                    }
                    else if (radioButtonPlus2.Checked)
                    {
                        this.textBoxPlus2.Text = Math.Abs(Math.Round(this.PtoCM(shape.TextFrame2.TextRange.ParagraphFormat.FirstLineIndent), 2)).ToString();
                    }
                    else if (radioButtonPlus3.Checked)
                    {
                        // Mode 3 reads LeftIndent instead of FirstLineIndent.
                        this.textBoxPlus2.Text = Math.Abs(Math.Round(this.PtoCM(shape.TextFrame2.TextRange.ParagraphFormat.LeftIndent), 2)).ToString();
                    }
                }
            }
            else if (Sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionText)
            {
                // With a text cursor or a text selection, the indent is read from the selected
                // text's paragraph format.
                Microsoft.Office.Core.TextRange2 textRange = Sel.TextRange2;
                if (radioButtonPlus1.Checked)
                {
                    this.textBoxPlus2.Text = Math.Abs(Math.Round(this.PtoCM(textRange.ParagraphFormat.FirstLineIndent), 2)).ToString();
                }
                else if (radioButtonPlus2.Checked)
                {
                    this.textBoxPlus2.Text = Math.Abs(Math.Round(this.PtoCM(textRange.ParagraphFormat.FirstLineIndent), 2)).ToString();
                }
                else if (radioButtonPlus3.Checked)
                {
                    this.textBoxPlus2.Text = Math.Abs(Math.Round(this.PtoCM(textRange.ParagraphFormat.LeftIndent), 2)).ToString();
                }
            }
        }

        //减号按钮--字高
        private void ButtonLight3_Click(object sender, EventArgs e)
        {
            // Steps the bullet size down by one percent and applies it.
            JJNum0(-1);
        }

        //加号按钮--字高
        private void ButtonLight4_Click(object sender, EventArgs e)
        {
            // Steps the bullet size up by one percent and applies it.
            JJNum0(+1);
        }

        //减加号单元操作--字高
        private void JJNum0(int type)
        {
            // The box is validated before stepping: text that fails to parse, or a value outside
            // 45–400%, shows a message and nothing changes. The value is then stepped by 0.01 and
            // clamped to the same range, written back in percent, and applied. For example, 45
            // minus one step gives 0.44, which is clamped to 0.45 and shown again as 45.
            float rs = 1.0f;
            try
            {
                rs = float.Parse(this.textBoxPlus1.Text) / 100;
                if (rs < 0.45f || rs > 4)
                {
                    MessageBox.Show("参数不能小于45%或大于400%");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("字高参数有误，请重新输入");
                return;
            }
            // Any type other than -1 or 1 applies the parsed value without stepping.
            if (type == -1)
            {
                rs -= 0.01f;
            }
            else if (type == 1)
            {
                rs += 0.01f;
            }
            if (rs < 0.45f)
            {
                rs = 0.45f;
            }
            else if (rs > 4)
            {
                rs = 4;
            }
            this.textBoxPlus1.Text = (rs * 100).ToString();
            JJNum0Bat(rs);
        }

        /// <summary>
        /// Per-paragraph bullet-size setter shared by every branch of JJNum0Bat. Paragraphs with no
        /// visible bullet are left alone. For any size other than exactly 1 the baseline alignment
        /// is set to center; at 1 the existing alignment is kept.
        /// </summary>
        private void RSBAT(Microsoft.Office.Core.ParagraphFormat2 pf, float rs)
        {
            if (pf.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                pf.Bullet.RelativeSize = rs;
                if (rs != 1)
                {
                    pf.BaselineAlignment = Microsoft.Office.Core.MsoBaselineAlignment.msoBaselineAlignCenter;
                }
            }
        }

        //减加号批量操作--字高
        private void JJNum0Bat(float rs)
        {
            // Applies a bullet size, given as a fraction, to the current selection. The selection
            // is read at call time, and the three selection kinds are handled separately.
            // Selection kinds that match none of the branches are ignored.
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    shapeRange = selection.ChildShapeRange;
                }
                // Each selected shape is sorted into one of three cases: a group (its members are
                // visited one level deep), a table (every cell is visited), or a plain shape with
                // text.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                {
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shape.GroupItems)
                        {
                            if (item.HasTextFrame == MsoTriState.msoTrue && item.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                // Paragraph positions are 1-based. The upper bound comes from the
                                // range indexed with -1, -1, and each unit i is taken with length
                                // -1 before its ParagraphFormat is passed on.
                                for (int i = 1; i <= item.TextFrame2.TextRange[-1, -1].Count; i++)
                                {
                                    RSBAT(item.TextFrame2.TextRange[i, -1].ParagraphFormat, rs);
                                }
                            }
                        }
                    }
                    else if (shape.HasTable == MsoTriState.msoTrue)
                    {
                        // The row and column counts are read once, then each cell's text frame is
                        // walked the same way as a plain shape.
                        int rc = shape.Table.Rows.Count;
                        int cc = shape.Table.Columns.Count;
                        for (int i = 1; i <= rc; i++)
                        {
                            for (int j = 1; j <= cc; j++)
                            {
                                for (int p = 1; p <= shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange[-1, -1].Count; p++)
                                {
                                    RSBAT(shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange[p, -1].ParagraphFormat, rs);
                                }
                            }
                        }
                    }
                    else if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue && shape.TextFrame2.TextRange.ParagraphFormat.Bullet.Visible != MsoTriState.msoFalse)
                    {
                        for (int i = 1; i <= shape.TextFrame2.TextRange[-1, -1].Count; i++)
                        {
                            RSBAT(shape.TextFrame2.TextRange[i, -1].ParagraphFormat, rs);
                        }
                    }
                }
            }
            else if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // With slides selected in the thumbnail pane, every shape on every selected slide
                // is processed. Unlike the shapes case, plain shapes here have no whole-range
                // bullet pre-check.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in selection.SlideRange)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shape.GroupItems)
                            {
                                if (item.HasTextFrame == MsoTriState.msoTrue && item.TextFrame2.HasText == MsoTriState.msoTrue)
                                {
                                    for (int i = 1; i <= item.TextFrame2.TextRange[-1, -1].Count; i++)
                                    {
                                        RSBAT(item.TextFrame2.TextRange[i, -1].ParagraphFormat, rs);
                                    }
                                }
                            }
                        }
                        else if (shape.HasTable == MsoTriState.msoTrue)
                        {
                            int rc = shape.Table.Rows.Count;
                            int cc = shape.Table.Columns.Count;
                            for (int i = 1; i <= rc; i++)
                            {
                                for (int j = 1; j <= cc; j++)
                                {
                                    for (int p = 1; p <= shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange[-1, -1].Count; p++)
                                    {
                                        RSBAT(shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange[p, -1].ParagraphFormat, rs);
                                    }
                                }
                            }
                        }
                        else if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                        {
                            for (int i = 1; i <= shape.TextFrame2.TextRange[-1, -1].Count; i++)
                            {
                                RSBAT(shape.TextFrame2.TextRange[i, -1].ParagraphFormat, rs);
                            }
                        }
                    }
                }
            }
            else if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionText)
            {
                Microsoft.Office.Core.TextRange2 textRange = selection.TextRange2;
                // When the selected text counts one or more units, each is handled through RSBAT.
                // Otherwise the range's own paragraph format is changed directly, using the same
                // bullet-visible check and the same center alignment.
                if (textRange[-1, -1].Count > 0)
                {
                    for (int i = 1; i <= textRange[-1, -1].Count; i++)
                    {
                        RSBAT(textRange[i, -1].ParagraphFormat, rs);
                    }
                }
                else if (textRange.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    textRange.ParagraphFormat.Bullet.RelativeSize = rs;
                    if (rs != 1)
                    {
                        textRange.ParagraphFormat.BaselineAlignment = Microsoft.Office.Core.MsoBaselineAlignment.msoBaselineAlignCenter;
                    }
                }
            }
        }

        //保存字高值设置
        private void ButtonDark1_Click(object sender, EventArgs e)
        {
            float rs = 1.0f;
            try
            {
                rs = float.Parse(this.textBoxPlus1.Text) / 100;
                if (rs < 0.45f || rs > 4)
                {
                    MessageBox.Show("参数不能小于45%或大于400%");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("字高参数有误，请重新输入");
                return;
            }
            // Stored as a fraction, which is why BulletRS_Load multiplies it by 100 for display.
            OneKeyToolsPlus.Properties.Settings.Default.BulletRS = rs;
            OneKeyToolsPlus.Properties.Settings.Default.Save();
        }

        //减号按钮--缩进值
        private void ButtonLight1_Click(object sender, EventArgs e)
        {
            // Steps the indent down by 0.1 cm and applies it.
            JJNum(-1);
        }

        //加号按钮--缩进值
        private void ButtonLight2_Click(object sender, EventArgs e)
        {
            // Steps the indent up by 0.1 cm and applies it.
            JJNum(+1);
        }

        //减加号单元操作--缩进值
        private void JJNum(int type)
        {
            float num;
            try
            {
                num = System.Single.Parse(this.textBoxPlus2.Text);
            }
            catch
            {
                MessageBox.Show("缩进值有误，请重新输入");
                return;
            }
            num = Math.Abs(num);
            if (type == -1)
            {
                num -= 0.1f;
            }
            else if (type == 1)
            {
                num += 0.1f;
            }
            if (num < 0)
            {
                num = 0;
            }
            // Only the displayed text is rounded to two decimals; the unrounded value is what gets
            // converted to points.
            this.textBoxPlus2.Text = Math.Round(num, 2).ToString();
            num = CMtoP(num);
            JJNumBat(num);
        }

        /// <summary>
        /// Per-paragraph indent setter. It changes only paragraphs with a visible bullet. num is in
        /// points, and isCh picks the property and sign; any other isCh value changes nothing.
        /// </summary>
        private void NumBat(Microsoft.Office.Core.ParagraphFormat2 pf, float num, int isCh)
        {
            if (pf.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                if (isCh == 1)
                {
                    pf.FirstLineIndent = num;
                }
                else if (isCh == 2)
                {
                    pf.FirstLineIndent = -num;
                }
                else if (isCh == 3)
                {
                    pf.LeftIndent = num;
                }
            }
        }

        //减加号批量操作--缩进值
        private void JJNumBat(float num)
        {
            // Turns the checked radio button into the mode code NumBat expects. If none is
            // checked, mode 1 is used.
            int isCh = 1;
            if (radioButtonPlus1.Checked)
            {
                isCh = 1;
            }
            else if (radioButtonPlus2.Checked)
            {
                isCh = 2;
            }
            else if (radioButtonPlus3.Checked)
            {
                isCh = 3;
            }
            // Walks the selection the same way as JJNum0Bat, but in the shapes case it has no
            // whole-range bullet pre-check; NumBat's per-paragraph check is the only filter.
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
                if (selection.HasChildShapeRange)
                {
                    shapeRange = selection.ChildShapeRange;
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                {
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shape.GroupItems)
                        {
                            if (item.HasTextFrame == MsoTriState.msoTrue && item.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                for (int i = 1; i <= item.TextFrame2.TextRange[-1, -1].Count; i++)
                                {
                                    NumBat(item.TextFrame2.TextRange[i, -1].ParagraphFormat, num, isCh);
                                }
                            }
                        }
                    }
                    else if (shape.HasTable == MsoTriState.msoTrue)
                    {
                        int rc = shape.Table.Rows.Count;
                        int cc = shape.Table.Columns.Count;
                        for (int i = 1; i <= rc; i++)
                        {
                            for (int j = 1; j <= cc; j++)
                            {
                                for (int p = 1; p <= shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange[-1, -1].Count; p++)
                                {
                                    NumBat(shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange[p, -1].ParagraphFormat, num, isCh);
                                }
                            }
                        }
                    }
                    else if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                    {
                        for (int i = 1; i <= shape.TextFrame2.TextRange[-1, -1].Count; i++)
                        {
                            NumBat(shape.TextFrame2.TextRange[i, -1].ParagraphFormat, num, isCh);
                        }
                    }
                }
            }
            else if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in selection.SlideRange)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shape.GroupItems)
                            {
                                if (item.HasTextFrame == MsoTriState.msoTrue && item.TextFrame2.HasText == MsoTriState.msoTrue)
                                {
                                    for (int i = 1; i <= item.TextFrame2.TextRange[-1, -1].Count; i++)
                                    {
                                        NumBat(item.TextFrame2.TextRange[i, -1].ParagraphFormat, num, isCh);
                                    }
                                }
                            }
                        }
                        else if (shape.HasTable == MsoTriState.msoTrue)
                        {
                            int rc = shape.Table.Rows.Count;
                            int cc = shape.Table.Columns.Count;
                            for (int i = 1; i <= rc; i++)
                            {
                                for (int j = 1; j <= cc; j++)
                                {
                                    for (int p = 1; p <= shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange[-1, -1].Count; p++)
                                    {
                                        NumBat(shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange[p, -1].ParagraphFormat, num, isCh);
                                    }
                                }
                            }
                        }
                        else if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                        {
                            for (int i = 1; i <= shape.TextFrame2.TextRange[-1, -1].Count; i++)
                            {
                                NumBat(shape.TextFrame2.TextRange[i, -1].ParagraphFormat, num, isCh);
                            }
                        }
                    }
                }
            }
            else if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionText)
            {
                Microsoft.Office.Core.TextRange2 textRange = selection.TextRange2;
                // As in JJNum0Bat, text that counts no units falls back to the range's own
                // paragraph format, with the three modes written out inline.
                if (textRange[-1, -1].Count > 0)
                {
                    for (int i = 1; i <= textRange[-1, -1].Count; i++)
                    {
                        NumBat(textRange[i, -1].ParagraphFormat, num, isCh);
                    }
                }
                else if (textRange.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (isCh == 1)
                    {
                        textRange.ParagraphFormat.FirstLineIndent = num;
                    }
                    else if (isCh == 2)
                    {
                        textRange.ParagraphFormat.FirstLineIndent = -num;
                    }
                    else if (isCh == 3)
                    {
                        textRange.ParagraphFormat.LeftIndent = num;
                    }
                }
            }
        }

        //保存缩进值设置
        private void ButtonDark2_Click(object sender, EventArgs e)
        {
            float num;
            try
            {
                num = System.Single.Parse(this.textBoxPlus2.Text);
            }
            catch
            {
                MessageBox.Show("缩进值有误，请重新输入");
                return;
            }
            num = Math.Abs(num);
            OneKeyToolsPlus.Properties.Settings.Default.FirstIndent = num;
            if (radioButtonPlus1.Checked)
            {
                OneKeyToolsPlus.Properties.Settings.Default.IndentType = 1;
            }
            else if (radioButtonPlus2.Checked)
            {
                OneKeyToolsPlus.Properties.Settings.Default.IndentType = 2;
            }
            else if (radioButtonPlus3.Checked)
            {
                OneKeyToolsPlus.Properties.Settings.Default.IndentType = 3;
            }
            OneKeyToolsPlus.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Pressing Enter (character 13) applies the typed bullet size as it stands, without
        /// stepping and without saving. Invalid input shows a message and returns before Handled is
        /// set. Any exception thrown while applying is caught by the outer empty catch, so the form
        /// stays open.
        /// </summary>
        private void TextBoxPlus1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
                {
                    float rs = 1.0f;
                    try
                    {
                        rs = float.Parse(this.textBoxPlus1.Text) / 100;
                        if (rs < 0.45f || rs > 4)
                        {
                            MessageBox.Show("参数不能小于45%或大于400%");
                            return;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("字高参数有误，请重新输入");
                        return;
                    }
                    JJNum0Bat(rs);
                    // Marks the Enter key as handled so the text box does not process it further.
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pressing Enter applies the typed indent in the checked mode, without stepping or saving.
        /// Errors are handled the same way as in TextBoxPlus1_KeyPress.
        /// </summary>
        private void TextBoxPlus2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
                {
                    float num;
                    try
                    {
                        num = System.Single.Parse(this.textBoxPlus2.Text);
                    }
                    catch
                    {
                        MessageBox.Show("缩进值有误，请重新输入");
                        return;
                    }
                    // As with the arrow buttons, the sign is dropped: the indent type decides the
                    // direction. The value is rounded to two decimals before it is converted to points.
                    num = Math.Abs(num);
                    num = (float)Math.Round(num, 2);
                    num = CMtoP(num);
                    JJNumBat(num);
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Releases the component container before the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's controls, places them and wires the click, key-press and load handlers
        /// used above. It leaves radioButtonPlus2 checked as the starting mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBoxPlus1 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.labelN2 = new System.Windows.Forms.Label();
            this.buttonDark1 = new OneKeyToolsPlus.ButtonDark(this.components);
            this.textBoxPlus2 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.labelN1 = new System.Windows.Forms.Label();
            this.buttonLight1 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight2 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonDark2 = new OneKeyToolsPlus.ButtonDark(this.components);
            this.radioButtonPlus1 = new OneKeyToolsPlus.RadioButtonPlus(this.components);
            this.radioButtonPlus2 = new OneKeyToolsPlus.RadioButtonPlus(this.components);
            this.radioButtonPlus3 = new OneKeyToolsPlus.RadioButtonPlus(this.components);
            this.buttonLight3 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight4 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.labelN3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxPlus1
            // 
            this.textBoxPlus1.AllowReturn = false;
            this.textBoxPlus1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.textBoxPlus1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.textBoxPlus1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus1.EmptyText = "";
            this.textBoxPlus1.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.textBoxPlus1.HotBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.textBoxPlus1.Location = new System.Drawing.Point(101, 61);
            this.textBoxPlus1.Multiline = true;
            this.textBoxPlus1.Name = "textBoxPlus1";
            this.textBoxPlus1.Size = new System.Drawing.Size(77, 28);
            this.textBoxPlus1.TabIndex = 1;
            this.textBoxPlus1.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus1.WordWrap = false;
            this.textBoxPlus1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPlus1_KeyPress);
            // 
            // labelN2
            // 
            this.labelN2.AutoSize = true;
            this.labelN2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN2.Location = new System.Drawing.Point(32, 65);
            this.labelN2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelN2.Name = "labelN2";
            this.labelN2.Size = new System.Drawing.Size(66, 20);
            this.labelN2.TabIndex = 0;
            this.labelN2.Text = "字高 (%)";
            // 
            // buttonDark1
            // 
            this.buttonDark1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonDark1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDark1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonDark1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDark1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDark1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonDark1.Location = new System.Drawing.Point(37, 100);
            this.buttonDark1.Name = "buttonDark1";
            this.buttonDark1.Size = new System.Drawing.Size(229, 40);
            this.buttonDark1.TabIndex = 4;
            this.buttonDark1.Text = "保存字高";
            this.buttonDark1.UseVisualStyleBackColor = false;
            this.buttonDark1.Click += new System.EventHandler(this.ButtonDark1_Click);
            // 
            // textBoxPlus2
            // 
            this.textBoxPlus2.AllowReturn = false;
            this.textBoxPlus2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.textBoxPlus2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.textBoxPlus2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus2.EmptyText = "";
            this.textBoxPlus2.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.textBoxPlus2.HotBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.textBoxPlus2.Location = new System.Drawing.Point(101, 224);
            this.textBoxPlus2.Multiline = true;
            this.textBoxPlus2.Name = "textBoxPlus2";
            this.textBoxPlus2.Size = new System.Drawing.Size(76, 28);
            this.textBoxPlus2.TabIndex = 8;
            this.textBoxPlus2.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus2.WordWrap = false;
            this.textBoxPlus2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPlus2_KeyPress);
            // 
            // labelN1
            // 
            this.labelN1.AutoSize = true;
            this.labelN1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN1.Location = new System.Drawing.Point(32, 162);
            this.labelN1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelN1.Name = "labelN1";
            this.labelN1.Size = new System.Drawing.Size(83, 20);
            this.labelN1.TabIndex = 0;
            this.labelN1.Text = "缩进 (厘米)";
            // 
            // buttonLight1
            // 
            this.buttonLight1.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonLight1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonLight1.Location = new System.Drawing.Point(184, 224);
            this.buttonLight1.Name = "buttonLight1";
            this.buttonLight1.Size = new System.Drawing.Size(38, 28);
            this.buttonLight1.TabIndex = 9;
            this.buttonLight1.Text = "←";
            this.buttonLight1.UseVisualStyleBackColor = false;
            this.buttonLight1.Click += new System.EventHandler(this.ButtonLight1_Click);
            // 
            // buttonLight2
            // 
            this.buttonLight2.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonLight2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonLight2.Location = new System.Drawing.Point(228, 224);
            this.buttonLight2.Name = "buttonLight2";
            this.buttonLight2.Size = new System.Drawing.Size(38, 28);
            this.buttonLight2.TabIndex = 10;
            this.buttonLight2.Text = "→";
            this.buttonLight2.UseVisualStyleBackColor = false;
            this.buttonLight2.Click += new System.EventHandler(this.ButtonLight2_Click);
            // 
            // buttonDark2
            // 
            this.buttonDark2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonDark2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDark2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonDark2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDark2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDark2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonDark2.Location = new System.Drawing.Point(37, 263);
            this.buttonDark2.Name = "buttonDark2";
            this.buttonDark2.Size = new System.Drawing.Size(229, 40);
            this.buttonDark2.TabIndex = 11;
            this.buttonDark2.Text = "保存缩进 (仅用于本窗体)";
            this.buttonDark2.UseVisualStyleBackColor = false;
            this.buttonDark2.Click += new System.EventHandler(this.ButtonDark2_Click);
            // 
            // radioButtonPlus1
            // 
            this.radioButtonPlus1.AutoSize = true;
            this.radioButtonPlus1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioButtonPlus1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.radioButtonPlus1.Location = new System.Drawing.Point(36, 192);
            this.radioButtonPlus1.Name = "radioButtonPlus1";
            this.radioButtonPlus1.Size = new System.Drawing.Size(60, 24);
            this.radioButtonPlus1.TabIndex = 5;
            this.radioButtonPlus1.Text = "首行";
            this.radioButtonPlus1.UseVisualStyleBackColor = true;
            // 
            // radioButtonPlus2
            // 
            this.radioButtonPlus2.AutoSize = true;
            this.radioButtonPlus2.Checked = true;
            this.radioButtonPlus2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioButtonPlus2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.radioButtonPlus2.Location = new System.Drawing.Point(107, 192);
            this.radioButtonPlus2.Name = "radioButtonPlus2";
            this.radioButtonPlus2.Size = new System.Drawing.Size(60, 24);
            this.radioButtonPlus2.TabIndex = 6;
            this.radioButtonPlus2.TabStop = true;
            this.radioButtonPlus2.Text = "悬挂";
            this.radioButtonPlus2.UseVisualStyleBackColor = true;
            // 
            // radioButtonPlus3
            // 
            this.radioButtonPlus3.AutoSize = true;
            this.radioButtonPlus3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioButtonPlus3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.radioButtonPlus3.Location = new System.Drawing.Point(184, 192);
            this.radioButtonPlus3.Name = "radioButtonPlus3";
            this.radioButtonPlus3.Size = new System.Drawing.Size(90, 24);
            this.radioButtonPlus3.TabIndex = 7;
            this.radioButtonPlus3.TabStop = true;
            this.radioButtonPlus3.Text = "文本之前";
            this.radioButtonPlus3.UseVisualStyleBackColor = true;
            // 
            // buttonLight3
            // 
            this.buttonLight3.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonLight3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonLight3.Location = new System.Drawing.Point(184, 61);
            this.buttonLight3.Name = "buttonLight3";
            this.buttonLight3.Size = new System.Drawing.Size(38, 28);
            this.buttonLight3.TabIndex = 2;
            this.buttonLight3.Text = "←";
            this.buttonLight3.UseVisualStyleBackColor = false;
            this.buttonLight3.Click += new System.EventHandler(this.ButtonLight3_Click);
            // 
            // buttonLight4
            // 
            this.buttonLight4.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonLight4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
            this.buttonLight4.Location = new System.Drawing.Point(228, 61);
            this.buttonLight4.Name = "buttonLight4";
            this.buttonLight4.Size = new System.Drawing.Size(38, 28);
            this.buttonLight4.TabIndex = 3;
            this.buttonLight4.Text = "→";
            this.buttonLight4.UseVisualStyleBackColor = false;
            this.buttonLight4.Click += new System.EventHandler(this.ButtonLight4_Click);
            // 
            // labelN3
            // 
            this.labelN3.AutoSize = true;
            this.labelN3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN3.Location = new System.Drawing.Point(32, 228);
            this.labelN3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelN3.Name = "labelN3";
            this.labelN3.Size = new System.Drawing.Size(54, 20);
            this.labelN3.TabIndex = 0;
            this.labelN3.Text = "缩进值";
            // 
            // BulletRS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 334);
            this.Controls.Add(this.radioButtonPlus3);
            this.Controls.Add(this.radioButtonPlus2);
            this.Controls.Add(this.radioButtonPlus1);
            this.Controls.Add(this.buttonLight4);
            this.Controls.Add(this.buttonLight3);
            this.Controls.Add(this.buttonLight2);
            this.Controls.Add(this.buttonLight1);
            this.Controls.Add(this.textBoxPlus2);
            this.Controls.Add(this.buttonDark2);
            this.Controls.Add(this.buttonDark1);
            this.Controls.Add(this.textBoxPlus1);
            this.Controls.Add(this.labelN3);
            this.Controls.Add(this.labelN1);
            this.Controls.Add(this.labelN2);
            this.Name = "BulletRS";
            this.Text = "BulletRS";
            this.Load += new System.EventHandler(this.BulletRS_Load);
            this.Controls.SetChildIndex(this.labelN2, 0);
            this.Controls.SetChildIndex(this.labelN1, 0);
            this.Controls.SetChildIndex(this.labelN3, 0);
            this.Controls.SetChildIndex(this.textBoxPlus1, 0);
            this.Controls.SetChildIndex(this.buttonDark1, 0);
            this.Controls.SetChildIndex(this.buttonDark2, 0);
            this.Controls.SetChildIndex(this.textBoxPlus2, 0);
            this.Controls.SetChildIndex(this.buttonLight1, 0);
            this.Controls.SetChildIndex(this.buttonLight2, 0);
            this.Controls.SetChildIndex(this.buttonLight3, 0);
            this.Controls.SetChildIndex(this.buttonLight4, 0);
            this.Controls.SetChildIndex(this.radioButtonPlus1, 0);
            this.Controls.SetChildIndex(this.radioButtonPlus2, 0);
            this.Controls.SetChildIndex(this.radioButtonPlus3, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
