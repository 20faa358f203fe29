/*
 * Draws one side's distributor panel: a back plate plus four link overlays, each shown only while
 * its link is flagged to draw. Update derives the scene's enemy and player bar-flash flags from
 * the scene's two distributors, then advances this instance's own links. It then calls
 * CheckHaloGlow, which gives every trojan and shield node a halo and switches on the matching
 * enemy or player link. Whether anything is drawn at all is fixed at construction by the enemy
 * shield count.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameObjects
{
    public class Distributor
    {
        private bool isPlayer, drawDistributers;
        private Texture2D backtexture;
        private Scene scene;

        private BoolTexture linkTexture1, linkTexture2, linkTexture3, linkTexture4;

        /// <summary>
        /// Links are stored in order link1 to link4, i.e. indices 0 to 3, and CheckHaloGlow
        /// addresses them by these indices.
        /// </summary>
        public List<BoolTexture> linksList = new List<BoolTexture>();

        public Vector2 position;

        /// <summary>
        /// The enemy and player versions load the same four-link layout from their own texture
        /// folders. The BoolTexture flag is true for every enemy link and false for every player
        /// link.
        /// </summary>
        public Distributor(Scene scene, Vector2 position, bool isPlayer)
        {
            this.isPlayer = isPlayer;
            this.position = position;
            this.scene = scene;


            if (!this.isPlayer)
            {
                backtexture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/EnemyDist/enemyMainDist");
                linkTexture1 = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/EnemyDist/link1"), true);
                linkTexture2 = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/EnemyDist/link2"), true);
                linkTexture3 = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/EnemyDist/link3"), true);
                linkTexture4 = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/EnemyDist/link4"), true);

                linksList.Add(linkTexture1);
                linksList.Add(linkTexture2);
                linksList.Add(linkTexture3);
                linksList.Add(linkTexture4);
            }
            else
            {
                backtexture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/PlayerDist/playerMainDist");
                linkTexture1 = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/PlayerDist/link1"), false);
                linkTexture2 = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/PlayerDist/link2"), false);
                linkTexture3 = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/PlayerDist/link3"), false);
                linkTexture4 = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Borders/PlayerDist/link4"), false);

                linksList.Add(linkTexture1);
                linksList.Add(linkTexture2);
                linksList.Add(linkTexture3);
                linksList.Add(linkTexture4);
            }

            // This is read only once, here, so an enemy with no shields at construction keeps this
            // distributor hidden even if shields are gained later.
            if (this.scene.enemyScoreBar.shieldList.Count == 0)
            {
                drawDistributers = false;
            }
            else if (this.scene.enemyScoreBar.shieldList.Count > 0)
            {
                drawDistributers = true;
            }

        }

        public void Update(GameTime gameTime)
        {
            // The flash flag becomes true as soon as one link draws, and the loop stops there. It
            // ends false only if no link draws, and stays untouched when the list is empty. Each
            // instance reads the scene's two distributors rather than itself, so either instance
            // sets both flags.
            foreach (BoolTexture link in scene.enemyDistribut.linksList)
            {
                if (link.draw)
                {
                    scene.flashEnemyBars = true;
                    break;
                }
                else if (!link.draw)
                {
                    scene.flashEnemyBars = false;
                }
            }

            foreach (BoolTexture link in scene.playerDistribut.linksList)
            {
                if (link.draw)
                {
                    scene.flashPlayerBars = true;
                    break;
                }
                else if (!link.draw)
                {
                    scene.flashPlayerBars = false;
                }
            }
            // Only this instance's own links are advanced.
            foreach (BoolTexture link in linksList)
            {
                link.Update(gameTime);
            }
            CheckHaloGlow();
        }

        public virtual void DrawShaders(SpriteBatch classSprite)
        {

        }
        /// <summary>
        /// Links are drawn over the back plate at the same position, in list order, each tinted
        /// with its own colour.
        /// </summary>
        public virtual void Draw(SpriteBatch classSprite)
        {
            if (drawDistributers)
            {
                classSprite.Draw(backtexture, position, Color.White);
                foreach (BoolTexture link in linksList)
                {
                    if (link.draw)
                    {
                        classSprite.Draw(link.texture, position, link.colour);
                    }
                }
            }

        }

        /// <summary>
        /// Links are only ever switched on here, never off.
        /// </summary>
        private void CheckHaloGlow()
        {
            for (int i = 0; i < scene.nodesList.Count; i++)
            {
                if (scene.nodesList.ElementAt(i).type == "trojanNode")
                {
                    
                    scene.nodesList.ElementAt(i).HasHalo = true;
                    // The same link, chosen by defaultDistPos, is set once per enemy shield. With
                    // no shields it is not set at all, and a negative defaultDistPos skips it.
                    for (int j = 0; j < scene.enemyScoreBar.shieldList.Count; j++)
                    {
                        if (scene.enemyScoreBar.defaultDistPos >= 0)
                        {
                            scene.enemyDistribut.linksList.ElementAt(scene.enemyScoreBar.defaultDistPos).draw = true;
                            scene.enemyDistribut.linksList.ElementAt(scene.enemyScoreBar.defaultDistPos).colour = Color.White;
                        }
                    }
                }
                else if (scene.nodesList.ElementAt(i).type == "shieldNode")
                {
                    scene.nodesList.ElementAt(i).HasHalo = true;
                    // The player link index equals the shield count, so 3 selects index 3 and 0
                    // selects index 0. Counts outside 0 to 3 switch nothing on.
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
                }
            }
        }
    }
}
