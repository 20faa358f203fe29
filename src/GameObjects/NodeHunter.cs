/*
 * Runs a timed hunt against nodes of the goal colour. When the static FindNewTarget flag is set,
 * Update calls StartHunt, which tracks each goal-colour node not already tracked and builds a ring
 * of timer notches for it. While tracking, Count lowers the countdown and reddens one notch per
 * node at each threshold. Operate runs the attack phase and, at zero, destroys the tracked nodes,
 * deferring through recheckDestroy while any selection rectangle rotates. DestroyNodes removes one
 * node per call, so callers loop over the tracked count, and ResetHunter cancels a hunt for the
 * matching node type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using PuzzleGame.GameManagment;

namespace PuzzleGame.GameObjects
{
    public class NodeHunter
    {
        #region Attributes

        private Scene scene;
        public double countDownTimer;
        private bool drawAttackCode;
        public bool drawTrackerRings;
        public bool startHunting;
        public bool hunt;
        /// <summary>
        /// Hunt length in units that StartHunt multiplies by 16.66 to get milliseconds. The
        /// constructor sets it from DIFFICULTY, and 6000 remains only for a difficulty other than
        /// 0, 1 or 2.
        /// </summary>
        public int trackForSeconds = 6000;
        /// <summary>
        /// Index of the next notch to turn red, counting down from noOfNotches - 1; Count also uses
        /// it to set the next threshold, one tenth of the full countdown per step.
        /// </summary>
        public int notchCounter;
        public Node trackedNode;
        public int assignments;
        public List<Node> theHunted = new List<Node>();
        /// <summary>
        /// Holds noOfNotches entries per tracked node, in tracking order, so node k's notches
        /// occupy indices k*noOfNotches through k*noOfNotches + noOfNotches - 1; Count depends on
        /// this layout.
        /// </summary>
        public List<BoolTexture> timerBarList = new List<BoolTexture>();
        public List<Node> trackedNodeList = new List<Node>();
        /// <summary>
        /// Scale and rotation shared by every attack-code sprite; Operate shrinks and spins them
        /// each frame during the attack phase, and StartHunt restores the scale.
        /// </summary>
        public float ringScale = 1.6f;
        private float ringRot;
        public List<BoolTexture> timerGraphicList = new List<BoolTexture>();
        public List<TrackerRing> trackRings = new List<TrackerRing>();
        public List<BoolTexture> attackCode = new List<BoolTexture>();
        private double gameTimeMilliSecs;
        /// <summary>
        /// Full countdown length at hunt start, the base for Count's notch thresholds.
        /// </summary>
        public double countdownHolder;
        public int noOfHunted;
        private int noOfNotches;
        private bool drawCountDownRings;
        /// <summary>
        /// Static, so a hunt can be requested without a reference to this instance; Update acts on
        /// it and StartHunt clears it.
        /// </summary>
        public static bool FindNewTarget;
        public bool isTracking;
        /// <summary>
        /// Makes the Destabilized bonus and console message fire once per hunt rather than once per
        /// destroyed node.
        /// </summary>
        private bool printMessageOnce=true;
        /// <summary>
        /// Count of rotating rectangles found; only zero versus nonzero matters, so the
        /// big-rectangle loop stops at the first match.
        /// </summary>
        public int checkRotatingRects;
        private BoolTexture trackerRing;
        /// <summary>
        /// Set when time ran out during a rotation; Update then polls each frame until rotation
        /// stops and performs the destroy.
        /// </summary>
        public bool recheckDestroy;
        private Vector2 trackerRingOrigin;
        private Rectangle trackSourceRect;
        private float trackerRingScale;
        public static bool checkIsOperating;
        public string huntType;
        /// <summary>
        /// The node.type of the last node tracked by StartHunt; ResetHunter acts only when asked
        /// for this type.
        /// </summary>
        public string currentCol;
        #endregion

        public NodeHunter(Scene scene)
        {
            this.scene = scene;
            trackerRing = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/AttackCodeMain"),false);
            // Harder levels get a shorter hunt and fewer notches: difficulties 2, 1 and 0 give
            // 400, 500 and 600 units with 5, 7 and 10 notches.
            if (this.scene.DIFFICULTY == 2)
            {
                trackForSeconds = 400;

                noOfNotches = 5;
            }
            if (this.scene.DIFFICULTY == 1)
            {
                trackForSeconds = 500;

                noOfNotches = 7; 
            }
            if (this.scene.DIFFICULTY == 0)
            {
                trackForSeconds = 600;
                noOfNotches = 10;
            }

            // The first notch to redden is the last index, matching the reset done in StartHunt
            // and ResetHunter.
            notchCounter = noOfNotches - 1;

        }
        
        #region Work Methods

        public void Update(GameTime gameTime)
        {
            // Elapsed frame time is stored before any other step, because StartHunt, Count and
            // Operate all read it.
            this.gameTimeMilliSecs = gameTime.ElapsedGameTime.TotalMilliseconds;

           

            // Checked before tracking, so a newly started hunt begins counting on the same frame.
            if (NodeHunter.FindNewTarget)
            {
                StartHunt();
                 
            }
			
			
            if (isTracking)
                {
                    Count();
                    Operate();
                }
            // Retry path for a destroy that Operate deferred: the rotation check is repeated each
            // frame, and once nothing is rotating the same removal as in Operate runs.
            if (recheckDestroy)
            {
                this.checkRotatingRects = 0;
                foreach (BigSelectionRect item in this.scene.bigRectList)
                {
                    if (item.isRotating)
                    {
                        this.checkRotatingRects++;
                        break;
                    }
                }
                if (this.scene.mainRectangle.isRotating)
                {
                    this.checkRotatingRects++;
                }
                if (checkRotatingRects == 0)
                {
                    // The count is captured before the loop because each DestroyNodes call removes
                    // one node from trackedNodeList.
                    noOfHunted = trackedNodeList.Count;
                    for (int i = 0; i < noOfHunted; i++)
                    {
                        DestroyNodes();
                    }
                    scene.isOperating = false;
                    this.checkRotatingRects = 0;
                    this.recheckDestroy = false;
                }
            }

        }

        /// <summary>
        /// If countdowntimer hits a new notch then it will denote that
        /// </summary>
        private void Count()
        {
            countDownTimer -= gameTimeMilliSecs;

            // Worked case for difficulty 0 with a 9996 ms countdown: notchCounter 9 fires at
            // 8996.4 ms remaining, 8 at 7996.8 ms, and so on. The > 0 test keeps a notch from
            // firing on the frame the timer runs out.
            if (countDownTimer <= countdownHolder * (notchCounter/10.0) && countDownTimer > 0)
            {
                for (int i = 0; i < noOfHunted; i++)
                {
                   // Picks the notch at offset noOfNotches - (notchCounter + 1) inside node i's
                   // block: at difficulty 0 the first firing is offset 0, then 1, and so on, so
                   // notches redden in creation order.
                   timerBarList.ElementAt(i * noOfNotches + (noOfNotches - (notchCounter + 1))).colour = Color.Red;
                }
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("trojanTimer");
                // Only one notch advances per frame, even if a long frame crosses several
                // thresholds.
                notchCounter--;
            }
        }

        /// <summary>
        /// Cancels a hunt only when _col equals currentCol: stops both hunt sounds, hides the rings
        /// and clears the attack, tracking and notch lists so the next StartHunt numbers nodes from
        /// 0 again.
        /// </summary>
        public void ResetHunter(string _col)
        {
            if (currentCol == _col)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.StopSound("trojanTimer");
                PuzzleGame1.Instance().mainScreen.GameSounds.StopSound("trojanHunter");
                isTracking = false;
                printMessageOnce = true;
                drawTrackerRings = false;
                drawAttackCode = false;
                attackCode.Clear();
                trackedNodeList.Clear();
                timerBarList.Clear();
                noOfHunted = 0;
                notchCounter = noOfNotches - 1;
            }
        }


        public void Operate()
        {
            // On timeout, the hunt sound and drawing stop, then the nodes are destroyed at once if
            // nothing is rotating, or the work is handed to recheckDestroy otherwise.
            if (countDownTimer <= 0)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.StopSound("trojanHunter");
                
                drawTrackerRings = false;
                drawAttackCode = false;
                isTracking = false;

                checkIsOperating = true;

                foreach (BigSelectionRect item in this.scene.bigRectList)
                {
                    if (item.isRotating)
                    {
                        this.checkRotatingRects++;
                        break;
                    }
                }
                if (this.scene.mainRectangle.isRotating)
                {
                    this.checkRotatingRects++;
                }
                // The destroy waits for rotation to end because the removal edits the rectangles'
                // SubNodes and rotateCounter.
                if (checkRotatingRects == 0)
                {
                    noOfHunted = trackedNodeList.Count;
                    for (int i = 0; i < noOfHunted; i++)
                    {
                        DestroyNodes();
                    }
                    scene.isOperating = false;
                    this.checkRotatingRects = 0;
                    this.recheckDestroy = false;
                }
                else
                {
                    this.recheckDestroy = true;
                }
                
            }

            // The attack phase covers the last trackForSeconds * 3 ms, for example 1800 ms of a
            // 9996 ms countdown at difficulty 0. Each frame in it calls PlaySound and shrinks the
            // rings by 0.015 while turning them 0.2 rad.
            if (countDownTimer <= trackForSeconds * 3 && countDownTimer > 0)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("trojanHunter");
                drawAttackCode = true;
                ringScale -= 0.015f;
                ringRot += 0.2f;
            }
            // Controls freeze in the last 30% of trackForSeconds ms, for example the last 180 ms
            // on difficulty 0. This stops a rotation from starting just before the destroy; once
            // the time is up, the destroy above has released them.
            if (countDownTimer <= trackForSeconds * 0.3f && countDownTimer > 0)
            {
                Controls.freezeControls = true;
            }

        }

        /// <summary>
        /// Removes the first tracked node found in nodesList and returns, so each call destroys at
        /// most one node; the early return also keeps the foreach over nodesList valid after
        /// nodesList.Remove.
        /// </summary>
        public void DestroyNodes()
        {
            // Controls stay frozen unless one of the removal paths below releases them.
            Controls.freezeControls = true;
            foreach (Node node in scene.nodesList)
            {
                if (node.isBeingTracked)
                {
                    // Rotation is disabled on every selection rectangle as soon as a tracked node
                    // is found, before its grid cell is located.
                    this.scene.mainRectangle.rotateOkay = false;
                    foreach (BigSelectionRect item in scene.bigRectList)
                    {
                        item.rotateOkay = false;
                    }
                    foreach (NodeRectangle _nodeRect in scene.NodeRectList)
                    {
                        // Matches the node to its grid cell by gridPoint.
                        if (_nodeRect.gridPoint == node.gridPoint)
                        {
                            foreach (NodeRectangle nodeBelow in scene.NodeRectList)
                            {
                                // A cell that names _nodeRect as its nodeBelow sits above the
                                // destroyed node, and its isFull is cleared as well. A top-row
                                // cell instead takes the else branch on the first cell that does
                                // not match.
                                if (nodeBelow.nodeBelow == _nodeRect)
                                {
                                    node.Explosion(new Vector2(_nodeRect.position.X, _nodeRect.position.Y), Color.White, -10);
                                    node.Explosion(new Vector2(_nodeRect.position.X, _nodeRect.position.Y), Color.Red, -20);
                                    node.Explosion(new Vector2(_nodeRect.position.X, _nodeRect.position.Y), Color.White, -10);
                                    node.Explosion(new Vector2(_nodeRect.position.X, _nodeRect.position.Y), Color.Black, -20);

                                    if (printMessageOnce)
                                    {
                                        scene.specialPoints.ExtraSpecialPointsGen(0, 0, "Destabilized", false);
                                        scene.pointManager.AddPoints(0 , 50);
                                        scene.console.Display(14);
                                        printMessageOnce = false;
                                    }

                                    // The cell is emptied, and wasFull marks it as just vacated.
                                    _nodeRect.thisNode = null;
                                    _nodeRect.isFull = false;
                                    _nodeRect.wasFull = true;

                                    nodeBelow.isFull = false;
                                    scene.nodesList.Remove(node);
                                    trackedNodeList.Remove(node);

                                    if (scene.mainRectangle.SubNodes.Contains(node))
                                    {
                                        scene.mainRectangle.SubNodes.Remove(node);
                                    }
                                    // The main rectangle's rotateCounter is zeroed even when the
                                    // node was not among its SubNodes; big rectangles are reset
                                    // only when they held the node.
                                    scene.mainRectangle.rotateCounter = 0;
                                    foreach (BigSelectionRect item in scene.bigRectList)
                                    {
                                        if (item.SubNodes.Contains(node))
                                        {
                                            item.SubNodes.Remove(node);
                                            item.rotateCounter = 0;
                                        }
                                    }

                                    // Every generator stops emitting and the scene is flagged as
                                    // operating; Operate and Update set isOperating back to false
                                    // after their destroy loop.
                                    foreach(NodeGenerator nodeGen in scene.nodeGenList)
                                    {
                                        nodeGen.Emitt = false;
                                    }
                                    scene.isOperating = true;

                                    Controls.freezeControls = false;
                                    return;
                                }
                                else if(_nodeRect.isTop)
                                {
                                    // Top-row cell with no cell above it: the same removal,
                                    // without clearing a cell above.
                                    node.Explosion(new Vector2(_nodeRect.position.X, _nodeRect.position.Y), Color.White, -10);
                                    node.Explosion(new Vector2(_nodeRect.position.X, _nodeRect.position.Y), Color.Red, -20);
                                    node.Explosion(new Vector2(_nodeRect.position.X, _nodeRect.position.Y), Color.White, -10);
                                    node.Explosion(new Vector2(_nodeRect.position.X, _nodeRect.position.Y), Color.Black, -20);

                                    if (printMessageOnce)
                                    {
                                        scene.specialPoints.ExtraSpecialPointsGen(0 , 0, "Destabilized", false);
                                        scene.pointManager.AddPoints(0, 50);
                                        scene.console.Display(14);
                                        printMessageOnce = false;
                                    }

                                    _nodeRect.thisNode = null;
                                    _nodeRect.isFull = false;
                                    _nodeRect.wasFull = true;

                                    scene.nodesList.Remove(node);
                                    trackedNodeList.Remove(node);

                                    if (scene.mainRectangle.SubNodes.Contains(node))
                                    {
                                        scene.mainRectangle.SubNodes.Remove(node);
                                    }
                                    scene.mainRectangle.rotateCounter = 0;
                                    foreach (BigSelectionRect item in scene.bigRectList)
                                    {
                                        if (item.SubNodes.Contains(node))
                                        {
                                            item.SubNodes.Remove(node);
                                            item.rotateCounter = 0;
                                        }
                                    }

                                    foreach (NodeGenerator nodeGen in scene.nodeGenList)
                                    {
                                        nodeGen.Emitt = false;
                                    }
                                    scene.isOperating = true;
                                    Controls.freezeControls = false;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            
            // Nothing is drawn while the scene waits to exit after a win or a loss.
            if (trackedNodeList.Count > 0 && !scene.waitBeforeExitWin && !scene.waitBeforeExitLoose)
            {
                foreach (Node node in trackedNodeList)
                {
                   
                    foreach (BoolTexture timer in timerBarList)
                    {
                        // Notches are matched to their node through refID, which SetupDifficulty
                        // copied from the node's assignTracker.
                        if (node.assignTracker == timer.refID && timer.draw)
                        {
                            classSprite.Draw(timer.texture, node.position, timer.sourceRect, timer.colour, timer.Rot, timer.origin, 1.0f, SpriteEffects.None, 1);
                        }
                    }

                    if (node.isBeingTracked && drawAttackCode)
                    {
                        foreach (BoolTexture atk in attackCode)
                        {
                            // Every attack-code entry is drawn on every tracked node, all using
                            // the shared ringRot and ringScale.
                            classSprite.Draw(atk.texture, node.position, atk.sourceRect, Color.Red, ringRot, atk.origin, ringScale, SpriteEffects.None, 1);
                        }
                    }

                }
            }
        }
        
        #region Old Code
        private void SetupDifficulty(GameTime gameTime)
        {
            if (scene.DIFFICULTY == 2)
            {
                trackForSeconds = 2000; 
            }
            if (scene.DIFFICULTY == 1)
            {
                trackForSeconds = 4000; 
            }
            if (scene.DIFFICULTY == 0)
            {
                trackForSeconds = 6000; 
            }
        }
        #endregion

        /// <summary>
        /// Arms a hunt: resets the ring scale, the bonus flag and the notch index, sets the
        /// countdown, then tracks each goal-colour node not already in trackedNodeList.
        /// </summary>
        public void StartHunt()
        {
            ringScale = 1.6f;
            scene._destroyNodes.gotItFirstTime = true;
            printMessageOnce = true;
            notchCounter = noOfNotches - 1;
            // At difficulty 0 this is 600 * 16.66 = 9996 ms plus this frame's elapsed time.
            this.countDownTimer = gameTimeMilliSecs + (this.trackForSeconds*16.66f);
            this.countdownHolder = countDownTimer;
                foreach (Node node in scene.nodesList)
                {
                  if(node.actualColour == scene.pointManager.goalColour)
                  {
                      if (!trackedNodeList.Contains(node))
                      {
                          currentCol = node.type;
                          node.isBeingTracked = true;
                          // assignTracker is the node's position in tracking order; it pairs the
                          // node with its notches through refID and with its block in
                          // timerBarList.
                          node.assignTracker = noOfHunted;
                          // Resolves to the Node overload, which appends this node's notches
                          // before the node joins trackedNodeList.
                          SetupDifficulty(node);
                          trackedNodeList.Add(node);
                          noOfHunted++;
                          var timerRecord = trackerRing;
                          timerRecord.draw = false;
                          attackCode.Add(timerRecord);
                      }
                  }
                }

                // Clearing the static flag makes a hunt start once per request.
                this.isTracking = true;
                NodeHunter.FindNewTarget = false;
            
        }
        /// <summary>
        /// Appends noOfNotches notches for _node, spaced 2π/noOfNotches rad apart around a base
        /// angle; the 10 notches at difficulty 0 are about 0.628 rad apart. The branches differ
        /// only in the base angle, 6.25 for difficulty 0 and 6.30 for difficulties 1 and 2.
        /// </summary>
        private void SetupDifficulty(Node _node)
        {

            if (scene.DIFFICULTY == 0)
            {
                for (int i = 0; i < noOfNotches; i++)
                {
                    // The texture is requested for each notch, and every entry starts visible and
                    // SpringGreen until Count reddens it.
                    BoolTexture timerRecord = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/TrojanNotch"),false);
                    timerRecord.draw = true;
                    timerRecord.colour = Color.SpringGreen;
                    timerRecord.Rot = 6.25f;
                    timerRecord.Rot = timerRecord.Rot + (float)( (Math.PI * 2 / noOfNotches) * i );
                    timerRecord.refID = _node.assignTracker;
                    timerBarList.Add(timerRecord);
                }
            }
            if (scene.DIFFICULTY == 1)
            {
                for (int i = 0; i < noOfNotches; i++)
                {
                    BoolTexture timerRecord = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/TrojanNotch"),false);
                    timerRecord.draw = true;
                    timerRecord.colour = Color.SpringGreen;
                    timerRecord.Rot = 6.30f;
                    timerRecord.Rot = timerRecord.Rot + (float)((Math.PI * 2 / noOfNotches) * i);
                    timerRecord.refID = _node.assignTracker;
                    timerBarList.Add(timerRecord);
                }
            }
            if (scene.DIFFICULTY == 2)
            {
                for (int i = 0; i < noOfNotches; i++)
                {
                    BoolTexture timerRecord = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/TrojanNotch"),false);
                    timerRecord.draw = true;
                    timerRecord.colour = Color.SpringGreen;
                    timerRecord.Rot = 6.30f;
                    timerRecord.Rot = timerRecord.Rot + (float)((Math.PI * 2 / noOfNotches) * i);
                    timerRecord.refID = _node.assignTracker;
                    timerBarList.Add(timerRecord);
                }
            }
        }

        #endregion
    }
}
