using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// The Bar notch class handles the various notches (the smaller lines on the scorebar) that go up the scorebar for each increment of score. The score increments is set in ScoreBar.cs to align with the shield icon.
    /// </summary>
    public class BarNotch
    {
        Scene scene;
        public Vector2 position;
        public Texture2D texture;
        public Color color;
        public int colorType;
        public Vector2 origin;
        public float rot;
        public float score { get; set; }
        public float scale;
        public Rectangle sourceRectangle;
        public bool isTop;
        /// <summary>
        /// The height of the all notches.
        /// </summary>
        public static int notchHeight;
        public bool isPlayer;
        Color flashColour;
        int flashColourint;
        int flashTime;
        /// <summary>
        /// Both times are counted in Update calls, not in seconds. The flash goes white, then
        /// colour, and restarts after 2 * flashTime calls.
        /// </summary>
        int okayFlashTime = 50; 
        int panicFlashTime = 5; 
        public bool draw = true;

        /// <summary>
        /// Initializes a bar notch object (but does not add it to the list, that occurs in scorebar.cs)
        /// </summary>
        /// <param name="position"></param>
        /// <param name="scene"></param>
        /// <param name="_isPlayer"></param>
        public BarNotch(Vector2 position, Scene scene, bool _isPlayer)
        {
            isPlayer = _isPlayer;
            this.scene = scene;
            this.position = position;
            if (isPlayer)
            {
                texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/Bar/PlayerNotch");
            }
            else
            {
                texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/Bar/EnemyNotch");
            }

            // This is a static field, so every new notch sets it again to 5 for all notches.
            notchHeight = 5;
            sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            origin = new Vector2(texture.Width / 2, texture.Height / 2);
            color = Color.White;
            scale = 1;
            rot = 0f;
            flashTime = okayFlashTime;
        }

        /// <summary>
        /// This method updates the various logic for the bar. For example, if the notch is the top notch and the monitor shows a panic state, the notches flash faster. 
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            // The score always comes from the enemy bar, even for player notches. Each 3 pixels
            // counts as one notch's points, plus one notch. For example, 30 pixels below the bar
            // at 10 points per notch gives 30/3*10+10 = 110.
            score = (float)((scene.enemyScoreBar.scoreBar.position.Y - this.position.Y) 
                / 3f * scene.enemyScoreBar.scoreBar.enemyPointsPerNotch
                + scene.enemyScoreBar.scoreBar.enemyPointsPerNotch);

            flashColourint ++;

            if (!isPlayer)
            {
                // When the counter equals flashTime exactly, none of these branches run, so the
                // previous colour stays for that one frame.
                if (flashColourint < flashTime)
                {
                    flashColour = Color.White;
                }
                if (flashColourint > flashTime)
                {
                    flashColour = Color.Red;
                }
                if (flashColourint > flashTime * 2)
                {
                    flashColourint = 0;
                }
            }
            if (isPlayer)
            {
                if (flashColourint < flashTime)
                {
                    flashColour = Color.White;
                }
                if (flashColourint > flashTime)
                {
                    flashColour = Color.Blue;
                }
                if (flashColourint > flashTime * 2)
                {
                    flashColourint = 0;
                }
            }

            if (isTop)
            {
                if (scene.banners.enemyMonitorCol == 3)
                {
                    if (!isPlayer)
                    {
                        scale = 2;
                        flashTime = panicFlashTime;
                    }
                }
                else
                {
                    scale = 1.4f;
                    flashTime = okayFlashTime;
                }

                // The player check comes after the enemy check, and its else branch only resets
                // player notches, so an enemy panic keeps its fast flash. The scale is then forced
                // to 1.4 in every case.
                if (scene.banners.playerMonitorCol == 2)
                {
                    if (isPlayer)
                    {
                        scale = 2;
                        flashTime = panicFlashTime;
                    }
                }
                else if (isPlayer)
                {
                    scale = 1.4f;
                    flashTime = okayFlashTime;
                }
                scale = 1.4f;

                color = flashColour;
            }
            else
            {
                scale = 1;
                color = Color.White;
            }
        }
        
        /// <summary>
        /// draws the notch texture.
        /// </summary>
        /// <param name="classSprite"></param>
        public virtual void Draw(SpriteBatch classSprite)
        {
            // can be used to debug the score bar, called in ScoreBar.cs
            if (draw)
            {
                classSprite.Draw(texture, position, sourceRectangle, color, rot, origin, scale, SpriteEffects.None, 1f);
            }
        }
    }
}
