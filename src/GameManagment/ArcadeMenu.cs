/*
 * Drives a fading arcade options panel that sits beside the central ring menu. Update runs a
 * timer-driven fade in or out. Once fully faded in, it hit-tests part of the ring area around the
 * screen centre, and a fresh left click there moves the menu back, starts the fade-out and plays
 * the return sound. When the fade-out finishes, the panel stops drawing and clears the ring menu's
 * turning flag. Draw places the image and label on a circle around the centre in displayColor, so
 * both fade together.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



namespace PuzzleGame.GameManagment
{
    class ArcadeMenu
    {

        /// <summary>
        /// Angle in radians given to Cos and Sin in Draw; both results are negated, so the panel
        /// sits in the opposite direction from this angle.
        /// </summary>
        private float arcadeSlice = 2.35619449f;
        private String arcadeText = "Arcade Options";
        private String menuText = "Main Menu";



        //Mouse
        public MouseState currMouseState;

        private Vector2 screenCenter;
        Texture2D menuImage3;
        Rectangle menuClickRectangle;

        /// <summary>
        /// Starts as fully transparent black; each fade step moves all four channels together, so
        /// it rises to opaque white and falls back.
        /// </summary>
        private Color displayColor;

        public bool DrawBool
        {
            get { return drawBool; }
            set { drawBool = value; }
        }

        protected bool drawBool;
        public bool displayText;
        public bool fadeIn;
        public bool fadeOut;


        bool fadeOutComplete; //when alpha is fully faded to 0.
        bool fadeInComplete; //when alpha is at full 255.


        //int to keep track of slice selection for spinning.
        int countslice;

        /// <summary>
        /// Milliseconds since the last fade step; it keeps accumulating while no fade runs, so the
        /// first step after a fade starts can fire at once.
        /// </summary>
        float fadetimer;

        public void LoadContent()
        {

            menuImage3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/MenuItemsBig");
            menuClickRectangle = new Rectangle(0, 0, 0, 0);
            displayColor = new Color(0, 0, 0, 0);
        }

        public void Update(GameTime gameTime, Vector2 screenCenter)
        {

            this.screenCenter = screenCenter;

            fadetimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // Runs only when exactly one fade flag is set; if both are true, neither branch
            // changes the colour.
            if (fadeIn == true && fadeOut == false)
            {
                if (DrawBool == false) 
                { DrawBool = true; }

                if (fadetimer > 100)
                {
                    fadetimer = 0;

                    // Steps of 15 from 0 reach exactly 255 after 17 steps, about 1.7 seconds at
                    // one step per 100 ms, so the byte never wraps.
                    if (displayColor.A < 255) //how much of the fade to see 
                    {
                        displayColor.A += 15;
                        displayColor.R += 15; //make it white by upping the RGB
                        displayColor.G += 15; //make it white by upping the RGB
                        displayColor.B += 15; //make it white by upping the RGB

                        fadeOutComplete = false;
                    }
                    else
                    {
                        fadeInComplete = true;
                    }

                }
            }

            if (fadeOut == true && fadeIn == false)
            {
                // Fading out steps twice as often, so the same 17 steps take about 0.85 seconds.
                if (fadetimer > 50)
                {
                    fadetimer = 0;

                    if (displayColor.A > 0) //how much of the fade to see 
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
            }

            // This flag stays true until the next fade-in step, so the block runs every frame; the
            // DrawBool check makes the turning flag clear only once.
            if (fadeOutComplete == true)
            {
                //Fade out completed, return to previous screen

                if (this.DrawBool == true) { PuzzleGame1.Instance().mainScreen.screenMenu.turning = false; }


                this.DrawBool = false;
                fadeOut = false;


                countslice = 0;
            }

            if (fadeInComplete == true)
            {
                fadeIn = false;
            }

            // Clicks are accepted only once fully faded in and while the centre's X is zero.
            if (this.fadeInComplete == true && this.screenCenter.X == 0)
            {
                float	buttonImgWidth = MenuScreen.ringTextureList[0].Width;
                float	buttonImgHeight = MenuScreen.ringTextureList[0].Height;

                currMouseState = Mouse.GetState();
                // Box runs right from the centre and up from it by half the scaled ring size; for
                // example, a 200 by 200 texture at scale 1 gives a 100 by 100 box whose bottom
                // edge is at the centre's Y.
                menuClickRectangle = new Rectangle((int)this.screenCenter.X,
                                        (int)this.screenCenter.Y - (int)((buttonImgHeight / 2)*Rings.scale),
                                        (int)((buttonImgWidth/2)*Rings.scale),
                                        (int)((buttonImgHeight/2)*Rings.scale));

                if (menuClickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y)))
                {
                    displayText = true;

                    // Edge test on the game's stored mouse states, so a held button fires once;
                    // the hit test above uses this class's own fresh mouse state.
                    if (PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                    {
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

        public void Draw(SpriteBatch classSprite)
        {
            if (this.DrawBool == true)
            {
				// The halving is integer division, done before the value becomes a float.
				float buttonImgWidth = MenuScreen.ringTextureList[1].Width / 2;
				Vector2 angleVector = new Vector2();
				// Radius is half the ring texture width plus 10 pixels, multiplied by the ring
				// scale.
				angleVector.X = -(float)System.Math.Cos(arcadeSlice) * ((buttonImgWidth + 10) * Rings.scale) + screenCenter.X;
				angleVector.Y = -(float)System.Math.Sin(arcadeSlice) * ((buttonImgWidth + 10) * Rings.scale) + screenCenter.Y;

				// Origin is the image's left edge at middle height, and the image is flipped
				// horizontally.
				classSprite.Draw(menuImage3, angleVector, null, displayColor, 0, new Vector2(0f, menuImage3.Height / 2), 1f, SpriteEffects.FlipHorizontally, 0);

				Vector2 drawTextOrigin = PuzzleGame1.fontA16.MeasureString(arcadeText) / 2;
				// Centres the label on the image horizontally, half the image height below its
				// bottom edge, because the image is vertically centred on angleVector.
				Vector2 drawTextLocation = new Vector2(angleVector.X + menuImage3.Width / 2, angleVector.Y + menuImage3.Height);

				classSprite.DrawString(PuzzleGame1.fontA16, arcadeText, drawTextLocation, displayColor, 0, drawTextOrigin, 1f, SpriteEffects.None, 0.5f);
			}


            // Drawn even when DrawBool is false, 20 pixels above the cursor position read in
            // Update.
            if (displayText)
            {
                classSprite.DrawString(PuzzleGame1.fontB14, menuText, new Vector2(currMouseState.X, currMouseState.Y - 20), Color.White);
            }
        }


    }

}
