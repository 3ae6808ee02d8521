using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : System.Windows.Forms.UserControl {
        #region 组件设计器生成的代码
        /// <summary>
        /// 对齐到参考线
        /// </summary>
        /// <param name="sender">按钮</param>
        /// <param name="e">事件</param>
        private void AlignToGuides(object sender, System.EventArgs e) {
            Microsoft.Office.Interop.PowerPoint.Selection selection = app.ActiveWindow.Selection;
            if(app.DisplayGuides == Microsoft.Office.Core.MsoTriState.msoFalse) {
                app.DisplayGuides = Microsoft.Office.Core.MsoTriState.msoTrue;
            }
            if(selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes) {
                Microsoft.Office.Interop.PowerPoint.ShapeRange selectedShapes = selection.ShapeRange;
                if(selection.HasChildShapeRange) {
                    selectedShapes = selection.ChildShapeRange;
                }
                Microsoft.Office.Interop.PowerPoint.Guides guides;
                if((Control.ModifierKeys & Keys.Control) == Keys.Control) {
                    guides = ((Microsoft.Office.Interop.PowerPoint.Slide)app.ActiveWindow.View.Slide).CustomLayout.Guides;
                } else {
                    guides = app.ActivePresentation.Guides;
                }
                if(guides.Count == 0) {
                    MessageBox.Show("没有找到参考线");
                    return;
                }
                List<float> distances = new List<float>();
                float distance;
                if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
                    for(int i = 1; i <= selectedShapes.Count; ++i) {
                        for(int j = 1; j <= guides.Count; ++j) {
                            if(guides[j].Orientation == Microsoft.Office.Interop.PowerPoint.PpGuideOrientation.ppHorizontalGuide) {
                                if(guides[j].Position <= selectedShapes[i].Top) {
                                    distance = guides[j].Position - selectedShapes[i].Top;
                                } else if(guides[j].Position <= selectedShapes[i].Top + selectedShapes[i].Height / 2) {
                                    if(guides[j].Position - selectedShapes[i].Top <= selectedShapes[i].Top + selectedShapes[i].Height / 2 - guides[j].Position) {
                                        distance = guides[j].Position - selectedShapes[i].Top;
                                    } else {
                                        distance = guides[j].Position - selectedShapes[i].Top - selectedShapes[i].Height / 2;
                                    }
                                } else if(guides[j].Position <= selectedShapes[i].Top + selectedShapes[i].Height) {
                                    if(guides[j].Position - selectedShapes[i].Top - selectedShapes[i].Height / 2 <= selectedShapes[i].Top + selectedShapes[i].Height - guides[j].Position) {
                                        distance = guides[j].Position - selectedShapes[i].Top - selectedShapes[i].Height / 2;
                                    } else {
                                        distance = guides[j].Position - selectedShapes[i].Top - selectedShapes[i].Height;
                                    }
                                } else {
                                    distance = guides[j].Position - selectedShapes[i].Top - selectedShapes[i].Height;
                                }
                                distances.Add(distance);
                            }
                        }
                        if(distances.Count > 0) {
                            float adjust = distances[0];
                            for(int j = 0; j < distances.Count; ++j) {
                                if(Math.Abs(distances[j]) < Math.Abs(adjust)) {
                                    adjust = distances[j];
                                }
                            }
                            selectedShapes[i].Top += adjust;
                            distances.Clear();
                        }
                    }
                } else {
                    for(int i = 1; i <= selectedShapes.Count; ++i) {
                        for(int j = 1; j <= guides.Count; ++j) {
                            if(guides[j].Orientation == Microsoft.Office.Interop.PowerPoint.PpGuideOrientation.ppVerticalGuide) {
                                if(guides[j].Position <= selectedShapes[i].Left) {
                                    distance = guides[j].Position - selectedShapes[i].Left;
                                } else if(guides[j].Position <= selectedShapes[i].Left + selectedShapes[i].Width / 2) {
                                    if(guides[j].Position - selectedShapes[i].Left <= selectedShapes[i].Left + selectedShapes[i].Width / 2 - guides[j].Position) {
                                        distance = guides[j].Position - selectedShapes[i].Left;
                                    } else {
                                        distance = guides[j].Position - selectedShapes[i].Left - selectedShapes[i].Width / 2;
                                    }
                                } else if(guides[j].Position <= selectedShapes[i].Left + selectedShapes[i].Width) {
                                    if(guides[j].Position - selectedShapes[i].Left - selectedShapes[i].Width / 2 <= selectedShapes[i].Left + selectedShapes[i].Width - guides[j].Position) {
                                        distance = guides[j].Position - selectedShapes[i].Left - selectedShapes[i].Width / 2;
                                    } else {
                                        distance = guides[j].Position - selectedShapes[i].Left - selectedShapes[i].Width;
                                    }
                                } else {
                                    distance = guides[j].Position - selectedShapes[i].Left - selectedShapes[i].Width;
                                }
                                distances.Add(distance);
                            }
                        }
                        if(distances.Count > 0) {
                            float adjust = distances[0];
                            for(int j = 0; j < distances.Count; ++j) {
                                if(Math.Abs(distances[j]) < Math.Abs(adjust)) {
                                    adjust = distances[j];
                                }
                            }
                            selectedShapes[i].Left += adjust;
                            distances.Clear();
                        }
                    }
                }
            }
            if(selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides) {
                List<float> distances = new List<float>();
                float distance;
                foreach(Microsoft.Office.Interop.PowerPoint.Slide selectedSlide in selection.SlideRange) {
                    Microsoft.Office.Interop.PowerPoint.Guides guides;
                    if((Control.ModifierKeys & Keys.Control) == Keys.Control) {
                        guides = selectedSlide.CustomLayout.Guides;
                    } else {
                        guides = app.ActivePresentation.Guides;
                    }
                    if(guides.Count == 0) {
                        continue;
                    }
                    if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
                        for(int i = 1; i <= selectedSlide.Shapes.Count; ++i) {
                            for(int j = 1; j <= guides.Count; ++j) {
                                if(guides[j].Orientation == Microsoft.Office.Interop.PowerPoint.PpGuideOrientation.ppHorizontalGuide) {
                                    if(guides[j].Position <= selectedSlide.Shapes[i].Top) {
                                        distance = guides[j].Position - selectedSlide.Shapes[i].Top;
                                    } else if(guides[j].Position <= selectedSlide.Shapes[i].Top + selectedSlide.Shapes[i].Height / 2) {
                                        if(guides[j].Position - selectedSlide.Shapes[i].Top <= selectedSlide.Shapes[i].Top + selectedSlide.Shapes[i].Height / 2 - guides[j].Position) {
                                            distance = guides[j].Position - selectedSlide.Shapes[i].Top;
                                        } else {
                                            distance = guides[j].Position - selectedSlide.Shapes[i].Top - selectedSlide.Shapes[i].Height / 2;
                                        }
                                    } else if(guides[j].Position <= selectedSlide.Shapes[i].Top + selectedSlide.Shapes[i].Height) {
                                        if(guides[j].Position - selectedSlide.Shapes[i].Top - selectedSlide.Shapes[i].Height / 2 <= selectedSlide.Shapes[i].Top + selectedSlide.Shapes[i].Height - guides[j].Position) {
                                            distance = guides[j].Position - selectedSlide.Shapes[i].Top - selectedSlide.Shapes[i].Height / 2;
                                        } else {
                                            distance = guides[j].Position - selectedSlide.Shapes[i].Top - selectedSlide.Shapes[i].Height;
                                        }
                                    } else {
                                        distance = guides[j].Position - selectedSlide.Shapes[i].Top - selectedSlide.Shapes[i].Height;
                                    }
                                    distances.Add(distance);
                                }
                            }
                            if(distances.Count > 0) {
                                float adjust = distances[0];
                                for(int j = 0; j < distances.Count; ++j) {
                                    if(Math.Abs(distances[j]) < Math.Abs(adjust)) {
                                        adjust = distances[j];
                                    }
                                }
                                selectedSlide.Shapes[i].Top += adjust;
                                distances.Clear();
                            }
                        }
                    } else {
                        for(int i = 1; i <= selectedSlide.Shapes.Count; ++i) {
                            for(int j = 1; j <= guides.Count; ++j) {
                                if(guides[j].Orientation == Microsoft.Office.Interop.PowerPoint.PpGuideOrientation.ppVerticalGuide) {
                                    if(guides[j].Position <= selectedSlide.Shapes[i].Left) {
                                        distance = guides[j].Position - selectedSlide.Shapes[i].Left;
                                    } else if(guides[j].Position <= selectedSlide.Shapes[i].Left + selectedSlide.Shapes[i].Width / 2) {
                                        if(guides[j].Position - selectedSlide.Shapes[i].Left <= selectedSlide.Shapes[i].Left + selectedSlide.Shapes[i].Width / 2 - guides[j].Position) {
                                            distance = guides[j].Position - selectedSlide.Shapes[i].Left;
                                        } else {
                                            distance = guides[j].Position - selectedSlide.Shapes[i].Left - selectedSlide.Shapes[i].Width / 2;
                                        }
                                    } else if(guides[j].Position <= selectedSlide.Shapes[i].Left + selectedSlide.Shapes[i].Width) {
                                        if(guides[j].Position - selectedSlide.Shapes[i].Left - selectedSlide.Shapes[i].Width / 2 <= selectedSlide.Shapes[i].Left + selectedSlide.Shapes[i].Width - guides[j].Position) {
                                            distance = guides[j].Position - selectedSlide.Shapes[i].Left - selectedSlide.Shapes[i].Width / 2;
                                        } else {
                                            distance = guides[j].Position - selectedSlide.Shapes[i].Left - selectedSlide.Shapes[i].Width;
                                        }
                                    } else {
                                        distance = guides[j].Position - selectedSlide.Shapes[i].Left - selectedSlide.Shapes[i].Width;
                                    }
                                    distances.Add(distance);
                                }
                            }
                            if(distances.Count > 0) {
                                float adjust = distances[0];
                                for(int j = 0; j < distances.Count; ++j) {
                                    if(Math.Abs(distances[j]) < Math.Abs(adjust)) {
                                        adjust = distances[j];
                                    }
                                }
                                selectedSlide.Shapes[i].Left += adjust;
                                distances.Clear();
                            }
                        }
                    }
                }
            }
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonLight1 = new ButtonLight(this.components);
            this.buttonLight2 = new ButtonLight(this.components);
            this.buttonLight3 = new ButtonLight(this.components);
            this.buttonLight4 = new ButtonLight(this.components);
            this.buttonLight5 = new ButtonLight(this.components);
            this.buttonLight6 = new ButtonLight(this.components);
            this.buttonLight7 = new ButtonLight(this.components);
            this.buttonLight8 = new ButtonLight(this.components);
            this.buttonLight9 = new ButtonLight(this.components);
            this.buttonLight10 = new ButtonLight(this.components);
            this.buttonLight11 = new ButtonLight(this.components);
            this.buttonLight12 = new ButtonLight(this.components);
            this.buttonLight13 = new ButtonLight(this.components);
            this.buttonLight14 = new ButtonLight(this.components);
            this.buttonLight15 = new ButtonLight(this.components);
            this.buttonLight16 = new ButtonLight(this.components);
            this.buttonLight17 = new ButtonLight(this.components);
            this.buttonLight18 = new ButtonLight(this.components);
            this.buttonLight19 = new ButtonLight(this.components);
            this.buttonLight20 = new ButtonLight(this.components);
            this.buttonLight21 = new ButtonLight(this.components);
            this.buttonLight22 = new ButtonLight(this.components);
            this.buttonLight23 = new ButtonLight(this.components);
            this.buttonLight24 = new ButtonLight(this.components);
            this.textBoxPlus1 = new TextBoxPlus(this.components);
            this.textBoxPlus2 = new TextBoxPlus(this.components);
            this.textBoxPlus3 = new TextBoxPlus(this.components);
            this.textBoxPlus4 = new TextBoxPlus(this.components);
            this.comboBoxPlus1 = new ComboBoxPlus();
            this.comboBoxPlus2 = new ComboBoxPlus();
            this.trackBarPlus1 = new TrackBarPlus(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.showcontextMenuStripPlus = new ContextMenuStripPlus(this.components);
            this.moveToLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToRight = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToTop = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.AllFold = new System.Windows.Forms.ToolStripMenuItem();
            this.AllUnfold = new System.Windows.Forms.ToolStripMenuItem();
            this.themecolorMenuStrip = new ContextMenuStripPlus(this.components);
            this.bg1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txt1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bg2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txt2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themeFontMenuStrip = new ContextMenuStripPlus(this.components);
            this.eastFonttitle = new System.Windows.Forms.ToolStripMenuItem();
            this.eastFont = new System.Windows.Forms.ToolStripMenuItem();
            this.westFonttitle = new System.Windows.Forms.ToolStripMenuItem();
            this.westFont = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.customerFont = new System.Windows.Forms.ToolStripMenuItem();
            this.aligncontextMenuStripPlus = new ContextMenuStripPlus(this.components);
            this.leftAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centerAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.topAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.middleAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignExcontextMenuStripPlus = new ContextMenuStripPlus(this.components);
            this.hdistributeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vdistributeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.centerMiddletoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hfollowtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vfollowtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.showcontextMenuStripPlus.SuspendLayout();
            this.themecolorMenuStrip.SuspendLayout();
            this.themeFontMenuStrip.SuspendLayout();
            this.aligncontextMenuStripPlus.SuspendLayout();
            this.alignExcontextMenuStripPlus.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(10, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "插入";
            this.label4.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.buttonLight8);
            this.panel4.Controls.Add(this.buttonLight9);
            this.panel4.Controls.Add(this.buttonLight5);
            this.panel4.Controls.Add(this.buttonLight10);
            this.panel4.Controls.Add(this.buttonLight11);
            this.panel4.Controls.Add(this.buttonLight12);
            this.panel4.Location = new System.Drawing.Point(10, 29);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(188, 60);
            this.panel4.TabIndex = 1;
            // 
            // buttonLight8
            // 
            this.buttonLight8.Location = new System.Drawing.Point(0, 0);
            this.buttonLight8.Name = "buttonLight8";
            this.buttonLight8.Size = new System.Drawing.Size(60, 28);
            this.buttonLight8.TabIndex = 0;
            this.buttonLight8.Text = "插入色块";
            this.toolTip1.SetToolTip(this.buttonLight8, "单击：在所选形状处插入同样大小、同样旋转的无边框矩形；未选形状时在幻灯片左上角插入100×100的矩形\r\nCtrl+单击：所选形状铺满幻灯片(图片先按幻灯片比例居中裁剪)；未选形状时插入铺满幻灯片的矩形");
            this.buttonLight8.Click += new System.EventHandler(this.InsertShape);
            // 
            // buttonLight9
            // 
            this.buttonLight9.Location = new System.Drawing.Point(64, 0);
            this.buttonLight9.Name = "buttonLight9";
            this.buttonLight9.Size = new System.Drawing.Size(60, 28);
            this.buttonLight9.TabIndex = 1;
            this.buttonLight9.Text = "原位复制";
            this.toolTip1.SetToolTip(this.buttonLight9, "单击：原位复制所选形状或幻灯片\r\nCtrl+单击：复制到左侧\r\nShift+单击：复制到上方\r\nAlt+单击：复制到右侧\r\nCtrl+Alt+单击：复制到下方");
            this.buttonLight9.Click += new System.EventHandler(this.DuplicateEx);
            // 
            // buttonLight5
            // 
            this.buttonLight5.Location = new System.Drawing.Point(128, 0);
            this.buttonLight5.Name = "buttonLight5";
            this.buttonLight5.Size = new System.Drawing.Size(60, 28);
            this.buttonLight5.TabIndex = 2;
            this.buttonLight5.Text = "原位粘贴";
            this.toolTip1.SetToolTip(this.buttonLight5, "Ctrl+单击：读取要复制的形状\r\n单击：粘贴到当前幻灯片或所选的各张幻灯片，位置与原形状相同");
            this.buttonLight5.Click += new System.EventHandler(this.CopyPaste);
            // 
            // buttonLight10
            // 
            this.buttonLight10.Location = new System.Drawing.Point(0, 32);
            this.buttonLight10.Name = "buttonLight10";
            this.buttonLight10.Size = new System.Drawing.Size(60, 28);
            this.buttonLight10.TabIndex = 3;
            this.buttonLight10.Text = "裁掉出界";
            this.buttonLight10.Click += new System.EventHandler(this.OutCut);
            // 
            // buttonLight11
            // 
            this.buttonLight11.Location = new System.Drawing.Point(64, 32);
            this.buttonLight11.Name = "buttonLight11";
            this.buttonLight11.Size = new System.Drawing.Size(60, 28);
            this.buttonLight11.TabIndex = 4;
            this.buttonLight11.Text = "转为图片";
            this.toolTip1.SetToolTip(this.buttonLight11, "单击：所选形状(或所选幻灯片上的全部元素)转为PNG图片\r\nCtrl+单击：转为JPG图片\r\nShift+单击：所选形状转为图片填充的矩形");
            this.buttonLight11.Click += new System.EventHandler(this.Paste2Pic);
            // 
            // buttonLight12
            // 
            this.buttonLight12.Location = new System.Drawing.Point(128, 32);
            this.buttonLight12.Name = "buttonLight12";
            this.buttonLight12.Size = new System.Drawing.Size(60, 28);
            this.buttonLight12.TabIndex = 5;
            this.buttonLight12.Text = "统一大小";
            this.toolTip1.SetToolTip(this.buttonLight12, "单击：以第一个形状为准统一宽和高，中心不动(图片以裁剪适配)；只选一个组合时以组内第一个为准；选中文字时统一为第一个字的字号\r\nCtrl+单击：只统一宽度\r\nShift+单击：只统一高度\r\nAlt+单击：统一宽和高(先解除纵横比锁定)");
            this.buttonLight12.Click += new System.EventHandler(this.SameSize);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(10, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "格式";
            this.label1.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonLight1);
            this.panel1.Controls.Add(this.buttonLight2);
            this.panel1.Controls.Add(this.buttonLight4);
            this.panel1.Controls.Add(this.buttonLight20);
            this.panel1.Controls.Add(this.buttonLight21);
            this.panel1.Location = new System.Drawing.Point(10, 113);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(188, 60);
            this.panel1.TabIndex = 3;
            // 
            // buttonLight1
            // 
            this.buttonLight1.Location = new System.Drawing.Point(0, 0);
            this.buttonLight1.Name = "buttonLight1";
            this.buttonLight1.Size = new System.Drawing.Size(60, 28);
            this.buttonLight1.TabIndex = 0;
            this.buttonLight1.Text = "统一圆角";
            this.toolTip1.SetToolTip(this.buttonLight1, "Ctrl+单击：读取所选圆角矩形/平行四边形/图文框/同心圆\r\n单击：按读取的圆角大小(绝对值)统一所选形状或幻灯片上同类形状");
            this.buttonLight1.Click += new System.EventHandler(this.RoundedRectangle);
            // 
            // buttonLight2
            // 
            this.buttonLight2.Location = new System.Drawing.Point(64, 0);
            this.buttonLight2.Name = "buttonLight2";
            this.buttonLight2.Size = new System.Drawing.Size(60, 28);
            this.buttonLight2.TabIndex = 1;
            this.buttonLight2.Text = "格式统一";
            this.toolTip1.SetToolTip(this.buttonLight2, "Ctrl+单击：读取所选形状的格式\r\n单击：把格式套用到所选形状或所选幻灯片上的全部形状");
            this.buttonLight2.Click += new System.EventHandler(this.FormatUnite);
            // 
            // buttonLight4
            // 
            this.buttonLight4.Location = new System.Drawing.Point(128, 0);
            this.buttonLight4.Name = "buttonLight4";
            this.buttonLight4.Size = new System.Drawing.Size(60, 28);
            this.buttonLight4.TabIndex = 2;
            this.buttonLight4.Text = "复制尺寸";
            this.toolTip1.SetToolTip(this.buttonLight4, "Ctrl+单击：读取所选形状的尺寸\r\n单击：所选形状或所选幻灯片上的全部形状改成读取的宽和高，中心不动(图片以裁剪适配)\r\nShift+单击：只改宽度\r\nAlt+单击：只改高度");
            this.buttonLight4.Click += new System.EventHandler(this.CrossSize);
            // 
            // buttonLight20
            // 
            this.buttonLight20.ContextMenuStrip = this.themeFontMenuStrip;
            this.buttonLight20.Location = new System.Drawing.Point(0, 32);
            this.buttonLight20.Name = "buttonLight20";
            this.buttonLight20.Size = new System.Drawing.Size(60, 28);
            this.buttonLight20.TabIndex = 3;
            this.buttonLight20.Text = "主题字体";
            this.toolTip1.SetToolTip(this.buttonLight20, "Ctrl+单击：读取所选形状的字体\r\n单击：把字体套用到所选形状或所选幻灯片\r\n右键：中文/西文的标题、正文主题字体");
            this.buttonLight20.Click += new System.EventHandler(this.ThemeFont);
            // 
            // buttonLight21
            // 
            this.buttonLight21.ContextMenuStrip = this.themecolorMenuStrip;
            this.buttonLight21.Location = new System.Drawing.Point(64, 32);
            this.buttonLight21.Name = "buttonLight21";
            this.buttonLight21.Size = new System.Drawing.Size(60, 28);
            this.buttonLight21.TabIndex = 4;
            this.buttonLight21.Text = "主题颜色";
            this.toolTip1.SetToolTip(this.buttonLight21, "Ctrl+单击：读取所选形状的颜色(填充，无填充读轮廓，再无读文字)\r\n单击：把颜色套用到所选形状或所选幻灯片上形状的填充\r\nShift+单击：套用到文字\r\nAlt+单击：套用到轮廓\r\n右键：主题颜色");
            this.buttonLight21.Click += new System.EventHandler(this.ThemeColor);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(10, 178);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "对齐";
            this.label3.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonLight22);
            this.panel3.Controls.Add(this.buttonLight3);
            this.panel3.Controls.Add(this.buttonLight24);
            this.panel3.Controls.Add(this.textBoxPlus4);
            this.panel3.Controls.Add(this.buttonLight23);
            this.panel3.Location = new System.Drawing.Point(10, 197);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(188, 60);
            this.panel3.TabIndex = 5;
            // 
            // buttonLight22
            // 
            this.buttonLight22.ContextMenuStrip = this.alignExcontextMenuStripPlus;
            this.buttonLight22.Location = new System.Drawing.Point(0, 0);
            this.buttonLight22.Name = "buttonLight22";
            this.buttonLight22.Size = new System.Drawing.Size(60, 28);
            this.buttonLight22.TabIndex = 0;
            this.buttonLight22.Text = "经典对齐";
            this.toolTip1.SetToolTip(this.buttonLight22, "单击：左/中/右、顶/中/底对齐(单个形状对齐幻灯片)\r\n右键：分布、水平垂直居中、依次对齐\r\nCtrl+依次对齐：只排一个方向，不对齐另一边");
            this.buttonLight22.Click += new System.EventHandler(this.AlignClassic);
            // 
            // buttonLight3
            // 
            this.buttonLight3.Location = new System.Drawing.Point(64, 0);
            this.buttonLight3.Name = "buttonLight3";
            this.buttonLight3.Size = new System.Drawing.Size(60, 28);
            this.buttonLight3.TabIndex = 1;
            this.buttonLight3.Text = "参考对齐";
            this.toolTip1.SetToolTip(this.buttonLight3, "单击：所选形状最近的边或中线靠到垂直参考线\r\nShift+单击：靠到水平参考线\r\nCtrl：用版式的参考线");
            this.buttonLight3.Click += new System.EventHandler(this.AlignToGuides);
            // 
            // buttonLight24
            // 
            this.buttonLight24.Location = new System.Drawing.Point(128, 0);
            this.buttonLight24.Name = "buttonLight24";
            this.buttonLight24.Size = new System.Drawing.Size(60, 28);
            this.buttonLight24.TabIndex = 2;
            this.buttonLight24.Text = "删参考线";
            this.toolTip1.SetToolTip(this.buttonLight24, "未选形状：删除全部参考线\r\n选中形状：在形状四边加参考线(已有则删除)\r\nShift+单击：用形状的中线\r\nCtrl：用版式的参考线");
            this.buttonLight24.Click += new System.EventHandler(this.DelGuides);
            // 
            // textBoxPlus4
            // 
            this.textBoxPlus4.Location = new System.Drawing.Point(0, 32);
            this.textBoxPlus4.Name = "textBoxPlus4";
            this.textBoxPlus4.Size = new System.Drawing.Size(60, 25);
            this.textBoxPlus4.TabIndex = 3;
            this.textBoxPlus4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SaveGuidesNum);
            // 
            // buttonLight23
            // 
            this.buttonLight23.Location = new System.Drawing.Point(64, 32);
            this.buttonLight23.Name = "buttonLight23";
            this.buttonLight23.Size = new System.Drawing.Size(60, 28);
            this.buttonLight23.TabIndex = 4;
            this.buttonLight23.Text = "等分参考";
            this.toolTip1.SetToolTip(this.buttonLight23, "单击：按左边的数等分幻灯片宽度，加垂直参考线(已有则删除)\r\nShift+单击：等分高度，加水平参考线\r\nCtrl：用版式的参考线\r\n数字框回车：保存等分数");
            this.buttonLight23.Click += new System.EventHandler(this.GuidesHalve);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(10, 262);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 17);
            this.label6.TabIndex = 6;
            this.label6.Text = "选择与对换";
            this.label6.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.buttonLight13);
            this.panel6.Controls.Add(this.buttonLight14);
            this.panel6.Controls.Add(this.buttonLight15);
            this.panel6.Controls.Add(this.buttonLight16);
            this.panel6.Controls.Add(this.buttonLight17);
            this.panel6.Controls.Add(this.buttonLight18);
            this.panel6.Controls.Add(this.buttonLight19);
            this.panel6.Location = new System.Drawing.Point(10, 281);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(188, 92);
            this.panel6.TabIndex = 7;
            // 
            // buttonLight13
            // 
            this.buttonLight13.Location = new System.Drawing.Point(0, 0);
            this.buttonLight13.Name = "buttonLight13";
            this.buttonLight13.Size = new System.Drawing.Size(60, 28);
            this.buttonLight13.TabIndex = 0;
            this.buttonLight13.Text = "多选补位";
            this.toolTip1.SetToolTip(this.buttonLight13, "单击：每个形状与盖住全部所选形状的透明矩形成组\r\nCtrl+单击：透明矩形在形状左侧\r\nShift+单击：在上方\r\nAlt+单击：在右侧\r\nCtrl+Alt+单击：在下方");
            this.buttonLight13.Click += new System.EventHandler(this.MultiCover);
            // 
            // buttonLight14
            // 
            this.buttonLight14.Location = new System.Drawing.Point(64, 0);
            this.buttonLight14.Name = "buttonLight14";
            this.buttonLight14.Size = new System.Drawing.Size(60, 28);
            this.buttonLight14.TabIndex = 1;
            this.buttonLight14.Text = "邻近成组";
            this.toolTip1.SetToolTip(this.buttonLight14, "单击：所选对象按远近分组成组\r\nCtrl+单击：拆开所选组合(含嵌套)；选中幻灯片时每页对象成组\r\nShift+单击：选中组合里的可见对象");
            this.buttonLight14.Click += new System.EventHandler(this.NearGroup);
            // 
            // buttonLight15
            // 
            this.buttonLight15.Location = new System.Drawing.Point(128, 0);
            this.buttonLight15.Name = "buttonLight15";
            this.buttonLight15.Size = new System.Drawing.Size(60, 28);
            this.buttonLight15.TabIndex = 2;
            this.buttonLight15.Text = "相似选择";
            this.buttonLight15.Click += new System.EventHandler(this.SimSel);
            // 
            // buttonLight16
            // 
            this.buttonLight16.Location = new System.Drawing.Point(0, 32);
            this.buttonLight16.Name = "buttonLight16";
            this.buttonLight16.Size = new System.Drawing.Size(60, 28);
            this.buttonLight16.TabIndex = 3;
            this.buttonLight16.Text = "对换位置";
            this.buttonLight16.Click += new System.EventHandler(this.SwitchLocation);
            // 
            // buttonLight17
            // 
            this.buttonLight17.Location = new System.Drawing.Point(64, 32);
            this.buttonLight17.Name = "buttonLight17";
            this.buttonLight17.Size = new System.Drawing.Size(60, 28);
            this.buttonLight17.TabIndex = 4;
            this.buttonLight17.Text = "对换大小";
            this.buttonLight17.Click += new System.EventHandler(this.SwitchSize);
            // 
            // buttonLight18
            // 
            this.buttonLight18.Location = new System.Drawing.Point(128, 32);
            this.buttonLight18.Name = "buttonLight18";
            this.buttonLight18.Size = new System.Drawing.Size(60, 28);
            this.buttonLight18.TabIndex = 5;
            this.buttonLight18.Text = "对换格式";
            this.buttonLight18.Click += new System.EventHandler(this.SwitchFormat);
            // 
            // buttonLight19
            // 
            this.buttonLight19.Location = new System.Drawing.Point(0, 64);
            this.buttonLight19.Name = "buttonLight19";
            this.buttonLight19.Size = new System.Drawing.Size(60, 28);
            this.buttonLight19.TabIndex = 6;
            this.buttonLight19.Text = "对换文本";
            this.buttonLight19.Click += new System.EventHandler(this.SwitchText);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(10, 378);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 17);
            this.label5.TabIndex = 8;
            this.label5.Text = "行距";
            this.label5.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.textBoxPlus1);
            this.panel5.Controls.Add(this.buttonLight6);
            this.panel5.Controls.Add(this.buttonLight7);
            this.panel5.Location = new System.Drawing.Point(10, 397);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(188, 28);
            this.panel5.TabIndex = 9;
            // 
            // textBoxPlus1
            // 
            this.textBoxPlus1.Location = new System.Drawing.Point(0, 0);
            this.textBoxPlus1.Name = "textBoxPlus1";
            this.textBoxPlus1.Size = new System.Drawing.Size(60, 25);
            this.textBoxPlus1.TabIndex = 0;
            this.textBoxPlus1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPlus1_KeyPress);
            // 
            // buttonLight6
            // 
            this.buttonLight6.Location = new System.Drawing.Point(64, 0);
            this.buttonLight6.Name = "buttonLight6";
            this.buttonLight6.Size = new System.Drawing.Size(60, 28);
            this.buttonLight6.TabIndex = 1;
            this.buttonLight6.Text = "多行行距";
            this.toolTip1.SetToolTip(this.buttonLight6, "单击：所选形状或所选幻灯片上多于一行的文字，行距设为左侧框中的倍数\r\nCtrl+单击：所有文字都设置");
            this.buttonLight6.Click += new System.EventHandler(this.MultiSpaceWidth);
            // 
            // buttonLight7
            // 
            this.buttonLight7.Location = new System.Drawing.Point(128, 0);
            this.buttonLight7.Name = "buttonLight7";
            this.buttonLight7.Size = new System.Drawing.Size(60, 28);
            this.buttonLight7.TabIndex = 2;
            this.buttonLight7.Text = "单行行距";
            this.toolTip1.SetToolTip(this.buttonLight7, "单击：只有一行的文字设为单倍行距；未选中时作用于整个演示文稿\r\nCtrl+单击：所有文字设为单倍行距\r\nShift+单击：行距改为按磅值，值为0");
            this.buttonLight7.Click += new System.EventHandler(this.SpaceWidth);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(10, 430);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "文本";
            this.label2.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboBoxPlus2);
            this.panel2.Controls.Add(this.textBoxPlus2);
            this.panel2.Location = new System.Drawing.Point(10, 449);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(188, 57);
            this.panel2.TabIndex = 11;
            // 
            // comboBoxPlus2
            // 
            this.comboBoxPlus2.Location = new System.Drawing.Point(0, 0);
            this.comboBoxPlus2.Name = "comboBoxPlus2";
            this.comboBoxPlus2.Size = new System.Drawing.Size(188, 25);
            this.comboBoxPlus2.TabIndex = 0;
            this.comboBoxPlus2.Items.AddRange(new object[] {
            "修改文字",
            "批量命名",
            "批量编号",
            "批量复制",
            "图片切割"});
            this.comboBoxPlus2.SelectedIndex = 0;
            // 
            // textBoxPlus2
            // 
            this.textBoxPlus2.Location = new System.Drawing.Point(0, 32);
            this.textBoxPlus2.Name = "textBoxPlus2";
            this.textBoxPlus2.Size = new System.Drawing.Size(188, 25);
            this.textBoxPlus2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBoxPlus2, "回车：按上面选的操作处理所选形状\r\n修改文字：替换文字，Ctrl 加在前面，Shift 加在后面\r\n批量命名：名称(多个形状时加序号)\r\n批量编号：起始,步长 或 前缀,起始,步长[,后缀]\r\n批量复制：份数\r\n图片切割：行,列,水平间距,垂直间距,模式(1=缩回原图大小)");
            this.textBoxPlus2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPlus2_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(10, 511);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 17);
            this.label7.TabIndex = 12;
            this.label7.Text = "滑块";
            this.label7.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.comboBoxPlus1);
            this.panel7.Controls.Add(this.textBoxPlus3);
            this.panel7.Controls.Add(this.trackBarPlus1);
            this.panel7.Location = new System.Drawing.Point(10, 530);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(188, 53);
            this.panel7.TabIndex = 13;
            // 
            // comboBoxPlus1
            // 
            this.comboBoxPlus1.Location = new System.Drawing.Point(0, 0);
            this.comboBoxPlus1.Name = "comboBoxPlus1";
            this.comboBoxPlus1.Size = new System.Drawing.Size(124, 25);
            this.comboBoxPlus1.TabIndex = 0;
            this.comboBoxPlus1.Items.AddRange(new object[] {
            "页内水平移动",
            "页内垂直移动",
            "色调(填充)",
            "饱和度(填充)",
            "亮度(填充)",
            "透明度(填充)",
            "水平间距",
            "垂直间距",
            "弧形分布",
            "渐变角度"});
            this.comboBoxPlus1.SelectionChangeCommitted += new System.EventHandler(this.ComboBox1_SelectionChangeCommitted);
            // 
            // textBoxPlus3
            // 
            this.textBoxPlus3.Location = new System.Drawing.Point(128, 0);
            this.textBoxPlus3.Name = "textBoxPlus3";
            this.textBoxPlus3.Size = new System.Drawing.Size(60, 25);
            this.textBoxPlus3.TabIndex = 1;
            this.textBoxPlus3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPlus3_KeyPress);
            // 
            // trackBarPlus1
            // 
            this.trackBarPlus1.Location = new System.Drawing.Point(0, 32);
            this.trackBarPlus1.Name = "trackBarPlus1";
            this.trackBarPlus1.Size = new System.Drawing.Size(188, 21);
            this.trackBarPlus1.TabIndex = 2;
            this.toolTip1.SetToolTip(this.trackBarPlus1, "拖动：按上面选的方式调整所选形状\r\nCtrl+拖动：先重新读取所选形状");
            this.trackBarPlus1.Click += new System.EventHandler(this.TrackScroll);
            // 
            // showcontextMenuStripPlus
            // 
            this.showcontextMenuStripPlus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveToLeft,
            this.moveToRight,
            this.moveToTop,
            this.moveToBottom,
            this.toolStripSeparator3,
            this.AllFold,
            this.AllUnfold});
            this.showcontextMenuStripPlus.Name = "showcontextMenuStripPlus";
            // 
            // moveToLeft
            // 
            this.moveToLeft.Name = "moveToLeft";
            this.moveToLeft.Text = "停靠在左侧";
            this.moveToLeft.Click += new System.EventHandler(this.Move2Left);
            // 
            // moveToRight
            // 
            this.moveToRight.Name = "moveToRight";
            this.moveToRight.Text = "停靠在右侧";
            this.moveToRight.Click += new System.EventHandler(this.Move2Right);
            // 
            // moveToTop
            // 
            this.moveToTop.Name = "moveToTop";
            this.moveToTop.Text = "停靠在顶部";
            this.moveToTop.Click += new System.EventHandler(this.Move2Top);
            // 
            // moveToBottom
            // 
            this.moveToBottom.Name = "moveToBottom";
            this.moveToBottom.Text = "停靠在底部";
            this.moveToBottom.Click += new System.EventHandler(this.Move2Bottom);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // AllFold
            // 
            this.AllFold.Name = "AllFold";
            this.AllFold.Text = "全部折叠";
            this.AllFold.Click += new System.EventHandler(this.AllNoVisible);
            // 
            // AllUnfold
            // 
            this.AllUnfold.Name = "AllUnfold";
            this.AllUnfold.Text = "全部展开";
            this.AllUnfold.Click += new System.EventHandler(this.AllVisible);
            // 
            // themecolorMenuStrip
            // 
            this.themecolorMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bg1ToolStripMenuItem,
            this.txt1ToolStripMenuItem,
            this.bg2ToolStripMenuItem,
            this.txt2ToolStripMenuItem,
            this.accent1ToolStripMenuItem,
            this.accent2ToolStripMenuItem,
            this.accent3ToolStripMenuItem,
            this.accent4ToolStripMenuItem,
            this.accent5ToolStripMenuItem,
            this.accent6ToolStripMenuItem,
            this.toolStripSeparator5,
            this.saveColorToolStripMenuItem});
            this.themecolorMenuStrip.Name = "themecolorMenuStrip";
            // 
            // bg1ToolStripMenuItem
            // 
            this.bg1ToolStripMenuItem.Name = "bg1ToolStripMenuItem";
            this.bg1ToolStripMenuItem.Text = "背景1";
            this.bg1ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // txt1ToolStripMenuItem
            // 
            this.txt1ToolStripMenuItem.Name = "txt1ToolStripMenuItem";
            this.txt1ToolStripMenuItem.Text = "文字1";
            this.txt1ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // bg2ToolStripMenuItem
            // 
            this.bg2ToolStripMenuItem.Name = "bg2ToolStripMenuItem";
            this.bg2ToolStripMenuItem.Text = "背景2";
            this.bg2ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // txt2ToolStripMenuItem
            // 
            this.txt2ToolStripMenuItem.Name = "txt2ToolStripMenuItem";
            this.txt2ToolStripMenuItem.Text = "文字2";
            this.txt2ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // accent1ToolStripMenuItem
            // 
            this.accent1ToolStripMenuItem.Name = "accent1ToolStripMenuItem";
            this.accent1ToolStripMenuItem.Text = "个性色1";
            this.accent1ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // accent2ToolStripMenuItem
            // 
            this.accent2ToolStripMenuItem.Name = "accent2ToolStripMenuItem";
            this.accent2ToolStripMenuItem.Text = "个性色2";
            this.accent2ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // accent3ToolStripMenuItem
            // 
            this.accent3ToolStripMenuItem.Name = "accent3ToolStripMenuItem";
            this.accent3ToolStripMenuItem.Text = "个性色3";
            this.accent3ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // accent4ToolStripMenuItem
            // 
            this.accent4ToolStripMenuItem.Name = "accent4ToolStripMenuItem";
            this.accent4ToolStripMenuItem.Text = "个性色4";
            this.accent4ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // accent5ToolStripMenuItem
            // 
            this.accent5ToolStripMenuItem.Name = "accent5ToolStripMenuItem";
            this.accent5ToolStripMenuItem.Text = "个性色5";
            this.accent5ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // accent6ToolStripMenuItem
            // 
            this.accent6ToolStripMenuItem.Name = "accent6ToolStripMenuItem";
            this.accent6ToolStripMenuItem.Text = "个性色6";
            this.accent6ToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // saveColorToolStripMenuItem
            // 
            this.saveColorToolStripMenuItem.Name = "saveColorToolStripMenuItem";
            this.saveColorToolStripMenuItem.Text = "保存颜色";
            this.saveColorToolStripMenuItem.Click += new System.EventHandler(this.GetThemeColorType);
            // 
            // themeFontMenuStrip
            // 
            this.themeFontMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eastFonttitle,
            this.eastFont,
            this.westFonttitle,
            this.westFont,
            this.toolStripSeparator2,
            this.customerFont});
            this.themeFontMenuStrip.Name = "themeFontMenuStrip";
            // 
            // eastFonttitle
            // 
            this.eastFonttitle.Name = "eastFonttitle";
            this.eastFonttitle.Text = "中文(标题)";
            this.eastFonttitle.Click += new System.EventHandler(this.GetThemeFont);
            // 
            // eastFont
            // 
            this.eastFont.Name = "eastFont";
            this.eastFont.Text = "中文(正文)";
            this.eastFont.Click += new System.EventHandler(this.GetThemeFont);
            // 
            // westFonttitle
            // 
            this.westFonttitle.Name = "westFonttitle";
            this.westFonttitle.Text = "西文(标题)";
            this.westFonttitle.Click += new System.EventHandler(this.GetThemeFont);
            // 
            // westFont
            // 
            this.westFont.Name = "westFont";
            this.westFont.Text = "西文(正文)";
            this.westFont.Click += new System.EventHandler(this.GetThemeFont);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // customerFont
            // 
            this.customerFont.Name = "customerFont";
            this.customerFont.Text = "保存初始字体";
            this.customerFont.Click += new System.EventHandler(this.GetThemeFont);
            // 
            // aligncontextMenuStripPlus
            // 
            this.aligncontextMenuStripPlus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.leftAlignToolStripMenuItem,
            this.centerAlignToolStripMenuItem,
            this.rightAlignToolStripMenuItem,
            this.toolStripSeparator1,
            this.topAlignToolStripMenuItem,
            this.middleAlignToolStripMenuItem,
            this.bottomAlignToolStripMenuItem});
            this.aligncontextMenuStripPlus.Name = "aligncontextMenuStripPlus";
            // 
            // leftAlignToolStripMenuItem
            // 
            this.leftAlignToolStripMenuItem.Name = "leftAlignToolStripMenuItem";
            this.leftAlignToolStripMenuItem.Text = "左对齐";
            this.leftAlignToolStripMenuItem.Click += new System.EventHandler(this.LeftAlign);
            // 
            // centerAlignToolStripMenuItem
            // 
            this.centerAlignToolStripMenuItem.Name = "centerAlignToolStripMenuItem";
            this.centerAlignToolStripMenuItem.Text = "水平居中";
            this.centerAlignToolStripMenuItem.Click += new System.EventHandler(this.CenterAlign);
            // 
            // rightAlignToolStripMenuItem
            // 
            this.rightAlignToolStripMenuItem.Name = "rightAlignToolStripMenuItem";
            this.rightAlignToolStripMenuItem.Text = "右对齐";
            this.rightAlignToolStripMenuItem.Click += new System.EventHandler(this.RightAlign);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // topAlignToolStripMenuItem
            // 
            this.topAlignToolStripMenuItem.Name = "topAlignToolStripMenuItem";
            this.topAlignToolStripMenuItem.Text = "顶端对齐";
            this.topAlignToolStripMenuItem.Click += new System.EventHandler(this.TopAlign);
            // 
            // middleAlignToolStripMenuItem
            // 
            this.middleAlignToolStripMenuItem.Name = "middleAlignToolStripMenuItem";
            this.middleAlignToolStripMenuItem.Text = "垂直居中";
            this.middleAlignToolStripMenuItem.Click += new System.EventHandler(this.MiddleAlign);
            // 
            // bottomAlignToolStripMenuItem
            // 
            this.bottomAlignToolStripMenuItem.Name = "bottomAlignToolStripMenuItem";
            this.bottomAlignToolStripMenuItem.Text = "底端对齐";
            this.bottomAlignToolStripMenuItem.Click += new System.EventHandler(this.BottomAlign);
            // 
            // alignExcontextMenuStripPlus
            // 
            this.alignExcontextMenuStripPlus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hdistributeToolStripMenuItem,
            this.vdistributeToolStripMenuItem,
            this.toolStripSeparator4,
            this.centerMiddletoolStripMenuItem,
            this.hfollowtoolStripMenuItem,
            this.vfollowtoolStripMenuItem});
            this.alignExcontextMenuStripPlus.Name = "alignExcontextMenuStripPlus";
            // 
            // hdistributeToolStripMenuItem
            // 
            this.hdistributeToolStripMenuItem.Name = "hdistributeToolStripMenuItem";
            this.hdistributeToolStripMenuItem.Text = "横向分布";
            this.hdistributeToolStripMenuItem.Click += new System.EventHandler(this.HdistributeAlign);
            // 
            // vdistributeToolStripMenuItem
            // 
            this.vdistributeToolStripMenuItem.Name = "vdistributeToolStripMenuItem";
            this.vdistributeToolStripMenuItem.Text = "纵向分布";
            this.vdistributeToolStripMenuItem.Click += new System.EventHandler(this.VdistributeAlign);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // centerMiddletoolStripMenuItem
            // 
            this.centerMiddletoolStripMenuItem.Name = "centerMiddletoolStripMenuItem";
            this.centerMiddletoolStripMenuItem.Text = "水平垂直居中";
            this.centerMiddletoolStripMenuItem.Click += new System.EventHandler(this.CenterMiddleAlign);
            // 
            // hfollowtoolStripMenuItem
            // 
            this.hfollowtoolStripMenuItem.Name = "hfollowtoolStripMenuItem";
            this.hfollowtoolStripMenuItem.Text = "横向依次对齐";
            this.hfollowtoolStripMenuItem.Click += new System.EventHandler(this.HfollowAlign);
            // 
            // vfollowtoolStripMenuItem
            // 
            this.vfollowtoolStripMenuItem.Name = "vfollowtoolStripMenuItem";
            this.vfollowtoolStripMenuItem.Text = "纵向依次对齐";
            this.vfollowtoolStripMenuItem.Click += new System.EventHandler(this.VfollowAlign);
            // 
            // PlusPane
            // 
            this.AutoScroll = true;
            this.ContextMenuStrip = this.showcontextMenuStripPlus;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "PlusPane";
            this.Size = new System.Drawing.Size(265, 588);
            this.Load += new System.EventHandler(this.PlusPane_Load);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.showcontextMenuStripPlus.ResumeLayout(false);
            this.themecolorMenuStrip.ResumeLayout(false);
            this.themeFontMenuStrip.ResumeLayout(false);
            this.aligncontextMenuStripPlus.ResumeLayout(false);
            this.alignExcontextMenuStripPlus.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
