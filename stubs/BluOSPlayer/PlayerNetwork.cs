// Stand-in for BluOS players on a network (devices these machines lack): each player's HTTP API on
// address:11000 (loopback addresses only) and LSDP discovery on UDP 11430. Tests start it in-process;
// Program starts it from the command line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace BluOSPlayer
{
    public sealed class PlayerNetwork : IDisposable
    {
        const int LsdpPort = 11430;
        static readonly byte[] Header = { 6, (byte)'L', (byte)'S', (byte)'D', (byte)'P', 1 };
        readonly List<TcpListener> listeners = new List<TcpListener>();
        readonly UdpClient discovery;

        /// <summary>Starts players given as Name@address, or Name@address:fixed for a fixed volume.</summary>
        public PlayerNetwork(params string[] players)
        {
            foreach (var spec in players)
            {
                var at = spec.Split('@');
                var address = at[1].Split(':');
                // Only loopback addresses are accepted, and all the players run in this one
                // process, each on its own loopback address; real players are separate devices on
                // a network.
                if (!IPAddress.TryParse(address[0], out var ip) || !IPAddress.IsLoopback(ip))
                    throw new ArgumentException($"not Name@loopback-address[:fixed]: {spec}");
                var player = new Player(this, at[0], address[0], address.Length > 1 && address[1] == "fixed");
                Players.Add(player);
                var listener = new TcpListener(ip, player.Port);
                listener.Start();
                listeners.Add(listener);
                Start(() => Accept(listener, player));
            }
            discovery = new UdpClient();
            discovery.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            discovery.EnableBroadcast = true;
            discovery.Client.Bind(new IPEndPoint(IPAddress.Any, LsdpPort));
            Start(AnswerQueries);
            Announce();
        }

        public List<Player> Players { get; } = new List<Player>();
        public object Sync { get; } = new object();
        public bool Stopped { get; private set; }

        public Player this[string name] => Players.First(p => p.Name == name);

        static void Start(ThreadStart work) => new Thread(work) { IsBackground = true }.Start();

        void Accept(TcpListener listener, Player player)
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    Start(() => Serve(client, player));
                }
            }
            catch (Exception) when (Stopped) { }
        }

        /// <summary>One HTTP request: GET /Command?query, answered in XML, then the connection closes.</summary>
        void Serve(TcpClient client, Player player)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var target = (reader.ReadLine() ?? "").Split(' ').Skip(1).FirstOrDefault() ?? "/";
                    string language = null, line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        if (line.StartsWith("Accept-Language:", StringComparison.OrdinalIgnoreCase)) language = line.Substring(16).Trim();
                    Console.WriteLine($"{player.Name} {player.Address}: GET {target}{(language == null ? "" : " Accept-Language: " + language)}");
                    var question = target.IndexOf('?');
                    var query = (question < 0 ? "" : target.Substring(question + 1)).Split('&').Where(p => p != "")
                        .Select(p => p.Split(new[] { '=' }, 2))
                        .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p.Length > 1 ? p[1] : ""));
                    (int Status, XElement Body) answer;
                    lock (Sync) answer = player.Handle(question < 0 ? target : target.Substring(0, question), query);
                    if (Stopped) return;
                    var body = Encoding.UTF8.GetBytes(answer.Body.ToString(SaveOptions.DisableFormatting));
                    var head = Encoding.ASCII.GetBytes($"HTTP/1.1 {answer.Status} {(answer.Status == 200 ? "OK" : "Not Found")}\r\n" +
                        $"Content-Type: text/xml; charset=utf-8\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
                catch (IOException) { }
            }
        }

        /// <summary>Answers each LSDP Query for BluOS players (class 0x0001) with one Announce per player.</summary>
        void AnswerQueries()
        {
            try
            {
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    var data = discovery.Receive(ref from);
                    if (data.Length < Header.Length || !data.Take(Header.Length).SequenceEqual(Header)) continue;
                    for (int at = Header.Length; at + 2 < data.Length && data[at] > 2; at += data[at])
                        if (data[at + 1] == 'Q' && Enumerable.Range(0, data[at + 2]).Any(i => at + 4 + 2 * i < data.Length && data[at + 3 + 2 * i] == 0 && data[at + 4 + 2 * i] == 1))
                            Announce();
                }
            }
            catch (Exception) when (Stopped) { }
        }

        void Announce()
        {
            foreach (var player in Players)
            {
                var ip = IPAddress.Parse(player.Address).GetAddressBytes();
                var message = new List<byte> { 0, (byte)'A', 6, 0x90, 0x56, 0x82, ip[1], ip[2], ip[3], 4 };
                message.AddRange(ip);
                message.AddRange(new byte[] { 1, 0, 1, 0, 120, 4 });          // one record: class 0x0001, ttl 120, 4 texts
                // Every player here announces the same fixed model and software version, whatever
                // its name; a real player announces its own.
                foreach (var (key, value) in new[] { ("name", player.Name), ("port", player.Port.ToString()), ("model", "N130"), ("version", "4.2.0") })
                    foreach (var text in new[] { key, value })
                    {
                        message.Add((byte)Encoding.UTF8.GetByteCount(text));
                        message.AddRange(Encoding.UTF8.GetBytes(text));
                    }
                message[0] = (byte)message.Count;
                var packet = Header.Concat(message).ToArray();
                // Announcements go only to the loopback broadcast address, so only this machine
                // hears them; a real player broadcasts on the network it is attached to.
                discovery.Send(packet, packet.Length, new IPEndPoint(IPAddress.Parse("127.255.255.255"), LsdpPort));
            }
        }

        public void Dispose()
        {
            lock (Sync)
            {
                Stopped = true;
                Monitor.PulseAll(Sync);
            }
            foreach (var listener in listeners) listener.Stop();
            discovery.Close();
        }
    }
}
