/*
 * A 50×50 capture zone centred on a point at one edge of the board. isLeft selects the player side
 * (shields go left) or the enemy side (trojans and shields go right). Each Update first slides the
 * settled node remembered in thisNode 6 px outward and, once its position leaves the zone, scores
 * it through RemoveShieldFromScene or RemoveTrojanFromScene. It then records which node now sits
 * in the zone, then ticks two countdown timers that play delayed voice cues. Because the slide
 * runs before the refresh, the node it moves is the one recorded on the previous update. Scoring
 * also updates the scene's point manager, console messages and distribution links.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using PuzzleGame.GameObjects;

namespace PuzzleGame.GameObjects
{
    public class GrabberRectangle
    {
        
        //Size
        public int borderWidth = 50;
        /// <summary>
        /// Size of the capture zone in pixels. Both values feed origin and border only in the
        /// constructor.
        /// </summary>
        public int borderHeight = 50;

        //Textures
        public Texture2D borderTexture;
        /// <summary>
        /// Thickness of the debug outline strokes.
        /// </summary>
        private int pixelWidth = 2;
        
        //Model
        public Vector2 position;
        /// <summary>
        /// Half the zone size, (25,25) at the defaults, so position is the zone's centre.
        /// </summary>
        public Vector2 origin;

        //Dimentions
        public Rectangle sourceRectangle;
        /// <summary>
        /// Hit area used for every containment test. It is built once in the constructor, so later
        /// changes to position or size do not move it.
        /// </summary>
        public Rectangle border;

        //Position Setting
        public Scene scene;
        public Point offSet;

        //Colour
        private Texture2D pixel;

        /// <summary>
        /// The hack cue is started when a trojan is scored on the enemy side, the firewall cue when
        /// a shield is scored on the player side. ControlSounds reads both.
        /// </summary>
        public CountDownTimer hackTerminalAudioTimer = new CountDownTimer();
        public CountDownTimer firewallSecuredAudioTimer = new CountDownTimer();
        
        //Regulating Redirecting
        public bool isLeft;
        /// <summary>
        /// Set true when a node is found in the zone. This class never sets it back to false.
        /// </summary>
        public bool isFull;

        //Referencing Nodes
        public Node thisNode;
        /// <summary>
        /// Filled together with gridPoint by PopulateRectangle, for the first node found in the
        /// zone.
        /// </summary>
        public NodeRectangle thisNodeRectangle;

        public Point gridPoint;

        public GrabberRectangle(Scene scene, Vector2 position, bool isLeft)
        {   
            this.isLeft = isLeft;

            this.scene = scene;
            this.position = position;

            // Integer division keeps the origin whole: 50 / 2 = 25.
            origin = new Vector2(borderWidth / 2, borderHeight / 2);

            // For a centre of (400,300) this gives X 375–424 and Y 275–324. Rectangle.Contains
            // includes the left and top edges and excludes the right and bottom.
            border = new Rectangle((int)(position.X - origin.X), (int)(position.Y - origin.Y), borderWidth, borderHeight);

            //Border
            pixel = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            pixel.SetData(new[] { Color.White });
        }

        public virtual void Update(GameTime gameTime)
        {
            // The order matters. The slide uses thisNode as set by the previous update's
            // PopulateRectangle, and the sound check sees timers started by this update's scoring.
            RedirectNodes(gameTime);
            PopulateRectangle();
            ControlSounds(gameTime);

        }

        public virtual void Draw(SpriteBatch classSprite)
        {

            // Nothing is drawn outside debug mode, so the zone is invisible in normal play.
            if (PuzzleGame1.debugBool)
            {
                //Debug Colour
                Color tileBorderColour = Color.AliceBlue;

                //Left Side
                classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Top, pixelWidth, border.Height), tileBorderColour, 0, origin, 1, SpriteEffects.None, 1);
                //Right Side
                classSprite.Draw(pixel, position, new Rectangle(border.Right, border.Top, pixelWidth, border.Height), tileBorderColour, -1.57f, origin, 1, SpriteEffects.None, 1);
                //Top side
                classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Top, border.Width, pixelWidth), tileBorderColour, 1.57f, origin, 1, SpriteEffects.None, 1);
                //Bottom Side
                classSprite.Draw(pixel, position, new Rectangle(border.Left, border.Bottom, border.Width, pixelWidth), tileBorderColour, 0, origin, 1, SpriteEffects.None, 1);
            }
        }

        public void PopulateRectangle()
        {
            // Node positions are truncated to whole pixels before the containment test.
            foreach (Node n in scene.nodesList)
            {
                if (border.Contains(new Point((int)n.position.X, (int)n.position.Y)))
                {
                    foreach (NodeRectangle nRec in scene.NodeRectList)
                    {
                        //pass node rectangle gridposition to this, assign this node and nne rectangle to thisnode and thisnoderectangle
                        if (n.gridPoint == nRec.gridPoint)
                        {
                            isFull = true; 
                            gridPoint = n.gridPoint;
                            thisNodeRectangle = nRec;
                            thisNode = n;
                            return;
                        }

                        // On the enemy side, a trojan inside the zone marks an attack this round
                        // for each rectangle checked before its matching one. That happens on
                        // every update it stays there.
                        if (n.type == "trojanNode" && !this.isLeft)
                        {
                            scene.pointManager.hasAttackedThisRound = true;
                        }

                    }
                   
                }
           
            }
           
        }

        public void RemoveTrojanFromScene(Node n, int type)
        {
            // Renaming the type takes the node out of the "trojanNode" and "shieldNode" checks in
            // RedirectNodes, so it is scored only once.
            n.type = "GoneTrojan";

            if (type == 0)
            {
                // Type 0 is a trojan reaching the enemy side. It adds pointsT1 and subtracts
                // pointsT2 through AddPoints, whose two parameters are not shown here.
                scene.pointManager.AddPoints(scene.pointManager.pointsT1, (-scene.pointManager.pointsT2));
                PuzzleGame1.Instance().mainScreen._pointsListener.AddTrojan();
                scene.console.Display(7);
                hackTerminalAudioTimer.StartTimer(90);

                // Drops the node from the trojan hunter so it stops chasing a node that has left
                // play.
                if (scene.trojanHunter.trackedNodeList.Contains(n))
                {
                    scene.trojanHunter.trackedNodeList.Remove(n);
                    scene.trojanHunter.currTrackedNode = null;
                }

                // The loop repeats the same assignment once per shield, so it only matters that
                // the list is non-empty. A negative defaultDistPos skips it.
                for (int i = 0; i < scene.enemyScoreBar.shieldList.Count; i++)
                {
                    if (scene.enemyScoreBar.defaultDistPos >= 0)
                    {
                        scene.enemyDistribut.linksList.ElementAt(scene.enemyScoreBar.defaultDistPos).draw = true;
                    }
                }

                // Flags the point manager to take away enemy shields and add a shield.
                scene.pointManager.RemoveEnemyShields = true;
                scene.pointManager.addShield = true;
            }

            else if (type == 1)
            {
                // Type 1 is a shield taken by the enemy side. It costs pointsT3 and raises the
                // enemy's shield count.
                n.type = "GoneShield";
                scene.pointManager.AddPoints((-scene.pointManager.pointsT3), (0));
                scene.console.Display(8);
                
                for (int j = 0; j < scene.enemyScoreBar.shieldList.Count; j++)
                {
                    if (scene.enemyScoreBar.defaultDistPos >= 0)
                    {
                        scene.enemyDistribut.linksList.ElementAt(scene.enemyScoreBar.defaultDistPos).draw = true;
                    }
                }

                scene.pointManager.noOfEnemyShields++;
                scene.enemyScoreBar.enemyGainsControlOfSheild = true;
              
            }

        }

        public void RemoveShieldFromScene(Node n)
        {
            n.type = "GoneShield";
            scene.pointManager.AddPoints(scene.pointManager.pointsT2, ( - scene.pointManager.pointsT2));
            PuzzleGame1.Instance().mainScreen._pointsListener.AddSheld();
            scene.console.Display(9);
            firewallSecuredAudioTimer.StartTimer(200);

            // The shield count before it is incremented picks the link to show: 0 shows link 0, 3
            // shows link 3. RedirectNodes only calls this below 4 shields, so the index stays
            // within 0–3.
            if (scene.pointManager.noOfPlayerShields == 3)
            {
                scene.playerDistribut.linksList.ElementAt(3).draw = true;
            }

            else if (scene.pointManager.noOfPlayerShields == 2)
            {
                scene.playerDistribut.linksList.ElementAt(2).draw = true;
            }

            else if (scene.pointManager.noOfPlayerShields == 1)
            {
                scene.playerDistribut.linksList.ElementAt(1).draw = true;
            }

            else if (scene.pointManager.noOfPlayerShields == 0)
            {
                scene.playerDistribut.linksList.ElementAt(0).draw = true;
            }

            // Incremented after the link is chosen, so the next shield lights the next link.
            scene.pointManager.noOfPlayerShields++;
            scene.pointManager.addPlayerShield = true;
        }

        public void RedirectNodes(GameTime gameTime)
        {
            //Run through entire node list, if node is no longer within the bounds of thisRectangle

            foreach (Node n in scene.nodesList)
            {
                // Only settled nodes slide. The slide repeats every update until the node leaves
                // the zone.
                if (n.isSettled)
                {
                    if (this.isLeft == true)
                    {
                        if (n.type == "shieldNode" && n == thisNode && n == thisNode && scene.pointManager.noOfPlayerShields < 4)
                        {
                            // Moving 6 px per update from the centre at X 400, the node is at 394,
                            // 388, 382 and 376 (still inside, since 375 is included), then 370. It
                            // leaves on the fifth update, and is only scored while the player has
                            // fewer than 4 shields.
                            n.position.X = n.position.X - 6f;

                            if (!border.Contains(new Point((int)n.position.X, (int)n.position.Y)))
                            {
                                RemoveShieldFromScene(n);
                            }

                        }

                    }
                    else if (this.isLeft == false)
                    {
                        if (n.type == "trojanNode" )
                        {
                            // Trojans are pushed out only while the enemy has between 1 and 10
                            // shields. Outside that range a trojan in the zone stays put.
                            if (n == thisNode && scene.pointManager.noOfEnemyShields <= 10 && scene.pointManager.noOfEnemyShields > 0)
                            {
                                // From X 400 the node passes 406, 412, 418 and 424 (the last
                                // column inside), then 430, so it is scored on the fifth update.
                                n.position.X = n.position.X + 6f;

                                if (!this.border.Contains(new Point((int)n.position.X, (int)n.position.Y)))
                                {
                                    RemoveTrojanFromScene(n, 0);
                                }
                            }
                        }
                        else if (n.type == "shieldNode")
                        {
                            
                            // A shield slides to the enemy only while the enemy holds fewer than
                            // 10, so the enemy count tops out at 10.
                            if (n == thisNode && scene.pointManager.noOfEnemyShields < 10) 
                            {
                                n.position.X = n.position.X + 6f;

                                if (!this.border.Contains(new Point((int)n.position.X, (int)n.position.Y)))
                                {
                                    RemoveTrojanFromScene(n, 1);
                                }                                
                            }
                        }
                    }
                }



            }

        }

        private void ControlSounds(GameTime gameTime)
        {

            // Both timers are ticked every update, whether or not they are running.
            hackTerminalAudioTimer.Update(gameTime);
            firewallSecuredAudioTimer.Update(gameTime);



            // When the hack timer ends and neither suppression flag is set, "terminalHacked" plays
            // only after playerGameWonOnce and while the game is not over. A pending deployTrojan
            // is cleared as well. Either way the timer is stopped and the trojan-hack suppression
            // is lifted.
            if (hackTerminalAudioTimer.TimerEnded)
            {
                if (!PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTrojanHackSound && !PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTerminalHacked)
                {
                    if (PuzzleGame1.Instance().mainScreen.GameSounds.playerGameWonOnce == true && Scene.checkGameOverBool == false)
                    {
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("terminalHacked");
                    }

                     if (scene.pointManager.deployTrojan)
                     {
                         scene.pointManager.deployTrojan = false;
                     }

                    hackTerminalAudioTimer.TimerEnded = false;
                    hackTerminalAudioTimer.StartCount = false;
                    PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTrojanHackSound = false;
                }
                else
                {
                    PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTrojanHackSound = false;
                    hackTerminalAudioTimer.TimerEnded = false;
                    hackTerminalAudioTimer.StartCount = false;
                }


            }

            // The firewall timer is reset only when the sound actually plays. If playback is
            // suppressed or playFireWallSecured is false, TimerEnded stays true and the check
            // repeats every update until it is allowed.
            if (firewallSecuredAudioTimer.TimerEnded)
            {
                if (!PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayFirewallSecured)
                {

                    if (PuzzleGame1.Instance().mainScreen.GameSounds.playFireWallSecured == true)
                    {                 
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("firewallSecured");
                        firewallSecuredAudioTimer.TimerEnded = false;
                        firewallSecuredAudioTimer.StartCount = false;
                    }

                }
            }
        }
    }

}
