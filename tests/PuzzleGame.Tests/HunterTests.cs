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
            int scoreBefore = game.Do(g => GameFixture.Scene.pointManager.TotalPlayerScore);

            int seconds = game.Do(g => GameFixture.Scene.trojanHunter.trackForSeconds);
            game.WaitUntil(g => !GameFixture.Scene.nodesList.Contains(trojan), seconds + 5, "the hunter to destroy the trojan");

            Assert.Null(game.Do(g => GameFixture.Scene.trojanHunter.currTrackedNode));
            Assert.True(game.Do(g => GameFixture.Scene.pointManager.TotalPlayerScore) < scoreBefore);
            // Only one trojan per request: none comes back on its own.
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count == 36, 20, "the column to refill");
            Assert.DoesNotContain("trojanNode", game.Do(g => GameFixture.Scene.nodesList.Select(n => n.type).ToList()));
        }
    }
}
