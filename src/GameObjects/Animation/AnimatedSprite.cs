using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzleGame.GameObjects.Animation
{
    public class AnimatedSprite
    {
        private Texture2D spriteSheet;
        private Vector2 elemenPos;
        Vector2 frameOrigin;

        /// <summary>
        /// This starts false, so nothing is drawn until it is set.
        /// </summary>
        public bool draw;
        public Color colour;
        float rotation;

        private Rectangle sourceRecangle;
        public int frameHeightRef;
        public int frameWidthRef;

        public float scale = 1.0f;

        public int frameSpeed = 30; // Might as well have a variable fro frame speed 

        private int FRAMEWIDTH;
        private int FRAMEHEIGHT;
        private int NOOFFRAMES;
        public int currentFrame;
        private int AnimationType;

        public bool runAnimation = true;

        private int timer;

        public AnimatedSprite(Texture2D _spriteSheet, int _frameWidth, int _frameHeight, int _noOfFrames, Vector2 _elementPos, int _type)
        {
            spriteSheet = _spriteSheet;

            //4 attributes of the spritesheet that need to be passed in
            FRAMEWIDTH = _frameWidth;
            FRAMEHEIGHT = _frameHeight;
            NOOFFRAMES = _noOfFrames;
            elemenPos = _elementPos;

            // Define Animation Type - constructor classes are corresponse to each number
            AnimationType = _type;


            colour = Color.White;

            // Integer division, so an odd width of 33 gives an origin of 16.
            frameOrigin = new Vector2(FRAMEWIDTH / 2, FRAMEHEIGHT / 2);

            //TO STOP ANIMATION ON OTHER THINGS
            NOOFFRAMES -= 1;
        }

        //Updat the animation 
        public void Update(GameTime gameTime)
        {
            if (runAnimation == true)
            {
                // SWITCH between the different numbers for easier understanding and better clarification when accessing the animated sprite constructor
                switch (AnimationType)
                {
                    // Only type 0 advances frames; any other type keeps showing the same column
                    // while runAnimation is true.
                    case 0:
                        {
                            //WHEN THE SLOT IS BEING SPUN
                            timer++;
                            // The check is strictly greater, so a frame lasts frameSpeed + 1
                            // updates; at the default of 30 that is 31 calls to Update.
                            if (timer > frameSpeed)
                            {
                                // NOOFFRAMES was reduced by one in the constructor, so it holds
                                // the last column index; with 4 frames the column runs 0, 1, 2, 3
                                // and then wraps to 0.
                                if (frameWidthRef < NOOFFRAMES)
                                {
                                    frameWidthRef++;
                                    timer = 0;
                                }

                                else
                                {
                                    frameWidthRef = 0;
                                    timer = 0;
                                }
                            }

                            break;
                        }
                }
            }

            currentFrame = frameWidthRef;
             

            // The source rectangle is rebuilt only here, so the Draw methods show whatever the
            // last Update chose, and show an empty rectangle if Update has never run.
            sourceRecangle = new Rectangle(frameWidthRef * FRAMEWIDTH, frameHeightRef * FRAMEHEIGHT, FRAMEWIDTH, FRAMEHEIGHT);
        }

        public virtual void DrawRegular(SpriteBatch classSprite)
        {
            //Checker for drawing
            if (draw == true)
            {
                   // The origin is the frame centre, so elemenPos is the centre on screen and
                   // rotation and scale turn around it.
                   classSprite.Draw(spriteSheet, elemenPos, sourceRecangle, colour, rotation, frameOrigin, scale, SpriteEffects.None, 1.0f);
            }
        }


        public virtual void DrawLeft(SpriteBatch classSprite)
        {
            //Checker for drawing
            if (draw == true)
            {
                classSprite.Draw(spriteSheet, elemenPos, sourceRecangle, colour, rotation, frameOrigin, scale, SpriteEffects.FlipHorizontally, 1.0f);
            }

        }
    }
}
