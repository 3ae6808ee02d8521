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
        #endregion
    }
}
