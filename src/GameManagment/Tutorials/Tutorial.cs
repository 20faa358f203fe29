/*
 * Runs the scripted tutorial for the early levels of game mode 0 by flipping flags on the shared
 * Scene. Update fires only while the tutorial is not cancelled, and hands off to one SetupLevel
 * method picked by scene.LEVEL. Those methods turn trojan emission on or off, set score caps,
 * start the hunters and switch halos. One frame counter, haloScaleCounter, cycles through 0–179,
 * and every Pulse method reads it to grow a halo during the first half of a cycle and shrink it
 * during the second. DrawHalo must run inside an active SpriteBatch. It places the glow over fixed
 * grid cells, and it also changes link visibility and bar flashing whenever a highlight flag is
 * set.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameObjects;

namespace PuzzleGame.GameManagment.Tutorials
{
    public class Tutorial
    {

        Scene scene;

        private Texture2D haloTexture;
        public float haloScale;
        private Vector2 haloPos;
        private Rectangle haloRect;

        /// <summary>
        /// Shared pulse clock. TutorialRun wraps it to 0 on reaching 180, and SetupLevel2 also
        /// advances and wraps it.
        /// </summary>
        private int haloScaleCounter;

        /// <summary>
        /// The giveTrojanHalo and giveSheildHalo flags are only ever set true in this class (by
        /// SetupLevel3). The hightlight flags are read by DrawHalo and cleared by SetupLevel6.
        /// </summary>
        public bool giveTrojanHalo;
        public bool hightlightTrojan;
        public bool giveSheildHalo;
        public bool hightlightShield;

        /// <summary>
        /// Lets SetupLevel3 turn trojan emission back on only once. After that first pass it stays
        /// false.
        /// </summary>
        public bool hightLightOnce = true;

        public Tutorial(Scene _scene)
        {
            scene = _scene;
            // Loads through the game's single ContentManager. haloRect below spans the whole
            // texture, so the full glow image is drawn.
            haloTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/NodeHalo/Glow");
            haloScale = 1;
            haloRect = new Rectangle(0, 0, haloTexture.Width, haloTexture.Height);
            giveTrojanHalo = false;
        }

        public virtual void Update(GameTime gameTime)
        {
            // GAMEMODE 0 is the only mode in which any tutorial step or the pulse counter
            // advances.
            if (scene.GAMEMODE == 0 && scene.CANCELTUTORIAL == false)
            {
                TutorialRun();
            }

        }

        private void TutorialRun()
        {
            if (scene.CANCELTUTORIAL == false)
            {
                // The level checks are independent ifs, but LEVEL holds one value, so at most one
                // SetupLevel runs per update. Levels 1 and above 8 run no setup, though the
                // counter below still advances.
                if (scene.LEVEL == 2)
                {
                    SetupLevel2();
                }

                if (scene.LEVEL == 3)
                {
                    SetupLevel3();
                }

                if (scene.LEVEL == 4)
                {
                    SetupLevel4();
                }

                if (scene.LEVEL == 5)
                {
                    SetupLevel5();
                }

                if (scene.LEVEL == 6)
                {
                    SetupLevel6();
                }

                if (scene.LEVEL == 7)
                {
                    SetupLevel7();
                }

                if (scene.LEVEL == 8)
                {
                    SetupLevel8();
                }

            }

            // Advances once per update after the level step. In level 2, SetupLevel2 has already
            // advanced it, so there the cycle moves two per update and lasts 90 updates.
            haloScaleCounter++;
            if (haloScaleCounter >= 180)
            {

                haloScaleCounter = 0;
                //reset shields and nodes
                if (scene.enemyScoreBar.shieldList.Count > 0)
                {
                    scene.enemyScoreBar.shieldList.ElementAt(0).haloScale = 1;
                }
                scene.tutWindow.haloScale = 1;
                haloScale = 1;


            }
            
        }

        /// <summary>
        /// From 1, the scale rises by 0.0005 for counters 0–89 (+0.045), is unchanged at 90 because
        /// both branches apply, then falls for 91–179 (−0.0445). It peaks near 1.045 and ends near
        /// 1.0005 before the wrap in TutorialRun resets it to exactly 1.
        /// </summary>
        public void PulseInPlace()
        {
            if (haloScaleCounter <= 90)
            {
                haloScale = haloScale + 0.0005f;
            }

            if (haloScaleCounter >= 90)
            {
                haloScale = haloScale - 0.0005f;
            }

            if (haloScaleCounter >= 180)
            {
                haloScale = 1f;
            }
        }
        
        /// <summary>
        /// Same shape as PulseInPlace with a 0.0004 step, so a node halo peaks near 1.036. The
        /// counter wrap does not reset node scales; SetupLevel2 resets them when the counter is 0.
        /// </summary>
        public void PulseNodeHalo(Node n)
        {
            if (haloScaleCounter <= 90)
            {
                n.haloScale = n.haloScale + 0.0004f;
            }

            if (haloScaleCounter >= 90)
            {
                n.haloScale = n.haloScale - 0.0004f;
            }

            if (haloScaleCounter >= 180)
            {
                n.haloScale = 1f;
            }

        }

        /// <summary>
        /// A 0.001 step makes the shield halo peak near 1.09 over one cycle.
        /// </summary>
        public void PulseShieldHalo(Shield s)
        {
            if (haloScaleCounter <= 90)
            {
                s.haloScale = s.haloScale + 0.001f;
            }

            if (haloScaleCounter >= 90)
            {
                s.haloScale = s.haloScale - 0.001f;
            }

            if (haloScaleCounter >= 180)
            {
                s.haloScale = 1f;
            }
        }

        /// <summary>
        /// Same 0.001 step as the shield pulse. The tutorial window's scale is reset to 1 by the
        /// counter wrap in TutorialRun and SetupLevel2.
        /// </summary>
        public void PulseSymbolHalo(TutorialWindow _tutWindow)
        {
            if (haloScaleCounter <= 90)
            {
                _tutWindow.haloScale = _tutWindow.haloScale + 0.001f;
            }

            if (haloScaleCounter >= 90)
            {
                _tutWindow.haloScale = _tutWindow.haloScale - 0.001f;
            }

            if (haloScaleCounter >= 180)
            {
                _tutWindow.haloScale = 1f;
            }
        }

        private void SetupLevel2()
        {
            // Level 2 stops trojans for its whole duration and removes every node halo.
            scene.dontEverEmitTrojans = true;
            foreach (Node n in scene.nodesList)
            {
                n.HasHalo = false;
                if (haloScaleCounter == 0)
                {
                    n.haloScale = 1;
                }
            }

            // The first enemy shield glows only while the tutorial window has the game frozen.
            // ElementAt(0) throws if the enemy has no shield yet, so this level needs at least
            // one.
            if (scene.tutWindow.FreezeGame == true)
            {
                scene.enemyScoreBar.shieldList.ElementAt(0).HasHalo = true;
            }

            else
            {
                scene.enemyScoreBar.shieldList.ElementAt(0).HasHalo = false;
            }

            // A second advance of the shared counter in the same update as TutorialRun.
            haloScaleCounter++;
            if (haloScaleCounter >= 180)
            {

                haloScaleCounter = 0;
                //reset shields and nodes
                scene.enemyScoreBar.shieldList.ElementAt(0).haloScale = 1;
                //tutorialWindow halo as well

                scene.tutWindow.haloScale = 1;


            }
            

        }

        private void SetupLevel3()
        {
            PulseInPlace();
            if (scene.GAMEMODE == 0 && scene.LEVEL == 3 && scene.CANCELTUTORIAL == false)
            {
                // The threshold is 40% of the enemy maximum, e.g. maxScoreEnemy 1000 gives 400.
                // Below it, the first pass re-enables trojans and every later pass returns at
                // once. At or above it, trojans stop and both halo flags are set on every update.
                if (scene.pointManager.TotalEnemyScore < scene.playerScoreBar.scoreBar.maxScoreEnemy * .40)
                {
                    if (hightLightOnce)
                    {
                        scene.dontEverEmitTrojans = false;
                        hightLightOnce = false;
                    }

                    else
                    {
                        return;
                    }


                }
                else
                {
                    scene.dontEverEmitTrojans = true;

                    giveTrojanHalo = true;
                    giveSheildHalo = true;
                }

            }
        }

        private void SetupLevel4()
        {
                // Runs every update in level 4, keeping the player cap 300 above the enemy's, e.g.
                // 1000 becomes 1300. It is not indented like the lines below, but it is not
                // conditional.
                scene.playerScoreBar.scoreBar.maxScorePlayer = scene.enemyScoreBar.scoreBar.maxScoreEnemy + 300;

            // Both branches check the count, so unlike level 2 an empty shield list is tolerated
            // here.
            if (scene.tutWindow.FreezeGame == true && scene.enemyScoreBar.shieldList.Count > 0)
            {
                scene.enemyScoreBar.shieldList.ElementAt(0).HasHalo = true;
            }
            else if (scene.enemyScoreBar.shieldList.Count >0)
            {
                scene.enemyScoreBar.shieldList.ElementAt(0).HasHalo = false;
            }

            scene.dontEverEmitTrojans = false;

        }

        private void SetupLevel5()
        {
        }

        private void SetupLevel6()
        {
            // Clears the highlight flags, so DrawHalo stops drawing glows and stops changing link
            // visibility from level 6 on.
            scene.dontEverEmitTrojans = false;
            hightlightTrojan = false;
            hightlightShield = false;


            foreach (Node n in scene.nodesList)
            {
                n.HasHalo = false;
            }

        }

        private void SetupLevel7()
        {
            // Spins the tutorial window 0.05 rad per update, so a full turn takes about 126
            // updates.
            scene.tutWindow.rotation = scene.tutWindow.rotation + 0.05f;

            scene.dontEverEmitTrojans = false;
            scene.playerScoreBar.scoreBar.maxScorePlayer = 2500;
                // The trojan hunter starts only while the enemy has fewer than 7 shields. It is
                // set true here and never set false in this class.
                if (scene.pointManager.noOfEnemyShields < 7)
                {
                    scene._RunTrojanHunter = true;
                }

        }

        private void SetupLevel8()
        {
            scene.tutWindow.rotation = scene.tutWindow.rotation + 0.05f;

            scene.dontEverEmitTrojans = false;
            scene.playerScoreBar.scoreBar.maxScorePlayer = 2500;
            // In level 8 the trojan hunter always runs, and the shield hunter is added below 7
            // enemy shields.
            scene._RunTrojanHunter = true;
            if (scene.pointManager.noOfEnemyShields < 7)
            {
                scene._RunShieldHunter = true;
            }
        }

        public void DrawHalo(SpriteBatch classSprite)
        {


            // If no rectangle sits at grid point (6,4), haloPos keeps its last value and the glow
            // draws there.
            if (hightlightTrojan == true && scene.CANCELTUTORIAL == false)
            {
                foreach (NodeRectangle nRec in scene.NodeRectList)
                {
                    if (nRec.gridPoint == new Point(6, 4))
                    {
                        haloPos = nRec.position;
                        break;
                    }
                }

                // Shows only enemy link 3 and starts the enemy bar flash on every draw while the
                // flag is set, in any level. Only the sprite draw below is limited to level 3.
                // ElementAt needs at least four links.
                scene.enemyDistribut.linksList.ElementAt(3).draw = true;
                scene.enemyDistribut.linksList.ElementAt(0).draw = false;
                scene.enemyDistribut.linksList.ElementAt(1).draw = false;
                scene.enemyDistribut.linksList.ElementAt(2).draw = false;
                scene.flashEnemyBars = true;
                if (scene.GAMEMODE == 0 && scene.LEVEL == 3 && scene.CANCELTUTORIAL == false)
                {
                    // The origin is the texture centre, so haloPos is the glow's middle. The scale
                    // comes from PulseInPlace, and the 1f argument is a rotation in radians.
                    classSprite.Draw(haloTexture, haloPos, haloRect, Color.White, 1f, new Vector2(haloTexture.Width / 2, haloTexture.Height / 2), haloScale, SpriteEffects.None, 1);
                }

            }

            // Checked after the trojan block, so when both flags are set both glows draw, and
            // haloPos ends on cell (1,3).
            if (hightlightShield == true && scene.CANCELTUTORIAL == false)
            {
                foreach (NodeRectangle nRec in scene.NodeRectList)
                {
                    if (nRec.gridPoint == new Point(1, 3))
                    {
                        haloPos = nRec.position;
                        break;
                    }
                }
                // The mirror of the trojan case on the player side: only player link 0 is shown
                // and the player bars flash.
                scene.playerDistribut.linksList.ElementAt(0).draw = true;
                scene.playerDistribut.linksList.ElementAt(1).draw = false;
                scene.playerDistribut.linksList.ElementAt(2).draw = false;
                scene.playerDistribut.linksList.ElementAt(3).draw = false;
                scene.flashPlayerBars = true;
                if (scene.GAMEMODE == 0 && scene.LEVEL == 3 && scene.CANCELTUTORIAL == false)
                {
                    classSprite.Draw(haloTexture, haloPos, haloRect, Color.White, 1f, new Vector2(haloTexture.Width / 2, haloTexture.Height / 2), haloScale, SpriteEffects.None, 1);
                }

            }
        }

    }
}
