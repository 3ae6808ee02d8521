/*
 * Runs a docked PowerPoint task pane whose seven label-and-panel sections fold open or shut, and
 * whose buttons act on the current slide selection. Fold state, dock side, pane size and a few
 * typed values live in Properties.Settings. PlusPane_Load reads them back, ShowPanel turns them
 * into Visible flags and Tag marks, and PpResize then positions every section from those flags.
 * The dock menu handlers save the side, move the task pane, lay out again and resize it to fit.
 * RoundedRectangle and FormatUnite work in two steps: a Ctrl-click stores a reference shape in a
 * field, and each later plain click applies that shape's corner adjustment or formatting to the
 * selection.
 */
namespace OneKeyToolsPlus
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Corner size in points carried from prshp to the targets: Adjustments[1] times the
        /// shorter side of prshp, recomputed on every plain click of RoundedRectangle. For example,
        /// a 200 by 100 reference with adjustment 0.2 gives 20, and a 80 by 40 target then gets 20
        /// / 40 = 0.5, so both show the same absolute rounding.
        /// </summary>
        private float adjshpratio;
        /// <summary>
        /// PowerPoint application object taken once when the pane is constructed; its
        /// ActiveWindow.Selection is read by each tool and its WindowSelectionChange event is
        /// hooked in PlusPane_Load.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        private ButtonLight buttonLight1;
        private ButtonLight buttonLight10;
        private ButtonLight buttonLight11;
        private ButtonLight buttonLight12;
        private ButtonLight buttonLight13;
        private ButtonLight buttonLight14;
        private ButtonLight buttonLight15;
        private ButtonLight buttonLight16;
        private ButtonLight buttonLight17;
        private ButtonLight buttonLight18;
        private ButtonLight buttonLight19;
        private ButtonLight buttonLight2;
        private ButtonLight buttonLight20;
        private ButtonLight buttonLight21;
        private ButtonLight buttonLight22;
        private ButtonLight buttonLight23;
        private ButtonLight buttonLight24;
        private ButtonLight buttonLight3;
        private ButtonLight buttonLight4;
        private ButtonLight buttonLight5;
        private ButtonLight buttonLight6;
        private ButtonLight buttonLight7;
        private ButtonLight buttonLight8;
        private ButtonLight buttonLight9;
        private ColorPlus cp = new ColorPlus();
        private Microsoft.Office.Interop.PowerPoint.ShapeRange copyshps;
        private IContainer components;
        /// <summary>
        /// Applies the colour scheme for a mode code to this control; it is called with the saved
        /// DarkMode after load and after every fold-all or unfold-all.
        /// </summary>
        private DarkModeChange dm = new DarkModeChange();
        /// <summary>
        /// Reference shape for FormatUnite, set by a Ctrl-click and null until then; its format is
        /// picked up afresh on each plain click.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Shape fmtshp;
        /// <summary>
        /// Saved custom font pair, western name first and east Asian name second, filled on load
        /// only when a western name was stored.
        /// </summary>
        private List<string> fntname = new List<string>();
        private List<Microsoft.Office.Interop.PowerPoint.Shape> copyShps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
        /// <summary>
        /// Gate for the selection handler: a PowerPoint selection change calls RefreshShp only
        /// while this is true.
        /// </summary>
        private bool isCan;
        private float nextCopyPos;
        private List<Microsoft.Office.Interop.PowerPoint.Shape> oshps = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
        private List<Shapex> sortedShps = new List<Shapex>();
        private List<int> ocol = new List<int>();
        private List<float> otr = new List<float>();
        private List<int> groupStarts = new List<int>();
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private float mid;
        private int mode;
        private int rgb;
        private int h;
        private int hsl;
        private int l;
        private float arcRadius;
        private float arcStartX;
        private float arcStartY;
        /// <summary>
        /// Reference shape for RoundedRectangle, stored by a Ctrl-click only when it is a rounded
        /// rectangle, parallelogram, frame or donut; while null a plain click just shows a message.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Shape prshp;
        public int ppwidth;
        private readonly PlusSmart ps = new PlusSmart();
        private int s;
        private ContextMenuStripPlus showcontextMenuStripPlus;
        private Microsoft.Office.Interop.PowerPoint.ShapeRange sizeshps;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Tag value put on a section label while its panel is folded; an unfolded section's label
        /// gets an empty Tag instead. AllVisible and AllNoVisible set these tags before re-running
        /// dm.DarkTheme.
        /// </summary>
        private readonly string titlemark = "title";
        /// <summary>
        /// Colour taken by a Ctrl-click of ThemeColor and used by later clicks. Values of zero or
        /// more are written straight to ForeColor.RGB, where Office packs red into the low byte
        /// (pure red is 255, pure blue is 16711680). Negative values go to SetThemeColor or
        /// SetStopThemeColor instead.
        /// </summary>
        private int tColor = -11;
        private ToolTip toolTip1;
        private ContextMenuStripPlus themecolorMenuStrip;
        private ToolStripMenuItem bg1ToolStripMenuItem;
        private ToolStripMenuItem txt1ToolStripMenuItem;
        private ToolStripMenuItem bg2ToolStripMenuItem;
        private ToolStripMenuItem txt2ToolStripMenuItem;
        private ToolStripMenuItem accent1ToolStripMenuItem;
        private ToolStripMenuItem accent2ToolStripMenuItem;
        private ToolStripMenuItem accent3ToolStripMenuItem;
        private ToolStripMenuItem accent4ToolStripMenuItem;
        private ToolStripMenuItem accent5ToolStripMenuItem;
        private ToolStripMenuItem accent6ToolStripMenuItem;
        private ToolStripMenuItem saveColorToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ContextMenuStripPlus alignExcontextMenuStripPlus;
        private ToolStripMenuItem hdistributeToolStripMenuItem;
        private ToolStripMenuItem vdistributeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem middleAlignToolStripMenuItem;
        private ToolStripMenuItem bottomAlignToolStripMenuItem;
        private ToolStripMenuItem centerMiddletoolStripMenuItem;
        private ToolStripMenuItem leftAlignToolStripMenuItem;
        private ToolStripMenuItem centerAlignToolStripMenuItem;
        private ToolStripMenuItem rightAlignToolStripMenuItem;
        private ToolStripMenuItem topAlignToolStripMenuItem;
        private ContextMenuStripPlus aligncontextMenuStripPlus;
        private ToolStripMenuItem hfollowtoolStripMenuItem;
        private ToolStripMenuItem vfollowtoolStripMenuItem;
        private ToolStripMenuItem moveToRight;
        private ToolStripMenuItem moveToBottom;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem moveToTop;
        private ToolStripMenuItem moveToLeft;
        private ToolStripMenuItem AllFold;
        private ToolStripMenuItem AllUnfold;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private TextBoxPlus textBoxPlus1;
        private TextBoxPlus textBoxPlus2;
        private TextBoxPlus textBoxPlus3;
        private TextBoxPlus textBoxPlus4;
        private ComboBoxPlus comboBoxPlus2;
        private ComboBoxPlus comboBoxPlus1;
        private TrackBarPlus trackBarPlus1;
        private ContextMenuStripPlus themeFontMenuStrip;
        private ToolStripMenuItem eastFonttitle;
        private ToolStripMenuItem eastFont;
        private ToolStripMenuItem westFonttitle;
        private ToolStripMenuItem westFont;
        private ToolStripMenuItem customerFont;

        public PlusPane()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Brings the pane up as it was left: the folded sections laid out for the dock side, the
        /// theme read from the background Office gives the pane's container, the dock menu's check
        /// mark and the saved values. Selection changes reach App_WindowSelectionChange from here on.
        /// </summary>
        void PlusPane_Load(object sender, EventArgs e)
        {
            // ShowPanel has to run before PpResize, because the layout skips the space of any
            // panel whose Visible flag is false.
            this.ShowPanel();
            this.PpResize();
            // DarkMode stores the mode code read from the current BackColor, so the DarkTheme call
            // below applies that code rather than an older saved one.
            this.DarkMode();
            this.dm.DarkTheme(this, Properties.Settings.Default.DarkMode);
            // Dock side codes: 0 left, 1 right, 2 top, 3 bottom, the same values the Move2
            // handlers save; exactly one menu item ends up checked for 0 to 3 and none for any
            // other value.
            int p = Properties.Settings.Default.PPanelLocation;
            this.moveToLeft.Checked = p == 0;
            this.moveToRight.Checked = p == 1;
            this.moveToTop.Checked = p == 2;
            this.moveToBottom.Checked = p == 3;
            // Saved spacing and guide count are shown as text, so the boxes start with the values
            // last saved.
            this.textBoxPlus1.Text = Properties.Settings.Default.ppSpacing.ToString();
            this.textBoxPlus4.Text = Properties.Settings.Default.guidesNum.ToString();
            this.tColor = Properties.Settings.Default.ppCustomerColor;
            // GetThemeFont saves a pair or two empty strings, so a name means a whole pair.
            if (Properties.Settings.Default.ppCustomerFont != "")
            {
                this.fntname.Add(Properties.Settings.Default.ppCustomerFont);
                this.fntname.Add(Properties.Settings.Default.ppCustomerFontEast);
            }
            // The handler is attached last, after the saved state is in place.
            this.app.WindowSelectionChange += new EApplication_WindowSelectionChangeEventHandler(this.App_WindowSelectionChange);
        }

        /// <summary>
        /// Resizes the pane to fit the vertical layout, only when the current width differs from
        /// the saved ppWidth. The new width is the right edge of panel1 plus the width of
        /// buttonLight7 plus a 7 px margin; it is then copied to the task pane if one exists and
        /// saved. Callers run PpResize first so that panel1.Right reflects the new layout.
        /// </summary>
        void ChangePpWidth()
        {
            if (this.Width != Properties.Settings.Default.ppWidth)
            {
                this.Width = panel1.Right + buttonLight7.Width + 7;
                // The task pane may not exist yet, so its width is only set when it does; the
                // saved value is written either way.
                if (Globals.Ribbons.Ribbon1.PPane != null)
                {
                    Globals.Ribbons.Ribbon1.PPane.Width = this.Width;
                }
                Properties.Settings.Default.ppWidth = this.Width;
                Properties.Settings.Default.Save();
            }
        }
        
        /// <summary>
        /// Height counterpart of ChangePpWidth for top or bottom docking: when the height differs
        /// from the saved ppHeight, it becomes panel6's height plus label6's height plus 18 px, is
        /// copied to the task pane if present, and is saved.
        /// </summary>
        void ChangePpHeight()
        {
            if (this.Height != Properties.Settings.Default.ppHeight)
            {
                this.Height = panel6.Height + label6.Height+18 ;
                if (Globals.Ribbons.Ribbon1.PPane != null)
                {
                    Globals.Ribbons.Ribbon1.PPane.Height = this.Height;
                }
                Properties.Settings.Default.ppHeight = this.Height;
                Properties.Settings.Default.Save();
            }
        }
        
        /// <summary>
        /// Turns the pane's current background colour into a saved mode code: dark grey 38,38,38
        /// gives 2, mid grey 102,102,102 gives 1, light grey 230,230,230 gives 0 and white gives 3.
        /// Any other colour leaves the stored code as it was, though the settings are still saved.
        /// </summary>
        void DarkMode()
        {
            if (this.BackColor == Color.FromArgb(0x26, 0x26, 0x26))
            {
                Properties.Settings.Default.DarkMode = 2;
            }
            else if (this.BackColor == Color.FromArgb(0x66, 0x66, 0x66))
            {
                Properties.Settings.Default.DarkMode = 1;
            }
            else if (this.BackColor == Color.FromArgb(230, 230, 230))
            {
                Properties.Settings.Default.DarkMode = 0;
            }
            else if (this.BackColor == Color.White)
            {
                Properties.Settings.Default.DarkMode = 3;
            }
            Properties.Settings.Default.Save();
        }
       
        /// <summary>
        /// The Sel argument is not read; the handler only checks isCan and then calls RefreshShp.
        /// </summary>
        void App_WindowSelectionChange(Microsoft.Office.Interop.PowerPoint.Selection  Sel)
        {
            if (this.isCan)
            {
                RefreshShp();
              
                
            }
            
        }
        
        /// <summary>
        /// Copies the seven saved ppTitle flags onto the panels' Visible property and sets the
        /// matching label Tag to titlemark for a folded panel or to an empty string for a shown
        /// one. It does not lay out, so PpResize must follow.
        /// </summary>
        void ShowPanel()
        {        
            if (Properties.Settings.Default.ppTitle1)
            {
                this.panel1.Visible = true;
                this.label1.Tag = "";
            }
            else
            {
                this.panel1.Visible = false;
                this.label1.Tag = this.titlemark;
            }
            if (Properties.Settings.Default.ppTitle2)
            {
                this.panel2.Visible = true;
                this.label2.Tag = "";
            }
            else
            {
                this.panel2.Visible = false;
                this.label2.Tag = this.titlemark;
            }
            if (Properties.Settings.Default.ppTitle3)
            {
                this.panel3.Visible = true;
                this.label3.Tag = "";
            }
            else
            {
                this.panel3.Visible = false;
                this.label3.Tag = this.titlemark;
            }
            if (Properties.Settings.Default.ppTitle4)
            {
                this.panel4.Visible = true;
                this.label4.Tag = "";
            }
            else
            {
                this.panel4.Visible = false;
                this.label4.Tag = this.titlemark;
            }
            if (Properties.Settings.Default.ppTitle5)
            {
                this.panel5.Visible = true;
                this.label5.Tag = "";
            }
            else
            {
                this.panel5.Visible = false;
                this.label5.Tag = this.titlemark;
            }
            if (Properties.Settings.Default.ppTitle6)
            {
                this.panel6.Visible = true;
                this.label6.Tag = "";
            }
            else
            {
                this.panel6.Visible = false;
                this.label6.Tag = this.titlemark;
            }
            if (Properties.Settings.Default.ppTitle7)
            {
                this.panel7.Visible = true;
                this.label7.Tag = "";
            }
            else
            {
                this.panel7.Visible = false;
                this.label7.Tag = this.titlemark;
            }           
        }

        /// <summary>
        /// Positions the sections for the saved dock side. Left or right docking (0 or 1) stacks
        /// them top to bottom in the fixed order 4, 1, 3, 6, 5, 2, 7 at x = 10. Top or bottom
        /// docking (2 or 3) puts the labels in three columns and all panels in one row to their
        /// right. For any other code nothing moves.
        /// </summary>
        void PpResize()
        {
            int p = Properties.Settings.Default.PPanelLocation;
            if (p == 0 || p == 1)
            {
                int left = 10;
                this.label4.Left = left;
                this.panel4.Left = left;
                this.label1.Left = left;
                this.panel1.Left = left;
                this.label3.Left = left;
                this.panel3.Left = left;
                this.label6.Left = left;
                this.panel6.Left = left;
                this.label5.Left = left;
                this.panel5.Left = left;
                this.label2.Left = left;
                this.panel2.Left =left;
                this.label7.Left = left;
                this.panel7.Left = left;

                this.label4.Top = 10;
                // Each panel sits 2 px below its label. The next label starts 5 px below a visible
                // panel, or 2 px below the previous label when that panel is folded, so folded
                // sections take no room.
                int top = this.label4.Bottom + 2;
                this.panel4.Top = top;
               
                if (this.panel4.Visible)
                {
                    // For example, with panel4 visible and its Bottom at 120, label1.Top becomes
                    // 125; with panel4 folded, label1 starts 2 px below label4.
                    top = this.panel4.Bottom + 5;
                }
                this.label1.Top = top;
                top = this.label1.Bottom + 2;
                this.panel1.Top = top;
                if (this.panel1.Visible)
                {
                    top = this.panel1.Bottom + 5;
                }
                this.label3.Top = top;
                top = this.label3.Bottom + 2;
                this.panel3.Top = top;
                if (this.panel3.Visible)
                {
                    top = this.panel3.Bottom + 5;
                }
                this.label6.Top = top;
                top = this.label6.Bottom + 2;
                this.panel6.Top = top;
                if (this.panel6.Visible)
                {
                    top = this.panel6.Bottom + 5;
                }
                this.label5.Top = top;
                top = this.label5.Bottom + 2;
                this.panel5.Top = top;
                if (this.panel5.Visible)
                {
                    top = this.panel5.Bottom + 5;
                }
                this.label2.Top = top;
                top = this.label2.Bottom + 2;
                this.panel2.Top = top;
                if (this.panel2.Visible)
                {
                    top = this.panel2.Bottom + 5;
                }
                this.label7.Top = top;
                top = this.label7.Bottom + 2;
                this.panel7.Top = top;
                if (this.panel7.Visible)
                {
                    top = this.panel7.Bottom + 5;
                }
            }
            else if ((p == 2) || (p == 3))
            {
                // Labels 4, 1 and 3 stack in the first column at x = 10, labels 6, 5 and 2 stack
                // in a second column 15 px right of label3, and label7 sits alone in a third
                // column.
                int top = 0;
                this.label4.Top = top;
                this.label1.Top = this.label4.Bottom;
                this.label3.Top = this.label1.Bottom;
                this.label6.Top = top;
                this.label5.Top = this.label6.Bottom;
                this.label2.Top = this.label5.Bottom;
                this.label7.Top = top;

                this.label4.Left = 10;
                this.label1.Left = 10;
                this.label3.Left = 10;
                this.label6.Left = this.label3.Right + 15;
                this.label5.Left = this.label3.Right + 15;
                this.label2.Left = this.label3.Right + 15;
                this.label7.Left = this.label6.Right + 15;
                this.panel4.Top= top;
                this.panel1.Top = top;
                this.panel3.Top = top;
                this.panel6.Top = top;
                this.panel5.Top = top;
                this.panel2.Top = top;
                this.panel7.Top = top;
                // Panels start 15 px right of label7 and run left to right in the same section
                // order. A visible panel moves the next one by its width plus 15 px, while a
                // folded one keeps its left edge equal to the next panel's.
                int left = this.label7.Right + 15;
                this.panel4.Left = left;
                if (this.panel4.Visible)
                {
                    left = this.panel4.Right + 15;
                }
                this.panel1.Left = left;
                if (this.panel1.Visible)
                {
                    left = this.panel1.Right + 15;
                }
                this.panel3.Left = left;
                if (this.panel3.Visible)
                {
                    left = this.panel3.Right + 15;
                }
                this.panel6.Left = left;
                if (this.panel6.Visible)
                {
                    left = this.panel6.Right + 15;
                }
                this.panel5.Left = left;
                if (this.panel5.Visible)
                {
                    left = this.panel5.Right + 15;
                }
                this.panel2.Left = left;
                if (this.panel2.Visible)
                {
                    left = this.panel2.Right + 15;
                }
                this.panel7.Left = left;
                if (this.panel7.Visible)
                {
                    left = this.panel7.Right + 15;
                }
            }

        }
        
        /// <summary>
        /// Click handler for the section labels: toggles the matching panel, flips the label Tag,
        /// stores the new Visible flag in the matching ppTitle setting, saves and lays out again.
        /// The sender is matched by Text, not by reference, so when two labels have the same text
        /// the first one in the chain is toggled.
        /// </summary>
        void PpVisible(object sender, EventArgs e)
        {
            Label la = (Label)sender;
            if (la.Text == this.label1.Text)
            {
                if (this.panel1.Visible)
                {
                    this.panel1.Visible = false;
                    this.label1.Tag = this.titlemark;
                }
                else
                {
                    this.panel1.Visible = true;
                    this.label1.Tag = "";
                }
                Properties.Settings.Default.ppTitle1 = this.panel1.Visible;
            }
            else if (la.Text == this.label2.Text)
            {
                if (this.panel2.Visible)
                {
                    this.panel2.Visible = false;
                    this.label2.Tag = this.titlemark;
                }
                else
                {
                    this.panel2.Visible = true;
                    this.label2.Tag = "";
                }
                Properties.Settings.Default.ppTitle2 = this.panel2.Visible;
            }
            else if (la.Text == this.label3.Text)
            {
                if (this.panel3.Visible)
                {
                    this.panel3.Visible = false;
                    this.label3.Tag = this.titlemark;
                }
                else
                {
                    this.panel3.Visible = true;
                    this.label3.Tag = "";
                }
                Properties.Settings.Default.ppTitle3 = this.panel3.Visible;
            }
            else if (la.Text == this.label4.Text)
            {
                if (this.panel4.Visible)
                {
                    this.panel4.Visible = false;
                    this.label4.Tag = this.titlemark;
                }
                else
                {
                    this.panel4.Visible = true;
                    this.label4.Tag = "";
                }
                Properties.Settings.Default.ppTitle4 = this.panel4.Visible;
            }
            else if (la.Text == this.label5.Text)
            {
                if (this.panel5.Visible)
                {
                    this.panel5.Visible = false;
                    this.label5.Tag = this.titlemark;
                }
                else
                {
                    this.panel5.Visible = true;
                    this.label5.Tag = "";
                }
                Properties.Settings.Default.ppTitle5 = this.panel5.Visible;
            }
            else if (la.Text == this.label6.Text)
            {
                if (this.panel6.Visible)
                {
                    this.panel6.Visible = false;
                    this.label6.Tag = this.titlemark;
                }
                else
                {
                    this.panel6.Visible = true;
                    this.label6.Tag = "";
                }
                Properties.Settings.Default.ppTitle6 = this.panel6.Visible;
            }
            else if (la.Text == this.label7.Text)
            {
                if (this.panel7.Visible)
                {
                    this.panel7.Visible = false;
                    this.label7.Tag = this.titlemark;
                }
                else
                {
                    this.panel7.Visible = true; 
                    this.label7.Tag = "";
                }
                Properties.Settings.Default.ppTitle7 = this.panel7.Visible;
            }
            Properties.Settings.Default.Save();
            PpResize();
        }
        
        /// <summary>
        /// Unfolds every section, clears all label tags, lays out again and re-applies the theme.
        /// The ppTitle settings are not written, so the next load restores the fold state that was
        /// saved.
        /// </summary>
        void AllVisible(object sender, EventArgs e)
        {
            this.panel1.Visible = true;
            this.panel2.Visible = true;
            this.panel3.Visible = true;
            this.panel4.Visible = true;
            this.panel5.Visible = true;
            this.panel6.Visible = true;
            this.panel7.Visible = true;
            this.label1.Tag = "";
            this.label2.Tag = "";
            this.label3.Tag = "";
            this.label4.Tag = "";
            this.label5.Tag = "";
            this.label6.Tag = "";
            this.label7.Tag = "";
            this.PpResize();
            this.dm.DarkTheme(this, Properties.Settings.Default.DarkMode);
        }
       
        /// <summary>
        /// Folds every section and marks every label with titlemark, then lays out and re-applies
        /// the theme; as with AllVisible, the saved fold flags stay unchanged.
        /// </summary>
        void AllNoVisible(object sender, EventArgs e)
        {
            this.panel1.Visible = false;
            this.panel2.Visible = false;
            this.panel3.Visible = false;
            this.panel4.Visible = false;
            this.panel5.Visible = false;
            this.panel6.Visible = false;
            this.panel7.Visible = false;
            this.label1.Tag = titlemark;
            this.label2.Tag = titlemark;
            this.label3.Tag = titlemark;

            this.label4.Tag = titlemark;
            this.label5.Tag = titlemark;
            this.label6.Tag = titlemark;
            this.label7.Tag = titlemark;
            this.PpResize();
            this.dm.DarkTheme(this, Properties.Settings.Default.DarkMode);
        }
       
        /// <summary>
        /// Saves code 0, checks only the left menu item and docks the task pane on the left.
        /// PpResize runs before ChangePpWidth because the width is measured from panel1's position
        /// after layout.
        /// </summary>
        void Move2Left(object sender, EventArgs e)
        {
            Properties.Settings.Default.PPanelLocation = 0;
            Properties.Settings.Default.Save();
            this.moveToLeft.Checked = true;
            this.moveToRight.Checked = false;
            this.moveToTop.Checked = false;
            this.moveToBottom.Checked = false;
            Globals.Ribbons.Ribbon1.PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionLeft;
            this.PpResize();
            this.ChangePpWidth();
        }
        
        /// <summary>
        /// Same steps as Move2Left with code 1 and the right dock.
        /// </summary>
        void Move2Right(object sender, EventArgs e)
        {
            Properties.Settings.Default.PPanelLocation = 1;
            Properties.Settings.Default.Save();
            this.moveToRight.Checked = true;
            this.moveToLeft.Checked = false;
            this.moveToTop.Checked = false;
            this.moveToBottom.Checked = false;
            Globals.Ribbons.Ribbon1.PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
            this.PpResize();
            this.ChangePpWidth();
        }
        
        /// <summary>
        /// Saves code 2 and docks the task pane at the top; after the row layout, the pane height
        /// is refit from panel6 and label6 instead of the width.
        /// </summary>
        void Move2Top(object sender, EventArgs e)
        {
            Properties.Settings.Default.PPanelLocation = 2;
            Properties.Settings.Default.Save();
            this.moveToTop.Checked = true;
            this.moveToLeft.Checked = false;
            this.moveToRight.Checked = false;
            this.moveToBottom.Checked = false;
            Globals.Ribbons.Ribbon1.PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
            this.PpResize();
            this.ChangePpHeight();
        }
        
        /// <summary>
        /// Same steps as Move2Top with code 3 and the bottom dock.
        /// </summary>
        void Move2Bottom(object sender, EventArgs e)
        {
            Properties.Settings.Default.PPanelLocation = 3;
            Properties.Settings.Default.Save();
            this.moveToBottom.Checked = true;
            this.moveToLeft.Checked = false;
            this.moveToRight.Checked = false;
            this.moveToTop.Checked = false;
            Globals.Ribbons.Ribbon1.PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionBottom;
            this.PpResize();
            this.ChangePpHeight();
        }

        /// <summary>
        /// Two-step corner copy. A Ctrl-click stores the first selected shape, or the first shape
        /// inside a group when the selection is within one, as prshp if its type is rounded
        /// rectangle, parallelogram, frame or donut, and otherwise shows a message. A plain click
        /// gives the selected shapes, or every shape on the selected slides, the same absolute
        /// first adjustment as prshp.
        /// </summary>
        void RoundedRectangle(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (sel.Type == PpSelectionType.ppSelectionShapes)
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = sel.ShapeRange;
                    // When the selection lies inside a group, the child shapes are used instead of
                    // the whole group.
                    if (sel.HasChildShapeRange)
                    {
                        shapes = sel.ChildShapeRange;
                    }
                    // Only the first shape of the selection is tested and stored; further selected
                    // shapes are ignored.
                    if ((shapes[1].AutoShapeType == MsoAutoShapeType.msoShapeRoundedRectangle) || (shapes[1].AutoShapeType == MsoAutoShapeType.msoShapeParallelogram) || (shapes[1].AutoShapeType == MsoAutoShapeType.msoShapeFrame)|| (shapes[1].AutoShapeType == MsoAutoShapeType.msoShapeDonut))
                    {
                        this.prshp = shapes[1];
                        return;
                    }
                    MessageBox.Show("需要选中圆角矩形/平行四边形/图文框/同心圆");
                    return;
                }
                MessageBox.Show("请选中一个圆角矩形/平行四边形/图文框/同心圆，按Ctrl进行读取");
            }
            else if (this.prshp == null)
            {
                MessageBox.Show("请先选中对象，按Ctrl单击本按钮进行初始化读取");
            }
            else
            {
                // Recomputed from prshp's current size on every click, so resizing or re-rounding
                // the reference changes what later clicks apply.
                this.adjshpratio = this.prshp.Adjustments[1] * Math.Min(this.prshp.Width, this.prshp.Height);
                if (sel.Type == PpSelectionType.ppSelectionShapes)
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = sel.ShapeRange;
                    if (sel.HasChildShapeRange)
                    {
                        shapes = sel.ChildShapeRange;
                    }
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                    {
                        // Inside a selected group only members already of prshp's type are
                        // adjusted; the others keep their shape and rounding.
                        if (shape.Type == MsoShapeType.msoGroup)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in shape.GroupItems)
                            {
                                if (sp.AutoShapeType == this.prshp.AutoShapeType)
                                {
                                    sp.Adjustments[1] = this.adjshpratio / Math.Min(sp.Width, sp.Height);
                                }
                            }
                        }
                        else
                        {
                            // A selected ungrouped shape of another type is first converted to
                            // prshp's type, so its first adjustment then means the same thing.
                            if (shape.AutoShapeType != this.prshp.AutoShapeType)
                            {
                                shape.AutoShapeType = this.prshp.AutoShapeType;
                            }
                            shape.Adjustments[1] = this.adjshpratio / Math.Min(shape.Width, shape.Height);
                        }
                    }
                }
                else if (sel.Type == PpSelectionType.ppSelectionSlides)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in sel.SlideRange)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                        {
                            if (shape.Type == MsoShapeType.msoGroup)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape sp in shape.GroupItems)
                                {
                                    if (sp.AutoShapeType == this.prshp.AutoShapeType)
                                    {
                                        sp.Adjustments[1] = this.adjshpratio / Math.Min(sp.Width, sp.Height);
                                    }
                                }
                            }
                            else
                            {
                                // With slides selected, ungrouped shapes are never converted: only
                                // those already of prshp's type are adjusted.
                                if (shape.AutoShapeType == this.prshp.AutoShapeType)
                                {
                                    shape.Adjustments[1] = this.adjshpratio / Math.Min(shape.Width, shape.Height);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("请选中图形或幻灯片");
                }
            }      
        }
       
        /// <summary>
        /// Two-step format copy. A Ctrl-click stores the first selected shape, or the first child
        /// shape when the selection is inside a group, as fmtshp. A plain click picks up fmtshp's
        /// format and applies it to each selected shape, or to every shape on the selected slides,
        /// including fmtshp if it lies on one of them.
        /// </summary>
        void FormatUnite(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (sel.Type == PpSelectionType.ppSelectionShapes)
                {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = sel.ShapeRange;
                    if (sel.HasChildShapeRange)
                    {
                        shapes = sel.ChildShapeRange;
                    }
                    this.fmtshp = shapes[1];
                    if (this.fmtshp == null)
                    {
                        MessageBox.Show("读取失败");
                    }
                }
                else
                {
                    MessageBox.Show("请选中一个支持格式复制的图形，按Ctrl进行读取");
                }
            }
            else if (this.fmtshp != null && sel.Type == PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shapes = sel.ChildShapeRange;
                }
                // PickUp is done once per click before the loop, so every shape receives the same
                // format, taken from fmtshp as it is at that moment.
                this.fmtshp.PickUp();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                {
                    // A shape that cannot take the format throws; the exception is dropped so the
                    // remaining shapes are still formatted.
                    try
                    {
                        shape.Apply();
                    }
                    catch
                    {
                    }
                }
            }
            else if (this.fmtshp != null && sel.Type == PpSelectionType.ppSelectionSlides)
            {
                SlideRange slides = sel.SlideRange;
                this.fmtshp.PickUp();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slides)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        try
                        {
                            shape.Apply();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                // Shown when no reference shape was stored, or when the selection is neither
                // shapes nor slides.
                MessageBox.Show("找不到初始对象，或请选中要粘贴格式的图形或其所在的幻灯片");
            }
        }
    }
}
