// The usings every test file shares.
global using System;
global using System.Linq;
global using System.Windows.Forms;
global using Microsoft.Office.Core;
global using Microsoft.Office.Interop.PowerPoint;
global using Xunit;
global using static OneKeyToolsPlus.Tests.Harness;
global using Application = Microsoft.Office.Interop.PowerPoint.Application;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;
using OfficeStandIn;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OneKeyToolsPlus.Tests
{
    /// <summary>Starts the add-in on a deck as the host window does, and plays the user.</summary>
    public static class Harness
    {
        public static Application Start(string deck)
        {
            var app = new Application();
            app.ActivePresentation = Deck.Read(deck);
            new ThisAddIn().Load(app);
            return app;
        }

        /// <summary>Puts every setting back to its default (Settings.Reset does nothing under Mono).</summary>
        public static void ResetSettings()
        {
            foreach (System.Configuration.SettingsProperty p in Properties.Settings.Default.Properties)
                Properties.Settings.Default[p.Name] = System.ComponentModel.TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString((string)p.DefaultValue);
        }

        /// <summary>The newest open form of type T.</summary>
        public static T OpenForm<T>() where T : Form => System.Windows.Forms.Application.OpenForms.OfType<T>().Last();

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>Clicks the button of that name found in the form or pane.</summary>
        public static void Click(Control parent, string button) => Find<Button>(parent, button).PerformClick();

        /// <summary>Calls a control's protected On… method, as its event would.</summary>
        public static void Raise(Control c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        /// <summary>Types the text into the box and presses Enter.</summary>
        public static void Enter(Control parent, string box, string text)
        {
            TextBox b = Find<TextBox>(parent, box);
            b.Text = text;
            Raise(b, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        /// <summary>Moves a slider as the mouse does: a new value, then its Click.</summary>
        public static void Slide(Control parent, string slider, int value)
        {
            TrackBarPlus bar = Find<TrackBarPlus>(parent, slider);
            bar.Value = value;
            Raise(bar, "OnClick", EventArgs.Empty);
        }

        /// <summary>A private field of the form or pane, such as a menu the designer made.</summary>
        public static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public static Slide Page(Application app) => (Slide)app.ActiveWindow.View.Slide;

        public static Shape Shape(Application app, string name) => Page(app).Shapes[name];

        public static float[] Frame(Shape s) => new[] { s.Left, s.Top, s.Width, s.Height };

        public static string[] Selected(Application app) => app.ActiveWindow.Selection.ShapeRange.Cast<Shape>().Select(s => s.Name).ToArray();

        public static void Select(Application app, params string[] names)
        {
            app.ActiveWindow.Selection.Unselect();
            foreach (string n in names) Shape(app, n).Select(Microsoft.Office.Core.MsoTriState.msoFalse);
        }

        public static void ClickRibbon(string label)
        {
            RibbonButton b = Globals.ThisAddIn.RibbonObjects.SelectMany(r => r.Tabs).SelectMany(t => t.Groups)
                .SelectMany(g => g.Items).OfType<RibbonButton>().Single(x => x.Label == label);
            b.PerformClick();
        }

        public static void Pump(int ms = 300)
        {
            var w = Stopwatch.StartNew();
            while (w.ElapsedMilliseconds < ms) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        public static void Xdotool(string args)
        {
            using (var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false })) p.WaitForExit();
        }

        /// <summary>Runs the action with keys (xdotool names, e.g. "ctrl+alt") held down on a focused form.</summary>
        public static void WithKeys(string keys, Action action, Form form = null)
        {
            bool own = form == null;
            if (own) { form = new Form { Text = "keys-" + Guid.NewGuid().ToString("N") }; form.Show(); }
            Pump();
            Xdotool($"search --name {form.Text} windowfocus --sync");
            Xdotool("keydown " + keys);
            Pump();
            try { action(); }
            finally
            {
                Xdotool("keyup " + keys);
                Pump();
                if (own) form.Close();
            }
        }

        /// <summary>Runs the action, closes the message box it shows (or clicks its button with the text press), and returns the box's text (null if none).</summary>
        public static string MessageOf(Action action, string press = null)
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        // Mono's message box draws its text itself and keeps it in a private field.
                        text = string.Join(" ", f.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f)).Prepend(f.Text));
                        if (press == null) f.Close();
                        else f.Controls.OfType<Button>().First(b => b.Text == press).PerformClick();
                    }
            };
            timer.Start();
            try { action(); Pump(200); }
            finally { timer.Stop(); }
            return text;
        }
    }

    /// <summary>A test class of the task pane: each test opens it from the ribbon in a shown form, as the host docks it.</summary>
    public abstract class PaneTestBase : IDisposable
    {
        private readonly string deck;
        private readonly Color? back;
        protected Form host;
        protected PlusPane pane;

        /// <summary>The deck and, if given, the container's back colour that Open uses unless told others.</summary>
        protected PaneTestBase(string deck, Color? back = null)
        {
            this.deck = deck;
            this.back = back;
            Harness.ResetSettings();
        }

        public void Dispose() { host?.Close(); Harness.ResetSettings(); }

        /// <summary>Starts the deck and clicks 工具窗格. With a back colour (the pane takes its theme from it) the form has it and the pane follows the form's size.</summary>
        protected Application Open(string deck = null, Color? back = null)
        {
            Application app = Harness.Start(deck ?? this.deck);
            Harness.ClickRibbon("工具窗格");
            pane = (PlusPane)Globals.Ribbons.Ribbon1.PPane.Control;
            host = new Form { Text = "pane-" + Guid.NewGuid().ToString("N"), Size = new Size(400, 760) };
            host.Controls.Add(pane);
            if ((back ?? this.back) is Color c)
            {
                host.BackColor = c;
                pane.Size = host.ClientSize;
                host.SizeChanged += (s, e) => pane.Size = host.ClientSize;
            }
            host.Show();
            Harness.Pump();
            return app;
        }

        /// <summary>Clicks the pane's button, with the keys (xdotool names) held down if given.</summary>
        protected void Click(string button, string keys = null)
        {
            if (keys == null) Harness.Click(pane, button);
            else Harness.WithKeys(keys, () => Harness.Click(pane, button), host);
        }

        /// <summary>Clicks an item of the button's right-click menu.</summary>
        protected void ClickMenu(string button, string item) => Harness.Find<Button>(pane, button).ContextMenuStrip.Items[item].PerformClick();
    }
}
