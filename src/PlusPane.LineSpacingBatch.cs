/*
 * Batch tools for a PowerPoint task pane. One handler sets line spacing across the selected
 * slides, the selected shapes or the whole presentation. A text box sends its text to one of five
 * actions: rewriting shape text, renaming shapes, numbering shapes, duplicating shapes or slides,
 * or cutting pictures into tiles. Each action reads the current selection from
 * this.app.ActiveWindow.Selection and branches on its type, and most change behaviour when Ctrl or
 * Shift is held. Renaming recurses through groups with RepeatGroup. The picture splitter selects
 * each new tile and groups that selection, so it clears the selection before it makes any tile.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Collections;
using System.Collections.Generic;
namespace OneKeyToolsPlus
{
	public partial class PlusPane : UserControl
	{
		/// <summary>
		/// Applies one of three spacing rules to each text shape, group member and table cell it
		/// reaches. Ctrl sets line-based spacing of one line. Shift turns a LineRuleWithin of true
		/// into false and writes 0 to SpaceWithin. With neither key, only text that lays out as
		/// exactly one line gets line-based spacing of one. Ctrl is tested first, so Ctrl+Shift
		/// acts as Ctrl. ModifierKeys is read again at every check, so a key counts if it is held
		/// at that moment.
		/// </summary>
		private void SpaceWidth(object sender, EventArgs e)
		{
			Selection selection = this.app.ActiveWindow.Selection;
			// With slides selected, every shape on each selected slide is visited. This branch
			// takes autoshapes, freeforms and text boxes but not placeholders, while the shape and
			// whole-presentation branches below also take placeholders.
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (Slide slide in selection.SlideRange)
				{
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
					{
						if (shape.Type == MsoShapeType.msoGroup)
						{
							// Only direct group members are visited. A member that is itself a
							// group matches none of the three types, so it is skipped.
							foreach (Microsoft.Office.Interop.PowerPoint.Shape gshape in shape.GroupItems)
							{
								if (gshape.Type == MsoShapeType.msoAutoShape || gshape.Type == MsoShapeType.msoFreeform || gshape.Type == MsoShapeType.msoTextBox)
								{
									// A shape whose text frame is missing or empty is left as it
									// is.
									if (gshape.HasTextFrame == MsoTriState.msoTrue && gshape.TextFrame.HasText == MsoTriState.msoTrue)
									{
										if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
										{
											gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
											gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
										}
										else
										{
											if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
											{
												if (gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
												{
													gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
												}
												gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
											}
											else
											{
												// get_Lines(-1, -1) returns every laid-out line.
												// Requiring a count of 1 means that wrapped or
												// multi-line text keeps its spacing when no key is
												// held.
												if (gshape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
												{
													gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
													gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
												}
											}
										}
									}
								}
							}
							// A group is done once its members are done, so it skips the type and
							// table tests below.
							continue;
						}
						if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform || shape.Type == MsoShapeType.msoTextBox)
						{
							if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
							{
								if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
								{
									shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
									shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
								}
								else
								{
									if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
									{
										if (shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
										{
											shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
										}
										shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
									}
									else
									{
										if (shape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
										{
											shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
											shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
										}
									}
								}
							}
						}
						else
						{
							// A table is handled cell by cell with 1-based Rows and Cells indexes.
							// Every cell gets the rule, whether or not it holds text.
							if (shape.HasTable == MsoTriState.msoTrue)
							{
								int rows = shape.Table.Rows.Count;
								int columns = shape.Table.Columns.Count;
								for (int i = 1; i <= rows; i++)
								{
									for (int j = 1; j <= columns; j++)
									{
										if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
										{
											shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
											shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
										}
										else
										{
											if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
											{
												if (shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
												{
													shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
												}
												shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
											}
											else
											{
												if (shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
												{
													shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
													shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
												}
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
				// With shapes selected inside a group, ChildShapeRange holds just those shapes, so
				// only the chosen members change and not the whole group.
				if (selection.Type == PpSelectionType.ppSelectionShapes)
				{
					Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
					if (selection.HasChildShapeRange)
					{
						shapeRange = selection.ChildShapeRange;
					}
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
					{
						if (shape.Type == MsoShapeType.msoGroup)
						{
							foreach (Microsoft.Office.Interop.PowerPoint.Shape gshape in shape.GroupItems)
							{
								if (gshape.Type == MsoShapeType.msoAutoShape || gshape.Type == MsoShapeType.msoFreeform || gshape.Type == MsoShapeType.msoTextBox)
								{
									if (gshape.HasTextFrame == MsoTriState.msoTrue && gshape.TextFrame.HasText == MsoTriState.msoTrue)
									{
										if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
										{
											gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
											gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
										}
										else
										{
											if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
											{
												if (gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
												{
													gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
												}
												gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
											}
											else
											{
												if (gshape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
												{
													gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
													gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
												}
											}
										}
									}
								}
							}
						}
						else
						{
							// Unlike the slide branch, this test also accepts placeholders.
							if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform || shape.Type == MsoShapeType.msoTextBox || shape.Type == MsoShapeType.msoPlaceholder)
							{
								if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
								{
									if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
									{
										shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
										shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
									}
									else
									{
										if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
										{
											if (shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
											{
												shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
											}
											shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
										}
										else
										{
											if (shape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
											{
												shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
												shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
											}
										}
									}
								}
							}
							else
							{
								if (shape.HasTable == MsoTriState.msoTrue)
								{
									int rows = shape.Table.Rows.Count;
									int columns = shape.Table.Columns.Count;
									for (int k = 1; k <= rows; k++)
									{
										for (int l = 1; l <= columns; l++)
										{
											if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
											{
												shape.Table.Rows[k].Cells[l].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
												shape.Table.Rows[k].Cells[l].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
											}
											else
											{
												if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
												{
													if (shape.Table.Rows[k].Cells[l].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
													{
														shape.Table.Rows[k].Cells[l].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
													}
													shape.Table.Rows[k].Cells[l].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
												}
												else
												{
													if (shape.Table.Rows[k].Cells[l].Shape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
													{
														shape.Table.Rows[k].Cells[l].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
														shape.Table.Rows[k].Cells[l].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
													}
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
					// With nothing selected, the same rules run over every slide of the active
					// presentation.
					if (selection.Type == PpSelectionType.ppSelectionNone)
					{
						foreach (Slide slide in this.app.ActivePresentation.Slides)
						{
							foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
							{
								if (shape.Type == MsoShapeType.msoGroup)
								{
									foreach (Microsoft.Office.Interop.PowerPoint.Shape gshape in shape.GroupItems)
									{
										if (gshape.Type == MsoShapeType.msoAutoShape || gshape.Type == MsoShapeType.msoFreeform || gshape.Type == MsoShapeType.msoTextBox)
										{
											if (gshape.HasTextFrame == MsoTriState.msoTrue && gshape.TextFrame.HasText == MsoTriState.msoTrue)
											{
												if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
												{
													gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
													gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
												}
												else
												{
													if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
													{
														if (gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
														{
															gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
														}
														gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
													}
													else
													{
														if (gshape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
														{
															gshape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
															gshape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
														}
													}
												}
											}
										}
									}
									continue;
								}
								if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform || shape.Type == MsoShapeType.msoTextBox || shape.Type == MsoShapeType.msoPlaceholder)
								{
									if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
									{
										if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
										{
											shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
											shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
										}
										else
										{
											if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
											{
												if (shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
												{
													shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
												}
												shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
											}
											else
											{
												if (shape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
												{
													shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
													shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
												}
											}
										}
									}
								}
								else
								{
									if (shape.HasTable == MsoTriState.msoTrue)
									{
										int rows = shape.Table.Rows.Count;
										int columns = shape.Table.Columns.Count;
										for (int m = 1; m <= rows; m++)
										{
											for (int n = 1; n <= columns; n++)
											{
												if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
												{
													shape.Table.Rows[m].Cells[n].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
													shape.Table.Rows[m].Cells[n].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
												}
												else
												{
													if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
													{
														if (shape.Table.Rows[m].Cells[n].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin == MsoTriState.msoTrue)
														{
															shape.Table.Rows[m].Cells[n].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
														}
														shape.Table.Rows[m].Cells[n].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
													}
													else
													{
														if (shape.Table.Rows[m].Cells[n].Shape.TextFrame2.TextRange.get_Lines(-1, -1).Count == 1)
														{
															shape.Table.Rows[m].Cells[n].Shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
															shape.Table.Rows[m].Cells[n].Shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 1f;
														}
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
						// Any other selection type, such as selected text, only shows a message
						// asking for slides or shapes with text.
						MessageBox.Show("请选中幻灯片或包含文字的形状");
					}
				}
			}
		}
		/// <summary>
		/// Sets the text of the selected shapes. Ctrl puts the text in front of the existing text,
		/// Shift adds it at the end, and with neither key it replaces the text. An error stops
		/// the rest and shows a message.
		/// </summary>
		private void ModifyWord(string text)
		{
			try
			{
				Selection selection = this.app.ActiveWindow.Selection;
				if (selection.Type == PpSelectionType.ppSelectionShapes)
				{
					// This reads ShapeRange and not ChildShapeRange, so a selected group is always
					// handled as a whole, one level of members deep.
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in selection.ShapeRange)
					{
						if (shape.Type == MsoShapeType.msoGroup)
						{
							foreach (Microsoft.Office.Interop.PowerPoint.Shape gshape in shape.GroupItems)
							{
								// A group member needs a text frame that already holds text, while
								// an ungrouped shape only needs a text frame, so an empty
								// ungrouped box gets the text too.
								if (gshape.HasTextFrame == MsoTriState.msoTrue && gshape.TextFrame2.HasText == MsoTriState.msoTrue)
								{
									// Ctrl is tested before Shift, so holding both keys prepends.
									if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
									{
										gshape.TextFrame2.TextRange.Text = text + gshape.TextFrame2.TextRange.Text;
									}
									else
									{
										if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
										{
											gshape.TextFrame2.TextRange.Text += text;
										}
										else
										{
											gshape.TextFrame2.TextRange.Text = text;
										}
									}
								}
							}
						}
						else
						{
							if (shape.HasTextFrame == MsoTriState.msoTrue)
							{
								if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
								{
									shape.TextFrame2.TextRange.Text = text + shape.TextFrame2.TextRange.Text;
								}
								else
								{
									if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
									{
										shape.TextFrame2.TextRange.Text += text;
									}
									else
									{
										shape.TextFrame2.TextRange.Text = text;
									}
								}
							}
						}
					}
				}
				else
				{
					MessageBox.Show("请选中带文字的形状");
				}
			}
			catch
			{
				// The catch ends the loop at the first failing shape. Shapes changed before the
				// failure keep their new text.
				MessageBox.Show("发生错误，可能是所选对象的文字无法修改");
			}
		}
		/// <summary>
		/// Makes txt copies of each selected shape or slide. txt is parsed with int.Parse and no
		/// catch here, so a value that is not a number throws out of this method. A count of zero
		/// or less makes no copies, though a shape selection is still cleared.
		/// </summary>
		private void DuplicateEx(string txt)
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type != PpSelectionType.ppSelectionNone)
			{
				int times = int.Parse(txt);
				if (selection.Type == PpSelectionType.ppSelectionShapes)
				{
					Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
					if (selection.HasChildShapeRange)
					{
						shapeRange = selection.ChildShapeRange;
					}
					// The selected shapes are copied into a list first, because the loop below
					// clears the selection and then rebuilds it from the copies.
					List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
					foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapeRange)
					{
						list.Add(item);
					}
					selection.Unselect();
					for (int i = 0; i < list.Count; i++)
					{
						Microsoft.Office.Interop.PowerPoint.Shape shape = list[i];
						int copy = 1;
						while (copy <= times)
						{
							// Duplicate returns a range, and [1] is its single new shape. Setting
							// Left and Top to the original's values stacks each copy exactly on
							// it.
							Microsoft.Office.Interop.PowerPoint.Shape newShape = shape.Duplicate()[1];
							newShape.Left = shape.Left;
							newShape.Top = shape.Top;
							// Select with msoFalse adds to the selection, so all copies end up
							// selected together and the originals do not.
							newShape.Select(MsoTriState.msoFalse);
							copy++;
						}
					}
				}
				// After the shape branch the selection is still shapes, so this branch does not
				// also run. Example: 2 selected slides with txt "3" give 6 new slides.
				if (selection.Type == PpSelectionType.ppSelectionSlides)
				{
					SlideRange slideRange = selection.SlideRange;
					// The count is read once, before any slide is duplicated. Each pass of the outer
					// loop then duplicates that fixed set of slides.
					int count = slideRange.Count;
					for (int j = 1; j <= times; j++)
					{
						for (int k = 1; k <= count; k++)
						{
							slideRange[k].Duplicate();
						}
					}
				}
			}
			else
			{
				MessageBox.Show("请选择一个元素");
			}
		}
		/// <summary>
		/// Names shp txt. If shp is a group, each member is named after it with a dash and its
		/// 1-based position, and the method recurses into members that are groups. Example: a group
		/// named "box" with two members gives box, box-1 and box-2. If member 2 is a group, its own
		/// members become box-2-1, box-2-2 and so on.
		/// </summary>
		private void RepeatGroup(Microsoft.Office.Interop.PowerPoint.Shape shp, string txt)
		{
			if (shp.Type == MsoShapeType.msoGroup)
			{
				shp.Name = txt;
				for (int i = 1; i <= shp.GroupItems.Count; i++)
				{
					this.RepeatGroup(shp.GroupItems[i], txt + "-" + i.ToString());
				}
			}
			else
			{
				shp.Name = txt;
			}
		}
		/// <summary>
		/// Renames the selected shapes, or every shape on the selected slides, through RepeatGroup.
		/// Text without an ASCII or full-width comma numbers the shapes. Text with a comma gives
		/// each shape the part before the first comma and ignores the rest. Other selection types
		/// do nothing.
		/// </summary>
		private void ModifyName(string txt)
		{
			try
			{
				Selection selection = this.app.ActiveWindow.Selection;
				// Split always returns at least one element, even for empty text, so array[0]
				// exists.
				string[] array = txt.Trim().Split(Convert.ToChar("，"), Convert.ToChar(","));
				if (array.Count<string>() < 2)
				{
					if (selection.Type == PpSelectionType.ppSelectionShapes)
					{
						Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
						if (selection.HasChildShapeRange)
						{
							shapeRange = selection.ChildShapeRange;
						}
						// Names are built from txt itself and not from the trimmed part, so spaces
						// around the text stay in the name.
						if (array[0].Trim() != "")
						{
							// A single shape takes the name unchanged. Several shapes take it with
							// a 1-based suffix, so "box" over three shapes gives box1, box2 and
							// box3.
							if (shapeRange.Count == 1)
							{
								this.RepeatGroup(shapeRange[1], txt);
							}
							else
							{
								for (int i = 1; i <= shapeRange.Count; i++)
								{
									this.RepeatGroup(shapeRange[i], txt + i.ToString());
								}
							}
						}
						else
						{
							// A blank name numbers the shapes plainly as 1, 2, 3.
							for (int j = 1; j <= shapeRange.Count; j++)
							{
								this.RepeatGroup(shapeRange[j], j.ToString());
							}
						}
					}
					else
					{
						if (selection.Type == PpSelectionType.ppSelectionSlides)
						{
							// On slides the numbering restarts at 1 on each slide and covers all
							// of that slide's shapes.
							foreach (Slide slide in selection.SlideRange)
							{
								if (array[0].Trim() != "")
								{
									if (slide.Shapes.Count == 1)
									{
										this.RepeatGroup(slide.Shapes[1], txt);
									}
									else
									{
										for (int k = 1; k <= slide.Shapes.Count; k++)
										{
											this.RepeatGroup(slide.Shapes[k], txt + k.ToString());
										}
									}
								}
								else
								{
									for (int l = 1; l <= slide.Shapes.Count; l++)
									{
										this.RepeatGroup(slide.Shapes[l], l.ToString());
									}
								}
							}
						}
					}
				}
				else
				{
					if (selection.Type == PpSelectionType.ppSelectionShapes)
					{
						Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
						if (selection.HasChildShapeRange)
						{
							shapeRange = selection.ChildShapeRange;
						}
						// Every shape gets the same name. With "box,x", each selected shape is
						// named box and its group members box-1, box-2 and so on.
						if (array[0].Trim() != "")
						{
							for (int m = 1; m <= shapeRange.Count; m++)
							{
								this.RepeatGroup(shapeRange[m], array[0]);
							}
						}
						else
						{
							MessageBox.Show("名称不能为空");
						}
					}
					else
					{
						if (selection.Type == PpSelectionType.ppSelectionSlides)
						{
							if (array[0].Trim() != "")
							{
								foreach (Slide slide in selection.SlideRange)
								{
									for (int n = 1; n <= slide.Shapes.Count; n++)
									{
										this.RepeatGroup(slide.Shapes[n], array[0]);
									}
								}
								// The return keeps the empty-name message below from showing after
								// a successful rename.
								return;
							}
							MessageBox.Show("名称不能为空");
						}
					}
				}
			}
			catch
			{
				// Shapes renamed before a failure keep their new names.
				MessageBox.Show("发生错误，可能是所选对象的名称无法修改");
			}
		}
		/// <summary>
		/// Writes an arithmetic sequence into the selected shapes, one value per shape in
		/// ShapeRange order. The text is split on spaces and on ASCII and full-width commas. Two
		/// parts are start and step, three parts add a prefix before them, and four parts also add
		/// a suffix after them. Any other count writes nothing. A selection that is not shapes does
		/// nothing and shows no message.
		/// </summary>
		private void ModifyNum(string txt)
		{
			try
			{
				Selection selection = this.app.ActiveWindow.Selection;
				if (selection.Type == PpSelectionType.ppSelectionShapes)
				{
					Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = selection.ShapeRange;
					if (selection.HasChildShapeRange)
					{
						shapeRange = selection.ChildShapeRange;
					}
					// Every separator splits, so "1, 2" becomes "1", "" and "2". Those three parts
					// are read as prefix "1" and an empty start, which throws into the catch.
					string[] array = txt.Trim().Split(new char[]
					{
					Convert.ToChar(" "),
					Convert.ToChar("，"),
					Convert.ToChar(",")
					});
					if (array.Count<string>() == 2)
					{
						// Convert.ToSingle parses with the current culture. A bad number throws
						// into the catch, so nothing is written and a message is shown.
						float start = Convert.ToSingle(array[0]);
						float step = Convert.ToSingle(array[1]);
						int count = shapeRange.Count;
						for (int i = 1; i <= count; i++)
						{
							// Shape i gets start + step * (i - 1). A shape without a text frame
							// throws here and stops the rest of the sequence with a message.
							shapeRange[i].TextFrame2.TextRange[-1, -1].Text = Convert.ToString(start + step * (float)(i - 1));
						}
					}
					else
					{
						if (array.Count<string>() == 3)
						{
							float start = Convert.ToSingle(array[1]);
							float step = Convert.ToSingle(array[2]);
							int count = shapeRange.Count;
							for (int j = 1; j <= count; j++)
							{
								// Example: "No.,1,2" over three shapes gives No.1, No.3 and No.5.
								shapeRange[j].TextFrame2.TextRange[-1, -1].Text = array[0] + Convert.ToString(start + step * (float)(j - 1));
							}
						}
						else
						{
							if (array.Count<string>() == 4)
							{
								float start = Convert.ToSingle(array[1]);
								float step = Convert.ToSingle(array[2]);
								int count = shapeRange.Count;
								for (int k = 1; k <= count; k++)
								{
									// Example: "A,0,0.5,B" over three shapes gives A0B, A0.5B and
									// A1B, printed with the current culture's decimal separator.
									shapeRange[k].TextFrame2.TextRange[-1, -1].Text = array[0] + Convert.ToString(start + step * (float)(k - 1)) + array[3];
								}
							}
						}
					}
				}
			}
			catch
			{
				MessageBox.Show("发生错误，可能是数值有误或所选对象不含文字");
			}
		}
		/// <summary>
		/// Replaces pic with n1 rows by n2 columns of cropped copies, each showing one tile of the
		/// image. hp and vp are the gaps added between columns and between rows. Mode 1 scales the
		/// whole set of tiles back into the original bounds. Rotation is cleared while tiling and
		/// then applied to the grouped tiles, so they turn together around the centre of the set.
		/// </summary>
		private void PicSplit(Microsoft.Office.Interop.PowerPoint.Shape pic, int n1, int n2, float hp, float vp, int mode)
		{
			float rotation = 0f;
			if (pic.Rotation != 0f)
			{
				rotation = pic.Rotation;
				pic.Rotation = 0f;
			}
			// Example: a 300 by 200 picture cut into 2 rows and 3 columns gives 100 by 100 tiles,
			// with offsetX 100 and offsetY 50.
			float tileWidth = pic.Width / (float)n2;
			float tileHeight = pic.Height / (float)n1;
			float offsetX = (pic.Width - tileWidth) / 2f;
			float offsetY = (pic.Height - tileHeight) / 2f;
			Selection selection = this.app.ActiveWindow.Selection;
			// Clearing the selection first means that the selection built with Select(msoFalse)
			// holds only the new tiles, and Group below works on that selection.
			selection.Unselect();
			for (int i = 0; i < n1; i++)
			{
				for (int j = 0; j < n2; j++)
				{
					Microsoft.Office.Interop.PowerPoint.Shape shape = pic.Duplicate()[1];
					shape.PictureFormat.Crop.ShapeWidth = tileWidth;
					shape.PictureFormat.Crop.ShapeHeight = tileHeight;
					// Left and Top advance by one tile plus the gap. With hp 10 and 100-wide
					// tiles, the three columns start 0, 110 and 220 from pic.Left.
					shape.Left = pic.Left + (tileWidth + hp) * (float)j;
					shape.Top = pic.Top + (tileHeight + vp) * (float)i;
					// The picture offset is measured from the tile's centre. For j = 0 the image
					// sits 100 to the right and shows its left third. Each further column moves it
					// one tile width left, to 0 and then -100.
					shape.PictureFormat.Crop.PictureOffsetX = offsetX - tileWidth * (float)j;
					shape.PictureFormat.Crop.PictureOffsetY = offsetY - tileHeight * (float)i;
					shape.Select(MsoTriState.msoFalse);
				}
			}
			// Grouping is needed only to rotate or rescale the tiles as one piece. The group is
			// undone right after, so the tiles stay separate shapes.
			if (mode == 1 || rotation != 0f)
			{
				Microsoft.Office.Interop.PowerPoint.Shape group = selection.ShapeRange.Group();
				if (rotation != 0f)
				{
					group.Rotation = rotation;
				}
				if (mode == 1)
				{
					// Mode 1 fits the group, gaps included, to the picture's frame, so the tiles
					// shrink to make room for the gaps.
					group.Width = pic.Width;
					group.Height = pic.Height;
					group.Left = pic.Left;
					group.Top = pic.Top;
				}
				group.Ungroup();
			}
			// The original is deleted last because every tile reads its position and size, and so
			// does mode 1.
			pic.Delete();
		}
		/// <summary>
		/// Enter in the text box runs the operation chosen in comboBoxPlus2 on the box's text. For
		/// the picture split the text is rows, columns, horizontal gap, vertical gap and mode,
		/// and each selected picture is split.
		/// </summary>
		private void TextBoxPlus2_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Ctrl+Enter arrives as a line feed (10), so ModifyWord's Ctrl is reached as well.
			if (e.KeyChar != Convert.ToChar(13) && e.KeyChar != Convert.ToChar(10))
			{
				return;
			}
			// Marking the key as handled stops the Enter character from being passed on to the
			// text box.
			e.Handled = true;
			string text = this.textBoxPlus2.Text;
			// An index outside 0 to 4, including -1 when nothing is chosen, does nothing.
			switch (this.comboBoxPlus2.SelectedIndex)
			{
				case 0: this.ModifyWord(text); break;
				case 1: this.ModifyName(text); break;
				case 2: this.ModifyNum(text); break;
				case 3: this.DuplicateEx(text); break;
				case 4:
					// The text is split on ASCII or full-width commas, and values after the fifth
					// are ignored. int.Parse and float.Parse use the current culture.
					string[] array = text.Split(Convert.ToChar(","), Convert.ToChar("，"));
					int rows, columns, mode;
					float gapX, gapY;
					try
					{
						rows = int.Parse(array[0]); columns = int.Parse(array[1]); gapX = float.Parse(array[2]); gapY = float.Parse(array[3]); mode = int.Parse(array[4]);
					}
					catch
					{
						// Too few values or one that is no number: nothing is split.
						MessageBox.Show("发生错误，可能是数值有误");
						break;
					}
					Selection selection = this.app.ActiveWindow.Selection;
					if (selection.Type == PpSelectionType.ppSelectionShapes)
					{
						// Pictures are picked out and copied into a list first, because PicSplit
						// clears and rebuilds the selection and deletes each picture. Other
						// selected shapes are left alone.
						foreach (Microsoft.Office.Interop.PowerPoint.Shape pic in selection.ShapeRange.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().Where(s => s.Type == MsoShapeType.msoPicture).ToList())
						{
							this.PicSplit(pic, rows, columns, gapX, gapY, mode);
						}
					}
					break;
			}
		}
	}
}
