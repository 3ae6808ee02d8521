using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;
using static OneKeyToolsPlus.Tests.Harness;

namespace OneKeyToolsPlus.Tests
{
    public class RandShowTests
    {
        private const string FourSlides = "Presentation\nSlides Name=\"A\"\nSlides Name=\"B\"\nSlides Name=\"C\"\nSlides Name=\"D\"\n";

        private static RandShow Open()
        {
            ClickRibbon("随机放映");
            Pump();
            return System.Windows.Forms.Application.OpenForms.OfType<RandShow>().Single();
        }

        private static void Play(RandShow form) => ((Button)form.Controls.Find("buttonDark1", true)[0]).PerformClick();

        [Fact]
        public void PlaysEachSlideOnceInANamedShow()
        {
            var app = Start(FourSlides);
            RandShow form = Open();
            try
            {
                Assert.False(Globals.Ribbons.Ribbon1.button1.Enabled);
                Play(form);
                app.SlideShowWindows[1].View.Exit();
                Play(form);
                SlideShowSettings set = app.ActivePresentation.SlideShowSettings;
                Assert.Equal(1, set.NamedSlideShows.Count);
                int[] ids = set.NamedSlideShows["OKPlus"].SlideIDs.Split(' ').Select(int.Parse).ToArray();
                Assert.Equal(new[] { 256, 257, 258, 259 }, ids.OrderBy(i => i));
                Assert.Equal(PpSlideShowRangeType.ppShowNamedSlideShow, set.RangeType);
                Assert.Equal("OKPlus", set.SlideShowName);
                SlideShowView view = app.SlideShowWindows[1].View;
                Assert.Equal(ids, view.ShowSlides.Select(s => s.SlideID));
                view.Exit();
                Assert.Equal(256, app.ActiveWindow.Selection.SlideRange.SlideID);
                Assert.Equal(PpWindowState.ppWindowNormal, app.WindowState);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void AShowStartedElsewhereIsShuffledAndThePowerPointWindowMinimized()
        {
            var app = Start(FourSlides);
            RandShow form = Open();
            try
            {
                SlideShowWindow w = app.ActivePresentation.SlideShowSettings.Run();
                Assert.Equal("OKPlus", w.View.SlideShowName);
                Assert.Equal(4, w.View.ShowSlides.Count);
                Assert.Equal(PpWindowState.ppWindowMinimized, app.WindowState);
                w.View.Exit();
                Assert.Equal(PpWindowState.ppWindowMaximized, app.WindowState);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ClosingRemovesTheNamedShowAndReenablesTheButton()
        {
            var app = Start(FourSlides);
            RandShow form = Open();
            Play(form);
            app.SlideShowWindows[1].View.Exit();
            form.Close();
            SlideShowSettings set = app.ActivePresentation.SlideShowSettings;
            Assert.Equal(0, set.NamedSlideShows.Count);
            Assert.Equal(PpSlideShowRangeType.ppShowAll, set.RangeType);
            Assert.True(Globals.Ribbons.Ribbon1.button1.Enabled);
        }

        [Fact]
        public void WithNoSlidesItSaysSoAndRunsNothing()
        {
            var app = Start("Presentation\n");
            RandShow form = Open();
            try
            {
                Assert.Contains("请先创建幻灯片", MessageOf(() => Play(form)));
                Assert.Equal(0, app.SlideShowWindows.Count);
                Assert.Equal(0, app.ActivePresentation.SlideShowSettings.NamedSlideShows.Count);
            }
            finally { form.Close(); }
        }
    }
}
