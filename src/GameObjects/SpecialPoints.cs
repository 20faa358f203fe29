/*
 * Shows a score banner, made of a message and an optional amount, at and just above
 * Scene.SceneOffSet for about 1200 ms, then sends point particles to one score bar. Either
 * generator method resets scene._displayPoints, fills the banner fields and adds the amounts to
 * the totals at once. Update runs the banner timer and calls Generate when it ends, while Draw
 * renders the banner as long as it is active.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace PuzzleGame.GameObjects
{
    public class SpecialPoints
    {
        Scene scene;
        bool specialDraw;
        public double specialDrawCount;
        string specialPointsDisplay;
        int specialPoints;
        /// <summary>
        /// Banner length in milliseconds, used by Update.
        /// </summary>
        double waitForSeconds = 1200;
        string textMessage;
        bool displayPoints;
        bool sendToPlayer;
        bool sendToEnemy;
        
        public SpecialPoints(Scene _scene)
        {
            scene = _scene;
        }

        public void Update(GameTime gameTime)
        {
            if (specialDraw)
            {
                // The particle list is emptied every frame while a banner shows.
                scene._pointParticals.pParticle.Clear();

                // Zero marks a banner that has not started timing. The start adds this frame's
                // elapsed time, which the next line takes off again: with 16.7 ms frames, 1216.7
                // becomes 1200, and the banner ends after 72 frames. A banner begun while another
                // is running keeps the remaining count.
                if (specialDrawCount == 0)
                {
                    specialDrawCount = gameTime.ElapsedGameTime.TotalMilliseconds + waitForSeconds;
                }

                specialDrawCount -= gameTime.ElapsedGameTime.TotalMilliseconds; 

                if (specialDrawCount <= 0)
                {
                    specialDraw = false;
                    specialDrawCount = 0;

                    // Each banner sets one of the flags, so its particles go to one bar.
                    if (sendToPlayer)
                    {
                        scene._pointParticals.Generate(specialPoints, scene.playerScoreBar.bottomSpinner.mainPosition);
                    }
                    else if (sendToEnemy)
                    {
                        scene._pointParticals.Generate(specialPoints, scene.enemyScoreBar.bottomSpinner.mainPosition);
                    }
                }
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            if (specialDraw)
            {
                // Each string is centred on its position by using half its measured size as the
                // origin. The border font is drawn first, in blue, and the regular font is drawn
                // over it in white.
                Vector2 FontOrigin = PuzzleGame1.pointFontRegular.MeasureString(textMessage) / 2;
                Vector2 FontOriginBorder = PuzzleGame1.pointFontBorder.MeasureString(textMessage) / 2;

                classSprite.DrawString(
                    PuzzleGame1.pointFontBorder, 
                    textMessage,
                    Scene.SceneOffSet + new Vector2(0,-40),
                    Color.Blue,
                    0,
                    FontOriginBorder,
                    1.0f,
                    SpriteEffects.None,
                    1);

                classSprite.DrawString(
                    PuzzleGame1.pointFontRegular,
                    textMessage,
                    Scene.SceneOffSet + new Vector2(0, -40),
                    Color.White,
                    0,
                    FontOrigin,
                    1.0f,
                    SpriteEffects.None,
                    1);


                // The origin is measured on the drawn amount, so the amount is centred.
                Vector2 FontOrigin2 = PuzzleGame1.pointFontRegular.MeasureString("" + specialPointsDisplay) / 2;
                Vector2 FontOriginBorder2 = PuzzleGame1.pointFontBorder.MeasureString("" + specialPointsDisplay) / 2;

                // specialPointsDisplay is null until a generator runs, hence the fallback to an
                // empty string.
                classSprite.DrawString(
                    PuzzleGame1.pointFontBorder,
                    specialPointsDisplay ?? "",
                    Scene.SceneOffSet,
                    Color.Blue,
                    0,
                    FontOriginBorder2,
                    1.0f,
                    SpriteEffects.None,
                    1);

                classSprite.DrawString(
                    PuzzleGame1.pointFontRegular,
                    specialPointsDisplay ?? "",
                    Scene.SceneOffSet,
                    Color.White,
                    0,
                    FontOrigin2,
                    1.0f,
                    SpriteEffects.None,
                    1);
            }
        }

        /// <summary>
        /// Starts a fixed "Perfect!" banner showing the player amount. Unlike
        /// ExtraSpecialPointsGen, it never explodes a score bar, even for a negative amount.
        /// </summary>
        public void SpecialPointsGen(int _enemyPoints, int _playerPoints)
        {
            scene._displayPoints.pointsDisplay = "";
            scene._displayPoints.count = 0;
            scene._displayPoints.countTimerRef = 700;
            scene._displayPoints.startTime = false;

            specialDraw = true;
            specialPointsDisplay = "" + _playerPoints;

            textMessage = "Perfect!";
            // The bonus particles go to the player bar.
            sendToPlayer = true;
            sendToEnemy = false;
            scene.pointManager.TotalPlayerScore += _playerPoints;
            scene.pointManager.TotalEnemyScore += _enemyPoints;
            specialPoints = _playerPoints;
        }

        /// <summary>
        /// Starts a banner with the given message. When displayPoints is false, no amount is shown;
        /// otherwise a positive player amount is shown in preference to a negative enemy amount.
        /// </summary>
        public void ExtraSpecialPointsGen(int _enemyPoints, int _playerPoints, string _textMessage, bool _displayPoints)
        {

            displayPoints = _displayPoints;

            scene._displayPoints.pointsDisplay = "";
            scene._displayPoints.count = 0;
            scene._displayPoints.countTimerRef = 700;
            scene._displayPoints.startTime = false;

            textMessage = _textMessage;
            specialDraw = true;

            if (!displayPoints)
            {
                specialPointsDisplay = "";
            }
            else if (_playerPoints > 0)
            {
                specialPointsDisplay = "" + _playerPoints;
            }
            else if (_enemyPoints < 0)
            {
                specialPointsDisplay = "" + _enemyPoints;
            }

            // The larger amount picks the bar, and a tie goes to the player; for (-50, -50), the
            // particles carry -50 to the player bar.
            if (_enemyPoints > _playerPoints)
            {
                sendToEnemy = true;
                sendToPlayer = false;
                specialPoints = _enemyPoints;
            }
            else
            {
                sendToEnemy = false;
                sendToPlayer = true;
                specialPoints = _playerPoints;
            }

            // A negative amount explodes that side's bar, and both bars can explode in one call.
            if (_playerPoints < 0)
            {
                scene.playerScoreBar.Explosion();
                scene.playerScoreBar.runExplosion = true;
            }
            if (_enemyPoints < 0)
            {
                scene.enemyScoreBar.Explosion();
                scene.enemyScoreBar.runExplosion = true;
            }

            // The totals change here, before the banner ends.
            scene.pointManager.TotalPlayerScore += _playerPoints;
            scene.pointManager.TotalEnemyScore += _enemyPoints;
        }
    }
}
