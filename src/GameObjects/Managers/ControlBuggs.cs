using Microsoft.Xna.Framework;

namespace PuzzleGame.GameObjects.Managers
{
    /// <summary>
    /// Controls who has control of the sub rects, by checking many game states. This creates a logic on each rect's allocation as, for example, the rect in the top right cannot have control if the player likes to play at the bottom of the screen (i.e. perform moves that significantly alter bottom two rects). Control allows for the creation of special effects for a particular rect (e.g. showing the sub nodes so that big 3 can be detonated, creating a node barrier so that the rect can grow).
    /// </summary>
    public class ControlBuggs
    {
        Scene scene;
        /// <summary>
        /// Is the top big rectangle in control.
        /// </summary>
        public static bool TopBigRectHasControl;
        /// <summary>
        /// Is the main rectangle in control.
        /// </summary>
        public static bool MainRectHasControl;
        /// <summary>
        /// Is the bottom left rectangle in control. Do nine or more nodes in the rectangle.
        /// </summary>
        public static bool BottomLeftRectHasControl;
        /// <summary>
        /// Is the bottom right rectangle in control. Do nine or more nodes in the rectangle.
        /// </summary>
        public static bool BottomRightRectHasControl;
        /// <summary>
        /// Number of nodes in the scene
        /// </summary>
        public int nodesInScene;        
        /// <summary>
        /// Nodes in scene that have stopped moving (i.e. have become a 'Building block').
        /// </summary>
        public int settledNodes;

        /// <summary>
        /// Control conditions are handled her.
        /// </summary>
        /// <param name="_scene"></param>
        public ControlBuggs(Scene _scene)
        {
            this.scene = _scene;
        }

        /// <summary>
        /// Checks all the control conditions
        /// </summary>
        /// <param name="gameTime"></param>
        public virtual void Update(GameTime gameTime)
        {
            CheckNodes();
            CheckBottomRects();
            OtherConditions();
        }

        public void CheckBottomRects()
        { 
            // A threshold of 9 sub nodes gives control.
            if (scene.bottomLeft.SubNodes.Count >= 9) //Nodes in bottom left
            {
                BottomLeftRectHasControl = true;   
            }
            else
            {
                BottomLeftRectHasControl = false;
            }
            if (scene.bottomRight.SubNodes.Count >= 9)
            {
                BottomRightRectHasControl = true;
            }
            else
            {
                BottomRightRectHasControl = false;
            }
        }

        /// <summary>
        /// Any falling node clears top and main control. Settled nodes are only counted when the
        /// scene holds exactly 34 or 36 nodes. 36 settled grants top and main, and 34 grants main
        /// only. The count is reset on every call.
        /// </summary>
        public void CheckNodes()
        {
            nodesInScene = scene.nodesList.Count;

            foreach(Node node in scene.nodesList)
            {
                if (node.isFalling)
                {
                    TopBigRectHasControl = false;
                    MainRectHasControl = false;
                }
            }

            // These flags are static, so their values carry over between frames and are shared by
            // every instance.
            if( !TopBigRectHasControl || !MainRectHasControl)
            {
                if(nodesInScene == 34)
                {
                    foreach (Node node in scene.nodesList)
                    {
                        if (node.isSettled)
                        {
                            settledNodes++;
                        }
                    }
                }
                if (nodesInScene == 36)
                {
                    foreach (Node node in scene.nodesList)
                    {
                        if (node.isSettled)
                        {
                            settledNodes++;
                        }
                    }
                }
            }
            if(settledNodes == 36)
            {
                TopBigRectHasControl = true;
                MainRectHasControl = true;
            }
            if (settledNodes == 34)
            {
                MainRectHasControl = true;
            }

            settledNodes = 0;
        }

        public void OtherConditions()
        {
            if (scene.keyControls.mainDown == true)
            {
                if (nodesInScene >= 18)
                {
                    MainRectHasControl = true;
                }
                else
                {
                    MainRectHasControl = false;
                }
            }

            // With no main direction held, main control needs 24 or more nodes. Holding down
            // lowers that to 18. Holding left or right only grants control at 24 and never takes
            // it away.
            if(scene.keyControls.mainDown == false && scene.keyControls.mainUp == false && scene.keyControls.mainRight == false && scene.keyControls.mainLeft == false)
            {
                if (nodesInScene >= 24)
                {
                    MainRectHasControl = true;
                }
                else
                {
                    MainRectHasControl = false;
                }
            }

            if (scene.keyControls.mainDown == false && scene.keyControls.mainUp == false)
            {
                if (scene.keyControls.mainLeft == true || scene.keyControls.mainRight == true)
                {
                    if (nodesInScene >= 24)
                    {
                        MainRectHasControl = true;
                    }
                }
            }

            foreach (Node node in scene.nodesList)
            {
                if (node.runRemove)
                {
                    TopBigRectHasControl = false;
                    MainRectHasControl = false;
                    BottomLeftRectHasControl = false;
                    BottomRightRectHasControl = false;
                }
            }
        }
    }
}
