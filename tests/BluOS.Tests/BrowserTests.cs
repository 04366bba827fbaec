/*
 * Drives the driver's browser through the rig's inputs and checks its outputs, read as strings:
 * the top list, paging through a 45-item library, selecting, searching, presets, inputs and the
 * language sent with browse requests. Each test starts from AtTop, which loads the named player,
 * runs INITIALISE and waits until PAGE_ITEM_INDEX# reads 1; InLibrary goes one level further, into
 * the library. Results that arrive later are awaited with WaitFor or WaitUntil. Page moves inside
 * a loaded list are read straight after Run, so the tests expect those to be finished by the time
 * Run returns.
 */
using System.Linq;
using Xunit;

namespace BluOS.Tests
{
    /// <summary>The driver's browser, inputs and language.</summary>
    public class BrowserTests
    {
        /// <summary>
        /// Extra parameters are added after the player's name, so a test can set further driver
        /// parameters, such as the language, before INITIALISE runs.
        /// </summary>
        static Rig AtTop(params string[] parameters)
        {
            var rig = new Rig("Kitchen");
            rig.Load(new[] { "driver.NAMEORIP=Kitchen" }.Concat(parameters).ToArray());
            rig.Run("driver INITIALISE");
            rig.WaitFor("driver PAGE_ITEM_INDEX#", "1");
            return rig;
        }

        /// <summary>
        /// Waiting for MENU_ITEM_COUNT# to reach 45, rather than for the title, makes sure the
        /// library's full item count has arrived before any paging starts.
        /// </summary>
        static Rig InLibrary()
        {
            var rig = AtTop();
            rig.Run("driver BROWSE_SELECT[1]");
            rig.WaitFor("driver MENU_ITEM_COUNT#", "45");
            return rig;
        }

        [Fact]
        public void TheTopListAfterInitialise()
        {
            using var rig = AtTop();
            Assert.Equal("Library", rig["driver BROWSE_ITEM$[1]"]);
            Assert.Equal($"http://{rig.Address("Kitchen")}:11000/images/library.png", rig["driver BROWSE_ICON$[1]"]);
            Assert.Equal("", rig["driver BROWSE_INFO_LINE$[1]"]);
            // Item 2 exists, so its row and its icon are shown. Row 3 is past the end of the
            // two-item top list, so it is empty and hidden.
            Assert.Equal("1", rig["driver BROWSE_ITEM_VISIBILITY[2]"]);
            Assert.Equal("1", rig["driver BROWSE_ICON_VISIBILITY[2]"]);
            Assert.Equal("", rig["driver BROWSE_ITEM$[3]"]);
            Assert.Equal("0", rig["driver BROWSE_ITEM_VISIBILITY[3]"]);
            Assert.Equal("Browse", rig["driver BROWSE_LIST_TITLE$"]);
            Assert.Equal("", rig["driver BROWSE_LIST_SUBTITLE$"]);
            // Two items fit on a single page, so the page count and the current page both read 1.
            Assert.Equal("2", rig["driver MENU_ITEM_COUNT#"]);
            Assert.Equal("1", rig["driver PAGE_NUMBER_MAX#"]);
            Assert.Equal("1", rig["driver PAGE_NUMBER_CURRENT#"]);
            Assert.Equal("1", rig["driver PAGE_ITEM_INDEX#"]);
        }

        [Fact]
        public void PagesOfTheLibrary()
        {
            using var rig = AtTop();
            // Counting the lines before the select limits the check to the busy-flag changes this
            // select causes: exactly one rise and then one fall.
            var busy = rig.Lines.Count;
            rig.Run("driver BROWSE_SELECT[1]");
            rig.WaitFor("driver MENU_ITEM_COUNT#", "45");
            Assert.Equal(new[] { "driver IS_BUSY_FB = 1", "driver IS_BUSY_FB = 0" }, rig.Lines.Skip(busy).Where(l => l.Contains("IS_BUSY_FB")));
            Assert.Equal("Library", rig["driver BROWSE_LIST_TITLE$"]);
            // 45 items at 20 per page need 3 pages, holding 20, 20 and 5 items.
            Assert.Equal("3", rig["driver PAGE_NUMBER_MAX#"]);

            rig.Run("driver BROWSE_NEXT_PAGE");
            Assert.Equal("2", rig["driver PAGE_NUMBER_CURRENT#"]);
            // Page 2 starts at item 21, since (2 - 1) * 20 + 1 = 21.
            Assert.Equal("21", rig["driver PAGE_ITEM_INDEX#"]);
            Assert.Equal("Track 21", rig["driver BROWSE_ITEM$[1]"]);
            // On page 2 of 3 the slider feedback reads 32767, the middle of the range 0 to 65535.
            Assert.Equal("32767", rig["driver MENU_SLIDER_FB#"]);
            rig.Run("driver BROWSE_LAST_PAGE");
            Assert.Equal("3", rig["driver PAGE_NUMBER_CURRENT#"]);
            // Page 3 holds items 41 to 45, so row 5 shows Track 45 and row 6 is hidden.
            Assert.Equal("Track 45", rig["driver BROWSE_ITEM$[5]"]);
            Assert.Equal("0", rig["driver BROWSE_ITEM_VISIBILITY[6]"]);
            rig.Run("driver BROWSE_PREV_PAGE");
            Assert.Equal("2", rig["driver PAGE_NUMBER_CURRENT#"]);
            rig.Run("driver BROWSE_FIRST_PAGE");
            Assert.Equal("Track 01", rig["driver BROWSE_ITEM$[1]"]);
            // Setting the slider to 32767 lands on page 2, the same place its feedback reported
            // for that page.
            rig.Run("driver MENU_SLIDER# 32767");
            Assert.Equal("2", rig["driver PAGE_NUMBER_CURRENT#"]);
            rig.Run("driver BROWSE_FIRST_PAGE");
            rig.Run("driver BROWSE_PAGE_CURRENT# 2");
            Assert.Equal("Track 21", rig["driver BROWSE_ITEM$[1]"]);
            // The top of the slider's range reaches the last page, and the value is echoed back
            // unchanged.
            rig.Run("driver MENU_SLIDER# 65535");
            Assert.Equal("3", rig["driver PAGE_NUMBER_CURRENT#"]);
            Assert.Equal("65535", rig["driver MENU_SLIDER_FB#"]);
            // With 10 items per page, 45 items need 5 pages. A new page size returns to page 1,
            // and rows past 10 are hidden.
            rig.Run("driver BROWSE_PAGE_SIZE# 10");
            Assert.Equal("5", rig["driver PAGE_NUMBER_MAX#"]);
            Assert.Equal("1", rig["driver PAGE_NUMBER_CURRENT#"]);
            Assert.Equal("0", rig["driver BROWSE_ITEM_VISIBILITY[11]"]);
        }

        [Fact]
        public void PageLimits()
        {
            using var rig = InLibrary();
            // Moves past either end are held: previous on page 1 stays on page 1, asking for page
            // 100 clamps to page 3, and next on the last page stays there.
            rig.Run("driver BROWSE_PREV_PAGE");
            Assert.Equal("1", rig["driver PAGE_NUMBER_CURRENT#"]);
            rig.Run("driver BROWSE_PAGE_CURRENT# 100");
            Assert.Equal("3", rig["driver PAGE_NUMBER_CURRENT#"]);
            rig.Run("driver BROWSE_NEXT_PAGE");
            Assert.Equal("3", rig["driver PAGE_NUMBER_CURRENT#"]);
            // Setting 5 first gives these checks their meaning. If 0 were ignored and the size
            // stayed at 5, there would be 9 pages; if 25 were taken, there would be 2. The test
            // expects both values to leave pages of 20, and so 3 pages.
            rig.Run("driver BROWSE_PAGE_SIZE# 5", "driver BROWSE_PAGE_SIZE# 0");
            Assert.Equal("3", rig["driver PAGE_NUMBER_MAX#"]);
            rig.Run("driver BROWSE_PAGE_SIZE# 5", "driver BROWSE_PAGE_SIZE# 25");
            Assert.Equal("3", rig["driver PAGE_NUMBER_MAX#"]);
            Assert.Equal("1", rig["driver BROWSE_ITEM_VISIBILITY[20]"]);
        }

        [Fact]
        public void SelectingATrackPlaysItThenBackAndTop()
        {
            using var rig = InLibrary();
            // Selecting a track plays it. The first BACK afterwards shows the two-item top list,
            // and a BACK at the top stays there.
            rig.Run("driver BROWSE_SELECT[3]");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Track 03");
            rig.Run("driver BROWSE_BACK");
            Assert.Equal("Browse", rig["driver BROWSE_LIST_TITLE$"]);
            Assert.Equal("2", rig["driver MENU_ITEM_COUNT#"]);
            rig.Run("driver BROWSE_BACK");
            Assert.Equal("Browse", rig["driver BROWSE_LIST_TITLE$"]);

            rig.Run("driver BROWSE_SELECT[2]");
            rig.WaitFor("driver BROWSE_LIST_TITLE$", "Radio");
            // TOP leaves the Radio list for the top list right away, with no wait needed.
            rig.Run("driver BROWSE_TOP");
            Assert.Equal("Browse", rig["driver BROWSE_LIST_TITLE$"]);
            rig.Run("driver BROWSE_BACK");
            Assert.Equal("Browse", rig["driver BROWSE_LIST_TITLE$"]);
        }

        [Fact]
        public void SearchShowsTheMatchingTracksOrAnEmptyList()
        {
            using var rig = AtTop();
            // The match ignores case. "track 1" is found in Track 10 to Track 19 only, which is 10
            // items, because Track 01 does not contain it.
            rig.Run("driver BROWSE_QUERY$ track 1");
            rig.WaitFor("driver BROWSE_LIST_TITLE$", "track 1");
            Assert.Equal("10", rig["driver MENU_ITEM_COUNT#"]);
            Assert.Equal("Track 10", rig["driver BROWSE_ITEM$[1]"]);

            rig.Run("driver BROWSE_QUERY$ zzz");
            rig.WaitFor("driver BROWSE_LIST_TITLE$", "zzz");
            // An empty result sets the item index to 0 rather than 1 and hides every one of the 20
            // rows.
            Assert.Equal("0", rig["driver MENU_ITEM_COUNT#"]);
            Assert.Equal("0", rig["driver PAGE_ITEM_INDEX#"]);
            Assert.All(Enumerable.Range(1, 20), i => Assert.Equal("0", rig[$"driver BROWSE_ITEM_VISIBILITY[{i}]"]));
        }

        [Fact]
        public void PresetsAsAListThatPlays()
        {
            using var rig = AtTop();
            // Presets appear as a browse list of three items. Selecting the second plays Track 07,
            // the same track the client tests expect from RECALL_PRESET# 2.
            rig.Run("driver PRESETS_SELECT");
            rig.WaitFor("driver BROWSE_LIST_TITLE$", "Presets");
            Assert.Equal("Jazz FM", rig["driver BROWSE_ITEM$[1]"]);
            Assert.Equal("3", rig["driver MENU_ITEM_COUNT#"]);
            rig.Run("driver BROWSE_SELECT[2]");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Track 07");
        }

        [Fact]
        public void InputsAreListedAndSelectedByNumberOrName()
        {
            using var rig = AtTop();
            // Inputs are listed in the player's order. Bluetooth, at place 3, has no icon, so its
            // icon is hidden, while Analog Input at place 1 shows one.
            Assert.Equal("Optical Input", rig["driver INPUT$[2]"]);
            Assert.Equal($"http://{rig.Address("Kitchen")}:11000/images/input_analog.png", rig["driver INPUT_ICON$[1]"]);
            Assert.Equal("1", rig["driver INPUT_ICON_VISIBILITY[1]"]);
            Assert.Equal("Bluetooth", rig["driver INPUT$[3]"]);
            Assert.Equal("0", rig["driver INPUT_ICON_VISIBILITY[3]"]);

            rig.Run("driver INDEXEDINPUTSELECT# 2");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Optical Input");
            // Names are matched regardless of case, so "analog input" selects Analog Input.
            rig.Run("driver NAMEDINPUTSELECT$ analog input");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Analog Input");
            // Neither the unknown name nor index 4, which the test expects to have no input, may
            // send anything to the player; this is checked by the player's Etag staying the same.
            var etag = rig.Players["Kitchen"].Etag;
            rig.Run("driver NAMEDINPUTSELECT$ Turntable", "driver INDEXEDINPUTSELECT# 4");
            Assert.Equal(etag, rig.Players["Kitchen"].Etag);
        }

        [Fact]
        public void BrowseRequestsCarryTheLanguage()
        {
            // Rig.Console passes in printed, which returns the console text so far, so the request
            // lines the driver prints can be checked. A LANGUAGE_CODE$ change must apply to the
            // browse requests that follow it.
            Rig.Console(printed =>
            {
                using var rig = AtTop("driver.LANGUAGE=de");
                Assert.Contains("GET /Browse Accept-Language: de", printed());
                rig.Run("driver LANGUAGE_CODE$ fr");
                Assert.Contains("GET /Browse Accept-Language: fr", printed());
            });
        }
    }
}
