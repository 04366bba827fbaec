using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BluOSPlayer;
using SimplHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BluOS.Tests
{
    /// <summary>Stand-in players on fresh loopback addresses, and the modules as SimplHost loads them.</summary>
    public sealed class Rig : IDisposable
    {
        static int nextAddress = 10;
        readonly Dictionary<string, string> addresses = new Dictionary<string, string>();

        /// <summary>Players such as "Kitchen" or "Study:fixed", each on the next free 127.0.0.x.</summary>
        public Rig(params string[] players)
        {
            // The projection is lazy and runs once, at the ToArray below, so each player takes
            // exactly one address.
            var specs = players.Select(p =>
            {
                var parts = p.Split(':');
                // A repeated name overwrites the earlier entry in addresses.
                addresses[parts[0]] = $"127.0.0.{Interlocked.Increment(ref nextAddress)}";
                return $"{parts[0]}@{addresses[parts[0]]}{(parts.Length > 1 ? ":" + parts[1] : "")}";
            });
            Players = new PlayerNetwork(specs.ToArray());
        }

        public PlayerNetwork Players { get; }
        public SimplProgram Program { get; private set; }
        public ConcurrentQueue<string> Lines { get; } = new ConcurrentQueue<string>();

        public string Address(string player) => addresses[player];

        /// <summary>
        /// A second Load replaces Program, but Lines keeps every earlier line.
        /// </summary>
        public SimplProgram Load(params string[] parameters) => Program = new SimplProgram(parameters, Lines.Enqueue);

        public void Run(params string[] commands)
        {
            foreach (var command in commands) Program.Execute(command);
        }

        /// <summary>
        /// An output the program never set reads as null.
        /// </summary>
        public string this[string output] => Program.Outputs.TryGetValue(output, out var value) ? value : null;

        public static void WaitUntil(Func<bool> condition, string what, int milliseconds = 8000)
        {
            var clock = Stopwatch.StartNew();
            // The condition is tested before any sleep, so one already true returns at once.
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds) Assert.Fail("timed out waiting for " + what);
                Thread.Sleep(20);
            }
        }

        /// <summary>Waits until an output ("driver IS_PLAYING_FB") holds a value.</summary>
        public void WaitFor(string output, string value) =>
            WaitUntil(() => this[output] == value, $"{output} = {value} (it is {this[output] ?? "unset"})");

        /// <summary>The info module's slot (1-based) that shows a player's name.</summary>
        public int SlotOf(string name)
        {
            // Waiting first on any slot showing the name lets the scan below find it; a slot
            // beyond 32 would make First throw.
            WaitUntil(() => Program.Outputs.Any(o => o.Key.StartsWith("info PLAYERNAME$[") && o.Value == name), "a slot for " + name);
            return Enumerable.Range(1, 32).First(i => this[$"info PLAYERNAME$[{i}]"] == name);
        }

        /// <summary>Runs work with the console (the library's debug lines, the stand-in's requests) captured.</summary>
        public static void Console(Action<Func<string>> work)
        {
            var printed = new StringWriter();
            var before = System.Console.Out;
            // The synchronized wrapper serializes writes coming from several threads into the one
            // StringWriter.
            System.Console.SetOut(TextWriter.Synchronized(printed));
            // work receives ToString, so it can read everything printed so far at any point, and
            // the finally block restores the console even when work throws.
            try { work(printed.ToString); }
            finally { System.Console.SetOut(before); }
        }

        public void Dispose() => Players.Dispose();
    }
}
