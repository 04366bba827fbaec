// Stand-in for a BluOS player (a device these machines lack): real state, and every answer of its
// HTTP API computed from that state. Content: presets 1-3, three inputs, a library of 45 tracks and
// 3 radio stations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace BluOSPlayer
{
    /// <summary>
    /// Simulates one BluOS player in memory: Handle turns each request path and query into a status
    /// code and an XML body built from the player's current fields, and commands change those
    /// fields through SetState, ChangeVolume, Group or direct assignment. Every change goes through
    /// Changed, which raises Etag and pulses network.Sync, so a /Status or /SyncStatus request
    /// whose etag still matches waits in Monitor.Wait, which releases the lock the caller holds,
    /// until a change, a network stop or the timeout; a missing or unparsable timeout means no
    /// wait. Playback position is derived, not ticked: secsBefore holds the seconds banked at the
    /// last pause or stop, and Secs adds the wall-clock time since playingSince while the state is
    /// play or stream. Grouping keeps Master and Slaves in step on both players, first detaching
    /// the slave from any earlier master.
    /// </summary>
    public class Player
    {
        public const int TrackCount = 45;
        const string SearchKey = "Library:search";
        static readonly string[] Stations = { "Jazz FM", "Rock Radio", "News Talk" };
        static readonly (string Name, string Id, string Image)[] Inputs =
        {
            ("Analog Input", "analog", "/images/input_analog.png"),
            ("Optical Input", "optical", "/images/input_optical.png"),
            ("Bluetooth", "bluetooth", ""),
        };
        static readonly string[] Presets = { "Radio:1", "Library:7", "Radio:3" };

        readonly PlayerNetwork network;
        DateTime playingSince;
        int secsBefore, track;
        bool streaming;

        public Player(PlayerNetwork network, string name, string address, bool fixedVolume)
        {
            this.network = network;
            Name = name;
            Address = address;
            Fixed = fixedVolume;
        }

        public string Name { get; }
        public string Address { get; }
        public int Port => 11000;
        public bool Fixed { get; }
        public int Etag { get; private set; } = 1;
        public string State { get; private set; } = "stop";
        public string Title1 { get; private set; } = "";
        public string Title2 { get; private set; } = "";
        public string Title3 { get; private set; } = "";
        public string Image { get; private set; } = "";
        public int TotalLength { get; private set; }
        public int Volume { get; private set; } = 20;
        public bool Mute { get; private set; }
        public int Repeat { get; private set; } = 2;
        public int Shuffle { get; private set; }
        public Player Master { get; private set; }
        public List<Player> Slaves { get; } = new List<Player>();

        double Db => Fixed ? 0 : (Volume - 100) / 2.0;
        int Secs => secsBefore + (State == "play" || State == "stream" ? (int)(DateTime.UtcNow - playingSince).TotalSeconds : 0);

        /// <summary>Every change gives a new etag, which ends a waiting long-poll.</summary>
        void Changed()
        {
            Etag++;
            Monitor.PulseAll(network.Sync);
        }

        /// <summary>Answers one request (called with network.Sync held): an HTTP status and an XML body.</summary>
        public (int Status, XElement Body) Handle(string path, Dictionary<string, string> query)
        {
            string Arg(string name) => query.TryGetValue(name, out var value) ? value : null;
            int? Number(string name) => int.TryParse(Arg(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : (int?)null;
            switch (path)
            {
                case "/Status": WaitForChange(Arg("etag"), Number("timeout")); return (200, StatusXml());
                case "/SyncStatus": WaitForChange(Arg("etag"), Number("timeout")); return (200, SyncXml());
                case "/Play": return Arg("url") == null ? Play() : PlayUrl(Arg("url"));
                case "/Pause": if (State != "stop") SetState("pause"); return (200, StatusXml());
                case "/Skip": return Step(1);
                case "/Back": return Step(-1);
                case "/Volume": return ChangeVolume(Number("level"), Number("mute"), Arg("db"), Arg("tell_slaves") == "1");
                case "/Repeat" when Number("state") is int state && state >= 0 && state <= 2: Repeat = state; Changed(); return (200, StatusXml());
                case "/Shuffle" when Number("state") is int state && state >= 0 && state <= 1: Shuffle = state; Changed(); return (200, StatusXml());
                case "/Presets": return (200, new XElement("presets", Presets.Select((url, i) => (url, i, item: Find(url).Value)).Select(p => new XElement("preset",
                    new XAttribute("id", p.i + 1), new XAttribute("name", p.item.Title), new XAttribute("url", p.url), new XAttribute("image", p.item.Image)))));
                case "/Preset" when Number("id") is int id && id >= 1 && id <= Presets.Length: return PlayUrl(Presets[id - 1]);
                case "/Browse": return (200, Browse(Arg("key"), Arg("q")));
                case "/RadioBrowse" when Arg("service") == "Capture": return (200, new XElement("radiotime", new XAttribute("service", "Capture"),
                    Inputs.Select(input => new XElement("item", new XAttribute("text", input.Name), new XAttribute("image", input.Image), new XAttribute("URL", "Capture:" + input.Id)))));
                case "/AddSlave": return Group(Arg("slave"), Arg("port"), true);
                case "/RemoveSlave": return Group(Arg("slave"), Arg("port"), false);
                default: return (404, new XElement("error", "unknown command"));
            }
        }

        void WaitForChange(string etag, int? timeout)
        {
            var until = DateTime.UtcNow.AddSeconds(timeout ?? 0);
            for (var left = until - DateTime.UtcNow; etag == Etag.ToString() && !network.Stopped && left > TimeSpan.Zero; left = until - DateTime.UtcNow)
                Monitor.Wait(network.Sync, left);
        }

        XElement StatusXml() => new XElement("status", new XAttribute("etag", Etag),
            new XElement("state", State), new XElement("title1", Title1), new XElement("title2", Title2), new XElement("title3", Title3),
            new XElement("image", Image), new XElement("volume", Fixed ? -1 : Volume), new XElement("db", Db.ToString(CultureInfo.InvariantCulture)),
            new XElement("mute", Mute ? 1 : 0), new XElement("repeat", Repeat), new XElement("shuffle", Shuffle),
            new XElement("secs", Secs), new XElement("totlen", TotalLength));

        XElement SyncXml()
        {
            // Every player here reports the same N130 model, Bluesound brand and icon, whatever it
            // stands for, whereas a real BluOS player reports its own model and brand in
            // SyncStatus.
            var sync = new XElement("SyncStatus", new XAttribute("etag", Etag), new XAttribute("name", Name), new XAttribute("model", "N130"),
                new XAttribute("brand", "Bluesound"), new XAttribute("icon", "/images/players/N130_nt.png"), new XAttribute("volume", Fixed ? -1 : Volume));
            if (Slaves.Count > 0) sync.Add(new XAttribute("group", string.Join("+", new[] { Name }.Concat(Slaves.Select(s => s.Name)))));
            sync.Add(Slaves.Select(s => new XElement("slave", new XAttribute("id", s.Address), new XAttribute("port", s.Port))));
            if (Master != null) sync.Add(new XElement("master", new XAttribute("port", Master.Port), Master.Address));
            return sync;
        }

        /// <summary>What a play URL stands for: Library:N a track, Radio:N a station, Capture:id an input.</summary>
        static (string Title, string Artist, string Album, string Image, int Length, bool Stream)? Find(string url)
        {
            var parts = url.Split(':');
            int.TryParse(parts.Length == 2 ? parts[1] : "", out var n);
            if (parts[0] == "Library" && n >= 1 && n <= TrackCount)
                return ($"Track {n:00}", $"Artist {(n - 1) / 15 + 1}", $"Album {(n - 1) / 15 + 1}", $"/Artwork?album={(n - 1) / 15 + 1}", 180 + n * 3, false);
            if (parts[0] == "Radio" && n >= 1 && n <= Stations.Length)
                return (Stations[n - 1], "Live radio", "", $"/images/radio{n}.png", 0, true);
            var input = Inputs.FirstOrDefault(i => parts.Length == 2 && parts[0] == "Capture" && i.Id == parts[1]);
            return input.Name == null ? null : ((string, string, string, string, int, bool)?)(input.Name, "", "", input.Image, 0, true);
        }


        (int, XElement) PlayUrl(string url)
        {
            var found = Find(url);
            if (found == null) return (404, new XElement("error", "nothing to play at " + url));
            var item = found.Value;
            track = url.StartsWith("Library:") ? int.Parse(url.Substring(8)) : 0;
            (Title1, Title2, Title3, Image, TotalLength) = (item.Title, item.Artist, item.Album, item.Image, item.Length);
            secsBefore = 0;
            streaming = item.Stream;
            SetState(streaming ? "stream" : "play");
            return (200, StatusXml());
        }

        (int, XElement) Play()
        {
            if (State == "stop" && Title1 == "") return PlayUrl("Library:1");
            if (State != "play" && State != "stream") SetState(streaming ? "stream" : "play");
            return (200, StatusXml());
        }

        void SetState(string state)
        {
            if (state == "pause" || state == "stop") secsBefore = Secs;
            else playingSince = DateTime.UtcNow;
            State = state;
            Changed();
        }

        /// <summary>Skip and Back move through the library's tracks.</summary>
        (int, XElement) Step(int by)
        {
            if (track == 0) return (200, StatusXml());
            return PlayUrl($"Library:{(track - 1 + by + TrackCount) % TrackCount + 1}");
        }

        (int, XElement) ChangeVolume(int? level, int? mute, string db, bool tellSlaves)
        {
            foreach (var player in tellSlaves ? new[] { this }.Concat(Slaves) : new[] { this })
            {
                if (level != null && !player.Fixed) player.Volume = Math.Min(100, Math.Max(0, level.Value));
                if (double.TryParse(db, NumberStyles.Float, CultureInfo.InvariantCulture, out var step) && !player.Fixed)
                    player.Volume = Math.Min(100, Math.Max(0, player.Volume + (int)Math.Round(step * 2)));
                if (mute != null) player.Mute = mute == 1;
                player.Changed();
            }
            return (200, new XElement("volume", new XAttribute("db", Db.ToString(CultureInfo.InvariantCulture)), new XAttribute("mute", Mute ? 1 : 0), Fixed ? -1 : Volume));
        }

        XElement Browse(string key, string query)
        {
            var browse = new XElement("browse");
            IEnumerable<string> urls = Enumerable.Empty<string>();
            if (key == null)
            {
                browse.Add(new XAttribute("searchKey", SearchKey),
                    new XElement("item", new XAttribute("text", "Library"), new XAttribute("image", "/images/library.png"), new XAttribute("browseKey", "Library")),
                    new XElement("item", new XAttribute("text", "Radio"), new XAttribute("image", "/images/radio.png"), new XAttribute("browseKey", "Radio")));
            }
            else if (key == "Library" || key == SearchKey)
            {
                browse.Add(new XAttribute("searchKey", SearchKey), new XAttribute("serviceName", "Library"));
                urls = Enumerable.Range(1, TrackCount).Select(n => $"Library:{n}")
                    .Where(url => key == "Library" || Find(url).Value.Title.IndexOf(query ?? "", StringComparison.OrdinalIgnoreCase) >= 0);
            }
            else if (key == "Radio")
            {
                browse.Add(new XAttribute("serviceName", "Radio"));
                urls = Enumerable.Range(1, Stations.Length).Select(n => $"Radio:{n}");
            }
            browse.Add(urls.Select(url => (url, item: Find(url).Value)).Select(p => new XElement("item", new XAttribute("text", p.item.Title),
                new XAttribute("text2", p.item.Artist), new XAttribute("image", p.item.Image), new XAttribute("playURL", "/Play?url=" + Uri.EscapeDataString(p.url)))));
            return browse;
        }

        /// <summary>AddSlave / RemoveSlave change both players' SyncStatus.</summary>
        (int, XElement) Group(string address, string port, bool add)
        {
            var slave = network.Players.FirstOrDefault(p => p.Address == address && p.Port.ToString() == (port ?? "11000"));
            if (slave == null || slave == this) return (404, new XElement("error", "no such player"));
            if (add && slave.Master != this)
            {
                slave.Master?.Slaves.Remove(slave);
                slave.Master?.Changed();
                slave.Master = this;
                Slaves.Add(slave);
            }
            else if (!add && Slaves.Remove(slave)) slave.Master = null;
            slave.Changed();
            Changed();
            return (200, SyncXml());
        }
    }
}
