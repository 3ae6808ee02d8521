// Stand-in for PowerPoint's window. It opens a deck file into the stand-in Application, starts
// the add-in as the VSTO runtime would, shows the ribbon's buttons, the slides (a click selects
// one, Ctrl+click adds one to the selection or takes it out), the shapes of the current slide (a
// click adds a shape to the selection, in click order, or takes it out), and the task panes the
// add-in makes visible, docked as they say. After every change it prints the whole deck to
// standard output, in the format it reads. An error the add-in throws is shown, as PowerPoint
// shows it, and the window goes on.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using OfficeStandIn;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Font = System.Drawing.Font;

namespace PowerPointHost
{
    public class HostWindow : Form
    {
        private readonly PowerPoint.Application app;
        private readonly AddInBase addIn;
        private readonly FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40, Name = "ribbon" };
        private readonly ListBox slides = new ListBox { Dock = DockStyle.Left, Width = 140, Name = "slides" };
        private readonly ListBox shapes = new ListBox { Dock = DockStyle.Fill, Name = "shapes", Font = new Font(FontFamily.GenericMonospace, 9) };
        private readonly Dictionary<RibbonButton, Button> buttons = new Dictionary<RibbonButton, Button>();
        private readonly Dictionary<CustomTaskPane, Panel> panes = new Dictionary<CustomTaskPane, Panel>();
        private readonly List<Shape> listed = new List<Shape>();
        private readonly SlideShows shows = new SlideShows();
        private readonly Color paneBack;
        private string printed = "";
        private bool dirty = true;

        public HostWindow(PowerPoint.Application app, AddInBase addIn, Color paneBack)
        {
            this.app = app;
            this.addIn = addIn;
            this.paneBack = paneBack;
            Text = "PowerPoint";
            Size = new Size(1100, 700);
            Controls.Add(shapes);
            var unselect = new Button { Text = "取消选择", Dock = DockStyle.Top, Name = "unselect" };
            unselect.Click += (s, e) => app.ActiveWindow.Selection.Unselect();
            Controls.Add(unselect);
            var selectText = new Button { Text = "选中文字", Dock = DockStyle.Top, Name = "selectText" };
            selectText.Click += (s, e) =>
            {
                Shape shape = Selected().LastOrDefault();
                if (shape != null && shape.HasTextFrame == MsoTriState.msoTrue) shape.TextFrame2.TextRange.Select();
            };
            Controls.Add(selectText);
            Button start = shows.StartButton(app);
            start.Dock = DockStyle.Top;
            Controls.Add(start);
            Controls.Add(slides);
            Controls.Add(ribbon);
            foreach (RibbonBase r in addIn.RibbonObjects)
                foreach (RibbonTab tab in r.Tabs)
                    foreach (RibbonGroup g in tab.Groups)
                        foreach (RibbonButton b in g.Items.OfType<RibbonButton>())
                        {
                            var button = new Button { Text = b.Label, AutoSize = true, Name = b.Name };
                            button.Click += (s, e) => { b.PerformClick(); dirty = true; };
                            ribbon.Controls.Add(button);
                            buttons[b] = button;
                        }
            slides.MouseClick += (s, e) =>
            {
                int index = slides.IndexFromPoint(e.Location) + 1;
                if (index < 1) return;
                Slide slide = app.ActivePresentation.Slides[index];
                if ((ModifierKeys & Keys.Control) == 0) { slide.Select(); return; }
                var picked = SelectedSlides();
                if (!picked.Remove(slide)) picked.Add(slide);
                if (picked.Count == 0) app.ActiveWindow.Selection.Unselect();
                else app.ActivePresentation.Slides.Range(picked.Select(x => x.SlideIndex).ToArray()).Select();
            };
            shapes.Click += (s, e) =>
            {
                if (shapes.SelectedIndex < 0) return;
                Shape shape = listed[shapes.SelectedIndex];
                var selected = Selected();
                if (selected.Contains(shape))
                {
                    selected.Remove(shape);
                    app.ActiveWindow.Selection.Unselect();
                    foreach (Shape x in selected) x.Select(MsoTriState.msoFalse);
                }
                else shape.Select(MsoTriState.msoFalse);
            };
            app.WindowSelectionChange += sel => dirty = true;
            var timer = new Timer { Interval = 250 };
            timer.Tick += (s, e) => Refresh(false);
            timer.Start();
            Refresh(true);
        }

        /// <summary>The selected shapes in selection order (items picked inside a group as they are).</summary>
        private List<Shape> Selected()
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes) return new List<Shape>();
            return (sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange).Cast<Shape>().ToList();
        }

        /// <summary>The selected slides in selection order (none when shapes or text are selected).</summary>
        private List<Slide> SelectedSlides()
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionSlides) return new List<Slide>();
            return sel.SlideRange.Cast<Slide>().ToList();
        }

        private void Refresh(bool force)
        {
            shows.Refresh(this, app);
            foreach (var b in buttons)
            {
                if (b.Value.Enabled != b.Key.Enabled) b.Value.Enabled = b.Key.Enabled;
                if (b.Value.Text != b.Key.Label) b.Value.Text = b.Key.Label;
            }
            DockPanes();
            string deck = Deck.Print(app.ActivePresentation);
            if (deck != printed)
            {
                Console.WriteLine("# ---");
                Console.Write(deck);
                Console.Out.Flush();
                printed = deck;
                dirty = true;
            }
            if (!dirty && !force) return;
            dirty = false;
            var picked = SelectedSlides();
            var slideNames = app.ActivePresentation.Slides.Cast<Slide>()
                .Select(x => string.Format("{0,-4}{1} {2}", picked.Contains(x) ? "[" + (picked.IndexOf(x) + 1) + "]" : "", x.SlideIndex, x.Name)).ToArray();
            if (!slideNames.SequenceEqual(slides.Items.Cast<string>()))
            {
                slides.Items.Clear();
                slides.Items.AddRange(slideNames);
            }
            var current = (Slide)app.ActiveWindow.View.Slide;
            var selected = Selected();
            listed.Clear();
            var lines = new List<string>();
            if (current != null) AddShapes(current.Shapes, "", selected, lines);
            if (!lines.SequenceEqual(shapes.Items.Cast<string>()))
            {
                shapes.BeginUpdate();
                shapes.Items.Clear();
                shapes.Items.AddRange(lines.ToArray());
                shapes.EndUpdate();
            }
            string title = "PowerPoint - " + (current == null ? "" : current.Name);
            if (Text != title) Text = title;
        }

        private void AddShapes(PowerPoint.Shapes list, string indent, List<Shape> selected, List<string> lines)
        {
            foreach (Shape s in list)
            {
                int order = selected.IndexOf(s) + 1;
                listed.Add(s);
                lines.Add(string.Format("{0,-4}{1}{2}  {3} ({4:0.##}, {5:0.##}, {6:0.##} x {7:0.##})", order > 0 ? "[" + order + "]" : "", indent, s.Name, s.Type, s.Left, s.Top, s.Width, s.Height));
                if (s.Type == MsoShapeType.msoGroup) AddShapes(s.GroupItems, indent + "  ", selected, lines);
            }
        }

        /// <summary>Docks each visible task pane where its DockPosition says, at its Width or Height.</summary>
        private void DockPanes()
        {
            foreach (CustomTaskPane pane in addIn.CustomTaskPanes)
            {
                if (!panes.TryGetValue(pane, out Panel box))
                {
                    box = new Panel { BackColor = paneBack, Name = "pane" };
                    box.Controls.Add(pane.Control);
                    // As a VSTO task pane does, the host sizes the control to the pane when the pane
                    // changes size; a size the add-in gives the control itself stands until then.
                    box.SizeChanged += (s, e) => pane.Control.Size = box.ClientSize;
                    Controls.Add(box);
                    // Docking goes from the back: the ribbon spans the top, then the pane, and the
                    // shapes list (in front) fills what is left.
                    box.SendToBack();
                    ribbon.SendToBack();
                    shapes.BringToFront();
                    panes[pane] = box;
                }
                box.Visible = pane.Visible;
                switch (pane.DockPosition)
                {
                    case MsoCTPDockPosition.msoCTPDockPositionLeft: box.Dock = DockStyle.Left; break;
                    case MsoCTPDockPosition.msoCTPDockPositionTop: box.Dock = DockStyle.Top; break;
                    case MsoCTPDockPosition.msoCTPDockPositionBottom: box.Dock = DockStyle.Bottom; break;
                    default: box.Dock = DockStyle.Right; break;
                }
                if (box.Dock == DockStyle.Left || box.Dock == DockStyle.Right) { if (box.Width != pane.Width) box.Width = pane.Width; }
                else if (box.Height != pane.Height) box.Height = pane.Height;
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PowerPointHost.exe deck.txt [--theme colorful|darkgray|black|white]");
                Environment.Exit(2);
            }
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            System.Windows.Forms.Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "PowerPoint", MessageBoxButtons.OK, MessageBoxIcon.Error);
            var app = new PowerPoint.Application();
            app.ActivePresentation = Deck.Read(File.ReadAllText(args[0]));
            var addIn = new OneKeyToolsPlus.ThisAddIn();
            addIn.Load(app);
            // The task-pane background of each Office theme; a pane takes it as its ambient BackColor.
            string[] themes = { "colorful", "darkgray", "black", "white" };
            Color[] backs = { Color.FromArgb(230, 230, 230), Color.FromArgb(0x66, 0x66, 0x66), Color.FromArgb(0x26, 0x26, 0x26), Color.White };
            int t = Array.IndexOf(args, "--theme");
            int theme = t > 0 && t + 1 < args.Length ? Math.Max(0, Array.IndexOf(themes, args[t + 1])) : 0;
            System.Windows.Forms.Application.Run(new HostWindow(app, addIn, backs[theme]));
        }
    }
}
