// Part of the stand-in: the host window's slide-show windows, standing in for PowerPoint's slide
// show. Each running show (Application.SlideShowWindows) gets a window of its own that lists its
// slides in the order being played, marks the current one and lets the user step (Next/Previous,
// arrow keys) or end it (End show, Esc, closing the window).
// The host window follows Application.WindowState, and its 放映 button starts a show as F5 does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Font = System.Drawing.Font;

namespace PowerPointHost
{
    public class ShowWindow : Form
    {
        private readonly SlideShowWindow show;
        private readonly Label current = new Label { Dock = DockStyle.Top, Height = 60, Name = "current", Font = new Font(FontFamily.GenericSansSerif, 16), TextAlign = ContentAlignment.MiddleCenter };
        private readonly ListBox order = new ListBox { Dock = DockStyle.Fill, Name = "order", Font = new Font(FontFamily.GenericMonospace, 10) };
        internal bool Ended;

        public ShowWindow(SlideShowWindow show)
        {
            this.show = show;
            Text = "Slide Show";
            Size = new Size(500, 360);
            KeyPreview = true;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            foreach (var b in new[] { ("Previous", (Action)show.View.Previous), ("Next", show.View.Next), ("End show", show.View.Exit) })
            {
                var button = new Button { Text = b.Item1, Name = b.Item1.Replace(" ", ""), AutoSize = true };
                button.Click += (s, e) => { b.Item2(); UpdateShow(); };
                buttons.Controls.Add(button);
            }
            Controls.Add(order);
            Controls.Add(buttons);
            Controls.Add(current);
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Space) show.View.Next();
                else if (e.KeyCode == Keys.Left) show.View.Previous();
                else if (e.KeyCode == Keys.Escape) show.View.Exit();
                UpdateShow();
            };
            FormClosing += (s, e) => { if (!Ended) { Ended = true; show.View.Exit(); } };
            UpdateShow();
        }

        /// <summary>Lists the slides in play order (position, id, name) and marks the current one.</summary>
        internal void UpdateShow()
        {
            if (Ended) return;
            SlideShowView v = show.View;
            string[] lines = v.ShowSlides.Select((x, i) => string.Format("{0,2}. id {1}  {2}", i + 1, x.SlideID, x.Name)).ToArray();
            if (!lines.SequenceEqual(order.Items.Cast<string>())) { order.Items.Clear(); order.Items.AddRange(lines); }
            order.SelectedIndex = v.Slide == null ? -1 : v.CurrentShowPosition - 1;
            current.Text = v.Slide == null ? "(no slides)" : $"{v.CurrentShowPosition} / {v.ShowSlides.Count}: {v.Slide.Name}";
            Text = "Slide Show" + (v.SlideShowName == "" ? "" : " - " + v.SlideShowName);
        }
    }

    /// <summary>Opens and closes the show windows and follows the application's window state.</summary>
    public class SlideShows
    {
        private readonly Dictionary<SlideShowWindow, ShowWindow> open = new Dictionary<SlideShowWindow, ShowWindow>();
        private PpWindowState state = PpWindowState.ppWindowNormal;

        public Button StartButton(PowerPoint.Application app)
        {
            var b = new Button { Text = "放映", Name = "slideShow", AutoSize = true };
            b.Click += (s, e) => app.ActivePresentation.SlideShowSettings.Run();
            return b;
        }

        public void Refresh(Form host, PowerPoint.Application app)
        {
            if (app.WindowState != state)
            {
                state = app.WindowState;
                host.WindowState = state == PpWindowState.ppWindowMinimized ? FormWindowState.Minimized : state == PpWindowState.ppWindowMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
            }
            foreach (SlideShowWindow w in app.SlideShowWindows)
            {
                if (!open.ContainsKey(w)) { open[w] = new ShowWindow(w); open[w].Show(); }
                open[w].UpdateShow();
            }
            foreach (var w in open.Keys.Where(w => !app.SlideShowWindows.Cast<SlideShowWindow>().Contains(w)).ToList())
            {
                open[w].Ended = true;
                open[w].Close();
                open.Remove(w);
            }
        }
    }
}
