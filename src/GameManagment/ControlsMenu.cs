/*
 * Shows a fading "Controls" label up and to the left of the menu ring's centre. Once the label is
 * fully visible and the ring sits at the right edge of the viewport, clicking the ring's
 * upper-left quarter returns to the main menu. The owner sets fadeIn or fadeOut, calls Update each
 * frame with the current ring centre, then calls Draw inside an open SpriteBatch. Update steps
 * displayColor and the completion flags that decide whether Draw shows anything, and a finished
 * fade-out clears the screen menu's turning flag.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameManagment
{
    class ControlsMenu
    {
        public MouseState currMouseState;
        Vector2 screenCenter;
        Texture2D menuImage3;
        /// <summary>
        /// Tint for both the image and the label. It starts as fully transparent black and moves in
        /// equal steps of 15 toward opaque white, so fading changes brightness and opacity
        /// together.
        /// </summary>
        Color displayColor;

        /// <summary>
        /// Angle of 45 degrees. Draw negates its cosine and sine so the label lands up and to the
        /// left of the centre.
        /// </summary>
        float controlsSlice = MathHelper.Pi / 4; 

        string controlsText = "Controls";
        string menuText = "Main Menu";

        protected bool drawBool;
        public bool DrawBool
        {
            get{ return drawBool;}
            set{ drawBool = value;}
        }

        public bool displayText;
        public bool fadeIn, fadeOut;
        /// <summary>
        /// fadeOutComplete stays set after a fade-out until the first fade-in step clears it, so
        /// its block in Update runs on every frame in between.
        /// </summary>
        bool fadeOutComplete, fadeInComplete;

        Rectangle menuClickRectangle;

        int countslice;

        float fadetimer = 0f;

        public void LoadContent()
        {
            menuImage3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/MenuItemsBig");

            menuClickRectangle = new Rectangle(0,0,0,0);

            displayColor = new Color(0, 0, 0, 0); 
        }

        public void Update(GameTime gameTime, Vector2 screenCenter)
        {
            this.screenCenter = screenCenter;

            // Milliseconds since the last fade step. Each step resets it, so fade speed follows
            // elapsed time rather than frame rate.
            fadetimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (fadeIn && !fadeOut)
            {
                if (!DrawBool)
                {
                    DrawBool = true;
                }
                if (fadetimer > 100)
                {
                    fadetimer = 0;
                    // Channels move by 15 from 0, and 17 steps give exactly 255, so the < 255 and
                    // > 0 tests stop at the limits without wrapping the bytes. A fade-in takes 17
                    // steps of over 100 ms each, about 1.7 s.
                    if (displayColor.A < 255)
                    {
                        displayColor.A += 15;
                        displayColor.R += 15;
                        displayColor.G += 15;
                        displayColor.B += 15;
                        fadeOutComplete = false;
                    }
                    else
                    {
                        fadeInComplete = true;
                    }
                }
            }
            // Fade-out steps every 50 ms, so it runs about twice as fast as the fade-in.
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
                {
                    fadeOutComplete = true;
                }
            }
            if (fadeOutComplete)
            {
                // The DrawBool test clears the screen menu's turning flag only on frames where the
                // label was still being shown.
                if (DrawBool)
                {
                    PuzzleGame1.Instance().mainScreen.screenMenu.turning = false;
                }
                DrawBool = false;
                fadeOut = false;
                countslice = 0;
            }
            if (fadeInComplete)
            {
                fadeIn = false;
            }

            if (fadeInComplete)
            {
                // Clicks are accepted only when the ring centre sits exactly on the viewport's
                // right edge.
                if (this.screenCenter.X == PuzzleGame1.Instance().GraphicsDevice.Viewport.Width)
                {
                    float image1width = MenuScreen.ringTextureList[0].Width;
                    float image1height = MenuScreen.ringTextureList[0].Height;

                    currMouseState = Mouse.GetState();

                    // Covers the ring's upper-left quarter. For example, a 400 px wide texture at
                    // scale 0.5 centred at x = 1280 spans x from 1180 to 1280, and the same
                    // applies upward from the centre's Y.
                    menuClickRectangle = new Rectangle((int)this.screenCenter.X - (int)(image1width / 2 * Rings.scale),
                        (int)this.screenCenter.Y - (int)(image1height / 2 * Rings.scale),
                        (int)((image1width / 2) * Rings.scale), (int)((image1height / 2) * Rings.scale));


                    if (menuClickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y)))
                    {
                        displayText = true;

                        // Acts only on the press edge, pressed this frame and released last frame,
                        // so holding the button triggers once.
                        if (PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed &&
                            PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                        {
                            // Sends the menu back and switches to fading out; fadeInComplete is
                            // cleared by the first fade-out step.
                            PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.Move(0, this.screenCenter);
                            fadeIn = false;
                            fadeOut = true;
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
            }
        }


        public void Draw(SpriteBatch classSprite)
        {
            if (DrawBool)
            {
                float image1width = MenuScreen.ringTextureList[1].Width / 2;
                Vector2 controlsPosition;

                    // Places the anchor (half ring width + 10) * scale from the centre along the
                    // up-left diagonal, with each axis scaled by about 0.707.
                    controlsPosition = new Vector2((float)(-Math.Cos(controlsSlice)) * ((image1width + 10f) * Rings.scale) + screenCenter.X,
                                      (float)(-Math.Sin(controlsSlice)) * ((image1width + 10f) * Rings.scale) + screenCenter.Y); //upleft
                

                // The origin is the image's right edge at mid-height, so the image extends
                // leftward from the anchor.
                classSprite.Draw(menuImage3, controlsPosition, null, displayColor, 0f, new Vector2(menuImage3.Width, menuImage3.Height / 2), 1f, SpriteEffects.None, 0f);

                Vector2 textOriginA = PuzzleGame1.fontA16.MeasureString(controlsText) / 2;
                // The label is centred half an image width left of the anchor and one image height
                // below it.
                Vector2 textPosA = new Vector2(controlsPosition.X - menuImage3.Width / 2, controlsPosition.Y + menuImage3.Height);
                classSprite.DrawString(PuzzleGame1.fontA16, controlsText, textPosA, displayColor, 0, textOriginA, 1f,
                                       SpriteEffects.None, .5f);
            }
            if (displayText)
            {
                // The hover hint follows the cursor 20 px above it and is drawn even when DrawBool
                // is false.
                classSprite.DrawString(PuzzleGame1.fontA14, menuText, new Vector2(currMouseState.X, currMouseState.Y - 20), Color.White);
            }

        }
    }
}
