using System;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>
    /// What BluOSClient, BluOSGroup and BluOSInfo share: the delegate types SIMPL+ assigns, and the
    /// way to find, reach and watch one player.
    /// </summary>
    public abstract class BluOSBase
    {
        public delegate void SPlusDelegate();
        public delegate void SPlusIntegerDelegate(ushort value);
        public delegate void SPlusStateDelegate(ushort state);
        public delegate void SPlusStringDelegate(SimplSharpString value);
        public delegate void SPlusIndexedStateDelegate(ushort index, ushort state);
        public delegate void SPlusMenuItemDelegate(ushort index, SimplSharpString label, SimplSharpString url, SimplSharpString info);

        const int BasePort = 11000, RetryMs = 5000;
        readonly object sync = new object();
        int generation;
        Action lost;

        /// <summary>The player this object talks to, once it has answered; null before.</summary>
        internal PlayerApi Player { get; private set; }
        internal bool DebugOn { get; set; }
        internal string Language { get; set; } = "";

        /// <summary>
        /// Finds the player (an IP address as it is, else a discovered player's name) and calls
        /// connected once it answers /SyncStatus; while it does not, offline is called and a new try
        /// follows every 5 s. A later call replaces an earlier one.
        /// </summary>
        protected void Connect(string nameOrIp, ushort zone, ushort adapter, Action<XElement> connected, Action offline)
        {
            Discovery.Start(adapter);
            var byAddress = IPAddress.TryParse(nameOrIp, out _);
            var current = Interlocked.Increment(ref generation);
            Player = null;
            Start(() =>
            {
                while (current == generation)
                {
                    var found = byAddress ? null : Discovery.Find(nameOrIp);
                    var player = byAddress ? new PlayerApi(this, nameOrIp, BasePort + 10 * zone)
                        : found == null ? null : new PlayerApi(this, found.Address, found.Port + 10 * zone);
                    var sync = player?.Get("/SyncStatus");
                    if (current != generation) return;
                    if (sync != null)
                    {
                        Player = player;
                        connected(sync);
                        return;
                    }
                    offline();
                    if (byAddress) Thread.Sleep(RetryMs);
                    else Discovery.WaitForChange(RetryMs);
                }
            });
            lost = () =>
            {
                offline();
                Connect(nameOrIp, zone, adapter, connected, offline);
            };
        }

        /// <summary>Long-polls a command of the current player; each answer goes to answered.</summary>
        protected void Watch(string command, Action<XElement> answered)
        {
            var player = Player;
            Start(() =>
            {
                var etag = "";
                while (Player == player)
                {
                    var answer = player.Get($"{command}?timeout=100&etag={Uri.EscapeDataString(etag)}", 110);
                    if (Player != player) return;
                    if (answer == null)
                    {
                        lock (sync)
                        {
                            if (Player != player) return;
                            Player = null;
                        }
                        lost();
                        return;
                    }
                    etag = (string)answer.Attribute("etag") ?? "";
                    answered(answer);
                }
            });
        }

        /// <summary>Sends a command to the current player, if there is one.</summary>
        protected void Send(string pathAndQuery) => Player?.Get(pathAndQuery);

        static void Start(ThreadStart work) => new Thread(work) { IsBackground = true }.Start();
    }
}
