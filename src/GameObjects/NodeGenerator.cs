using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Sits above one board column and drops nodes into it while the column has room. Generator 3
    /// ("Trojan") also drops the player's trojan and generator 4 ("Shield") the released shield,
    /// one for each time the point manager raises their flag.
    /// </summary>
    public class NodeGenerator
    {
        Scene scene;
        Vector2 position;
        string kind;
        int index;
        Random random = new Random();
        Texture2D pixel;

        // Frames between two nodes in one column: a node falls 3 px a frame, so 24 frames keep
        // them at least one 70 px cell apart.
        const int emittDelay = 24;

        bool specialEmitted;

        /// <summary>
        /// The type of the last node emitted.
        /// </summary>
        public string type;
        /// <summary>
        /// Cleared by the hunters after a kill; the generator re-arms itself on its next update.
        /// </summary>
        public bool Emitt = true;
        /// <summary>
        /// Frames since the last node; set back to 0 to hold the column while the board settles.
        /// </summary>
        public int emittCounter;

        public NodeGenerator(Vector2 position, Scene scene, string kind, bool colourBlind, int index)
        {
            // The colour-blind textures are already in Scene's node fields, so colourBlind needs
            // nothing here.
            this.position = position;
            this.scene = scene;
            this.kind = kind;
            this.index = index;

            pixel = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            pixel.SetData(new[] { Color.White });
        }

        public void Update(GameTime gameTime, int rand, string preColour)
        {
            if (!Emitt)
            {
                Emitt = true;
                emittCounter = 0;
            }
            emittCounter++;

            // A lowered flag lets the next raise drop another special node.
            if (!DeployFlag())
            {
                specialEmitted = false;
            }

            if (emittCounter < emittDelay || NodesInColumn() >= 6)
            {
                return;
            }
            emittCounter = 0;

            if (DeployFlag() && !specialEmitted && !(kind == "Trojan" && scene.dontEverEmitTrojans))
            {
                specialEmitted = true;
                EmittSpecial();
            }
            else
            {
                EmittColour(position, rand, preColour);
            }
        }

        /// <summary>
        /// Fills every cell of this column at once, for a board that has just been cleared.
        /// </summary>
        public void SpawnNodes(GameTime gameTime)
        {
            foreach (NodeRectangle nr in scene.NodeRectList)
            {
                if (nr.gridPoint.X == index)
                {
                    Node node = EmittColour(nr.position, random.Next(0, 4), type);
                    node.isFalling = false;
                    node.isSettled = true;
                    node.gridPoint = nr.gridPoint;
                    nr.thisNode = node;
                    nr.isFull = true;
                    nr.wasFull = false;
                }
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            if (PuzzleGame1.debugBool)
            {
                classSprite.Draw(pixel, new Rectangle((int)position.X - 5, (int)position.Y - 5, 10, 10), Color.AliceBlue);
            }
        }

        /// <summary>
        /// Adds a colour node at pos. rand 0 to 3 picks red, yellow, green or blue; a colour equal
        /// to the previous generator's is moved on to the next, so neighbours rarely match.
        /// </summary>
        private Node EmittColour(Vector2 pos, int rand, string preColour)
        {
            string[] colours = { "Red", "Yellow", "Green", "Blue" };
            if (colours[rand] == preColour)
            {
                rand = (rand + 1) % 4;
            }

            Texture2D[] textures = { Scene.redNode, Scene.yellowNode, Scene.greenNode, Scene.blueNode };
            Color[] actualColours = { Color.Red, Color.Yellow, Color.Green, Color.Blue };

            return AddNode(pos, textures[rand], colours[rand], actualColours[rand]);
        }

        private void EmittSpecial()
        {
            if (kind == "Trojan")
            {
                AddNode(position, Scene.trojanNode, "trojanNode", Color.White);
                scene.console.Display(6);
                if (scene.tutorialManager != null && scene.tutorialManager.giveTrojanHalo)
                {
                    scene.tutorialManager.hightlightTrojan = true;
                }
            }
            else
            {
                AddNode(position, Scene.shieldNode, "shieldNode", Color.White);
                scene.console.Display(11);
                if (PuzzleGame1.Instance().mainScreen.GameSounds.playShieldDeploySoundOnce)
                {
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("firewallSafe");
                    PuzzleGame1.Instance().mainScreen.GameSounds.playShieldDeploySoundOnce = false;
                }
                if (scene.tutorialManager != null && scene.tutorialManager.giveSheildHalo)
                {
                    scene.tutorialManager.hightlightShield = true;
                }
            }
        }

        private Node AddNode(Vector2 pos, Texture2D texture, string nodeType, Color colour)
        {
            Node node = new Node(pos, scene, texture, nodeType);
            node.actualColour = colour;
            scene.nodesList.Add(node);
            type = nodeType;
            return node;
        }

        /// <summary>
        /// The point manager's request for this generator's special node.
        /// </summary>
        private bool DeployFlag()
        {
            if (kind == "Trojan")
            {
                return scene.pointManager.deployTrojan;
            }
            return kind == "Shield" && scene.pointManager.deployShield;
        }

        /// <summary>
        /// Nodes in this column, falling ones included.
        /// </summary>
        private int NodesInColumn()
        {
            int count = 0;
            foreach (Node node in scene.nodesList)
            {
                if (Math.Abs(node.position.X - position.X) < 35)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
