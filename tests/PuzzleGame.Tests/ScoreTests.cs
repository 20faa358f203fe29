using System.Linq;
using System.Net.Http;
using System.Threading;
using PuzzleGame.GameManagment;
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
            // Another player already holds a high score at this level.
            Post(server, "createPlayer", "username=bob");
            Post(server, "createScore", "username=bob&score=999999&difficuty=1");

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
            // The typed name under the better score.
            var rows = game.Do(g => g.mainScreen.scoreoid.scores.OrderBy(s => s.Position).Select(s => s.Username).ToList());
            Assert.Equal(new[] { "bob", "ada" }, rows);

            game.Click(422, 625);           // Exit, back to the menu
            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Menu, 10, "the menu");
        }
    }
}
