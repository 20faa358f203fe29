/*
 * Moves one thin strip of a texture across the screen. RHS and LHS strips are 10 pixels wide and
 * 768 high and slide sideways; a TOP strip is 1024 wide and 5 high and slides vertically. The same
 * rectangle serves as source and destination, so the strip always shows the part of the texture
 * lying under it. speed is public and starts at 0, so the strip does not advance until a caller
 * sets it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzleGame.GameObjects.Animation
{
    public class PCB
    {
        Rectangle defaultDestRect;
        Rectangle sourceRectRHS1;
        private int wedgeX = 10;
        Texture2D texture;
        string type;
        Color colour;
        int posX;
        public int  speed;
        int startPos;
        bool notTop;


        /// <summary>
        /// Update rewrites X for side strips and Y for TOP from startPos and posX, so the positions
        /// given here hold only until the first Update.
        /// </summary>
        public PCB(Texture2D _texture, string _type, int _col)
        {

            texture = _texture;
            type = _type;

            if (type == "RHS")
            {
                defaultDestRect = new Rectangle(startPos + posX, 0, wedgeX, 768);
                sourceRectRHS1 = new Rectangle(startPos + posX, 0, wedgeX, 768);
                notTop = true;
                startPos = 800;
            }
            if (type == "LHS")
            {
                defaultDestRect = new Rectangle(startPos + posX, 0, wedgeX, 768);
                sourceRectRHS1 = new Rectangle(startPos + posX, 0, wedgeX, 768);
                notTop = true;
                startPos = 0;
            }

            if (type == "TOP")
            {
                posX = 100;
                wedgeX = 5;
                defaultDestRect = new Rectangle(0, posX, 1024, wedgeX);
                sourceRectRHS1 = new Rectangle(0, posX, 1024, wedgeX);
                notTop = false;
                startPos = 100;
            }

            // _col picks the tint, with the even test first: 4 gives Yellow, 15 White, 10 Yellow
            // and 7 LightGoldenrodYellow.
            if (_col % 2 == 0)
            {
                colour = Color.Yellow;
            }
            else if (_col % 5 == 0)
            {
                colour = Color.White;
            }
            else
            {
                colour = Color.LightGoldenrodYellow;
            }

        }

        public void Update(GameTime gameTime)
        {
            if (notTop)
            {
                // RHS runs right from x = 800 by speed per call and jumps back to 800 once posX is
                // 200 or more.
                if (type == "RHS")
                {
                    if (posX < 200)
                    {
                        posX += speed;
                    }
                    else
                    {
                        posX = 0;
                    }
                }

                // LHS runs left from x = 220 toward 0 and jumps back to 220 once posX is 0 or
                // less; starting at posX 0, the first call puts it at 220.
                if (type == "LHS")
                {
                    if (posX > 0)
                    {
                        posX -= speed;
                    }
                    else
                    {
                        posX = 220;
                    }
                }

                defaultDestRect.X = (startPos  + posX);
                sourceRectRHS1.X = (startPos  + posX);
            }
            else
            {
                // TOP moves up from y = 100 by speed per call and returns to 100 once posX is 0 or
                // less.
                if (type == "TOP")
                {
                    if (posX > 0)
                    {
                        posX -= speed;
                    }
                    else
                    {
                        posX = 100;
                    }
                    defaultDestRect.Y = (posX);
                    sourceRectRHS1.Y = (posX);
                }
            }
        }

        /// <summary>
        /// For LHS and TOP this makes the next Update jump back to the strip's start (220 or 100);
        /// RHS carries on from x = 800.
        /// </summary>
        public void ResetPos()
        {
            posX = 0;
        }
        public void Draw(SpriteBatch classSprite)
        {
            {
                classSprite.Draw(texture, defaultDestRect, sourceRectRHS1, colour);
            }
        }
    }
}
