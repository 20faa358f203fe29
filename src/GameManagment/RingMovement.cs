/*
 * Animates a menu ring between five screen anchors built from the current viewport: the centre,
 * the middle of the left and right edges, and the two bottom corners. Move starts a trip by fixing
 * the target, the start point, the horizontal direction and a unit direction vector, and then
 * raises movingBool. UpdateVector is called each frame to step the position, shrink or grow
 * Rings.scale and MainMenuOptions.scale, and snap to the target once it is passed horizontally.
 * Both methods rebuild the anchors first, so the anchors follow changes to the viewport size.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace PuzzleGame.GameManagment
{
    class RingMovement
    {
        /// <summary>
        /// Anchors are rebuilt by UpdateDestinationPoints on every Move and UpdateVector call; with
        /// an 800x600 viewport they are (400,300), (0,300), (800,300), (0,600) and (800,600).
        /// </summary>
        private Vector2 destinationPoint0;
        private Vector2 destinationPoint1;
        private Vector2 destinationPoint2;
        private Vector2 destinationPoint3;
        private Vector2 destinationPoint4;

        private Vector2 destinationVector;
        private Vector2 movingVector;
        /// <summary>
        /// Position at the start of the current trip; UpdateVector uses it to pick the faster
        /// shrink when the ring leaves point 1 or 2 for the centre.
        /// </summary>
        private Vector2 lastVector;
        private Vector2 currentVector;

        /// <summary>
        /// True while a trip is underway; Move ignores new destinations until UpdateVector clears
        /// this flag on arrival.
        /// </summary>
        public bool movingBool;
        bool goingRight;

        /// <summary>
        /// Index of the anchor equal to destinationVector, refreshed on each UpdateVector call; it
        /// keeps its last value when no anchor matches.
        /// </summary>
        public int menuPosRef;


        public void Move(int destination, Vector2 currentPosition)
        {
            UpdateDestinationPoints();        

            if(movingBool==false)
            {
                // A destination outside 0 to 4 leaves destinationVector at its previous target.
                switch (destination)
                {
                    case 0:
                        destinationVector = destinationPoint0;
                        break;

                    case 1:
                        destinationVector = destinationPoint1;
                        break;

                    case 2:
                        destinationVector = destinationPoint2;
                        break;

                    case 3:
                        destinationVector = destinationPoint3;
                        break;

                    case 4:
                        destinationVector = destinationPoint4;
                        break;
                }

                currentVector = currentPosition;
                lastVector = currentPosition;

                // The ring moves toward increasing X when the target's X is larger.
                if (currentVector.X < destinationVector.X)
                {
                    goingRight = true;
                }
                else
                {
                    goingRight = false;
                }

                // Starting on the target sets no direction and leaves movingBool false, so
                // UpdateVector does no stepping.
                if (currentVector != destinationVector)
                {
                    movingVector = destinationVector - currentVector;
                    // This is a unit vector, so the multipliers in UpdateVector are pixels per
                    // call.
                    movingVector.Normalize();
                    movingBool = true;
                }
            }
        }

        public Vector2 UpdateVector(GameTime gameTime)
        {        
            UpdateDestinationPoints();
            
            #region if to know what destination menu reference to use for confirming.
            if (destinationVector == destinationPoint0)
            {
                menuPosRef = 0;
            }
            else if (destinationVector == destinationPoint1)
            {
                menuPosRef = 1;
            }
            else if (destinationVector == destinationPoint2)
            {
                menuPosRef = 2;
            }
            else if (destinationVector == destinationPoint3)
            {
                menuPosRef = 3;
            }
            else if (destinationVector == destinationPoint4)
            {
                menuPosRef = 4;
            }
            #endregion

            if (movingBool == true)
            {
                Rings.mouseControl = false;
                MenuScreen.currentMainSlice = 0;
                
                // Heading for the centre shrinks both scales; leaving side point 1 or 2 uses a
                // bigger step per call (0.042 and 10 px) than leaving the other anchors (0.03 and
                // 9 px).
                if(destinationVector==destinationPoint0)
                {
                    if (lastVector == destinationPoint1 || lastVector == destinationPoint2)
                    {
                        Rings.scale -= 0.042f;
                        MainMenuOptions.scale -= 0.042f;
                        currentVector += movingVector * 10;
                    }
                    else
                    {
                        Rings.scale -= 0.03f;
                        MainMenuOptions.scale -= 0.03f;
                        currentVector += movingVector * 9;
                    }
                }
                else
                {
                    // Trips to any other anchor grow the options scale five times faster than the
                    // rings.
                    Rings.scale += 0.01f;
                    MainMenuOptions.scale += 0.05f;
                    currentVector += movingVector * 10;
                }
 
                // Arrival is tested on X only, with a strict comparison. From (0,300) to (400,300)
                // at 10 px per call, the 40th call lands on X 400, which is not greater, so the
                // 41st call moves to 410 and then snaps back to 400.
                if (currentVector.X > destinationVector.X && goingRight == true)
                {
                    currentVector = destinationVector;
                    if(currentVector==destinationPoint0)
                    {
                        // Reaching the centre starts the main menu fade-in and resets the options
                        // scale.
                        PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.fadeIn = true;
                        MainMenuOptions.scale=1.0f;
                    }
                    
                    movingBool = false;
                }
                else if (currentVector.X < destinationVector.X && goingRight == false)
                {
                    currentVector = destinationVector;
                    if (currentVector == destinationPoint0)
                    {
                        PuzzleGame1.Instance().mainScreen.screenMenu.mainMenu.fadeIn = true;
                        MainMenuOptions.scale = 1.0f;
                    }
                    movingBool = false;
                }

                // The clamps run after the snap and keep Rings.scale in 0.5 to 1.2 and
                // MainMenuOptions.scale in 1.0 to 3.2.
                if (Rings.scale > 1.2f)
                {
                    Rings.scale = 1.2f;
                }
                if(Rings.scale<0.5f)
                {
                    Rings.scale=0.5f;
                }
                if (MainMenuOptions.scale < 1.0f)
                {
                    MainMenuOptions.scale = 1.0f;
                }
                if (MainMenuOptions.scale > 3.2f)
                {
                    MainMenuOptions.scale = 3.2f;
                }
            }     

            return currentVector;
        }

        void UpdateDestinationPoints()
        {
            float width, height;
            width = PuzzleGame1.Instance().GraphicsDevice.Viewport.Width;
            height = PuzzleGame1.Instance().GraphicsDevice.Viewport.Height;

            destinationPoint0 = new Vector2(width/2, height/2);
            destinationPoint1 = new Vector2(0, height/2);
            destinationPoint2 = new Vector2(width, height/2);
            destinationPoint3 = new Vector2(0, height);
            destinationPoint4 = new Vector2(width, height);
        }
    }
}
