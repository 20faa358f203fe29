/*
 * Routes each frame's update and draw to one of six screens: intro, menu, options, message,
 * in-game and game over, chosen by currentScreen. Initialize must run before LoadContent, because
 * it supplies the Curtain and the game instance that LoadContent hands to the main game loop.
 * LoadContent builds every screen object and must finish before the first Update or Draw. The
 * curtain's StartFadeIn is called when the player quits, opens options or starts a game, when the
 * game clock finishes, and when the options page fades out.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameObjects;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using PuzzleGame.GameManagment.Scoreoid;

namespace PuzzleGame.GameManagment
{
    /// <summary>
    /// The GameScreenController class is responsible for handling the 
    /// processing and displaying of each of the individual game screens. 
    /// Passing that seperation of responsibilities impacted the design 
    /// of the game making it more modular (i.e. easier to change independant
    /// components. e.g. game screen to menu screen).
    /// </summary>
    class GameScreenController
    {
        /// <summary>
        /// Menu and Options share one draw path but have separate update paths.
        /// </summary>
        internal enum Screens
        {
            Intro,
            Menu,
            Game,
            Message,
            Options,
            Gameover
        }
        SpriteFont font;
       
        public ClockTimer clock;

        public Intro IntroScreen;
        public MenuScreen screenMenu;
        public Curtain _curtain;
        public Options soundOptions;
        public Sounds GameSounds;

        public GameOverScreen gameOverScreen;
        /// <summary>
        /// Built by the field initializer before the constructor runs, but its content is loaded
        /// only in LoadContent.
        /// </summary>
        public Scoreoid.ScoreSystem scoreoid = new Scoreoid.ScoreSystem(1);
        public PointsListener _pointsListener = new PointsListener();

        private MessageScreen betaMessageScreen;
        public GameObjects.MainGame mainGameLoop;
        int resetLoop;

        public PuzzleGame1 Gameinst;
        public XboxControls xboxControls;

        /// <summary>
        /// Set to Intro by the constructor. Update and Draw both switch on it; a value with no case
        /// leaves Update with only the option read and audio update, and Draw with only a black
        /// clear.
        /// </summary>
        internal Screens currentScreen;

        public GameScreenController()
        {
            currentScreen = Screens.Intro;
        }
        public void Initialize(PuzzleGame1 Gameinst)
        {
            // GetService returns null if no Curtain was registered, and the later StartFadeIn
            // calls would then fail. The cast throws if the service holds another type.
            _curtain = (Curtain)PuzzleGame1.Instance().Services.GetService(
                         typeof(Curtain));

            this.Gameinst = Gameinst;
        }
        public void LoadContent()
        {
            xboxControls = new XboxControls();
            IntroScreen = new Intro();
            IntroScreen.LoadContent();

            betaMessageScreen = new MessageScreen();
            betaMessageScreen.LoadContent();
        
            screenMenu = new MenuScreen();
            screenMenu.LoadContent();

            clock = new ClockTimer();

            soundOptions = new Options();
            soundOptions.LoadContent();

            GameSounds = new Sounds();
            GameSounds.LoadContent();

            // Receives the Gameinst stored by Initialize, so calling LoadContent first would pass
            // null.
            mainGameLoop = new GameObjects.MainGame(Gameinst);
            mainGameLoop.LoadContent();

            gameOverScreen = new GameOverScreen();
            gameOverScreen.LoadContent();

            scoreoid.LoadContent();

            font = PuzzleGame1.fontA10;
        }
        public void Update(GameTime gameTime)
        {
            // Sound options are read at the start of every frame, whatever screen is active.
            soundOptions.readOpts();

            switch (currentScreen)
            {
                case Screens.Menu:
                    UpdateMenu(gameTime);
                    break;

                case Screens.Game:
                    // In the Game state, audio is updated here through the global instance, again
                    // inside UpdateGame, and once more after the switch.
                    PuzzleGame1.Instance().mainScreen.GameSounds.UpdateAudio();
                    UpdateGame(gameTime);
                    break;

                case Screens.Message:
                    UpdateMassage(gameTime);
                    break;

                case Screens.Gameover:
                    UpdateGameover(gameTime);
                    break;

                case Screens.Intro:
                    UpdateIntro(gameTime);
                    break;

                case Screens.Options:
                    UpdateOptions(gameTime);
                    break;
            }

            // Runs for every screen, including Gameover, straight after that branch has stopped
            // all sounds.
            GameSounds.UpdateAudio();
        }
        public void Draw(SpriteBatch classSprite, GameTime gameTime)
        {
            // Every screen starts from a black clear; the Message and Gameover branches clear
            // again.
            PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);

            switch (currentScreen)
            {
                case Screens.Intro:				   
                    DrawIntro(classSprite);
                    PuzzleGame1.Instance().BaseDraw(gameTime);
                    break;

                case Screens.Menu:
                case Screens.Options:
                    // Within this method, bloom is turned off here and turned back on only by the
                    // Gameover branch.
                    PuzzleGame1.Instance().mainBloomComponent.Visible = false;
                    DrawMenu(classSprite, gameTime);
                    PuzzleGame1.Instance().BaseDraw(gameTime);

                    break;

                case Screens.Game:
                    // Unlike the other branches, Game does not call BaseDraw from this method.
                    DrawGame(classSprite, gameTime);

                    break;

                case Screens.Message:
                    PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);
                    classSprite.Begin();
                    DrawMassage(classSprite);
                    classSprite.End();
                    PuzzleGame1.Instance().BaseDraw(gameTime);
                    break;

                case Screens.Gameover:
                  
                    PuzzleGame1.Instance().graphics.GraphicsDevice.Clear(Color.Black);

                    // Saturation and intensity are fixed values, but BaseIntensity follows the
                    // game's bloomPulse1 and changes whenever that field does.
                    PuzzleGame1.Instance().mainBloomComponent.Visible = true;
                    PuzzleGame1.Instance().mainBloomComponent.Settings.BloomSaturation = 2.9f;
                    PuzzleGame1.Instance().mainBloomComponent.Settings.BloomIntensity = 0.3f;
                    PuzzleGame1.Instance().mainBloomComponent.Settings.BaseSaturation = 0.9f;
                    PuzzleGame1.Instance().mainBloomComponent.Settings.BaseIntensity = PuzzleGame1.Instance().bloomPulse1;

                    // BeginDraw comes before the clear and the sprite batch, so the game-over
                    // drawing happens after the bloom component has begun its frame.
                    PuzzleGame1.Instance().mainBloomComponent.BeginDraw();
                    PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);

                    classSprite.Begin();
                    DrawGameover(classSprite);
                    classSprite.End();

                    PuzzleGame1.Instance().BaseDraw(gameTime);

                    break;
            }
        }

        private void UpdateIntro(GameTime gameTime)
        {
            IntroScreen.Update(gameTime);
        }
        private void UpdateMenu(GameTime gameTime)
        {
            // The message screen is disposed and nulled the first time the menu updates. The null
            // check keeps this from happening twice.
            if (betaMessageScreen != null)
            {
                betaMessageScreen.Dispose();
                betaMessageScreen = null;
            }
            PuzzleGame1.Instance().isMouseDisplay = true;

            // Quitting mutes and stops the media player, sets the global exit flag and starts the
            // fade. The rest of this method still runs in the same frame.
            if (MenuScreen.quitGame)
            {
                MediaPlayer.IsMuted = true;
                MediaPlayer.Stop();
                PuzzleGame1.isExit = true;
                _curtain.StartFadeIn(gameTime);
            }

            KeyboardState keyboardState = Keyboard.GetState();

            // Keyboard O or the first gamepad's Y button sets isOptions and calls StartFadeIn on
            // every frame the key or button is held.
            if (keyboardState.IsKeyDown(Keys.O)||GamePad.GetState(PlayerIndex.One).Buttons.Y==ButtonState.Pressed)
            {
               PuzzleGame1.isOptions = true;
                _curtain.StartFadeIn(gameTime);
                // The options screen is the menu's own options page, opened as its slice opens it.
                if (!screenMenu.optionsScreen.DrawBool && !screenMenu.optionsScreen.fadeIn)
                {
                    MenuScreen.currentMainSlice = 2;
                    screenMenu.mainMenu.SelectMenu();
                }
            }

            // Plays a loading cue, starts the fade and resets the game clock. It then removes a
            // lone active scene, sets the menu's mouseControlTimer and clears startGame before
            // calling StartGame.
            if (MenuScreen.startGame)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("loadingSourceControl");

                _curtain.StartFadeIn(gameTime);

                clock.reset();
                // The scene is removed only when exactly one is active; with none or several, the
                // list is left as it is.
                if (PuzzleGame1.Instance().activeScenes.Count() == 1)
                {
                    PuzzleGame1.Instance().activeScenes.Remove(PuzzleGame1.Instance().activeScenes[0]);
                }

                screenMenu.mouseControlTimer = 60000;
                MenuScreen.startGame = false;
                mainGameLoop.StartGame();
            }

            // The block above has already cleared startGame, so this block runs only while P is
            // held. Example: with startGame true and P up, only the block above runs. With P down,
            // both run, GAMEMODE becomes 2 and StartGame is called twice in one frame.
            if (MenuScreen.startGame || Keyboard.GetState().IsKeyDown(Keys.P))
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("loadingSourceControl");
                _curtain.StartFadeIn(gameTime);

                mainGameLoop.GAMEMODE = 2;

                clock.reset();
                if (PuzzleGame1.Instance().activeScenes.Count() == 1)
                {
                    PuzzleGame1.Instance().activeScenes.Remove(PuzzleGame1.Instance().activeScenes[0]);
                }

                screenMenu.mouseControlTimer = 60000;
                MenuScreen.startGame = false;
                mainGameLoop.StartGame();
            }
            //listen for menu screen user input
            resetLoop = 0;
            // Menu and gamepad input are handled after the start checks, so a start flag set
            // during this call is acted on in the next frame.
            screenMenu.Update(gameTime);
            xboxControls.MainScreenUpdate(gameTime);
        }
        private void UpdateGame(GameTime gameTime)
        {
            GameSounds.UpdateAudio();
            mainGameLoop.Update(gameTime);

            // On the first game frame the clock is not running, it is started with 1000; on later
            // frames it is checked against gameTime. StartFadeIn is called on every frame that
            // isFinished stays true.
            if (!clock.isRunning)
            {
                clock.start(1000);
            }
            else
            {
                clock.checkTime(gameTime);
            }

            if (clock.isFinished)
            {
                _curtain.StartFadeIn(gameTime);
            }
        }
        /// <summary>
        /// The menu with its options page open. Leaving the page fades back to the menu screen.
        /// </summary>
        private void UpdateOptions(GameTime gameTime)
        {
            // The fade is requested on each frame the options page reports fadeOut. The menu is
            // updated in every case, because the options page belongs to screenMenu.
            if (screenMenu.optionsScreen.fadeOut)
            {
                _curtain.StartFadeIn(gameTime);
            }
            screenMenu.Update(gameTime);
        }
        private void UpdateMassage(GameTime gameTime)
        {
            betaMessageScreen.Update(gameTime);
        }
        private void UpdateGameover(GameTime gameTime)
        {
            // All three audio categories and all sounds are stopped on every Gameover frame, not
            // only on entry, so any cue started later is cut off on the next frame.
            PuzzleGame1.Instance().mainScreen.GameSounds.voxCategory.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
            PuzzleGame1.Instance().mainScreen.GameSounds.sfxCategory.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
            PuzzleGame1.Instance().mainScreen.GameSounds.musicCategory.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);

            PuzzleGame1.Instance().mainScreen.GameSounds.StopAll();

                // An active score system takes over the update, and in DrawGameover the drawing
                // too. The game-over screen is used only while the score system is inactive.
                if (scoreoid.Active)
                {
                    scoreoid.Update(gameTime);
                }
                else
                {
                    gameOverScreen.Update(gameTime);
                }
            
        }

        private void DrawIntro(SpriteBatch classSprite)
        {
            IntroScreen.Draw(classSprite);
        }
        private void DrawMenu(SpriteBatch classSprite, GameTime gameTime)
        {
            screenMenu.Draw(classSprite, gameTime);
        }
        private void DrawGame(SpriteBatch classSprite, GameTime gameTime)
        {
            mainGameLoop.Draw(classSprite, gameTime);
        }
        private void DrawMassage(SpriteBatch classSprite)
        {
            betaMessageScreen.Draw(classSprite);
        }
        private void DrawGameover(SpriteBatch classSprite)
        {
            // Uses the same condition as UpdateGameover, so the screen that is drawn is the one
            // that was updated.
            if (scoreoid.Active)
            {
                scoreoid.Draw(classSprite);
            }
            else
            {
                gameOverScreen.Draw(classSprite);
            }
        }

    }
}
