/*
 * Implements a clickable image button. The constructor picks a texture by type string, and Update
 * hit-tests the mouse against a rectangle centred on buttonPos. While hovered, Update tints and
 * pulses the button, and it reports a click when the left button is released over it. Draw chooses
 * position and scale from the hover and highlight state. Update must run every frame before Draw,
 * because it stores the mouse state used to detect releases and rebuilds the hit rectangle.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame;

namespace PuzzleGame.GameManagment
{
    public class TypefaceButton
    {
        private string buttonType;
        private Texture2D buttonTexture;
        public Vector2 buttonPos;
        public Color buttonCol;
        private Rectangle clickRect;
        private Rectangle sourceRectangle;
        private Vector2 origin;
        private bool pulseOnHover;
        public bool hasBeenClicked;
        private int clickedTimeCounter;
        public MouseState currMouseState;
        public MouseState prevMouseState;
        public bool mouseInButton;
        public int pulseCounter;
        public bool isPulsing;
        private Vector2 highlightButtonPos;
        public bool highLight;

        public bool draw = true;
        public float scale = 1.0f;

        /// <summary>
        /// LoadContent runs before the texture's size is read, and only the types "startButton" and
        /// "quitButton" load a texture; any other type leaves buttonTexture null.
        /// </summary>
        public TypefaceButton(Vector2 _buttonPos, string _type, bool _isPulsing, bool _pulseOnHover)
        {
            pulseOnHover = _pulseOnHover;
            buttonType = _type;
            isPulsing = _isPulsing;
            LoadContent();
            buttonPos = _buttonPos;
            buttonCol = Color.White;
            sourceRectangle = new Rectangle(0, 0, buttonTexture.Width, buttonTexture.Height);
            origin = new Vector2(buttonTexture.Width / 2, buttonTexture.Height / 2);
            highlightButtonPos = buttonPos + new Vector2(10, 10);
        }
        public void LoadContent()
        {
            if (buttonType == "startButton")
            {
                buttonTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/PauseScreen/return");
            }
            else if (buttonType == "quitButton")
            {
                buttonTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/PauseScreen/escape");
            }
        }
        public void Update(GameTime gameTime)
        {
            currMouseState = Mouse.GetState();
            // The test uses the clickRect built by the previous Update, so on the first call the
            // empty default rectangle registers no hover.
            if (clickRect.Contains(new Point(currMouseState.X, currMouseState.Y)))
            {
                buttonCol = Color.LightGray;
                mouseInButton = true;
                // A click is the release of the left button while over the button, not the press.
                if (prevMouseState.LeftButton == ButtonState.Pressed && currMouseState.LeftButton == ButtonState.Released)
                {
                    hasBeenClicked = true;
                }
            }
            else
            {
                buttonCol = Color.White;
                mouseInButton = false;
            }
            // hasBeenClicked stays true for two Update calls: the click frame moves the counter to
            // 1, the next call to 2, and the third clears it at 3.
            if (hasBeenClicked == true)
            {
                clickedTimeCounter++;
                if (clickedTimeCounter > 2)
                {
                    hasBeenClicked = false;
                    clickedTimeCounter = 0;
                }
            }
            if (draw)
            {
                // Centred on buttonPos because origin is the texture centre; the rectangle uses
                // the unscaled size, so pulsing never changes the hit area, and when draw is false
                // the empty rectangle stops hover and clicks.
                clickRect = new Rectangle((int)(buttonPos.X - origin.X), (int)(buttonPos.Y - origin.Y), buttonTexture.Width, buttonTexture.Height);
            }
            else
            {
                clickRect = Rectangle.Empty;
            }
            // While hovered, scale grows by 0.005 per frame for counters 1–29 up to 1.145, holds
            // at 30, and shrinks to 0.995 by 60; at 61 it snaps back to 1 and the counter returns
            // to 0. Leaving the button freezes both values where they are.
            if (mouseInButton == true)
            {
                pulseCounter++;
                if (pulseCounter < 30)
                {
                    scale += 0.005f;
                }
                if (pulseCounter > 30)
                {
                    scale -= 0.005f;
                }
                if (pulseCounter > 60)
                {
                    pulseCounter = 0;
                    scale = 1;
                }
            }
            prevMouseState = currMouseState;
        }

        public void Draw(SpriteBatch classSprite)
        {
            if (draw)
            {
                // A hovered button is drawn 10 px down and right, at the value highlightButtonPos
                // held when it was built. With pulseOnHover set it pulses; otherwise it is
                // fixed at 1.1×.
                if (mouseInButton == true && pulseOnHover == true)
                {
                    classSprite.Draw(buttonTexture, highlightButtonPos, sourceRectangle, buttonCol, 0f, origin, scale, SpriteEffects.None, 1f);
                }
                else if (mouseInButton == true && pulseOnHover == false)
                {
                    classSprite.Draw(buttonTexture, highlightButtonPos, sourceRectangle, buttonCol, 0f, origin, 1.1f, SpriteEffects.None, 1f);
                }
                else if (highLight == true)
                {
                    // A highlighted button uses the current pulse scale, which only changes while
                    // the mouse is over it.
                    classSprite.Draw(buttonTexture, buttonPos, sourceRectangle, buttonCol, 0f, origin, scale, SpriteEffects.None, 1f);
                }
                else
                {
                    classSprite.Draw(buttonTexture, buttonPos, sourceRectangle, buttonCol, 0f, origin, 1f, SpriteEffects.None, 1f);
                }
            }
        }
    }
}
