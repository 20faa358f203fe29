/*
 * Shows a timed message window. LoadContent reads the lines of a text asset and loads the font and
 * window textures, and it must run before Update or Draw. Update re-centres the window on the
 * viewport and counts endTimer down once per second of game time. Draw renders the lines plus
 * either the seconds left or a clickable button. The button accepts clicks only after the count
 * reaches zero, while F10 skips the wait at any time. Both paths start the main screen's curtain
 * fade-in, and Dispose releases the hand-made pixel and the content manager.
 */
using System;
using System.Linq;

using PuzzleGame.GameManagment;


using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using System.IO;


namespace PuzzleGame.GameManagment
{
    class MessageScreen
    {
        #region Attributes

        /// <summary>
        /// A separate content manager rooted at "Content", so Dispose unloads only what this screen
        /// loaded through it.
        /// </summary>
        public ContentManager content;
        /// <summary>
        /// Mouse state captured once per Update and reused by DetectClick and DetectMouseOver,
        /// including when they are called from Draw.
        /// </summary>
        public MouseState currMouseState;

        private Rectangle bigRectangel;
        private Rectangle clickRectangel;
        private string[] displayText;
        private float nextDisplayTimmer;
        /// <summary>
        /// endTimer is the seconds left before the button appears, shown through displayClock;
        /// countTimerRef collects elapsed milliseconds until a full second has passed.
        /// </summary>
        private int endTimer = 16, countTimerRef = 0;
        /// <summary>
        /// Becomes true on the first Update that sees endTimer at zero, which is one frame after
        /// the countdown finishes; it gates both the click and the button drawing.
        /// </summary>
        private bool displayNext =false;
        /// <summary>
        /// Stops the countdown once it has reached zero.
        /// </summary>
        private bool isFinished;
        private string displayClock;

        private SpriteFont font;
        private Texture2D layer1, layer2, pixel;
        #endregion
        #region Work Methods

        public void LoadContent()
        {
            content = new ContentManager(PuzzleGame1.Instance().Services, "Content");
            bigRectangel = new Rectangle(100, 100, 800, 600);
            clickRectangel = new Rectangle(0, 0, 180, 40);
            // Each line of this file becomes one centred line of text in Draw.
            StreamReader streamReader = new StreamReader("Content/Assets/BetaMessage/betamassage.txt");
            font = content.Load<SpriteFont>("Assets/Fonts/MassageFont");
            layer1 = content.Load<Texture2D>("Assets/BetaMessage/messagewindow");
            layer2 = content.Load<Texture2D>("Assets/BetaMessage/messagewindowshadow");
            // One 1x1 white texture for the outlines and the filled button, made once.
            pixel = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            pixel.SetData(new Color[] { Color.White });

            // Carriage returns are stripped first so CRLF line endings split into the same lines
            // as LF ones; a trailing newline yields a final empty entry, drawn as a blank row.
            displayText = streamReader.ReadToEnd().Replace("\r", "").Split('\n');
            streamReader.Dispose();

            // Seeds the label with the starting value, so the first frame shows 16 before any
            // second has elapsed.
            displayClock = endTimer.ToString();

        }

        public void Update(GameTime gameTime)
        {
            PuzzleGame1.Instance().isMouseDisplay = true;
            currMouseState = Mouse.GetState();
            nextDisplayTimmer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // Centres the window on the current viewport every frame so it follows resolution
            // changes; for a 1280x720 viewport, X = 640 - 400 = 240 and Y = 360 - 300 = 60.
            bigRectangel.X = (PuzzleGame1.Instance().graphics.GraphicsDevice.Viewport.Width / 2) - (bigRectangel.Width / 2);
            bigRectangel.Y = (PuzzleGame1.Instance().graphics.GraphicsDevice.Viewport.Height / 2) - (bigRectangel.Height / 2);
            // The button sits in the window's bottom-right corner, inset 5 px: with the window at
            // (240, 60), X = 240 + 800 - 185 = 855 and Y = 60 + 600 - 45 = 615.
            clickRectangel.X = bigRectangel.X + bigRectangel.Width - (clickRectangel.Width + 5);
            clickRectangel.Y = bigRectangel.Y + bigRectangel.Height - (clickRectangel.Height + 5);
            // && binds tighter than ||, so F10 starts the fade regardless of displayNext, while a
            // click counts only after the countdown. Because DetectClick reports a held button,
            // StartFadeIn is called on every frame the button stays down.
            if (DetectClick(clickRectangel) && displayNext || Keyboard.GetState().IsKeyDown(Keys.F10))
            {
                PuzzleGame1.Instance().mainScreen._curtain.StartFadeIn(gameTime);
            }
            if(endTimer == 0)
            {
                displayNext = true;    
            }
            if(!isFinished)
            {
                // Milliseconds are truncated to int, so fractional frame times are dropped from
                // the tally.
                countTimerRef += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Resetting to 0 rather than subtracting 1000 discards the overshoot, so each
                // displayed second can last a little more than 1000 ms.
                if(countTimerRef >= 1000)
                {
                    endTimer--;
                    displayClock = endTimer.ToString();
                    countTimerRef = 0;
                    // Clamps the count at zero and blanks the label, so the next Update switches
                    // to the button.
                    if (endTimer <= 0)
                    {
                        endTimer = 0;
                        isFinished = true;
                        displayClock = "";
                    }
                }
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            // The window art is drawn at the screen origin, not at bigRectangel, so it does not
            // follow the re-centring done in Update.
            classSprite.Draw(layer1, Vector2.Zero, Color.White);
            // Text starts 20 px below the window top and is centred horizontally: an origin of
            // half the measured size makes firstLine the centre of each string, and each line
            // steps down 20 px.
            Vector2 firstLine = new Vector2(bigRectangel.X + bigRectangel.Width/2, bigRectangel.Y + 20);
            for (int i = 0; i < displayText.Count(); i++)
            {
                Vector2 fontOrigin = font.MeasureString(displayText[i]) / 2;
                classSprite.DrawString(font, displayText[i], firstLine, Color.Lime, 0,fontOrigin, 1,SpriteEffects.None, 0.5f);
                firstLine.Y = firstLine.Y + 20;
            }
            if (displayNext)
            {
                // Hovering shows a filled lime button with black text; otherwise only a green
                // outline with green text is drawn.
                if (DetectMouseOver(clickRectangel))
                {
                    DrawFiledRectangel(clickRectangel, classSprite, Color.Lime);
                    DrawRectangle(clickRectangel, classSprite, Color.Lime,2);
                    Vector2 fontOrigin = font.MeasureString("Thanks :)") / 2;
                    classSprite.DrawString(font, "Thanks :)", new Vector2(clickRectangel.X + clickRectangel.Width / 2, clickRectangel.Y + clickRectangel.Height / 2), Color.Black, 0, fontOrigin, 1, SpriteEffects.None, 0.5f);

                }
                else
                {
                    DrawRectangle(clickRectangel, classSprite, Color.Green,2);
                    Vector2 fontOrigin = font.MeasureString("Play ->") / 2;
                    classSprite.DrawString(font, "Play ->", new Vector2(clickRectangel.X + clickRectangel.Width / 2, clickRectangel.Y + clickRectangel.Height / 2), Color.Green, 0, fontOrigin, 1, SpriteEffects.None, 0.5f);

                }
            }
            else
            {
                string readText = string.Format("Please Read: {0}s", displayClock);
                Vector2 fontOrigin = font.MeasureString(readText) / 2;
                // The label's centre is pulled left of the button centre by a third of its
                // half-width.
                classSprite.DrawString(font, readText, new Vector2(clickRectangel.X + clickRectangel.Width/2 - fontOrigin.X/3, clickRectangel.Y + clickRectangel.Height/2), Color.Lime, 0, fontOrigin, 1, SpriteEffects.None, 0.5f);
            }

            // The window outline and then the shadow layer are drawn last, after the text and the
            // button.
            DrawRectangle(bigRectangel, classSprite, Color.Green,4);
            classSprite.Draw(layer2, Vector2.Zero, Color.White);

        }

        /// <summary>
        /// Draws a rectangle outline with lines lineWidth thick. The right and bottom edges start on
        /// r.Right and r.Bottom, so they lie outside r, and the right edge is extended by lineWidth
        /// to fill the corner.
        /// </summary>
        private void DrawRectangle(Rectangle r, SpriteBatch classSprite, Color displayColor, int lineWidth)
        {
            classSprite.Draw(pixel, new Rectangle(r.Left, r.Top, lineWidth, r.Height), displayColor);
            classSprite.Draw(pixel, new Rectangle(r.Right, r.Top, lineWidth, r.Height + lineWidth), displayColor);
            classSprite.Draw(pixel, new Rectangle(r.Left, r.Top, r.Width, lineWidth), displayColor);
            classSprite.Draw(pixel, new Rectangle(r.Left, r.Bottom, r.Width, lineWidth), displayColor);

        }
        private void DrawFiledRectangel(Rectangle r, SpriteBatch classSprite, Color displayColor)
        {

            classSprite.Draw(pixel, r, displayColor);

        }


        /// <summary>
        /// Returns true while the left button is held over the rectangle, not only on the frame it
        /// is pressed, using the state captured in Update.
        /// </summary>
        private bool DetectClick(Rectangle clickR)
        {
        
            if(currMouseState.LeftButton == ButtonState.Pressed)
            {
                Point p = new Point(currMouseState.X,currMouseState.Y);
                if (clickR.Contains(p))
                {
                    return true;
                }
                return false;
            }

            return false;

        }
        /// <summary>
        /// Uses the last Update's mouse state, so the hover test can lag the pointer by one frame.
        /// </summary>
        private bool DetectMouseOver(Rectangle clickR)
        {
        
                Point p = new Point(currMouseState.X,currMouseState.Y);
                if (clickR.Contains(p))
                {
                    return true;
                }
                return false;
         
        }

        public void Dispose()
        {
            // The pixel was created directly rather than through content, so it needs its own
            // Dispose before the manager unloads its assets.
            pixel.Dispose();
            content.Unload();
            content.Dispose();
        }

        #endregion

    }
}
