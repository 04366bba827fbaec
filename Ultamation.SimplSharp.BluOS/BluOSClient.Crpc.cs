/*
 * Speaks JSON-RPC 2.0 with a touch panel over the module's serial joins. CrpcMessageIn buffers the
 * incoming pieces, cuts out each complete JSON object and passes it to Handle, which answers
 * registration, property, action and menu calls using the player status and browser list that the
 * joins also use. Every reply, error and event leaves through Out, split into pieces for
 * CrpcMessageOut. Events are sent only for names the panel has registered. The player's
 * StateChanged event carries only the properties that differ from the last ones computed, and the
 * browser reports menu and busy changes through CrpcMenuChanged and CrpcBusy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Crestron.SimplSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>
    /// The touch panel's Media Player object (CRPC): JSON-RPC 2.0 through the module's 255-character
    /// serial joins, on the same player status and the same browser as the module's joins.
    /// </summary>
    public partial class BluOSClient
    {
        const string Player1 = "MediaPlayer1", Menu1 = "MediaPlayerMenu1";
        const int PieceLength = 255;
        /// <summary>
        /// The player methods Handle accepts; they are also published as ActionsSupported. GetMenu
        /// changes nothing and only gives the panel the menu object's name.
        /// </summary>
        static readonly string[] Actions = { "Play", "Pause", "NextTrack", "PreviousTrack", "Shuffle", "Repeat", "GetMenu" };

        public SPlusStringDelegate CrpcMessageOut;

        /// <summary>
        /// A new id for each client object, sent to the panel in the Register answer.
        /// </summary>
        readonly string uuid = Guid.NewGuid().ToString();
        /// <summary>
        /// Text received but not yet part of a complete object; the crpcIn lock guards it.
        /// </summary>
        readonly StringBuilder crpcIn = new StringBuilder();
        /// <summary>
        /// Maps "object.event" to the handle the panel gave when it registered; registering again
        /// replaces the handle.
        /// </summary>
        readonly Dictionary<string, JToken> registered = new Dictionary<string, JToken>();
        readonly object crpcOut = new object();
        /// <summary>
        /// The player properties from the previous CrpcPlayerChanged. Starting empty makes the
        /// first call report every property.
        /// </summary>
        Dictionary<string, JToken> lastProperties = new Dictionary<string, JToken>();
        /// <summary>
        /// Counter for event ids, incremented atomically because events can be sent from several
        /// threads.
        /// </summary>
        int eventId;

        /// <summary>Joins pieces until a whole JSON object stands (braces outside strings balance), then handles it.</summary>
        public void CrpcMessageIn(SimplSharpString text)
        {
            var whole = new List<string>();
            lock (crpcIn)
            {
                crpcIn.Append(text.ToString());
                var buffered = crpcIn.ToString();
                // Quotes and escapes are tracked only inside an object, so a brace inside a string
                // value does not change the depth.
                int depth = 0, start = 0, used = 0;
                bool quoted = false, escaped = false;
                for (int i = 0; i < buffered.Length; i++)
                {
                    char c = buffered[i];
                    // Text outside any object is dropped. For `x{"a":"}"}{"b"`, the x is skipped,
                    // `{"a":"}"}` is cut out whole, and `{"b"` stays buffered for the next piece.
                    if (depth == 0) { if (c == '{') { depth = 1; start = i; } else used = i + 1; }
                    else if (quoted) { if (escaped) escaped = false; else if (c == '\\') escaped = true; else if (c == '"') quoted = false; }
                    else if (c == '"') quoted = true;
                    else if (c == '{') depth++;
                    else if (c == '}' && --depth == 0) { whole.Add(buffered.Substring(start, i - start + 1)); used = i + 1; }
                }
                // Removes everything up to the end of the last complete object or skipped
                // character; a partly received object stays at the front of the buffer.
                crpcIn.Remove(0, used);
            }
            // Handling happens outside the lock, so replies, and the browser requests that some
            // methods make, do not hold up incoming text.
            foreach (var message in whole) Handle(message);
        }

        void Handle(string message)
        {
            JObject request;
            try { request = JObject.Parse(message); }
            catch (JsonException) { return; }
            var id = request["id"];
            var parameters = request["params"] as JObject ?? new JObject();
            var method = (string)request["method"] ?? "";
            var dot = method.IndexOf('.');
            var target = dot < 0 ? "" : method.Substring(0, dot);
            // Splits at the first dot: "MediaPlayer1.GetProperty" gives target MediaPlayer1 and
            // name GetProperty. Without a dot the target is empty and the name is the whole
            // method, which only the final branch matches.
            var name = method.Substring(dot + 1);

            if (name == "RegisterEvent" && (target == Player1 || target == Menu1))
            {
                lock (registered) registered[target + "." + parameters["ev"]] = parameters["handle"];
                Reply(id, "success");
            }
            else if (name == "DeregisterEvent" && (target == Player1 || target == Menu1))
            {
                lock (registered) registered.Remove(target + "." + parameters["ev"]);
                Reply(id, "success");
            }
            else if (name == "GetProperty" && (target == Player1 || target == Menu1))
            {
                var properties = target == Player1 ? PlayerProperties() : MenuProperties();
                // The properties are computed fresh for each request; an unknown name gets error
                // -32001.
                if (properties.TryGetValue((string)parameters["propName"] ?? "", out var value)) Reply(id, value);
                else Error(id, -32001, "property not found");
            }
            else if (target == "Crpc" && name == "Register") Reply(id, Register());
            else if (target == "Crpc" && name == "GetObjects") Reply(id, Objects());
            else if (target == Player1 && Actions.Contains(name)) { Act(name); Reply(id, name == "GetMenu" ? new JObject { ["instanceName"] = Menu1 } : (JToken)"success"); }
            else if (target == Menu1 && name == "GetData") Reply(id, MenuData((int?)parameters["item"] ?? 1, (int?)parameters["count"] ?? 0));
            else if (target == Menu1 && name == "Select") { SelectItem(((int?)parameters["item"] ?? 0) - 1); Reply(id, "success"); }
            else if (target == Menu1 && name == "Back") { BrowseBack(); Reply(id, "success"); }
            else if (target == Menu1 && name == "Reset") { BrowseTop(); Reply(id, "success"); }
            else Error(id, -32601, "method not found");
        }

        /// <summary>
        /// crpcPort and the player name come from the client's other state and are sent back as
        /// they are when the panel registers.
        /// </summary>
        JObject Register() => new JObject
        {
            ["ver"] = "2.0",
            ["name"] = SpPlayerName.ToString(),
            ["uuid"] = uuid,
            ["maxPacketSize"] = 65535,
            ["encoding"] = "UTF-8",
            ["format"] = "JSON",
            ["connectionslist"] = new JArray(new JObject { ["type"] = "symbol/json-rpc", ["port"] = crpcPort }),
        };

        static JObject Objects() => new JObject
        {
            ["objects"] = new JObject
            {
                ["object"] = new JArray(
                    new JObject { ["name"] = "MediaPlayer", ["instancename"] = Player1, ["interfaces"] = new JArray("IMediaPlayer") },
                    new JObject { ["name"] = "MediaPlayerMenu", ["instancename"] = Menu1, ["interfaces"] = new JArray("IMenu") }),
            },
        };

        void Act(string action)
        {
            switch (action)
            {
                case "Play": DirectPlay(); break;
                case "Pause": DirectPause(); break;
                case "NextTrack": DirectSkipFwd(); break;
                case "PreviousTrack": DirectSkipBack(); break;
                // Toggles: a current shuffle of 1 sends 0, and any other value sends 1.
                case "Shuffle": DirectShuffle((ushort)(Number("shuffle") == 1 ? 0 : 1)); break;
                // BluOS repeat: 0 all, 1 track, 2 off; the step is off -> all -> track -> off.
                case "Repeat": DirectRepeat((ushort)(Number("repeat") == 2 ? 0 : Number("repeat") == 0 ? 1 : 2)); break;
            }
        }

        Dictionary<string, JToken> PlayerProperties()
        {
            var state = Text("state");
            var properties = new Dictionary<string, JToken>
            {
                ["PlayerState"] = state == "play" || state == "stream" ? "playing" : state == "pause" ? "paused" : "stopped",
                ["StreamState"] = state == "stream" ? "streaming" : "stopped",
                ["PlayerName"] = SpPlayerName.ToString(),
                ["PlayerIconURL"] = SpPlayerIconUrl.ToString(),
                ["Title"] = Text("title1"),
                ["Artist"] = Text("title2"),
                ["Album"] = Text("title3"),
                ["TextLines"] = new JArray(Text("title1"), Text("title2"), Text("title3")),
                ["AlbumArt"] = Text("image") != "",
                ["AlbumArtUrl"] = Player?.Absolute(Text("image")) ?? "",
                ["ElapsedSec"] = Number("secs"),
                ["TrackSec"] = Number("totlen"),
                ["ProgressBar"] = Number("totlen") > 0,
                ["ShuffleState"] = Number("shuffle") == 1,
                ["RepeatState"] = 2 - Number("repeat"),
                ["Language"] = Language,
                ["MediaReady"] = status != null,
                ["ActionsSupported"] = new JArray(Actions),
            };
            // The list names every key above and itself, so it always matches what GetProperty can
            // return.
            properties["PropertiesSupported"] = new JArray(properties.Keys.Concat(new[] { "PropertiesSupported" }));
            return properties;
        }

        Dictionary<string, JToken> MenuProperties()
        {
            lock (browser)
                return new Dictionary<string, JToken>
                {
                    ["Title"] = list.Title,
                    ["Subtitle"] = list.Subtitle,
                    ["Level"] = history.Count + 1,
                    ["ItemCnt"] = list.Items.Count,
                    ["MaxReqItems"] = 100,
                    ["IsMenuAvailable"] = true,
                    ["ListSpecificFunctions"] = new JArray(),
                };
        }

        /// <summary>count items of the current list from item (1-based).</summary>
        JArray MenuData(int item, int count)
        {
            // A start below 1 counts as 1. Asking for item 21 with count 20 returns items 21 to 40
            // with Ids "21" to "40", or fewer at the end of the list.
            lock (browser)
                return new JArray(list.Items.Skip(Math.Max(item, 1) - 1).Take(count).Select((entry, i) => new JObject
                {
                    ["L1"] = entry.Text,
                    ["L2"] = entry.Text2,
                    ["URL"] = entry.Image,
                    ["Id"] = (Math.Max(item, 1) + i).ToString(),
                }));
        }

        /// <summary>The StateChanged event with the player's properties that changed.</summary>
        void CrpcPlayerChanged()
        {
            var properties = PlayerProperties();
            var changed = new JObject();
            foreach (var property in properties)
                if (!lastProperties.TryGetValue(property.Key, out var before) || !JToken.DeepEquals(before, property.Value))
                    changed[property.Key] = property.Value;
            // Stored even when nothing is sent, so the next call compares against these values,
            // whether or not an event went out.
            lastProperties = properties;
            if (changed.Count > 0) Event(Player1, "StateChanged", changed);
        }

        void CrpcMenuChanged()
        {
            var properties = MenuProperties();
            // Only these four of the menu properties are sent with each menu change.
            Event(Menu1, "StateChanged", new JObject(new[] { "Title", "Subtitle", "Level", "ItemCnt" }.Select(key => new JProperty(key, properties[key]))));
        }

        void CrpcBusy(bool on) => Event(Menu1, "BusyChanged", new JObject { ["on"] = on, ["timeoutSec"] = 10 });

        /// <summary>Sends an event only when the panel registered it, with its handle.</summary>
        void Event(string target, string name, JObject parameters)
        {
            JToken handle;
            lock (registered)
                if (!registered.TryGetValue(target + "." + name, out handle)) return;
            Out(new JObject
            {
                ["jsonrpc"] = "2.0",
                ["method"] = target + ".Event",
                ["params"] = new JObject { ["ev"] = name, ["handle"] = handle, ["parameters"] = parameters },
                ["id"] = Interlocked.Increment(ref eventId),
            });
        }

        void Reply(JToken id, JToken result) =>
            Out(new JObject { ["jsonrpc"] = "2.0", ["result"] = result, ["error"] = null, ["id"] = id });

        void Error(JToken id, int code, string message) => Out(new JObject
        {
            ["jsonrpc"] = "2.0",
            ["error"] = new JObject { ["code"] = code, ["message"] = message, ["data"] = null },
            ["id"] = id,
        });

        /// <summary>Each message whole, as consecutive pieces of at most 255 characters.</summary>
        void Out(JObject message)
        {
            var text = message.ToString(Formatting.None);
            // The lock keeps the pieces of one message together when several threads send at once.
            // A 600-character message goes out as 255, 255 and 90 characters.
            lock (crpcOut)
                for (int at = 0; at < text.Length; at += PieceLength)
                    CrpcMessageOut?.Invoke(text.Substring(at, Math.Min(PieceLength, text.Length - at)));
        }
    }
}
