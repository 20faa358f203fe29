/*
 * Animates one score-screen figure by scrolling a source rectangle down a vertical strip texture.
 * The type picks the strip and its frame count: 0 draws a whole static texture, 1 a three-frame
 * strip, and 2 and 3 an eleven-frame strip. After each Reset, Update waits one call, then moves
 * the rectangle a few pixels per call. At each frame boundary it advances currentFrame and
 * numberRef and raises the public lastID or nextID flags; the call after the last frame is reached
 * resets the spinner. Setting skiped instead jumps straight to the frame chosen by numberRef.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PuzzleGame.GameObjects;

namespace PuzzleGame.GameManagment
{
    class Spinner
    {
        /// <summary>
        /// Number of equal-height frames in the strip, set by Reset from the type.
        /// </summary>
        private int frames;
        Texture2D type0, type1, type2, type3;
        /// <summary>
        /// Zero after Reset; the first Update only increments it, so scrolling begins one call
        /// later.
        /// </summary>
        int starting;
       
        public int currentFrame;

        Rectangle drawRectangle;
        public Vector2 position;

        public int id;
        public int type;
        public bool moving;
        public bool finshed;
        public bool skiped;
        public bool nextID;
        public bool lastID;
        /// <summary>
        /// For types 2 and 3, the index of the frame at the top of the source rectangle, kept one
        /// below currentFrame; for type 1, 5 while the second frame shows and 0 otherwise.
        /// </summary>
        public int numberRef;
        public bool minusScore;
                
        /// <summary>
        /// All four strip textures are loaded whatever the type; Reset then needs type already set
        /// to size the rectangle.
        /// </summary>
        public Spinner(int  _type , Vector2 _position , int _id)
        {
            type = _type;
            position = _position;
            id = _id;
            type0 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Spinners/scoretexture0");
            type1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Spinners/scoretexture1");
            type2 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Spinners/scoretexture2");
            type3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Spinners/scoretexture3");

            Reset();
            
        }
        public void Update(GameTime gameTime)
        {
            if (!skiped)
            {
                if (starting > 0)
                {
                    if (type == 1)
                    {

                        if (currentFrame != 3)
                        {
                            if (!finshed && moving)
                            {
                              
                                // Type 1 example: a 300-pixel strip gives 100-pixel frames. At 2
                                // pixels per call the rectangle reaches Y = 100 after 50 calls,
                                // making currentFrame 2 and numberRef 5. At Y = 200, the top of
                                // the last frame, it stops moving, sets nextID and makes
                                // currentFrame 3, so the following call resets it.
                                if (drawRectangle.Y >= type1.Height / frames * (frames - 1))
                                {
                                    nextID = true;
                                    moving = false;
                                    lastID = false;
                                    currentFrame++;
                                }
                                else
                                {
                                    drawRectangle.Y += 2;
                                }
                                // Crossing the lower edge of the current frame advances one frame
                                // and sets lastID; the top of the last frame is excluded because
                                // the check above handles it.
                                if (drawRectangle.Y >= type1.Height / frames * currentFrame && drawRectangle.Y != type1.Height / frames * (frames - 1))
                                {
                                    currentFrame++;
                                    lastID = true;
                                }
                            }

                        }
                        else
                        {
                            Reset();

                        }

                        if (currentFrame == 2)
                        {
                            numberRef = 5;
                        }
                        else
                        {
                            numberRef = 0;
                        }


                    }
                    else if (type == 2)
                    {
                        // Type 2 moves 5 pixels per call; with 11 frames currentFrame runs from 1
                        // to 11, and the call after it reaches 11 resets the spinner.
                        if (currentFrame != frames)
                        {
                            if (!finshed && moving)
                            {
                                if (drawRectangle.Y >= type2.Height / frames * (frames - 1))
                                {
                                    nextID = true;
                                    moving = false;
                                    lastID = false;
                                    numberRef++;
                                    currentFrame++;
                                }
                                else
                                { drawRectangle.Y += 5; }
                                if (drawRectangle.Y >= type2.Height / frames * currentFrame && drawRectangle.Y != type2.Height / frames * (frames - 1))
                                {
                                    numberRef++;
                                    currentFrame++;
                                    lastID = true;
                                    // Spinners with id above 2 stop at every frame boundary and
                                    // move again only when moving is set once more.
                                    if (id > 2)
                                    {
                                        moving = false;
                                    }

                                }
                            }
                        }
                        else
                        {
                            Reset();
                        }
                    }
                    else if (type == 3)
                    {

                        // Type 3 scrolls the same strip as type 2 but ignores moving and finshed
                        // and sets no ID flags, so while not skiped it rolls through all 11 frames
                        // and restarts on its own.
                        if (currentFrame != frames)
                        {
                            if (drawRectangle.Y >= type2.Height / frames * (frames - 1))
                            {
                                numberRef++;
                                currentFrame++;
                            }
                            else
                            { drawRectangle.Y += 5; }
                            if (drawRectangle.Y >= type2.Height / frames * currentFrame && drawRectangle.Y != type2.Height / frames * (frames - 1))
                            {
                                numberRef++;
                                currentFrame++;
                            }
                        }
                        else
                        {
                            Reset();
                        }

                    }

                }
                else
                {
                    starting++;
                }
			}
			else
			{
				// Skipped spinners show their final frame at once. Type 1 shows the second frame
				// when numberRef is 5 and the first otherwise; types 2 and 3 show frame numberRef.
				if(type == 1)
				{
					if(numberRef == 5)
					{
						currentFrame = 1;
						drawRectangle = new Rectangle(0, type1.Height / frames * currentFrame, type1.Width, type1.Height / frames);
					}
						
					else
					{ drawRectangle = new Rectangle(0, 0, type1.Width, type1.Height/3); }
				}
				else if(type == 2 || type == 3)
				{
					drawRectangle = new Rectangle(0, type2.Height/frames * numberRef, type2.Width, type2.Height / frames );
				}
			}

        }

        public void Draw(SpriteBatch classSprite)
        {
            if (type == 0)
            {
                classSprite.Draw(type0, position, Color.White);
            }
            else if (type == 1)
            {
                classSprite.Draw(type1, position, drawRectangle, Color.White);
            }
            else if (type == 2)
            {
                classSprite.Draw(type2, position, drawRectangle, Color.White);
            }
            else if (type == 3)
            {
                // Type 3 cuts whichever texture minusScore selects with a rectangle sized from the
                // type 2 strip.
                if (!minusScore)
                {
                    classSprite.Draw(type2, position, drawRectangle, Color.White);
                }
                else
                {
                    classSprite.Draw(type3, position, drawRectangle, Color.White);
                }
            }


        }

        /// <summary>
        /// Moves the rectangle to the first frame, sizes it to one frame of the type's strip, and
        /// sets numberRef to 0, currentFrame to 1 and the start delay to 0. An unknown type gets an
        /// empty rectangle and 0 frames. moving, finshed, skiped and the ID flags are left as they
        /// are.
        /// </summary>
        public void Reset()
        {

            if (type == 0)
            {
                drawRectangle = new Rectangle(0, 0, 0, 0);
                frames = 1;
            }
            else if (type == 1)
            {
                drawRectangle = new Rectangle(0, 0, type1.Width, type1.Height / 3);
                frames = 3;
            }
            else if (type == 2)
            {
                drawRectangle = new Rectangle(0, 0, type2.Width, type2.Height / 11);
                frames = 11;
            }
            else if (type == 3)
            {
                drawRectangle = new Rectangle(0, 0, type2.Width, type2.Height / 11);
                frames = 11;
            }
				 
			else
			{
                drawRectangle = new Rectangle(0, 0, 0, 0);
                frames = 0; 
			}

            numberRef = 0;
            currentFrame = 1;
            starting = 0;
           
        }
        


    }
}
