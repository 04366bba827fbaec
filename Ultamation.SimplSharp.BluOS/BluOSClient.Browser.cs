/*
 * Keeps a navigable copy of one player's browse lists and publishes one page of the current list
 * to the module's joins. Open and Reload fetch a list through Load and pass it to Show, which
 * stores it, publishes the page and updates the CRPC menu; the page commands only move the page
 * and publish again. Lists left behind wait in history for BrowseBack, which shows them again
 * without a new request. Every read or replacement of list, history or pageSize holds the browser
 * lock, and Open and Reload hold it across the player request, so other browser calls wait for
 * that request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>
    /// One entry of a list: a non-null BrowseKey makes selecting it open a sub-list, and otherwise
    /// a non-null PlayUrl is sent to the player as a command.
    /// </summary>
    class BrowseItem
    {
        public string Text = "", Text2 = "", Image = "", BrowseKey, PlayUrl;
    }

    /// <summary>A list the browser shows: where it came from, its items and the page it is at.</summary>
    class BrowseList
    {
        /// <summary>
        /// Path is requested again by Reload, and Page is 1-based and clamped by Publish.
        /// </summary>
        public string Path, Title = "", Subtitle = "", SearchKey;
        public List<BrowseItem> Items = new List<BrowseItem>();
        public int Page = 1;
    }

    public partial class BluOSClient
    {
        const string TopPath = "/Browse", TopTitle = "Browse";

        public SPlusMenuItemDelegate BrowseItemUpdate;
        public SPlusIndexedStateDelegate MenuItemVisibilityUpdate, MenuIconVisibilityUpdate;
        public SPlusIntegerDelegate CurrentPageIndexUpdated, PageCountUpdated, CurrentPageItemIndexUpdated,
            MenuItemCountUpdated, MenuSliderUpdated;
        public SPlusStringDelegate TitleUpdated, SubtitleUpdated;
        public SPlusStateDelegate MenuStateUpdated;

        readonly object browser = new object();
        readonly Stack<BrowseList> history = new Stack<BrowseList>();
        /// <summary>
        /// The list on show; it starts as the top list, even before any request has been made.
        /// </summary>
        BrowseList list = new BrowseList { Path = TopPath, Title = TopTitle };
        /// <summary>
        /// The top list's search key, kept so a search still works from a sub-list that has no
        /// search key of its own.
        /// </summary>
        string topSearchKey;
        int pageSize = Slots;

        /// <summary>
        /// Rounds up and never gives less than 1: 45 items at 20 a page give (45 + 19) / 20 = 3
        /// pages, and 0 items give 1 page.
        /// </summary>
        int Pages => Math.Max(1, (list.Items.Count + pageSize - 1) / pageSize);

        /// <summary>Sets the browser up: page size 20, the top list, page 1.</summary>
        public void InitialiseBrowser()
        {
            lock (browser)
            {
                pageSize = Slots;
                history.Clear();
                list = new BrowseList { Path = TopPath, Title = TopTitle };
            }
        }

        BrowseList Load(string path, string title)
        {
            // The busy state goes to both the module and the panel, and it is cleared again before
            // the answer is checked, so it is also cleared when the request fails.
            MenuStateUpdated?.Invoke(1);
            CrpcBusy(true);
            var player = Player;
            // Player is read once, so the image URLs below are made absolute against the same
            // player that gave the answer.
            var answer = player?.Get(path);
            MenuStateUpdated?.Invoke(0);
            CrpcBusy(false);
            if (answer == null) return null;
            var loaded = new BrowseList
            {
                Path = path,
                Title = title,
                Subtitle = (string)answer.Attribute("serviceName") ?? "",
                SearchKey = (string)answer.Attribute("searchKey"),
            };
            // Preset entries have no browse key, only a play command built from the preset's id,
            // so selecting one always plays it.
            if (answer.Name == "presets")
                loaded.Items = answer.Elements("preset").Select(preset => new BrowseItem
                {
                    Text = (string)preset.Attribute("name") ?? "",
                    Image = player.Absolute((string)preset.Attribute("image")),
                    PlayUrl = "/Preset?id=" + (string)preset.Attribute("id"),
                }).ToList();
            else
                loaded.Items = answer.Elements("item").Select(item => new BrowseItem
                {
                    Text = (string)item.Attribute("text") ?? "",
                    Text2 = (string)item.Attribute("text2") ?? "",
                    Image = player.Absolute((string)item.Attribute("image")),
                    BrowseKey = (string)item.Attribute("browseKey"),
                    PlayUrl = (string)item.Attribute("playURL"),
                }).ToList();
            return loaded;
        }

        /// <summary>Loads a list and shows it; keep puts the list before it in the history for Back.</summary>
        void Open(string path, string title, bool keep)
        {
            lock (browser)
            {
                // A failed request returns here and leaves the shown list and the history as they
                // were.
                var loaded = Load(path, title);
                if (loaded == null) return;
                if (keep) history.Push(list);
                else history.Clear();
                Show(loaded);
            }
        }

        void Show(BrowseList shown)
        {
            list = shown;
            // Only the top list sets topSearchKey, so a search key met on a sub-list never
            // replaces it.
            if (shown.Path == TopPath) topSearchKey = shown.SearchKey;
            Publish();
            CrpcMenuChanged();
        }

        void Reload()
        {
            lock (browser)
            {
                if (Player == null) return;
                var loaded = Load(list.Path, list.Title);
                if (loaded == null) return;
                // The page number is kept across the reload; if the list has shrunk, Publish
                // clamps it to the new last page.
                loaded.Page = list.Page;
                Show(loaded);
            }
        }

        /// <summary>Publishes the current page to the module.</summary>
        void Publish()
        {
            int total = list.Items.Count, pages = Pages;
            // The clamp is what keeps the page commands in range: going back from page 1 stays on
            // 1, and a page past the end shows the last page.
            list.Page = Math.Min(Math.Max(list.Page, 1), pages);
            int first = (list.Page - 1) * pageSize;
            TitleUpdated?.Invoke(list.Title);
            SubtitleUpdated?.Invoke(list.Subtitle);
            for (int i = 0; i < Slots; i++)
            {
                // Every one of the Slots slots is written, so slots past the page size or past the
                // end of the list are emptied and hidden instead of keeping old text.
                var item = i < pageSize && first + i < total ? list.Items[first + i] : null;
                BrowseItemUpdate?.Invoke((ushort)i, item?.Text ?? "", item?.Image ?? "", item?.Text2 ?? "");
                MenuItemVisibilityUpdate?.Invoke((ushort)i, (ushort)(item == null ? 0 : 1));
                MenuIconVisibilityUpdate?.Invoke((ushort)i, (ushort)(string.IsNullOrEmpty(item?.Image) ? 0 : 1));
            }
            MenuItemCountUpdated?.Invoke((ushort)total);
            PageCountUpdated?.Invoke((ushort)pages);
            CurrentPageIndexUpdated?.Invoke((ushort)list.Page);
            // The 1-based number of the page's first item in the whole list, for example 21 on
            // page 2 at 20 a page, and 0 for an empty list.
            CurrentPageItemIndexUpdated?.Invoke((ushort)(total == 0 ? 0 : first + 1));
            // Spreads the pages over 0..65535: with 3 pages, page 2 gives 1 * 65535 / 2 = 32767. A
            // single page gives 0, which also avoids dividing by zero.
            MenuSliderUpdated?.Invoke((ushort)(pages == 1 ? 0 : (list.Page - 1) * 65535 / (pages - 1)));
        }

        void ToPage(Func<int, int> page)
        {
            lock (browser)
            {
                // The page function runs under the lock, so BrowseScroll's use of Pages sees the
                // same list and page size.
                list.Page = page(list.Page);
                Publish();
            }
        }

        /// <summary>1..20 items a page (0 or more than 20 means 20), back to page 1.</summary>
        public void BrowsePageSize(ushort size)
        {
            lock (browser) pageSize = size == 0 || size > Slots ? Slots : size;
            // The lock is released first because ToPage takes it again to publish page 1 with the
            // new size.
            ToPage(_ => 1);
        }

        public void BrowseToPage(ushort page) => ToPage(_ => page);
        public void BrowsePrevPage() => ToPage(page => page - 1);
        public void BrowseNextPage() => ToPage(page => page + 1);
        /// <summary>
        /// Does the reverse of the slider published above, rounding to the nearest page: with 3
        /// pages, 32767 gives 1 + 98301 / 65535 = 2, and 65535 gives 3.
        /// </summary>
        public void BrowseScroll(ushort value) => ToPage(_ => 1 + (value * (Pages - 1) + 32767) / 65535);

        /// <summary>The page's item (0-based) opens its list or plays; a release (state 0) does nothing.</summary>
        public void BrowseSelect(ushort index, ushort state)
        {
            // Indexes at or past the page size belong to slots that Publish hides, so presses on
            // them are ignored.
            if (state != 1 || index >= pageSize) return;
            int number;
            // Turns the on-page slot into a place in the whole list: slot 3 on page 2 at 20 a page
            // is item 23.
            lock (browser) number = (list.Page - 1) * pageSize + index;
            SelectItem(number);
        }

        /// <summary>An item of the current list by its 0-based place in the whole list.</summary>
        void SelectItem(int number)
        {
            BrowseItem item;
            lock (browser) item = number >= 0 && number < list.Items.Count ? list.Items[number] : null;
            // A browse key comes before a play URL; the item's text becomes the new list's title,
            // and the current list goes into the history.
            if (item?.BrowseKey != null) Open("/Browse?key=" + Uri.EscapeDataString(item.BrowseKey), item.Text, true);
            else if (item?.PlayUrl != null) Send(item.PlayUrl);
        }

        public void BrowseBack()
        {
            // On the top list the history is empty and nothing happens; otherwise the list is
            // shown as it was stored, on its old page and without a new request.
            lock (browser)
                if (history.Count > 0) Show(history.Pop());
        }

        public void BrowseTop() => Open(TopPath, TopTitle, false);

        /// <summary>Searches with the current list's search key, else the top list's.</summary>
        public void BrowseQuery(SimplSharpString query)
        {
            string key;
            lock (browser) key = list.SearchKey ?? topSearchKey;
            // Without any search key nothing happens. The query text itself becomes the results
            // list's title.
            if (key != null) Open($"/Browse?key={Uri.EscapeDataString(key)}&q={Uri.EscapeDataString(query)}", query, true);
        }

        public void SelectPresetMenu() => Open("/Presets", "Presets", true);
    }
}
