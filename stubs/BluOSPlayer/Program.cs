// Stand-in BluOS players from the command line: dotnet run --project stubs/BluOSPlayer -- Kitchen@127.0.0.2 Study@127.0.0.4:fixed
using System;
using System.Threading;

namespace BluOSPlayer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: BluOSPlayer Name@127.0.0.x[:fixed] ...");
                Environment.Exit(2);
            }
            using (var network = new PlayerNetwork(args))
            {
                foreach (var player in network.Players)
                    Console.WriteLine($"BluOS player stand-in {player.Name} at {player.Address}:{player.Port}{(player.Fixed ? " (fixed volume)" : "")}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
