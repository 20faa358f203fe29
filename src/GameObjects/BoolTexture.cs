/*
 * Holds a texture with its draw settings and clears draw about one second after it is set to true;
 * Update must be called every frame for that timeout to run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzleGame.GameObjects
{
     public class BoolTexture
    {
        #region props
        public Texture2D texture { get; set; }
        public bool draw { get; set; }
        public Color colour { get; set; }
        public float Rot { get; set; } 
        public int refID;
        public Vector2 pos;
        private double displayCounter { get; set; }
        private double displayTime = 0;
        public Rectangle sourceRect;
        public Vector2 origin;
        public bool isPlayer {get;set;}
        double count = 1000;
        public bool drawLater { get; set; }
        #endregion
        #region Intialize
            /// <summary>
            /// image must not be null, because its size sets sourceRect to the whole texture and
            /// origin to its centre. Halving is integer division, so a 33-px width gives an origin
            /// of 16.
            /// </summary>
            public BoolTexture(Texture2D image ,bool isPlayer)
        {
            texture = image;
            colour = Color.White;
            draw = false;
            this.isPlayer = isPlayer;
            
            sourceRect = new Rectangle(0, 0, texture.Width, texture.Height);
             origin = new Vector2((float)(texture.Width / 2), (float)(texture.Height / 2));
        }

        /// <summary>
        /// On the first frame with draw set, displayTime becomes that frame's elapsed time plus
        /// 1000 ms. With 16 ms frames that is 1016, and draw clears on the 64th frame (1024 &gt;
        /// 1016); both counters reset for the next time draw is set.
        /// </summary>
        public void Update(GameTime gameTime)
        {
              
            if (draw)
            {
                         if (displayTime == 0)
                             displayTime = gameTime.ElapsedGameTime.TotalMilliseconds + count;

                         displayCounter += gameTime.ElapsedGameTime.TotalMilliseconds;
                         if (displayCounter > displayTime)
                         {
                             displayTime = 0;
                             displayCounter = 0;
                             draw = false;
                         
                         }

            }
            
            

        }


        #endregion
    }
}
