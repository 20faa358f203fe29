/*
 * Runs the main menu that sits around the rotating rings. Update reads the mouse each frame and
 * then either turns the rings or picks an item; it also fades the item labels in and out and
 * sweeps a pulse strip across the background. Draw renders the items, the backgrounds and that
 * strip. The items sit at the angles in mainSlices, and each item's hit box and its drawn image
 * are placed from the same circle position, so UpdateClickRectangles and DrawOptions stay in step.
 * State is shared through statics on MenuScreen and Rings: currentMainSlice holds the 1-based
 * item, and a click sets Rings.DestinationRotation and screenMenu.turning. A selection queued in
 * select or endGame runs only once turning is false. LoadContent must run before Update or Draw,
 * because it loads the angles, labels and textures they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PuzzleGame.GameObjects;

namespace PuzzleGame.GameManagment
{
    class MainMenuOptions
    {
        /// <summary>
        /// Whether the item images and labels are drawn and whether the wheel clicks are accepted.
        /// A finished fade-out clears it, and a fade-in sets it again.
        /// </summary>
        public bool DrawBool
        {
            get { return drawBool; }
            set { drawBool = value; }
        }

        /// <summary>
        /// Read-only to callers. Update sets it one tick after the fade-out has brought alpha to 0,
        /// and the first fade-in step clears it again.
        /// </summary>
        public bool FadeOutComplete
        {
            get { return fadeOutComplete; }
        }

        public KeyboardState oldState;
        public MouseState currMouseState, prevMouseState;

        /// <summary>
        /// Facing chosen per item in DrawOptions. Both fields are rewritten on every draw, so their
        /// starting values only matter until the first draw.
        /// </summary>
        private FaceDirection direction = FaceDirection.Left;
        private FaceDirection upDirection = FaceDirection.Left;

        /// <summary>
        /// screenCenter is the ring centre from the latest Update. backgroundVector is where the
        /// full background is drawn, and backgroundVectorP is where the moving pulse strip is
        /// drawn.
        /// </summary>
        private Vector2 screenCenter;
        private Vector2 backgroundVector;
        private Vector2 backgroundVectorP;

        private Texture2D menuImage1;
        private Texture2D menuImage2;
        private Texture2D  background;

        /// <summary>
        /// Tint for item images and labels. The fade steps in Update change it, and once fade-in is
        /// complete Draw overwrites it with white for the current item and gray for the rest.
        /// </summary>
        public Color displayColor;
        private Color backgroundColor;
        private Color backgroundPuses;

        /// <summary>
        /// HDistance is the cursor's distance from the ring centre and imageWidth is the ring
        /// radius on screen. The cursor counts as over the rings when the first is smaller than the
        /// second.
        /// </summary>
        private float HDistance;
        private float imageWidth;
        /// <summary>
        /// Scale for the backgrounds and the pulse size. It is static, so every instance shares it.
        /// </summary>
        public static float scale;

        protected bool drawBool;
        /// <summary>
        /// Other code sets these to start a fade. Each fade runs only while the other flag is
        /// false, and Update clears the flag once its fade has finished.
        /// </summary>
        public bool fadeIn;
        public bool fadeOut;
        private bool fadeOutComplete;
        private bool fadeInComplete;
        /// <summary>
        /// select and endGame queue an item pick or a quit made during a turn. Update carries them
        /// out once screenMenu.turning is false.
        /// </summary>
        bool select;
        bool endGame;

        /// <summary>
        /// Hit boxes of the items. Arcade, options, credits and controls are slices 1 to 4, quit is
        /// slice 5 and start is slice 6. They stay empty until UpdateClickRectangles fills them.
        /// </summary>
        Rectangle arcadeClickMenu;
        Rectangle optionsClickMenu;
        Rectangle creditsClickMenu;
        Rectangle controlsClickMenu;
        Rectangle startClickMenu;
        Rectangle quitClickMenu;
        /// <summary>
        /// backgroundStartPulse keeps the strip's starting source rectangle, which is copied back
        /// into backgroundPulseRectangle whenever the sweep restarts.
        /// </summary>
        Rectangle backgroundPulseRectangle;
        Rectangle backgroundStartPulse;

        /// <summary>
        /// mainpulse is 0 before a sweep starts and 1 while it runs. fadetimer adds up elapsed
        /// milliseconds, and a fade step fires each time it passes 80.
        /// </summary>
        int mainpulse;
        float fadetimer;
         


        /// <summary>
        /// Leftward offsets of the three tinted copies drawn behind the pulse strip.
        /// </summary>
        Vector2 vectorA = new Vector2(-8, 0);
        Vector2 vectorB = new Vector2(-20, 0);
        Vector2 vectorC = new Vector2(-28, 0);

        /// <summary>
        /// mainSlices holds one ring angle in radians per item, where index i is slice i + 1.
        /// menuOptions holds the label at the same index.
        /// </summary>
        internal List<float> mainSlices = new List<float>();
        List<String> menuOptions = new List<string>();

        /// <summary>
        /// Shared by all instances. playUponEnterRings records that the enter sound has played for
        /// the current hover. playReturnToMenuSound together with returnSound holds that sound back
        /// after an item opens a screen.
        /// </summary>
        public static bool playUponEnterRings;
        public static CountDownTimer returnSound = new CountDownTimer();
        public static bool playReturnToMenuSound;

        Texture2D background2;
        Texture2D background1;
        Texture2D pixel;

        /// <summary>
        /// Takes the angles and labels from setupRings, loads the textures and sets the starting
        /// colours and empty hit boxes. It must run before the first Update or Draw.
        /// </summary>
        public void LoadContent()
        {
            mainSlices = PuzzleGame1.Instance().mainScreen.screenMenu.setupRings.loadAnglesMain();
            menuOptions = PuzzleGame1.Instance().mainScreen.screenMenu.setupRings.loadMainMenuOptions();

            menuImage1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/MenuItems");
            menuImage2 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/MenuItemTopBottom");

            background1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainMenuOptions/Backgrounds/backMenu1a");
            background2 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainMenuOptions/Backgrounds/MenuMask");
            // The 1x1 white texture DrawRectangle stretches, made once.
            pixel = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            pixel.SetData(new[] { Color.White });

            // At scale 1 the pulse strip is 5 pixels wide and as tall as background1.
            scale = 1f;

            // Starting as already faded in lets the menu take clicks at once and makes Draw use
            // white and gray right away.
            fadeInComplete = true;

            DrawBool = true;

            // Mid gray at full alpha. A fade-out starting from here brings each channel to 0 in 16
            // steps.
            displayColor = new Color(128, 128, 128, 255);
            backgroundColor = new Color(50, 50, 50, 128);
            backgroundPuses = new Color(255, 255, 255, 128);

            // An empty box contains no point, so an item can't be clicked until
            // UpdateClickRectangles has given it a box.
            arcadeClickMenu = new Rectangle(0, 0, 0, 0);
            optionsClickMenu = new Rectangle(0, 0, 0, 0);
            creditsClickMenu = new Rectangle(0, 0, 0, 0);
            controlsClickMenu = new Rectangle(0, 0, 0, 0);
            startClickMenu = new Rectangle(0, 0, 0, 0);
            quitClickMenu = new Rectangle(0, 0, 0, 0);
            backgroundPulseRectangle = new Rectangle(0, 0, (int)(5 * scale), (int)(background1.Height * scale));
            backgroundStartPulse = new Rectangle(0, 0, (int)(5 * scale), (int)(background1.Height * scale));

            // Turns the shared debug flag off, which also hides the hit-box outlines in Draw.
            PuzzleGame1.debugBool = false;
        }

        /// <summary>
        /// Call once per frame with the ring centre. The steps run in this order: hit boxes, the
        /// return-sound timer, wheel clicks, hover, fades, item clicks, the pulse sweep, and
        /// finally any queued selection or quit.
        /// </summary>
        public void Update(GameTime gameTime, Vector2 screenCenter)
        {
            // This runs before screenCenter is stored below, so the boxes use the centre passed to
            // the previous Update.
            UpdateClickRectangles();
            
            // The timer only advances while the return sound is pending. Once it ends, the flags
            // clear so the enter sound can play again.
            if (playReturnToMenuSound)
            {
                returnSound.Update(gameTime);
            }

            if (returnSound.TimerEnded)
            {
                playReturnToMenuSound = false;
                returnSound.TimerEnded = false;
                returnSound.Operate = false;
            }

            // This class keeps its own copy of the mouse state for DetectClick, while the wheel
            // steps below read the game's current and previous states.
            currMouseState = Mouse.GetState();
            this.screenCenter = screenCenter;
            backgroundVector = screenCenter;
            fadetimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            Vector2 clickPosition = new Vector2(currMouseState.X, currMouseState.Y);
            // Example: a ring texture 400 wide at Rings.scale 1 gives imageWidth 200, so a cursor
            // 150 pixels from the centre is over the rings.
            HDistance = Vector2.Distance(this.screenCenter, clickPosition);
            imageWidth = (MenuScreen.ringTextureList[1].Width / 2) * Rings.scale;

            // Inside the rings, a fresh left or right press steps the wheel one item instead of
            // picking one.
            if (DrawBool == true && HDistance < imageWidth)
            {
                // A left press moves along 0→6, 6→4, 4→3, 3→5, 5→2, 2→1, 1→6 with rotLeft false.
                // The right press below walks the same cycle backwards.
                if (PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                {
                    PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer = 0;
                    if (MenuScreen.currentMainSlice == 0)
                    {
                        MenuScreen.currentMainSlice = 6;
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
                        MenuScreen.currentMainSlice = 6;
                    }
                    else
                    {
                        // Any other value steps down by one and wraps below 1 to 4.
                        MenuScreen.currentMainSlice--;
                        if (MenuScreen.currentMainSlice < 1)
                        {
                            MenuScreen.currentMainSlice = 4;
                        }
                    }

                    // currentMainSlice is 1-based, so the angle comes from index slice - 1. For
                    // slice 4 that is mainSlices[3].
                    int i = MenuScreen.currentMainSlice - 1;

                    Rings.DestinationRotation = mainSlices[i];
                    
                    Rings.rotLeft = false;
                    Rings.mouseControl = true;
                    PuzzleGame1.Instance().mainScreen.screenMenu.turning = true;
                    // Every ring loses its arrival flags, so each one heads for the new
                    // DestinationRotation.
                    foreach (Rings rings in PuzzleGame1.Instance().mainScreen.screenMenu.RingsList)
                    {
                        rings.goingtoDestination = false;
                        rings.atDestination = false;
                    }

                    // A wheel step only moves the ring. It drops any pending selection or quit
                    // from an item click so that nothing opens or quits when the turn ends.
                    select = false;
                    endGame = false;
                }

                // A right press moves along 0→6, 1→2, 2→5, 5→3, 3→4, 4→6, 6→1 with rotLeft true.
                if (PuzzleGame1.Instance().currMouseState.RightButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.RightButton == ButtonState.Released)
                {
                    PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer = 0;
                    if (MenuScreen.currentMainSlice == 0)
                    {
                        MenuScreen.currentMainSlice = 6;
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
                        MenuScreen.currentMainSlice = 6;
                    }
                    else if (MenuScreen.currentMainSlice == 5)
                    {
                        MenuScreen.currentMainSlice = 3;
                    }
                    else if (MenuScreen.currentMainSlice == 6)
                    {
                        MenuScreen.currentMainSlice = 1;
                    }
                    else
                    {
                        // Any other value steps up by one and wraps above 4 to 1.
                        MenuScreen.currentMainSlice++;
                        if (MenuScreen.currentMainSlice > 4)
                        {
                            MenuScreen.currentMainSlice = 1;
                        }
                    }

                    int i = MenuScreen.currentMainSlice - 1;

                    Rings.DestinationRotation = mainSlices[i];
                    Rings.rotLeft = true;
                    Rings.mouseControl = true;
                    PuzzleGame1.Instance().mainScreen.screenMenu.turning = true;
                    foreach (Rings rings in PuzzleGame1.Instance().mainScreen.screenMenu.RingsList)
                    {
                        rings.goingtoDestination = false;
                        rings.atDestination = false;
                    }

                    select = false;
                    endGame = false;
                }
            }

            // Hovering the rings plays the enter sound once per visit and lowers the music to 0.3.
            // This only happens at menu position 0 and not while the return sound is pending.
            // Leaving the rings restores the music volume from the sound options, re-arms the
            // sound and sets slowDown back to 1.
            if (HDistance < imageWidth)
            {
                if ((!playUponEnterRings) && PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.menuPosRef == 0 && !playReturnToMenuSound)
                {
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("playUponEnterRings");
                    playUponEnterRings = true;
                    MediaPlayer.Volume = 0.3f;
                }

                // While the cursor is over the rings and no turn is running, slowDown is 2.
                if (!PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                {
                    Rings.slowDown = 2;
                }
            }
            else
            {
                Rings.slowDown = 1;
                playUponEnterRings = false;
                MediaPlayer.Volume = PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume;
            }

            // Fade-in: each tick past 80 ms adds 15 to alpha and, while blue is under 128, adds 8
            // to each channel. From alpha 0 it takes 17 ticks to reach 255 and 16 ticks to bring
            // black up to 128 gray. The tick after that sets fadeInComplete.
            if (fadeIn && !fadeOut)
            {
                if (DrawBool == false)
                {
                    // A fade-in makes the items visible from its first frame.
                    DrawBool = true;
                }
                // fadetimer restarts at 0 after each check that passes, so at most one step fires
                // per frame.
                if (fadetimer > 80)
                {
                    fadetimer = 0;
                    if (displayColor.A < 255)
                    {
                        displayColor.A += 15;
                        if (displayColor.B < 128)
                        {
                            displayColor.R += 8;
                            displayColor.G += 8;
                            displayColor.B += 8;
                        }
                        fadeOutComplete = false;
                    }
                    else
                    {
                        fadeInComplete = true;
                    }
                }
            }

            // Fade-out mirrors fade-in: 17 steps of 15 take alpha from 255 to 0, and channels at
            // 128 reach 0 in 16 steps of 8. The step after alpha reaches 0 sets fadeOutComplete.
            if (fadeOut && !fadeIn)
            {
                if (fadetimer > 80)
                {
                    fadetimer = 0;
                    if (displayColor.A > 0)
                    {
                        displayColor.A -= 15;
                        if (displayColor.B > 0)
                        {
                            displayColor.R -= 8;
                            displayColor.G -= 8;
                            displayColor.B -= 8;
                        }
                        // The first step clears fadeInComplete. That stops Draw from resetting the
                        // colour and disables item clicks until a fade-in finishes.
                        fadeInComplete = false;
                    }
                    else
                    {
                        fadeOutComplete = true;
                    }
                }
            }

            // A finished fade-out hides the items and ends the fade. turning is cleared only on
            // the frame when DrawBool goes from true to false.
            if (FadeOutComplete == true)
            {
                if (DrawBool == true)
                {
                    PuzzleGame1.Instance().mainScreen.screenMenu.turning = false;
                }

                DrawBool = false;
                fadeOut = false;
            }

            if (fadeInComplete)
            {
                fadeIn = false;
            }

            // Item clicks are handled only once fade-in is complete. If the clicked item is
            // already current and the rings are still, it opens at once. Otherwise the rings turn
            // to it, and select queues the opening for when the turn ends. A click on the current
            // item during a turn does nothing.
            if (fadeInComplete)
            {
                //arcadeClick Menu
                if (DetectClick(arcadeClickMenu))
                {
                    if (MenuScreen.currentMainSlice == 1 && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        SelectMenu();
                    }
                    else
                    {
                        if (MenuScreen.currentMainSlice != 1)
                        {
                            // rotate is true when the slice is 0, or when the target lies one or
                            // two steps ahead in the right-click order 1→2→5→3→4→6→1. It is false
                            // when the target lies one or two steps behind. Example: from 6, slice
                            // 1 is one step ahead, so rotate is true; from 2 it is one step
                            // behind, so rotate is false.
                            bool rotate;
                            if (MenuScreen.currentMainSlice == 0 || MenuScreen.currentMainSlice == 3 || MenuScreen.currentMainSlice == 4 || MenuScreen.currentMainSlice == 6)
                            {
                                rotate = true;
                            }
                            else
                            {
                                rotate = false;
                            }
                            select = true;
                            MenuScreen.currentMainSlice = 1;
                            RotateRings(rotate);
                        }
                    }
                }

                //options click Menu
                if (DetectClick(optionsClickMenu))
                {
                    if (MenuScreen.currentMainSlice == 2 && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        SelectMenu();
                    }
                    else
                    {
                        if (MenuScreen.currentMainSlice != 2)
                        {
                            // Slice 2 follows the same rule: rotate is true from 1 and 6 and false
                            // from 5 and 3. Slice 4, three steps away, also gives true.
                            bool rotate;
                            if (MenuScreen.currentMainSlice == 0 || MenuScreen.currentMainSlice == 1 || MenuScreen.currentMainSlice == 4 || MenuScreen.currentMainSlice == 6)
                            {
                                rotate = true;
                            }
                            else
                            {
                                rotate = false;
                            }
                            select = true;
                            MenuScreen.currentMainSlice = 2;
                            RotateRings(rotate);
                        }
                    }
                }

                //credits Click Menu
                if (DetectClick(creditsClickMenu))
                {
                    if (MenuScreen.currentMainSlice == 3 && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        SelectMenu();
                    }
                    else
                    {
                        if (MenuScreen.currentMainSlice != 3)
                        {
                            // For slice 3, rotate is true from 5 and 2 and false from 4 and 6.
                            // Slice 1, three steps away, gives false.
                            bool rotate;
                            if (MenuScreen.currentMainSlice == 0 || MenuScreen.currentMainSlice == 5 || MenuScreen.currentMainSlice == 2)
                            {
                                rotate = true;
                            }
                            else
                            {
                                rotate = false;
                            }
                            select = true;
                            MenuScreen.currentMainSlice = 3;
                            RotateRings(rotate);
                        }
                    }
                }

                //controls Click Menu
                if (DetectClick(controlsClickMenu))
                {
                    if (MenuScreen.currentMainSlice == 4 && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        SelectMenu();
                    }
                    else
                    {
                        if (MenuScreen.currentMainSlice != 4)
                        {
                            // For slice 4, rotate is true from 3 and 5 and false from 6 and 1.
                            // Slice 2, three steps away, gives false.
                            bool rotate;
                            if (MenuScreen.currentMainSlice == 0 || MenuScreen.currentMainSlice == 5 || MenuScreen.currentMainSlice == 3)
                            {
                                rotate = true;
                            }
                            else
                            {
                                rotate = false;
                            }
                            select = true;
                            MenuScreen.currentMainSlice = 4;
                            RotateRings(rotate);
                        }
                    }
                }

                //start Click Menu
                if ((mainSlices.Count() == 6) && DetectClick(startClickMenu))
                {
                    if (MenuScreen.currentMainSlice == 6 && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        SelectMenu();
                    }
                    else
                    {
                        if (MenuScreen.currentMainSlice != 6)
                        {
                            // For slice 6, rotate is true from 4 and 3 and false from 1 and 2.
                            // Slice 5, three steps away, gives false.
                            bool rotate;
                            if (MenuScreen.currentMainSlice == 0 || MenuScreen.currentMainSlice == 4 || MenuScreen.currentMainSlice == 3)
                            {
                                rotate = true;
                            }
                            else
                            {
                                rotate = false;
                            }
                            select = true;
                            MenuScreen.currentMainSlice = 6;
                            RotateRings(rotate);
                        }
                    }
                }

                //quit Click Menu
                if (DetectClick(quitClickMenu))
                {
                    if (MenuScreen.currentMainSlice == 5 && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
                    {
                        SelectMenu();
                    }
                    else
                    {
                        if (MenuScreen.currentMainSlice != 5)
                        {
                            // For slice 5, rotate is true from 2 and 1 and false from 3 and 4.
                            // Slice 6, three steps away, gives false.
                            bool rotate;
                            if (MenuScreen.currentMainSlice == 0 || MenuScreen.currentMainSlice == 1 || MenuScreen.currentMainSlice == 2)
                            {
                                rotate = true;
                            }
                            else
                            {
                                rotate = false;
                            }
                            // Quit sets endGame instead of select. The game then quits once the
                            // turn to slice 5 has finished, unless another turn clears it first.
                            MenuScreen.currentMainSlice = 5;
                            // RotateRings clears endGame, so endGame has to be set after this
                            // call.
                            RotateRings(rotate);
                            endGame = true;
                        }
                    }
                }


                // While the cursor is over the rings at menu position 0, each fresh left or right
                // press also plays the item-select sound.
                if (playUponEnterRings && PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.menuPosRef == 0)
                {
                    if (PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                    {
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("menuItemSelect");
                    }
                    if (PuzzleGame1.Instance().currMouseState.RightButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.RightButton == ButtonState.Released)
                    {
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("menuItemSelect");
                    }
                }
            }

            // The pulse strip moves right by one strip width per update, which is 5 pixels at
            // scale 1. Once its source X passes the viewport width it snaps back to the start, and
            // the next update also returns the draw position to the ring centre.
            if (backgroundPulseRectangle.X > PuzzleGame1.Instance().GraphicsDevice.Viewport.Width)
            {
                backgroundPulseRectangle = backgroundStartPulse;
                mainpulse = 0;
            }
            else
            {
                // While a sweep runs, the draw position moves by the same width as the source
                // rectangle below, so the strip travels with the part of the texture it shows.
                if (mainpulse == 1)
                {
                    backgroundVectorP.X = backgroundVectorP.X + backgroundPulseRectangle.Width;
                }

                if (mainpulse == 0)
                {
                    backgroundPulseRectangle = backgroundStartPulse;
                    backgroundVectorP = this.screenCenter;
                    mainpulse++;
                }
                backgroundPulseRectangle.X = backgroundPulseRectangle.X + backgroundPulseRectangle.Width;
            }

            // A queued pick runs once the turn has ended. select is cleared first, so the pick
            // runs only once.
            if (select && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
            {
                select = false;
                SelectMenu();
            }

            // A queued quit plays the game-over sound and raises MenuScreen.quitGame once the turn
            // to slice 5 is over.
            if (endGame && !PuzzleGame1.Instance().mainScreen.screenMenu.turning)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("gameOver");
                MenuScreen.quitGame = true;
            }
        }

        /// <summary>
        /// Draws the item images and labels only while DrawBool is set. It then draws both
        /// backgrounds every frame, and the pulse strip once fade-in is complete.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            // With the debug flag on, each hit box is outlined in blue.
            if (PuzzleGame1.debugBool && DrawBool)
            {
                DrawRectangle(arcadeClickMenu, classSprite);
                DrawRectangle(optionsClickMenu, classSprite);
                DrawRectangle(creditsClickMenu, classSprite);
                DrawRectangle(controlsClickMenu, classSprite);
                DrawRectangle(startClickMenu, classSprite);
                DrawRectangle(quitClickMenu, classSprite);
            }

            if (DrawBool == true)
            {
                // After fade-in, the current item gets white and the others gray just before each
                // one is drawn. During a fade, every item uses the fading colour.
                for (int i = 0; i < mainSlices.Count(); i++)
                {
                    if (MenuScreen.currentMainSlice == (i + 1))
                    {
                        if (fadeInComplete)
                        {
                            displayColor = Color.White;
                        }
                    }
                    else
                    {
                        if (fadeInComplete)
                        {
                            displayColor = Color.Gray;
                        }
                    }
                    DrawOptions(classSprite, i);
                }
            }

            // Both backgrounds are centred on backgroundVector with the dim, half-transparent tint
            // (50, 50, 50, 128) and the shared scale.
            classSprite.Draw(background1, backgroundVector, null, backgroundColor, 0f, new Vector2(background1.Width / 2, background1.Height / 2), scale, SpriteEffects.None, 0f);
            classSprite.Draw(background2, backgroundVector, null, backgroundColor, 0f, new Vector2(background1.Width / 2, background1.Height / 2), scale, SpriteEffects.None, 0f);
            
            // The strip is drawn as three tinted copies, shifted left by vectorC, vectorB and
            // vectorA at scales 0.94, 0.96 and 0.98. It is then drawn in navy and white at full
            // scale. Each copy shows only the source rectangle that Update moves.
            if (fadeInComplete)
            {
                classSprite.Draw(background2, backgroundVectorP + vectorC, backgroundPulseRectangle, Color.Red, 0f, new Vector2(background1.Width / 2, background1.Height / 2), 0.94f, SpriteEffects.None, 0f);
                classSprite.Draw(background2, backgroundVectorP + vectorB, backgroundPulseRectangle, Color.Green, 0f, new Vector2(background1.Width / 2, background1.Height / 2), 0.96f, SpriteEffects.None, 0f);
                classSprite.Draw(background2, backgroundVectorP + vectorA, backgroundPulseRectangle, Color.Yellow, 0f, new Vector2(background2.Width / 2, background2.Height / 2), 0.98f, SpriteEffects.None, 0f);

                classSprite.Draw(background1, backgroundVectorP, backgroundPulseRectangle, Color.Navy, 0f, new Vector2(background1.Width / 2, background1.Height / 2), scale, SpriteEffects.None, 0f);
                classSprite.Draw(background2, backgroundVectorP, backgroundPulseRectangle, Color.White, 0f, new Vector2(background1.Width / 2, background1.Height / 2), scale, SpriteEffects.None, 0f);
            }
                else
            {
                // Before fade-in completes, mainpulse is reset, so the sweep starts over from the
                // left once the strip can be seen again.
                mainpulse = 0;
            }
        }

        /// <summary>
        /// Places item optionNumber on a circle 10 pixels, before Rings.scale, outside the edge of
        /// the ring texture. The minus signs on cos and sin put angle 0 left of the centre and
        /// angle π/2 above it. Example: with a 400-wide ring at scale 1, angle 0 draws at X =
        /// centre - 210.
        /// </summary>
        public void DrawOptions(SpriteBatch classSprite, int optionNumber)
        {
            float radians = mainSlices[optionNumber];

            float radius = MenuScreen.ringTextureList[1].Width / 2;

            Vector2 position = new Vector2();
            position.X = (float)(-Math.Cos(radians)) * ((radius + 10) * Rings.scale) + screenCenter.X;
            position.Y = (float)(-Math.Sin(radians)) * ((radius + 10) * Rings.scale) + screenCenter.Y;

            SpriteEffects flip;

            // increment * 2 is π/2, the straight-up angle. The item at that angle and index 4 use
            // the top/bottom image; every other item uses the side image.
            float increment = MathHelper.TwoPi / 8;

            if (radians == (increment * 2) || optionNumber == 4)
            {
                // Index 4 and the upright item get opposite FaceDirection values. The flip depends
                // on whether the value is above zero, so only one of the two can be drawn flipped
                // vertically.
                if (optionNumber == 4)
                {
                    upDirection = FaceDirection.Left;
                }
                else
                {
                    upDirection = FaceDirection.Right;
                }

                flip = (upDirection > 0 ? SpriteEffects.FlipVertically : SpriteEffects.None);
                DrawOption(classSprite, menuImage2, position, flip, optionNumber);
            }
            else
            {
                // Items left of the centre get Right, and the others get Left. The horizontal flip
                // again depends on whether the value is above zero.
                if (position.X < screenCenter.X)
                {
                    direction = FaceDirection.Right;
                }
                else
                {
                    direction = FaceDirection.Left;
                }

                flip = (direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None);
                DrawOption(classSprite, menuImage1, position, flip, optionNumber);
            }
        }

        /// <summary>
        /// Draws one item image at drawPosition, with its label taken from menuOptions[i]. The
        /// image is compared by reference, so any texture other than menuImage1 takes the
        /// top/bottom layout.
        /// </summary>
        public void DrawOption(SpriteBatch classSprite, Texture2D image, Vector2 drawPosition, SpriteEffects flip, int i)
        {
            Vector2 drawArrow;
            Vector2 stringPosition;

            if (image == menuImage1)
            {
                // For the side image, the origin sits at the right or left middle edge depending
                // on the flip. The label goes half the image width to the left or right, and image
                // height minus 8 below. Example: an unflipped 120 by 40 image at (300, 200) puts
                // the label centre at (360, 232).
                if (flip == SpriteEffects.FlipHorizontally)
                {
                    drawArrow = new Vector2(menuImage1.Width, image.Height / 2);
                    stringPosition = new Vector2(drawPosition.X - image.Width / 2, drawPosition.Y + image.Height - 8);
                }
                else
                {
                    drawArrow = new Vector2(0, image.Height / 2);
                    stringPosition = new Vector2(drawPosition.X + image.Width / 2, drawPosition.Y + image.Height - 8);
                }
            }
            else
            {
                // For the top/bottom image, the origin is the bottom or top middle. The label sits
                // one image height above when flipped vertically, or one image height below
                // otherwise.
                if (flip == SpriteEffects.FlipVertically)
                {
                    drawArrow = new Vector2(image.Width / 2, image.Height);
                    stringPosition = new Vector2(drawPosition.X, drawPosition.Y - image.Height);
                }
                else
                {
                    drawArrow = new Vector2(image.Width / 2, 0);
                    stringPosition = new Vector2(drawPosition.X, drawPosition.Y + image.Height);
                }
            }

            classSprite.Draw(image, drawPosition, null, displayColor, 0, drawArrow, 1, flip, 0);
            // Using half the measured text size as the origin centres the label on stringPosition.
            // The label is drawn at layer depth 0.5.
            Vector2 stringOrigin = PuzzleGame1.fontA16.MeasureString(menuOptions[i]) / 2;
            classSprite.DrawString(PuzzleGame1.fontA16, menuOptions[i], stringPosition, displayColor, 0, stringOrigin, 1f, SpriteEffects.None, .5f);
        }

        /// <summary>
        /// Outlines r with 2-pixel blue lines drawn from pixel. The right and bottom lines start on
        /// r.Right and r.Bottom, so they sit just outside the box.
        /// </summary>
        public void DrawRectangle(Rectangle r, SpriteBatch classSprite)
        {
            int size = 2;
            classSprite.Draw(pixel, new Rectangle(r.Left, r.Top, size, r.Height), Color.Blue);
            classSprite.Draw(pixel, new Rectangle(r.Right, r.Top, size, r.Height), Color.Blue);
            classSprite.Draw(pixel, new Rectangle(r.Left, r.Top, r.Width, size), Color.Blue);
            classSprite.Draw(pixel, new Rectangle(r.Left, r.Bottom, r.Width, size), Color.Blue);
        }

        /// <summary>
        /// Returns true only on the frame the left button goes down inside clickR. It compares this
        /// class's current state with the game's previous state, so a held button counts once.
        /// </summary>
        bool DetectClick(Rectangle clickR)
        {
            if (currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
            {
                if (clickR.Contains(new Point(currMouseState.X, currMouseState.Y)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a box for as many items as mainSlices has, in index order 0 to 5. With four
        /// angles, quit and start keep their empty boxes and can't be clicked.
        /// </summary>
        void UpdateClickRectangles()
        {
            int numberOfSlices = mainSlices.Count();

            if (numberOfSlices >= 1)
            {
                arcadeClickMenu = ReturnRectangles(0);
            }

            if (numberOfSlices >= 2)
            {
                optionsClickMenu = ReturnRectangles(1);
            }

            if (numberOfSlices >= 3)
            {
                creditsClickMenu = ReturnRectangles(2);
            }

            if (numberOfSlices >= 4)
            {
                controlsClickMenu = ReturnRectangles(3);
            }

            if (numberOfSlices >= 5)
            {
                quitClickMenu = ReturnRectangles(4);
            }

            if (numberOfSlices >= 6)
            {
                startClickMenu = ReturnRectangles(5);
            }
        }

        /// <summary>
        /// Uses the same circle position as DrawOptions, so each box follows its item when
        /// screenCenter or Rings.scale changes.
        /// </summary>
        Rectangle ReturnRectangles(int sliceNumber)
        {
            float displayWidth = MenuScreen.ringTextureList[1].Width / 2;

            Vector2 position = new Vector2();
            position.X = (float)(-Math.Cos(mainSlices[sliceNumber])) * ((displayWidth + 10) * Rings.scale) + screenCenter.X;
            position.Y = (float)(-Math.Sin(mainSlices[sliceNumber])) * ((displayWidth + 10) * Rings.scale) + screenCenter.Y;

            float increment = MathHelper.TwoPi / 8;

            int width, height, offsetX, posy, offsetY;
            // For the up/down image, the box is shifted up by its height plus 15 when the item is
            // in the top half of the viewport, and is 15 taller either way. Example: height 40
            // above the middle gives Y = position.Y - 55 and height 55.
            if (mainSlices[sliceNumber] == (increment * 2) || sliceNumber == 4)
            {
                width = menuImage2.Width;
                height = menuImage2.Height;
                if (position.Y < PuzzleGame1.Instance().GraphicsDevice.Viewport.Height / 2)
                {
                    posy = height + 15;
                }
                else
                {
                    posy = 0;
                }
                offsetX = width / 2;
                offsetY = 15;
            }
            else
            {
                // For the side image, the box covers the image to the left of the position when
                // the item is in the left half of the viewport, and to the right otherwise. It
                // starts half the image height above the position and is 1.5 times the image
                // height. Example: a 120 by 40 image on the left half gives (X - 120, Y - 20, 120,
                // 60).
                width = menuImage1.Width;
                height = menuImage1.Height;
                if (position.X < PuzzleGame1.Instance().GraphicsDevice.Viewport.Width / 2)
                {
                    offsetX = width;
                }
                else
                {
                    offsetX = 0;
                }
                posy = height / 2;
                offsetY = posy;
            }

            return new Rectangle((int)position.X - offsetX, (int)position.Y - posy, width, height + offsetY);
        }

        /// <summary>
        /// Opens the screen at menu position destination. It asks menuMovement to move there,
        /// starts the fade-out of screenMenu.mainMenu with gray as its tint, plays the go sound and
        /// arms the return-sound hold-off.
        /// </summary>
        void SelectOption(int destination)
        {
            PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.Move(destination, screenCenter);
            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.fadeOut = true;
            PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.displayColor = Color.Gray;
            PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
            playReturnToMenuSound = true;
        }

        /// <summary>
        /// Starts a turn to the current slice, in the same way as the wheel steps in Update. It
        /// resets the mouse-control timer, takes the angle from mainSlices[slice - 1] and the given
        /// direction, marks the menu as turning and clears every ring's arrival flags.
        /// </summary>
        public void RotateRings(bool rotateLeft)
        {
            // A turn to another slice drops a quit that was waiting for an earlier turn.
            endGame = false;
            PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer = 0;
            int i = MenuScreen.currentMainSlice - 1;
            Rings.DestinationRotation = PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.mainSlices[i];
            Rings.rotLeft = rotateLeft;
            Rings.mouseControl = true;
            PuzzleGame1.Instance().mainScreen.screenMenu.turning = true;
            foreach (Rings rings in PuzzleGame1.Instance().mainScreen.screenMenu.RingsList)
            {
                rings.goingtoDestination = false;
                rings.atDestination = false;
            }
        }

        /// <summary>
        /// Acts on the current slice. Slices 1, 2 and 3 open the screens at menu positions 3, 1 and
        /// 2 and start their fade-in. Slices 4 and 6 start level 1 in tutorial and game mode. Slice
        /// 5 quits, and slice 0 or any other value does nothing.
        /// </summary>
        public void SelectMenu()
        {
            if (MenuScreen.currentMainSlice == 1)
            {
                SelectOption(3);
                PuzzleGame1.Instance().mainScreen.screenMenu.highScoresScreen.fadeIn = true;
                PuzzleGame1.Instance().mainScreen.screenMenu.highScoresScreen.fadeOut = false;
                return;
            }

            if (MenuScreen.currentMainSlice == 2)
            {
                SelectOption(1);
                PuzzleGame1.Instance().mainScreen.screenMenu.optionsScreen.fadeIn = true;
                PuzzleGame1.Instance().mainScreen.screenMenu.optionsScreen.fadeOut = false;
                return;
            }

            if (MenuScreen.currentMainSlice == 3)
            {
                SelectOption(2);
                PuzzleGame1.Instance().mainScreen.screenMenu.creditScreen.fadeIn = true;
                PuzzleGame1.Instance().mainScreen.screenMenu.creditScreen.fadeOut = false;
                return;
            }

            if (MenuScreen.currentMainSlice == 4)
            {
                MenuScreen.startGame = true;
                PuzzleGame1.Instance().mainScreen.mainGameLoop.GAMEMODE = Level.LevelType.Tutorial;
                PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL = 1;
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
                return;
            }

            if (MenuScreen.currentMainSlice == 5)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("gameOver");
                MenuScreen.quitGame = true;
                return;
            }

            if (MenuScreen.currentMainSlice == 6)
            {
                MenuScreen.startGame = true;
                PuzzleGame1.Instance().mainScreen.mainGameLoop.GAMEMODE = Level.LevelType.Game;
                PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL = 1;
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
            }
        }
    }
}
