/*
 * Shows an in-game tutorial panel chosen by scene.LEVEL. It fades the panel in after a delay while
 * player controls are frozen, and fades it out when the player confirms, skips or cancels. The
 * constructor calls SetupLevel, which loads the window art through LoadScreen1 or LoadScreen2 and
 * builds the page text; for level 1 it also builds a multi-page script and an indexed list of
 * animated sprites whose layout depends on whether a gamepad was connected at setup. The owner
 * calls Update each frame and Draw, plus DrawHalo for the clock glow, inside a SpriteBatch: Update
 * polls input and runs the fade and button logic, while Draw renders and rebuilds the cancel hit
 * area that the next Update tests. State shared with the rest of the game passes through static
 * fields such as WindowOpen and Scene.FreezePlayerControls and the scene's CANCELTUTORIAL flag.
 */
using PuzzleGame.GameObjects.Animation;

using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzleGame.GameObjects
{
    public class TutorialWindow
    {
        #region Variables

        /// <summary>
        /// Scene the window reads LEVEL, CANCELTUTORIAL, content and tutorialManager from, and
        /// whose DIFFICULTY and GAMEFEATURE it writes.
        /// </summary>
        Scene scene;

        /// <summary>
        /// Static, so every TutorialWindow shares it. Update sets it true once the fade-in has
        /// finished and false once a fade-out has begun; the fade-out test runs second, so it wins
        /// when both hold.
        /// </summary>
        public static bool WindowOpen;

        /// <summary>
        /// Set only for the levels SetupLevel handles (1, 2, 3, 4, 6, 7, 8). While it is false,
        /// Update skips all input, fade and timer work, so the window never becomes visible.
        /// </summary>
        public bool run;
        /// <summary>
        /// Latched gamepad presses set by xboxControls on the released-to-pressed edge. Button
        /// clears buttonA and SkipButton clears buttonB when they act on them.
        /// </summary>
        public bool buttonA;
        public bool buttonB;
        /// <summary>
        /// Latched only on page 1 before the tutorials are cancelled; Update treats it as a cancel
        /// request.
        /// </summary>
        public bool buttonX;
        /// <summary>
        /// Gates Draw and the fade in FadeColor. FreezeGameCounter sets it when the delay expires,
        /// and it is cleared the moment the player confirms the last page or skips.
        /// </summary>
        bool draw;

        Vector2 screenPos;
        Texture2D screenTexture;
        /// <summary>
        /// Shared tint for the window art. It starts transparent, so nothing shows until FadeColor
        /// ramps it to opaque white; the red that level 7 sets is overwritten by that ramp.
        /// </summary>
        Color color = Color.Transparent;
        /// <summary>
        /// Alpha of the fade-in, raised by 4 per drawn Update until it reaches at least 255.
        /// Starting from 0 this takes 64 steps and ends at 256.
        /// </summary>
        public int colorValue;
        /// <summary>
        /// Gray level for fontCol, counted down from 10 to 1 during the fade.
        /// </summary>
        public int fontColValue = 10;
        Texture2D screenShadow;
        Texture2D screenGlare1;
        Texture2D panelShadow;
        Texture2D buttonShadow;
        Texture2D buttonGlareR;
        Texture2D buttonGlareL;
        Texture2D screenBorder;

        Texture2D buttonText;
        Vector2 buttonPos;
        /// <summary>
        /// Stays empty while the window fades in, so the mouse cannot hit the button until
        /// FadeColor sets its real bounds.
        /// </summary>
        Rectangle buttonClickRect;
        Color buttonCol;

        Texture2D skipButtonText;
        Vector2 skipButtonPos;
        Rectangle skipButtonClickRect;
        Color skipButtonCol;

        /// <summary>
        /// Label and hit area for cancelling all tutorials, used only on page 1 of level 1.
        /// DrawText rebuilds cancelRect on each drawn frame.
        /// </summary>
        string cancelString;
        Vector2 cancelPos;
        Rectangle cancelRect;
        Color cancelCol;

        /// <summary>
        /// countDownTimer holds the last total game time seen by FreezeGameCounter, and its initial
        /// 0 marks the first call. freezeTime is the game time at which the window should appear.
        /// </summary>
        double countDownTimer;
        double freezeTime;

        /// <summary>
        /// fadedIn turns true when the delay expires and never goes back. fadeOut starts the close,
        /// and fadeOutCounter counts Updates after that.
        /// </summary>
        bool fadedIn;
        int fadeOutCounter;
        bool fadeOut;

        bool freezeGame;
        public bool FreezeGame
        {
            get { return freezeGame; }
            set { freezeGame = value; }
        }

        Vector2 messagePos;
        Color fontCol;
        /// <summary>
        /// Set only by level 1. It selects the Next button texture and turns on the left button
        /// glare.
        /// </summary>
        bool moreThenOnePage;
        /// <summary>
        /// 1-based page index into messageList for level 1. It stays 0 on every other level, where
        /// pageNumber == noOfPages (both 0), so the first confirm closes the window.
        /// </summary>
        public int pageNumber;
        string[] messageArray;
        /// <summary>
        /// Ordered page texts for level 1. Its count equals noOfPages (8 with a gamepad, 7
        /// without), which keeps ElementAt(pageNumber - 1) in range.
        /// </summary>
        List<string> messageList = new List<string>();
        int noOfPages;
        /// <summary>
        /// textCol fades each channel up one step per frame toward 60, 179, 113, using the window
        /// alpha.
        /// </summary>
        Color textCol;
        int textRed; int textGreen; int textBlue;

        Texture2D symbol;
        Vector2 symbolPos;

        Texture2D haloTexture;
        /// <summary>
        /// Public. Draw passes this window to scene.tutorialManager.PulseSymbolHalo just before
        /// drawing the halo at this scale.
        /// </summary>
        public float haloScale;
        Rectangle haloRect;

        /// <summary>
        /// Level 4 only: four notch textures drawn around the symbol at different angles.
        /// </summary>
        bool displayNotch;
        Texture2D notch;
        List<BoolTexture> notchList = new List<BoolTexture>();

        /// <summary>
        /// showClockHalo turns on at the end of the level 6 fade-in and off late in the fade-out.
        /// clockHaloScale pulses around 1.7 in Update.
        /// </summary>
        public bool showClockHalo;
        float clockHaloScale = 1.7f;


        /// <summary>
        /// DrawAnimations and RunLevel1animations address spriteList by position, so the order in
        /// which SetupLevel adds sprites is part of the page logic.
        /// </summary>
        bool hasAnimatedSprites;
        List<AnimatedSprite> spriteList = new List<AnimatedSprite>();

        Texture2D arrowTexture;
        Vector2 arrowPos;

        /// <summary>
        /// Frame counter for the clock halo pulse, cycling from 0 to 180 in Update.
        /// </summary>
        int haloScaleCounter;
        /// <summary>
        /// Set once the fade-in completes on level 1. The first rotation demo page waits for it.
        /// </summary>
        bool drawAnimations;

        Texture2D rotArrowRightText;
        Texture2D rotArrowLeftText;
        Vector2 rotArrowPos;

        /// <summary>
        /// These flags persist between frames. DrawAnimations sets and clears them by page, so an
        /// arrow stays drawn across pages until a later page clears it.
        /// </summary>
        bool rotArrowRight;
        bool rotArrowLeft;

        /// <summary>
        /// Levels 7 and 8 only: the symbol is drawn red and rotated about its centre, with no halo.
        /// </summary>
        bool attackTrojan;
        public float rotation;
        Color red = Color.Red;

        /// <summary>
        /// Gamepad states used for edge detection in xboxControls. oldState starts as the default
        /// state, with all buttons released.
        /// </summary>
        GamePadState newState;
        GamePadState oldState;

        /// <summary>
        /// Scene arrow flag for level 1. It is on from the first rotation demo page until the final
        /// page.
        /// </summary>
        bool drawArrow;


        #endregion

        #region ClassProcedures
        /// <summary>
        /// SetupLevel runs first because the button position and texture choice below depend on the
        /// screenPos and moreThenOnePage it sets. For a level SetupLevel does not handle, screenPos
        /// stays zero and run stays false.
        /// </summary>
        public TutorialWindow(Scene scene)
        {
            this.scene = scene;
            // Forces the scene difficulty to 0 whenever a tutorial window is created.
            this.scene.DIFFICULTY = 0;

            //-- Window ---------------------------------------
            SetupLevel();

            // Initial button position. On level 1, Draw overwrites buttonPos every frame with the
            // large-window position.
            buttonPos = screenPos + new Vector2(253, 298);
            buttonClickRect = Rectangle.Empty;

            // Multi-page scripts start with the Next button; NextPage swaps in the Play button on
            // the last page.
            if (moreThenOnePage)
            {
                buttonText = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/NextPButton");
            }
            else
            {
                buttonText = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/PlayButton");
            }

            //-- Node Halo -------------------------------------
            haloTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/NodeHalo/nodeGlow");
            haloScale = 1f;
            haloRect = new Rectangle(0, 0, haloTexture.Width, haloTexture.Height);


            // Hover colour for the cancel label in DrawText.
            cancelCol = Color.Green;
                

        }

        /// <summary>
        /// Input and fade logic runs only while the window is active and the tutorials have not
        /// been cancelled. The clock halo pulse and the WindowOpen update run on every call
        /// regardless.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (run == true && scene.CANCELTUTORIAL == false)
            {
                // Polled first so that gamepad presses latched here are consumed by Button,
                // SkipButton and the cancel check in this same Update.
                xboxControls(gameTime);

                // FadeColor runs before FreezeGameCounter, so the fade starts on the Update after
                // the one that sets draw.
                FadeColor();
                Button();

                SkipButton();

                FreezeGameCounter(gameTime);

                // Starts or holds the level 1 sprite animations for the current page before the
                // sprites advance. On other levels noOfPages and pageNumber are 0, so it does
                // nothing, and spriteList is empty.
                RunLevel1animations();
                foreach (AnimatedSprite sprite in spriteList)
                {
                    sprite.Update(gameTime);
                }


                // Cancelling all tutorials is offered only on the first page. Hovering the label
                // or holding Escape only passes the outer test; the cancel itself needs a
                // left-button release (pressed last frame, released now) or a latched X. An Escape
                // press on page 1 has already been handled as a skip by SkipButton earlier in this
                // Update.
                if (pageNumber == 1)
                {
                    if (cancelRect.Contains(new Point(PuzzleGame1.Instance().currMouseState.X, PuzzleGame1.Instance().currMouseState.Y))
                    || Keyboard.GetState().IsKeyDown(Keys.Escape) || buttonX == true)
                    {

                        if ((PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Released) || buttonX == true)
                        {
                            // Written through MainGame.mainScene rather than this window's scene
                            // field. The click rectangles are emptied so that no button responds
                            // during the fade-out.
                            MainGame.mainScene.CANCELTUTORIAL = true;
                            fadeOut = true;
                            skipButtonClickRect = Rectangle.Empty;
                            buttonClickRect = Rectangle.Empty;
                            cancelRect = Rectangle.Empty;
                            // Unfreezes player controls at once instead of waiting for the
                            // fade-out counters.
                            Scene.FreezePlayerControls = false;
                            cancelRect = Rectangle.Empty;
                        }
                    }
                }



            }

            //-- Animating clock halo ------------------------------
            haloScaleCounter++;

            // Pulse cycle: on counts 1 to 89 the scale grows by 0.002. At 90 both branches run and
            // cancel out. From 91 to 180 it shrinks, and at 180 it is reset to 1.7 with the
            // counter back at 0. The peak is about 1.7 + 89 × 0.002 = 1.878, and one cycle lasts
            // 180 Updates.
            if (haloScaleCounter <= 90)
            {
                clockHaloScale += 0.002f;
            }
            if (haloScaleCounter >= 90)
            {
                clockHaloScale -= 0.002f;
            }
            if (haloScaleCounter >= 180)
            {
                clockHaloScale = 1.7f;
                haloScaleCounter = 0;
            }
            //------------------------------------------------------



            //*********** Create CurrentScene Boolean *******
            if (fadedIn == true)
            {
                WindowOpen = true;
            }
            if (fadeOut == true)
            {
                WindowOpen = false;
            }

          }


        #region Setup-Level

        /// <summary>
        /// Configures content, text and flags from scene.LEVEL. Levels 1, 2, 3, 4, 6, 7 and 8 each
        /// set run, and only level 1 sets pageNumber, noOfPages and the sprite list. Each branch
        /// loads a window first, because symbol and text positions are offsets from the screenPos
        /// that LoadScreen1 or LoadScreen2 sets.
        /// </summary>
        private void SetupLevel()
        {
            if (scene.LEVEL == 1 )
            {
                // Read before LoadScreen2, which picks the arrow texture from
                // newState.IsConnected.
                newState = GamePad.GetState(PlayerIndex.One);
                LoadScreen2();

                run = true;
                hasAnimatedSprites = true;
                moreThenOnePage = true;
                pageNumber = 1;

                // noOfPages must equal the number of messages added below: eight in the pad
                // branch, seven in the mouse branch.
                if (newState.IsConnected)
                {
                    noOfPages = 8;
                }
                else { noOfPages = 7; }

                messagePos = screenPos + new Vector2(25, 90);

                newState = GamePad.GetState(PlayerIndex.One);

                // The pad label is placed further right than the mouse label: 320 versus 250
                // pixels from the window's left edge.
                if (newState.IsConnected)
                {
                    cancelPos = screenPos + new Vector2(320, 260);
                    cancelString = "Cancel-(X)";
                }
                else
                {
                    cancelPos = screenPos + new Vector2(250, 260);
                    cancelString = "(Cancel Tutorials)";
                }  

                if (newState.IsConnected)
                {
                    string SplashMessage1 = "          Hello there little Hacker.//" +
                                            "          Welcome to Source Control.//" +
                                            "    But before you begin, there may be a/" +
                                            "         few things i can teach you.";

                    string SplashMessage2 = "               HOW TO PLAY/" +
                                            "/" +
                                            " In order to beat the enemy AI, you must/" +
                                            " drain their Firewall by knocking out/" +
                                            " their Data-Nodes./" +
                                            "/" +
                                            " To destroy a Data-Node, you must/" +
                                            " bring 4 Nodes of the same colour/" +
                                            " together in the center of the field.";

                    string SplashMessage3 = "        Xbox-Controller Detected!/" +
                                            "     The next screens will show you/" +
                                            "         how to use the controls.";

                    string SplashMessage4 = "Using the LEFT-Shoulder OR LEFT-Trigger/" +
                                            "   you can rotate the selected Nodes/" +
                                            "             Anti-Clockwise";

                    string SplashMessage5 = "Using the RIGHT-Shoulder OR RIGHT-Trigger/" +
                                            "   you can rotate the selected Nodes/" +
                                            "                 Clockwise";

                    string SplashMessage6 = "  You can also rotate the Nodes in the/" +
                                            "      center by holding down 'X'/" +
                                            "                   OR/" +
                                            "   pushing the RIGHT-Analouge stick./" +
                                            " This changes to 'Near-Field Selection'";

                    string SplashMessage7 = "    You can also move your 'Near-Field'/" +
                                            "  by moving the the LEFT-Analouge Stick/" +
                                            "         around the Field while/" +
                                            "        'Near-Field' is Selected.";

                    string SplashMessage9 = "     Thank you for taking my tutorial/" +
                                            "/" +
                                            "                  BUT!/" +
                                            "       Be cautious little Hacker!/" +
                                            "   And remember, you are being traced";

                    #region Add Strings To MessageList

                    // The order of adding is the page order; SplashMessage9 becomes the eighth
                    // page.
                    messageList.Add(SplashMessage1);
                    messageList.Add(SplashMessage2);
                    messageList.Add(SplashMessage3);
                    messageList.Add(SplashMessage4);
                    messageList.Add(SplashMessage5);
                    messageList.Add(SplashMessage6);
                    messageList.Add(SplashMessage7);
                    messageList.Add(SplashMessage9);
                    // Page 1 text is loaded here; later pages come from NextPage. DrawText draws
                    // each entry of messageArray 15 pixels below the one before.
                    string message = messageList.ElementAt(pageNumber - 1);
                    messageArray = message.Split(PuzzleGame1.newLine);
                    #endregion

                    #region  List of animated sprites


                    // Index order for the pad script, by texture: 0 rotate-left controller, 1 node
                    // rotation, 2 reverse node rotation, 3 centre rotation, 4 left/right
                    // controller, 5 direction controller, 6 near-field move, 7 large controller, 8
                    // rotate-right controller. DrawAnimations and RunLevel1animations use these
                    // indices.
                    AnimatedSprite sprite = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                         ("Assets/SpriteSheets/Tutorials/XboxControls/xbox_rotate_left"),
                        141, 89, 5,
                        screenPos + new Vector2(110, 190), 0);
                    // Unlike most sprites here, runAnimation is not set to false, so this sprite
                    // keeps its AnimatedSprite default.
                    sprite.draw = true;
                    spriteList.Add(sprite);



                    AnimatedSprite sprite2 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                          ("Assets/SpriteSheets/Tutorials/nodeRotation"),
                          104, 104, 3,
                          screenPos + new Vector2(325, 190), 0);
                    sprite2.draw = true;
                    sprite2.runAnimation = false;
                    spriteList.Add(sprite2);

                    AnimatedSprite sprite3 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                         ("Assets/SpriteSheets/Tutorials/reverseNodeRotation"),
                         104, 104, 3,
                         screenPos + new Vector2(325, 190), 0);
                    sprite3.draw = true;
                    sprite3.runAnimation = false;
                    spriteList.Add(sprite3);

                    AnimatedSprite sprite5 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                          ("Assets/SpriteSheets/Tutorials/rotateMain"),
                     115, 115, 6,
                     screenPos + new Vector2(325, 190), 0);
                    sprite5.draw = true;
                    sprite5.runAnimation = false;
                    spriteList.Add(sprite5);


                    //---- Xbox buttons----------------------------------


                    AnimatedSprite sprite6 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                       ("Assets/SpriteSheets/Tutorials/XboxControls/xbox_rotate_left_right"),
                    141, 89, 6,
                    screenPos + new Vector2(110, 190), 0);
                    sprite6.draw = true;
                    sprite6.runAnimation = false;
                    spriteList.Add(sprite6);





                    AnimatedSprite sprite8 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                    ("Assets/SpriteSheets/Tutorials/XboxControls/xbox_direction"),
                141, 89, 4,
                screenPos + new Vector2(110, 190), 0);
                    sprite8.draw = true;
                    sprite8.runAnimation = false;
                    spriteList.Add(sprite8);



                    AnimatedSprite sprite7 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                   ("Assets/SpriteSheets/Tutorials/mainRectMove"),
                148, 145, 4,
                screenPos + new Vector2(335, 190), 0);
                    sprite7.draw = true;
                    sprite7.runAnimation = false;
                    spriteList.Add(sprite7);

                    //-----------------

                    //Animation for Xbox Large

                    AnimatedSprite sprite10 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                         ("Assets/SpriteSheets/Tutorials/XboxControls/large_controller"),
                        281, 176, 1,
                        screenPos + new Vector2(225, 180), 0);
                    sprite10.draw = true;
                    sprite10.runAnimation = false;
                    spriteList.Add(sprite10);


                    //animation for RotationRightClockwise


                    AnimatedSprite sprite4 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                         ("Assets/SpriteSheets/Tutorials/XboxControls/xbox_rotate_right"),
                     141, 89, 5,
                     screenPos + new Vector2(110, 185), 0);

                    sprite4.draw = true;
                    spriteList.Add(sprite4);
                    #endregion

                }
                else
                {
                    // Mouse and keyboard script: seven pages and no large controller picture.
                    string SplashMessage1 = "          Hello there little Hacker.//" +
                                            "          Welcome to Source Control.//" +
                                            "    But before you begin, there may be a/" +
                                            "         few things i can teach you.";

                    string SplashMessage2 = "               HOW TO PLAY/" +
                                            "/" +
                                            " In order to beat the enemy AI, you must/" +
                                            " drain their Firewall by knocking out/" +
                                            " their Data-Nodes./" +
                                            "/" +
                                            " To destroy a Data-Node, you must/" +
                                            " bring 4 Nodes of the same colour/" +
                                            " together in the center of the field.";

                    string SplashMessage3 = "             You can do this by rotating/" +
                                            "             the nodes left using the/" +
                                            "             left mouse button.";

                    string SplashMessage4 = "             Or the Right mouse/" +
                                            "             button, to rotate/" +
                                            "             Right.";

                    string SplashMessage5 = " You can also rotate the Nodes in the/" +
                                            " middle of the Field by holding down/" +
                                            " Spacebar. This changes to near-field/" +
                                            " selection";

                    string SplashMessage6 = " You can also move your Near-Field/" +
                                            " selection by moving the mouse around the/" +
                                            " field while holding down Spacebar.";

                    string SplashMessage8 = "     Thank you for taking my tutorial/" +
                                            "/" +
                                            "                  BUT!/" +
                                            "       Be cautious little Hacker!/" +
                                            "   And remember, you are being traced";

                    #region Add Strings To MessageList

                    // SplashMessage8 is the seventh and last page in this branch.
                    messageList.Add(SplashMessage1);
                    messageList.Add(SplashMessage2);
                    messageList.Add(SplashMessage3);
                    messageList.Add(SplashMessage4);
                    messageList.Add(SplashMessage5);
                    messageList.Add(SplashMessage6);
                    messageList.Add(SplashMessage8);
                    string message = messageList.ElementAt(pageNumber - 1);
                    messageArray = message.Split(PuzzleGame1.newLine);
                    #endregion

                    #region  List of animated sprites


                    // Index order for the mouse script: 0 hand, 1 node rotation, 2 reverse node
                    // rotation, 3 centre rotation, 4 space plus mouse, 5 mouse move, 6 near-field
                    // move. The hand at index 0 drives pages 3 and 4 and is drawn with DrawLeft on
                    // page 4.
                    AnimatedSprite sprite1 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/SpriteSheets/Tutorials/handElements"),
                       73, 193, 5,
                       screenPos + new Vector2(90, 150), 0);
                    sprite1.draw = true;
                    spriteList.Add(sprite1);



                    AnimatedSprite sprite2 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                          ("Assets/SpriteSheets/Tutorials/nodeRotation"),
                          104, 104, 3,
                          screenPos + new Vector2(325, 190), 0);
                    sprite2.draw = true;
                    sprite2.runAnimation = false;
                    spriteList.Add(sprite2);

                    AnimatedSprite sprite3 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                         ("Assets/SpriteSheets/Tutorials/reverseNodeRotation"),
                         104, 104, 3,
                         screenPos + new Vector2(325, 190), 0);
                    sprite3.draw = true;
                    sprite3.runAnimation = false;
                    spriteList.Add(sprite3);

                    AnimatedSprite sprite5 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                          ("Assets/SpriteSheets/Tutorials/rotateMain"),
                     115, 115, 6,
                     screenPos + new Vector2(325, 190), 0);
                    sprite5.draw = true;
                    sprite5.runAnimation = false;
                    spriteList.Add(sprite5);


                    AnimatedSprite sprite4 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/SpriteSheets/Tutorials/spacePlusMouse"),
                       84, 140, 6,
                       screenPos + new Vector2(90, 190), 0);
                    sprite4.draw = true;
                    sprite4.runAnimation = false;
                    spriteList.Add(sprite4);


                    AnimatedSprite sprite6 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                       ("Assets/SpriteSheets/Tutorials/mouseMove"),
                    113, 188, 4,
                    screenPos + new Vector2(90, 190), 0);
                    sprite6.draw = true;
                    sprite6.runAnimation = false;
                    spriteList.Add(sprite6);



                    AnimatedSprite sprite7 = new AnimatedSprite(PuzzleGame1.Instance().Content.Load<Texture2D>
                   ("Assets/SpriteSheets/Tutorials/mainRectMove"),
                148, 145, 4,
                screenPos + new Vector2(325, 190), 0);
                    sprite7.draw = true;
                    sprite7.runAnimation = false;
                    spriteList.Add(sprite7);
                    #endregion


                }
            }

            // Single-page windows: pageNumber and noOfPages stay 0, so no skip button is drawn and
            // the first confirm closes the window.
            if (scene.LEVEL == 2 )
            {
                LoadScreen1();
                run = true;

                // This level's symbol comes from scene.content rather than the game's shared
                // content manager.
                symbol = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/ScoreShields/ScoreShieldRed");
                // Centres the symbol horizontally in the window using integer division. For
                // example, a 400-pixel window and a 50-pixel symbol give an x offset of 200 - 25 =
                // 175.
                symbolPos = screenPos + new Vector2((screenTexture.Width / 2) - (symbol.Width / 2), 23);

                string SplashMessage = " This Symbol Indicates the AI has backed/" +
                                       " up their Firewall./" +
                                       "/" +
                                       " In this round you can no-longer win by/" +
                                       " emptying the AI's Firewall./" +
                                       "/" +
                                       " In Order to win you will have to fill/" +
                                       " your Firewall to the top before the/" +
                                       " Timer runs out... ";

                messageArray = SplashMessage.Split(PuzzleGame1.newLine);
            }
            if (scene.LEVEL == 3 )
            {
                LoadScreen1();
                run = true;

                symbol = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/TrojanNode");
                symbolPos = screenPos + new Vector2((screenTexture.Width / 2) - (symbol.Width / 2), 20);

                string SplashMessage = " This Symbol represents your Trojans./" +
                                       " Trojans are spawned when you hack/" +
                                       " enough Data-Nodes./" +
                                       "/" +
                                       " You can use these to attack the enemy's/" +
                                       " Firewall./" +
                                       "/" +
                                       " When you knock out an enemys Backup/" +
                                       " Node you can take their Shield to/" +
                                       " reenforce your own Firewall. ";

                messageArray = SplashMessage.Split(PuzzleGame1.newLine);
            }

            if (scene.LEVEL == 4 )
            {
                LoadScreen1();

                run = true;

                symbol = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/ScoreShields/ScoreShieldRed");
                symbolPos = screenPos + new Vector2((screenTexture.Width / 2) - (symbol.Width / 2), 20);

                string SplashMessage = " Sometimes it may take several Trojans/" +
                                       " to take out an ememy Shield./" +
                                       "/" +
                                       " The Notches on the side of the Shield/" +
                                       " will tell you how many more Trojans/" +
                                       " are needed to take the Shield out. ";

                messageArray = SplashMessage.Split(PuzzleGame1.newLine);

                displayNotch = true;

                notch = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/ScoreShields/ShieldNotch");
                // Four notches rotated 0, 0.6, 1.2 and 1.8 radians. Draw adds 0.2, so they appear
                // at 0.2, 0.8, 1.4 and 2.0 radians around the symbol centre.
                for (int i = 0; i < 4; i++)
                {
                    BoolTexture BT = new BoolTexture(notch, false);
                    BT.Rot = 0.6f * i;
                    BT.draw = true;
                    notchList.Add(BT);
                }

            }


            // Level 6 has no symbol. FadeColor turns on the clock halo when the fade-in completes.
            if (scene.LEVEL == 6 )
            {

                LoadScreen1();
                run = true;

                messagePos = screenPos + new Vector2(20, 90);

                string SplashMessage = " Time is not on your side little Hacker.//" +
                                       "        Keep track of your time.//" +
                                       " If your timer goes to zero you'll be/" +
                                       "             locked out! ";

                messageArray = SplashMessage.Split(PuzzleGame1.newLine);
            }

            if (scene.LEVEL == 7 )
            {
                LoadScreen1();
                run = true;
                attackTrojan = true;

                messagePos = screenPos + new Vector2(20, 110);

                // Red starting tint, replaced by the grayscale ramp once FadeColor runs.
                color = Color.Red;
                symbol = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/AttackCodeMain");
                // The attack symbol is drawn with its centre as origin, so this point is where its
                // centre lands, not its top-left corner.
                symbolPos = screenPos + new Vector2(200, 60);

                string SplashMessage = "   The enemy wont let your attacks go/" +
                                       "               unnoticed!//" +
                                       "   It will try to attack your trojans/" +
                                       "    to stop you breaking it's shields.//" +
                                       " When you see the symbol above, you need/" +
                                       "  to attack their shield as quickly as/" +
                                       "      possible before your trojan is/" +
                                       "              back-hacked! ";

                messageArray = SplashMessage.Split(PuzzleGame1.newLine);
            }

            if (scene.LEVEL == 8 )
            {
                LoadScreen1();
                // Level 8 changes scene state as soon as the window is constructed, before the
                // window is shown.
                scene.GAMEFEATURE = 1;
                run = true;
                // attackTrojan is set, but no symbol is loaded for this level, so Draw skips all
                // symbol drawing.
                attackTrojan = true;

                messagePos = screenPos + new Vector2(20, 80);

                string SplashMessage = "  Sometimes the AI will sever your/" +
                                       "  connection so that you cannot break/" +
                                       "  directly into their System.//" +
                                       "  This means the only way into the/" +
                                       "  System is to weaken their Firewall/" +
                                       "  and take out their shields.  ";

                messageArray = SplashMessage.Split(PuzzleGame1.newLine);
            }
        }

         #endregion
        #region Button / Countdown
        /// <summary>
        /// Delays the window. The first call freezes player controls and schedules the reveal 6500
        /// ms of game time ahead; the first call that sees the time past that point sets draw and
        /// fadedIn. For example, a first call at 10,000 ms gives freezeTime 16,500, and the window
        /// appears on the first Update after 16,500. Once fadedIn is true, nothing here changes
        /// again.
        /// </summary>
        private void FreezeGameCounter(GameTime gameTime)
        {
            // countDownTimer is 0 only before the first call. If that call's total game time were
            // itself 0, the schedule would be set again on the next call.
            if (countDownTimer == 0)
            {
                Scene.FreezePlayerControls = true;
                freezeTime = gameTime.TotalGameTime.TotalMilliseconds + 6500;
            }
            countDownTimer = gameTime.TotalGameTime.TotalMilliseconds;

            if (countDownTimer > freezeTime - 2000 && fadedIn == false)
            {
                if (countDownTimer > freezeTime)
                {
                    draw = true;
                    Scene.FreezePlayerControls = true;
                    fadedIn = true;
                }
            }
        }
        
        /// <summary>
        /// Runs only while draw is set. Each call moves the text channels one step toward 60, 179,
        /// 113, lowers the font gray toward 1 and raises colorValue by 4; text and font alpha
        /// follow colorValue. While colorValue is below 255 the button hit area is kept empty.
        /// Every call that finds it at 255 or more enables the mouse hit areas and, on level 1, the
        /// page animations.
        /// </summary>
        private void FadeColor()
            {
                if (draw == true)
                {
                    // Green reaches 179 only after 179 drawn calls, well after the 64-call alpha
                    // ramp has ended.
                    if (textRed < 60){textRed++;}
                    if (textGreen < 179){textGreen++;}
                    if (textBlue < 113){textBlue++;}

                    textCol = new Color(textRed, textGreen, textBlue, colorValue);

                    if (fontColValue > 1) 
                    { 
                        fontColValue--;
                        fontCol = new Color(fontColValue, fontColValue, fontColValue, colorValue);
                    }
                    if (colorValue < 255)
                    {
                        // The sequence runs 0, 4, 8 … 252, 256: after 64 increments the value
                        // passes 255 and this branch stops.
                        colorValue += 4;
                        #region 
                        color = new Color(colorValue, colorValue, colorValue, colorValue);
                        buttonCol = new Color(colorValue, colorValue, colorValue, colorValue);
                        buttonClickRect = Rectangle.Empty;
                        fontCol = new Color(fontColValue, fontColValue, fontColValue, colorValue);

                        #endregion
                    }
                    else
                    {

                    // This branch repeats on every drawn Update after the fade, rebuilding both
                    // rectangles each time from the current button positions.
                    if (hasAnimatedSprites == true){drawAnimations = true;}
                    
                    if (scene.LEVEL == 6){showClockHalo = true;}

                        // Built from buttonPos, which Draw has already moved to the large-window
                        // position on level 1.
                        buttonClickRect = new Rectangle((int)buttonPos.X, (int)buttonPos.Y, buttonText.Width, buttonText.Height);
                        skipButtonClickRect = new Rectangle((int)skipButtonPos.X, (int)skipButtonPos.Y, skipButtonText.Width, skipButtonText.Height);
                    }
            }

            }
        /// <summary>
        /// Handles the Play/Next button. Hovering, holding Enter or a latched A only tints it. An
        /// actual press needs a left-button press edge, an Enter press edge from the game's
        /// keyboard states, or the latched A. Because &amp;&amp; binds tighter than ||, the test
        /// reads (mouse edge) or (Enter edge) or A.
        /// </summary>
        private void Button()
        {
            if (buttonClickRect.Contains(new Point(PuzzleGame1.Instance().currMouseState.X, PuzzleGame1.Instance().currMouseState.Y))
                || Keyboard.GetState().IsKeyDown(Keys.Enter) || buttonA == true)
            {
                buttonCol = Color.LightGray;
                if ((PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed &&
                    PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released) ||
                    PuzzleGame1.Instance().newState.IsKeyDown(Keys.Enter) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.Enter)
                    || buttonA == true)
                {
                    
                    

                    buttonA = false;
                    // With the 7-page mouse script, a confirm on page 6 moves to page 7 and shows
                    // the Play button, and a confirm on page 7 plays the click sound and starts
                    // the fade-out. Single-page levels have both values at 0 and take the second
                    // branch on the first confirm.
                    if (pageNumber < noOfPages)
                    {
                        pageNumber++;
                        
                        NextPage();
                    }
                    else if (pageNumber == noOfPages)
                    {
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
                        // draw is cleared at once, so the window vanishes immediately. fadeOut
                        // then only drives WindowOpen and the delayed release below.
                        draw = false;
                        fadeOut = true;
                    }
                   
                   
                }
            }
            else
            {
                buttonCol = color;
            }

            // Button and SkipButton both increment fadeOutCounter, so it climbs by two per Update.
            // This threshold of 70 is passed about 35 Updates after the fade-out starts, before
            // SkipButton's threshold of 100 at about 50.
            if (fadeOut == true)
            {
                fadeOutCounter++;

                if (fadeOutCounter > 70)
                {
                    // This is the only place the clock halo is switched off.
                    showClockHalo = false;
                    Scene.FreezePlayerControls = false;
                    skipButtonClickRect = Rectangle.Empty;
                    buttonClickRect = Rectangle.Empty;
                }


            }

        }
        #endregion
        #region Button/mouse stuff

        /// <summary>
        /// Closes the tutorial from any page. Hovering, holding Escape or a latched B tints the
        /// skip button; a mouse press edge, the latched B or an Escape press edge starts the
        /// fade-out. The click rectangle stays empty until the fade-in completes, but Escape and B
        /// work whenever Update runs.
        /// </summary>
        private void SkipButton()
        {
            if (skipButtonClickRect.Contains(new Point(PuzzleGame1.Instance().currMouseState.X, PuzzleGame1.Instance().currMouseState.Y))
                 || Keyboard.GetState().IsKeyDown(Keys.Escape) || buttonB == true)
            {
                skipButtonCol = Color.LightGray;
                if ((PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed &&
                    PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released) ||
                    buttonB == true || PuzzleGame1.Instance().newState.IsKeyDown(Keys.Escape) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.Escape))
                {
                    buttonB = false;
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
                    draw = false;
                    fadeOut = true;
                }
            }
            else
            {
                skipButtonCol = color;
            }

            if (fadeOut == true)
            {
                fadeOutCounter++;

                if (fadeOutCounter > 100)
                {
                    Scene.FreezePlayerControls = false;
                    skipButtonClickRect = Rectangle.Empty;
                    buttonClickRect = Rectangle.Empty;
                    draw = false;
                }


            }

        }
        #endregion
        //---------------
        private void NextPage()
        {
            // Called only by Button, after pageNumber has been raised and is at most noOfPages. So
            // pageNumber - 1 indexes messageList, whose size matches noOfPages.
            string message = messageList.ElementAt(pageNumber - 1);
            messageArray = message.Split(PuzzleGame1.newLine);

            // The last page swaps the Next texture for Play; the button position and glare stay as
            // they were.
            if (pageNumber == noOfPages)
            {
                buttonText = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/PlayButton");   
            }
        }

        //----------------- DRAW--------------------
        public virtual void Draw(SpriteBatch classSprite)
        {
            // Layers are drawn back to front: border, window, text, shadow, panel and buttons,
            // symbol with halo and notches, glare, then the level 1 animations. Player controls
            // are also re-frozen on every frame the window is drawn.
            if (draw == true)
            {
                Scene.FreezePlayerControls = true;

                #region Window

                // Only LoadScreen1 loads a border, so the large level 1 window draws none.
                if(screenBorder != null){classSprite.Draw(screenBorder, screenPos, color);}
                    

                classSprite.Draw(screenTexture, screenPos, color);

                DrawText(classSprite);

                classSprite.Draw(screenShadow, screenPos, color);
                //-- Buttons and Panel Shadow -------------
                if (hasAnimatedSprites == true)
                {
                   // Large-window overlays are anchored 25, 15 inside the window. The buttons are
                   // moved here every frame, overriding the constructor's position before
                   // FadeColor builds their hit areas.
                   Vector2 tempPos = screenPos + new Vector2(25, 15);
                   buttonPos = screenPos + new Vector2(280, 312);
                   skipButtonPos = screenPos + new Vector2(93, 312);

                   classSprite.Draw(panelShadow, tempPos, color);

                   // noOfPages is nonzero only on level 1, so single-page windows draw no skip
                   // button, though Escape still skips them.
                   if (noOfPages > 0)
                   {
                       classSprite.Draw(buttonShadow, tempPos, skipButtonCol);
                       classSprite.Draw(skipButtonText, skipButtonPos, skipButtonCol);
                   }
                   classSprite.Draw(buttonText, buttonPos, buttonCol);
                   classSprite.Draw(buttonGlareR, tempPos, color);
                   if(moreThenOnePage)
                   {
                       classSprite.Draw(buttonGlareL, tempPos, color);
                   }
                }
                else
                {
                    classSprite.Draw(panelShadow, screenPos, color);

                    if (noOfPages > 0)
                    {
                        classSprite.Draw(buttonShadow, screenPos, skipButtonCol);
                        classSprite.Draw(skipButtonText, skipButtonPos, skipButtonCol);
                    }

                    classSprite.Draw(buttonText, buttonPos, buttonCol);
                    classSprite.Draw(buttonGlareR, screenPos, color);
                    if (moreThenOnePage)
                    {
                        classSprite.Draw(buttonGlareL, screenPos, color);
                    }
                }
                //-----------------------------------------------------------------
                if (symbol != null)
                {
                    if (draw == true)
                    {
                    // ---- Pulsation ------------------------------
                    scene.tutorialManager.PulseSymbolHalo(this);

                        
                    // The halo is drawn centred 25, 25 from symbolPos, with a fixed rotation of 1
                    // radian, at haloScale. It is left out for attack symbols.
                    if(!attackTrojan)
                    { 
                        //halo
                        classSprite.Draw
                                    (haloTexture, symbolPos + new Vector2(25, 25),
                                    new Rectangle(0, 0, haloTexture.Width, haloTexture.Height),
                                    color, 1, new Vector2(haloTexture.Width / 2, haloTexture.Height / 2),
                                    haloScale, SpriteEffects.None, 1.0f);
                    }
                    if (displayNotch == true)
                    {

                        foreach (BoolTexture BS in notchList)
                        {
                            // Each notch is centred on the same point as the halo and drawn at 0.7
                            // scale, with layer depth 0 instead of the halo's 1.
                            classSprite.Draw
                                                (BS.texture, symbolPos + new Vector2(25, 25),
                                                new Rectangle(0, 0, BS.texture.Width, BS.texture.Height),
                                                color, 0.2f + BS.Rot, new Vector2(BS.texture.Width / 2, BS.texture.Height / 2),
                                                .7f, SpriteEffects.None, 0);
                        }
                    }
                    }
                    // Attack symbols use their centre as origin and are drawn at 0.6 scale. They
                    // are tinted with the fixed red instead of the fade colour and turned by the
                    // public rotation field.
                    if(!attackTrojan)
                    {
                        //DRAW------------ SYMBOL
                        classSprite.Draw(symbol, symbolPos, color);
                    }
                    else
                    {
                        //DrawRED SYMBOL
                        classSprite.Draw(symbol, symbolPos,
                        new Rectangle(0, 0, symbol.Width, symbol.Height),
                        red, rotation, new Vector2(symbol.Width / 2, symbol.Height / 2),
                        .6f, SpriteEffects.None, 1f);
                    }

                }
                //------------------------------------------------------------------
                classSprite.Draw(screenGlare1, screenPos, color);
                #endregion
                #region Animations
                // Animations are drawn last so that they sit over the glare.
                DrawAnimations(classSprite);
                #endregion

            }



        }


        public virtual void DrawText(SpriteBatch classSprite)
        {
            for (int i = 0; i < messageArray.Length; i++)
            {
                classSprite.DrawString(PuzzleGame1.fontB10, messageArray[i], messagePos + new Vector2(0, 15 * i), textCol);
            }

           // pageNumber is 0 outside level 1, so the cancel label never shows on single-page
           // windows.
           if(scene.CANCELTUTORIAL == false && pageNumber == 1)
           {
                cancelRect = new Rectangle((int)cancelPos.X, (int)cancelPos.Y, (int)PuzzleGame1.fontB10.MeasureString(cancelString).X, 20);
                if (cancelRect.Contains(new Point(PuzzleGame1.Instance().currMouseState.X,
                    PuzzleGame1.Instance().currMouseState.Y)))
                {
                    classSprite.DrawString(PuzzleGame1.fontB10, cancelString, cancelPos, cancelCol);
                }
                else
                {
                    classSprite.DrawString(PuzzleGame1.fontB10, cancelString, cancelPos, textCol);
                }
              
           }
           else
           {
               // Clearing the rectangle keeps a stale hit area from surviving once the page
               // changes or the tutorials are cancelled.
               cancelRect = Rectangle.Empty;
           }

        }

        /// <summary>
        /// Separate from Draw and not gated by draw, so the caller decides when it runs. It shows
        /// only while showClockHalo is set, centred 295 pixels above Scene.SceneOffSet at the
        /// pulsing clockHaloScale.
        /// </summary>
        public virtual void DrawHalo(SpriteBatch classSprite)
        {
            #region Clock halo animate

            if (showClockHalo)
            {

                //--  clock halo
                classSprite.Draw(haloTexture, Scene.SceneOffSet + new Vector2(0, -295),
                            new Rectangle(0, 0, haloTexture.Width, haloTexture.Height),
                            Color.White, 1, new Vector2(haloTexture.Width / 2, haloTexture.Height / 2),
                            clockHaloScale, SpriteEffects.None, 1.0f);

            }

            #endregion
            
        }

        /// <summary>
        /// Per-page layout for level 1: moves the text to fit the page, draws that page's sprites
        /// by index into spriteList and updates the persistent arrow flags. On other levels
        /// pageNumber is 0, so no page branch runs and the arrow flags are never set.
        /// </summary>
        private void DrawAnimations(SpriteBatch classSprite)
        {
            // The page mapping follows the script SetupLevel loaded (the gamepad script has 8
            // pages), so plugging or unplugging a pad mid-tutorial does not switch it.
            newState = GamePad.GetState(PlayerIndex.One);

            if (noOfPages == 8)
            {

                if (pageNumber == 2)
                {
                    messagePos = screenPos + new Vector2(40, 60);
                }
                if (pageNumber == 3)
                {
                    // Index 7 is the large controller picture, the eighth sprite added in the pad
                    // list.
                    spriteList.ElementAt<AnimatedSprite>(7).DrawRegular(classSprite);
                    messagePos = screenPos + new Vector2(40, 30);
                }

                // Waits for drawAnimations, which is set when the fade-in completes, before
                // showing the first rotation demo and turning on the scene arrow and the left
                // rotation arrow.
                if (pageNumber == 4 && drawAnimations)
                {
                    drawArrow = true;
                    rotArrowLeft = true;
                    messagePos = screenPos + new Vector2(40, 30);
                    spriteList.ElementAt<AnimatedSprite>(0).DrawRegular(classSprite);
                    spriteList.ElementAt<AnimatedSprite>(1).DrawRegular(classSprite);
                }
                if (pageNumber == 5)
                {
                    // Switches from the left rotation arrow to the right one. The drawArrow flag
                    // set on the previous page stays on.
                    rotArrowRight = true;
                    rotArrowLeft = false;
                    messagePos = screenPos + new Vector2(40, 30);
                    spriteList.ElementAt<AnimatedSprite>(8).DrawRegular(classSprite);
                    spriteList.ElementAt<AnimatedSprite>(2).DrawRegular(classSprite);
                }
                if (pageNumber == 6)
                {
                    messagePos = screenPos + new Vector2(40, 30);
                    spriteList.ElementAt<AnimatedSprite>(3).DrawRegular(classSprite);
                    spriteList.ElementAt<AnimatedSprite>(4).DrawRegular(classSprite);
                    // Both rotation arrows go off from here on, while the scene arrow stays until
                    // the final page.
                    rotArrowRight = false;
                    rotArrowLeft = false;
                
                }
                if (pageNumber == 7)
                {
                    messagePos = screenPos + new Vector2(40, 30);
                    spriteList.ElementAt<AnimatedSprite>(5).DrawRegular(classSprite);
                    spriteList.ElementAt<AnimatedSprite>(6).DrawRegular(classSprite);
                }

                if (pageNumber == 8)
                {
                    drawArrow = false;
                    messagePos = screenPos + new Vector2(40, 80);
                }
            }
            else
            {
                if (pageNumber == 2)
                {
                    messagePos = screenPos + new Vector2(40, 60);
                }

                if (pageNumber == 3 && drawAnimations)
                {
                    drawArrow = true;
                    rotArrowLeft = true;
                    messagePos = screenPos + new Vector2(40, 50);
                    spriteList.ElementAt<AnimatedSprite>(0).DrawRegular(classSprite);
                    spriteList.ElementAt<AnimatedSprite>(1).DrawRegular(classSprite);
                }
                if (pageNumber == 4)
                {
                    rotArrowRight = true;
                    rotArrowLeft = false;
                    messagePos = screenPos + new Vector2(50, 65);
                    // Reuses the hand sprite at index 0, drawn through DrawLeft on the
                    // right-button page.
                    spriteList.ElementAt<AnimatedSprite>(0).DrawLeft(classSprite);
                    spriteList.ElementAt<AnimatedSprite>(2).DrawRegular(classSprite);
                }
                if (pageNumber == 5)
                {

                    messagePos = screenPos + new Vector2(40, 40);
                    spriteList.ElementAt<AnimatedSprite>(3).DrawRegular(classSprite);
                    spriteList.ElementAt<AnimatedSprite>(4).DrawRegular(classSprite);
                    rotArrowRight = false;
                    rotArrowLeft = false;

                }
                if (pageNumber == 6)
                {
                    messagePos = screenPos + new Vector2(40, 40);
                    spriteList.ElementAt<AnimatedSprite>(5).DrawRegular(classSprite);
                    spriteList.ElementAt<AnimatedSprite>(6).DrawRegular(classSprite);

                }

                if (pageNumber == 7)
                {
                    drawArrow = false;
                    messagePos = screenPos + new Vector2(40, 80);
                }
            }

                //-- Rotation ARROWS--
            if (rotArrowLeft)
            {
               // Rotation arrows sit 70 pixels above Scene.SceneOffSet, the left one at x +15 and
               // the right one at x +140. Each is drawn only while its flag is set.
               rotArrowPos = Scene.SceneOffSet + new Vector2(15, -70);
               classSprite.Draw(rotArrowLeftText, rotArrowPos, color);
            }
            if (rotArrowRight)
            {
               rotArrowPos = Scene.SceneOffSet + new Vector2(140, -70);
               classSprite.Draw(rotArrowRightText, rotArrowPos, color);
            }
             //-- Scene Arrow--

            if(drawArrow)
            {
                // arrowPos, set in LoadScreen2 from the arrow texture's size, is shifted by 23, 10
                // at draw time.
                classSprite.Draw(arrowTexture, arrowPos + new Vector2(23,10), color);
            }
        }
        #region Load Screens
        /// <summary>
        /// Loads the small window set and centres it on Scene.SceneOffSet. For example, a 400 by
        /// 300 texture at offset 640, 360 gives screenPos 440, 210. It also sets the default skip
        /// button and message positions relative to that corner.
        /// </summary>
        private void LoadScreen1()
        {
            screenBorder = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Small/ScreenBorder");

            screenTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Small/ScreenBack");
            screenPos = Scene.SceneOffSet - new Vector2(screenTexture.Width / 2, screenTexture.Height / 2);

            screenShadow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Small/ScreenShadow");
            panelShadow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Small/PanelShadow");
            screenGlare1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Small/ScreenGlare1");

            buttonShadow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/ButtonShadow");
            buttonGlareR = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/ButtonGlareR");
            buttonGlareL = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/ButtonGlareL");
            skipButtonText = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/SkipButton");
            skipButtonPos = screenPos + new Vector2(73, 298);

            messagePos = screenPos + new Vector2(20, 90);
        }
        /// <summary>
        /// Large window for level 1, centred the same way as in LoadScreen1 but with no border; the
        /// panel shadow still comes from the small set. It reads newState, so SetupLevel must poll
        /// the gamepad before calling it.
        /// </summary>
        private void LoadScreen2()
        {
            screenTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Large/bigTutWindow");

            screenPos = Scene.SceneOffSet - new Vector2(screenTexture.Width / 2, screenTexture.Height / 2);

            screenShadow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Large/ScreenShadow");
            panelShadow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Small/PanelShadow");
            screenGlare1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Large/ScreenGlare1");

            buttonShadow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/ButtonShadow");
            buttonGlareR = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/ButtonGlareR");
            buttonGlareL = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/ButtonGlareL");
            skipButtonText = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/Buttons/SkipButton");
            skipButtonPos = screenPos + new Vector2(73, 298);
            messagePos = screenPos + new Vector2(20, 90);

            // Both arrow variants are centred on Scene.SceneOffSet and moved 30 pixels left; only
            // the texture depends on the pad state.
            if (!newState.IsConnected)
            {

                arrowTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/arrowTextureSmall");
                arrowPos = Scene.SceneOffSet + new Vector2(-arrowTexture.Width/2, (-arrowTexture.Height/2)) + new Vector2(-30, 0);

            }
            else
            {
                arrowTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/arrowTextureLarge");
                arrowPos = Scene.SceneOffSet + new Vector2(-arrowTexture.Width / 2, (-arrowTexture.Height / 2)) + new Vector2(-30, 0);
            }
                rotArrowLeftText = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/left1");
                rotArrowRightText = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/TutorialWindow/right1");


        }
        #endregion

        /// <summary>
        /// Couples sprites on the demo pages. On the rotation pages, the node sprite runs only
        /// while the controller or hand sprite is at frame 2 or later; otherwise it is stopped with
        /// frameWidthRef zeroed. The centre rotation and near-field pages start both of their
        /// sprites at frameSpeed 40.
        /// </summary>
        private void RunLevel1animations()
        {
            newState = GamePad.GetState(PlayerIndex.One);
            if (noOfPages == 8)
            {
                if (pageNumber == 4)
                {
                    if (spriteList.ElementAt<AnimatedSprite>(0).currentFrame >= 2)
                    {
                        spriteList.ElementAt<AnimatedSprite>(1).runAnimation = true;
                    }
                    else
                    {
                        spriteList.ElementAt<AnimatedSprite>(1).frameWidthRef = 0;
                        spriteList.ElementAt<AnimatedSprite>(1).runAnimation = false;
                    }
                }
                if (pageNumber == 5)
                {
                    // Pad page 5 keys on index 8, the rotate-right controller, rather than index
                    // 0.
                    if (spriteList.ElementAt<AnimatedSprite>(8).currentFrame >= 2)
                    {
                        spriteList.ElementAt<AnimatedSprite>(2).runAnimation = true;
                    }
                    else
                    {
                        spriteList.ElementAt<AnimatedSprite>(2).frameWidthRef = 0;
                        spriteList.ElementAt<AnimatedSprite>(2).runAnimation = false;
                    }
                }
                if (pageNumber == 6)
                {
                    spriteList.ElementAt<AnimatedSprite>(3).runAnimation = true;
                    spriteList.ElementAt<AnimatedSprite>(3).frameSpeed = 40;
                    spriteList.ElementAt<AnimatedSprite>(4).runAnimation = true;
                    spriteList.ElementAt<AnimatedSprite>(4).frameSpeed = 40;
                }
                if (pageNumber == 7)
                {
                    spriteList.ElementAt<AnimatedSprite>(5).runAnimation = true;
                    spriteList.ElementAt<AnimatedSprite>(5).frameSpeed = 40;
                    spriteList.ElementAt<AnimatedSprite>(6).runAnimation = true;
                    spriteList.ElementAt<AnimatedSprite>(6).frameSpeed = 40;
                }
            }
            else
            {
                if (pageNumber == 3)
                {
                    if (spriteList.ElementAt<AnimatedSprite>(0).currentFrame >= 2)
                    {
                        spriteList.ElementAt<AnimatedSprite>(1).runAnimation = true;
                    }
                    else
                    {
                        spriteList.ElementAt<AnimatedSprite>(1).frameWidthRef = 0;
                        spriteList.ElementAt<AnimatedSprite>(1).runAnimation = false;
                    }
                }
                if (pageNumber == 4)
                {
                    // Mouse page 4 reuses the hand sprite at index 0 as its trigger.
                    if (spriteList.ElementAt<AnimatedSprite>(0).currentFrame >= 2)
                    {
                        spriteList.ElementAt<AnimatedSprite>(2).runAnimation = true;
                    }
                    else
                    {
                        spriteList.ElementAt<AnimatedSprite>(2).frameWidthRef = 0;
                        spriteList.ElementAt<AnimatedSprite>(2).runAnimation = false;
                    }
                }
                if (pageNumber == 5)
                {
                    spriteList.ElementAt<AnimatedSprite>(3).runAnimation = true;
                    spriteList.ElementAt<AnimatedSprite>(3).frameSpeed = 40;
                    spriteList.ElementAt<AnimatedSprite>(4).runAnimation = true;
                    spriteList.ElementAt<AnimatedSprite>(4).frameSpeed = 40;
                }
                if (pageNumber == 6)
                {
                    spriteList.ElementAt<AnimatedSprite>(5).runAnimation = true;
                    spriteList.ElementAt<AnimatedSprite>(5).frameSpeed = 40;
                    spriteList.ElementAt<AnimatedSprite>(6).runAnimation = true;
                    spriteList.ElementAt<AnimatedSprite>(6).frameSpeed = 40;
                }
            }

        }

        /// <summary>
        /// Edge detection for player one's gamepad. A, B and, on page 1 before cancelling, X are
        /// latched only when pressed now and released at the previous poll, and they stay set until
        /// a consumer clears them. Because oldState starts with all buttons released, a button
        /// already held at the first poll counts as a press.
        /// </summary>
        public void xboxControls(GameTime gameTime)
        {
            newState = GamePad.GetState(PlayerIndex.One);

            if (newState.IsConnected)
            {
                    if (newState.Buttons.A == ButtonState.Pressed)
                    {
                        if (oldState.Buttons.A == ButtonState.Released)
                        {
                            //pressed a down
                            buttonA = true;
                        }
                    }
                    if (newState.Buttons.B == ButtonState.Pressed)
                    {
                        if (oldState.Buttons.B == ButtonState.Released)
                        {
                            //pressed b down
                            buttonB = true;
                        }

                    }
                if (scene.CANCELTUTORIAL == false && pageNumber == 1)
                    {
                        if (newState.Buttons.X == ButtonState.Pressed)
                        {
                            if (oldState.Buttons.X == ButtonState.Released)
                            {
                                //pressed x down
                                
                                buttonX = true;
                               
                            }
                        }
                    }

            }
            // Must run after the checks so that the next call compares against this poll.
            oldState = newState;
        }
        #endregion
    }
}
