/*
 * Drives one BluOS player for the SIMPL+ unified driver. Initialise hands Connect a name or
 * address; once the player answers, Connected publishes its name and icon, starts a long poll of
 * /Status and loads the capture inputs. Each /Status answer is turned into the SIMPL+ state,
 * volume, mute, repeat, shuffle, time and text callbacks. Transport and volume commands go through
 * Send and do nothing while no player is connected. The input list feeds a fixed 20-slot table and
 * is the source for selecting inputs by number or name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>One BluOS player (zone) for the unified driver: status, transport, volume, inputs, browser and CRPC.</summary>
    public partial class BluOSClient : BluOSBase
    {
        /// <summary>
        /// A state's position + 1 is the number sent to SIMPL+: "play" is 1 and "connecting" is 5;
        /// an unknown state gives IndexOf -1, so 0.
        /// </summary>
        static readonly string[] States = { "play", "pause", "stop", "stream", "connecting" };
        /// <summary>
        /// Number of input rows pushed to SIMPL+ on each load, whether or not the player has that
        /// many inputs.
        /// </summary>
        const int Slots = 20;

        public SPlusIntegerDelegate UpdateConnectionState, UpdateDeviceInfo, UpdateDeviceState, UpdateDeviceVolume,
            UpdateDeviceVolumeDb, UpdateDeviceVolumeFixed, UpdateDeviceMute, UpdateDeviceRepeat, UpdateDeviceShuffle,
            UpdateDevicePosition, UpdateDeviceLength;
        public SPlusStringDelegate UpdateDeviceLine1, UpdateDeviceLine2, UpdateDeviceLine3, UpdateDeviceUrl;
        public SPlusMenuItemDelegate InputItemUpdate;
        public SPlusIndexedStateDelegate InputIconVisibilityUpdate;

        public SimplSharpString SpPlayerName { get; private set; } = "";
        public SimplSharpString SpPlayerIconUrl { get; private set; } = "";

        ushort crpcPort;
        /// <summary>
        /// Latest /Status answer; before the first one, Text gives "" and Number gives 0.
        /// </summary>
        XElement status;
        /// <summary>
        /// Replaced as a whole by LoadInputs; the input-select methods read whichever list is
        /// current.
        /// </summary>
        List<BrowseItem> inputs = new List<BrowseItem>();

        public void Initialise(ushort crpcPort, ushort adapter, SimplSharpString nameOrIp, ushort zone, SimplSharpString language)
        {
            this.crpcPort = crpcPort;
            Language = language;
            // The offline callback reports connection state 0 on every failed try; Connected
            // reports 1.
            Connect(nameOrIp, zone, adapter, Connected, () => UpdateConnectionState?.Invoke(0));
        }

        void Connected(XElement sync)
        {
            SpPlayerName = (string)sync.Attribute("name") ?? "";
            // A missing icon attribute gives Absolute(null), which returns "".
            SpPlayerIconUrl = Player.Absolute((string)sync.Attribute("icon"));
            UpdateDeviceInfo?.Invoke(1);
            UpdateConnectionState?.Invoke(1);
            // Connect has just set Player, and Watch captures it, so the poll stops once this
            // player is replaced or lost.
            Watch("/Status", StatusChanged);
            // Runs on Connect's thread after the poll has started, so the blocking input request
            // does not delay status updates.
            LoadInputs();
            BrowseTop();
        }

        string Text(string name) => (string)status?.Element(name) ?? "";
        /// <summary>
        /// A missing or non-integer value gives 0; "-1" parses to -1.
        /// </summary>
        int Number(string name) => int.TryParse(Text(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;

        void StatusChanged(XElement answer)
        {
            status = answer;
            UpdateDeviceState?.Invoke((ushort)(Array.IndexOf(States, Text("state")) + 1));
            var volume = Number("volume");
            // A volume of -1 (fixed output) sends no level; the fixed flag below is then 1, and 0
            // otherwise.
            if (volume >= 0) UpdateDeviceVolume?.Invoke((ushort)volume);
            UpdateDeviceVolumeFixed?.Invoke((ushort)(volume == -1 ? 1 : 0));
            double.TryParse(Text("db"), NumberStyles.Float, CultureInfo.InvariantCulture, out var db);
            // dB is rounded away from zero and passed as a signed 16-bit value: -20.5 becomes -21,
            // sent as 65515.
            UpdateDeviceVolumeDb?.Invoke(unchecked((ushort)(short)Math.Round(db, MidpointRounding.AwayFromZero)));
            UpdateDeviceMute?.Invoke((ushort)Number("mute"));
            UpdateDeviceRepeat?.Invoke((ushort)Number("repeat"));
            UpdateDeviceShuffle?.Invoke((ushort)Number("shuffle"));
            UpdateDevicePosition?.Invoke((ushort)Number("secs"));
            UpdateDeviceLength?.Invoke((ushort)Number("totlen"));
            UpdateDeviceLine1?.Invoke(Text("title1"));
            UpdateDeviceLine2?.Invoke(Text("title2"));
            UpdateDeviceLine3?.Invoke(Text("title3"));
            // The artwork path is made absolute against the player; with no player the line is "".
            UpdateDeviceUrl?.Invoke(Player?.Absolute(Text("image")) ?? "");
            // Runs after every status answer, once status holds the new values.
            CrpcPlayerChanged();
        }

        /// <summary>
        /// Each of these commands is sent only while a player is connected; otherwise it is dropped
        /// without an error.
        /// </summary>
        public void DirectPlay() => Send("/Play");
        public void DirectPause() => Send("/Pause");
        public void DirectSkipFwd() => Send("/Skip");
        public void DirectSkipBack() => Send("/Back");
        public void DirectMute(ushort state) => Send($"/Volume?mute={state}");
        public void DirectVolume(ushort level) => Send($"/Volume?level={level}");
        public void DirectRepeat(ushort state) => Send($"/Repeat?state={state}");
        public void DirectShuffle(ushort state) => Send($"/Shuffle?state={state}");
        public void RecallPreset(ushort preset) => Send($"/Preset?id={preset}");

        /// <summary>1: every request to the player and its answer's status goes to the console; 0: quiet.</summary>
        public void Debug(ushort state) => DebugOn = state == 1;

        public void ListDiscoveredDevices() => Discovery.PrintPlayers();

        /// <summary>Browse requests carry the language as Accept-Language; the current list is loaded again.</summary>
        public void SetLanguage(SimplSharpString code)
        {
            Language = code;
            Reload();
        }

        /// <summary>
        /// Takes Player once, so every image URL in the list is made absolute against the same
        /// player even if the connection changes meanwhile.
        /// </summary>
        void LoadInputs()
        {
            var player = Player;
            var answer = player?.Get("/RadioBrowse?service=Capture");
            if (answer == null) return;
            // Each item's URL attribute is escaped into a ready-made play command; a missing URL
            // gives "/Play?url=".
            inputs = answer.Elements("item").Select(item => new BrowseItem
            {
                Text = (string)item.Attribute("text") ?? "",
                Image = player.Absolute((string)item.Attribute("image")),
                PlayUrl = "/Play?url=" + Uri.EscapeDataString((string)item.Attribute("URL") ?? ""),
            }).ToList();
            // All 20 rows are written each time: rows past the list are blanked, and items past
            // row 20 are not shown but stay selectable by number.
            for (int i = 0; i < Slots; i++)
            {
                var input = i < inputs.Count ? inputs[i] : null;
                InputItemUpdate?.Invoke((ushort)i, input?.Text ?? "", input?.Image ?? "", "");
                // The icon is shown only for an input with a non-empty image.
                InputIconVisibilityUpdate?.Invoke((ushort)i, (ushort)(string.IsNullOrEmpty(input?.Image) ? 0 : 1));
            }
        }

        /// <summary>Plays an input; the number is 1-based.</summary>
        public void InputSelect(ushort number)
        {
            // 0 or a number above the list's length is ignored; 1 plays inputs[0].
            if (number >= 1 && number <= inputs.Count) Send(inputs[number - 1].PlayUrl);
        }

        public void InputSelectByName(SimplSharpString name)
        {
            // The match is ordinal and ignores case; with duplicate names the first one wins.
            var input = inputs.FirstOrDefault(i => string.Equals(i.Text, name, StringComparison.OrdinalIgnoreCase));
            if (input != null) Send(input.PlayUrl);
        }
    }
}
