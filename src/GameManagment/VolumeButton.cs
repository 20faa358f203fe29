/*
 * Draws and handles one clickable ten-step volume bar for the music, sound-effect or voice
 * channel. Each frame, Update receives the current level, mute flag and anchor point from the
 * caller. It places the bar, tests for a fresh left click inside it, and converts the click's
 * horizontal offset into a level from 0.1 to 1.0. Save writes that level back through the game's
 * sound options, passing the stored values of the other two channels unchanged. Draw renders the
 * background and one marker per tenth of volume unless the channel is muted.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace PuzzleGame.GameManagment
{
    class VolumeButton
    {
        public KeyboardState oldState;
        public MouseState currMouseState;
        public MouseState prevMouseState;
        private Texture2D bgImage;
        private Texture2D markerImage;
        private float volumeLevel;
        private bool volumeMute;
        protected Vector2 origin;
        protected Vector2 position;
        protected Color color;
        protected float scale;
        protected float rotation;
        protected Rectangle rectangle;
        protected Rectangle clickRectangle;
        protected bool isClicked;
        protected bool drawBool;
        private int bttnType; //0 == music, 1 == sfx, 2 == voice
        protected int bgLength;

        #region Properties
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        public bool IsClicked
        {
            get { return isClicked; }
            set { isClicked = value; }
        }
        public bool DrawBool
        {
            get { return drawBool; }
            set { drawBool = value; }
        }
        public int BgLength
        {
            get { return bgLength; }
            set { bgLength = value; }
        }
        #endregion

        public VolumeButton(Texture2D backgroundTexture, Texture2D volumeMarker, int bttnType)
        {
            this.bgImage = backgroundTexture;
            this.markerImage = volumeMarker;
            this.origin = new Vector2(0, bgImage.Height / 2);

            this.color = Color.White;
            this.scale = 1f;
            this.rotation = 0f;
            this.bgLength = bgImage.Width;
            rectangle = new Rectangle(0, 0, 0, 0);
            clickRectangle = new Rectangle(0, 0, 0, 0);
            this.bttnType = bttnType;
        }

        /// <summary>
        /// The caller supplies level and mute every frame, so any value set by Save lasts only
        /// until the next Update call overwrites it with what the caller passes.
        /// </summary>
        public void Update(GameTime gameTime, float volumeLevel, bool volumeMute,  Vector2 position)
        {
            this.volumeMute = volumeMute;
            this.volumeLevel = volumeLevel;
            // The origin is the middle of the left edge, so the passed position is where that
            // point lands. With a bar 40 pixels high, passing (100, 200) puts the top-left at
            // (100, 180).
            this.position = position - origin;
            KeyboardState newState = Keyboard.GetState();
            currMouseState = Mouse.GetState();
            if (drawBool == true)
            {
                // The scale is cast to int before multiplying, so a scale of 1.5 would size the
                // hit box as if it were 1. While the bar is hidden, the box becomes empty and no
                // click can land.
                clickRectangle = new Rectangle((int)this.position.X, (int)this.position.Y, bgImage.Width * (int)scale, bgImage.Height * (int)scale);
                // The pointer position comes from this object's own mouse read. The
                // press-versus-release edge comes from the game instance's shared mouse states, so
                // holding the button down does not repeat the click.
                if (clickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y)) && PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                {
                    isClicked = true;
                    int clickOffsetX = currMouseState.X - (int)this.position.X;
                    // Divides the bar into ten equal segments; a background narrower than 10
                    // pixels makes this zero and the next division throws. The width left over
                    // past the tenth segment counts as the tenth.
                    int segmentWidth = bgImage.Width / 10;
                    // For a bar 200 pixels wide, each segment is 20 pixels. A click at offset 57
                    // gives 57 / 20 = 2, then 3 after the increment, so the level becomes 0.3. A
                    // click at offset 0 gives 0.1, so clicking can never set the level to zero.
                    int segment = System.Math.Min(clickOffsetX / segmentWidth, 9);
                    segment++;

                    float newLevel = segment / 10.0f;
                    // A click always saves the channel as unmuted.
                    Save(newLevel, false);
                }

            }
            else
            {
                clickRectangle = new Rectangle(0, 0, 0, 0);
            }

            prevMouseState = currMouseState;
            oldState = newState;
        }

        /// <summary>
        /// Only types 0, 1 and 2 save anything; any other value just clears the click flag.
        /// </summary>
        private void Save(float volumeLevel, bool volMute)
        {
            this.volumeLevel = volumeLevel;
            volumeMute = volMute;
            if (bttnType == 0)
            {
                PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(volumeLevel,
                                    PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume,
                                    PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume,
                                    volMute, PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx,
                                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice);
            }
            else if (bttnType == 1)
            {
                // Plays a sample sound as feedback when the effects level changes.
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("smashSoundB");
                PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume,
                                    volumeLevel, PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume,
                                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic, volMute,
                                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice);
            }
            else if (bttnType == 2)
            {
                PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume,
                                    PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume, volumeLevel,
                                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic,
                                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx, volMute);
            }

            // Save runs right after the click sets isClicked, so the flag is back to false by the
            // time Update returns.
            isClicked = false;
        }

        public void Draw(SpriteBatch classSprite)
        {
            if (drawBool == true)
            {
                classSprite.Draw(bgImage, Position, Color.White);
                if (volumeMute == false)
                {
                    // A level of 0.7 becomes 7.0 and draws 7 markers. The cast truncates, so any
                    // fraction below the next tenth adds no marker.
                    float volLevel = volumeLevel * 10.0f;
                    int markerCount = (int)volLevel;
                    for (int i = 0; i < markerCount; i++)
                    {
                        int width = i * markerImage.Width;
                        // Markers are laid edge to edge from the bar's top-left corner, each one
                        // image width further right.
                        classSprite.Draw(markerImage, new Vector2(position.X + width, position.Y), Color.White);
                    }
                }
            }
        }
    }
}
