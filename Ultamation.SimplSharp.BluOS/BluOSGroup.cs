/*
 * Controls a BluOS group through its master player, reached by name or address with no offline
 * action. Once connected, it long-polls /SyncStatus for the group's master name, group name and
 * slaves, and /Status for its volume; each answer raises UpdateGroupInformation. SIMPL+ then asks
 * IsPlayerInGroup slot by slot, which looks up the discovery slot's player and compares its
 * address with the master's and the slaves'. AddPlayer and RemovePlayer only mark slots;
 * ConfigureGroup compares the marks with the current slaves and sends the needed AddSlave and
 * RemoveSlave requests. Group transport and volume commands go to the master with tell_slaves=1.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>A group of players: one master, its slaves; the slots are the shared slot table.</summary>
    public class BluOSGroup : BluOSBase
    {
        public SPlusDelegate UpdateGroupInformation;
        public SPlusIntegerDelegate UpdateGroupVolume;

        public SimplSharpString GroupMaster { get; private set; } = "";
        public SimplSharpString GroupName { get; private set; } = "";
        public ushort GroupIsActive { get; private set; }
        public ushort GroupSize { get; private set; }

        /// <summary>
        /// One selection flag per discovery slot, indexed by the same slot number; only
        /// ConfigureGroup reads it.
        /// </summary>
        readonly bool[] selected = new bool[Discovery.SlotCount];
        /// <summary>
        /// Rebuilt from each /SyncStatus answer; the slave's id attribute is what is compared with
        /// player addresses.
        /// </summary>
        List<(string Address, string Port)> slaves = new List<(string, string)>();

        public void Initialise(SimplSharpString nameOrIp, ushort zone) =>
            Connect(nameOrIp, zone, 0, Connected, () => { });

        void Connected(XElement sync)
        {
            SyncChanged(sync);
            // Removing first keeps a reconnect from subscribing the handler twice; removing a
            // handler that is not subscribed does nothing.
            Discovery.Changed -= SlotsChanged;
            Discovery.Changed += SlotsChanged;
            Watch("/SyncStatus", SyncChanged);
            // The volume comes from the master's /Status element; SyncChanged uses the volume
            // attribute of /SyncStatus instead.
            Watch("/Status", status => Changed((string)status.Element("volume")));
        }

        /// <summary>A player found, lost or pinned to another slot: IsPlayerInGroup is read again.</summary>
        void SlotsChanged() => UpdateGroupInformation?.Invoke();

        void SyncChanged(XElement sync)
        {
            GroupMaster = (string)sync.Attribute("name") ?? "";
            GroupName = (string)sync.Attribute("group") ?? "";
            slaves = sync.Elements("slave").Select(s => ((string)s.Attribute("id"), (string)s.Attribute("port"))).ToList();
            // Two slaves give active 1 and size 3; a lone player gives 0 and 0, not a size of 1.
            GroupIsActive = (ushort)(slaves.Count > 0 ? 1 : 0);
            GroupSize = (ushort)(slaves.Count > 0 ? slaves.Count + 1 : 0);
            Changed((string)sync.Attribute("volume"));
        }

        void Changed(string volume)
        {
            UpdateGroupInformation?.Invoke();
            // A missing or non-numeric volume skips only the volume update; the information event
            // is still raised.
            if (ushort.TryParse(volume, out var level)) UpdateGroupVolume?.Invoke(level);
        }

        /// <summary>1 when the slot's player is the master or a slave of an active group.</summary>
        public ushort IsPlayerInGroup(ushort slot)
        {
            var player = Discovery.InSlot(slot);
            var master = Player;
            // 0 for an empty slot, a slot whose player was never heard, no connection, or no
            // slaves.
            if (player == null || master == null || GroupIsActive == 0) return 0;
            return (ushort)(player.Address == master.Address || slaves.Any(s => s.Address == player.Address) ? 1 : 0);
        }

        public void AddPlayer(ushort slot) => Select(slot, true);
        public void RemovePlayer(ushort slot) => Select(slot, false);

        void Select(ushort slot, bool state)
        {
            // Slots from 32 upward are ignored.
            if (slot < selected.Length) selected[slot] = state;
        }

        /// <summary>Adds each selected player that is not the master and not yet a slave; removes each slave not selected.</summary>
        public void ConfigureGroup()
        {
            var master = Player;
            if (master == null) return;
            // If slots 0 and 2 are selected and slot 2 holds the master, only slot 0's player is
            // wanted; empty slots drop out.
            var wanted = Enumerable.Range(0, selected.Length).Where(slot => selected[slot]).Select(Discovery.InSlot)
                .Where(player => player != null && player.Address != master.Address).ToList();
            foreach (var player in wanted.Where(p => slaves.All(s => s.Address != p.Address)))
                Send($"/AddSlave?slave={player.Address}&port={player.Port}");
            // Slaves in no selected slot are removed, including those not in any slot; the slaves
            // list itself changes only when the next /SyncStatus answer arrives.
            foreach (var slave in slaves.Where(s => wanted.All(p => p.Address != s.Address)))
                Send($"/RemoveSlave?slave={slave.Address}&port={slave.Port}");
        }

        public void DissolveGroup()
        {
            // Works from the last /SyncStatus answer; with no player connected, Send does nothing.
            foreach (var slave in slaves) Send($"/RemoveSlave?slave={slave.Address}&port={slave.Port}");
        }

        public void Play() => Send("/Play");
        public void Pause() => Send("/Pause");
        public void SkipFwd() => Send("/Skip");
        public void SkipBack() => Send("/Back");
        /// <summary>
        /// Steps the master's volume by 2 dB, and tell_slaves=1 passes the change on to the slaves.
        /// </summary>
        public void VolUp() => Send("/Volume?db=2&tell_slaves=1");
        public void VolDown() => Send("/Volume?db=-2&tell_slaves=1");
        public void MuteGroup(ushort state) => Send($"/Volume?mute={state}&tell_slaves=1");
        public void VolumeGroup(ushort level) => Send($"/Volume?level={level}&tell_slaves=1");
    }
}
