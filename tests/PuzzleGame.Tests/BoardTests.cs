using System.Linq;
using PuzzleGame.GameObjects;
using Xunit;

namespace PuzzleGame.Tests
{
    [Collection("Game")]
    public class BoardTests
    {
        readonly GameFixture game;

        public BoardTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void GeneratorsFillTheBoardAndRefillAScoredGroup()
        {
            game.StartArcadeRound(1);

            var colours = game.Do(g => GameFixture.Scene.nodesList.Select(n => n.type).Distinct().ToList());
            Assert.Subset(new[] { "Red", "Yellow", "Green", "Blue" }.ToHashSet(), colours.ToHashSet());

            // A released shield comes with the refill, from generator 4.
            game.Do(g => GameFixture.Scene.pointManager.deployShield = true);
            int scoreBefore = game.MakeCentreGroup();

            game.WaitUntil(g => GameFixture.Scene.pointManager.TotalPlayerScore > scoreBefore, 10, "the group to score");
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count < 36, 10, "the group to leave the board");
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count == 36 && GameFixture.Scene.nodesList.TrueForAll(n => n.isSettled), 30, "the columns to refill");
            Assert.Equal(6, game.Do(g => GameFixture.Scene.nodesList.Count(n => n.gridPoint.X == 3)));
            var shields = game.Do(g => GameFixture.Scene.nodesList.Where(n => n.type == "shieldNode").Select(n => n.gridPoint.X).ToList());
            Assert.Equal(new[] { 4 }, shields);
        }

        [Fact]
        public void AShieldPushedIntoTheRightGrabberGoesToTheSystemsLastShield()
        {
            // Arcade level 3: the system holds a single shield.
            game.StartArcadeRound(3);
            Assert.Equal(1, game.Do(g => GameFixture.Scene.enemyScoreBar.shieldList.Count));

            // A shield node brought into the right grabber's cell.
            game.Do(g =>
            {
                var node = GameFixture.Scene.nodesList.First(n => n.gridPoint == new Microsoft.Xna.Framework.Point(6, 4));
                node.type = "shieldNode";
                node.texture = Scene.shieldNode;
            });

            game.WaitUntil(g => GameFixture.Scene.enemyScoreBar.shieldList.Count == 2, 10, "the system to take the shield");
            Assert.DoesNotContain("shieldNode", game.Do(g => GameFixture.Scene.nodesList.Select(n => n.type).ToList()));
        }
    }
}
