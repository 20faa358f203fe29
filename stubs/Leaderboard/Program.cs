using System;
using System.Threading;

namespace Leaderboard
{
    static class Program
    {
        /// <summary>Serves until stopped: dotnet Leaderboard.dll [http://127.0.0.1:5123/]</summary>
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5123/";
            new LeaderboardServer(prefix).Start();
            Console.WriteLine("Leaderboard stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
