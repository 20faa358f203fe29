/*
 * Drives the high-scores screen reached from the ring menu. Update fades a tint colour in or out
 * on timers, and once faded in it watches a click region beside the centre and fetches scores
 * once; Draw renders the score panel and the ring label. Setting fadeIn starts a fade-in: Update
 * sets DrawBool, ramps displayColor up and raises fadeInComplete, which both the panel drawing and
 * the fetch depend on. A click in the region moves the ring menu back and starts the fade-out, and
 * when that ends DrawBool is cleared and the ring menu's turning flag is reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameManagment.Scoroid;

namespace PuzzleGame.GameManagment
{
    class ScoreideMenu
    {
        /// <summary>
        /// Read from the mouse only in the click-check branch of Update, so Draw's hover label uses
        /// the position from the last frame that branch ran.
        /// </summary>
        public MouseState currMouseState;

        Vector2 screenCenter;

        private Texture2D ScreenLayer1;
        private Texture2D ScreenLayer2;
        private Texture2D ScreenLayer3;
        private Texture2D divisionTexture;
        private Texture2D menuImage3;
        /// <summary>
        /// Tint for the ring image and its label; all four channels rise and fall together, so the
        /// fade runs from transparent black to opaque white.
        /// </summary>
        Color displayColor;
        List<Scores> scores;

        int fetchCount;

        protected bool drawBool;

        public bool DrawBool
        {
            get { return drawBool; }
            set
            {
                drawBool = value;
            }
        }

        /// <summary>
        /// Angle in radians at which the ring image is placed around the screen centre.
        /// </summary>
        float scoresSlice = 2.6561947f;

        string scoresText = "High Scores";
        string menuText = "Main Menu";

        /// <summary>
        /// Must run before Update or Draw, since both use these textures.
        /// </summary>
        public void LoadContent()
        {
            ScreenLayer1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Screen/topScoreScreen");
            ScreenLayer2 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Screen/ScoreScreenElement1");
            ScreenLayer3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Screen/ScoreScreenElement2");
            divisionTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Dividers/scorediv");
            menuImage3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/MenuItemsBig");
            menuClickRectangle = new Rectangle(0, 0, 0, 0);
            // Starting fully transparent keeps the ring label invisible until the first fade-in
            // step.
            displayColor = new Color(0, 0, 0, 0);
        }

        public bool displayText = false;

        public bool fadeIn;
        public bool fadeOut;

        bool fadeOutComplete = false;
        bool fadeInComplete = false;

        Rectangle menuClickRectangle;

        /// <summary>
        /// Milliseconds since the last fade step; it accumulates on every Update, even when no fade
        /// is running.
        /// </summary>
        float fadetimer;
        public void Update(GameTime gameTime, Vector2 screenCenter)
        {
            this.screenCenter = screenCenter;
            fadetimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (fadeIn && !fadeOut)
            {
                if (!DrawBool)
                    DrawBool = true;
                // Each step adds 15 to every channel every 100 ms, so from 0 it takes 17 steps,
                // about 1.7 s, to reach 255; the values stay on multiples of 15, so they land
                // exactly on 255 and 0 instead of wrapping the byte.
                if (fadetimer > 100)
                {
                    fadetimer = 0;
                    // Only the step after A reaches 255 sets fadeInComplete, so completion trails
                    // the last colour change by one interval.
                    if (displayColor.A < 255)
                    {
                        displayColor.A += 15;
                        displayColor.R += 15;
                        displayColor.G += 15;
                        displayColor.B += 15;
                        fadeOutComplete = false;
                    }
                    else
                        fadeInComplete = true;
                }
            }
            // Fading out steps every 50 ms, so the 17 steps from 255 back to 0 take about 0.85 s;
            // the first step clears fadeInComplete, which stops the panel, the click check and the
            // fetch at once.
            if (fadeOut && !fadeIn && fadetimer > 50)
            {
                fadetimer = 0;
                if (displayColor.A > 0)
                {
                    displayColor.A -= 15;
                    displayColor.R -= 15;
                    displayColor.G -= 15;
                    displayColor.B -= 15;
                    fadeInComplete = false;
                }
                else
                    fadeOutComplete = true;
            }

            // fadeOutComplete stays set until the next fade-in step, but the turning flag is reset
            // only once because DrawBool is already false after the first pass.
            if (fadeOutComplete)
            {
                if (DrawBool)
                    PuzzleGame1.Instance().mainScreen.screenMenu.turning = false;
                DrawBool = false;
                fadeOut = false;
            }
            if (fadeInComplete)
            {
                fadeIn = false;
             }

            if (fadeInComplete && this.screenCenter.X == 0)
            {
                float width = MenuScreen.ringTextureList[0].Width;
                float height = MenuScreen.ringTextureList[0].Height;
                currMouseState = Mouse.GetState();

                // The region starts at the centre and covers half the scaled ring width to the
                // right and half its scaled height upward, the quarter where the ring image is
                // drawn.
                menuClickRectangle = new Rectangle((int)this.screenCenter.X, (int)this.screenCenter.Y - (int)(height / 2 * Rings.scale), (int)(width / 2 * Rings.scale), (int)(height / 2 * Rings.scale));
                if (menuClickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y)))
                {
                    displayText = true;
                    // A click is a press edge taken from the game's current and previous mouse
                    // states, so holding the button down triggers it only once.
                    if (PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                    {
                        // Resetting fetchCount makes the scores fetch again the next time the screen
                        // fades in. Clearing fadeInComplete keeps the fetch below from running
                        // again in this frame and using that up.
                        fetchCount = 0; 
                        PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.Move(0, this.screenCenter);
                        fadeIn = false;
                        fadeOut = true;
                        fadeInComplete = false;
                        displayText = false;
                        MainMenuOptions.playUponEnterRings = false;
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("returnToMenu");
                        MainMenuOptions.returnSound.StartTimer(1000);
                    }
                }
                else
                {
                    displayText = false;
                }
            }

            // fetchCount guards the fetch so it runs once per fade-in instead of every frame.
            if (fadeInComplete && fetchCount == 0)
            { 
                fetchCount++;
                try
                {
                    PuzzleGame1.Instance().mainScreen.scoreoid.SC_GetScores();
                    scores = PuzzleGame1.Instance().mainScreen.scoreoid.scores;
                }
                catch (Exception)
                {
                    // On failure fetchCount goes back to 0, so the fetch is retried on the next update.
                    fetchCount = 0;
                }
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            if (DrawBool)
            {
                if (fadeInComplete)
                {
                    Viewport viewport = PuzzleGame1.Instance().GraphicsDevice.Viewport;

                    Vector2 title1Pos = new Vector2(viewport.Width / 2, 70);
                    Vector2 title2Pos = new Vector2(viewport.Width / 2, 87);
                    Vector2 divPos = new Vector2(viewport.Width / 2, 140);

                    Vector2 title1Center = PuzzleGame1.score12FontRegular.MeasureString(PuzzleGame1.Instance().mainScreen.gameOverScreen.title1) / 2;
                    Vector2 title2Center = PuzzleGame1.score12FontRegular.MeasureString(PuzzleGame1.Instance().mainScreen.gameOverScreen.title2) / 2;
                    Vector2 scoreTitleCenter = PuzzleGame1.score16FontRegular.MeasureString("High Score - Beta") / 2;
                    Vector2 poweredCenter = PuzzleGame1.score16FontRegular.MeasureString("Powered by www.scoreoid.net") / 2;


                    // All three layers are positioned by ScreenLayer1's width, so they share one
                    // left edge; ScreenLayer3 is drawn after the text and scores so it lies over
                    // them.
                    classSprite.Draw(ScreenLayer1, new Vector2(viewport.Width / 2 - ScreenLayer1.Width / 2, 20), Color.White);
                    classSprite.Draw(ScreenLayer2, new Vector2(viewport.Width / 2 - ScreenLayer1.Width / 2, 20), Color.White);

                    classSprite.DrawString(PuzzleGame1.score12FontRegular, PuzzleGame1.Instance().mainScreen.gameOverScreen.title1, title1Pos, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, title1Center, 1, SpriteEffects.None, 1);
                    classSprite.DrawString(PuzzleGame1.score12FontRegular, PuzzleGame1.Instance().mainScreen.gameOverScreen.title2, title2Pos, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, title2Center, 1, SpriteEffects.None, 1);
                    classSprite.DrawString(PuzzleGame1.score16FontRegular, "High Score - Beta", new Vector2(divPos.X, divPos.Y - 13), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, scoreTitleCenter, 1, SpriteEffects.None, 1);

                    // Coloured dividers around the scores table
                    classSprite.Draw(divisionTexture, divPos, null, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0,
                        new Vector2(divisionTexture.Width / 2, 0), 1, SpriteEffects.None, 1);

                    // Display the top users
                    DisplayScores(classSprite);

                    // The second divider sits 240 pixels below the first, bounding the rows
                    // DisplayScores draws, and the credit line goes 16 pixels lower.
                    classSprite.Draw(divisionTexture, new Vector2(divPos.X, divPos.Y + 240), null, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0,
                        new Vector2(divisionTexture.Width / 2, 0), 1, SpriteEffects.None, 1);
                    classSprite.DrawString(PuzzleGame1.score16FontRegular, "Powered by www.scoreoid.net", new Vector2(divPos.X, divPos.Y + 256), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, poweredCenter, 1, SpriteEffects.None, 1);


                    classSprite.Draw(ScreenLayer3, new Vector2(viewport.Width / 2 - ScreenLayer1.Width / 2, 20), Color.White);
                }
                // This part is drawn whenever DrawBool is set, so the ring image and its label
                // fade with displayColor before the panel appears.
                float scoreRadius = MenuScreen.ringTextureList[1].Width / 2;

                Vector2 menuImagePos = new Vector2();
                // Polar placement: the image sits at the ring radius plus 10, scaled, at
                // scoresSlice from the screen centre; negating both terms mirrors the angle
                // through the centre.
                menuImagePos.X = (float)(-Math.Cos(scoresSlice)) * ((scoreRadius + 10) * Rings.scale) + screenCenter.X;
                // With scoresSlice at about 2.66 rad, the cosine term is about 0.88 and the sine
                // term about -0.47, so the image lands right of and above the centre.
                menuImagePos.Y = (float)(-Math.Sin(scoresSlice)) * ((scoreRadius + 10) * Rings.scale) + screenCenter.Y;
                // The origin is the middle of the image's left edge, so menuImagePos marks its
                // vertical centre.
                classSprite.Draw(menuImage3, menuImagePos, null, displayColor, 0.0f, new Vector2(0, menuImage3.Height / 2), 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
                Vector2 textCenter = PuzzleGame1.fontA16.MeasureString(scoresText) / 2;
                // The label is centred half an image width right of that point and one image
                // height below it.
                Vector2 scoresTextPos = new Vector2(menuImagePos.X + menuImage3.Width / 2, menuImagePos.Y + menuImage3.Height);
                classSprite.DrawString(PuzzleGame1.fontA16, scoresText, scoresTextPos, displayColor, 0, textCenter, 1.0f, SpriteEffects.None, 0.5f);

            }
            // The hover label is drawn even when DrawBool is false, as long as Update left
            // displayText set.
            if (displayText)
            {
                classSprite.DrawString(PuzzleGame1.fontB14, menuText, new Vector2(currMouseState.X, currMouseState.Y - 20), Color.White);
            }
        }


        // Display top scores
        public void DisplayScores(SpriteBatch classSprite)
        {
            // Any exception while drawing is swallowed, which ends the rows for this frame without
            // stopping the rest of Draw.
            try
            {
                // fetchCount is nonzero only after a fetch ran, so nothing is drawn before then.
                if (fetchCount != 0)
                {
                    // Rows are spaced 19 pixels apart by each entry's Position, so Position 1
                    // lands at y 144; names go at x 300 and scores at x 575.
                    foreach (Scores score in scores)
                    {
                        // Null fields are skipped, so an entry can show a name with no score or
                        // the reverse.
                        if (score.Username != null)
                            classSprite.DrawString(PuzzleGame1.score16FontRegular, score.Username, new Vector2(300, 125 + score.Position * 19), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                        if (score.Score != null)
                            classSprite.DrawString(PuzzleGame1.score16FontRegular, score.Score, new Vector2(575, 125 + score.Position * 19), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
