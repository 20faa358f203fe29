using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using PuzzleGame.GameManagment;
using PuzzleGame.GameManagment.Scoreoid;
using Xunit;

namespace PuzzleGame.Tests
{
    [Collection("Game")]
    public class ScoreTests
    {
        readonly GameFixture game;

        public ScoreTests(GameFixture game)
        {
            this.game = game;
        }

        static string Post(string server, string call, string form)
        {
            using (var client = new HttpClient())
            {
                var content = new StringContent(form, System.Text.Encoding.ASCII, "application/x-www-form-urlencoded");
                return client.PostAsync(server + "/api/" + call, content).Result.Content.ReadAsStringAsync().Result;
            }
        }

        [Fact]
        public void AScoreIsSubmittedFromTheGameOverScreenAndListedInOrder()
        {
            string server = game.ScoreServer;
            // Another player already holds a high score at this level, and a third one at level 2.
            Post(server, "createPlayer", "username=bob");
            Post(server, "createScore", "username=bob&score=999999&difficulty=1");
            Post(server, "createPlayer", "username=carol");
            Post(server, "createScore", "username=carol&score=5&difficulty=2");

            game.StartArcadeRound(1);
            game.Do(g => GameFixture.Scene.timer.seconds = 0);
            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Gameover, 20, "the game-over screen");
            game.WaitUntil(g => !GameOverScreen.scoreTriger, 10, "the round's results");

            game.Click(512, 645);           // the score button
            game.WaitUntil(g => g.mainScreen.scoreoid.Active, 10, "the score page");

            // An empty name is refused: the page stays on the name entry.
            game.Click(500, 410);           // into the name box, which clears its hint
            game.Click(505, 467);           // Enter Score
            Assert.True(game.Do(g => g.mainScreen.scoreoid.accountLoginPage));

            foreach (string letter in new[] { "a", "d", "a" })
            {
                game.Key(letter);
                Thread.Sleep(250);          // the box takes one letter per 11 frames
            }
            game.Click(505, 467);
            game.WaitUntil(g => !g.mainScreen.scoreoid.accountLoginPage, 10, "the score to be sent");

            game.Click(505, 357);           // Refresh
            game.WaitUntil(g => g.mainScreen.scoreoid.scores.Count == 2, 10, "both scores in the list");
            // The typed name under the better score, and only this level's scores.
            var rows = game.Do(g => g.mainScreen.scoreoid.scores.OrderBy(s => s.Position).Select(s => s.Username).ToList());
            Assert.Equal(new[] { "bob", "ada" }, rows);

            // With the score server down, a refresh shows the connection error and the page stays.
            game.WaitUntil(g => !ScoreSystem.displaySuccess, 10, "the last banner to go");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string down = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("SCORE_SERVER", down);
            try
            {
                game.Click(505, 357);
                game.WaitUntil(g => ScoreSystem.displaySuccess && !ScoreSystem.success, 10, "the connection error");
            }
            finally
            {
                Environment.SetEnvironmentVariable("SCORE_SERVER", server);
            }
            Assert.True(game.Do(g => g.mainScreen.scoreoid.Active));

            game.Click(422, 625);           // Exit, back to the menu
            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Menu, 10, "the menu");
        }

        void OpenHighScores()
        {
            game.WaitUntil(g => g.mainScreen.screenMenu.mainMenu.DrawBool && !g.mainScreen.screenMenu.mainMenu.fadeIn, 20, "the menu ring");
            game.Do(g =>
            {
                MenuScreen.currentMainSlice = 1;
                g.mainScreen.screenMenu.mainMenu.SelectMenu();
            });
            game.WaitUntil(g => g.mainScreen.screenMenu.highScoresScreen.DrawBool && !g.mainScreen.screenMenu.highScoresScreen.fadeIn, 20, "the high scores");
        }

        [Fact]
        public void HighScoresListAScoreAddedSinceTheLastVisit()
        {
            // The list shows the current level's scores: a level no other test posts to.
            game.ToMenu();
            int level = game.Do(g => g.mainScreen.mainGameLoop.LEVEL = 9);
            OpenHighScores();

            // The way back: the ring's upper right quarter, with the ring at the left edge.
            Rectangle back = game.Do(g => (Rectangle)typeof(ScoreideMenu).GetField("menuClickRectangle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g.mainScreen.screenMenu.highScoresScreen));
            game.Click(back.Center.X, back.Center.Y);
            game.WaitUntil(g => !g.mainScreen.screenMenu.highScoresScreen.DrawBool, 20, "the high scores to close");

            Post(game.ScoreServer, "createPlayer", "username=eve");
            Post(game.ScoreServer, "createScore", "username=eve&score=7&difficulty=" + level);
            OpenHighScores();
            game.WaitUntil(g => g.mainScreen.scoreoid.scores.Any(s => s.Username == "eve"), 10, "the new score");
        }
    }
}
