/*
 * Watches the four centre cells of the grid, (3,3) to (4,4), for nodes of type "shieldNode" and
 * counts a timer down while one is tracked. When the timer runs out it removes the shield, and the
 * resulting explosion takes points from both scores. Each Update first searches while
 * findNextShield is set, then runs Operate while ShieldBeingTracked holds, then retries
 * destruction while recheckDestroy is set. Destruction waits until neither the main rectangle nor
 * any BigSelectionRect is rotating. Draw puts the tracker ring and halo on the first entry of
 * trackedNodeList, and the static Controls.freezeControls is set and released around the final
 * moments and the removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameObjects.Animation;


namespace PuzzleGame.GameObjects
{
    public class ShieldHunter
    {
        Scene scene;

        bool isActive;
        bool shieldBeingTracked;
        /// <summary>
        /// Starts true so the first Update searches; ResetHunterNotch clears it, and DestroyShield
        /// and UpdateAfterAttack set it again.
        /// </summary>
        public bool findNextShield = true;
        int traceCount;
        /// <summary>
        /// ResetHunterNotch multiplies this by 16.66 to get the countdown in milliseconds, while
        /// Operate compares it, unscaled, with that countdown.
        /// </summary>
        public int trackForSeconds;
        /// <summary>
        /// Milliseconds left before the tracked shield is destroyed, lowered on each Operate call.
        /// </summary>
        public double countDownTimer;
        /// <summary>
        /// A copy of the countdown's starting value, taken in ResetHunterNotch.
        /// </summary>
        public double countDownHolder;
        float trackerRingScale;

        public List<BoolTexture> timerBarList = new List<BoolTexture>();

        BoolTexture trackerRing;

        BoolTexture haloRing;
        BoolTexture haloPulse1;
        BoolTexture haloPulse2;
        BoolTexture haloPulse3;
        BoolTexture haloPulse4;
        BoolTexture haloPulse5;
        float haloPulseRot1;
        float haloPulseRot2;
        float haloPulseRot3;
        float haloPulseRot4;
        float haloPulseRot5;
        float haloRingRot;
        float haloPulseScale = 1;

        public List<Node> trackedNodeList = new List<Node>();
        int haloPulseCounter;

        public int notchCounter;
        public Node trackedNode;

        /// <summary>
        /// Elapsed time of the latest Update, added to the countdown whenever tracking restarts.
        /// </summary>
        double gameTimeMilliSec;
        /// <summary>
        /// Counts rotations still under way; zero means the shield may be destroyed now.
        /// </summary>
        public int checkRotatingRects;

        /// <summary>
        /// Set when the countdown ended during a rotation; Update then re-checks every frame until
        /// rotation stops.
        /// </summary>
        public bool recheckDestroy;

        public ShieldHunter(Scene scene)
        {
            this.scene = scene;
            SetupDifficulty();
          
            trackerRing = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/AttackCodeMain"), false);
            trackerRingScale = 1;
       
            haloRing = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/ShieldHunter/halo1"), false);
            haloPulse1 = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/ShieldHunter/halo2"), false);
            haloPulse2 = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/ShieldHunter/halo3"), false);
            haloPulse3 = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/ShieldHunter/halo4"), false);
            haloPulse4 = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/ShieldHunter/halo3"), false);
            haloPulse5 = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/ShieldHunter/halo4"), false);
        }

        /// <summary>
        /// Difficulty 2 gives 16, difficulty 1 gives 200 and difficulty 0 gives 250. Any other
        /// value leaves trackForSeconds at 0, so a countdown would last only the elapsed time of
        /// the frame it started in.
        /// </summary>
        private void SetupDifficulty()
        {
            if (scene.DIFFICULTY == 2)
            {
                trackForSeconds = 16;
            }
            else if (scene.DIFFICULTY == 1)
            {
                trackForSeconds = 200;
            }
            else if (scene.DIFFICULTY == 0)
            {
                trackForSeconds = 250;
            }
        }

        public void Update(GameTime gameTime)
        {
            // Stored before FindNewTarget runs, because ResetHunterNotch adds this value to the
            // new countdown.
            gameTimeMilliSec = gameTime.ElapsedGameTime.TotalMilliseconds;

            if (findNextShield)
            {
                FindNewTarget(gameTime);
            }
            // Read after the search, so a shield found this frame starts counting down in the same
            // Update.
            if (ShieldBeingTracked)
            {
                Operate(gameTime);
            }

            //check for all bigRects to have finished rotating before exploding
            if (recheckDestroy)
            {
                // Reset before counting, because Operate adds to this field without clearing it
                // first.
                checkRotatingRects = 0;

                // One rotating BigSelectionRect is enough to make the removal wait, so the loop
                // stops at the first one.
                foreach (BigSelectionRect bigRect in scene.bigRectList)
                {
                    if (bigRect.isRotating)
                    {
                        checkRotatingRects++;
                        break;
                    }
                }

                if (scene.mainRectangle.isRotating)
                {
                    checkRotatingRects++;
                }

                if (checkRotatingRects == 0)
                {
                    DestroyShield();
                    checkRotatingRects = 0;
                    recheckDestroy = false;
                }
            }

        }

        /// <summary>
        /// Acts on the first node in scene.nodesList that is a tracked "shieldNode", finds the
        /// NodeRectangle at its gridPoint and takes one of two removal branches. Each branch also
        /// removes the node from the SubNodes lists of all rectangles, resets their rotateCounter
        /// and switches off Emitt on every NodeGenerator.
        /// </summary>
        public void DestroyShield()
        {
            // Controls are frozen while the node is looked for. If no tracked shield is left, the
            // end of the method releases them and starts a new search.
            Controls.freezeControls = true;

            foreach (Node node in scene.nodesList)
            {
                // The node is chosen by its isBeingTracked flag, not by trackedNodeList, so a
                // flagged node anywhere in the grid qualifies.
                if (node.isBeingTracked && node.type == "shieldNode")
                {
                    // Rotation is locked for the main rectangle and every BigSelectionRect as soon
                    // as a tracked shield is seen, before its cell is looked up.
                    scene.mainRectangle.rotateOkay = false;

                    foreach (BigSelectionRect bigRect in scene.bigRectList)
                    {
                        bigRect.rotateOkay = false;
                    }

                    foreach (NodeRectangle nrect in scene.NodeRectList)
                    {
                        if (nrect.gridPoint == node.gridPoint)
                        {
                            // The isTop test sits inside this loop, so for a top rectangle the
                            // first rectangle tested decides. The first branch runs only if that
                            // rectangle has nrect as nodeBelow; otherwise the second branch runs
                            // at once.
                            foreach (NodeRectangle undeRect in scene.NodeRectList)
                            {
                                if (undeRect.nodeBelow == nrect)
                                {
                                    node.Explosion(new Vector2(nrect.position.X, nrect.position.Y), Color.White, -10);
                                    node.Explosion(new Vector2(nrect.position.X, nrect.position.Y), Color.Red, -20);
                                    node.Explosion(new Vector2(nrect.position.X, nrect.position.Y), Color.White, -10);
                                    node.Explosion(new Vector2(nrect.position.X, nrect.position.Y), Color.Black, -20);

                                    // Both amounts are -pointsT3, so both scores drop by that
                                    // amount and both score bars explode; with a pointsT3 of 50,
                                    // the banner shows -50.
                                    scene.specialPoints.ExtraSpecialPointsGen(-scene.pointManager.pointsT3, -scene.pointManager.pointsT3, "Shield Hacked!", true);

                                    scene.console.Display((int)ConsoleDisplayString.Attack_Shield_Rm);

                                    nrect.thisNode = null;
                                    nrect.isFull = false;
                                    nrect.wasFull = true;

                                    // Only this branch also marks undeRect, whose nodeBelow is
                                    // nrect, as not full.
                                    undeRect.isFull = false;

                                    // The return a few lines below ends the outer foreach over
                                    // scene.nodesList right after this removal; continuing that
                                    // loop would make List<T> enumeration throw.
                                    scene.nodesList.Remove(node);
                                    trackedNodeList.Remove(node);

                                    if (scene.mainRectangle.SubNodes.Contains(node))
                                    {
                                        scene.mainRectangle.SubNodes.Remove(node);
                                    }
                                    scene.mainRectangle.rotateCounter = 0;

                                    foreach (BigSelectionRect bigrect in scene.bigRectList)
                                    {
                                        if (bigrect.SubNodes.Contains(node))
                                        {
                                            bigrect.SubNodes.Remove(node);
                                            bigrect.rotateCounter = 0;
                                        }
                                    }

                                    foreach (NodeGenerator ng in scene.nodeGenList)
                                    {
                                        ng.Emitt = false;
                                    }

                                    scene.isOperating = true;

                                    findNextShield = true;

                                    Controls.freezeControls = false;
                                    return;

                                }

                                if (nrect.isTop)
                                {
                                    node.Explosion(new Vector2(nrect.position.X, nrect.position.Y), Color.White, -10);
                                    node.Explosion(new Vector2(nrect.position.X, nrect.position.Y), Color.Red, -20);
                                    node.Explosion(new Vector2(nrect.position.X, nrect.position.Y), Color.White, -10);
                                    node.Explosion(new Vector2(nrect.position.X, nrect.position.Y), Color.Black, -20);


                                    scene.specialPoints.ExtraSpecialPointsGen(-scene.pointManager.pointsT3, -scene.pointManager.pointsT3, "Trojan Hacked!", true);

                                    scene.console.Display((int)ConsoleDisplayString.Attack_Shield_Rm);

                                    nrect.thisNode = null;
                                    nrect.isFull = false;
                                    nrect.wasFull = true;

                                    scene.nodesList.Remove(node);
                                    trackedNodeList.Remove(node);

                                    if (scene.mainRectangle.SubNodes.Contains(node))
                                    {
                                        scene.mainRectangle.SubNodes.Remove(node);
                                    }
                                    scene.mainRectangle.rotateCounter = 0;

                                    foreach (BigSelectionRect bigrect in scene.bigRectList)
                                    {
                                        if (bigrect.SubNodes.Contains(node))
                                        {
                                            bigrect.SubNodes.Remove(node);
                                            bigrect.rotateCounter = 0;
                                        }
                                    }

                                    foreach (NodeGenerator ng in scene.nodeGenList)
                                    {
                                        ng.Emitt = false;
                                    }

                                    scene.isOperating = true;

                                    findNextShield = true;

                                    Controls.freezeControls = false;
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no tracked shield could be removed; the search restarts and the
            // controls are freed.
            findNextShield = true;
            Controls.freezeControls = false;
        }

        /// <summary>
        /// Hides the tracker ring and stops the hunter sound. It restarts the search only if
        /// trackedNode is no longer in scene.nodesList, and it resets every generator's
        /// emittCounter either way.
        /// </summary>
        public void UpdateAfterAttack()
        {
            trackerRing.draw = false;
            PuzzleGame1.Instance().mainScreen.GameSounds.StopSound("trojanHunter");

            if (!scene.nodesList.Contains(trackedNode))
            {
                countDownTimer = 0;
                findNextShield = true;
            }

            foreach (NodeGenerator ng in scene.nodeGenList)
            {
                ng.emittCounter = 0;
            }
        }

        /// <summary>
        /// Runs once per Update while ShieldBeingTracked holds. It lowers the countdown by the
        /// frame's elapsed milliseconds and animates the halo. At zero it ends tracking and either
        /// destroys the shield at once or leaves that to Update's re-check.
        /// </summary>
        public void Operate(GameTime gameTime)
        {
            ////Timer
            countDownTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;

            haloRing.draw = true;

            // The five pulses and the ring turn at different fixed rates per call, in radians, so
            // they drift apart from each other.
            haloPulseRot1 += 0.1f;
            haloPulseRot2 += 0.2f;
            haloPulseRot3 += 0.15f;
            haloPulseRot4 += 0.3f;
            haloPulseRot5 += 0.25f;
            haloRingRot += 0.1f;
            haloPulseCounter++;

            // The pulse scale grows by 0.005 for counts 1 to 49 and shrinks by 0.008 for counts 51
            // to 79. It holds at 50 and from 80 to 90, and the count restarts after 91, so one
            // cycle is 91 calls.
            if (haloPulseCounter < 50)
            {
                haloPulseScale += 0.005f;
            }
            if (haloPulseCounter > 50 && haloPulseCounter < 80)
            {
                haloPulseScale -= 0.008f;
            }
            if (haloPulseCounter > 90)
            {
                haloPulseCounter = 0;
            }

            if (countDownTimer <= 0)
            {
                // Cleared first, so Operate stops running from the next Update even when
                // destruction has to wait.
                ShieldBeingTracked = false;

                trackerRing.draw = false;
                haloRing.draw = false;

                PuzzleGame1.Instance().mainScreen.GameSounds.StopSound("trojanHunter");

                foreach (BigSelectionRect bigRect in scene.bigRectList)
                {
                    if (bigRect.isRotating)
                    {
                        checkRotatingRects++;
                        break;
                    }
                }

                if (scene.mainRectangle.isRotating)
                {
                    checkRotatingRects++;
                }

                // With nothing rotating, the shield is destroyed at once. Otherwise recheckDestroy
                // hands the wait over to Update, which retries in the same frame and in later ones
                // until all rotation has stopped.
                if (checkRotatingRects == 0)
                {
                    DestroyShield();
                    checkRotatingRects = 0;
                }
                else
                {
                    recheckDestroy = true;
                }
            }

            // The limit adds 200 to trackForSeconds but is compared with milliseconds, so at
            // difficulty 1 the sound and the shrinking ring start when 400 ms are left. Starting
            // from 1.3, the scale drops by 0.02 per call.
            if (countDownTimer <= trackForSeconds + 200 && countDownTimer > 0)
            {
              PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("trojanHunter");
                trackerRing.draw = true;
                trackerRingScale -= 0.02f;
                trackerRing.Rot += 0.3f;
            }

            // In the last tenth of trackForSeconds, counted in ms, the controls freeze and the
            // ring shrinks and spins twice as fast. Once the time is up, DestroyShield above has
            // released them.
            if (countDownTimer <= (float)trackForSeconds * 0.1f && countDownTimer > 0)
            {
                // At difficulty 1 this window is 200 × 0.1 = 20 ms; at difficulty 2 it is 1.6 ms.
                Controls.freezeControls = true;
                trackerRingScale -= 0.02f;
                trackerRing.Rot += 0.3f;
            }
        }

        #region get set

        public bool ShieldBeingTracked
        {
            get { return shieldBeingTracked; }
            set { shieldBeingTracked = value; }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public int TraceCount
        {
            get { return traceCount; }
            set { traceCount = value; }
        }
        #endregion

        /// <summary>
        /// Draws only around the first node in trackedNodeList and draws nothing while the list is
        /// empty. The halo's five pulses share one scale and differ only in rotation and tint.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            
            if (trackedNodeList.Count > 0)
            {
                if (trackerRing.draw)
                {
                    classSprite.Draw(
                    trackerRing.texture,
                    trackedNodeList.ElementAt(0).position,
                    trackerRing.sourceRect,
                    Color.Red,
                    trackerRing.Rot,
                    trackerRing.origin,
                    trackerRingScale,
                    SpriteEffects.None,
                    1);
                }

                if (haloRing.draw)
                {
                    classSprite.Draw(
                  haloRing.texture,
                  trackedNodeList.ElementAt(0).position,
                  haloRing.sourceRect,
                  haloRing.colour,
                  haloRingRot,
                  haloRing.origin,
                  1f,
                  SpriteEffects.None,
                  1);

                    haloPulse1.draw = true;
                    classSprite.Draw(
                        haloPulse1.texture,
                        trackedNodeList.ElementAt(0).position,
                        haloPulse1.sourceRect,
                        Color.Red,
                        haloPulseRot1,
                        haloPulse1.origin,
                        haloPulseScale,
                        SpriteEffects.None,
                        1);

                    haloPulse2.draw = true;
                    classSprite.Draw(
                        haloPulse2.texture,
                        trackedNodeList.ElementAt(0).position,
                        haloPulse2.sourceRect,
                        haloPulse2.colour,
                        haloPulseRot2,
                        haloPulse2.origin,
                        haloPulseScale,
                        SpriteEffects.None,
                        1);
                    haloPulse3.draw = true;
                    classSprite.Draw(
                        haloPulse3.texture,
                        trackedNodeList.ElementAt(0).position,
                        haloPulse3.sourceRect,
                        Color.DarkRed,
                        haloPulseRot3,
                        haloPulse3.origin,
                        haloPulseScale,
                        SpriteEffects.None,
                        1);
                    haloPulse4.draw = true;
                    classSprite.Draw(
                        haloPulse4.texture,
                        trackedNodeList.ElementAt(0).position,
                        haloPulse4.sourceRect,
                        Color.DarkRed,
                        haloPulseRot4,
                        haloPulse4.origin,
                        haloPulseScale,
                        SpriteEffects.None,
                        1);
                    haloPulse5.draw = true;
                    classSprite.Draw(
                        haloPulse5.texture,
                        trackedNodeList.ElementAt(0).position,
                        haloPulse5.sourceRect,
                        Color.IndianRed,
                        haloPulseRot5,
                        haloPulse5.origin,
                        haloPulseScale,
                        SpriteEffects.None,
                        1);
                }
                else
                {
                    haloPulse1.draw = false;
                    haloPulse2.draw = false;
                    haloPulse3.draw = false;
                    haloPulse4.draw = false;
                    haloPulse5.draw = false;
                }
            }
        }

        public void FindNewTarget(GameTime gameTime)
        {
            // The test is read once, before the loop, so once it passes every centre shield is
            // added, even though each ResetHunterNotch call sets ShieldBeingTracked.
            if (!scene.pointManager.deployShield || !ShieldBeingTracked)
            {

                // Clearing the list leaves isBeingTracked set on any nodes flagged earlier.
                trackedNodeList.Clear();

                foreach (Node node in scene.nodesList)
                {
                    // Only the four centre cells are scanned, so a node elsewhere is never picked
                    // up. If none of them holds a shield, findNextShield stays true and the scan
                    // repeats on the next Update.
                    if (node.gridPoint == new Point(4, 4) ||
                        node.gridPoint == new Point(4, 3) ||
                        node.gridPoint == new Point(3, 4) ||
                        node.gridPoint == new Point(3, 3))
                    {

                        if (node.type == "shieldNode" && !trackedNodeList.Contains(node))
                        {
                            node.haloScale = 0.8f;
                            node.isBeingTracked = true;

                            trackedNodeList.Add(node);
                            ResetHunterNotch();
                        }

                    }
                }
            }
        }

        public void ResetHunterNotch()
        {
            // At difficulty 1, with a 16.7 ms last frame, this gives 16.7 + 200 × 16.66 = 3348.7
            // ms.
            countDownTimer = gameTimeMilliSec + ((float)trackForSeconds * 16.66f);
            countDownHolder = countDownTimer;

            // The ring restarts at scale 1.3. Setting ShieldBeingTracked and clearing
            // findNextShield switches Update from searching to running Operate.
            trackerRingScale = 1.3f;

            ShieldBeingTracked = true;
            findNextShield = false;
        }

    }
}
