using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Tracks the player's trojan once it has landed on the board and counts down with a ring of
    /// notches, one per second. If the player has not used the trojan when the count ends, the
    /// trojan is destroyed and both sides lose points.
    /// </summary>
    public class TrojanHunter
    {
        Scene scene;

        public List<Node> trackedNodeList = new List<Node>();
        public Node currTrackedNode;

        public double countDownTimer;
        public int trackForSeconds;
        public bool recheckDestroy;

        TrackerRing notchRing;
        BoolTexture attackCode;
        float attackCodeScale;
        float attackCodeRot;
        int secondsShown;

        public TrojanHunter(Scene scene)
        {
            this.scene = scene;
            attackCode = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/AttackCodeMain"), false);

            // Seconds the player has to use a trojan; the notch ring shows at most 10.
            if (scene.DIFFICULTY == 2)
            {
                trackForSeconds = 6;
            }
            else if (scene.DIFFICULTY == 1)
            {
                trackForSeconds = 8;
            }
            else
            {
                trackForSeconds = 10;
            }
        }

        public void Update(GameTime gameTime)
        {
            if (currTrackedNode == null)
            {
                FindNewTarget();
            }
            else if (!recheckDestroy)
            {
                Operate(gameTime);
            }

            // A destroy that came due during a rotation waits for every rotation to end.
            if (recheckDestroy && !RectsRotating())
            {
                recheckDestroy = false;
                DestroyTrojan();
            }
        }

        private void FindNewTarget()
        {
            foreach (Node node in scene.nodesList)
            {
                if (node.type == "trojanNode" && node.isSettled)
                {
                    node.isBeingTracked = true;
                    currTrackedNode = node;
                    trackedNodeList.Add(node);

                    countDownTimer = trackForSeconds * 1000;
                    secondsShown = trackForSeconds;
                    notchRing = new TrackerRing(node.position);
                    attackCodeScale = 1.3f;
                    return;
                }
            }
        }

        private void Operate(GameTime gameTime)
        {
            countDownTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;

            notchRing.position = currTrackedNode.position;
            notchRing.countDownTimer = countDownTimer;
            notchRing.Update(gameTime);

            // One tick for every notch that changes colour.
            if ((int)(countDownTimer / 1000) + 1 < secondsShown && countDownTimer > 0)
            {
                secondsShown = (int)(countDownTimer / 1000) + 1;
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("trojanTimer");
            }

            // The attack code closes in on the trojan over the last three seconds.
            if (countDownTimer <= 3000 && countDownTimer > 0)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("trojanHunter");
                attackCode.draw = true;
                attackCodeScale -= 0.005f;
                attackCodeRot += 0.2f;
            }

            if (countDownTimer <= 0)
            {
                attackCode.draw = false;
                PuzzleGame1.Instance().mainScreen.GameSounds.StopSound("trojanHunter");

                if (RectsRotating())
                {
                    recheckDestroy = true;
                }
                else
                {
                    DestroyTrojan();
                }
            }
        }

        private bool RectsRotating()
        {
            foreach (BigSelectionRect bigRect in scene.bigRectList)
            {
                if (bigRect.isRotating)
                {
                    return true;
                }
            }
            return scene.mainRectangle.isRotating;
        }

        /// <summary>
        /// Removes the tracked trojan from its cell and the board, with the penalty and console
        /// message, and holds the generators while the column settles.
        /// </summary>
        public void DestroyTrojan()
        {
            Node node = currTrackedNode;
            if (node == null || !scene.nodesList.Contains(node))
            {
                UpdateAfterAttack(false);
                return;
            }

            node.Explosion(node.position, Color.White, -10);
            node.Explosion(node.position, Color.Red, -20);
            node.Explosion(node.position, Color.Black, -20);

            scene.specialPoints.ExtraSpecialPointsGen(-scene.pointManager.pointsT3, -scene.pointManager.pointsT3, "Trojan Hacked!", true);
            scene.console.Display((int)ConsoleDisplayString.Attack_Trojan_Rm);

            foreach (NodeRectangle nrect in scene.NodeRectList)
            {
                if (nrect.thisNode == node)
                {
                    nrect.thisNode = null;
                    nrect.isFull = false;
                    nrect.wasFull = true;
                }
            }

            scene.nodesList.Remove(node);
            scene.mainRectangle.SubNodes.Remove(node);
            scene.mainRectangle.rotateCounter = 0;
            foreach (BigSelectionRect bigRect in scene.bigRectList)
            {
                if (bigRect.SubNodes.Remove(node))
                {
                    bigRect.rotateCounter = 0;
                }
            }

            foreach (NodeGenerator ng in scene.nodeGenList)
            {
                ng.Emitt = false;
            }
            scene.isOperating = true;

            // The trojan is gone unused, so the next one can be deployed.
            scene.pointManager.deployTrojan = false;

            UpdateAfterAttack(false);
        }

        /// <summary>
        /// Called whenever a trojan leaves the board: used by the player (true) or lost against a
        /// shield (false). Once the tracked trojan is gone the hunter looks for a new one.
        /// </summary>
        public void UpdateAfterAttack(bool trojanUsed)
        {
            attackCode.draw = false;
            PuzzleGame1.Instance().mainScreen.GameSounds.StopSound("trojanHunter");

            if (!scene.nodesList.Contains(currTrackedNode))
            {
                trackedNodeList.Remove(currTrackedNode);
                currTrackedNode = null;
                recheckDestroy = false;
                countDownTimer = 0;
            }

            foreach (NodeGenerator ng in scene.nodeGenList)
            {
                ng.emittCounter = 0;
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            if (currTrackedNode != null)
            {
                notchRing.Draw(classSprite);

                if (attackCode.draw)
                {
                    classSprite.Draw(attackCode.texture, currTrackedNode.position, attackCode.sourceRect, Color.Red,
                        attackCodeRot, attackCode.origin, attackCodeScale, SpriteEffects.None, 1);
                }
            }
        }
    }
}
