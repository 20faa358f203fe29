/*
 * A texture that turns about its own centre at a set position, adding speed to its rotation on
 * every Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzleGame.GameObjects
{
    public class SpinnerComponent
    {
        public Vector2 position;
        public Texture2D texture;

        public int colorType;
        public Vector2 origin;
        public float rot;
        public Rectangle sourceRectangle;
        public float speed;
        public bool isSpinning = false; 
        
        public SpinnerComponent(Texture2D texture, Vector2 position , float speed)
        {
            this.speed = speed;
            this.texture = texture;
            this.position = position;
            sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // With a centre origin, position marks the middle of the texture and the spin is about
            // that point.
            origin = new Vector2(texture.Width / 2, texture.Height / 2);
            rot = 0;
            
        }
        public void Update(GameTime gameTime)
        {
            // speed is added once per call whatever gameTime holds, so the rate depends on how
            // often Update runs. SpriteBatch reads the angle in radians, so at 60 calls per second
            // a speed of 0.006 turns about 0.36 radians per second.
            rot += speed;
        }

        public virtual void Draw(SpriteBatch classSprite)
        {
            classSprite.Draw(texture , position , sourceRectangle , Color.White , rot , origin ,1 , SpriteEffects.None , 1);
        }
    }
}
