// Stand-in for PowerPoint's slide show: the presentation's SlideShowSettings with its named shows,
// a running show (Application.SlideShowWindows, SlideShowBegin/SlideShowEnd), the application's
// window state and the presentation's folder. A running show is its slides in play order and a
// position in them; the host window draws it (PowerPoint's renderer is not stood in for).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.PowerPoint
{
    public delegate void EApplication_SlideShowBeginEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowEndEventHandler(Presentation Pres);

    public partial class Application
    {
        public PpWindowState WindowState { get; set; } = PpWindowState.ppWindowNormal;
        public SlideShowWindows SlideShowWindows { get; } = new SlideShowWindows();
        public event EApplication_SlideShowBeginEventHandler SlideShowBegin;
        public event EApplication_SlideShowEndEventHandler SlideShowEnd;
        internal void OnSlideShowBegin(SlideShowWindow w) => SlideShowBegin?.Invoke(w);
        internal void OnSlideShowEnd(Presentation p) => SlideShowEnd?.Invoke(p);
    }

    public partial class Presentation
    {
        private SlideShowSettings slideShowSettings;
        public SlideShowSettings SlideShowSettings => slideShowSettings ?? (slideShowSettings = new SlideShowSettings(this));
        /// <summary>The folder of the presentation's file; "" while it is unsaved (the deck may set it).</summary>
        public string Path { get; set; } = "";
    }

    public partial class SlideShowSettings
    {
        private readonly Presentation pres;
        internal SlideShowSettings(Presentation pres) { this.pres = pres; NamedSlideShows = new NamedSlideShows(pres); }
        public NamedSlideShows NamedSlideShows { get; }
        public PpSlideShowRangeType RangeType { get; set; } = PpSlideShowRangeType.ppShowAll;
        public string SlideShowName { get; set; } = "";

        /// <summary>Starts the show: the named show's slides in its order, or else all slides.</summary>
        public SlideShowWindow Run()
        {
            List<Slide> order = RangeType == PpSlideShowRangeType.ppShowNamedSlideShow
                ? NamedSlideShows[SlideShowName].Played() : pres.Slides.items.ToList();
            var w = new SlideShowWindow(pres, order, RangeType == PpSlideShowRangeType.ppShowNamedSlideShow ? SlideShowName : "");
            pres.Application.SlideShowWindows.items.Add(w);
            pres.Application.OnSlideShowBegin(w);
            return w;
        }
    }

    public partial class NamedSlideShows : IDeckList
    {
        private readonly Presentation pres;
        internal readonly List<NamedSlideShow> items = new List<NamedSlideShow>();
        internal NamedSlideShows(Presentation pres) { this.pres = pres; }
        public int Count => items.Count;
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public NamedSlideShow this[object Index] => Index is string name
            ? items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException("The item '" + name + "' was not found.")
            : items[Convert.ToInt32(Index) - 1];

        /// <summary>Adds a custom show of the slides with the given ids, in that order.</summary>
        public NamedSlideShow Add(string Name, object safeArrayOfSlideIDs)
        {
            if (items.Any(s => string.Equals(s.Name, Name, StringComparison.OrdinalIgnoreCase))) throw new ArgumentException("A custom show named '" + Name + "' already exists.");
            int[] ids = ((IEnumerable)safeArrayOfSlideIDs).Cast<object>().Select(Convert.ToInt32).ToArray();
            if (ids.Length == 0 || ids.Any(id => !pres.Slides.items.Any(x => x.SlideID == id))) throw new ArgumentException("Invalid slide ID.");
            var show = new NamedSlideShow(this) { Name = Name, SlideIDs = string.Join(" ", ids) };
            items.Add(show);
            return show;
        }
        object IDeckList.AddNew() { var s = new NamedSlideShow(this); items.Add(s); return s; }
        internal Slide Find(int id) => pres.Slides.items.FirstOrDefault(x => x.SlideID == id);
    }

    public partial class NamedSlideShow
    {
        private readonly NamedSlideShows owner;
        internal NamedSlideShow(NamedSlideShows owner) { this.owner = owner; }
        public string Name { get; set; }
        /// <summary>PowerPoint gives an array of ids; here they are one space-separated string, as the deck prints them.</summary>
        public string SlideIDs { get; set; } = "";
        public void Delete() => owner.items.Remove(this);
        /// <summary>The show's slides in its order; slides deleted since are left out.</summary>
        internal List<Slide> Played() =>
            SlideIDs.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(id => owner.Find(int.Parse(id))).Where(s => s != null).ToList();
    }

    public partial class SlideShowWindows : IEnumerable
    {
        internal readonly List<SlideShowWindow> items = new List<SlideShowWindow>();
        public int Count => items.Count;
        public SlideShowWindow this[int Index] => items[Index - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public partial class SlideShowWindow
    {
        internal SlideShowWindow(Presentation pres, List<Slide> order, string name) { Presentation = pres; View = new SlideShowView(this, order, name); }
        public Presentation Presentation { get; }
        public SlideShowView View { get; }
    }

    public partial class SlideShowView
    {
        private readonly SlideShowWindow window;
        private List<Slide> order;
        internal SlideShowView(SlideShowWindow window, List<Slide> order, string name) { this.window = window; this.order = order; SlideShowName = name; }
        /// <summary>The named show being played ("" for all slides).</summary>
        public string SlideShowName { get; private set; }
        /// <summary>The slides in the order being played (for the host window).</summary>
        public IReadOnlyList<Slide> ShowSlides => order;
        public int CurrentShowPosition { get; private set; } = 1;
        public Slide Slide => CurrentShowPosition <= order.Count ? order[CurrentShowPosition - 1] : null;

        /// <summary>The next slide; past the last one the show ends (no black end slide here).</summary>
        public void Next() { if (CurrentShowPosition < order.Count) CurrentShowPosition++; else Exit(); }
        public void Previous() { if (CurrentShowPosition > 1) CurrentShowPosition--; }

        /// <summary>Goes on playing the named show from its first slide.</summary>
        public void GotoNamedShow(string SlideShowName)
        {
            order = window.Presentation.SlideShowSettings.NamedSlideShows[SlideShowName].Played();
            this.SlideShowName = SlideShowName;
            CurrentShowPosition = 1;
        }

        public void Exit()
        {
            Application app = window.Presentation.Application;
            if (app.SlideShowWindows.items.Remove(window)) app.OnSlideShowEnd(window.Presentation);
        }
    }
}
