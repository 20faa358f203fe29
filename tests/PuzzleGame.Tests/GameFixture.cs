using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Leaderboard;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PuzzleGame;
using PuzzleGame.GameManagment;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PuzzleGame.Tests
{
    /// <summary>
    /// Runs the real game on its own thread, the way Program starts it, under the X server of
    /// xvfb-run. Tests read and change its state through Do, which runs on the game thread
    /// between two frames, and press keys through xdotool as a player would.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        readonly ConcurrentQueue<Action> pending = new ConcurrentQueue<Action>();
        readonly Thread thread;
        Exception crash;

        internal PuzzleGame1 Game;

        /// <summary>The leaderboard stand-in the game's score requests go to.</summary>
        internal readonly string ScoreServer;
        readonly LeaderboardServer leaderboard;

        public GameFixture()
        {
            // The game opens its text files relative to the working folder.
            Environment.CurrentDirectory = AppContext.BaseDirectory;

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            ScoreServer = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            leaderboard = new LeaderboardServer(ScoreServer + "/");
            leaderboard.Start();
            Environment.SetEnvironmentVariable("SCORE_SERVER", ScoreServer);

            var created = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                try
                {
                    Game = new PuzzleGame1();
                    Game.InactiveSleepTime = TimeSpan.Zero;
                    Game.Components.Add(new Driver(Game, pending));
                    created.Set();
                    Game.Run();
                }
                catch (Exception e)
                {
                    crash = e;
                    created.Set();
                }
            });
            thread.Start();
            created.Wait();
            WaitUntil(g => g.mainScreen.IntroScreen != null, 60, "the intro screen");
        }

        /// <summary>Runs f on the game thread before the next frame's update.</summary>
        internal T Do<T>(Func<PuzzleGame1, T> f)
        {
            var result = new TaskCompletionSource<T>();
            pending.Enqueue(() =>
            {
                try { result.SetResult(f(Game)); }
                catch (Exception e) { result.SetException(e); }
            });
            while (!result.Task.Wait(100))
            {
                if (crash != null || !thread.IsAlive)
                {
                    throw new InvalidOperationException("The game stopped", crash);
                }
            }
            return result.Task.GetAwaiter().GetResult();
        }

        internal void Do(Action<PuzzleGame1> a)
        {
            Do(g => { a(g); return true; });
        }

        internal void WaitUntil(Func<PuzzleGame1, bool> condition, int seconds, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!Do(condition))
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                {
                    throw new TimeoutException("Waited " + seconds + " s for " + what);
                }
                Thread.Sleep(100);
            }
        }

        internal GameScreenController.Screens Screen
        {
            get { return Do(g => g.mainScreen.currentScreen); }
        }

        /// <summary>
        /// Presses a key in the game window and lets it go once a frame has seen it down, as a
        /// quick press would be (frames can stall for longer than a press lasts).
        /// </summary>
        internal void Key(string key)
        {
            var xnaKey = key == "Return" ? Keys.Enter : (Keys)Enum.Parse(typeof(Keys), key, true);
            string title = Do(g => g.Window.Title);
            Xdotool("search", "--name", title, "windowfocus", "--sync", "keydown", key);
            WaitUntil(g => g.newState.IsKeyDown(xnaKey), 5, "the key " + key);
            Xdotool("keyup", key);
            WaitUntil(g => g.newState.IsKeyUp(xnaKey), 5, "the key " + key + " to rise");
        }

        /// <summary>
        /// Presses the left mouse button at a point of the game window, placed where the game
        /// takes its window to be (Xvfb has no window manager to move it to full screen).
        /// </summary>
        internal void Click(int x, int y)
        {
            Rectangle window = Do(g => g.Window.ClientBounds);
            Xdotool("mousemove", (window.X + x).ToString(), (window.Y + y).ToString(), "mousedown", "1");
            WaitUntil(g => g.currMouseState.LeftButton == ButtonState.Pressed, 5, "the press");
            Xdotool("mouseup", "1");
            WaitUntil(g => g.currMouseState.LeftButton == ButtonState.Released, 5, "the release");
        }

        static void Xdotool(params string[] arguments)
        {
            var start = new ProcessStartInfo("xdotool") { UseShellExecute = false };
            foreach (string argument in arguments)
            {
                start.ArgumentList.Add(argument);
            }
            using (var p = Process.Start(start))
            {
                p.WaitForExit();
            }
        }

        /// <summary>From the intro (or wherever a test left the game) to the menu ring.</summary>
        internal void ToMenu()
        {
            if (Screen == GameScreenController.Screens.Intro)
            {
                Key("Tab");
                WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Message, 20, "the message screen");
            }
            if (Screen == GameScreenController.Screens.Message)
            {
                Key("F10");
            }
            else if (Screen != GameScreenController.Screens.Menu)
            {
                Do(g => g.mainScreen.currentScreen = GameScreenController.Screens.Menu);
            }
            WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Menu, 20, "the menu");
        }

        /// <summary>
        /// From the menu into a round, as the menu's play slice starts one, at the given arcade
        /// level; returns once the generators have filled the board.
        /// </summary>
        internal void StartArcadeRound(int level)
        {
            ToMenu();
            Do(g =>
            {
                MenuScreen.currentMainSlice = 6;
                g.mainScreen.screenMenu.mainMenu.SelectMenu();
                g.mainScreen.mainGameLoop.LEVEL = level;
            });
            WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Game, 20, "the round");
            WaitUntil(g => Scene.nodesList.Count == 36 && Scene.nodesList.TrueForAll(n => n.isSettled), 30, "a full board");
        }

        /// <summary>
        /// Turns the four centre nodes into the goal colour, as a rotation would bring them
        /// together, and returns the player's score before they are scored.
        /// </summary>
        internal int MakeCentreGroup()
        {
            return Do(g =>
            {
                var centre = new[] { new Point(3, 3), new Point(4, 3), new Point(3, 4), new Point(4, 4) };
                foreach (var node in Scene.nodesList.FindAll(n => Array.IndexOf(centre, n.gridPoint) >= 0))
                {
                    node.type = Scene.pointManager.goalColourString;
                    node.actualColour = Scene.pointManager.goalColour;
                }
                return Scene.pointManager.TotalPlayerScore;
            });
        }

        internal static PuzzleGame.GameObjects.Scene Scene
        {
            get { return PuzzleGame.GameObjects.MainGame.mainScene; }
        }

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                pending.Enqueue(() => Game.Exit());
                thread.Join(20000);
            }
            leaderboard.Dispose();
        }

        /// <summary>Runs the queued test actions on the game thread.</summary>
        class Driver : GameComponent
        {
            readonly ConcurrentQueue<Action> pending;

            public Driver(Game game, ConcurrentQueue<Action> pending) : base(game)
            {
                this.pending = pending;
            }

            public override void Update(GameTime gameTime)
            {
                Action action;
                while (pending.TryDequeue(out action))
                {
                    action();
                }
            }
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
