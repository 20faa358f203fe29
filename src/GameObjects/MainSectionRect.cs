/*
 * A 145-pixel square selector, centred on a position over the puzzle grid, that turns the four
 * settled nodes it encloses a quarter turn and marks empty grid cells beneath it. Each Update sets
 * colours from isSelected, refreshes the enclosed-node list, handles rotation input along with its
 * cooldown and error flash, updates the empty-cell markers, and then rebuilds the border. A
 * rotation only records a target position and sets a movement flag on each node; nothing here
 * moves a node. Draw, DrawShader and DrawError are separate passes for the border sprite, the
 * selection outline and the error overlay.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using PuzzleGame.GameObjects.Managers;

namespace PuzzleGame.GameObjects
{
    public class MainSectionRect
    {
        /// <summary>
        /// Thickness in pixels of each outline strip drawn by DrawShader; it is also the width of
        /// sourceRectangle.
        /// </summary>
        int pixelWidth = 2;
        public Color rectCol = Color.LightSteelBlue;

        KeyboardState oldState;
        KeyboardState newState;

        /// <summary>
        /// One marker per grid cell collected by LoadSubRects, placed on that cell.
        /// CheckNodesInRectangle sets each marker's draw flag, and DrawError draws the flagged
        /// ones.
        /// </summary>
        public List<BoolTexture> errorNodes = new List<BoolTexture>();
        public Texture2D borderTexture;
        Texture2D borderTextureError;

        public Vector2 position;

        public Color borderTextureColour;

        /// <summary>
        /// Size of the selector square. Integer division makes origin (72, 72), so border spans 145
        /// pixels starting 72 to the left of and above position.
        /// </summary>
        public int borderWidth = 145;
        public int borderHeight = 145;

        public Vector2 origin;
        public Vector2 borderImageOrigin;
        public float scale;
        public float rot;

        public Rectangle sourceRectangle;
        public Rectangle borderSourceRectangle;

        Texture2D pixel;
        Texture2D errorNodeTxt;
        public Rectangle border;

        /// <summary>
        /// Rotate sets the counter to 5 and counts it down each update, clearing showError at zero.
        /// CheckNodesInRectangle also clears showError whenever the rectangle is not selected.
        /// </summary>
        bool showError = false;
        int showErrorCounter = 0;

        public Scene scene;

        public List<NodeRectangle> SubRectangles = new List<NodeRectangle>();

        /// <summary>
        /// Nodes currently counted as inside the border, maintained by DetectSubNodes; a rotation
        /// needs exactly four.
        /// </summary>
        public List<Node> SubNodes = new List<Node>();

        /// <summary>
        /// Extra rotation triggers that Rotate reads alongside the arrow keys and mouse buttons;
        /// nothing in this class resets them.
        /// </summary>
        public bool rotRight;
        public bool rotLeft;

        public bool isSelected;
        public Vector2 returnPos;
        public bool moved;
        public bool hasMoved;
        public bool isRotating;
        /// <summary>
        /// Cooldown lock: starting a rotation clears rotateOkay and zeroes rotateCounter, which
        /// Rotate then increments each update until it reaches Scene.nodeRotateReset.
        /// </summary>
        public bool rotateOkay = true;
        public int rotateCounter = 120;
        #region initiate
        /// <summary>
        /// Loads textures from scene.content and builds the initial border. Grid cells are not
        /// collected here, so LoadSubRects has to be called once the scene's NodeRectList is
        /// filled.
        /// </summary>
        public MainSectionRect(Vector2 position, Scene scene)
        {
            oldState = Keyboard.GetState();
            borderTextureError = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Rectangles/MainRect/mainErrorTexture");
            errorNodeTxt = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Rectangles/error2");
            LoadContent();
            this.scene = scene;
            this.position = position;

            borderTextureColour = Color.White;
            
            scale = 1f;

            rot = 0;

            sourceRectangle = new Rectangle(0, 0, pixelWidth, borderHeight);


            borderTexture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Rectangles/MainRect/MainRectBorderB");

            borderSourceRectangle = new Rectangle(0, 0, borderTexture.Width, borderTexture.Height);

            origin = new Vector2(borderWidth / 2, borderHeight / 2);

            borderImageOrigin = new Vector2(borderTexture.Width / 2, borderTexture.Height / 2);

            newState = Keyboard.GetState();

            // Example: position (300, 300) gives Rectangle(228, 228, 145, 145).
            border = new Rectangle((int)(position.X - origin.X), (int)(position.Y - origin.Y), borderWidth, borderHeight);

            returnPos = position;
        }

        /// <summary>
        /// A 1x1 white texture, so the outline strips in DrawShader can take any colour through the
        /// tint argument.
        /// </summary>
        public void LoadContent()
        {
            pixel = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            pixel.SetData(new[] { Color.White });
        }

        /// <summary>
        /// Collects grid cells whose gridPoint is 2 to 5 on both axes, at most a 4 by 4 block of
        /// 16, and creates a hidden error marker at each cell's position. CheckNodesInRectangle
        /// later matches markers to cells by exact position equality, so those cell positions have
        /// to stay as they were here.
        /// </summary>
        public void LoadSubRects()
        {
            foreach (NodeRectangle rect in scene.NodeRectList)
            {
                if (rect.gridPoint.X > 1 && rect.gridPoint.X < 6 && rect.gridPoint.Y > 1 && rect.gridPoint.Y < 6)
                {
                    SubRectangles.Add(rect);
                    BoolTexture temp = new BoolTexture(errorNodeTxt, false);
                    temp.pos = rect.position;
                    errorNodes.Add(temp);
                }
            }
        }
        #endregion
        public virtual void Update(GameTime gameTime)
        {
            KeyboardState currentState = Keyboard.GetState();

            ManageSelectionAnimations();

            DetectSubNodes();
            Rotate();
            CheckNodesInRectangle();
            
            // Rebuilt last, so the steps above use the previous frame's border whenever position
            // has changed since then.
            border = new Rectangle((int)(position.X - origin.X), (int)(position.Y - origin.Y), borderWidth, borderHeight);

            oldState = currentState;

        }

        /// <summary>
        /// Centred through borderImageOrigin and tinted by borderTextureColour, which is the goal
        /// colour while selected.
        /// </summary>
        public virtual void Draw(SpriteBatch classSprite)
        {
            classSprite.Draw(borderTexture, position, borderSourceRectangle, borderTextureColour, rot, borderImageOrigin, scale, SpriteEffects.None, 1f);
        }

        public virtual void DrawShader(SpriteBatch classSprite)
        {

            #region DrawBorder

            // Four strips cut from the 1x1 pixel texture using source rectangles built from
            // border. The side strips are turned by plus or minus 1.57 radians, about a quarter
            // turn, and nudged by a pixel or two.
            if (isSelected)
            {
                //Draw Main Line
                classSprite.Draw(pixel, position, sourceRectangle, Color.Black, rot, origin, scale, SpriteEffects.None, 1f);

                //Left Side
                classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Top, pixelWidth, border.Height), rectCol, rot, origin, scale, SpriteEffects.None, 1);

                //Right Side
                classSprite.Draw(pixel, position + new Vector2(1, 1), new Rectangle(border.Right, border.Top, pixelWidth, border.Height), rectCol, -1.57f, origin, scale, SpriteEffects.None, 1);

                //Top Side
                classSprite.Draw(pixel, position + new Vector2(2, -1), new Rectangle(border.Left, border.Top, border.Width, pixelWidth), rectCol, 1.57f, origin, scale, SpriteEffects.None, 1);

                //Bottom Side
                classSprite.Draw(pixel, position + new Vector2(0, -1), new Rectangle(border.Left, border.Bottom, border.Width, pixelWidth), rectCol, rot, origin, scale, SpriteEffects.None, 1);
            }
            #endregion
        }

        public virtual void DrawError(SpriteBatch classSprite)
        {
            #region DrawError
            // Overlays the error border and every marker whose draw flag CheckNodesInRectangle has
            // turned on.
            if (showError)
            {
                classSprite.Draw(borderTextureError, position, borderSourceRectangle, Color.White, rot, borderImageOrigin, scale, SpriteEffects.None, 1f);
                //inner error rects
                foreach (BoolTexture b in errorNodes)
                {
                    if (b.draw)
                    {
                        classSprite.Draw(b.texture, b.pos, b.sourceRect, b.colour, 0f, b.origin, 1f, SpriteEffects.None, 1f);
                    }
                }
            }
            #endregion
        }

        public void Remove()
        {
        }
        #region AssignNodes
        /// <summary>
        /// The first pass drops at most one node that has left the border and then returns,
        /// skipping the add pass for that update, so two nodes leaving take two updates to clear.
        /// The second pass adds settled nodes whose truncated position lies inside border, skipping
        /// nodes already held.
        /// </summary>
        public void DetectSubNodes()
        {
            foreach (Node node in scene.nodesList)
            {
                if (SubNodes.Contains(node))
                {
                    if (!border.Contains(new Point((int)node.position.X, (int)node.position.Y)))
                    {
                        SubNodes.Remove(node);
                        return;
                    }
                }
            }
            foreach (Node node in scene.nodesList)
            {
                // The cap of five lets the count exceed four. In that case Rotate refuses to
                // rotate and, if the rectangle has control, shows no error either.
                if (border.Contains(new Point((int)node.position.X, (int)node.position.Y)) && SubNodes.Count < 5 && !SubNodes.Contains(node) && node.isSettled)
                    SubNodes.Add(node);
            }
        }
        #endregion
        #region animation
        /// <summary>
        /// Selected means a white outline and a border sprite in the goal colour; otherwise a slate
        /// outline and an untinted sprite.
        /// </summary>
        public void ManageSelectionAnimations()
        {
            if (isSelected)
            {
                rectCol = Color.White;
                this.borderTextureColour = scene.pointManager.goalColour;
            }
            else
            {
                rectCol = Color.LightSlateGray;
                this.borderTextureColour = Color.White;
            }
        }
        #endregion
        #region Rotate
        /// <summary>
        /// Compares each enclosed node with its diagonal partner in the enclosed 2 by 2 block to
        /// give it a target a quarter turn clockwise; pairs sharing a row or column match no case.
        /// With grid points (2,2), (3,2), (2,3) and (3,3), (2,2) gets X+70, (3,2) gets Y+70, (3,3)
        /// gets X-70 and (2,3) gets Y-70.
        /// </summary>
        public void RotateClockwise()
        {
            #region loop nodes

            foreach (Node node1 in scene.nodesList)
            {
                foreach (Node node2 in scene.nodesList)
                {
                    // Positions are truncated to a Point before the test, and a node is only
                    // paired with another node inside the border.
                    if (border.Contains(new Point((int)node1.position.X, (int)node1.position.Y)) && border.Contains(new Point((int)node2.position.X, (int)node2.position.Y)))
                    {
                        if (node1.gridPoint.X < node2.gridPoint.X && node1.gridPoint.Y < node2.gridPoint.Y)
                        {
                            // Clearing recordPosBool keeps the first target when the loops visit
                            // this node again with other partners.
                            if (node1.recordPosBool)
                            {
                                node1.goToPos = new Vector2(node1.position.X + 70, node1.position.Y + 0);
                                node1.recordPosBool = false;
                            }
                            // The flag is set only if the node has not yet passed its target.
                            // These comparisons include equality, whereas those in
                            // RotateAntiClockwise are strict.
                            if (node1.position.X <= node1.goToPos.X)
                            {
                                node1.isMovingRight = true;
                            }
                        }
                        if (node1.gridPoint.X > node2.gridPoint.X && node1.gridPoint.Y < node2.gridPoint.Y)
                        {
                            if (node1.recordPosBool)
                            {
                                node1.goToPos = new Vector2(node1.position.X + 0, node1.position.Y + 70);
                                node1.recordPosBool = false;
                            }
                            if (node1.position.Y <= node1.goToPos.Y)
                            {
                                node1.isDropping = true;
                            }

                        }
                        if (node1.gridPoint.X < node2.gridPoint.X && node1.gridPoint.Y > node2.gridPoint.Y)
                        {
                            if (node1.recordPosBool)
                            {
                                node1.goToPos = new Vector2(node1.position.X - 0, node1.position.Y - 70);
                                node1.recordPosBool = false;
                            }
                            if (node1.position.Y >= node1.goToPos.Y)
                            {
                                node1.isMovingUp = true;
                            }

                        }
                        if (node1.gridPoint.X > node2.gridPoint.X && node1.gridPoint.Y > node2.gridPoint.Y)
                        {
                            if (node1.recordPosBool)
                            {
                                node1.goToPos = new Vector2(node1.position.X - 70, node1.position.Y - 0);
                                node1.recordPosBool = false;
                            }
                            if (node1.position.X >= node1.goToPos.X)
                            {
                                node1.isMovingLeft = true;
                            }
                        }
                    }
                }
            }
            #endregion
                
        }
        
        /// <summary>
        /// The same pairing as RotateClockwise with each case sent the other way. With grid points
        /// (2,2), (3,2), (2,3) and (3,3), (2,2) gets Y+70, (3,2) gets X-70, (3,3) gets Y-70 and
        /// (2,3) gets X+70.
        /// </summary>
        public void RotateAntiClockwise()
        {
            #region loop nodes
            foreach (Node node1 in scene.nodesList)
            {
                foreach (Node node2 in scene.nodesList)
                {
                    if (border.Contains(new Point((int)node1.position.X, (int)node1.position.Y)) && border.Contains(new Point((int)node2.position.X, (int)node2.position.Y)))
                    {
                        if (node1.gridPoint.X < node2.gridPoint.X && node1.gridPoint.Y < node2.gridPoint.Y)
                        {
                            if (node1.recordPosBool)
                            {
                                node1.goToPos = new Vector2(node1.position.X + 0, node1.position.Y + 70);
                                node1.recordPosBool = false;
                            }
                            if (node1.position.Y < node1.goToPos.Y)
                            {
                                node1.isDropping = true;
                            }

                        }
                        if (node1.gridPoint.X > node2.gridPoint.X && node1.gridPoint.Y < node2.gridPoint.Y)
                        {
                            if (node1.recordPosBool)
                            {
                                node1.goToPos = new Vector2(node1.position.X - 70, node1.position.Y - 0);
                                node1.recordPosBool = false;
                            }
                            if (node1.position.X > node1.goToPos.X)
                            {
                                node1.isMovingLeft = true;
                            }
                        }
                        if (node1.gridPoint.X < node2.gridPoint.X && node1.gridPoint.Y > node2.gridPoint.Y)
                        {
                            if (node1.recordPosBool)
                            {
                                node1.goToPos = new Vector2(node1.position.X + 70, node1.position.Y + 0);
                                node1.recordPosBool = false;
                            }
                            if (node1.position.X < node1.goToPos.X)
                            {
                                node1.isMovingRight = true;
                            }

                        }
                        if (node1.gridPoint.X > node2.gridPoint.X && node1.gridPoint.Y > node2.gridPoint.Y)
                        {
                            if (node1.recordPosBool)
                            {
                                node1.goToPos = new Vector2(node1.position.X - 0, node1.position.Y - 70);
                                node1.recordPosBool = false;
                            }
                            if (node1.position.Y > node1.goToPos.Y)
                            {
                                node1.isMovingUp = true;
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Input is read only while selected and while scene.isOperating is false; the cooldown and
        /// error timers below run on every call.
        /// </summary>
        public void Rotate()
        {
            #region rotate rectangle

            if (isSelected && !scene.isOperating)
            {
                
                KeyboardState currentState = Keyboard.GetState();
                
                // Left arrow, left mouse button or rotLeft each mean anticlockwise. These are held
                // states, so holding one starts another rotation as soon as the cooldown ends.
                if (currentState.IsKeyDown(Keys.Left) || PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed || rotLeft)
                {
                    // Needs the cooldown finished, ControlBuggs.MainRectHasControl set, exactly
                    // four sub-nodes and scene._destroyNodes.scaled at zero. Each rotation spends
                    // one of pointManager's movesLeft and adds one to totalMovesPerGame.
                    if (rotateOkay && ControlBuggs.MainRectHasControl && SubNodes.Count == 4 && scene._destroyNodes.scaled == 0)
                    {
                        scene.pointManager.hasAttackedThisRound = false;
                        scene.pointManager.movesLeft--;
                        scene.pointManager.totalMovesPerGame++;

                        RotateAntiClockwise();
                        rotateOkay = false;
                        moved = false;
                        hasMoved = true;
                        rotateCounter = 0;
                        isRotating = true;
                    }
                    else if (rotateOkay && !ControlBuggs.MainRectHasControl || SubNodes.Count < 4)
                    {
                        // The guarding condition groups as (rotateOkay and no control) or fewer
                        // than four sub-nodes, because && binds tighter than ||. Too few nodes
                        // therefore flashes the error even during the cooldown.
                        showError = true;
                        showErrorCounter = 5;
                    }
                }
                // Checked after the left branch, which has already cleared rotateOkay if it
                // rotated, so at most one rotation starts per update.
                if (Keyboard.GetState().IsKeyDown(Keys.Right) || PuzzleGame1.Instance().currMouseState.RightButton == ButtonState.Pressed || rotRight)
                {
                    if (rotateOkay && ControlBuggs.MainRectHasControl && SubNodes.Count == 4 && scene._destroyNodes.scaled == 0)
                    {
                        scene.pointManager.hasAttackedThisRound = false;
                        scene.pointManager.movesLeft--;
                        scene.pointManager.totalMovesPerGame++;

                        RotateClockwise();
                        rotateOkay = false;
                        moved = false;
                        hasMoved = true;
                        rotateCounter = 0;
                        isRotating = true;
                    }
                    else if (rotateOkay && !ControlBuggs.MainRectHasControl || SubNodes.Count < 4)
                    {
                        showError = true;
                        showErrorCounter = 5;
                    }

                }
            }
            if(!rotateOkay)
            {
                rotateCounter ++;
                // Unlocking also waits until scene.isOperating is false, and the counter keeps
                // rising past nodeRotateReset until then.
                if (rotateCounter >= Scene.nodeRotateReset && !scene.isOperating)
                {
                    rotateCounter = 0;
                    rotateOkay = true;
                    isRotating = false;
                }
            }
            // Starting from 5, the count reaches zero on the fourth update after the last trigger,
            // so the overlay shows for that update and three more.
            if (showError)
            {
                showErrorCounter--;
                if (showErrorCounter <= 0)
                    showError = false;
            }
            #endregion
        }

        /// <summary>
        /// For each marker, finds the grid cell at the same position and sets draw to true only
        /// when that cell lies wholly inside border and is not full. A full cell, or one outside
        /// border, hides the marker.
        /// </summary>
        private void CheckNodesInRectangle()
        {

            if (isSelected)
            {
                #region check nodes
                foreach (BoolTexture t in errorNodes)
                {
                    foreach (NodeRectangle r in scene.NodeRectList)
                    {
                        // The Rectangle overload of Contains requires the whole cell to be inside,
                        // so a cell only partly under the selector counts as outside.
                        if (border.Contains(r.border))
                        {
                            if (r.position == t.pos)
                            {
                                if (!r.isFull)
                                {
                                    t.draw = true;
                                }
                                else
                                {
                                    t.draw = false;
                                }
                            }
                        }
                        else if (r.position == t.pos)
                            t.draw = false;
                    }
                }
                #endregion
            }
            else
            {
                // Deselecting cancels any error flash at once.
                showError = false;
            }
        }
    }
}
