using PuzzleGame.GameManagment;
using Xunit;

namespace PuzzleGame.Tests
{
    [Collection("Game")]
    public class ScreenFlowTests
    {
        readonly GameFixture game;

        public ScreenFlowTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void IntroAndMessageLeadToTheMenuRing()
        {
            game.ToMenu();

            Assert.Equal(6, game.Do(g => g.mainScreen.screenMenu.mainMenu.mainSlices.Count));
            Assert.Equal(1024, game.Do(g => g.GraphicsDevice.Viewport.Width));
        }
    }
}
