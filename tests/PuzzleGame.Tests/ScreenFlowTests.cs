/*
 * Drives the running game through a shared fixture to check screen changes: from the intro to the
 * menu ring, into options and back, a turn to quit cut short, quitting from the pause screen, and
 * a lost round. Each test first sets a known state with ToMenu or StartArcadeRound, then sends
 * keys or clicks and polls game state with WaitUntil, which takes a time limit in seconds and a
 * description of what it waits for.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using PuzzleGame.GameManagment;
using Xunit;

namespace PuzzleGame.Tests
{
    /// <summary>
    /// Sharing the "Game" collection makes xUnit run these tests one after another, so they never
    /// drive the one game at the same time.
    /// </summary>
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
            // The fixed clicks in these tests are screen coordinates that assume this 1024-wide
            // viewport.
            Assert.Equal(1024, game.Do(g => g.GraphicsDevice.Viewport.Width));
        }

        [Fact]
        public void OKeyOpensTheMenusOptionsAndTheirWayBackReturnsToTheMenu()
        {
            game.ToMenu();

            game.Key("o");
            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Options, 10, "the options screen");
            // No click is sent until the page is drawn and its fade-in has ended.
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
        public void AStepToAnotherSliceWhileTurningToQuitKeepsTheGameRunning()
        {
            game.ToMenu();
            game.WaitUntil(g => g.mainScreen.screenMenu.mainMenu.DrawBool && !g.mainScreen.screenMenu.mainMenu.fadeIn && !g.mainScreen.screenMenu.turning, 10, "the ring at rest");
            // The quit slice's hit area is a private field, read by reflection so the click lands
            // at its centre.
            Rectangle quit = game.Do(g => (Rectangle)typeof(MainMenuOptions).GetField("quitClickMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g.mainScreen.screenMenu.mainMenu));
            Point centre = game.Do(g => g.GraphicsDevice.Viewport.Bounds.Center);

            game.Click(quit.Center.X, quit.Center.Y);
            // Checked straight after the click: the turn toward quit has already begun.
            Assert.True(game.Do(g => g.mainScreen.screenMenu.turning));
            // A click inside the ring steps on to another slice before the turn to quit ends.
            game.Click(centre.X, centre.Y);

            game.WaitUntil(g => !g.mainScreen.screenMenu.turning, 10, "the turn to end");
            // This half second after the turn ends gives any quit time to take effect before the
            // checks.
            System.Threading.Thread.Sleep(500);
            Assert.False(game.Do(g => MenuScreen.quitGame));
            Assert.Equal(GameScreenController.Screens.Menu, game.Screen);
        }

        [Fact]
        public void QuitIsChosenFromThePauseScreenWithTheKeyboard()
        {
            game.StartArcadeRound(1);

            game.Key("Escape");
            game.WaitUntil(g => GameFixture.Scene.gamePaused, 10, "the pause screen");
            // Down moves the selection one row down to the quit entry, and Return chooses it.
            game.Key("Down");
            game.Key("Return");

            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Menu, 20, "the menu");
        }

        [Fact]
        public void ALostRoundReachesTheGameOverScreen()
        {
            game.StartArcadeRound(1);

            // With no seconds left on the timer, the round ends as lost without any play.
            game.Do(g => GameFixture.Scene.timer.seconds = 0);

            game.WaitUntil(g => g.mainScreen.currentScreen == GameScreenController.Screens.Gameover, 20, "the game-over screen");
        }
    }
}
