/*
 * Finds a group of four same-coloured nodes around grid cell (3,3) and pays out the round once per
 * group. It also lets the nodes above the group move, resolves side-by-side shield and trojan
 * pairs, and plays the end-of-level sweeps. CheckDestroy runs both detectors first, rebuilding
 * sameList and specialNodeList, and then reacts to them. It also writes the group colour into the
 * scene's PointManager, whose AddPointsPerRound compares it with the goal colour. ClearField
 * drives the win and lose sweeps through the shared gridPoint and removeNodeTimer cursors, and it
 * sets waitUntillFinished so that Update then blows up the remaining nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Its counters and cursors persist across calls, so their values carry over from frame to
    /// frame.
    /// </summary>
    class DestroyNodes
    {
        /// <summary>
        /// Size in pixels of the box that detectSameColour builds around the (3,3) node.
        /// </summary>
        private int borderWidth = 50;
        private int borderHeight = 50;
        private int currentNodeX = 1;
        private int currentNodeY = 1;
        /// <summary>
        /// Cursor for the even-level win and lose sweeps; it starts at column 1, row 1 and walks
        /// columns 1 to 8 before moving down a row.
        /// </summary>
        private Point gridPoint = new Point(1, 1);

        /// <summary>
        /// The matched group, rebuilt on each CheckDestroy; it holds at most four nodes, and
        /// exactly four means a match.
        /// </summary>
        public List<Node> sameList = new List<Node>();
        /// <summary>
        /// Every shield and trojan node on the field, rebuilt on each CheckDestroy for
        /// DestroyTrojans to read.
        /// </summary>
        public List<Node> specialNodeList = new List<Node>();
        public Scene scene;
        public Color groupColour;
        /// <summary>
        /// Payout gate: 0 lets the next four-node match award points. It becomes 1 after an award
        /// and drops back to 0 only once sameList stops holding four.
        /// </summary>
        public int counting = 0;
        public Rectangle border;
        /// <summary>
        /// Frames counted while a match waits for its award; the award fires once this passes 1.
        /// </summary>
        private int waitABit = 0;
        /// <summary>
        /// Set true whenever a round's points are awarded; nothing in this class clears it.
        /// </summary>
        public bool attackCheck = false;
        public int scaled = 0;
        /// <summary>
        /// Index of the next node to turn red in the odd-level lose sweep; it only grows.
        /// </summary>
        int i = 0;
        /// <summary>
        /// Frame counter that paces the odd-level lose sweep.
        /// </summary>
        int redoutNodesCounter;
        /// <summary>
        /// Once ClearField sets this, Update destroys the remaining nodes on every call; nothing in
        /// this class clears it.
        /// </summary>
        bool waitUntillFinished = false;
        bool removeNode = false;
        /// <summary>
        /// Frame counter that paces both even-level sweeps; the win and lose sweeps share it.
        /// </summary>
        int removeNodeTimer = 0;
        public bool gotItFirstTime = false;

        public DestroyNodes(Scene scene)
        {
            this.scene = scene;
        }

        public void Update(GameTime gameTime)
        {
            // Each iteration makes the current node transparent and requests the smash sound. Both
            // explosions, though, use the first node's position and colour, and the first node is
            // what gets passed to Remove.
            if(waitUntillFinished)
            {
                // Any exception raised during the sweep is discarded, and the next call starts the
                // sweep over.
                try
                {
                    foreach (Node node in scene.nodesList)
                    {
                        node.color = Color.Transparent;
                        PuzzleGame1.Instance().mainScreen.GameSounds.playSmash = true;
                        node.Explosion( scene.nodesList.ElementAt(0).position, scene.nodesList.ElementAt(0).color, -100);
                        node.Explosion(scene.nodesList.ElementAt(0).position, scene.nodesList.ElementAt(0).color, -100);
                        node.Remove(null, scene.nodesList.ElementAt(0), null, null, true); 
                    }
                }
                catch(Exception)
                {
                    
                }
            }
        }

        /// <summary>
        /// Both detectors must run first, because the rest of this method reads sameList and
        /// DestroyTrojans reads specialNodeList.
        /// </summary>
        public void CheckDestroy(GameTime gameTime)
        {
            detectSameColour();
            detectSpeciaNode();

            // Only a full group of four counts; any other size re-arms the payout gate below.
            if (sameList.Count == 4)
            {
                    // scaled is set to 4 here and is never reset in this class.
                    scaled = 4;
                // While the node hunter is tracking, it is reset with the type of the group's
                // first node.
                if (scene.nodeHunter.isTracking)
                {
                    if (sameList.ElementAt(0).type == scene.pointManager.goalColourString)
                    {
                        scene.nodeHunter.ResetHunter(sameList.ElementAt(0).type);
                    }
                    else
                    {
                        scene.nodeHunter.ResetHunter(sameList.ElementAt(0).type);
                    }
                }
                // Nodes above the group are told to move on every frame the match holds, before
                // the payout check runs.
                AlertNodesAbove();
                // Example: a match first seen on frame A raises waitABit to 1, and frame B raises
                // it to 2, which passes 1. Points are then added once and counting becomes 1, so
                // later frames skip this block while the four remain.
                if (counting == 0)
                {
                    waitABit++;
                    if (waitABit > 1)
                    {
                        attackCheck = true;
                        scene.pointManager.AddPointsPerRound(gameTime);
                        // The emission counters of all generators restart after each award.
                        foreach (NodeGenerator nodeGenerator in scene.nodeGenList)
                        {
                            nodeGenerator.emittCounter = 0;
                        }
                        counting++;
                        waitABit = 0;
                    }
                }

            }
            else
            {
                // Any frame without four matched nodes re-arms the award for the next match.
                counting = 0;
            }

            DestroyTrojans();
            // An empty group resets the scene sounds, restarts the board animation and clears the
            // main rectangle's sub-nodes. This repeats on every call while nothing matches.
            if(sameList.Count == 0)
            {
                scene.ResetSounds();
                scene.pcbAnim.StartAnim();
                scene.mainRectangle.SubNodes.Clear();
            }
            
        }

        /// <summary>
        /// Builds sameList from the node at grid cell (3,3), which supplies the group colour.
        /// Neighbours whose positions fall inside its detectType rectangle and share that colour
        /// join the group until four are held.
        /// </summary>
        private void detectSameColour()
        {

            sameList.Clear();
            foreach (Node node in scene.nodesList)
            {
                // Only a settled node at (3,3) can seed a group; with none there, sameList stays
                // empty.
                if (node.gridPoint == new Point(3,3))
                {
                    if (node.isSettled)
                    {
                        // The box starts at the node's top-left corner (position minus origin) and
                        // is 50 by 50. The containment test below therefore passes roughly when
                        // the origin offset lies between 0 and just under 50 on each axis.
                        border = new Rectangle((int)(node.position.X - node.origin.X),
                        (int)(node.position.Y - node.origin.Y), borderWidth, borderHeight);
                        if (border.Contains(new Point((int)node.position.X, (int)node.position.Y)))
                        {
                            // The seed colour also goes to PointManager, where AddPointsPerRound
                            // compares it with the goal colour.
                            groupColour = node.actualColour;
                            scene.pointManager.currentColour = node.actualColour;
                            if (!sameList.Contains(node))
                            {
                                sameList.Add(node);
                            }
                            foreach (Node neighbour in scene.nodesList)
                            {
                                // A neighbour counts only when its position, truncated to whole
                                // pixels, lies inside the seed's detectType rectangle; the seed
                                // itself is scanned too.
                                if (node.detectType.Contains(new Point((int)neighbour.position.X, (int)neighbour.position.Y)))
                                {
                                    // The count check caps the group at four, seed included.
                                    if (neighbour.actualColour == groupColour && sameList.Count < 4)
                                    {
                                        if (!sameList.Contains(neighbour))
                                        {
                                            sameList.Add(neighbour);
                                        }
                                    }
                                }
                                else
                                {
                                    // A listed node that is now outside the detect area is dropped
                                    // and the scan stops there, so nodes later in nodesList are
                                    // not examined on this call.
                                    if (sameList.Contains(neighbour))
                                    {
                                        sameList.Remove(neighbour);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    
                }
               
            }

            // Removes at most one member whose colour no longer matches. The break leaves the
            // foreach right after Remove, because a List cannot be enumerated further once it has
            // changed.
            foreach(Node node in sameList)
            {
                if(node.actualColour != groupColour)
                {
                    sameList.Remove(node);
                    break;
                }
            }
        }

        /// <summary>
        /// For each settled group node, finds the rectangle at its cell and every rectangle whose
        /// nodeBelow is that one, i.e. the cell above. The node then calls Remove with both
        /// rectangles and false as the last argument, whereas the explode-and-remove paths pass
        /// true.
        /// </summary>
        public void AlertNodesAbove()
        {
            foreach (Node node in sameList)
            {
                if (node.isSettled)
                {
                    foreach (NodeRectangle nodeRect in scene.NodeRectList)
                    {
                        if (nodeRect.gridPoint == node.gridPoint)
                        {
                            foreach (NodeRectangle nodeRect1 in scene.NodeRectList)
                            {
                                if (nodeRect == nodeRect1.nodeBelow)
                                {

                                    node.Remove(nodeRect, node, nodeRect1, null, false);

                                }

                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds specialNodeList from scratch on each call, keeping only nodes typed shieldNode
        /// or trojanNode.
        /// </summary>
        private void detectSpeciaNode()
        {
            specialNodeList.Clear();
            foreach(Node node in scene.nodesList)
            {
                if(node.type == "shieldNode" || node.type == "trojanNode")
                {
                    specialNodeList.Add(node);
                }
            }
        }

        /// <summary>
        /// Looks for a shield and a trojan side by side in one row, in either type order, with the
        /// first node of the pair one column left of the second.
        /// </summary>
        private void DestroyTrojans()
        {
            // At least two special nodes are needed to form a pair.
            if(specialNodeList.Count > 1)
            {
                int sameRow;
                foreach (Node node in specialNodeList)
                {
                    foreach (Node node2 in specialNodeList)
                    {
                        if((node.type.Equals("shieldNode") && node2.type.Equals("trojanNode")) || (node2.type.Equals("shieldNode") && node.type.Equals("trojanNode")))
                        {
                            if(node.gridPoint.X == node2.gridPoint.X-1 && node.gridPoint.Y == node2.gridPoint.Y)
                            {
                                // Always true here, since the test above already requires equal Y,
                                // so sameRow is 1.
                                if(node.gridPoint.Y == node2.gridPoint.Y)
                                {
                                    sameRow = 1;
                                }else{
                                    sameRow = 0;
                                }
                                // Both cells must have a rectangle with another rectangle above
                                // it, one whose nodeBelow points back to it; the pair and all four
                                // rectangles then go to TrojanMeetsShield.
                                foreach (NodeRectangle nodeRect in scene.NodeRectList)
                                {
                                    foreach (NodeRectangle nodeRect1 in scene.NodeRectList)
                                    {
                                        if (nodeRect == nodeRect1.nodeBelow && nodeRect.gridPoint == node.gridPoint)
                                        {
                                            foreach (NodeRectangle nodeRect2 in scene.NodeRectList)
                                            {
                                                foreach (NodeRectangle nodeRect3 in scene.NodeRectList)
                                                {
                                                    if (nodeRect2 == nodeRect3.nodeBelow && nodeRect2.gridPoint == node2.gridPoint)
                                                    {
                                                        node.TrojanMeetsShield(nodeRect, node, nodeRect1, nodeRect2, node2, nodeRect3, sameRow);
                                                        // The return ends the whole search, so at most one
                                                        // pair is resolved per call and any further pairs
                                                        // wait for later frames.
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the end-of-level effects: waitBeforeExitWin removes nodes and waitBeforeExitLoose
        /// paints them red. Odd LEVEL values work through the node list, while even values sweep
        /// the grid cell by cell. The two flags are tested independently, so both can act in one
        /// call.
        /// </summary>
        public void ClearField()
        {
            if (scene.waitBeforeExitWin)
            {
                // Odd levels shrink the first node by 0.12 per call and blow it up once its scale
                // drops below zero. Example: from scale 1, nine shrink steps reach about -0.08,
                // and the tenth call removes the node.
                if (scene.LEVEL % 2 != 0)
                {
                    if (!scene.isOperating)
                    {
                        if (scene.nodesList.Count > 0)
                        {
                            if (scene.nodesList.ElementAt(0).scale >= 0)
                            {
                                scene.nodesList.ElementAt(0).scale -= 0.12f;
                            }
                            else
                            {
                                PuzzleGame1.Instance().mainScreen.GameSounds.playSmash = true;
                                scene.nodesList.ElementAt(0).Explosion(scene.nodesList.ElementAt(0).position, scene.nodesList.ElementAt(0).color, -100);
                                scene.nodesList.ElementAt(0).Explosion(scene.nodesList.ElementAt(0).position, scene.nodesList.ElementAt(0).color, -100);
                                scene.nodesList.ElementAt(0).Remove(null, scene.nodesList.ElementAt(0), null, null, true);
                            }
                        }
                    }
                    else
                    {
                        // While the scene is still busy, the sweep is handed to Update, which then
                        // removes nodes on every call.
                        waitUntillFinished = true;
                    }
                }
                else if(scene.LEVEL % 2 == 0)
                {
                    if (!scene.isOperating)
                    {
                        if (scene.nodesList.Count > 0)
                        {
                            // The timer must pass 4, so one cell is cleared on every fifth call.
                            removeNodeTimer++;
                            if(removeNodeTimer > 4)
                            {
                                foreach (Node node in scene.nodesList)
                                {
                                    // Every node at the cursor cell turns transparent and
                                    // explodes, tinted with the first node's colour.
                                    if (node.gridPoint == gridPoint)
                                    {
                                        node.color = Color.Transparent;

                                        PuzzleGame1.Instance().mainScreen.GameSounds.playSmash = true;
                                        node.Explosion(node.position, scene.nodesList.ElementAt(0).color, -100);
                                        node.Explosion(node.position, scene.nodesList.ElementAt(0).color, -100);
                                    }
                                }
                                // Cursor step: X runs from 1 to 8, and stepping on from 8 reaches
                                // 9, which wraps at once to X = 1 on the next row. For example,
                                // (8,2) becomes (1,3).
                                if (gridPoint.X < 9)
                                {
                                    gridPoint.X += 1;
                                }
                                if (gridPoint.X == 9)
                                {
                                    gridPoint.X = 1;
                                    gridPoint.Y += 1;
                                }
                                removeNodeTimer = 0;
                            }
                            
                            
                        }
                    }
                    else
                    {
                        waitUntillFinished = true;
                    }
                }
            }
            if (scene.waitBeforeExitLoose)
            {
                if (scene.LEVEL % 2 != 0)
                {
                    if (!scene.isOperating)
                    {
                        // A node is reddened only after the counter passes 6, i.e. on every
                        // seventh call; the counter resets only when a node is coloured.
                        redoutNodesCounter++;
                        if (redoutNodesCounter > 6)
                        {
                            if (scene.nodesList.Count > 0)
                            {
                                // Once i reaches the node count nothing more is coloured, though
                                // the counter keeps rising.
                                if (i < scene.nodesList.Count)
                                {
                                    scene.nodesList.ElementAt(i).color = Color.Red;
                                    scene.nodesList.ElementAt(i).Explosion(scene.nodesList.ElementAt(i).position, Color.Red, -10);
                                    i++;
                                    redoutNodesCounter = 0;
                                }
                                
                            }
                        }
                    }
                }
                else if (scene.LEVEL % 2 == 0)
                {
                    if (!scene.isOperating)
                    {
                        if (scene.nodesList.Count > 0)
                        {
                            removeNodeTimer++;
                            // The red sweep uses the same cursor and stepping as the win sweep but
                            // fires on every fourth call. Because gridPoint and removeNodeTimer
                            // are shared, it carries on from wherever they were left.
                            if (removeNodeTimer > 3)
                            {
                                foreach (Node node in scene.nodesList)
                                {
                                    if (node.gridPoint == gridPoint)
                                    {
                                        node.color = Color.Red;

                                        node.Explosion(node.position, Color.Red, -10);
                                    }
                                }
                                if (gridPoint.X < 9)
                                {
                                    gridPoint.X += 1;
                                }
                                if (gridPoint.X == 9)
                                {
                                    gridPoint.X = 1;
                                    gridPoint.Y += 1;
                                }
                                removeNodeTimer = 0;
                            }
                        }
                    }
                }
            }
        }

    }
}
