using System.Linq;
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

            int scoreBefore = game.MakeCentreGroup();

            game.WaitUntil(g => GameFixture.Scene.pointManager.TotalPlayerScore > scoreBefore, 10, "the group to score");
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count < 36, 10, "the group to leave the board");
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count == 36 && GameFixture.Scene.nodesList.TrueForAll(n => n.isSettled), 30, "the columns to refill");
            Assert.Equal(6, game.Do(g => GameFixture.Scene.nodesList.Count(n => n.gridPoint.X == 3)));
        }
    }
}
