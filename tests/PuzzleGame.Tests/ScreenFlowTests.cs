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

        [Fact]
        public void OKeyOpensTheMenusOptionsAndTheirWayBackReturnsToTheMenu()
        {
            game.ToMenu();

            game.Key("o");
            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Options, 10, "the options screen");
            game.WaitUntil(g => g.mainScreen.screenMenu.optionsScreen.DrawBool && !g.mainScreen.screenMenu.optionsScreen.fadeIn, 10, "the options page");

            // The Full Screen row's Yes and No.
            game.Click(425, 715);
            game.WaitUntil(g => g.graphics.IsFullScreen, 5, "full screen");
            game.Click(366, 715);
            game.WaitUntil(g => !g.graphics.IsFullScreen, 5, "a window");

            // The page's "Main Menu" area: the ring's right half, with the ring at the left edge.
            game.Click(80, 384);
            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Menu, 10, "the menu");
        }

        [Fact]
        public void ALostRoundReachesTheGameOverScreen()
        {
            game.StartArcadeRound(1);

            game.Do(g => GameFixture.Scene.timer.seconds = 0);

            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Gameover, 20, "the game-over screen");
        }
    }
}
