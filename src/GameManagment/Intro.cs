/*
 * Runs a timed boot-screen intro: Update moves it through stages, and Draw renders whatever state
 * Update has left. LoadContent must run first, because it loads the textures and font and sets
 * every screen position from the viewport captured at construction. Update advances several
 * millisecond accumulators and sets bool flags in order: the LOAD text types out, then after a
 * wait or Enter the search and found lines appear. Then flash cycles the background while the logo
 * is uncovered, and finally the logo fades and the curtain closes. Disposing stops the music and
 * frees the three large textures.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzleGame.GameManagment
{
    class Intro
    {

        #region Variables

        Texture2D backGround;
        Texture2D pixlogo;
        Texture2D unpixlogo;

        SpriteFont introFont;
        Vector2 centerPos;
        Vector2 originBg;
        Color Color1;
        Color Color2;
        Color Color3;
        Color Color4;
        Color Color5;
       /// <summary>
       /// Only lowered here, by 0.04 per fade tick once the logo has faded out; nothing in this
       /// class passes it to MediaPlayer.
       /// </summary>
       public float introVolume = 0.5f;
        /// <summary>
        /// Used for all text, as the first clear colour and as the sixth step of the flash colour
        /// cycle.
        /// </summary>
        Color StartingColor = new Color(116, 112, 207, 255);
        Color pixColor = Color.White;
        /// <summary>
        /// Copied when the Intro is constructed, so PuzzleGame1.Instance() and its graphics device
        /// must already exist by then; Viewport is a struct, so later resizes never reach
        /// centerPos.
        /// </summary>
        Viewport gameViewPort = PuzzleGame1.Instance().GraphicsDevice.Viewport;
        Color BackGroundColor;

        /// <summary>
        /// LoadCount counts 500 ms ticks; the Ref, timer and wait fields are separate millisecond
        /// accumulators fed from ElapsedGameTime, each truncated to int per frame, so a 16.67 ms
        /// frame adds 16.
        /// </summary>
        int LoadCount=0;
        int loadLogoRef;
        int ramUpdateRef;
        int LoadingRef;
        int foundTimer;
        int pixtimer;
        int pixwait;
        int loadingwait;
        int CountColor=1;

        string selreLinLine1 = "*** SELRELIN STUDIOS 2012 ***";
        string selreLinLoading;
        string selreLinLoad = "L:O:A:D";
        string selreLinWait = "PRESS RETURN TO CONTINUE";
        string selreLinSearching = "SEARCHING...";
        string selreLinFound = "FOUND 'Source Control' ";

        char[] splitChar = { ':' };

        bool flash = false;
        bool loading = false;
        bool searching = false;
        bool found = false;
        bool unpix = false;

        string selreLinRam;
        Rectangle logoRect;

        Texture2D c64cursor;

        Vector2 c64cursorStartingPos;
        Vector2 cursorStartingPos;

        int startloading = 0;

        #endregion

        #region Methods

        /// <summary>
        /// Must run before the first Update or Draw, which use the textures, font and positions set
        /// here.
        /// </summary>
        public void LoadContent()
        {
            PuzzleGame1.Instance().isMouseDisplay = false;
           
            backGround = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Intro/IntroBg");
            pixlogo = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Intro/pixlogo");
            unpixlogo = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Intro/unpixlogo");
            c64cursor = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Cursors/c64cursor");
            centerPos = new Vector2(gameViewPort.Width / 2, gameViewPort.Height / 2);
            originBg = new Vector2(backGround.Width / 2, backGround.Height / 2);
            introFont = PuzzleGame1.Instance().Content.Load<SpriteFont>("Assets/Fonts/IntroFont");
            Color1 = Color.LightYellow;
            Color2 = Color.DarkRed;
            Color3 = Color.DarkGreen;
            Color4 = Color.DarkBlue;
            Color5 = Color.Black;
            BackGroundColor = StartingColor;
            selreLinRam = PuzzleGame1.Instance().getAvailableRAM();
            // Zero height means no part of pixlogo is drawn until the flash stage grows this
            // rectangle.
            logoRect = new Rectangle(0, 0, pixlogo.Width, 0);
            // The cursor sits 10 px below the READY line and starts at its left edge; each of the
            // four LOAD steps moves it 18 px right.
            c64cursorStartingPos = new Vector2(centerPos.X -334, centerPos.Y - 120);
            cursorStartingPos = new Vector2(centerPos.X -334, centerPos.Y - 130);
            selreLinLoading = "";
            BackGroundColor = StartingColor;
        }
 

        public void Update(GameTime gameTime)
        {
            PuzzleGame1.Instance().isMouseDisplay = false;
            // All four accumulators grow from the first frame, so loadLogoRef is already past 120
            // when flash starts and the first colour step fires at once.
            loadLogoRef += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            ramUpdateRef += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            LoadingRef += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            pixtimer += (int)gameTime.ElapsedGameTime.TotalMilliseconds;


            // Checked every frame, so introStart is started again whenever MediaPlayer is stopped,
            // including after the track ends.
            if (MediaPlayer.State == MediaState.Stopped)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("introStart");
            }

            if (flash)
            {
                // Reveal phase: every 120 ms the background takes the next colour and 7 more logo
                // rows are uncovered, until logoRect.Height passes the texture height; a 140-row
                // logo needs 21 steps (0 to 140), about 2.5 s, ending at 147.
                if (pixlogo.Height >= logoRect.Height)
                {
                    if (loadLogoRef >= 120)
                    {
                        // Values 1 to 5 pick Color1 to Color5, and anything else restores
                        // StartingColor and wraps to 1, giving a six-step cycle.
                        if (CountColor == 1)
                        {
                            BackGroundColor = Color1;
                            CountColor++;
                        }
                        else if (CountColor == 2)
                        {
                            BackGroundColor = Color2;
                            CountColor++;
                        }
                        else if (CountColor == 3)
                        {
                            BackGroundColor = Color3;
                            CountColor++;
                        }
                        else if (CountColor == 4)
                        {
                            BackGroundColor = Color4;
                            CountColor++;
                        }
                        else if (CountColor == 5)
                        {
                            BackGroundColor = Color5;
                            CountColor++;
                        }
                        else
                        {
                            BackGroundColor = StartingColor;
                            CountColor = 1;
                        }
                        if (pixlogo.Height >= logoRect.Height)
                        {
                            logoRect.Height+=7;
                        }
                        loadLogoRef = 0;
                    }
                    
                }
                else
                {

                    // Fade phase: the background goes black and unpixlogo is drawn under pixlogo.
                    // Every 25 ms pixlogo's colour drops by 5 on each channel; from White that
                    // takes 51 steps, about 1.3 s, landing exactly on 0 so the bytes never wrap.
                    BackGroundColor = Color.Black;
                    unpix = true;

                    if (pixtimer >= 25)
                    {
                        pixtimer = 0;
                        if (pixColor.A > 0)
                        {
                            pixColor.A -= 5;
                            pixColor.B -= 5;
                            pixColor.G -= 5;
                            pixColor.R -= 5;

                        }
                        else
                        {
                            // pixwait gains only the elapsed time of frames on which pixtimer
                            // reached 25, so at 60 fps it adds 16 every other frame and passes 700
                            // after about 1.5 s; after that, each tick calls StartFadeIn again and
                            // lowers introVolume.
                            pixwait += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                            if (pixwait > 700)
                            {
                                PuzzleGame1.Instance().mainScreen._curtain.StartFadeIn(gameTime);
                                introVolume -= 0.04f;
                            }
                        
                        }
                    }
                }
            }


            // Refreshes the RAM text once a second. A failed read keeps the previous text and
            // shows a blocking message box; the timer is still reset, so the next try comes a
            // second later.
            if (ramUpdateRef >= 1000)
            {
                try
                {
                    selreLinRam = PuzzleGame1.Instance().getAvailableRAM();
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Ram read error!!!");
                }
                ramUpdateRef = 0;

            }



            KeyboardState keyState = Keyboard.GetState();


            // Tab skips the intro at any stage. The song is paused, not stopped, so the restart
            // above does not play it again while the curtain closes.
            if (keyState.IsKeyDown(Keys.Tab))
            {
                PuzzleGame1.Instance().mainScreen._curtain.StartFadeIn(gameTime);
                MediaPlayer.Pause();
            }


            // Each pass splits the string into four letters and assigns the same prefix, so
            // selreLinLoading ends up as the first LoadCount letters, capped at four: LoadCount 2
            // gives "LO" and 0 gives an empty line.
            for (int i = 0; i < selreLinLoad.Length; i++)
            {

                string[] letters = selreLinLoad.Split(splitChar);

                if (LoadCount == 0)
                {
                    selreLinLoading = "";
                }
                if (LoadCount == 1)
                {
                    selreLinLoading = letters[0];
                }
                if (LoadCount == 2)
                {
                    selreLinLoading = letters[0] + letters[1];
                }
                if (LoadCount == 3)
                {
                    selreLinLoading = letters[0] + letters[1] + letters[2];
                }
                if (LoadCount == 4)
                {
                    selreLinLoading = letters[0] + letters[1] + letters[2] + letters[3];
                }
                if (LoadCount > 4)
                {
                    selreLinLoading = letters[0] + letters[1] + letters[2] + letters[3];
                }



            }

            // Every 500 ms one more letter appears and the cursor moves 18 px. The fifth tick,
            // about 2.5 s in, sets loading instead; LoadCount keeps rising after that without
            // further effect.
            if (LoadingRef >= 500) // slow down fast computers
            {
                LoadCount += 1;
                LoadingRef = 0;

                if (LoadCount >= 5)
                {
                    loading = true;
   

                }
                else
                {
                    c64cursorStartingPos.X += 18;
                }

            }
            if (loading)
            {
                loadingwait += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

                // After 9 s on the wait prompt the search starts by itself. Enter starts it at
                // once at any stage, but its lines are drawn only once loading is set.
                if (loadingwait > 9000)
                {
                    searching = true;
                }
            }

            if (Keyboard.GetState().IsKeyDown(Keys.Enter))
            {
                searching = true;
            }

            if (searching)
            {
                // startloading makes sure introLoading is requested once, not on every searching
                // frame.
                if (startloading == 0)
                {
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("introLoading");
                    startloading += 1;
                }
                foundTimer += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                // found is never cleared, so the FOUND line stays on screen; PlaySound is called
                // on every frame from 1000 ms until flash is set at 1200 ms.
                if (foundTimer >= 1000)
                {
                    found = true;
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("foundSourceControl");
                }
                if (foundTimer >= 1200)
                {
                    flash = true;
                }
            }

            // Resetting foundTimer every frame once flash is set keeps it below 1000, which stops
            // the found sound. The flash block earlier in Update first acts on the following
            // frame.
            if (flash)
            {
                foundTimer = 0;
            }
        }
        public void Draw(SpriteBatch classSprite)
        {
            // Clearing with BackGroundColor is how the flash and fade colours reach the screen.
            PuzzleGame1.Instance().GraphicsDevice.Clear(BackGroundColor);
            // With Visible false, BeginDraw does not switch to the scene render target, so the
            // intro draws straight to the back buffer and both BeginDraw calls here do nothing.
            PuzzleGame1.Instance().mainBloomComponent.Visible = false;
            PuzzleGame1.Instance().mainBloomComponent.BeginDraw();
            classSprite.Begin();
            classSprite.Draw(backGround, centerPos, null, Color.White, 0f, originBg, 1.0f, SpriteEffects.None, 0f);
            // Half the measured size as origin centres the title and RAM lines on centerPos.X.
            Vector2 introstuffOrigin = introFont.MeasureString(selreLinLine1) / 2;
            classSprite.DrawString(introFont, selreLinLine1, new Vector2(centerPos.X, centerPos.Y - 210), StartingColor, 0f, introstuffOrigin, 1.0f, SpriteEffects.None, 0.5f);
            introstuffOrigin = introFont.MeasureString(selreLinRam) / 2;
            classSprite.DrawString(introFont, selreLinRam, new Vector2(centerPos.X, centerPos.Y - 170), StartingColor, 0f, introstuffOrigin, 1.0f, SpriteEffects.None, 0.5f);
            Vector2 readyX = introFont.MeasureString("READY") / 2;
            // Zeroing X keeps vertical centring but anchors READY, and every later line drawn with
            // readyX, at cursorStartingPos.X.
            readyX.X = 0;
            classSprite.DrawString(introFont, "READY", cursorStartingPos, StartingColor, 0f, readyX, 1.0f, SpriteEffects.None, 0.5f);
            classSprite.DrawString(introFont, selreLinLoading, new Vector2(cursorStartingPos.X, centerPos.Y - 110), StartingColor, 0f, readyX, 1.0f, SpriteEffects.None, 0.5f);
            // The cursor shows only while LOAD is typing; after that the prompt replaces it, with
            // the search and found lines stacked 20 px apart below it.
            if (!loading)
            {
                classSprite.Draw(c64cursor, c64cursorStartingPos, Color.White);
            }
            else
            {
                classSprite.DrawString(introFont, selreLinWait, new Vector2(cursorStartingPos.X, centerPos.Y - 70), StartingColor, 0f, readyX, 1.0f, SpriteEffects.None, 0.5f);
                if (searching)
                {
                    classSprite.DrawString(introFont, selreLinSearching, new Vector2(cursorStartingPos.X, centerPos.Y - 50), StartingColor, 0f, readyX, 1.0f, SpriteEffects.None, 0.5f);
                }
                if (found)
                {
                    classSprite.DrawString(introFont, selreLinFound, new Vector2(cursorStartingPos.X, centerPos.Y - 30), StartingColor, 0f, readyX, 1.0f, SpriteEffects.None, 0.5f);
                }
            }
            
            // Drawn before pixlogo and with the same origin, so it sits beneath the fading
            // pixlogo.
            if (unpix)
            {
                classSprite.Draw(unpixlogo, centerPos, null, Color.White, 0f, originBg, 1.0f, SpriteEffects.None, 0f);
            }

            // logoRect's height is the part of the logo revealed so far, taken from the top;
            // pixColor carries its fade.
            classSprite.Draw(pixlogo, centerPos, logoRect, pixColor, 0f, originBg, 1.0f, SpriteEffects.None, 0f);

            classSprite.End();
            PuzzleGame1.Instance().mainBloomComponent.BeginDraw();
           

        }
        /// <summary>
        /// Update and Draw both read pixlogo, so neither may run after this has nulled it.
        /// </summary>
        public void Disposing()
        {
            MediaPlayer.Stop();
            backGround.Dispose();
            backGround = null;
            pixlogo.Dispose();
            pixlogo = null;
            unpixlogo.Dispose();
            unpixlogo = null;

        }

        #endregion

    }


}
