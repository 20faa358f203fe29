/*
 * Reads player one's gamepad and turns it into main-menu navigation, puzzle commands during play,
 * and score-screen flags. Each of the three update methods reads GamePad.GetState into newState,
 * compares it with oldState to find fresh presses (pressed now, released on the previous read),
 * and then stores newState as oldState. All three share that one oldState, so the first read after
 * switching from one method to another is compared against the state the previous method stored.
 * Menu input rewrites MenuScreen.currentMainSlice and spins the rings, play input sets flags on
 * MainGame.mainScene objects, and score input only raises the public next, quit and score fields.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PuzzleGame;
using PuzzleGame.GameObjects;

namespace PuzzleGame.GameManagment
{
    /// <summary>
    /// Holds no input state of its own apart from the last two gamepad snapshots, a few pending
    /// flags and a hold timer. Everything else is written straight into the game singleton, the
    /// menu statics and the main scene.
    /// </summary>
    class XboxControls
    {
        /// <summary>
        /// Snapshot of the current read. The Draw method also shows it, so it reflects whichever
        /// update method ran last.
        /// </summary>
        GamePadState newState;
        /// <summary>
        /// Previous snapshot. Edge tests such as "Start pressed and oldState Start released" depend
        /// on this being assigned at the end of every update call, including calls made while the
        /// pad is disconnected.
        /// </summary>
        GamePadState oldState;

        //movement vectors
        Vector2 leftStick;

        /// <summary>
        /// Set when Start or Back jumps the ring to slice 4 or 5. The selection itself is held back
        /// until the menu stops turning, so SelectMenu acts on the slice after the rotation has
        /// settled.
        /// </summary>
        bool startGame;
        bool exitGame;

        //input types
        public static bool ControlerOnline;

        /// <summary>
        /// These three flags are only ever set to true in this class. Whoever reads them must clear
        /// them, or they stay raised.
        /// </summary>
        public bool next;
        public bool quit;
        public bool score;
        /// <summary>
        /// Milliseconds that A has been held on the main menu. It is reset only after it passes
        /// 2500, not when A is released.
        /// </summary>
        float controlTimer;

        //controlers for Menu Screen
        Vector2 screenCenter;
        /// <summary>
        /// Vector returned by menuMovement.UpdateVector and passed to Move(0, ...) when backing out
        /// of a sub-screen.
        /// </summary>
        Vector2 returnVector;

        //inputs from xbox go here obviously
        public void MainScreenUpdate(GameTime gameTime)
        {
            // Integer division of the viewport size, so a 1280x720 viewport gives (640, 360).
            // SelectOption reads this value.
            screenCenter = new Vector2(PuzzleGame1.Instance().GraphicsDevice.Viewport.Width / 2, PuzzleGame1.Instance().GraphicsDevice.Viewport.Height / 2);

            newState = GamePad.GetState(PlayerIndex.One);
            leftStick = new Vector2(newState.ThumbSticks.Left.X, newState.ThumbSticks.Left.Y);

            // When the pad is disconnected, all menu handling is skipped, but oldState is still
            // refreshed below.
            if (newState.IsConnected)
            {
                // True while the ring menu itself is active. Once the fade-out has finished, a
                // sub-screen is showing and only the back-out block further down responds.
                if (!PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.FadeOutComplete)
                {
                    //Increments, decrements selection
                    if (newState.Buttons.Start == ButtonState.Pressed && oldState.Buttons.Start == ButtonState.Released && MenuScreen.currentMainSlice != 4)
                    {
                        // Start jumps straight to slice 4. The ring spins in the true direction
                        // from slices 1, 2 and 5 and in the false direction from 0, 3 and 6. For
                        // any other slice value, nothing moves, but startGame is still set.
                        if (MenuScreen.currentMainSlice == 1 || MenuScreen.currentMainSlice == 2 || MenuScreen.currentMainSlice == 5)
                        {
                            MenuScreen.currentMainSlice = 4;
                            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.RotateRings(true);
                        }
                        else if (MenuScreen.currentMainSlice == 3 || MenuScreen.currentMainSlice == 6 || MenuScreen.currentMainSlice == 0)
                        {
                            MenuScreen.currentMainSlice = 4;
                            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.RotateRings(false);
                        }
                        // SelectMenu is not called here, because the ring may still be turning.
                        // The check near the end of this method fires it later.
                        startGame = true;
                    }
                    // Back mirrors Start but targets slice 5. The spin direction is true from 1, 2
                    // and 6 and false from 0, 3 and 4.
                    if (newState.Buttons.Back == ButtonState.Pressed && oldState.Buttons.Back == ButtonState.Released && MenuScreen.currentMainSlice != 5)
                    {
                        if (MenuScreen.currentMainSlice == 1 || MenuScreen.currentMainSlice == 2 || MenuScreen.currentMainSlice == 6)
                        {
                            MenuScreen.currentMainSlice = 5;
                            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.RotateRings(true);
                        }
                        else if (MenuScreen.currentMainSlice == 3 || MenuScreen.currentMainSlice == 4 || MenuScreen.currentMainSlice == 0)
                        {
                            MenuScreen.currentMainSlice = 5;
                            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.RotateRings(false);
                        }
                        exitGame = true;
                    }
                    // && binds tighter than ||, so this is three separate edge tests. The trigger
                    // counts only on the read where it first leaves exactly 0. This steps
                    // backwards around the cycle 4→3→5→2→1→4, and slices 0 and 6 both enter it at
                    // 4.
                    if (newState.Buttons.LeftShoulder == ButtonState.Pressed && oldState.Buttons.LeftShoulder == ButtonState.Released || newState.Triggers.Left > 0 && oldState.Triggers.Left == 0 || newState.DPad.Down == ButtonState.Pressed && oldState.DPad.Down == ButtonState.Released)
                    {
                        if (MenuScreen.currentMainSlice == 0)
                        {
                            MenuScreen.currentMainSlice = 4;
                        }
                        else if (MenuScreen.currentMainSlice == 6)
                        {
                            MenuScreen.currentMainSlice = 4;
                        }
                        else if (MenuScreen.currentMainSlice == 5)
                        {
                            MenuScreen.currentMainSlice = 2;
                        }
                        else if (MenuScreen.currentMainSlice == 4)
                        {
                            MenuScreen.currentMainSlice = 3;
                        }
                        else if (MenuScreen.currentMainSlice == 3)
                        {
                            MenuScreen.currentMainSlice = 5;
                        }
                        else if (MenuScreen.currentMainSlice == 2)
                        {
                            MenuScreen.currentMainSlice = 1;
                        }
                        else if (MenuScreen.currentMainSlice == 1)
                        {
                            MenuScreen.currentMainSlice = 4;
                        }
                        // The rings turn even if currentMainSlice held a value that none of the
                        // branches above matched.
                        PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.RotateRings(false);
                    }
                    // This is the reverse step around the same cycle, 1→2→5→3→4→1, and 0 and 6
                    // enter at 1. For example, pressing DPad Up from slice 2 selects 5, and
                    // pressing DPad Down then returns to 2.
                    if (newState.Buttons.RightShoulder == ButtonState.Pressed && oldState.Buttons.RightShoulder == ButtonState.Released || newState.Triggers.Right > 0 && oldState.Triggers.Right == 0 || newState.DPad.Up == ButtonState.Pressed && oldState.DPad.Up == ButtonState.Released)
                    {
                        if (MenuScreen.currentMainSlice == 0)
                        {
                            MenuScreen.currentMainSlice = 1;
                        }
                        else if (MenuScreen.currentMainSlice == 1)
                        {
                            MenuScreen.currentMainSlice = 2;
                        }
                        else if (MenuScreen.currentMainSlice == 2)
                        {
                            MenuScreen.currentMainSlice = 5;
                        }
                        else if (MenuScreen.currentMainSlice == 3)
                        {
                            MenuScreen.currentMainSlice = 4;
                        }
                        else if (MenuScreen.currentMainSlice == 4)
                        {
                            MenuScreen.currentMainSlice = 1;
                        }
                        else if (MenuScreen.currentMainSlice == 5)
                        {
                            MenuScreen.currentMainSlice = 3;
                        }
                        else if (MenuScreen.currentMainSlice == 6)
                        {
                            MenuScreen.currentMainSlice = 1;
                        }
                        PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.RotateRings(true);
                    }

                    //When to Select...
                    if (newState.Buttons.A == ButtonState.Pressed && oldState.Buttons.A == ButtonState.Released && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        SelectMenu();
                    }
                    // Holding A adds each frame's elapsed time. At about 16.7 ms per frame,
                    // roughly 150 held frames pass 2500 and select again. Time left over from
                    // earlier holds counts toward this, because release does not clear the timer.
                    if (newState.Buttons.A == ButtonState.Pressed && oldState.Buttons.A == ButtonState.Pressed)
                    {
                        controlTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (controlTimer > 2500)
                        {
                            SelectMenu();
                            controlTimer = 0;
                        }
                    }
                }

                //Trigger fadeout and go back
                if (PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.FadeOutComplete)
                {
                    // B or Back leaves the open sub-screen. Every one of the four sub-screens is
                    // told to fade out and hide its text, whichever of them is showing.
                    if ((newState.Buttons.B == ButtonState.Pressed && oldState.Buttons.B == ButtonState.Released) || (newState.Buttons.Back == ButtonState.Pressed && oldState.Buttons.Back == ButtonState.Released))
                    {
                        // menuMovement is moved back to position 0 using a vector computed from
                        // this frame's game time.
                        returnVector = PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.UpdateVector(gameTime);
                        PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.Move(0, returnVector);
                        PuzzleGame1.Instance().mainScreen.screenMenu.highScoresScreen.fadeIn = false;
                        PuzzleGame1.Instance().mainScreen.screenMenu.highScoresScreen.fadeOut = true;
                        PuzzleGame1.Instance().mainScreen.screenMenu.optionsScreen.fadeIn = false;
                        PuzzleGame1.Instance().mainScreen.screenMenu.optionsScreen.fadeOut = true;
                        PuzzleGame1.Instance().mainScreen.screenMenu.creditScreen.fadeIn = false;
                        PuzzleGame1.Instance().mainScreen.screenMenu.creditScreen.fadeOut = true;
                        PuzzleGame1.Instance().mainScreen.screenMenu.controlsScreen.fadeIn = false;
                        PuzzleGame1.Instance().mainScreen.screenMenu.controlsScreen.fadeOut = true;
                        PuzzleGame1.Instance().mainScreen.screenMenu.highScoresScreen.displayText = false;
                        PuzzleGame1.Instance().mainScreen.screenMenu.optionsScreen.displayText = false;
                        PuzzleGame1.Instance().mainScreen.screenMenu.creditScreen.displayText = false;
                        PuzzleGame1.Instance().mainScreen.screenMenu.controlsScreen.displayText = false;
                        // The ring-entry sound flag is cleared, the return sound plays at once,
                        // and returnSound's timer is started with 1000.
                        MainMenuOptions.playUponEnterRings = false;
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("returnToMenu");
                        MainMenuOptions.returnSound.StartTimer(1000);
                    }
                }




                // Runs on every connected read, including reads where the fade-out has finished. A
                // pending Start or Back selection therefore waits until turning is false, then
                // fires exactly once and clears its flag.
                if(startGame)
                {
                    if (!PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        startGame = false;
                        SelectMenu();
                    }
                }
                if (exitGame)
                {
                    if (!PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        exitGame = false;
                        SelectMenu();
                    }
                }
            }


            // Outside the connection check, so a reconnecting pad is compared with the
            // disconnected snapshot and does not register buttons that were already down as new
            // presses.
            oldState = newState;
        }

        /// <summary>
        /// Selection is delegated entirely to the main menu, which acts on the current slice.
        /// </summary>
        void SelectMenu()
        {
            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.SelectMenu();
        }
        /// <summary>
        /// Slides the menu to the given destination at the screen center stored by the last
        /// MainScreenUpdate or ScoreScreen call. It also fades and greys the main menu, plays the
        /// go sound, and flags the return-to-menu sound for later.
        /// </summary>
        void SelectOption(int destination)
        {
            PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.Move(destination, screenCenter);
            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.fadeOut = true;
            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.displayColor = Color.Gray;
            PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
            MainMenuOptions.playReturnToMenuSound = true;
        }
        //for game scene
        public void GameControls(GameTime gameTime)
        {            
            newState = GamePad.GetState(PlayerIndex.One);
            // This is the only place in this class where ControlerOnline is updated, so it
            // reflects the pad only while gameplay input is being polled.
            ControlerOnline = newState.IsConnected;

            if (newState.IsConnected)
            {
                leftStick = new Vector2(newState.ThumbSticks.Left.X, newState.ThumbSticks.Left.Y);

                // These are held-state tests, not edge tests. Any right-stick deflection, or
                // holding X or the left-stick click, puts the small rectangle in control for this
                // frame. Otherwise control falls to the big rectangles in the else branch.
                if (newState.ThumbSticks.Right.X != 0 || newState.ThumbSticks.Right.Y != 0 || newState.Buttons.X == ButtonState.Pressed || newState.Buttons.LeftStick == ButtonState.Pressed)
                {
                    MainGame.mainScene.mainRectangle.isSelected = true;
                    // Resolves one of eight directions, testing the cardinal directions before the
                    // diagonals. The stick counts as cardinal when the other axis stays within
                    // ±0.1. For example, (0.5, 0.5) fails all four cardinal tests and matches
                    // up-right. DPad Up plus Right also fails here, because Right must be
                    // released, and matches up-right further down.
                    if (newState.DPad.Up == ButtonState.Pressed && newState.DPad.Right == ButtonState.Released && newState.DPad.Left == ButtonState.Released || (leftStick.X > -.1 && leftStick.X < .1 && leftStick.Y > .1))
                    {
                        MainGame.mainScene.keyControls.mainUp = true;
                        MainGame.mainScene.keyControls.mainDown = false;
                        MainGame.mainScene.keyControls.mainLeft = false;
                        MainGame.mainScene.keyControls.mainRight = false;
                    }
                    else if (newState.DPad.Down == ButtonState.Pressed && newState.DPad.Right == ButtonState.Released && newState.DPad.Left == ButtonState.Released || (leftStick.X > -.1 && leftStick.X < .1 && leftStick.Y < -.1))
                    {
                        MainGame.mainScene.keyControls.mainUp = false;
                        MainGame.mainScene.keyControls.mainDown = true;
                        MainGame.mainScene.keyControls.mainLeft = false;
                        MainGame.mainScene.keyControls.mainRight = false;
                    }
                    else if (newState.DPad.Right == ButtonState.Pressed && (newState.DPad.Up == ButtonState.Released && newState.DPad.Down == ButtonState.Released) || (leftStick.X > .1 && leftStick.Y > -.1 && leftStick.Y < .1))
                    {
                        MainGame.mainScene.keyControls.mainUp = false;
                        MainGame.mainScene.keyControls.mainDown = false;
                        MainGame.mainScene.keyControls.mainLeft = false;
                        MainGame.mainScene.keyControls.mainRight = true;
                    }
                    else if (newState.DPad.Left == ButtonState.Pressed && (newState.DPad.Up == ButtonState.Released && newState.DPad.Down == ButtonState.Released) || (leftStick.X < -.1 && leftStick.Y > -.1 && leftStick.Y < .1))
                    {
                        MainGame.mainScene.keyControls.mainUp = false;
                        MainGame.mainScene.keyControls.mainDown = false;
                        MainGame.mainScene.keyControls.mainLeft = true;
                        MainGame.mainScene.keyControls.mainRight = false;
                    }
                    else if (newState.DPad.Up == ButtonState.Pressed && newState.DPad.Left == ButtonState.Pressed || (leftStick.X < -.1 && leftStick.Y > .1))
                    {
                        MainGame.mainScene.keyControls.mainUp = true;
                        MainGame.mainScene.keyControls.mainDown = false;
                        MainGame.mainScene.keyControls.mainLeft = true;
                        MainGame.mainScene.keyControls.mainRight = false;
                    }
                    else if (newState.DPad.Up == ButtonState.Pressed && newState.DPad.Right == ButtonState.Pressed || (leftStick.X > .1 && leftStick.Y > .1))
                    {
                        MainGame.mainScene.keyControls.mainUp = true;
                        MainGame.mainScene.keyControls.mainDown = false;
                        MainGame.mainScene.keyControls.mainLeft = false;
                        MainGame.mainScene.keyControls.mainRight = true;
                    }
                    else if (newState.DPad.Down == ButtonState.Pressed && newState.DPad.Left == ButtonState.Pressed || (leftStick.X < -.1 && leftStick.Y < -.1))
                    {
                        MainGame.mainScene.keyControls.mainUp = false;
                        MainGame.mainScene.keyControls.mainDown = true;
                        MainGame.mainScene.keyControls.mainLeft = true;
                        MainGame.mainScene.keyControls.mainRight = false;
                    }
                    else if (newState.DPad.Down == ButtonState.Pressed && newState.DPad.Right == ButtonState.Pressed || leftStick.X > .1 && leftStick.Y < -.1)
                    {
                        MainGame.mainScene.keyControls.mainUp = false;
                        MainGame.mainScene.keyControls.mainDown = true;
                        MainGame.mainScene.keyControls.mainLeft = false;
                        MainGame.mainScene.keyControls.mainRight = true;
                    }
                    else
                    {
                        MainGame.mainScene.keyControls.mainUp = false;
                        MainGame.mainScene.keyControls.mainDown = false;
                        MainGame.mainScene.keyControls.mainLeft = false;
                        MainGame.mainScene.keyControls.mainRight = false;
                    }
                    //left sides focus only
                    if (newState.Buttons.A == ButtonState.Pressed || newState.Buttons.LeftShoulder == ButtonState.Pressed || newState.Triggers.Left > 0)
                    {
                        MainGame.mainScene.mainRectangle.rotLeft = true;
                    }
                    else
                    {
                        MainGame.mainScene.mainRectangle.rotLeft = false;
                    }
                    if (newState.Buttons.B == ButtonState.Pressed || newState.Buttons.RightShoulder == ButtonState.Pressed || newState.Triggers.Right > 0)
                    {
                        MainGame.mainScene.mainRectangle.rotRight = true;
                    }
                    else
                    {
                        MainGame.mainScene.mainRectangle.rotRight = false;
                    }
                }
                else
                {
                    // Leaving small-rectangle mode deselects it, snaps it back to returnPos and
                    // clears hasMoved on every such frame. Any offset it had is discarded.
                    MainGame.mainScene.mainRectangle.isSelected = false;
                    MainGame.mainScene.mainRectangle.position = MainGame.mainScene.mainRectangle.returnPos;
                    MainGame.mainScene.mainRectangle.hasMoved = false;
                    //big rect movement realm, left/right
                    if (newState.DPad.Up == ButtonState.Pressed && newState.DPad.Left == ButtonState.Pressed || (leftStick.X < 0 && leftStick.Y > 0))
                    {
                        MainGame.mainScene.keyControls.bigTopLeft = true;
                    }
                    else
                    {
                        MainGame.mainScene.keyControls.bigTopLeft = false;
                    }
                    if (newState.DPad.Up == ButtonState.Pressed && newState.DPad.Right == ButtonState.Pressed || (leftStick.X > 0 && leftStick.Y > 0))
                    {
                        MainGame.mainScene.keyControls.bigTopRight = true;
                    }
                    else
                    {
                        MainGame.mainScene.keyControls.bigTopRight = false;
                    }
                    if (newState.DPad.Down == ButtonState.Pressed && newState.DPad.Right == ButtonState.Pressed || (leftStick.X > 0 && leftStick.Y < 0))
                    {
                        MainGame.mainScene.keyControls.bigBottomRight = true;
                    }
                    else
                    {
                        MainGame.mainScene.keyControls.bigBottomRight = false;
                    }
                    if (newState.DPad.Down == ButtonState.Pressed && newState.DPad.Left == ButtonState.Pressed || (leftStick.X < 0 && leftStick.Y < 0))
                    {
                        MainGame.mainScene.keyControls.bigBottomLeft = true;
                    }
                    else
                    {
                        MainGame.mainScene.keyControls.bigBottomLeft = false;
                    }
                    // Pressing sets rotLeft only on the big rectangles that are currently
                    // selected. Releasing clears it on all of them, so a rectangle deselected
                    // mid-press does not keep rotating.
                    if (newState.Buttons.A == ButtonState.Pressed || newState.Buttons.LeftShoulder == ButtonState.Pressed || newState.Triggers.Left > 0)
                    {
                        foreach (BigSelectionRect i in MainGame.mainScene.bigRectList)
                        {
                            if (i.isSelected)
                              i.rotLeft = true;
                        }
                    }
                    else
                    {
                        foreach (BigSelectionRect i in MainGame.mainScene.bigRectList)
                        {
                            i.rotLeft = false;
                        }
                    }

                    // Same pattern as the left rotation, using B, the right shoulder or the right
                    // trigger.
                    if (newState.Buttons.B == ButtonState.Pressed || newState.Buttons.RightShoulder == ButtonState.Pressed || newState.Triggers.Right > 0)
                    {
                        foreach (BigSelectionRect i in MainGame.mainScene.bigRectList)
                        {
                            if (i.isSelected)
                                i.rotRight = true;
                        }
                    }
                    else
                    {
                        foreach (BigSelectionRect i in MainGame.mainScene.bigRectList)
                        {
                            i.rotRight = false;
                        }
                    }
                }
            }

            // Only the connected path writes keyControls, so a pad disconnected mid-move leaves
            // the last direction and rotation flags set.
            oldState = newState;
        }
        public void ScoreScreen(GameTime gameTime)
        {
            // This screen uses no center or stick value itself. They are refreshed so that
            // screenCenter and leftStick hold current values.
            screenCenter = new Vector2(PuzzleGame1.Instance().GraphicsDevice.Viewport.Width / 2, PuzzleGame1.Instance().GraphicsDevice.Viewport.Height / 2);

            newState = GamePad.GetState(PlayerIndex.One);
            leftStick = new Vector2(newState.ThumbSticks.Left.X, newState.ThumbSticks.Left.Y);

            if (newState.IsConnected)
            {
                // A fresh Start or A raises next, a fresh Back or B raises quit, and a fresh X
                // raises score. Several can be raised by a single read if the buttons change
                // together.
                if (newState.Buttons.Start == ButtonState.Pressed && oldState.Buttons.Start == ButtonState.Released || newState.Buttons.A == ButtonState.Pressed && oldState.Buttons.A == ButtonState.Released)
                {
                    next = true;
                }
                if (newState.Buttons.Back == ButtonState.Pressed && oldState.Buttons.Back == ButtonState.Released || newState.Buttons.B == ButtonState.Pressed && oldState.Buttons.B == ButtonState.Released)
                {
                    quit = true;
                }
                if (newState.Buttons.X == ButtonState.Pressed && oldState.Buttons.X == ButtonState.Released)
                {
                    score = true;
                }
            }
            oldState = newState;
        }

        #region Debug
        /// <summary>
        /// Prints the left stick axes from the most recent read at a fixed point (100, 400),
        /// whichever update method produced that read.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            classSprite.DrawString(PuzzleGame1.fontA14, "X:" + newState.ThumbSticks.Left.X + " Y:" + newState.ThumbSticks.Left.Y, new Vector2(100, 400), Color.White);
        }
        #endregion
    }
}
