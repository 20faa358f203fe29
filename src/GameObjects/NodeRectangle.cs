/*
 * Represents one 70-pixel grid cell: it places a 50×50 hit box at topRightOffset + gridPoint × 70,
 * tracks the piece it holds and decides, from the cell under it, whether that piece should fall.
 * Update maps the colour name, runs UpdateMethod, refreshes the floor and top flags and drops
 * thisNode once the piece's centre leaves the box. UpdateMethod also stamps this gridPoint onto
 * every overlapping piece, which is how pieces get the grid coordinates that BigSelectionRect uses
 * for rotations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame;

namespace PuzzleGame.GameObjects
{
    public class NodeRectangle
    {
        Scene scene;
        public Vector2 position;
        Vector2 origin;
        public Rectangle border;
        public Vector2 downRectPos;
        public Rectangle downRect;
        public bool isBottomNode;
        public bool isBelowFull;
        public bool wasFull;
        public bool isTop;


        public Point gridPoint { get; set; }
        public bool containsNode { get; set; }
        public bool isFull { get; set; }

        /// <summary>
        /// The cell the down probe last hit, in NodeRectList order.
        /// </summary>
        public NodeRectangle nodeBelow;

        /// <summary>
        /// Piece held by the cell; cleared when that piece's centre leaves border.
        /// </summary>
        public Node thisNode { get; set; }

        public string groupColour;
        public Color actualColour;
        Texture2D pixel;


        public int borderWidth = 50;
        int downRectWidth = 40;
        int downRectHeight = 60;
        int pixelWidth = 2;



        public NodeRectangle(Point gridPoint, Scene scene)
        {
            this.scene = scene;
            this.gridPoint = gridPoint;

            origin = new Vector2((float)borderWidth / 2, borderWidth / 2);
            // Example: with topRightOffset (100, 50) and gridPoint (2, 3), position is (240, 260)
            // and border is (215, 235, 50, 50).
            position = new Vector2(this.scene.topRightOffset.X + (gridPoint.X * 70), this.scene.topRightOffset.Y + (gridPoint.Y * 70));

            border = new Rectangle((int)(position.X - origin.X), (int)(position.Y - origin.Y), borderWidth, borderWidth);
            
            // Row 6 is the floor and row 1 the top; Update sets these flags again every frame.
            if (this.gridPoint.Y == 6 )
            {
                isBottomNode = true;
                isBelowFull = true;
            }

            if (this.gridPoint.Y == 1)
            {
                isTop = true;
            }

            downRectPos = new Vector2(position.X, position.Y);
            // A 40×60 probe from the cell centre downwards. With position (240, 260), it spans y
            // 260 to 320 and so reaches the cell below, whose box starts at 305.
            downRect = new Rectangle((int)(downRectPos.X - origin.X), (int)(downRectPos.Y), downRectWidth, downRectHeight);
           
            pixel = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            pixel.SetData(new[] { Color.White });

            
          
           
        }


        public virtual void Update(GameTime gameTime)
        {
            AssignColour(gameTime);
            UpdateMethod();

            if (gridPoint.Y == 6)
            {
                isBottomNode = true;
                isBelowFull = true;
            }

            if (gridPoint.Y == 1)
            {
                isTop = true;
            }



            // A piece that has moved out of the box no longer belongs to this cell. thisNode is
            // cleared, and isFull follows in the next Update's UpdateMethod.
            foreach (Node node in scene.nodesList)
            {
                if (node == thisNode)
                {
                    if (!border.Contains(new Point((int)node.position.X, (int)node.position.Y)))
                    {
                        thisNode = null;
                        break;
                    }
                }
                            
            }


        }

        public void UpdateMethod()
        {
          

            // While this cell is empty, any block listing it forgets the piece sitting exactly on
            // its centre; only the first match per block is removed.
            foreach (BigSelectionRect brect in scene.bigRectList)
            {
                if (brect.SubRectangles.Contains(this) && thisNode == null)
                {
                    foreach (Node node in brect.SubNodes)
                    {
                        if (node.position == position)
                        {
                            brect.SubNodes.Remove(node);
                            break;
                        }
                    }
                
                    
                }
               
            }

          
            if (thisNode == null)
            {

                isFull = false;
            }

           

         

            foreach (NodeRectangle node in scene.NodeRectList)
            {
                if (downRect.Intersects(node.border))
                {
                    nodeBelow = node;
                    
                }
                // While the scene is operating, nodeBelow is still found, but isBelowFull is left
                // as it was.
                if (!scene.isOperating)
                {
                    if (downRect.Intersects(node.border))
                    {
                        if (node.isFull)
                        {
                            isBelowFull = true;
                        }

                        if (!node.isFull)
                        {
                            isBelowFull = false;
                        }
                    }
                }
            }
            // On the floor row the probe may only hit this cell itself, and floor pieces never
            // fall, so the floor row is left out.
            if (!nodeBelow.isFull && !isBottomNode)
            {
                // Only while the scene is idle, a cell over an empty one is marked empty, and
                // every piece sitting exactly on its centre starts falling.
                if (!scene.isOperating)
                {
                    isFull = false;
                    foreach (Node node in scene.nodesList)
                    {
                        if (node.position == position)
                            node.isFalling = true;
                    }
                }

                   
            }
                
            

            
           
            // Every piece overlapping the box takes this cell's gridPoint, so a moved piece is
            // re-indexed by the cell it now overlaps.
            foreach (Node node in scene.nodesList)
            {
                if (node.border.Intersects(border))
                {
                    node.gridPoint = this.gridPoint;
                }
            }


        }

        /// <summary>
        /// Unknown colour names leave actualColour unchanged.
        /// </summary>
        public void AssignColour(GameTime gameTime)
        {
            if (groupColour == "Red")
                actualColour = Color.Red;
                else if (groupColour == "Green")
                    actualColour = Color.Green;
                else if (groupColour == "Yellow")
                    actualColour = Color.Yellow;
                else if (groupColour == "Blue")
                    actualColour = Color.Blue;
        }
        public virtual void Draw(SpriteBatch classSprite)
        {
            // Outline in AliceBlue, drawn only in debug mode.
            if (PuzzleGame1.debugBool)
            {
                classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Top, pixelWidth, border.Height), Color.AliceBlue, 0, origin, 1f, SpriteEffects.None, 1f);
                classSprite.Draw(pixel, position, new Rectangle(border.Right, border.Top, pixelWidth, border.Height), Color.AliceBlue, -1.57f, origin, 1f, SpriteEffects.None, 1f);
                classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Top, border.Width, pixelWidth), Color.AliceBlue, 1.57f, origin, 1f, SpriteEffects.None, 1f);
                classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Bottom, border.Width, pixelWidth), Color.AliceBlue, 0f, origin, 1f, SpriteEffects.None, 1f);
            }
        }
    }
}
