/*
 * Keeps one process-wide table of BluOS players heard through LSDP, plus 32 named slots. The first
 * Start opens a UDP socket on the LSDP port, starts a receive thread and starts a 1 s timer; each
 * new adapter is queried once then, and all adapters every tenth tick. Received packets are read
 * into Announces, and Heard updates the player list and puts new names into free slots. Online
 * comes from the time a player was last heard, and the timer notices when that flips. Notify both
 * raises Changed and wakes the threads blocked in WaitForChange, which Connect uses to retry at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>A player heard on the network.</summary>
    internal class DiscoveredPlayer
    {
        public string Name, Address, Model;
        public int Port;
        public DateTime LastHeard;
        /// <summary>
        /// Online state as last reported, so Tick raises one notification when Online flips rather
        /// than one per tick.
        /// </summary>
        public bool WasOnline;
        /// <summary>
        /// Derived, not stored: a player goes offline 30 s after its last Announce.
        /// </summary>
        public bool Online => DateTime.UtcNow - LastHeard < TimeSpan.FromSeconds(30);
    }

    /// <summary>
    /// LSDP discovery, one table for the whole process: a Query for BluOS players (class 0x0001) to
    /// each adapter's broadcast address at start and every 10 s, and the Announces heard. The 32
    /// slots of BluOSInfo and BluOSGroup are kept here too.
    /// </summary>
    internal static class Discovery
    {
        public const int LsdpPort = 11430;
        public const int SlotCount = 32;
        /// <summary>
        /// Every received packet must begin with these bytes; the query sent out starts with them
        /// too.
        /// </summary>
        static readonly byte[] Header = { 6, (byte)'L', (byte)'S', (byte)'D', (byte)'P', 1 };
        static readonly object sync = new object();
        static readonly List<DiscoveredPlayer> players = new List<DiscoveredPlayer>();
        /// <summary>
        /// Slots hold names, not players, so a pinned name keeps its slot before the player is
        /// heard or after it goes away; InSlot looks the player up by name.
        /// </summary>
        static readonly string[] slots = new string[SlotCount];
        /// <summary>
        /// Start queries an adapter only when it is added here for the first time.
        /// </summary>
        static readonly HashSet<ushort> adapters = new HashSet<ushort>();
        static UdpClient socket;
        static Timer timer;
        /// <summary>
        /// Counts the 1 s timer ticks.
        /// </summary>
        static int ticks;

        /// <summary>Raised when a player is found, moves, or goes on- or offline, or a slot changes.</summary>
        public static event Action Changed;

        public static void Start(ushort adapter)
        {
            lock (sync)
            {
                // Only the first Start builds the socket, the receive thread and the timer; later
                // calls just register their adapter.
                if (socket == null)
                {
                    socket = new UdpClient();
                    socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    socket.EnableBroadcast = true;
                    socket.Client.Bind(new IPEndPoint(IPAddress.Any, LsdpPort));
                    new Thread(Receive) { IsBackground = true }.Start();
                    timer = new Timer(Tick, null, 1000, 1000);
                }
                // An adapter already registered returns without a new query; the query runs after
                // the lock is released.
                if (!adapters.Add(adapter)) return;
            }
            Query(adapter);
        }

        static void Tick(object state)
        {
            // Every tenth tick, so every 10 s, all adapters are queried again.
            if (++ticks % 10 == 0)
                lock (sync) foreach (var adapter in adapters.ToList()) Query(adapter);
            bool changed = false;
            lock (sync)
                foreach (var player in players.Where(p => p.Online != p.WasOnline))
                {
                    player.WasOnline = player.Online;
                    changed = true;
                }
            if (changed) Notify();
        }

        static void Query(ushort adapter)
        {
            var address = IPAddress.Parse(CrestronEthernetHelper.GetEthernetParameter(CrestronEthernetHelper.ETHERNET_PARAMETER_TO_GET.GET_CURRENT_IP_ADDRESS, (short)adapter)).GetAddressBytes();
            var mask = IPAddress.Parse(CrestronEthernetHelper.GetEthernetParameter(CrestronEthernetHelper.ETHERNET_PARAMETER_TO_GET.GET_CURRENT_IP_MASK, (short)adapter)).GetAddressBytes();
            // Each address byte is ORed with the inverse of its mask byte: a host byte of 20 under
            // a mask byte of 0 becomes 255, and bytes under a 255 mask stay as they are.
            var broadcast = new IPAddress(address.Select((b, i) => (byte)(b | ~mask[i])).ToArray());
            var packet = Header.Concat(new byte[] { 5, (byte)'Q', 1, 0, 1 }).ToArray();
            // A send failure is printed to the console and not thrown, so Start and Tick carry on.
            try { socket.Send(packet, packet.Length, new IPEndPoint(broadcast, LsdpPort)); }
            catch (SocketException e) { CrestronConsole.PrintLine("BluOS discovery: " + e.Message); }
        }

        static void Receive()
        {
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] data;
                // A receive error is skipped and the loop keeps listening; the thread never ends.
                try { data = socket.Receive(ref from); }
                catch (SocketException) { continue; }
                // The indexing and the IPAddress constructor throw on truncated data; the filter
                // below treats those as a malformed packet and drops it.
                try { Read(data); }
                catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException) { }   // a malformed packet
            }
        }

        /// <summary>Reads the Announces of one packet: each message starts with its length byte.</summary>
        static void Read(byte[] data)
        {
            // Packets that do not start with the header are ignored.
            if (data.Length < Header.Length || !data.Take(Header.Length).SequenceEqual(Header)) return;
            // data[at] is the message's length, so a message of length 40 at offset 6 is followed
            // by one at 46; a length of 0 or 1 ends the loop, since the offset would not move past
            // the type byte.
            for (int at = Header.Length; at + 1 < data.Length && data[at] > 1; at += data[at])
                if (data[at + 1] == 'A') ReadAnnounce(data, at + 2);
        }

        static void ReadAnnounce(byte[] data, int at)
        {
            at += 1 + data[at];                                    // node id
            // A length byte then that many address bytes: 4 give IPv4 text and 16 give IPv6; any
            // other length throws ArgumentException.
            var address = new IPAddress(data.Skip(at + 1).Take(data[at]).ToArray()).ToString();
            at += 1 + data[at];
            int records = data[at++];
            for (int r = 0; r < records; r++)
            {
                // The class id is two bytes, high byte first: bytes 0 and 1 give class 1.
                int classId = data[at] << 8 | data[at + 1];
                at += 4;                                           // class, ttl
                var text = new Dictionary<string, string>();
                // A count of key and value pairs follows, each string prefixed by its length byte.
                for (int count = data[at++]; count > 0; count--)
                {
                    var key = Encoding.UTF8.GetString(data, at + 1, data[at]);
                    at += 1 + data[at];
                    text[key] = Encoding.UTF8.GetString(data, at + 1, data[at]);
                    at += 1 + data[at];
                }
                // Only class 1 records with a name are kept; a missing or non-numeric port gives
                // 11000, and a missing model gives "".
                if (classId == 1 && text.TryGetValue("name", out var name))
                    Heard(name, address, text.TryGetValue("port", out var port) && int.TryParse(port, out var p) ? p : 11000,
                        text.TryGetValue("model", out var model) ? model : "");
            }
        }

        static void Heard(string name, string address, int port, string model)
        {
            bool changed;
            lock (sync)
            {
                var player = Find(name);
                // A new player, a new address or port, or a return from offline notifies; a change
                // of model alone does not.
                changed = player == null || player.Address != address || player.Port != port || !player.WasOnline;
                if (player == null) players.Add(player = new DiscoveredPlayer { Name = name });
                player.Address = address;
                player.Port = port;
                player.Model = model;
                player.LastHeard = DateTime.UtcNow;
                player.WasOnline = true;
                // Runs on every Announce, so a newly heard name takes a free slot straight away.
                FillSlots();
            }
            if (changed) Notify();
        }

        static void Notify()
        {
            // Wakes every thread in WaitForChange; Changed is raised after the lock is released.
            lock (sync) Monitor.PulseAll(sync);
            Changed?.Invoke();
        }

        /// <summary>Waits until the table changes, or the time ends.</summary>
        public static void WaitForChange(int milliseconds)
        {
            // Monitor.Wait gives up the lock while waiting and returns on a pulse or once the time
            // runs out.
            lock (sync) Monitor.Wait(sync, milliseconds);
        }

        public static DiscoveredPlayer Find(string name)
        {
            // The name match ignores case; the first player that matches is returned.
            lock (sync) return players.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A discovered player whose name is in no slot takes the lowest free one, in the order found.</summary>
        static void FillSlots()
        {
            // Players are walked in the order first heard, so earlier ones get lower slots: with
            // slots 0 and 2 taken, the next gets 1. Once the slots are full, the rest stay without
            // a slot.
            foreach (var player in players.Where(p => SlotOf(p.Name) < 0))
            {
                var free = Array.IndexOf(slots, null);
                if (free < 0) return;
                slots[free] = player.Name;
            }
        }

        static int SlotOf(string name) =>
            Array.FindIndex(slots, s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>Pins a name to a slot (it leaves any other slot); an empty name unpins the slot.</summary>
        public static void Pin(int slot, string name)
        {
            // An out-of-range slot is ignored, with no notification.
            if (slot < 0 || slot >= SlotCount) return;
            lock (sync)
            {
                var before = SlotOf(name);
                // Pinning A, held in slot 3, to slot 0 frees slot 3; whichever name held slot 0
                // loses it and FillSlots gives it the lowest free slot.
                if (before >= 0) slots[before] = null;
                slots[slot] = string.IsNullOrEmpty(name) ? null : name;
                // After an unpin, FillSlots may at once give the freed slot to a discovered player
                // that has none.
                FillSlots();
            }
            // Notifies after every valid pin, even when nothing changed.
            Notify();
        }

        /// <summary>The last used slot + 1.</summary>
        public static ushort UsedSlots
        {
            // With slots 0 and 5 used this is 6; with none used, FindLastIndex gives -1, so 0.
            get { lock (sync) return (ushort)(Array.FindLastIndex(slots, s => s != null) + 1); }
        }

        public static string SlotName(int slot)
        {
            // An out-of-range or empty slot gives "".
            lock (sync) return slot >= 0 && slot < SlotCount ? slots[slot] ?? "" : "";
        }

        /// <summary>The discovered player in a slot, or null.</summary>
        public static DiscoveredPlayer InSlot(int slot)
        {
            var name = SlotName(slot);
            // A name pinned but never heard gives null.
            return name == "" ? null : Find(name);
        }

        public static void PrintPlayers()
        {
            lock (sync)
                foreach (var p in players)
                    CrestronConsole.PrintLine($"BluOS player {p.Name} {p.Address}:{p.Port} {p.Model} {(p.Online ? "online" : "offline")}");
        }
    }
}
