/*
 * Drives one selectable 3×3 block of the puzzle grid: it finds the grid cells inside its border,
 * tracks the pieces those cells hold and, while selected, turns the eight outer pieces one cell
 * around the ring on input. Update runs its steps in a fixed order each frame: outline colour,
 * cell and piece detection, texture swap, control check, empty-cell markers, then rotation input
 * and cooldowns. A rotation only sets each piece's target point and movement flag; the piece moves
 * itself. Draw, DrawShader and DrawError are separate passes. DrawError shows a mask and
 * empty-cell markers briefly after a rotation is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame.GameObjects.Managers;
using PuzzleGame.GameManagment;
namespace PuzzleGame.GameObjects
{
    public class BigSelectionRect
    {
        KeyboardState oldState;

        public Scene scene;
        /// <summary>
        /// Grid coordinates of the block's corner. A cell's place in the block is its gridPoint
        /// minus offSet, from 1 to 3 on each axis.
        /// </summary>
        public Point offSet;
        /// <summary>
        /// Set each Update by CheckSelect from the control flag that matches place; a rotation
        /// needs it.
        /// </summary>
        bool canMove;
        
        
        public Texture2D borderTexture;
        public Texture2D borderNotSelectedTexture;
        public Texture2D borderSelectedTexture;
        

        //error stuff
        public List<BoolTexture> errorNodes = new List<BoolTexture>();
        Texture2D borderTextureError;
        bool showError;
        /// <summary>
        /// Updates left before showError clears; it is set to 5 when a rotation is refused.
        /// </summary>
        int showErrorCounter;
        Texture2D errorNodeTxt;

        //DRAWING
        public Vector2 position;
        public Color color;
        public Vector2 origin;
        public Vector2 imageOrigin;
        public float scale;
        public float rot;
        public float imageRot;
        public Rectangle sourceRectangle;
        public Rectangle imageSourceRectangle;
        public Rectangle border;


        Texture2D pixel;
        int pixelWidth = 1;

        Color rectCol;
        /// <summary>
        /// Size of the block outline in pixels. origin is half of it, so border is centred on
        /// position.
        /// </summary>
        public int borderWidth = 202;
        public int borderHeight = 202;

        /// <summary>
        /// Cooldown gate: a rotation clears it, and it opens again once rotateCounter reaches
        /// Scene.nodeRotateReset.
        /// </summary>
        public bool rotateOkay = true;
        /// <summary>
        /// Read by Rotate alongside the keys and mouse buttons, so either flag asks for a turn for
        /// as long as it stays set.
        /// </summary>
        public bool rotRight;
        public bool rotLeft;

        //Logic
        public bool isSelected;
        /// <summary>
        /// Cells lying wholly inside border. DetectSubNodes adds each one once, and this class
        /// never removes them.
        /// </summary>
        public List<NodeRectangle> SubRectangles = new List<NodeRectangle>();
        /// <summary>
        /// Pieces held by those cells. NodeRectangle.UpdateMethod also removes entries when its
        /// cell is empty.
        /// </summary>
        public List<Node> SubNodes = new List<Node>();
        /// <summary>
        /// Corner name. TL, TR and BL get their own border turn, and any other value is turned as
        /// BR.
        /// </summary>
        public string place;




        /// <summary>
        /// An accepted turn sets moved to false and hasMoved to true.
        /// </summary>
        public bool moved;
        public bool hasMoved;
        public int rotateCounter;
        /// <summary>
        /// True from an accepted turn until the cooldown ends.
        /// </summary>
        public bool isRotating;


        //CONSTUCTOR

        public BigSelectionRect(Vector2 position, Scene scene, string place, Point offSet)
        {
            // scene must be set before LoadContent, which loads through scene.content.
            this.scene = scene;
            this.place = place;
            this.offSet = offSet;
            
            oldState = Keyboard.GetState();
            LoadContent();
            this.scene = scene;
            this.position = position;
            this.color = Color.White;
            this.scale = 1.0f;
            this.rot = 0f;
            sourceRectangle = new Rectangle(0, 0, pixelWidth, borderHeight);
            origin = new Vector2(borderWidth / 2, borderHeight / 2);
            imageSourceRectangle = new Rectangle(0, 0, borderTexture.Width, borderTexture.Height);
            imageOrigin = new Vector2(borderTexture.Width / 2, borderTexture.Height / 2);
            // One border texture serves all four corners, turned about its centre: TL by 0, TR by
            // about +π/2, BL by about -π/2 and any other place by about π.
            if (this.place == "TL")
            {
                imageRot = 0;
            }
            else if(this.place == "TR")
            {
                imageRot = 1.5666f;
            }
            else if(this.place == "BL")
            {
                imageRot = -1.5666f;
            }
            else
            {
                imageRot = 3.14f;
            }

            // Hit box centred on position: with position (300, 300) and origin (101, 101), it is
            // (199, 199, 202, 202).
            border = new Rectangle((int)(position.X - origin.X), (int)(position.Y - origin.Y), borderWidth, borderHeight);
        }


        //METHODS
        public void LoadContent()
        {
            borderNotSelectedTexture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Rectangles/BigRect/Borders/BigRectBorderA");
            borderSelectedTexture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Rectangles/BigRect/Borders/BigRectBorderSelectedA");
            // Starts as the unselected border; Update swaps it each frame according to isSelected.
            borderTexture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Rectangles/BigRect/Borders/BigRectBorderA");
            borderTextureError = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Rectangles/BigRect/errorMask");

            errorNodeTxt = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Rectangles/error2");

            // A 1×1 white texture, tinted by the draw colour for the outline.
            pixel = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            pixel.SetData(new[] { Color.White });
        }


        public virtual void Update(GameTime gameTime)
        {
            KeyboardState newState = Keyboard.GetState();
            ManageSelectionAnimations();

            // Cells and pieces are refreshed before CheckNodesInRectangle, so a newly found cell
            // already has its marker.
            DetectSubNodes();

            if (isSelected)
            {
                borderTexture = borderSelectedTexture;
            }
            else
            {
                borderTexture = borderNotSelectedTexture;
            }

            // CheckSelect runs before Rotate, so canMove reflects this frame's control flags.
            CheckSelect();

            CheckNodesInRectangle();

            rectCol = scene.pointManager.goalColour;
          
           
            Rotate();


           
            oldState = newState;
        }

        public virtual void Draw(SpriteBatch classSprite)
        {
            // Drawn at layer depth 1 with the corner's imageRot; imageSourceRectangle covers the
            // whole texture.
            classSprite.Draw(borderTexture, position, imageSourceRectangle, color, imageRot, imageOrigin, scale, SpriteEffects.None, 1f );
        }

        public virtual void DrawShader(SpriteBatch classSprite)
        {
            // Four edges in rectCol from the white pixel, their source rectangles sized from
            // border; the two middle edges are turned by ±1.57 rad.
            classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Top, pixelWidth, border.Height), rectCol, rot, origin, scale, SpriteEffects.None, 1f);
            classSprite.Draw(pixel, position, new Rectangle(border.Right, border.Top, pixelWidth, border.Height), rectCol, -1.57f, origin, scale, SpriteEffects.None, 1f);
            classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Top, border.Width, pixelWidth), rectCol, 1.57f, origin, scale, SpriteEffects.None, 1f);
            classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Bottom, border.Width, pixelWidth), rectCol, rot, origin, scale, SpriteEffects.None, 1f);
        }

        public virtual void DrawError(SpriteBatch classSprite)
        {
            // Shown only for the few updates after a refused rotation. Each cell marker is drawn
            // only while its draw flag is on; CheckNodesInRectangle sets that flag for empty
            // cells.
            if (showError)
            {
                 classSprite.Draw(borderTextureError, position, imageSourceRectangle, color, imageRot, imageOrigin, scale, SpriteEffects.None, 1f);
                foreach (BoolTexture colourError in errorNodes)
                {
                    if (colourError.draw)
                    {
                        classSprite.Draw(colourError.texture, colourError.pos, colourError.sourceRect, colourError.colour, 0, colourError.origin, 1f, SpriteEffects.None, 1f);
                    }
                }
            }
        }

        public void DetectSubNodes()
        {
            foreach (NodeRectangle rect in scene.NodeRectList)
            {

                // Rectangle.Contains(Rectangle) needs the cell's whole border inside, so cells
                // straddling the edge are left out.
                if (border.Contains(rect.border))
                {
                    if (!SubRectangles.Contains(rect))
                    {
                        SubRectangles.Add(rect);
                        // Each new cell gets one error marker at its centre, hidden until the cell
                        // is found empty.
                        BoolTexture tempTexture = new BoolTexture(errorNodeTxt, false);
                        tempTexture.pos = rect.position;
                        errorNodes.Add(tempTexture);
                    }
                }
            }

            foreach (NodeRectangle rect in SubRectangles)
            {
                // Empty cells add nothing, and a piece already listed is not added twice.
                if (!SubNodes.Contains(rect.thisNode))
                {
                    if (rect.thisNode != null)
                    {
                        SubNodes.Add(rect.thisNode );
                    }
                }
            }


            // When a cell of the block is empty, the pieces no cell of the block holds any more are
            // removed. The index runs backwards, so a removal skips no element.
            foreach (NodeRectangle rect in SubRectangles)
            {
                for (int i = SubNodes.Count - 1; i >= 0; i--)
                {
                    if (rect.thisNode == null && !SubRectangles.Exists(r => r.thisNode == SubNodes.ElementAt(i)))
                    {
                        SubNodes.Remove(SubNodes.ElementAt(i));
                    }
                }
            }
        
        }

       


        public void ManageSelectionAnimations()
        {
            // Outline colour: white while selected, otherwise the goal colour from the point
            // manager.
            if (isSelected)
            {
                rectCol = Color.White;
            }
            else
            {
                rectCol = scene.pointManager.goalColour;
            }
        }

        

        /// <summary>
        /// Turns the eight outer cells one step clockwise on screen: the top row moves right, the
        /// right column down, the bottom row left and the left column up, while the centre (2, 2)
        /// stays. Each piece gets a target 70 px away, one grid cell. The target is captured only
        /// while recordPosBool is set, so repeated calls keep the first one. Example: with offSet
        /// (0, 0), a piece at gridPoint (3, 1) and position (x, y) gets goToPos (x, y + 70) and
        /// isDropping.
        /// </summary>
        public void RotateClockwise()
        {
            // Only pieces whose centre lies inside border take part, whatever their gridPoint.
            foreach (Node node in scene.nodesList)
            {
              if(border.Contains(new Point((int)node.position.X, (int)node.position.Y)))
              {
                  if (node.gridPoint.X - offSet.X == 1 && node.gridPoint.Y - offSet.Y == 1)
                  {
                      if (node.recordPosBool)
                      {
                          node.goToPos = new Vector2(node.position.X + 70, node.position.Y);
                          node.recordPosBool = false;
                      }

                      // The movement flag is set only while the piece has not passed its target.
                      if (node.position.X <= node.goToPos.X)
                      {
                          node.isMovingRight = true;
                      }
                  }

                  if (node.gridPoint.X - offSet.X == 2 && node.gridPoint.Y - offSet.Y == 1)
                  {
                      if (node.recordPosBool)
                      {
                          node.goToPos = new Vector2(node.position.X + 70, node.position.Y);
                          node.recordPosBool = false;
                      }

                      if (node.position.X <= node.goToPos.X)
                      {
                          node.isMovingRight = true;
                      }
                      
                  }

                  // (3, 1) is the top-right corner, so it turns the ring and drops down the right
                  // column.
                  if (node.gridPoint.X - offSet.X == 3 && node.gridPoint.Y - offSet.Y == 1)
                  {
                      if (node.recordPosBool)
                      {
                          node.goToPos = new Vector2(node.position.X, node.position.Y + 70);
                          node.recordPosBool = false;
                      }
                     
                      if (node.position.Y < node.goToPos.Y)
                      {
                          node.isDropping = true;
                      }
                  }

                  if (node.gridPoint.X - offSet.X == 3 && node.gridPoint.Y - offSet.Y == 2)
                  {
                      if (node.recordPosBool)
                      {
                          node.goToPos = new Vector2(node.position.X, node.position.Y + 70);
                          node.recordPosBool = false;
                      }
                     
                      if (node.position.Y < node.goToPos.Y)
                      {
                          
                          node.isDropping = true;
                      }
                  }

                  // (3, 3) is the bottom-right corner and moves left along the bottom row.
                  if (node.gridPoint.X - offSet.X == 3 && node.gridPoint.Y - offSet.Y == 3)
                  {
                      if (node.recordPosBool)
                      {
                          node.goToPos = new Vector2(node.position.X - 70, node.position.Y);
                          node.recordPosBool = false;
                      }

                      if (node.position.X > node.goToPos.X)
                      {
                          node.isMovingLeft = true;
                      }
                  }

                  if (node.gridPoint.X - offSet.X == 2 && node.gridPoint.Y - offSet.Y == 3)
                  {
                      if (node.recordPosBool)
                      {
                          node.goToPos = new Vector2(node.position.X - 70, node.position.Y);
                          node.recordPosBool = false;
                      }
                      
                      if (node.position.X > node.goToPos.X)
                      {
                          node.isMovingLeft= true;
                      }
                  }

                  // (1, 3) is the bottom-left corner and moves up the left column.
                  if (node.gridPoint.X - offSet.X == 1 && node.gridPoint.Y - offSet.Y == 3)
                  {
                      if (node.recordPosBool)
                      {
                          node.goToPos = new Vector2(node.position.X, node.position.Y - 70);
                          node.recordPosBool = false;
                      }
                     
                      if (node.position.Y > node.goToPos.Y)
                      {
                          node.isMovingUp = true;
                      }
                  }

                  if (node.gridPoint.X - offSet.X == 1 && node.gridPoint.Y - offSet.Y == 2)
                  {
                      if (node.recordPosBool)
                      {
                          node.goToPos = new Vector2(node.position.X, node.position.Y - 70);
                          node.recordPosBool = false;
                      }
                      
                      if (node.position.Y > node.goToPos.Y)
                      {
                          node.isMovingUp = true;
                      }
                  }
              }
            }


            
             

             
        }

        /// <summary>
        /// Mirror of RotateClockwise: the top row moves left, the right column up, the bottom row
        /// right and the left column down. Each piece again moves 70 px, and the centre stays in
        /// place.
        /// </summary>
        public void RotateAntiClockwise()
        {
            foreach (Node node in scene.nodesList)
            {
                if (border.Contains(new Point((int)node.position.X, (int)node.position.Y)))
                {
                    // (1, 1) drops to (1, 2), so the corner continues down the left column.
                    if (node.gridPoint.X - offSet.X == 1 && node.gridPoint.Y - offSet.Y == 1)
                    {
                        if (node.recordPosBool)
                        {
                            node.goToPos = new Vector2(node.position.X, node.position.Y + 70);
                            node.recordPosBool = false;
                        }
                      
                        if (node.position.Y <= node.goToPos.Y)
                        {
                            
                            node.isDropping = true;
                           
                        }
                    }

                    if (node.gridPoint.X - offSet.X == 2 && node.gridPoint.Y - offSet.Y == 1)
                    {
                        if (node.recordPosBool)
                        {
                            node.goToPos = new Vector2(node.position.X - 70, node.position.Y);
                            node.recordPosBool = false;
                        }
                        
                        if (node.position.X > node.goToPos.X)
                        {
                            node.isMovingLeft= true;
                        }
                    }

                    // (3, 1) moves left along the top row, taking the place of (2, 1).
                    if (node.gridPoint.X - offSet.X == 3 && node.gridPoint.Y - offSet.Y == 1)
                    {
                        if (node.recordPosBool)
                        {
                            node.goToPos = new Vector2(node.position.X - 70, node.position.Y);
                            node.recordPosBool = false;
                        }
                        
                        if (node.position.X > node.goToPos.X)
                        {
                            node.isMovingLeft = true;
                        }
                    }

                    if (node.gridPoint.X - offSet.X == 3 && node.gridPoint.Y - offSet.Y == 2)
                    {
                        if (node.recordPosBool)
                        {
                            node.goToPos = new Vector2(node.position.X, node.position.Y - 70);
                            node.recordPosBool = false;
                        }
                       
                        if (node.position.Y > node.goToPos.Y)
                        {
                            node.isMovingUp = true;
                        }
                    }

                    if (node.gridPoint.X - offSet.X == 3 && node.gridPoint.Y - offSet.Y == 3)
                    {
                        if (node.recordPosBool)
                        {
                            node.goToPos = new Vector2(node.position.X, node.position.Y - 70);
                            node.recordPosBool = false;
                        }
                        
                        if (node.position.Y > node.goToPos.Y)
                        {
                            node.isMovingUp = true;
                        }
                    }

                    // (2, 3) moves right along the bottom row toward the corner (3, 3).
                    if (node.gridPoint.X - offSet.X == 2 && node.gridPoint.Y - offSet.Y == 3)
                    {
                        if (node.recordPosBool)
                        {
                            node.goToPos = new Vector2(node.position.X + 70, node.position.Y);
                            node.recordPosBool = false;
                        }
                      
                        if (node.position.X < node.goToPos.X)
                        {
                            node.isMovingRight = true;
                        }
                    }

                    if (node.gridPoint.X - offSet.X == 1 && node.gridPoint.Y - offSet.Y == 3)
                    {
                        if (node.recordPosBool)
                        {
                            node.goToPos = new Vector2(node.position.X + 70, node.position.Y);
                            node.recordPosBool = false;
                        }
                        if (node.position.X < node.goToPos.X)
                        {
                            node.isMovingRight = true;
                        }
                    }

                    if (node.gridPoint.X - offSet.X == 1 && node.gridPoint.Y - offSet.Y == 2)
                    {
                        if (node.recordPosBool)
                        {
                            node.goToPos = new Vector2(node.position.X, node.position.Y + 70);
                            node.recordPosBool = false;
                        }
                        
                        if (node.position.Y < node.goToPos.Y)
                        {
                            node.isDropping = true;
                        }
                    }
                }
            }

            
 
        }

        /// <summary>
        /// Reads rotation input for the selected block while the scene is idle. The left arrow, the
        /// left mouse button or rotLeft turns it anticlockwise; the right arrow, the right mouse
        /// button or rotRight turns it clockwise. A turn spends one move and needs the cooldown
        /// open, control over this block and no pieces being destroyed (scaled 0). Without control,
        /// the error overlay shows instead.
        /// </summary>
        void Rotate()
        {


            if (isSelected && !scene.isOperating)
            {
                KeyboardState newState = Keyboard.GetState();

                if (newState.IsKeyDown(Keys.Left) || PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed || rotLeft)
                {
                    if (rotateOkay && canMove && scene._destroyNodes.scaled == 0)
                    {
                        // Each accepted turn takes one from movesLeft, adds one to the game's
                        // total and clears hasAttackedThisRound.
                        scene.pointManager.hasAttackedThisRound = false;
                        scene.pointManager.movesLeft--;
                        scene.pointManager.totalMovesPerGame++;
                        

                        RotateAntiClockwise();
                        // Closing the gate here also blocks the right-turn branch below, so
                        // pressing both directions still gives one turn per frame.
                        rotateOkay = false;
                        moved = false;
                        hasMoved = true;

                        isRotating = true;

                    }
                    else if (rotateOkay && !canMove)
                    {
                        // A refused turn shows the error overlay, which is raised only while the
                        // cooldown is open.
                        showError = true;
                        showErrorCounter = 5;
                    }
                }


                // Checked after the left turn in the same call, with its own fresh keyboard read.
                if (Keyboard.GetState().IsKeyDown(Keys.Right) || PuzzleGame1.Instance().currMouseState.RightButton == ButtonState.Pressed || rotRight)
                {
                    if (rotateOkay && canMove && scene._destroyNodes.scaled == 0)
                    {
                        scene.pointManager.hasAttackedThisRound = false;
                        scene.pointManager.movesLeft--;
                        scene.pointManager.totalMovesPerGame++;


                        RotateClockwise();
                        rotateOkay = false;
                        moved = false;
                        hasMoved = true;

                        isRotating = true;
                    }
                    else if (rotateOkay && !canMove)
                    {
                        showError = true;
                        showErrorCounter = 5;
                    }
                }



               
            }


            // The cooldown runs even when the block is not selected. Input is read as held rather
            // than newly pressed, so holding a key or button turns again each time the cooldown
            // ends. With a reset value of 30, the next turn can come 30 updates later.
            if (!rotateOkay)
            {
                rotateCounter++;

                if (rotateCounter >= Scene.nodeRotateReset)
                {
                    rotateCounter = 0;
                    rotateOkay = true;
                    isRotating = false;
                
                }
            }

            if (showError)
            {
                // Counts down from 5 in the same call that set it, so the overlay clears after
                // five decrements.
                showErrorCounter--;

                if (showErrorCounter <= 0)
                {
                    showError = false;
                }
            }
        }

        /// <summary>
        /// TL and TR share the top control flag, while BR and BL each have their own; any other
        /// place leaves canMove as it was.
        /// </summary>
        void CheckSelect()
        {
          
            if (place == "TL" || place == "TR")
            {
                if (ControlBuggs.TopBigRectHasControl)
                {
                    canMove = true;
                }
                else
                {
                    canMove = false;
                }

            }

            if (place == "BR")
            {
                if (ControlBuggs.BottomRightRectHasControl)
                {
                    canMove = true;
                }
                else
                {
                    canMove = false;
                }

            }

            if (place == "BL")
            {
                if (ControlBuggs.BottomLeftRectHasControl)
                {
                    canMove = true;
                }
                else
                {
                    canMove = false;
                }

            }

            
        }


        /// <summary>
        /// Shows the marker of each empty cell and hides it once the cell is full, matching markers
        /// to cells by position.
        /// </summary>
        void CheckNodesInRectangle()
        {
            foreach (NodeRectangle colour in SubRectangles)
            {
                foreach (BoolTexture boolColour in errorNodes)
                {
                    if (colour.isFull == false)
                    {
                        if (colour.position == boolColour.pos)
                        {
                            boolColour.draw = true;
                        }
                    }
                    else
                    {
                        if (colour.position == boolColour.pos)
                        {
                            boolColour.draw = false;

                        }
                    }
                }
            }
        }

    }
}
