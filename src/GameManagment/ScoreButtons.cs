using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameManagment
{
    /// <summary>
    /// A mouse button on the score screens. It shows its on image while hovered and its off image
    /// otherwise, over its shadow, centred on its position. It reacts only while DrawBool is set.
    /// </summary>
    internal class ScoreButtons
    {
        private MouseState currMouseState;

        private Texture2D onImage;
        private Texture2D offImage;
        private Texture2D shadowImage;
        private Vector2 position;
        private Vector2 origin;
        private bool isHovered;
        private bool drawBool;

        public bool isClicked;
        public Rectangle clickRectangle;

        public ScoreButtons(Texture2D onImage, Texture2D offImage, Texture2D shadowImage)
        {
            this.onImage = onImage;
            this.offImage = offImage;
            this.shadowImage = shadowImage;
            this.origin = new Vector2(offImage.Width / 2, offImage.Height / 2);
            this.clickRectangle = new Rectangle(0, 0, 0, 0);
        }

        public void setPosition(Vector2 position)
        {
            this.position = position;
        }

        public void Update(GameTime gameTime)
        {
            if (drawBool)
            {
                currMouseState = Mouse.GetState();
                this.clickRectangle = new Rectangle((int)(position.X - origin.X), (int)(position.Y - origin.Y), offImage.Width, offImage.Height);
                isHovered = clickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y));

                // A click counts on the frame the left button goes down over the button.
                if (isHovered && PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                {
                    this.isClicked = true;
                }
            }
            else
            {
                this.clickRectangle = new Rectangle(0, 0, 0, 0);
                isHovered = false;
            }
        }

        /// <summary>
        /// Draws inside the caller's Begin and End.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            if (drawBool)
            {
                classSprite.Draw(shadowImage, position, null, Color.White, 0f, new Vector2(shadowImage.Width / 2, shadowImage.Height / 2), 1f, SpriteEffects.None, 0f);
                classSprite.Draw(isHovered ? onImage : offImage, position, null, Color.White, 0f, origin, 1f, SpriteEffects.None, 0f);
            }
        }

        public bool DrawBool { get { return drawBool; } set { this.drawBool = value; } }
    }
}
