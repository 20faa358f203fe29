/*
 * Makes a clickable sprite for the credits screen. The constructor centres the origin on the
 * texture, so the position is the image's centre. Each frame, Update builds a hit box around that
 * centre and sets isClicked when the cursor is inside it while the shared game instance reports
 * the left button pressed. Draw shows the texture normally when drawBool is set, as a dim gray
 * when only displayGray is set, and not at all otherwise. Callers must clear IsClicked themselves.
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
    internal class CreditsButtons
    {
        private KeyboardState oldState;
        private MouseState currMouseState;
        private MouseState prevMouseState;

        private Vector2 position;
        private Texture2D image;
        private Color color;
        private float scale;
        private float rotation;
        private Rectangle rectangle;
        private Vector2 origin;

        private bool drawBool;
        public bool displayGray;

        public bool isClicked;
        public Rectangle clickRectangle;
        public int bttnType;

        /// <summary>
        /// bttnType is stored only for callers to tell buttons apart. clickRectangle stays empty
        /// until the first Update that runs with drawBool set.
        /// </summary>
        public CreditsButtons(Texture2D texture, Vector2 position, int BttnType)
        {
            bttnType = BttnType;
            this.position = position;
            this.image = texture;
            this.origin = new Vector2(image.Width / 2, image.Height / 2);
            this.scale = 1;
            this.clickRectangle = new Rectangle(0, 0, 0, 0);
            this.color = Color.White;

        }

        public void UpdatePosition(Vector2 Position)
        {
            this.position = Position;
        }

        public void Update(GameTime gameTime)
        {
            // Hidden or grayed buttons skip hit testing, so they can never set isClicked.
            if (drawBool)
            {
                currMouseState = Mouse.GetState();
                // The box is the scaled image centred on position, with scale cast to int before
                // multiplying. For example, a 100x40 image at (400,300) with scale 1 spans
                // (350,280) to (450,320).
                this.clickRectangle = new Rectangle(
                (int)position.X - (image.Width * (int)scale) / 2,
                (int)position.Y - (image.Height * (int)scale) / 2,
                (image.Width * (int)scale),
                (image.Height * (int)scale));

                // The cursor position comes from this button's own Mouse.GetState call, but the
                // button state comes from PuzzleGame1's shared currMouseState.
                if (this.clickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y)) && PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed)
                {
                    // Nothing in this class resets the flag, so it stays true until a caller sets
                    // IsClicked to false.
                    this.isClicked = true;
                }
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            // The gray branch uses the same position, rotation, origin and scale with a partly
            // transparent dark tint, so a disabled button stays in the same place.
            if (drawBool)
                classSprite.Draw(image, position, null, color, rotation, origin, scale, SpriteEffects.None, 0f);
            else if (!drawBool && displayGray)
                classSprite.Draw(image, position, null, new Color(90, 90, 90, 90), rotation, origin, scale, SpriteEffects.None, 0f);

        }

        public bool IsClicked { get { return isClicked; } set { this.isClicked = value; } }
        public Rectangle ClickRectangle { get { return clickRectangle; } set { this.clickRectangle = value; } }
        public int BttnType { get { return bttnType; } set { this.bttnType = value; } }
        public Texture2D Image { get { return image; } set { this.image = value; } }
        public Vector2 Position { get { return position; } set { this.position = value; } }
        public Color Color { get { return color; } set { this.color = value; } }
        public float Scale { get { return scale; } set { this.scale = value; } }
        public float Rotation { get { return rotation; } set { this.rotation = value; } }
        public Rectangle Rectangle { get { return rectangle; } set { this.rectangle = value; } }
        public Vector2 Origin { get { return origin; } set { this.origin = value; } }
        public bool DrawBool { get { return drawBool; } set { this.drawBool = value; } }

    }
}
