using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Survival settings for one scene: sets the enemy start score by difficulty and maps the
    /// falling enemy score to a shared offset value.
    /// </summary>
    public class SurvivalMode
    {
        private Scene scene;
        private KeyboardState currKB = new KeyboardState();
        private KeyboardState prevKB = new KeyboardState();
        private bool startSetup = true;
        public int startScores;
        /// <summary>
        /// Static, so every SurvivalMode instance and any reader of this field share one value; each
        /// game's PointManager starts it at 1, and it stays 1 until the enemy score first drops to
        /// 90% of the start.
        /// </summary>
        public static double survivalOffset = 1;

        public SurvivalMode(Scene scene)
        {
            this.scene = scene;
            // Constructing this object switches the scene's feature flag to 1 as a side effect.
            scene.GAMEFEATURE = 1;

            switch (scene.DIFFICULTY)
            {
                case 0:
                    {
                        startScores = 2000;
                        break;
                    }
                case 1:
                    {
                        startScores = 3000;
                        break;
                    }
                case 2:
                    {
                        startScores = 9000;
                        break;
                    }
                // Any difficulty other than 0, 1 or 2 leaves startScores at 0, which puts every
                // enemy score of 0 or below in the last band and sets the offset to 0.
                default:
                    break;
            }
        }

        public void Update(GameTime gameTime)
        {
            currKB = Keyboard.GetState();
            Debugging();

            // Must run between reading the keyboard and saving prevKB so both states belong to the
            // same frame.
            ControlScoreBars();

            prevKB = currKB;
        }

        /// <summary>
        /// Bands are tenths of startScores, upper bound inclusive, lower bound exclusive, so at
        /// most one branch matches per call. With startScores 2000, a score of 1500 falls in (1400,
        /// 1600] and sets 0.80. The offsets do not fall steadily as the score drops. A score above
        /// 90% matches no branch and keeps the last value.
        /// </summary>
        private void ControlScoreBars()
        {
                        
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.9 &&
                scene.pointManager.TotalEnemyScore > startScores * 0.8)
            {
                survivalOffset = 0.90f;
            }
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.8 &&
                scene.pointManager.TotalEnemyScore > startScores * 0.7)
            {
                survivalOffset = 0.55f;
            }
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.7 &&
                scene.pointManager.TotalEnemyScore > startScores * 0.6)
            {
                survivalOffset = 0.65f;
            }
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.6 &&
                scene.pointManager.TotalEnemyScore > startScores * 0.5)
            {
                survivalOffset = 0.80f;
            }
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.5 &&
                scene.pointManager.TotalEnemyScore > startScores * 0.4)
            {
                survivalOffset = 0.70f;
            }
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.4 &&
                scene.pointManager.TotalEnemyScore > startScores * 0.3)
            {
                survivalOffset = 0.80f;
            }
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.3 &&
                scene.pointManager.TotalEnemyScore > startScores * 0.2)
            {
                survivalOffset = 0.40f;
            }
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.2 &&
                scene.pointManager.TotalEnemyScore > startScores * 0.1)
            {
                survivalOffset = 0.10f;
            }
            if (scene.pointManager.TotalEnemyScore <= startScores * 0.1)
            {
                survivalOffset = 0.00;
            }
        }



        void Debugging()
        {
            // Reads the keyboard directly instead of currKB, and fires on every frame the key is
            // held, not only on the first press.
            if (Keyboard.GetState().IsKeyDown(Keys.D1))
            {
                NodeHunter.FindNewTarget = true;
            }
        }
    }
}
