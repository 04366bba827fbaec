/*
 * Checks the driver's client side against simulated players named to the rig: finding a player by
 * name or by address, staying offline while no player answers, transport, volume, mute, repeat,
 * shuffle, presets and debug printing. Connected builds a rig for the given players, points the
 * driver at the first one and waits for IS_OFFLINE_FB to drop to 0. Later steps wait on feedback
 * with WaitFor and read the simulated player's own state through rig.Players, to confirm what
 * actually reached it.
 */
using Xunit;

namespace BluOS.Tests
{
    /// <summary>BluOSClient through the unified driver: connect, transport, volume, states, presets, debug.</summary>
    public class ClientTests
    {
        /// <summary>
        /// A player may be given as name:option, as in Study:fixed; only the part before the colon
        /// is the name the driver looks for.
        /// </summary>
        static Rig Connected(params string[] players)
        {
            var rig = new Rig(players);
            rig.Load("driver.NAMEORIP=" + players[0].Split(':')[0]);
            rig.Run("driver INITIALISE");
            rig.WaitFor("driver IS_OFFLINE_FB", "0");
            return rig;
        }

        [Fact]
        public void InitialiseByNameAndByAddress()
        {
            using var rig = new Rig("Kitchen");
            // The lower-case name still finds Kitchen, so matching by name ignores case. The
            // second INITIALISE reaches the same player by its address instead.
            rig.Load("driver.NAMEORIP=kitchen");
            rig.Run("driver INITIALISE");
            rig.WaitFor("driver IS_OFFLINE_FB", "0");
            Assert.Equal("Kitchen", rig["driver PLAYER_NAME$"]);
            Assert.Equal($"http://{rig.Address("Kitchen")}:11000/images/players/N130_nt.png", rig["driver PLAYER_ICON_URL$"]);

            rig.Load("driver.NAMEORIP=" + rig.Address("Kitchen"));
            rig.Run("driver INITIALISE");
            rig.WaitFor("driver IS_OFFLINE_FB", "0");
            Assert.Equal("Kitchen", rig["driver PLAYER_NAME$"]);
        }

        [Fact]
        public void OfflineUntilANamedPlayerIsFoundAndAnAddressNoPlayerServesStaysOffline()
        {
            // Disposing the players leaves nothing answering at the address. With debug on, the
            // driver must print a SyncStatus attempt that gets no answer, and it must stay
            // offline.
            using var silent = new Rig("Nobody");
            silent.Players.Dispose();
            silent.Load("driver.NAMEORIP=" + silent.Address("Nobody"));
            Rig.Console(printed =>
            {
                silent.Run("driver DEBUG 1", "driver INITIALISE");
                Rig.WaitUntil(() => printed().Contains("/SyncStatus -> no answer"), "a try that finds no player");
            });
            Assert.Equal("1", silent["driver IS_OFFLINE_FB"]);

            // This rig starts with no players. INITIALISE and PLAY while the named player is
            // missing leave the driver offline, and no line may contain an exception. Once a rig
            // for Attic exists, the driver is expected to find it without help and go online.
            using var late = new Rig();
            late.Load("driver.NAMEORIP=Attic");
            late.Run("driver INITIALISE", "driver PLAY");
            Assert.Equal("1", late["driver IS_OFFLINE_FB"]);
            Assert.DoesNotContain(late.Lines, line => line.Contains("exception"));
            using var attic = new Rig("Attic");
            late.WaitFor("driver IS_OFFLINE_FB", "0");
            Assert.Equal("Attic", late["driver PLAYER_NAME$"]);
        }

        [Fact]
        public void TransportFollowsThePlayer()
        {
            using var rig = Connected("Kitchen");
            rig.WaitFor("driver IS_STOPPED_FB", "1");
            rig.Run("driver PLAY");
            rig.WaitFor("driver IS_PLAYING_FB", "1");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Track 01");
            rig.WaitFor("driver NOW_PLAYING_LINE2$", "Artist 1");
            rig.WaitFor("driver NOW_PLAYING_LINE3$", "Album 1");
            rig.WaitFor("driver NOW_PLAYING_URL$", $"http://{rig.Address("Kitchen")}:11000/Artwork?album=1");
            Assert.Equal("183", rig["driver TOTAL_SECS_FB#"]);

            rig.Run("driver SKIP_FWD");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Track 02");
            rig.Run("driver SKIP_BACK");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Track 01");
            rig.Run("driver PAUSE");
            rig.WaitFor("driver IS_PAUSED_FB", "1");
            Assert.Equal("0", rig["driver IS_PLAYING_FB"]);
            rig.Run("driver PLAYPAUSE");
            rig.WaitFor("driver IS_PLAYING_FB", "1");
            rig.Run("driver PLAYPAUSE");
            rig.WaitFor("driver IS_PAUSED_FB", "1");
        }

        [Fact]
        public void VolumeWithItsDbAsTwosComplementAndAFixedVolume()
        {
            using var rig = Connected("Kitchen", "Study:fixed");
            // Volume 40 is expected to read -30 dB, sent as a 16-bit two's complement value: 65536
            // - 30 = 65506.
            rig.Run("driver VOLUME# 40");
            rig.WaitFor("driver VOLUME_FB#", "40");
            rig.WaitFor("driver VOLUME_DB_FB#", "65506");                   // -30 dB
            Assert.Equal("0", rig["driver VOLUME_IS_FIXED_FB"]);

            // Study has a fixed volume. VOLUME# 40 must leave the player's level at 20, and
            // VOLUME_FB# reads 0.
            rig.Load("driver.NAMEORIP=Study");
            rig.Run("driver INITIALISE");
            rig.WaitFor("driver VOLUME_IS_FIXED_FB", "1");
            rig.Run("driver VOLUME# 40");
            Assert.Equal(20, rig.Players["Study"].Volume);
            Assert.Equal("0", rig["driver VOLUME_FB#"]);
        }

        [Fact]
        public void MuteRepeatAndShuffleFeedback()
        {
            using var rig = Connected("Kitchen");
            // Each command must raise its own feedback and drop the one set by the step before, so
            // the order of the entries matters: REPEAT_TRACK checks that REPEAT_ALL is cleared,
            // and REPEAT_OFF checks that REPEAT_TRACK is.
            foreach (var (input, feedback, other) in new[]
            {
                ("MUTE_ON", "MUTE_ON_FB", "MUTE_OFF_FB"), ("MUTE_OFF", "MUTE_OFF_FB", "MUTE_ON_FB"),
                ("REPEAT_ALL", "REPEAT_ALL_FB", "REPEAT_OFF_FB"), ("REPEAT_TRACK", "REPEAT_TRACK_FB", "REPEAT_ALL_FB"),
                ("REPEAT_OFF", "REPEAT_OFF_FB", "REPEAT_TRACK_FB"),
                ("SHUFFLE_ON", "SHUFFLE_ON_FB", "SHUFFLE_OFF_FB"), ("SHUFFLE_OFF", "SHUFFLE_OFF_FB", "SHUFFLE_ON_FB"),
            })
            {
                rig.Run("driver " + input);
                rig.WaitFor("driver " + feedback, "1");
                rig.WaitFor("driver " + other, "0");
            }
        }

        [Fact]
        public void RecallPresetPlaysIt()
        {
            using var rig = Connected("Kitchen");
            // Preset 2 plays a track. Preset 1 is a stream, which IS_STREAMING_FB shows.
            rig.Run("driver RECALL_PRESET# 2");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Track 07");
            rig.WaitFor("driver IS_PLAYING_FB", "1");
            rig.Run("driver RECALL_PRESET# 1");
            rig.WaitFor("driver NOW_PLAYING_LINE1$", "Jazz FM");
            rig.WaitFor("driver IS_STREAMING_FB", "1");
        }

        [Fact]
        public void DebugPrintsRequestsAndListsPlayersUntilReleased()
        {
            using var rig = Connected("Kitchen");
            Rig.Console(printed =>
            {
                // With DEBUG 1 the driver prints the player's name, address, model and state, and
                // then each request with its status. After DEBUG 0, the Pause request prints
                // nothing.
                rig.Run("driver DEBUG 1", "driver PLAY");
                Assert.Contains($"BluOS player Kitchen {rig.Address("Kitchen")}:11000 N130 online", printed());
                Assert.Contains($"BluOS GET http://{rig.Address("Kitchen")}:11000/Play -> 200", printed());
                rig.Run("driver DEBUG 0", "driver PAUSE");
                Assert.DoesNotContain("/Pause ->", printed());
            });
        }
    }
}
