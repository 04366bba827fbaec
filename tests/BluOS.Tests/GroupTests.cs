using System.Linq;
using Xunit;

namespace BluOS.Tests
{
    /// <summary>BluOSInfo and BluOSGroup through the system-info and grouping modules, on one slot table.</summary>
    public class GroupTests
    {
        /// <summary>
        /// Waiting on GROUPMASTER$ means later commands run only once the module reports its
        /// master; the caller owns and disposes the returned rig.
        /// </summary>
        static Rig Grouping()
        {
            var rig = new Rig("Kitchen", "Lounge", "Study");
            rig.Load("group.NAMEORIP=Kitchen");
            rig.WaitFor("group GROUPMASTER$", "Kitchen");
            return rig;
        }

        static void Form(Rig rig, params string[] players)
        {
            // Each player is selected by its info slot number, so SlotOf blocks until that
            // player's name appears in a slot.
            rig.Run(players.Select(p => $"group PLAYERSELECTED[{rig.SlotOf(p)}] 1").Append("group CONFIGUREGROUP").ToArray());
            // The expected size adds one for the master, so forming with Lounge and Study waits
            // for 3.
            rig.WaitFor("group GROUPSIZE#", (players.Length + 1).ToString());
        }

        [Fact]
        public void ThePlayersOnTheNetworkAndPinnedSlots()
        {
            using var rig = new Rig("Kitchen", "Lounge", "Study");
            rig.Load();
            foreach (var name in new[] { "Kitchen", "Lounge", "Study" })
                rig.WaitFor($"info PLAYERONLINE[{rig.SlotOf(name)}]", "1");
            // The total is checked only as a lower bound.
            Assert.True(int.Parse(rig["info TOTALPLAYERS#"]) >= 3);

            // Pinning Lounge's name to slot 5 moves Lounge into that slot, where it shows online.
            rig.Run("info FIXEDPLAYERNAME$[5] Lounge");
            Assert.Equal(5, rig.SlotOf("Lounge"));
            Assert.Equal("1", rig["info PLAYERONLINE[5]"]);
            rig.Run("info FIXEDPLAYERNAME$[5] Cellar");
            Assert.Equal("Cellar", rig["info PLAYERNAME$[5]"]);
            Assert.Equal("0", rig["info PLAYERONLINE[5]"]);
            Assert.NotEqual(5, rig.SlotOf("Lounge"));
        }

        [Fact]
        public void ConfigureAndDissolveAGroup()
        {
            using var rig = Grouping();
            int kitchen = rig.SlotOf("Kitchen"), lounge = rig.SlotOf("Lounge"), study = rig.SlotOf("Study");
            Form(rig, "Lounge", "Study");
            rig.WaitFor("group GROUPACTIVE", "1");
            Assert.Equal("Kitchen", rig["group GROUPMASTER$"]);
            Assert.Equal("Kitchen", rig["group GROUPLABEL$"].Split('+')[0]);
            Assert.Equal(new[] { "Kitchen", "Lounge", "Study" }, rig["group GROUPLABEL$"].Split('+').OrderBy(n => n));
            foreach (var slot in new[] { kitchen, lounge, study }) rig.WaitFor($"group PLAYERINGROUP[{slot}]", "1");
            Assert.Equal(rig.Players["Kitchen"], rig.Players["Study"].Master);

            rig.Run($"group PLAYERSELECTED[{study}] 0", "group CONFIGUREGROUP");
            rig.WaitFor("group GROUPSIZE#", "2");
            rig.WaitFor($"group PLAYERINGROUP[{study}]", "0");
            Assert.Null(rig.Players["Study"].Master);

            System.Threading.Thread.Sleep(500); // the master's answers to the change above are in: it is quiet now
            // First free slot in 1 to 32, an empty name; First throws if every slot is taken.
            var moved = Enumerable.Range(1, 32).First(i => rig[$"info PLAYERNAME$[{i}]"] == "");
            // Pinning Lounge to that free slot moves it, and membership follows the new slot while
            // the old one drops to 0.
            rig.Run($"info FIXEDPLAYERNAME$[{moved}] Lounge");
            rig.WaitFor($"group PLAYERINGROUP[{moved}]", "1");
            rig.WaitFor($"group PLAYERINGROUP[{lounge}]", "0");
            // The dissolve check below must look at Lounge's new slot.
            lounge = moved;

            rig.Run("group DISSOLVEGROUP");
            rig.WaitFor("group GROUPACTIVE", "0");
            rig.WaitFor("group GROUPSIZE#", "0");
            // Dissolving clears the active flag, the size and every member's flag, including the
            // master's.
            foreach (var slot in new[] { kitchen, lounge, study }) rig.WaitFor($"group PLAYERINGROUP[{slot}]", "0");
        }

        [Fact]
        public void TheMasterAndAnEmptySlotAmongTheSelectedAreLeftOut()
        {
            using var rig = Grouping();
            var empty = Enumerable.Range(1, 32).First(i => rig[$"info PLAYERNAME$[{i}]"] == "");
            // Kitchen, the master, and an empty slot are selected before Form adds Lounge, yet
            // Form waits for a size of only 2.
            rig.Run($"group PLAYERSELECTED[{rig.SlotOf("Kitchen")}] 1", $"group PLAYERSELECTED[{empty}] 1");
            Form(rig, "Lounge");
            // Only Lounge ends up as a slave, and the master itself stays without a master.
            Assert.Equal(new[] { "Lounge" }, rig.Players["Kitchen"].Slaves.Select(p => p.Name));
            Assert.Null(rig.Players["Kitchen"].Master);
        }

        [Fact]
        public void TransportGoesToTheMaster()
        {
            using var rig = Grouping();
            var master = rig.Players["Kitchen"];
            // No group is formed, and each result is asserted straight after Run with no WaitFor.
            rig.Run("group GROUPPLAY");
            Assert.Equal(("play", "Track 01"), (master.State, master.Title1));
            rig.Run("group GROUPSKIPFWD");
            Assert.Equal("Track 02", master.Title1);
            rig.Run("group GROUPSKIPBACK");
            Assert.Equal("Track 01", master.Title1);
            rig.Run("group GROUPPAUSE");
            Assert.Equal("pause", master.State);
        }

        [Fact]
        public void VolumeStepsAndMuteReachEveryMember()
        {
            using var rig = Grouping();
            Form(rig, "Lounge", "Study");
            var members = new[] { "Kitchen", "Lounge", "Study" }.Select(n => rig.Players[n]).ToList();
            // Setting volume is confirmed through GROUPVOLUME_FB# before each member's own volume
            // is checked.
            rig.Run("group GROUPVOLUME# 30");
            rig.WaitFor("group GROUPVOLUME_FB#", "30");
            Assert.All(members, p => Assert.Equal(30, p.Volume));
            // One step up takes every member from 30 to 34, and the step down below returns them
            // to 30.
            rig.Run("group GROUPVOLSTEPUP2DB");
            rig.WaitFor("group GROUPVOLUME_FB#", "34");
            Assert.All(members, p => Assert.Equal(34, p.Volume));
            rig.Run("group GROUPVOLSTEPDOWN2DB");
            Assert.All(members, p => Assert.Equal(30, p.Volume));
            // Mute on and off are asserted on every member straight after Run.
            rig.Run("group GROUPMUTEON");
            Assert.All(members, p => Assert.True(p.Mute));
            rig.Run("group GROUPMUTEOFF");
            Assert.All(members, p => Assert.False(p.Mute));
        }
    }
}
