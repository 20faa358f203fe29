namespace PuzzleGame.GameManagment
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using System;

    /// <summary>
    /// One mute toggle for a single sound channel, chosen by bttnType. It shows onImage while that
    /// channel is muted and offImage while it is not, and clicking it saves the flipped setting.
    /// </summary>
    internal class MuteButtons
    {
        public Vector2 Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        /// <summary>
        /// Used to find out if the button has been clicked or not.
        /// </summary>
        public bool IsClicked
        {
            get { return this.isClicked; }
            set { this.isClicked = value; }
        }

        public bool DrawBool
        {
            get
            {
                return this.drawBool;
            }

            set
            {
                this.drawBool = value;
            }
        }

        public KeyboardState oldState; // Declares Keyboard State curently.
        public MouseState currMouseState; // Declares Mouse State currently.
        public MouseState prevMouseState; // Declares Previous Mouse State. 
        private Texture2D onImage; // Holds the image that swiches buttons.
        private Texture2D offImage; // Holds the image that swiches buttons.
        private bool volumeMute; // Holds a boolean value for volume mute.
        protected Vector2 origin; // Holds the origin of the bttn
        protected Vector2 position; // Holds the bttn position.
        protected Color color; // Holds the colour and transparancy of the bttn.
        protected float scale; // Holds the scale of the bttn
        protected float rotation; // Holds the Rotation value.
        protected Rectangle rectangle; // Holds the rectangle value.
        protected Rectangle clickRectangle; // Holds the clickable rectangle.
        protected bool isClicked; // Holds the clicked bool.
        protected bool drawBool; // Holds the drawing bool value.
        private int bttnType; // 0 = music, 1 = sfx, 2 = voice.

        public MuteButtons(Texture2D onImage, Texture2D offImage, int bttnType) // Sets up the class
        {
            this.onImage = onImage;
            this.offImage = offImage;
            // The origin is half the off image's size. Update subtracts it from the given
            // position, so the point passed in becomes the button's centre. For example, a 64x32
            // image at (200,100) is drawn from (168,84).
            this.origin = new Vector2(offImage.Width / 2, offImage.Height / 2);
            this.color = Color.White;
            this.scale = 1f;
            this.rotation = 0f;
            this.rectangle = new Rectangle(0, 0, 0, 0);
            this.clickRectangle = new Rectangle(0, 0, 0, 0);
            this.bttnType = bttnType;
        }

        public void Update(GameTime gameTime, bool volumeMute, Vector2 positionVector) // Constantly updates the bttns
        {
            this.volumeMute = volumeMute;
            // volumeMute is taken from the caller every frame, so the state shown always follows
            // the saved options and not any value Save set on this instance.
            this.position = positionVector - this.origin;
            this.currMouseState = Mouse.GetState(); // Gets the current state of the mouse.
            if (this.drawBool == true)
            {
                // creates a rectangle corresponging to the size, shape, and placement of the button
                this.clickRectangle = new Rectangle((int)position.X, (int)position.Y, offImage.Width * (int)scale, offImage.Height * (int)scale);

                // The hit test reads this button's own mouse position but the game's shared button
                // states. A click counts only on the frame the left button goes from released to
                // pressed, so holding the button down toggles once and not every frame.
                if (clickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y)) && PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                {
                    // if the button is clicked, toggle and save the mute setting for this button
                    if (volumeMute)
                    {
                        this.Save(false);
                    }
                    else
                    {
                        this.Save(true);
                    }
                }
            }
            // if the button is not drawn, make the clickable rectangle hold a position of 0 and zero width/height
            else this.clickRectangle = new Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Writes all six sound settings, replacing only the one that matches bttnType and passing
        /// the other five through unchanged. A bttnType other than 0, 1 or 2 only updates the local
        /// flag and saves nothing.
        /// </summary>
        private void Save(bool volMute)
        {
            volumeMute = volMute;
            if (this.bttnType == 0)
            {
                PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume, PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume, PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume, volMute, PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx, PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice);
            }
            else if (this.bttnType == 1)
            {
                // When effects are being unmuted, a sample effect plays as audible feedback.
                if (volMute == false)
                {
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("smashSoundB");
                }
                PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume, PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume, PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume, PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic, volMute, PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice);
            }
            else if (this.bttnType == 2)
            {
                PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume, PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume, PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume, PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic, PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx, volMute);
            }
        }

        /// <summary>
        /// The images are drawn at Position, which is already offset by the origin, so no origin is
        /// passed here.
        /// </summary>
        public void Draw(SpriteBatch classSprite) // Draws the buttons if they're set to be drawn.
        {
            if (this.drawBool)
            {
                if (this.volumeMute)
                {
                    classSprite.Draw(this.onImage, new Vector2(this.Position.X, this.Position.Y), Color.White);
                }
                else
                {
                    classSprite.Draw(this.offImage, new Vector2(this.Position.X, this.Position.Y), Color.White);
                }
            }
        }
    }
}
