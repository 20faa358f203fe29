using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// A sprite that turns about its own centre by a fixed step on each update.
    /// </summary>
    class ClockSpinnerComp
    {
                #region Variables
        //Used to store the position & rotation
        public Vector2 position;
        //Used for storing the texture
        public Texture2D texture;     
        //Used to tint the texture
        public Color color;
        //Used for storing the texture to change
        public int colorType;
        //used for collision
        public Vector2 origin;
        //Used for storing the rotation
        public float rot;
        //used to scale the texture
        public float scale;
        //used to store the rectangle around the texture
        public Rectangle sourceRectangle;
        /// <summary>
        /// Radians added to rot on each Update call. A negative value turns the other way.
        /// </summary>
        public float speed;
        public bool isSpinning;
        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Constructor - needs to know the texture, position and speed
        /// </summary>
        public ClockSpinnerComp(Texture2D texture, Vector2 position, float speed)
        {
            //takes copy of variables
            this.speed = speed;
            this.texture = texture;
            this.position = position;
            //creates rectangle based on texture size
            sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            //find center of rectangle for collision
            origin = new Vector2(texture.Width / 2, texture.Height / 2);
            //setting inital colour when created
            color = Color.White;
            scale = 1;
            rot = 0;
        }
        #endregion
        
        #region Properties
        #endregion
        
        #region Methods
        /// <summary>
        /// Handles any updating of gameTime
        /// needs to know the game time
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            // The step is per call, not per second, so the spin rate follows the update rate: 0.05
            // at 60 updates a second is 3 radians a second.
            rot += speed;
        }

        public virtual void Draw(SpriteBatch classSprite)
        {
            // Rotation and scale pivot on origin, the texture centre, so position marks where that
            // centre lands. Layer depth 1 matters only in sorted SpriteBatch modes.
            classSprite.Draw(texture, position, sourceRectangle, color, rot, origin, scale, SpriteEffects.None, 1f);
        }
        #endregion
    }
}
