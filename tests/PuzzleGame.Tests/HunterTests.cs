using System.Linq;
using PuzzleGame.GameObjects;
using Xunit;

namespace PuzzleGame.Tests
{
    [Collection("Game")]
    public class HunterTests
    {
        readonly GameFixture game;

        public HunterTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void TrojanHunterDestroysAnUnusedTrojanAtArcadeLevel8()
        {
            game.StartArcadeRound(8);
            Assert.True(game.Do(g => GameFixture.Scene._RunTrojanHunter));

            // Enough points earned: the point manager asks for a trojan as a group is scored.
            game.Do(g => GameFixture.Scene.pointManager.deployTrojan = true);
            game.MakeCentreGroup();
            game.WaitUntil(g => GameFixture.Scene.trojanHunter.currTrackedNode != null, 20, "the trojan to land and be tracked");
            Node trojan = game.Do(g => GameFixture.Scene.trojanHunter.currTrackedNode);
            Assert.Equal("trojanNode", trojan.type);

            // The player's score just before and just after the trojan goes, from a score that
            // the penalty can't take below zero.
            game.Do(g => GameFixture.Scene.pointManager.TotalPlayerScore = 1000);
            int seconds = game.Do(g => GameFixture.Scene.trojanHunter.trackForSeconds);
            int scoreBefore = 0, scoreAfter = 0;
            game.WaitUntil(g =>
            {
                int score = GameFixture.Scene.pointManager.TotalPlayerScore;
                if (GameFixture.Scene.nodesList.Contains(trojan))
                {
                    scoreBefore = score;
                    return false;
                }
                scoreAfter = score;
                return true;
            }, seconds + 5, "the hunter to destroy the trojan");

            Assert.Null(game.Do(g => GameFixture.Scene.trojanHunter.currTrackedNode));
            // The penalty is the arcade mode's third tier at the default, medium difficulty.
            Assert.Equal(scoreBefore - 50, scoreAfter);
            // Only one trojan per request: none comes back on its own.
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count == 36, 20, "the column to refill");
            Assert.DoesNotContain("trojanNode", game.Do(g => GameFixture.Scene.nodesList.Select(n => n.type).ToList()));
        }
    }
}
