/*
 * A falling puzzle piece that moves on a grid of NodeRectangle slots, draws itself with an
 * optional halo and edge shadow, and handles its own destruction and clashes. Each frame Update
 * first applies motion, then snaps the node into a slot whose cell below is full, then rebuilds
 * its detection rectangle. Slot state (thisNode, isFull, wasFull) is shared with the scene's
 * NodeRectangle list, so claiming and freeing slots here decides where other nodes can settle.
 * Remove and TrojanMeetsShield are meant to be called once per frame until they finish, because
 * each call only advances a shrink or slide by one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameObjects
{
    public class Node
    {
        private Scene scene;

        #region Node texture properties

        private bool hasHalo;
        //halo properties
        private Texture2D haloTexture;
        /// <summary>
        /// Scale applied to the halo when drawn; set externally, for example by the tutorial halo
        /// pulse.
        /// </summary>
        public float haloScale;
        private Rectangle haloRect;

        //node texture properties
        public Vector2 position;
        public Texture2D texture;
        public Color color;
        public int colorType;
        public Vector2 origin;
        public float rot;
        public float scale;
        private Rectangle sourceRectangle;
        
        //node shadow properties
        private Texture2D nodeShadowTxt;
        private Rectangle nodeShadowRect;
        private Vector2 nodeShadowOrigin;
        
        public bool HasHalo
        {
            get { return hasHalo; }
            set { hasHalo = value; }
        }

        #endregion

        #region node rectangle properties
        //bigger border for detecting movement
        public Rectangle border;

        //bool to see if currently in air
        public bool isFalling;  
        /// <summary>
        /// Pixels moved per frame while free-falling, and the base of the faster step (gravity *
        /// rotSpeed) used by the directed moves.
        /// </summary>
        public float gravity = 3f;

        /// <summary>
        /// Multiplier on gravity for dropping and sliding: 3 * 4 gives 12 pixels per frame.
        /// </summary>
        public float rotSpeed = 4f;
        //used for dropping the nodes into slots
        public bool isDropping;
        //used for horizontal movement from one slot to the other, left and right
        public bool isMovingRight;
        public bool isMovingLeft;
        //used to move the grabber rectangle
        public bool isMovingUp;

        //store the type
        public string type;
        //store the colours
        public Color actualColour;
        //store the gridpoint it's in
        public Point gridPoint;

        //used when swapping nodes
        public Vector2 goToPos;
        /// <summary>
        /// Set to true when a directed move finishes, and on construction.
        /// </summary>
        public bool recordPosBool;
        
        public bool isBeingDestroyed;
        public bool isSettled;
        /// <summary>
        /// Lets the drop sound play once per landing; Update sets it again whenever the node is
        /// falling.
        /// </summary>
        private bool playSettledSound = true;

        /// <summary>
        /// Latch for Remove, kept on the instance Remove is called on, so a removal that started
        /// while the scene was idle keeps going even if isOperating later becomes true.
        /// </summary>
        public bool runRemove;

        #endregion

        #region others

        public bool isBeingTracked;
        public int assignTracker;

        public Random randomVar = new Random();

        /// <summary>
        /// Fixed 130x130 size of detectType, independent of the texture size.
        /// </summary>
        private int detectTypeBorderWidth = 130;
        private int detectTypeBorderHeight = 130;
        public Rectangle detectType;

        #endregion

        /// <summary>
        /// Nodes start falling, with scale 1, no rotation and a white tint; the halo texture is
        /// loaded through the scene's content manager and the shadow texture is shared from
        /// Scene.nodeShadowTxt.
        /// </summary>
        public Node(Vector2 position, Scene scene, Texture2D texture, string type)
        {
            this.texture = texture;
            this.type = type;
            sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // Centre of the texture, so position is the node's centre when drawn and when tested
            // against slot borders.
            origin = new Vector2(texture.Width / 2, texture.Height / 2);
            color = Color.White;

            scale = 1f;
            rot = 0;

            //texture for the halo and scale and rect
            haloTexture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/NodeHalo/nodeGlow");
            haloScale = 1f;
            haloRect = new Rectangle((int)this.position.X, (int)this.position.Y, haloTexture.Width, haloTexture.Height);
            
            this.scene = scene;
            this.position = position;
            this.isFalling = true;
            this.recordPosBool = true;
            this.border = new Rectangle((int)position.X - texture.Width / 2, (int)position.Y - texture.Height / 2, texture.Width, texture.Height);

            //the close border
            detectType = new Rectangle((int)position.X - texture.Height, (int)position.Y - texture.Width, detectTypeBorderWidth, detectTypeBorderHeight);

            //node shadow
            nodeShadowTxt = Scene.nodeShadowTxt;
            nodeShadowOrigin = new Vector2(nodeShadowTxt.Width / 2, nodeShadowTxt.Height / 2);
            nodeShadowRect = new Rectangle(0, 0, nodeShadowTxt.Width, nodeShadowTxt.Height);
        }
        /// <summary>
        /// Order matters: motion is applied before slot snapping, so a node that moved into a
        /// supported slot this frame is snapped in the same frame, and detectType is rebuilt after
        /// isSettled is final.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            MovementFunction();
       
            PopulateRectangles();
            UpdateNodeRectangle();
            
            // The halo only pulses in game mode 0.
            if (HasHalo && scene.GAMEMODE == 0)
            {
                scene.tutorialManager.PulseNodeHalo(this);
            }

            if (isFalling)
            {
                playSettledSound = true;
            }
        }

        /// <summary>
        /// A settled node gets a 130x130 box whose top-left is its position minus half the texture;
        /// a 64x64 node at (200,300) gives (168,268,130,130). An unsettled node gets an empty
        /// rectangle.
        /// </summary>
        public void UpdateNodeRectangle()
        {
            if (isSettled == true)
            {
                detectType = new Rectangle(
                    (int)position.X - texture.Width / 2,
                    (int)position.Y - texture.Height / 2,
                    detectTypeBorderWidth,
                    detectTypeBorderHeight);
            }
            else
            {
                detectType = new Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Checks every slot whose border contains the node's centre point; a node can only land in
        /// a slot that is empty and whose cell below is full.
        /// </summary>
        public void PopulateRectangles()
        {
            foreach (NodeRectangle nr in scene.NodeRectList)
            {
                if (nr.border.Contains(new Point((int)position.X, (int)position.Y)))
                {
                    if (nr.isFull != true)
                    {
                        if (nr.isBelowFull == true)
                        {
                            nr.thisNode = this;
                            nr.isFull = true;
                            nr.wasFull = false;      
                            this.isFalling = false;
                            this.gridPoint = nr.gridPoint;
                            // Snaps the node exactly onto the slot's position, removing any
                            // overshoot from falling in steps.
                            this.position = nr.position;
                            this.isSettled = true;
                            
                            if (playSettledSound == true)
                            {
                             PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("nodeDrop");
                                playSettledSound = false;
                            }
                        }
                        else if (scene.isOperating == false)
                        {
                            this.isSettled = false;
                            this.position.Y += this.gravity;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts on node n and the given slots, but the runRemove latch and the explosion colour
        /// belong to the instance this is called on.
        /// </summary>
        public void Remove(NodeRectangle NR, Node n, NodeRectangle NR2, GrabberRectangle GR, bool justDestroy)
        {
            if (scene.isOperating == false)
            {
                runRemove = true;
            }
            
            if (runRemove == true)
            {
                if (justDestroy == true)
                {
                    // Immediate removal from the scene list; no slot or grabber is freed on this
                    // path.
                    n.scene.nodesList.Remove(n);
                    
                }
                else  
                {
                    // Shrinks by 0.3 and spins by 0.1 per call; from scale 1 it goes 0.7, 0.4,
                    // about 0.1, then about -0.2, so the node is removed on the fourth call.
                    n.isBeingDestroyed = true;

                    // The grabber is released on every shrinking call, not just the final one.
                    if (GR != null)
                    {
                        GR.isFull = false;
                        GR.thisNode = null;
                    }

                    n.scale -= 0.3f;
                    n.rot += 0.1f;

                    if (n.scale <= 0)
                    {
                        // The node's slot is emptied and marked wasFull, and the second slot is
                        // marked not full.
                        if (NR != null && NR2 != null)
                        {
                            NR.thisNode = null;
                            NR.isFull = false;
                            NR.wasFull = true;
                            NR2.isFull = false;
                        }

                        runRemove = false;
                        n.scene.nodesList.Remove(n);
                        scene._destroyNodes.scaled -= 1;
                        

                        // Spawns the burst at the slot's position with flash counter 0.
                        Explosion(NR.position, actualColour, 0);
                    }
                }
            }
        }

        /// <summary>
        /// The smash sound plays only while GameSounds.playSmash is true and then clears it, so
        /// explosions after the first stay silent until that flag is set again elsewhere.
        /// </summary>
        public void Explosion(Vector2 NRpos, Color actualCol, int flashBoolCounter)
        {
            scene.explosionList.Add(new ExplodeNodes(NRpos, actualCol, flashBoolCounter));

            if (PuzzleGame1.Instance().mainScreen.GameSounds.playSmash == true)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("smashSoundB");
                PuzzleGame1.Instance().mainScreen.GameSounds.playSmash = false;
            }
        }

        /// <summary>
        /// Slides the two nodes toward each other by 2.05 pixels each per call, along X when top is
        /// 1 and along Y otherwise; controls stay frozen from the first call until the clash
        /// resolves.
        /// </summary>
        public void TrojanMeetsShield(NodeRectangle NRA1, Node n1, NodeRectangle NRA2, NodeRectangle NRB1, Node n2, NodeRectangle NRB2, int top)
        {
            if (scene.isOperating == false)
            {
                Controls.freezeControls = true;

                if (top == 1)
                {
                    n1.position.X += 2.05f;
                    n2.position.X -= 2.05f;
                }
                else
                {
                    n1.position.Y += 2.05f;
                    n2.position.Y -= 2.05f;
                }

                // Resolution triggers once n1 has passed n2 on X; with n1 at 100 and n2 at 164 the
                // gap shrinks by 4.1 per call and they cross on the 16th call (gap -1.6).
                if (n1.position.X > n2.position.X)
                {
                        n2.scale -= 0.5f;
                        n1.scale -= 0.5f;

                        n1.rot += 0.1f;
                        n2.rot += 0.1f;

                        if (NRA1 != null && NRA2 != null)
                        {
                            NRA1.thisNode = null;
                            NRA1.isFull = false;
                            NRA1.wasFull = true;
                            NRA2.isFull = false;
                        }

                        if (NRB1 != null && NRB2 != null)
                        {
                            NRB1.thisNode = null;
                            NRB1.isFull = false;
                            NRB1.wasFull = true;
                            NRB2.isFull = false;
                        }

                        // Three explosions share one spot, n1's texture width to the right of
                        // NRA1's position, with different colours and flash counters.
                        Explosion(new Vector2(NRA1.position.X + n1.texture.Width, NRA1.position.Y), Color.Red, -15);
                        Explosion(new Vector2(NRA1.position.X + n1.texture.Width, NRA1.position.Y), Color.Blue, -10);
                        Explosion(new Vector2(NRA1.position.X + n1.texture.Width, NRA1.position.Y), Color.White, -12);

                        n1.scene.nodesList.Remove(n1);
                        n2.scene.nodesList.Remove(n2);

                        // Enemy shields are capped at 10.
                        if (scene.pointManager.noOfEnemyShields < 10)
                        {
                            scene.pointManager.noOfEnemyShields += 1;
                        }
                        
                        scene.enemyScoreBar.enemyGainsControlOfSheild = true;
                        // Passes pointsT3 as both a negative and a positive amount to AddPoints.
                        scene.pointManager.AddPoints(-scene.pointManager.pointsT3, scene.pointManager.pointsT3);
                        scene.shieldHunter.UpdateAfterAttack();
                        scene.trojanHunter.UpdateAfterAttack(false);
                        // Controls are unfrozen only here, after both nodes have been removed.
                        Controls.freezeControls = false;
                }
            }
        }
        
        #region MOVEMENT FUNCTION
        /// <summary>
        /// Each active flag moves the node independently, so several can apply in one call; a
        /// finished move sets recordPosBool and clears its flag.
        /// </summary>
        public void MovementFunction()
        {
            #region FALLING
            if (isFalling)
            {
                //deal with falling
                isSettled = false;
                position.Y += gravity;
            }
            #endregion

            #region DROPPING IN
            if (isDropping == true)
            {
                if (position.Y < goToPos.Y)
                {
                    isSettled = false;
                    // Moves in 12-pixel steps and stops only once position.Y reaches or passes
                    // goToPos.Y, so the node can overshoot the target by up to 11 pixels; with a
                    // target 30 below it ends 36 below.
                    position.Y += gravity * rotSpeed;
                }
                else
                {
                   
                    recordPosBool = true;
                    isDropping = false;
                }
            }
            #endregion

            #region MOVING RIGHT
            if (isMovingRight == true)
            {
                if (position.X < goToPos.X)
                {
                    isSettled = false;
                    // The same 12-pixel stepping toward goToPos.X, finishing once X reaches or
                    // passes the target.
                    position.X += gravity * rotSpeed;
                }
                else
                {
                   
                    recordPosBool = true;
                    isMovingRight = false;
                }
            }
            #endregion

            #region MOVING LEFT
            if (isMovingLeft == true)
            {
                if (position.X > goToPos.X)
                {
                    isSettled = false;
                    position.X -= gravity * rotSpeed;
                }
                else
                {
                   
                    recordPosBool = true;
                    isMovingLeft = false;
                }
            }
            #endregion

            #region MOVING UP
            if (isMovingUp == true)
            {
                if (position.Y > goToPos.Y)
                {
                    isSettled = false;
                    // Moves up toward goToPos.Y until Y is at or above the target.
                    position.Y -= gravity * rotSpeed;
                }
                else
                {
                    recordPosBool = true;
                    isMovingUp = false;
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Draws the halo first, then the node with its current rot and scale; both are centred on
        /// position through their origins.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            if (HasHalo)
            {
                // The halo is always drawn at a fixed rotation of 1 radian, scaled by haloScale.
                classSprite.Draw(haloTexture, position, haloRect, Color.White, 1f,
                new Vector2(haloTexture.Width / 2, haloTexture.Height / 2), haloScale, SpriteEffects.None, 1);
            }
            
            classSprite.Draw(texture, position, sourceRectangle, color, rot, origin, scale, SpriteEffects.None, 1f);

            if (scene.mainRectangle.isSelected == true)
            {
                // The shadow is drawn only while the main rectangle is selected, and only for
                // nodes in grid row or column 1 or 6.
                if (gridPoint.X == 1 || gridPoint.Y == 1 || gridPoint.Y == 6 || gridPoint.X == 6)
                {

                    classSprite.Draw(nodeShadowTxt, position, nodeShadowRect, Color.White, 0, nodeShadowOrigin, 1f, SpriteEffects.None, 1f);
                }
            }
        }
    }
}
