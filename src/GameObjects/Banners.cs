/*
 * Draws the two side banners with drop shadows, and two health monitors whose colour reflects
 * score-bar state. The constructor loads all textures and places the banners relative to a
 * supplied offset. Each Update advances both monitor animations and then recomputes each monitor's
 * colour code from the scene's score bars. The enemy monitor turns red once its notch total drops
 * to 23% of its maximum or below. The player monitor turns green at 83% or above. The draw methods
 * turn each code into a texture and layer the colour panel, the animated sprite and a glare at the
 * matching banner's position.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame.GameObjects.Animation;

namespace PuzzleGame.GameObjects
{
    public class Banners
    {
        Scene scene;

        Vector2 offSet;
        Texture2D leftBanner;
        Texture2D rightBanner;
        Vector2 leftPos;
        Vector2 rightPos;

        Texture2D bannerShadow;

        AnimatedSprite enemyHealthMon;
        Vector2 enemyHealthMonPos;
        AnimatedSprite playerHealthMon;
        Vector2 playerHealthMonPos;

        Texture2D enemyMonitor;
        Texture2D playerMonitor;

        Texture2D blueMon;
        Texture2D greenMon;
        Texture2D redMon;
        Texture2D monitorGlare;
        Vector2 monitorPos;

        /// <summary>
        /// The colour codes are 1 blue, 2 green and 3 red; any other value draws blue.
        /// </summary>
        public int enemyMonitorCol = 1;
        public int playerMonitorCol = 1;

        public Banners(Scene scene, Vector2 _offSet)
        {
            this.scene = scene;
            offSet = _offSet;
            leftBanner = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/Banners/LeftBanner");
            rightBanner = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/Banners/RightBanner");
            bannerShadow = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/Banners/BannerShadow");
            // With an offset of (640, 400), leftPos is (290, 30) and rightPos is (930, 30).
            leftPos = offSet + new Vector2(-350, -370);
            rightPos = offSet + new Vector2(290, -370);

            //Monitor Glare
            monitorGlare = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/Banners/glare");

            //Monitor Colour
            blueMon = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/Banners/blueMon");
            greenMon = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/Banners/greenMon");
            redMon = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/Banners/redMon");

            //EnemyHealth Monitor
            enemyHealthMonPos = new Vector2(835, 58);
            enemyHealthMon = new AnimatedSprite(scene.content.Load<Texture2D>("Assets/SpriteSheets/MainScene/New"), 40, 26, 8, enemyHealthMonPos, 0);

            //PlayerHealth Monitor
            playerHealthMonPos = new Vector2(192, 58);
            playerHealthMon = new AnimatedSprite(scene.content.Load<Texture2D>("Assets/SpriteSheets/MainScene/New"), 40, 26, 8, playerHealthMonPos, 0);

            enemyHealthMon.draw = true;
            enemyHealthMon.runAnimation = true;
            enemyHealthMon.frameSpeed = 10;
            // Only the enemy monitor gets a starting frame of 4; the player monitor keeps whatever
            // frame AnimatedSprite begins with.
            enemyHealthMon.currentFrame = 4;

            playerHealthMon.draw = true;
            playerHealthMon.runAnimation = true;
            playerHealthMon.frameSpeed = 10;
        }

        public void Update(GameTime gameTime)
        {
            playerHealthMon.Update(gameTime);
            enemyHealthMon.Update(gameTime);

            // Colours are recomputed every frame after the animations advance, so each draw
            // reflects the current score bars.
            UpdateEnemyHealthMon();
            UpdatePlayerHealthMon();
        }

        public virtual void Draw(SpriteBatch classSprite)
        {
            // Shadows are drawn first, shifted 10 left and 13 up, so the banners drawn next cover
            // all but their edge.
            classSprite.Draw(bannerShadow, leftPos - new Vector2(10, 13), Color.White);
            classSprite.Draw(bannerShadow, rightPos - new Vector2(10, 13), Color.White);
            classSprite.Draw(leftBanner, leftPos, Color.White);
            classSprite.Draw(rightBanner, rightPos, Color.White);
        }

        public void DrawEnemyHealthMonitor(SpriteBatch classSprite)
        {
            switch (enemyMonitorCol)
            {
                case 1:
                    enemyMonitor = blueMon;
                    break;
                case 2:
                    enemyMonitor = greenMon;
                    break;
                case 3:
                    enemyMonitor = redMon;
                    break;
                default:
                    enemyMonitor = blueMon;
                    break;
            }
            // Layer order matters: the colour panel goes first, then the animated sprite, and the
            // glare last so it sits over both.
            classSprite.Draw(enemyMonitor, rightPos, Color.White);
            enemyHealthMon.DrawRegular(classSprite);

            classSprite.Draw(monitorGlare, rightPos, Color.White);
        }

        public void UpdateEnemyHealthMon()
        {
            // With 10 points per notch and 5 notches, the total is 50. Against a maximum of 250,
            // the threshold is 57.5, so the monitor turns red. A total exactly at the threshold
            // also counts as red.
            if (scene.enemyScoreBar.scoreBar.enemyPointsPerNotch * scene.enemyScoreBar.scoreBar.notchList.Count <= scene.enemyScoreBar.scoreBar.maxScoreEnemy * 0.23f)
            {
                enemyMonitorCol = 3;
            }
            else
            {
                enemyMonitorCol = 1;
            }
        }

        public void DrawPlayerHealthMonitor(SpriteBatch classSprite)
        {
            switch (playerMonitorCol)
            {
                case 1:
                    playerMonitor = blueMon;
                    break;
                case 2:
                    playerMonitor = greenMon;
                    break;
                case 3:
                    playerMonitor = redMon;
                    break;
                default:
                    playerMonitor = blueMon;
                    break;
            }

            classSprite.Draw(playerMonitor, leftPos, Color.White);
            playerHealthMon.DrawRegular(classSprite);

            classSprite.Draw(monitorGlare, leftPos, Color.White);
        }

        public void UpdatePlayerHealthMon()
        {
            // With 10 points per notch and 21 notches, the total is 210. Against a maximum of 250,
            // the threshold is 207.5, so the monitor turns green. Anything below the threshold
            // returns it to blue.
            if (scene.playerScoreBar.scoreBar.playerPointsPerNotch * scene.playerScoreBar.scoreBar.notchList.Count >= scene.playerScoreBar.scoreBar.maxScorePlayer * 0.83f)
            {
                playerMonitorCol = 2;
            }
            else
            {
                playerMonitorCol = 1;
            }
        }
    }
}
