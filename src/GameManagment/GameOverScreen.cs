#region Using Statements
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PuzzleGame.GameObjects;
#endregion

namespace PuzzleGame.GameManagment
{

    class GameOverScreen
    {
        //the viewport, most things will use this, its a xna 4.0 thing

        public Viewport GameViewport = PuzzleGame1.Instance().GraphicsDevice.Viewport;

        //here go all the textures
        public Texture2D scoreScreenBackground;
        public Texture2D scoreScreenElement1;
        public Texture2D scoreScreenElement2;
        Texture2D trojan;
        Texture2D shield;
        public Texture2D backGround;
        public Texture2D divisionTexture;
        public Texture2D moveDivisionTexture;

        //here go all the vectors 
        public Vector2 scoreStartPosition;
        Vector2 trojanStartPosition;
        Vector2 shieldStartPosition;
        Vector2 ownFireWallStartPosition;
        Vector2 timeLeftStartPosition;
        Vector2 lastpoint = Vector2.Zero;
        public Vector2 pentlyStartPosition;
        Vector2 systemFireWallStartPosition;
        Vector2 movesDivPosition;
        Vector2 lastDivPosition;
        public Vector2 totalScoreText;
        MouseState mousestate;
        Vector2 SfxPos;
        Vector2 MusPos;


        //here go all the fonts /colors
        SpriteFont font;
        public Color scoreColor = new Color(0, 205, 69, 255);
        

        //here go the clickable rectangles, if you make something clickable chances are you need a rectangle for it
        Rectangle clickRectangleSfx;
        Rectangle clickRectangleMus;

     

        //number spinners
        ScoreSpinners trojanScoreSpinners;
        ScoreSpinners shieldScoreSpinners;
        ScoreSpinners ownFireWallSpinners;
        ScoreSpinners timeLeftScoreSpinner;
        ScoreSpinners systemFireWallSpinners;
        public TotalScoreSpinners totalScoreSpinner;

        //number variables for screen
        int trojanScore;
        int trojanCount;
        int shieldScore;
        int shieldCount;
        int timeLeftScore;
        int timeCount;
        int playerScore;
        int enemyScore;
        int movesScore;
        int movesCount;
        public int totalScore;
        public int totalScoreCount;
        int gridPositionX;
        int messureX;
        int messureXCount;
        int scoreLevel;

        //word messages
        public string title1 = "selreLin Source Control TCP/IP Version 3.32.225";
        public string title2 = "Score Monitor Architecture ";

        //delays
        int scoreDelay;
        int startDelay;

        //static triger
        public static bool scoreTriger;

        //bools
        bool drawTrojanBool;
        bool drawSheildBool;
        bool drawTimeBool;
        bool drawplayerBool;
        bool startGame;
        bool nextLevel;
        bool resetBool;
        bool scoreIde;
        bool fadeSound;

        //grid for count up scores
        List<int> gridYpoints;

        //Vectors for text display on titles
        public Vector2 title1Position;
        public Vector2 title1Origin;
        public Vector2 title2Origin;
        public Vector2 title2Position;
        public Vector2 backgroundPosition;
        public Vector2 bottomPanelPos;

        //Textures and buttons for 3 bottom buttons

        public Texture2D scoreBottom;
        Texture2D exitTextureOn;
        Texture2D exitTextureOff;
        Texture2D exitShaddow;
        Texture2D scoreIdeTextureOn;
        Texture2D scoreIdeTextureOff;
        Texture2D scoreIdeShaddow;
        Texture2D nextLevelTextureOn;
        Texture2D nextLevelTextureOff;
        Texture2D nextLevelShaddow;
        Texture2D playLevelTextureOn;
        Texture2D playLevelTextureOff;
        Texture2D playLevelShaddow;

        ScoreButtons exitButton;
        ScoreButtons scoreoidButton;
        ScoreButtons nextLevelButton;
        ScoreButtons playButton;

        //Textures for bottom Screen Display

        public Texture2D scoreBottomShadow;
        public Texture2D scoreBottomPiece;
        public Texture2D scoreBottomScreen;
        public Texture2D scoreBottomScreenFrame;
        public Texture2D scoreBottomScreenShadow;
        public Texture2D scoreBottomScreenGlare;
        public Texture2D scoreBottomOverlay;
        public Texture2D scoreBottomScreenFrame2;

        //bool for beta message
        public bool betaBool;

        //string array for beta message
        string[] betaMessage;

        //LOAD

        //this is where our loading is donsmain method will just call the individual LoadContents 
        //for each class so memory isnt going to be all messed up, the LoadContents will be initiated
        //in the main Method 
        public void LoadContent()
        {
            //this line will load the background colors behind the whole screen
            backGround = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Background/ScoreScreenBack");

            //adds the grid coordinates for the Y locations
            gridYpoints = new List<int>();
            // Y rows for the score lines: 130, 165, 205, 240. Rows 0 and 1 are player and time,
            // rows 2 and 3 trojan and shield; see shieldspacer in SetScores.
            int startPoint = 130;
            int second = 130 + 35;
            int third = 130 + 35 + 40;
            int fourth = 130 + 35 + 40 + 35;
            gridYpoints.Add(startPoint);
            gridYpoints.Add(second);
            gridYpoints.Add(third);
            gridYpoints.Add(fourth);

            //loading of dynamic borders for the score screen
            scoreScreenBackground = PuzzleGame1.Instance().Content.Load<Texture2D>
                     ("Assets/Textures/ScoreScreen/Screen/topScoreScreen");

            scoreScreenElement1 = PuzzleGame1.Instance().Content.Load<Texture2D>
                                ("Assets/Textures/ScoreScreen/Screen/ScoreScreenElement1");
            scoreScreenElement2 = PuzzleGame1.Instance().Content.Load<Texture2D>
                                ("Assets/Textures/ScoreScreen/Screen/ScoreScreenElement2");

            //Loading of bottom panel, main button background
            scoreBottom = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Screen/BottomParts/scoreBottomMain");

            scoreBottomScreen = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Screen/BottomParts/scoreBottomScreen");
            scoreBottomScreenFrame = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Screen/BottomParts/scoreBottomScreenFrame");
            scoreBottomScreenFrame2 = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Screen/BottomParts/scoreBottomFrame2");
            scoreBottomScreenShadow = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Screen/BottomParts/scoreBottomScreenShadow");
            scoreBottomScreenGlare = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Screen/BottomParts/scoreBottomScreenGlare");
            scoreBottomOverlay = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Screen/BottomParts/scoreBottomOverlayIcons");

            scoreBottomShadow = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Screen/BottomParts/scoreBottomShadow");

            //Loading main buttons for bottom panel

            //exit Button
            exitTextureOn = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreExit_on");
            exitTextureOff = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreExit_off");
            exitShaddow = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/exitShaddow");
            exitButton = new ScoreButtons(exitTextureOn, exitTextureOff, exitShaddow);

            //score Button
            scoreIdeTextureOn = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreoid_on");
            scoreIdeTextureOff = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreoid_off");
            scoreIdeShaddow = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreideShaddow");
            scoreoidButton = new ScoreButtons(scoreIdeTextureOn, scoreIdeTextureOff, scoreIdeShaddow);

            //nex level Button
            nextLevelTextureOn = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreNext_on");
            nextLevelTextureOff = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreNext_off");
            nextLevelShaddow = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/nextplayShaddow");
            nextLevelButton = new ScoreButtons(nextLevelTextureOn, nextLevelTextureOff, nextLevelShaddow);

            //play again button
            playLevelTextureOn = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreplay_on");
            playLevelTextureOff = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/scoreplay_off");
            playLevelShaddow = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Buttons/nextplayShaddow");
            playButton = new ScoreButtons(playLevelTextureOn, playLevelTextureOff, playLevelShaddow);

            //loading of smaller icons for screen
            trojan = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Icons/ScoreTrojan");
            shield = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Icons/ScoreShield");

            //loading of dividers for display
            divisionTexture = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Dividers/scorediv");
            moveDivisionTexture = PuzzleGame1.Instance().Content.Load<Texture2D>
                        ("Assets/Textures/ScoreScreen/Dividers/movesdiv");

             // loading of the font to be usesed with string.draw / look in the xnacode figure it out
            font = PuzzleGame1.fontA10;

            //this is for calculating down the string will be exactly centered on whatever screen we currently have
            title1Origin = PuzzleGame1.fontA12.MeasureString(title1) / 2;
            title2Origin = PuzzleGame1.fontA12.MeasureString(title2) / 2;

            //Instance render of the score number spinner, one for each area then a total
            trojanScoreSpinners = new ScoreSpinners(new Vector2(0, 0));
            trojanScoreSpinners.whatSpinner = "trojan";

            
            shieldScoreSpinners = new ScoreSpinners(new Vector2(0, 0));
            shieldScoreSpinners.whatSpinner = "shield";

            ownFireWallSpinners = new ScoreSpinners(new Vector2(0, 0));
            ownFireWallSpinners.whatSpinner = "player";

            
            timeLeftScoreSpinner = new ScoreSpinners(new Vector2(0, 0));
            timeLeftScoreSpinner.whatSpinner = "time";

          
            systemFireWallSpinners = new ScoreSpinners(new Vector2(0, 0));
            systemFireWallSpinners.whatSpinner = "Ai";

            totalScoreSpinner = new TotalScoreSpinners();
            totalScoreSpinner.isTotalScore = true;


            // Starting spinner offset from the '=' column: 4 digits at 20 px each = 80 px.
            // SetScores widens it for longer player scores.
            messureXCount = 4;
            messureX = messureXCount * 20;

            //instance of the click rectangles were using
            clickRectangleSfx = new Rectangle(0, 0, 0, 0);
            clickRectangleMus = new Rectangle(0, 0, 0, 0);

             //initial score reset to 0
            trojanScore = 0;

            //adding betamessage content
            StreamReader file = new StreamReader("Content/Assets/BetaMessage/betascoremassage.txt");
            // Carriage returns are removed before splitting on '\n', so CRLF and LF files both
            // give one line per entry. A trailing newline leaves an empty last line that still
            // takes up 20 px.
            betaMessage= file.ReadToEnd().Replace("\r", "").Split(new Char[] { '\n' });
            file.Dispose();


        }

        // UPDATE

        //this is our update Method, this is where al the work is dine for moving our textures around the location, colors, effects, among other 
        //things, most methods are called and checked through keyboard state, i checked for ny key so any key press that is not listed below
        //will call the instance of this class
        public void Update(GameTime gameTime)
        {
            //resets the viewport variable just in cassi the window was changed or something
            GameViewport = PuzzleGame1.Instance().GraphicsDevice.Viewport;

            //moves our middle textures into there threesholds
            backgroundPosition = new Vector2(GameViewport.Width / 2 - scoreScreenBackground.Width / 2, 0);

            //moves bottom panel into place
            bottomPanelPos = new Vector2((GameViewport.Width / 2) - (scoreBottom.Width / 2), 505);


            //moves our texts into place
            title1Position = new Vector2(GameViewport.Width / 2, 35);
            title2Position = new Vector2(GameViewport.Width / 2, 53);

            //sets the varaible used to hold the position of the grid for score displaying
            gridPositionX = GameViewport.Width / 2 - 230;

            //moves our rest of the screen into place
            scoreStartPosition = new Vector2(GameViewport.Width / 2, 111);
            pentlyStartPosition = new Vector2(GameViewport.Width / 2, 312);
            systemFireWallStartPosition = new Vector2(gridPositionX, 330);
            movesDivPosition = new Vector2(GameViewport.Width / 2, 450);
            totalScoreText = new Vector2(GameViewport.Width / 2, 527);

           

            //buttons Positions
            exitButton.setPosition(new Vector2( (GameViewport.Width/2)-95, 625));
            scoreoidButton.setPosition(new Vector2((GameViewport.Width / 2), 645));
            nextLevelButton.setPosition(new Vector2((GameViewport.Width / 2)+95, 625));
            playButton.setPosition(new Vector2((GameViewport.Width / 2) + 95, 625));


            

            totalScoreSpinner.spinnerPosition(new Vector2(GameViewport.Width / 2 + 70, 560));

            //testing keyboard input, i have limited it to testing only
            KeyboardState keyboardState = Keyboard.GetState();
            // Each F-key test fires only on the frame the key goes down, compared against the
            // game's previous keyboard state. F1, F2 and F3 set DIFFICULTY and recount at once.
            if (keyboardState.IsKeyDown(Keys.F1) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.F1))
            {
                PuzzleGame1.Instance().mainScreen.mainGameLoop.DIFFICULTY = 0;
                SetScores();
            }
            if (keyboardState.IsKeyDown(Keys.F2) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.F2))
            {
                PuzzleGame1.Instance().mainScreen.mainGameLoop.DIFFICULTY = 1;
                SetScores();
            }
            if (keyboardState.IsKeyDown(Keys.F3) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.F3))
            {
                PuzzleGame1.Instance().mainScreen.mainGameLoop.DIFFICULTY = 2;
                SetScores();
            }

            //below is for transitions to next game screen
            if (keyboardState.IsKeyDown(Keys.Escape) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.Escape))
            {
                PuzzleGame1.Instance().mainScreen._curtain.StartFadeIn(gameTime);
            }
            if (keyboardState.IsKeyDown(Keys.P) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.P))
            {
                // P skips the spinner animation and goes to the next level directly. F12 below
                // replays without adding to the level unless the mode rules in StartGame move it
                // on.
                ResetSpinnersToTotals();
                StartGame(gameTime, true);
            }


            if (Keyboard.GetState().IsKeyDown(Keys.F12) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.F12))
            {
                StartGame(gameTime, false);
            }
           

            //calls the update methods of the spinners
            trojanScoreSpinners.Update(gameTime, trojanScore);
            shieldScoreSpinners.Update(gameTime, shieldScore);
            ownFireWallSpinners.Update(gameTime, playerScore);
            timeLeftScoreSpinner.Update(gameTime, timeLeftScore);
            systemFireWallSpinners.Update(gameTime, enemyScore);
            totalScoreSpinner.Update(gameTime, totalScore);

            //Buttons For bottom panel

            //exit

            exitButton.DrawBool = true;
            exitButton.Update(gameTime);
            scoreoidButton.Update(gameTime);
            nextLevelButton.Update(gameTime);
            playButton.Update(gameTime);

            

            //control and events for exit button
            if (exitButton.isClicked || PuzzleGame1.Instance().mainScreen.xboxControls.quit)
            {
                betaBool = false;
                PuzzleGame1.Instance().mainScreen.xboxControls.quit = false;
                exitButton.isClicked = false;
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
                MediaPlayer.Stop();
                ResetBools();
                // Both the displayed total and the listener's running total are cleared, so
                // quitting loses the accumulated score.
                totalScoreSpinner.resetTotal();

                PuzzleGame1.Instance().mainScreen._pointsListener.ResetTotal();

                PuzzleGame1.Instance().mainScreen._curtain.StartFadeIn(gameTime);
            }

            if (scoreoidButton.isClicked || PuzzleGame1.Instance().mainScreen.xboxControls.score)
            {
                scoreoidButton.isClicked = false;
                ResetSpinnersToTotals();
                PuzzleGame1.Instance().mainScreen.xboxControls.score = false;
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
                scoreIde = true;


            }

            // && binds tighter than ||, so a mouse click on this button is honoured even when the
            // button is hidden; only the controller "next" flag is gated on DrawBool.
            if (nextLevelButton.isClicked || PuzzleGame1.Instance().mainScreen.xboxControls.next && (nextLevelButton.DrawBool))
            {
                try
                {
                    PuzzleGame1.Instance().mainScreen.xboxControls.next = false;
                    nextLevelButton.isClicked = false;
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("gameOver");
                    ResetSpinnersToTotals();
                    nextLevel = true;
                    startGame = true;
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Button Click Failed");
                }
            }

            // Same precedence as the next-level check: the click alone triggers this, and only the
            // controller flag depends on playButton.DrawBool. Both blocks share xboxControls.next,
            // and the first clears it before this one runs, so when both buttons show the
            // next-level path takes the press.
            if (playButton.isClicked || PuzzleGame1.Instance().mainScreen.xboxControls.next && (playButton.DrawBool))
            {
                PuzzleGame1.Instance().mainScreen.xboxControls.next = false;
                playButton.isClicked = false;
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
                ResetSpinnersToTotals();
                // Replaying clears the running total, so a retried level starts the count again
                // from zero. Next-level keeps it.
                PuzzleGame1.Instance().mainScreen._pointsListener.ResetTotal();
                nextLevel = false;
                startGame = true;
            }

            if (startGame)
            {
                startDelay += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                // The 4000 ms wait is counted on startDelay from the button press.
                if (startDelay >4000)
                {
                    startDelay = 0;
                    startGame = false;
                    // LEVEL below 6 starts another level. Otherwise the beta message replaces the
                    // score panel and only the score button is offered, with next-level hidden.
                    if (PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL < 6)
                    {
                        StartGame(gameTime, nextLevel);
                    }
                    else {
                        betaBool = true;
                        scoreoidButton.DrawBool = true;
                        nextLevelButton.DrawBool = false;
                    }
                    
                }
                // Checked after the 4000 ms branch in the same frame, so if that branch has just
                // zeroed startDelay the fade is skipped for this frame. fadeSound keeps the fade
                // from starting more than once until ResetBools clears it.
                if (startDelay > 2000 && !fadeSound)
                {
                    fadeSound = true;
                    PuzzleGame1.Instance().mainScreen.mainGameLoop.soundFade = true;
                    PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolumeFadeEnd = PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume;
                }
            }

            if(scoreIde){
                startDelay +=(int)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Like the start delay, this waits on startDelay. Reaching 3000 ms after the click
                // hands control to the scoreoid overlay by setting Active.
                if (startDelay > 3000)
                {
                    startDelay = 0;
                    scoreIde = false;
                    PuzzleGame1.Instance().mainScreen.scoreoid.Active = true;
                    
                }
            }

            if (resetBool)
            {
                startDelay += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                // After StartGame sets resetBool, the flags are cleared about 920 ms later. This
                // leaves the curtain fade time to cover the screen before the score rows
                // disappear.
                if (startDelay > 920)
                {
                    startDelay = 0;
                    resetBool = false;
                    ResetBools();

                }
            }

          



            // startDelay is the shared clock for the waits above. Each branch that fires sets it
            // back to 0, so two waits running together interfere with each other. scoreDelay
            // times the recount below.
            scoreDelay +=(int)gameTime.ElapsedGameTime.TotalMilliseconds;
            // scoreTriger is static, so other code can ask for a recount without a reference to
            // this screen. The 100 ms minimum gives the frame time to settle after a reset before
            // the points listener is read.
            if (scoreTriger && scoreDelay > 100)
            {

                SetScores();
                scoreTriger = false;
            }


            PuzzleGame1.Instance().mainScreen.xboxControls.ScoreScreen(gameTime);
 
            // Runs last in Update so the total spinner sees this frame's spinner states.
            checkSpinners();

        }

        // DRAW

        //this is our render Method, this where draw everything onto the screen, the order that they are done in the code determines the order of depth
        //method Parameters -
        //classSprite - used to access the SpriteBatch (.Begin(), .End()) 
        public void Draw(SpriteBatch classSprite)
        {



            //the lowest depth, here goes the Score Screen Back ground
            classSprite.Draw(backGround, new Vector2(GameViewport.Width / 2 - backGround.Width/2, 0), Color.White);
            classSprite.Draw(scoreScreenBackground, backgroundPosition, Color.White);

            //the texts
            classSprite.DrawString(PuzzleGame1.score12FontRegular, title1, title1Position, scoreColor, 0, title1Origin, 1, SpriteEffects.None, 1);
            classSprite.DrawString(PuzzleGame1.score12FontRegular, title2, title2Position, scoreColor, 0, title2Origin, 1, SpriteEffects.None, 1);

            //the info or the score evaluation portion
            if (!betaBool )
            {
                Vector2 tempOrigin = PuzzleGame1.score16FontRegular.MeasureString("Points Gained") / 2;
                classSprite.DrawString(PuzzleGame1.score16FontRegular, "Points Gained", new Vector2(scoreStartPosition.X, scoreStartPosition.Y - 10), scoreColor, 0, tempOrigin, 1, SpriteEffects.None, 1);


                classSprite.Draw(divisionTexture, scoreStartPosition, null, scoreColor, 0, new Vector2(divisionTexture.Width / 2, 0), 1, SpriteEffects.None, 1);

                //below is the logic for drawing the display, it checks the bools first then draws

                if (drawTrojanBool)
                {
                    DisplayScores(classSprite, trojanStartPosition, 1, trojanCount);
                    trojanScoreSpinners.Draw(classSprite);
                }
                if (drawSheildBool)
                {
                    DisplayScores(classSprite, shieldStartPosition, 2, shieldCount);
                    shieldScoreSpinners.Draw(classSprite);
                }

                if (drawplayerBool)
                {
                    DisplayScores(classSprite, ownFireWallStartPosition, 3, 0);
                    ownFireWallSpinners.Draw(classSprite);
                }
                if (drawTimeBool)
                {
                    DisplayScores(classSprite, timeLeftStartPosition, 4, timeCount);
                    timeLeftScoreSpinner.Draw(classSprite);
                }

                Vector2 tempOrigin2 = PuzzleGame1.score16FontRegular.MeasureString("Penalties") / 2;
                classSprite.DrawString(PuzzleGame1.score16FontRegular, "Penalties", new Vector2(pentlyStartPosition.X, pentlyStartPosition.Y - 12), scoreColor, 0, tempOrigin2, 1, SpriteEffects.None, 1);
                classSprite.Draw(divisionTexture, pentlyStartPosition, null, scoreColor, 0, new Vector2(divisionTexture.Width / 2, 0), 1, SpriteEffects.None, 1);


                DisplayScores(classSprite, systemFireWallStartPosition, 5, 0);
                systemFireWallSpinners.Draw(classSprite);

                Vector2 tempOrigin3 = PuzzleGame1.score16FontRegular.MeasureString("Moves Made") / 2;
                Vector2 movesOriginLocation = new Vector2(movesDivPosition.X, movesDivPosition.Y-11);
                classSprite.DrawString(PuzzleGame1.score16FontRegular, "Moves Made", movesOriginLocation, scoreColor, 0, tempOrigin3, 1, SpriteEffects.None, 1);
                classSprite.Draw(moveDivisionTexture, movesDivPosition, null, scoreColor, 0, new Vector2(moveDivisionTexture.Width / 2, 0), 1, SpriteEffects.None, 1);


                Vector2 tempOrigin4 = PuzzleGame1.score23FontBold.MeasureString("" + movesCount) / 2;
                Vector2 movesOriginLocationNumber = new Vector2(movesDivPosition.X, movesDivPosition.Y + 21);
                classSprite.DrawString(PuzzleGame1.score23FontBold, "" + movesCount, movesOriginLocationNumber, scoreColor, 0, tempOrigin4, 1, SpriteEffects.None, 1);
            }else{
                DisplayBetaMessage(classSprite);
            }


            

            //draws the applusive borders
            classSprite.Draw(scoreScreenElement1, backgroundPosition, new Color(128, 128, 128, 170));
            classSprite.Draw(scoreScreenElement2, backgroundPosition, Color.White);


            //draw bottom panel
            classSprite.Draw(scoreBottom, bottomPanelPos, Color.White);

            //draw bottom screen panel
            classSprite.Draw(scoreBottomScreen, bottomPanelPos, Color.White);
            classSprite.Draw(scoreBottomScreenFrame, bottomPanelPos, Color.White);
            classSprite.Draw(scoreBottomScreenFrame2, bottomPanelPos, Color.White);
            classSprite.Draw(scoreBottomOverlay, bottomPanelPos, Color.White);






            //DISPLAYS TOTAL SCORE

            Vector2 tempOrigin5 = PuzzleGame1.score16FontRegular.MeasureString("Total Score") / 2;
            classSprite.DrawString(PuzzleGame1.score16FontRegular, "Total Score", totalScoreText, scoreColor, 0, tempOrigin5, 1, SpriteEffects.None, 1);

            totalScoreSpinner.Draw(classSprite);
 
            //display Buttons

            //exit
            exitButton.Draw(classSprite);

            //scoreDisplay button
            scoreoidButton.Draw(classSprite);
            //next level Button
            nextLevelButton.Draw(classSprite);

            //Play Button
            playButton.Draw(classSprite);

            // Shadow and glare go last so they sit over the buttons. The glare is shifted up 10
            // px.
            classSprite.Draw(scoreBottomScreenShadow, bottomPanelPos, Color.White);
            classSprite.Draw(scoreBottomScreenGlare, bottomPanelPos+new Vector2(0,-10), Color.White);
        }



        void DisplayBetaMessage(SpriteBatch classSprite)
        {
            Vector2 postionStart = new Vector2(GameViewport.Width/2, 60);

            for (int i = 0; i < betaMessage.Count();i++)
            {
                
                Vector2 tempOrigin = PuzzleGame1.fontA14.MeasureString(betaMessage[i]) / 2;


                classSprite.DrawString(PuzzleGame1.fontA14, betaMessage[i], postionStart, scoreColor, 0, tempOrigin, 1, SpriteEffects.None, 0.5f);


                postionStart.Y += 20;
            }
           
        }

        //DISPLAY THE SCORE, this Method is responsible for displying all the level based and non level based scores on the score screen
        //parameters -
        //SpriteBatch, Object to draw -CLASS the class is pased in becouse we need to employ SpriteBatch's abilities within this Method,
        //postionStart -VECTOR2  a vector detaling for beginning position to begin drawing from, 
        //scoreType -int useful for conveying what type is being drawn so i set this as an int and then employ a number key using if branches 
        //scoreCount - int we are passing in the count of the difficult based scores such as number of trojans
        void DisplayScores(SpriteBatch classSprite, Vector2 postionStart, int scoreType, int scoreCount)
        {
            //this is an union or available space for the rest of the Method

            //these have to do with the starting point for all the rest of the numbers and textures
            int icongridpos = 0;
            int g1x = GameViewport.Width / 2 - 128;
            int g2x = GameViewport.Width / 2 - 15;
            int g3x = GameViewport.Width / 2 + 77;
            // s2x is about midway between columns g1 and g2, and s3x about midway between g2 and
            // g3. With a width of 1024: g1 = 384, g2 = 497, g3 = 589, s2x = 445, s3x = 548.
            int s2x = (g2x - g1x) / 2 + g1x + 5;
            int s3x = (g3x - g2x) / 2 + GameViewport.Width / 2 - 10;

            //if the score type is 1 meaning the input was to be a trojan renders it
            if (scoreType == 1)
            {
                classSprite.Draw(trojan, new Vector2(g1x - 45, postionStart.Y), null, Color.White, 0,
                    new Vector2(0, trojan.Height / 2), 0.75f, SpriteEffects.None, 1);

                icongridpos = trojan.Width / 2 + 25;

                //times symbol yw
                Vector2 tempOrigin = PuzzleGame1.score23FontBold.MeasureString("x") / 2;
                // This measures the "x" glyph's full width plus 1, then sets the origin X to 0 so
                // the glyph is left-aligned at g1x.
                int tempOriginWidth =(int)tempOrigin.X * 2 + 1;
                tempOrigin.X = 0;
                Vector2 timesPosition = new Vector2(g1x, postionStart.Y);
                classSprite.DrawString(PuzzleGame1.score23FontBold, "x", timesPosition, scoreColor, 0, tempOrigin, 1, SpriteEffects.None, 1);

                icongridpos += tempOriginWidth;

            }
            else if (scoreType == 2) //draws sheild
            {
                classSprite.Draw(shield, new Vector2(g1x - 45, postionStart.Y), null, Color.White, 0,
                    new Vector2(0, shield.Height / 2), 0.75f, SpriteEffects.None, 1);

                icongridpos = shield.Width / 2 + 25;


                //times symbol
                Vector2 tempOrigin2 = PuzzleGame1.score23FontBold.MeasureString("x") / 2;
                int tempOriginWidth2 = (int)tempOrigin2.X * 2 + 1;
                tempOrigin2.X = 0;
                Vector2 timesPosition2 = new Vector2(g1x, postionStart.Y);
                classSprite.DrawString(PuzzleGame1.score23FontBold, "x", timesPosition2, scoreColor, 0, tempOrigin2, 1, SpriteEffects.None, 1);

                icongridpos += tempOriginWidth2;
            }
            else if (scoreType == 3) //draws your firewall score - not in update

            {
                Vector2 tempOrigin3 = PuzzleGame1.score20FontRegular.MeasureString("Points Secured") / 2;
                icongridpos = (int)tempOrigin3.X * 2 + 1;
                tempOrigin3.X = 0;
                classSprite.DrawString(PuzzleGame1.score20FontRegular, "Points Secured", postionStart, scoreColor, 0, tempOrigin3, 1, SpriteEffects.None, 1);
            }
            else if (scoreType == 4) //draws time bonus
            {
                Vector2 tempOrigin4 = PuzzleGame1.score20FontRegular.MeasureString("Time Left") / 2;
                icongridpos = (int)tempOrigin4.X *2 +10;
                tempOrigin4.X = 0;
                classSprite.DrawString(PuzzleGame1.score20FontRegular, "Time Left", new Vector2(postionStart.X, postionStart.Y+3), scoreColor, 0, tempOrigin4, 1, SpriteEffects.None, 1);
            }
            else if (scoreType == 5) //draws AI firewall 
            {
                Vector2 tempOrigin5 = PuzzleGame1.score20FontRegular.MeasureString("System FireWall") / 2;
                icongridpos = (int)tempOrigin5.X * 2 + 1;
                tempOrigin5.X = 0;
                classSprite.DrawString(PuzzleGame1.score20FontRegular, "System FireWall", new Vector2(postionStart.X, postionStart.Y+3), scoreColor, 0, tempOrigin5, 1, SpriteEffects.None, 1);
            }





            //draws whats left , the count , times level, equals .

            //this is where if the render is the player firewall or the ai firewall the count and just times equals, are not needed
            switch (scoreType)
            {
                case 3: //not in update
                    {
                        //equals
                        Vector2 tempOrigin3 = PuzzleGame1.score23FontBold.MeasureString("=") / 2;
                        Vector2 equalsPositionX = new Vector2(g3x, postionStart.Y + 3);
                        classSprite.DrawString(PuzzleGame1.score23FontBold, "=", equalsPositionX, scoreColor, 0, tempOrigin3, 1, SpriteEffects.None, 1);
                        break;
                    }
                case 5: //not in turn
                    {
                        //equals
                        Vector2 tempOrigin5 = PuzzleGame1.score23FontBold.MeasureString("=") / 2;
                        Vector2 equalsPositionX = new Vector2(g3x, postionStart.Y + 3);
                        classSprite.DrawString(PuzzleGame1.score23FontBold, "=", equalsPositionX, scoreColor, 0, tempOrigin5, 1, SpriteEffects.None, 1);
                        break;
                    }
                default:
                    {
                        // A zero count draws only the '=' with no "count x rate" part. The spinner
                        // still shows the product on its own.
                        if (scoreCount > 0)
                        {
                            //number on the screen, a
                            Vector2 tempOrigin = PuzzleGame1.score23FontBold.MeasureString(scoreCount.ToString()) / 2;
                            Vector2 numberPositionX = new Vector2(s2x, postionStart.Y + 3);
                            classSprite.DrawString(PuzzleGame1.score23FontBold, "" + scoreCount, numberPositionX, scoreColor, 0, tempOrigin, 1, SpriteEffects.None, 1);

                            if (scoreType == 4) //draws an 's' if time score is used
                            {
                                classSprite.DrawString(PuzzleGame1.score20FontRegular, "s", new Vector2(numberPositionX.X + tempOrigin.X * 2 - 4, numberPositionX.Y - tempOrigin.Y / 2 + 14), scoreColor, 0, tempOrigin, 1, SpriteEffects.None, 1);
                            }

                            //times symbl
                            Vector2 tempOrigin2 = PuzzleGame1.score23FontBold.MeasureString("x") / 2;
                            Vector2 timesPositionX2 = new Vector2(g2x, postionStart.Y);
                            classSprite.DrawString(PuzzleGame1.score23FontBold, "x", timesPositionX2, scoreColor, 0, tempOrigin2, 1, SpriteEffects.None, 1);

                            //level (hardness) of the play scenario where it is score the points, translates to the score for a trojan or sheild
                            Vector2 tempOrigin3 = PuzzleGame1.score23FontBold.MeasureString(scoreLevel.ToString()) / 2;
                            Vector2 timesPositionX3 = new Vector2(s3x, postionStart.Y + 3);
  
                            // Time rows always show 50 as the rate, to match timeLeftScore =
                            // timeCount * 50 in SetScores. Other rows show the difficulty rate.
                            if (scoreType == 4)
                            {
                                Vector2 tempOriginRate = PuzzleGame1.score23FontBold.MeasureString("50") / 2;
                                classSprite.DrawString(PuzzleGame1.score23FontBold, "50", timesPositionX3, scoreColor, 0, tempOriginRate, 1, SpriteEffects.None, 1);
                            }
                            else
                            {
                                classSprite.DrawString(PuzzleGame1.score23FontBold, "" + scoreLevel, timesPositionX3, scoreColor, 0, tempOrigin3, 1, SpriteEffects.None, 1);
                            }

                        }

                        //equals
                        Vector2 tempOrigin4 = PuzzleGame1.score23FontBold.MeasureString("=") / 2;
                        Vector2 equalsPositionX = new Vector2(g3x, postionStart.Y + 3);
                        classSprite.DrawString(PuzzleGame1.score23FontBold, "=", equalsPositionX, scoreColor, 0, tempOrigin4, 1, SpriteEffects.None, 1);

                        break;
                    }
            }

            //vector storage to 
            lastpoint.X = g3x;

        }
        
        void SetScores()
        {
            int shieldspacer = 1;
            ResetBools();
            // DifficultyHolder 0, 1 and 2 give 50, 100 and 300 points per trojan or shield. Any
            // other value keeps the previous scoreLevel.
            if (PuzzleGame1.Instance().mainScreen._pointsListener.DifficultyHolder == 0)
            {
                scoreLevel = 50;
            }
            else if (PuzzleGame1.Instance().mainScreen._pointsListener.DifficultyHolder == 1)
            {
                scoreLevel = 100;
            }
            else if (PuzzleGame1.Instance().mainScreen._pointsListener.DifficultyHolder == 2)
            {
                scoreLevel = 300;
            }
            trojanCount = PuzzleGame1.Instance().mainScreen._pointsListener.TrojanHolder;
            shieldCount = PuzzleGame1.Instance().mainScreen._pointsListener.ShieldHolder;
            timeCount = PuzzleGame1.Instance().mainScreen._pointsListener.TimeHolder;
            movesCount = PuzzleGame1.Instance().mainScreen._pointsListener.MovesMade;
            totalScoreCount = PuzzleGame1.Instance().mainScreen._pointsListener.RunningScore;

            int movesComparisonAgainstPlayer = PuzzleGame1.Instance().mainScreen._pointsListener.LastMovesMade;

            trojanScore = trojanCount * scoreLevel;
            // Negative counts clamp to 0. Because the row flags below test for values greater than
            // 0, a clamped row is not drawn.
            if (trojanScore < 0) { trojanScore = 0; }

            shieldScore = shieldCount * scoreLevel;
            if (shieldScore < 0) {shieldScore = 0; }

            timeLeftScore = timeCount *50;

            playerScore = PuzzleGame1.Instance().mainScreen._pointsListener.PlayerScoreHolder;
            if (playerScore < 0) { playerScore = 0; }


            enemyScore = PuzzleGame1.Instance().mainScreen._pointsListener.EnemyScoreHolder;
            if (enemyScore < 0) { enemyScore = 0; }

            if (PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL > 1)
            {
                if ( movesComparisonAgainstPlayer > movesCount)
                {
                    // The subtraction is done only when the last run used more moves than this
                    // one, so the result is negative. For example, 10 now against 14 last time
                    // gives (10 - 14) * 5 = -20. The total below subtracts movesScore, so this
                    // raises the score. Otherwise there is no moves bonus.
                    movesScore = (movesCount - movesComparisonAgainstPlayer)*5;
                }
                else
                {
                    movesScore = 0;
                }

            }
            else
            {
                movesScore = 0;
            }

           
           
            
            // Example: running 1000, trojans 2 at 100 = 200, shield 0, time 30 * 50 = 1500, player
            // 400, enemy 300, moves -20. That gives 1000 + 200 + 0 + 1500 + 400 - (300 - 20) =
            // 2820.
            int totalScoreBefore = totalScoreCount+ trojanScore + shieldScore + timeLeftScore + playerScore - (enemyScore + movesScore);
            // The signed value goes to the listener; only the displayed total is made non-negative
            // by Math.Abs, so a deficit shows as a positive number.
            PuzzleGame1.Instance().mainScreen._pointsListener.RunningTotalScore(totalScoreBefore);
            totalScore = Math.Abs(totalScoreBefore);

            // Spinner columns widen to fit the player score and never shrink back: 20 px per
            // digit, at least 4 digits (80 px).
            if (playerScore.ToString().Length > messureXCount)
            {
                messureXCount = playerScore.ToString().Length;
                messureX = messureXCount * 20;
            }

            //this is the re arangement of the screen depending on whether or not the player uses trojans or shields

            if (trojanScore > 0)
            {
                shieldspacer = 0;
                drawTrojanBool = true;
            }
            if (shieldScore > 0)
            {
                drawSheildBool = true;
            }
            
            drawTimeBool = true;
            drawplayerBool = true;
            



            // lastpoint.X is the '=' column saved by the last DisplayScores call. Before the first
            // Draw it is still 0, so spinners placed by an early SetScores line up from the left
            // edge.
            ownFireWallSpinners.spinnerPosition(new Vector2(lastpoint.X+messureX, gridYpoints[0]));
            timeLeftScoreSpinner.spinnerPosition(new Vector2(lastpoint.X + messureX, gridYpoints[1]-3));
            trojanScoreSpinners.spinnerPosition(new Vector2(lastpoint.X + messureX, gridYpoints[2]));
            // With no trojan score, shieldspacer stays 1 and the shield row moves up into the
            // trojan slot (grid index 2). With trojans it sits at index 3.
            shieldScoreSpinners.spinnerPosition(new Vector2(lastpoint.X + messureX, gridYpoints[3 - shieldspacer]));

          

            ownFireWallStartPosition = new Vector2(gridPositionX, gridYpoints[0]);
            timeLeftStartPosition = new Vector2(gridPositionX, gridYpoints[1] - 3);
            // X is 0 here, but DisplayScores draws icon rows from g1x and only uses the Y of this
            // position.
            trojanStartPosition = new Vector2(0, gridYpoints[2]);
            shieldStartPosition = new Vector2(0, gridYpoints[3-shieldspacer]);

            systemFireWallSpinners.spinnerPosition(new Vector2(lastpoint.X + messureX, systemFireWallStartPosition.Y));

            trojanScoreSpinners.Spinners(trojanScore);
            shieldScoreSpinners.Spinners(shieldScore);
            ownFireWallSpinners.FullSpinners(playerScore);
            timeLeftScoreSpinner.Spinners(timeLeftScore);
            systemFireWallSpinners.FullSpinners(enemyScore);
            totalScoreSpinner.Spinners(totalScore);


            //makes sure when you fail a mission you havent already catalogued your previous move score untill you finish levl
            if (PuzzleGame1.Instance().mainScreen._pointsListener.LastMovesMade > movesCount)
            {
                PuzzleGame1.Instance().mainScreen._pointsListener.LastMadeMoves(movesCount);
            }
            //makes sure after you have finsihed that you don't get to go to the next level
            if (timeCount == 0)
            {
                nextLevelButton.DrawBool = false;
                playButton.DrawBool = true;
                scoreoidButton.DrawBool = true;
            }
            else
            {
                nextLevelButton.DrawBool = true;
                playButton.DrawBool = false;
                scoreoidButton.DrawBool = false;
                
            }
            
        }

        

        
       
        public void ResetBools()
        {
            fadeSound = false;
            drawTrojanBool = false;
            drawSheildBool = false;
            drawTimeBool = false;
            drawplayerBool = false;
            // Hides the score button too; SetScores or the final-level branch has to show it again.
            scoreoidButton.DrawBool = false;
        }

        public void ResetSpinnersToTotals()
        {
            trojanScoreSpinners.skipTheAnimation = true;
            shieldScoreSpinners.skipTheAnimation = true;
            ownFireWallSpinners.skipTheAnimation = true;
            timeLeftScoreSpinner.skipTheAnimation = true;
            systemFireWallSpinners.skipTheAnimation = true;
            totalScoreSpinner.skipTheAnimation = true;
            
        }

        /// <summary>
        /// The total spinner starts only after each of the five row spinners is either finished or
        /// has inuse set. Any one of them still spinning holds it back.
        /// </summary>
        void checkSpinners()
        {

            if (trojanScoreSpinners.isFinished || trojanScoreSpinners.inuse)
            {
                if (shieldScoreSpinners.isFinished || shieldScoreSpinners.inuse)
                {
                    if (ownFireWallSpinners.isFinished || ownFireWallSpinners.inuse)
                    {
                        if (timeLeftScoreSpinner.isFinished || timeLeftScoreSpinner.inuse)
                        {
                            if (systemFireWallSpinners.isFinished || systemFireWallSpinners.inuse)
                            {
                                totalScoreSpinner.goToScore = true;
           
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// nextlevel adds one to LEVEL in game modes 1 and 2. Otherwise modes 0 and 3 go back to
        /// level 1 when next-level is hidden (a failed level), and every other case still moves on
        /// one level.
        /// </summary>
        void StartGame(GameTime gameTime, bool nextlevel)
        {
            PuzzleGame1.isPlay = true;
            resetBool = true;
            PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");

            //resets the actual game and loads it so it doesnt lag

            if (nextlevel && (PuzzleGame1.Instance().mainScreen.mainGameLoop.GAMEMODE == 1 || PuzzleGame1.Instance().mainScreen.mainGameLoop.GAMEMODE == 2))
            { 
                PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL++;
            }
            else
            {
                if (!nextLevelButton.DrawBool && PuzzleGame1.Instance().mainScreen.mainGameLoop.GAMEMODE == 3)
                {
                    PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL = 1;
                   
                }
                else if(!nextLevelButton.DrawBool && PuzzleGame1.Instance().mainScreen.mainGameLoop.GAMEMODE == 0)
                {
                    PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL = 1;
                }
                else
                {
                    PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL++;
                }
            }
            PuzzleGame1.Instance().mainScreen.clock.reset();
            // The single active scene is removed before StartGame reloads it, so two scenes never
            // stack. Any exception is only reported in a message box and loading carries on.
            if (PuzzleGame1.Instance().activeScenes.Count() == 1)
            {
                try
                {
                    PuzzleGame1.Instance().activeScenes.Remove(PuzzleGame1.Instance().activeScenes[0]);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Loading Level Failed");
                }
            }
            //make sure they dont do something silly becouse we stopped the game logic over in the main game loop
            PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer = 60000;
            // Cleared before mainGameLoop.StartGame so the menu doesn't start a second game on its
            // own.
            MenuScreen.startGame = false;
            PuzzleGame1.Instance().mainScreen.mainGameLoop.StartGame();
            PuzzleGame1.Instance().mainScreen._curtain.StartFadeIn(gameTime);


        }

    }
}
