/*
 * Tests the touch panel's Media Player objects over JSON-RPC 2.0, carried in the driver's
 * CRPC_TO_DEVICE$ input and CRPC_FROM_DEVICE$ output. Requests go in as one string per Run.
 * Replies and events come back as output lines: Pieces strips each line down to its text, and
 * Messages joins the pieces and reads them as a stream of JSON objects, because one message may
 * span several pieces. Call sends a request and picks out its reply by id, and Property wraps
 * GetProperty.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BluOS.Tests
{
    /// <summary>The touch panel's Media Player object through CRPC_TO_DEVICE$ and CRPC_FROM_DEVICE$.</summary>
    public class CrpcTests
    {
        /// <summary>
        /// Each output line is this prefix, then the piece, then a closing quote; Pieces cuts both
        /// ends off.
        /// </summary>
        const string Out = "driver CRPC_FROM_DEVICE$ = \"";

        static Rig Connected()
        {
            var rig = new Rig("Kitchen");
            rig.Load("driver.NAMEORIP=Kitchen", "driver.CRPCPORT=50001");
            rig.Run("driver INITIALISE");
            rig.WaitFor("driver PAGE_ITEM_INDEX#", "1");
            return rig;
        }

        static List<string> Pieces(Rig rig) =>
            rig.Lines.Where(l => l.StartsWith(Out)).Select(l => l.Substring(Out.Length, l.Length - Out.Length - 1)).ToList();

        /// <summary>Every whole message the driver sent, its pieces joined.</summary>
        static List<JObject> Messages(Rig rig)
        {
            // SupportMultipleContent lets the reader continue after the first object, so messages
            // sent back to back with no separator are read one at a time.
            var reader = new JsonTextReader(new StringReader(string.Concat(Pieces(rig)))) { SupportMultipleContent = true };
            var messages = new List<JObject>();
            while (reader.Read()) messages.Add(JObject.Load(reader));
            return messages;
        }

        static JObject Call(Rig rig, string method, object parameters = null, int id = 1)
        {
            // Params default to an empty object when none are given.
            var request = new JObject { ["jsonrpc"] = "2.0", ["method"] = method, ["params"] = JToken.FromObject(parameters ?? new { }), ["id"] = id };
            rig.Run("driver CRPC_TO_DEVICE$ " + request.ToString(Formatting.None));
            // A reply carries the id and no method, while events carry a method, so events are
            // skipped here. Ids repeat across calls (most calls use 1), so the last match is the
            // newest reply.
            return Messages(rig).Last(m => (int?)m["id"] == id && m["method"] == null);
        }

        static JToken Property(Rig rig, string instance, string name) => Call(rig, instance + ".GetProperty", new { propName = name })["result"];

        [Fact]
        public void RegisterGetObjectsAndRegisterEventReplies()
        {
            using var rig = Connected();
            var register = Call(rig, "Crpc.Register", id: 1);
            Assert.Equal("Kitchen", (string)register["result"]["name"]);
            // The register reply names the player and lists 50001, the value of the CRPCPORT
            // parameter, as its connection port.
            Assert.Equal(50001, (int)register["result"]["connectionslist"][0]["port"]);
            Assert.Equal(JValue.CreateNull(), register["error"]);

            var objects = Call(rig, "Crpc.GetObjects", id: 2);
            Assert.Equal(new[] { "MediaPlayer1", "MediaPlayerMenu1" }, objects["result"]["objects"]["object"].Select(o => (string)o["instancename"]));

            // The PropertiesSupported reply is expected to arrive in at least two pieces, and no
            // piece may be longer than 255 characters.
            var before = Pieces(rig).Count;
            Assert.Contains("AlbumArtUrl", Property(rig, "MediaPlayer1", "PropertiesSupported").Values<string>());
            Assert.True(Pieces(rig).Count - before >= 2);
            Assert.All(Pieces(rig), piece => Assert.True(piece.Length <= 255));

            Assert.Equal("success", (string)Call(rig, "MediaPlayer1.RegisterEvent", new { handle = 7, ev = "StateChanged" }, 3)["result"]);
        }

        [Fact]
        public void PropertiesAreThePlayersOwnAndUnknownsAreErrors()
        {
            using var rig = Connected();
            rig.Run("driver PLAY");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Track 01");
            Assert.Equal("playing", (string)Property(rig, "MediaPlayer1", "PlayerState"));
            Assert.Equal("Track 01", (string)Property(rig, "MediaPlayer1", "Title"));
            Assert.Equal("Artist 1", (string)Property(rig, "MediaPlayer1", "Artist"));
            Assert.Equal($"http://{rig.Address("Kitchen")}:11000/Artwork?album=1", (string)Property(rig, "MediaPlayer1", "AlbumArtUrl"));
            Assert.Equal(JTokenType.Integer, Property(rig, "MediaPlayer1", "ElapsedSec").Type);

            // An unknown property gives error code -32001. An unknown method gives -32601, the
            // JSON-RPC code for a method that is not found.
            Assert.Equal(-32001, (int)Call(rig, "MediaPlayer1.GetProperty", new { propName = "Colour" })["error"]["code"]);
            Assert.Equal(-32601, (int)Call(rig, "MediaPlayer1.Dance")["error"]["code"]);
        }

        [Fact]
        public void ActionsReachThePlayerAndOnlyRegisteredEventsFollow()
        {
            using var rig = Connected();
            var player = rig.Players["Kitchen"];
            rig.Run("driver PLAY");
            rig.WaitFor("driver IS_PLAYING_FB", "1");
            // No event is sent before RegisterEvent: every message up to this point is a reply.
            Assert.DoesNotContain(Messages(rig), m => m["method"] != null);

            Call(rig, "MediaPlayer1.RegisterEvent", new { handle = 7, ev = "StateChanged" });
            // Waits for an event whose parameters hold the given property at the given value, then
            // returns the newest such message. Values are compared as strings.
            JObject Changed(string property, string value)
            {
                Rig.WaitUntil(() => Messages(rig).Any(m => (string)m["params"]?["parameters"]?[property] == value), $"StateChanged {property} {value}");
                return Messages(rig).Last(m => (string)m["params"]?["parameters"]?[property] == value);
            }
            Call(rig, "MediaPlayer1.Pause");
            Assert.Equal("pause", player.State);
            var changed = Changed("PlayerState", "paused");
            Assert.Equal("MediaPlayer1.Event", (string)changed["method"]);
            Assert.Equal(7, (int)changed["params"]["handle"]);
            Call(rig, "MediaPlayer1.Play");
            Changed("PlayerState", "playing");
            Call(rig, "MediaPlayer1.NextTrack");
            Changed("Title", "Track 02");
            Call(rig, "MediaPlayer1.PreviousTrack");
            Changed("Title", "Track 01");
            // Shuffle turns shuffle on, so the event reads True and the player's Shuffle becomes
            // 1. After Repeat, the event's RepeatState is 2 while the player's own Repeat is 0, so
            // the panel's value and the player's value differ.
            Call(rig, "MediaPlayer1.Shuffle");
            Changed("ShuffleState", "True");
            Assert.Equal(1, player.Shuffle);
            Call(rig, "MediaPlayer1.Repeat");
            Changed("RepeatState", "2");
            Assert.Equal(0, player.Repeat);

            // After DeregisterEvent, the message count must not grow when the player's state
            // changes.
            Call(rig, "MediaPlayer1.DeregisterEvent", new { handle = 7, ev = "StateChanged" });
            var sent = Messages(rig).Count;
            rig.Run("driver PAUSE");
            rig.WaitFor("driver IS_PAUSED_FB", "1");
            Assert.Equal(sent, Messages(rig).Count);
        }

        [Fact]
        public void TheMenuIsTheDriversBrowser()
        {
            using var rig = Connected();
            Assert.Equal("MediaPlayerMenu1", (string)Call(rig, "MediaPlayer1.GetMenu")["result"]["instanceName"]);
            Assert.Equal(2, (int)Property(rig, "MediaPlayerMenu1", "ItemCnt"));
            Assert.Equal("Browse", (string)Property(rig, "MediaPlayerMenu1", "Title"));
            // Asking for 5 items starting at item 2 of a two-item list returns only Radio, with
            // its item number given as the string Id.
            var data = Call(rig, "MediaPlayerMenu1.GetData", new { item = 2, count = 5 })["result"];
            Assert.Equal("Radio", (string)data.Single()["L1"]);
            Assert.Equal("2", (string)data.Single()["Id"]);

            // Menu selections go through the same browser as the driver's inputs. The library's 45
            // items, level 2 and the Library title show on both sides, and selecting item 30 plays
            // Track 30.
            Call(rig, "MediaPlayerMenu1.Select", new { item = 1 });
            Assert.Equal(45, (int)Property(rig, "MediaPlayerMenu1", "ItemCnt"));
            Assert.Equal(2, (int)Property(rig, "MediaPlayerMenu1", "Level"));
            Assert.Equal("Library", rig["driver BROWSE_LIST_TITLE$"]);
            Call(rig, "MediaPlayerMenu1.Select", new { item = 30 });
            Assert.Equal("Track 30", rig.Players["Kitchen"].Title1);

            Call(rig, "MediaPlayerMenu1.Back");
            Assert.Equal("Browse", (string)Property(rig, "MediaPlayerMenu1", "Title"));
            Call(rig, "MediaPlayerMenu1.Select", new { item = 2 });
            Assert.Equal("Radio", (string)Property(rig, "MediaPlayerMenu1", "Title"));
            // Reset returns the menu to level 1, the top list.
            Call(rig, "MediaPlayerMenu1.Reset");
            Assert.Equal(1, (int)Property(rig, "MediaPlayerMenu1", "Level"));
        }

        [Fact]
        public void ARequestInPiecesIsHandledOnceWhenWhole()
        {
            using var rig = Connected();
            // The first input is a request cut off partway through. The second input finishes it
            // and also carries a second request whose string value contains }{, so splitting must
            // respect JSON strings. Each id must get exactly one reply.
            rig.Run("driver CRPC_TO_DEVICE$ {\"jsonrpc\":\"2.0\",\"method\":\"MediaPlayer1.GetProperty\",",
                "driver CRPC_TO_DEVICE$ \"params\":{\"propName\":\"PlayerName\"},\"id\":9}{\"id\":10,\"method\":\"Crpc.Register\",\"params\":{\"x\":\"}{\"}}");
            Assert.Equal(new[] { "Kitchen" }, Messages(rig).Where(m => (int?)m["id"] == 9).Select(m => (string)m["result"]));
            Assert.Single(Messages(rig), m => (int?)m["id"] == 10);
        }
    }
}
