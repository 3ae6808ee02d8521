using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using OfficeStandIn;
using Xunit;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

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

        public static Shape Shape(Application app, string name) => ((Slide)app.ActiveWindow.View.Slide).Shapes[name];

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

        private static void Xdotool(string args)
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

        /// <summary>Runs the action, closes the message box it shows, and returns the box's text (null if none).</summary>
        public static string MessageOf(Action action)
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
                        f.Close();
                    }
            };
            timer.Start();
            try { action(); Pump(200); }
            finally { timer.Stop(); }
            return text;
        }
    }
}
