/*
 * Tests for the random-show dialog opened from the ribbon. Its buttonDark1 builds a named show
 * "OKPlus" holding every slide once in a shuffled order and starts it. The tests check the show's
 * contents and order, the PowerPoint window state during and after a show, cleanup when the dialog
 * closes, and the refusal on an empty deck. Each test opens its own dialog, and Dispose closes it
 * if the test did not.
 */
namespace OneKeyToolsPlus.Tests
{
    public class RandShowTests : IDisposable
    {
        /// <summary>
        /// The four slides get IDs 256 to 259, as the first test checks.
        /// </summary>
        private const string FourSlides = "Presentation\nSlides Name=\"A\"\nSlides Name=\"B\"\nSlides Name=\"C\"\nSlides Name=\"D\"\n";

        private RandShow form;

        public void Dispose() { if (form?.IsDisposed == false) form.Close(); }

        /// <summary>Opens the dialog from the ribbon; the test's end closes it unless the test did.</summary>
        private void Open()
        {
            ClickRibbon("随机放映");
            // Messages are pumped so the dialog is shown before OpenForm looks for it.
            Pump();
            form = OpenForm<RandShow>();
        }

        [Fact]
        public void PlaysEachSlideOnceInANamedShow()
        {
            var app = Start(FourSlides);
            Open();
            // While the dialog is open the ribbon's button1 is disabled.
            Assert.False(Globals.Ribbons.Ribbon1.button1.Enabled);
            Click(form, "buttonDark1");
            app.SlideShowWindows[1].View.Exit();
            // Clicking twice still leaves a single named show, so the second click does not add
            // another "OKPlus".
            Click(form, "buttonDark1");
            SlideShowSettings set = app.ActivePresentation.SlideShowSettings;
            Assert.Equal(1, set.NamedSlideShows.Count);
            int[] ids = set.NamedSlideShows["OKPlus"].SlideIDs.Split(' ').Select(int.Parse).ToArray();
            Assert.Equal(new[] { 256, 257, 258, 259 }, ids.OrderBy(i => i));
            Assert.Equal(PpSlideShowRangeType.ppShowNamedSlideShow, set.RangeType);
            Assert.Equal("OKPlus", set.SlideShowName);
            SlideShowView view = app.SlideShowWindows[1].View;
            // The slides play in the same order as the space-separated IDs in SlideIDs.
            Assert.Equal(ids, view.ShowSlides.Select(s => s.SlideID));
            view.Exit();
            // After the show ends, the selection is on the first slide and the window is back to
            // normal.
            Assert.Equal(256, app.ActiveWindow.Selection.SlideRange.SlideID);
            Assert.Equal(PpWindowState.ppWindowNormal, app.WindowState);
        }

        [Fact]
        public void AShowStartedElsewhereIsShuffledAndThePowerPointWindowMinimized()
        {
            var app = Start(FourSlides + "Slides Name=\"E\"\nSlides Name=\"F\"\n");
            Open();
            string[] deck = { "A", "B", "C", "D", "E", "F" };
            bool shuffled = false;
            for (int start = 0; start < 10; start++)
            {
                // These shows start from SlideShowSettings.Run rather than the dialog, yet each
                // one is "OKPlus" with all six slides.
                SlideShowWindow w = app.ActivePresentation.SlideShowSettings.Run();
                Assert.Equal("OKPlus", w.View.SlideShowName);
                string[] played = w.View.ShowSlides.Select(s => s.Name).ToArray();
                Assert.Equal(deck, played.OrderBy(n => n));
                // Any run whose order differs from the deck order is enough to prove shuffling.
                shuffled |= !played.SequenceEqual(deck);
                Assert.Equal(PpWindowState.ppWindowMinimized, app.WindowState);
                w.View.Exit();
                // PowerPoint stays minimized during each show and comes back maximized after it.
                Assert.Equal(PpWindowState.ppWindowMaximized, app.WindowState);
            }
            Assert.True(shuffled);
        }

        [Fact]
        public void ClosingRemovesTheNamedShowAndReenablesTheButton()
        {
            var app = Start(FourSlides);
            Open();
            Click(form, "buttonDark1");
            app.SlideShowWindows[1].View.Exit();
            form.Close();
            SlideShowSettings set = app.ActivePresentation.SlideShowSettings;
            // Closing the dialog deletes "OKPlus", sets the range back to all slides, and
            // re-enables button1.
            Assert.Equal(0, set.NamedSlideShows.Count);
            Assert.Equal(PpSlideShowRangeType.ppShowAll, set.RangeType);
            Assert.True(Globals.Ribbons.Ribbon1.button1.Enabled);
        }

        [Fact]
        public void WithNoSlidesItSaysSoAndRunsNothing()
        {
            var app = Start("Presentation\n");
            Open();
            // With no slides the button shows a message asking the user to create slides first. No
            // show or named show is made.
            Assert.Contains("请先创建幻灯片", MessageOf(() => Click(form, "buttonDark1")));
            Assert.Equal(0, app.SlideShowWindows.Count);
            Assert.Equal(0, app.ActivePresentation.SlideShowSettings.NamedSlideShows.Count);
        }
    }
}
