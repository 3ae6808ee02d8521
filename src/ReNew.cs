/*
 * Strips visual effects from the slides selected in PowerPoint, using this form's check boxes to
 * choose which effects go. One button works on shape bodies and the other on the text inside
 * shapes. Each button reads the check boxes at click time, walks every shape on every selected
 * slide, and descends one step into groups through GroupItems. Most effects are written only after
 * reading that they are present, so shapes without an effect are left untouched. The form keeps no
 * state between clicks apart from the check boxes. On load it applies the saved dark-mode setting
 * to itself.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public partial class ReNew : FormPlus
    {
        /// <summary>
        /// The field initializer reads the add-in's host application when the form object is
        /// created, before the constructor body runs.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
       
        /// <summary>
        /// InitializeComponent builds the check boxes and the two buttons, and wires both click
        /// handlers and the Load handler.
        /// </summary>
        public ReNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears shape-body effects on every shape of the selected slides. Shadow follows
        /// checkBoxPlus1, reflection checkBoxPlus2, glow checkBoxPlus3, soft edge checkBoxPlus4, 3D
        /// checkBoxPlus5 and line checkBoxPlus8. Each shape kind gets its own subset of these
        /// steps: group members and charts skip soft edge and reflection, and tables get only
        /// reflection and shadow.
        /// </summary>
        private void ButtonDark1_Click(object sender, EventArgs e)
        {
            //设置环境
            Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
            // The selection is read once, when the button is clicked; the loops below walk that
            // selection's slide range.
            Microsoft.Office.Interop.PowerPoint.Selection Slecs = app.ActiveWindow.Selection;
            // Only a selection of whole slides, as in the thumbnail pane, is processed. Shapes or
            // text selected on a slide give another selection type and fall through to the
            // message.
            if (Slecs.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // SlideRange is enumerated as plain objects, so each item is cast to Slide on the
                // next line.
                foreach (Object oSlide in Slecs.SlideRange)
                {
                    // Every shape on the slide is visited, not only the selected ones; shapes of
                    // kinds not tested below pass through unchanged.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oShape in ((Microsoft.Office.Interop.PowerPoint.Slide)oSlide).Shapes)
                    {
                        // A group shape is included here, so its own effect values are cleared
                        // before its members are visited below.
                        if ((oShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup))
                        {
                            //清除柔边
                            if (checkBoxPlus4.Checked && ((oShape.SoftEdge.Type != Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone) || (oShape.SoftEdge.Radius != 0)))
                            {
                                // The test also catches a shape whose type already reads none but
                                // whose radius is not zero, for example type none with radius 5.
                                // Setting the type to none is the single write used for both
                                // cases.
                                oShape.SoftEdge.Type = Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone;
                            }
                            //清理映像
                            if (checkBoxPlus2.Checked && oShape.Reflection.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone)
                            {
                                // Reflection is removed by setting its type to none rather than by
                                // changing its size or distance.
                                oShape.Reflection.Type = Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone;
                            }
                            //清理发光
                            if (checkBoxPlus3.Checked && oShape.Glow.Radius != 0)
                            {
                                // Glow has no visible flag in this code, so a zero radius is what
                                // removes it.
                                oShape.Glow.Radius = 0;
                            }
                            //清理3D效果
                            if (checkBoxPlus5.Checked && oShape.ThreeD.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                // Only an exact true is cleared. A value that reads mixed, as a
                                // group with differing members can report, is skipped here and
                                // left for the member loop.
                                oShape.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                            //清理阴影
                            if (checkBoxPlus1.Checked && oShape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                // The same exact-true test applies to shadow, so a mixed shadow at
                                // group level is cleared only through the members below.
                                oShape.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                            //清理线条
                            if (checkBoxPlus8.Checked && oShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                // Hides the outline by turning its visibility off; line colour and
                                // width are not changed.
                                oShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                        }
                        //第二步：常规对象-组合对象
                        if (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            // Members are visited after the group itself, so a member effect that
                            // the group-level check skipped as mixed is cleared here one member at
                            // a time.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape ogShape in oShape.GroupItems)
                            {
                                // The same four body types as at the top level are accepted here;
                                // members of any other type pass through unchanged.
                                if ((ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) || (ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) || (ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox) || (ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture))
                                {
                                    //清除柔边
                                    if (checkBoxPlus4.Checked && ((ogShape.SoftEdge.Type != Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone) || (ogShape.SoftEdge.Radius != 0)))
                                    {
                                        ogShape.SoftEdge.Type = Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone;
                                    }
                                    //清理映像
                                    if (checkBoxPlus2.Checked && ogShape.Reflection.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone)
                                    {
                                        ogShape.Reflection.Type = Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone;
                                    }
                                    //清理发光
                                    if (checkBoxPlus3.Checked && ogShape.Glow.Radius != 0)
                                    {
                                        ogShape.Glow.Radius = 0;
                                    }
                                    //清理3D效果
                                    if (checkBoxPlus5.Checked && ogShape.ThreeD.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        ogShape.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                    //清理阴影
                                    if (checkBoxPlus1.Checked && ogShape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        ogShape.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                    //清理线条
                                    if (checkBoxPlus8.Checked && ogShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        ogShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                }
                                // Charts inside a group get 3D, glow, shadow and line cleared;
                                // soft edge and reflection are not touched for them.
                                if (ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoChart)
                                {
                                    //清理3D效果
                                    if (checkBoxPlus5.Checked && ogShape.ThreeD.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        ogShape.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                    //清理发光
                                    if (checkBoxPlus3.Checked && ogShape.Glow.Radius != 0)
                                    {
                                        ogShape.Glow.Radius = 0;
                                    }
                                    //清理阴影
                                    if (checkBoxPlus1.Checked && ogShape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        ogShape.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                    //清理线条
                                    if (checkBoxPlus8.Checked && ogShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        ogShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                }
                            }
                        }
                        //常规对象-表格
                        if ((oShape.Type == Microsoft.Office.Core.MsoShapeType.msoTable))
                        {
                            //清理映像
                            if (checkBoxPlus2.Checked && oShape.Reflection.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone && (oShape.Reflection.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeMixed))
                            {
                                // Reached only when the table's reflection reads neither none nor
                                // mixed. A mixed value is left as it is, so a table whose parts
                                // differ keeps its reflections.
                                oShape.Reflection.Type = Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone;
                            }
                            //清理阴影
                            if (checkBoxPlus1.Checked && oShape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                // Tables get only reflection and shadow cleared; glow, soft edge,
                                // 3D and line are not handled for them.
                                oShape.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                        }
                        //常规对象-图表
                        if (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoChart)
                        {
                            //清理发光
                            if (checkBoxPlus3.Checked && oShape.Glow.Radius != 0)
                            {
                                // Top-level charts use the same effect steps as charts inside
                                // groups, in a different order; the order has no effect on the
                                // result because each step writes a separate property.
                                oShape.Glow.Radius = 0;
                            }
                            //清理阴影
                            if (checkBoxPlus1.Checked && oShape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                oShape.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                            //清理3D效果
                            if (checkBoxPlus5.Checked && oShape.ThreeD.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                oShape.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                            //清理线条
                            if (checkBoxPlus8.Checked && oShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                oShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            }
                        }

                    }

                }
            }
            else
            {
                // Reached when the selection is not of slides; nothing on any slide is changed.
                MessageBox.Show("请选中幻灯片");
            }
        }

        /// <summary>
        /// Clears text effects and, through checkBoxPlus6 and checkBoxPlus7, bold and italic on
        /// every shape of the selected slides. It uses the same check boxes as the shape handler
        /// except checkBoxPlus8, which it never reads. Tables are handled cell by cell, and groups
        /// one level down through GroupItems.
        /// </summary>
        private void ButtonLight1_Click(object sender, EventArgs e)
        {
            // 设置环境
            Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.PowerPoint.Selection Slecs = app.ActiveWindow.Selection;
            // The selection test matches the shape handler: only slides selected as whole slides
            // are processed.
            if (Slecs.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                foreach (Object oSlide in Slecs.SlideRange)
                {
                    // All shapes on each selected slide are visited, whatever is selected on the
                    // slide itself.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oShape in ((Microsoft.Office.Interop.PowerPoint.Slide)oSlide).Shapes)
                    {
                        // Placeholders are accepted here but not in the shape handler, so title
                        // and body placeholders have their text cleaned.
                        if ((oShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) || (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder))
                        {
                            // HasTextFrame is tested first, so TextFrame2 is read only from shapes
                            // that report a text frame; HasText then skips empty frames.
                            if (oShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                // Font values are read across the whole range. Text that is only
                                // partly bold reads as mixed rather than true, so bold and italic
                                // are cleared unless they read false. For example, a box with one
                                // bold word loses that bold.
                                if (oShape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    //清除柔边
                                    if (checkBoxPlus4.Checked && ((oShape.TextFrame2.TextRange.Font.SoftEdgeFormat != Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone)))
                                    {
                                        // Text soft edge is a single enum on the font, unlike the
                                        // shape handler's soft-edge object with a radius.
                                        oShape.TextFrame2.TextRange.Font.SoftEdgeFormat = Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone;
                                    }
                                    //清理映像
                                    if (checkBoxPlus2.Checked && oShape.TextFrame2.TextRange.Font.Reflection.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone)
                                    {
                                        oShape.TextFrame2.TextRange.Font.Reflection.Type = Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone;
                                    }
                                    //清理发光
                                    if (checkBoxPlus3.Checked && oShape.TextFrame2.TextRange.Font.Glow.Radius != 0)
                                    {
                                        // As for shapes, glow on text is removed by setting the
                                        // radius to zero.
                                        oShape.TextFrame2.TextRange.Font.Glow.Radius = 0;
                                    }
                                    //清理3D效果
                                    if (checkBoxPlus5.Checked && oShape.TextFrame2.ThreeD.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        // 3D for text is read and cleared on the text frame
                                        // itself, not on the font.
                                        oShape.TextFrame2.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                    //清理阴影
                                    if (checkBoxPlus1.Checked && oShape.TextFrame2.TextRange.Font.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        // Only an exact true is cleared for text shadow, so text
                                        // where only part is shadowed reads mixed and keeps its
                                        // shadow.
                                        oShape.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }

                                    //清除粗体
                                    if (checkBoxPlus6.Checked && oShape.TextFrame2.TextRange.Font.Bold != Microsoft.Office.Core.MsoTriState.msoFalse)
                                    {
                                        oShape.TextFrame2.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                    //清除斜体
                                    if (checkBoxPlus7.Checked && oShape.TextFrame2.TextRange.Font.Italic != Microsoft.Office.Core.MsoTriState.msoFalse)
                                    {
                                        oShape.TextFrame2.TextRange.Font.Italic = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    }
                                }
                            }
                        }
                        //第三步：处理表格
                        if (oShape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            // Row and column counts are read once before the loops; the loops do
                            // not add or remove rows or columns.
                            int i = oShape.Table.Rows.Count;
                            int j = oShape.Table.Columns.Count;
                            //清除粗体
                            if (checkBoxPlus6.Checked)
                            {
                                // Office collections are 1-based, so indices run from 1 up to and
                                // including the count. For example, a 3 by 4 table visits 12
                                // cells.
                                for (int a = 1; a <= i; a++)
                                {
                                    for (int b = 1; b <= j; b++)
                                    {
                                        // Each cell is tested on its own, so a table where only
                                        // some cells are bold still has those cells cleared, and
                                        // so does a cell where only some words are bold.
                                        if (oShape.Table.Rows[a].Cells[b].Shape.TextFrame2.TextRange.Font.Bold != Microsoft.Office.Core.MsoTriState.msoFalse)
                                        {
                                            oShape.Table.Rows[a].Cells[b].Shape.TextFrame2.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoFalse;
                                        }
                                    }
                                }
                            }
                            //清除斜体
                            if (checkBoxPlus7.Checked)
                            {
                                // Italic uses a second full pass over the cells, so with both
                                // boxes checked each cell is read twice.
                                for (int a = 1; a <= i; a++)
                                {
                                    for (int b = 1; b <= j; b++)
                                    {
                                        if (oShape.Table.Rows[a].Cells[b].Shape.TextFrame2.TextRange.Font.Italic != Microsoft.Office.Core.MsoTriState.msoFalse)
                                        {
                                            oShape.Table.Rows[a].Cells[b].Shape.TextFrame2.TextRange.Font.Italic = Microsoft.Office.Core.MsoTriState.msoFalse;
                                        }
                                    }
                                }
                            }
                        }
                        //第二步：常规对象-组合对象
                        if (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            // Members of a group are visited after the group shape, whose own text
                            // frame was tried above.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape ogShape in oShape.GroupItems)
                            {
                                // Only members of the five listed types are edited; other members,
                                // tables included, pass through unchanged.
                                if ((ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) || (ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform) || (ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox) || (ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) || (ogShape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder))
                                {
                                    if (ogShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        // Empty text frames are skipped, so only members that hold
                                        // text are written.
                                        if (ogShape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            //清除柔边
                                            if (checkBoxPlus4.Checked && ((ogShape.TextFrame2.TextRange.Font.SoftEdgeFormat != Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone)))
                                            {
                                                ogShape.TextFrame2.TextRange.Font.SoftEdgeFormat = Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone;
                                            }
                                            //清理映像
                                            if (checkBoxPlus2.Checked && ogShape.TextFrame2.TextRange.Font.Reflection.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone)
                                            {
                                                ogShape.TextFrame2.TextRange.Font.Reflection.Type = Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone;
                                            }
                                            //清理发光
                                            if (checkBoxPlus3.Checked && ogShape.TextFrame2.TextRange.Font.Glow.Radius != 0)
                                            {
                                                ogShape.TextFrame2.TextRange.Font.Glow.Radius = 0;
                                            }
                                            //清理3D效果
                                            if (checkBoxPlus5.Checked && ogShape.TextFrame2.ThreeD.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                ogShape.TextFrame2.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                            }
                                            //清理阴影
                                            if (checkBoxPlus1.Checked && ogShape.TextFrame2.TextRange.Font.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                ogShape.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                            }

                                            //清除粗体
                                            if (checkBoxPlus6.Checked)
                                            {
                                                // Bold is set to false here without reading it
                                                // first, so partly bold text inside a group member
                                                // is cleared entirely, as at the top level.
                                                ogShape.TextFrame2.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoFalse;
                                            }
                                            //清除斜体
                                            if (checkBoxPlus7.Checked)
                                            {
                                                // Italic is also set to false without being read
                                                // first, so partly italic member text is cleared in
                                                // full.
                                                ogShape.TextFrame2.TextRange.Font.Italic = Microsoft.Office.Core.MsoTriState.msoFalse;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }

                }
            }
            else
            {
                // Shown when the selection is not of slides; no text is changed.
                MessageBox.Show("请选中幻灯片");
            }
        }
        /// <summary>
        /// Runs when the form loads, after InitializeComponent, so every control already exists
        /// when the theme is applied.
        /// </summary>
        private void ReNew_Load(object sender, EventArgs e)
        {
            //设置主题
            DarkModeChange darkModeChange = new DarkModeChange();
            // Both theme calls receive this form and the saved DarkMode setting, so the form
            // follows whatever that setting held when it opened.
            darkModeChange.DarkThemeForm(this, OneKeyToolsPlus.Properties.Settings.Default.DarkMode);
            darkModeChange.DarkTheme(this, OneKeyToolsPlus.Properties.Settings.Default.DarkMode);
        }
    }
}
