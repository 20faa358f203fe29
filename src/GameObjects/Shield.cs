using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Handles the position and scale of the shield icon, which is the shield on the darabars (e.g. the blue and red shields at the far left and far right of the screen). This class also adds a red 'stripe' to the shield each time the shield is impacted and allows for the glowing of the shield if the user has the advantage.
    /// </summary>
    public class Shield
    {							 
        public Scene scene;   
        public bool isPlayer;  
        public bool animate;		
        Vector2 intialPos;  
        bool moveLeft;
        int animationDuration; 
        public int attackCount { get; set; } 
        public int ShieldNumber { get; set; } 
        public bool IsTop { get; set; } 
        public bool IsShaded { get; set; } 

        bool hasHalo; 
        public bool HasHalo 
        {get{ return hasHalo; } set { hasHalo = value; } }
        Texture2D haloTexture; 
        public float haloScale;  
        Rectangle haloRect;   
        public List<BoolTexture> shieldNotchList = new List<BoolTexture>(); 
        public float minScore { get; set; } 
        public bool recordScore = true;

        Texture2D shieldTexture;
        public Vector2 position;
        public Texture2D texture;
        public Color color { get; set; } 
        public int colorType;
        Vector2 origin;
        float rot;
        float scale;
        Rectangle sourceRectangle;
        Rectangle sourceRect2;

        /// <summary>
        /// initializes a shield object.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="isPlayer"></param>
        /// <param name="position"></param>
        public Shield(Scene scene, bool isPlayer, Vector2 position)
        {
            this.isPlayer = isPlayer;
            this.scene = scene;
            this.position = position;
            intialPos = position;
            if (this.isPlayer)
            {
                shieldTexture = texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/ScoreShields/ScoreShieldBlue");
            }
            else
            {
                shieldTexture = texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/ScoreShields/ScoreShieldRed");
            }
            sourceRectangle = new Rectangle(0, 0, shieldTexture.Width, shieldTexture.Height);
            // Notches are always drawn from a fixed 65x65 corner of their texture, whatever that
            // texture's real size is.
            sourceRect2 = new Rectangle(0, 0, 65, 65);
            origin = new Vector2(shieldTexture.Width / 2, shieldTexture.Height / 2);
            color = Color.White;
            scale = 1;
            rot = 0f;
            haloTexture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/NodeHalo/Glow");
            haloScale = 1f;
            haloRect = new Rectangle(0, 0, haloTexture.Width, haloTexture.Height);
        }

        /// <summary>
        /// Updates the shield icon colour (i.e for when the user has the star powerup such that the enemy shield appears dull) and handles the placing of the stripes on the icon. If the shield icon is impacted X times, then a stripe will be added to the shield icon.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        { 
            Animate();
            if (shieldNotchList.Count > attackCount && attackCount >= 0)
            {
                shieldNotchList.RemoveAt(attackCount);
                return;
            }

            if (IsShaded)
            {
                // The shaded shield is grey with zero alpha; how it looks depends on the blend
                // state of the sprite batch.
                color = new Color(100, 100, 100, 0);
            }
            else
            {
                color = Color.White;
            }
        }
        
        /// <summary>
        /// Draws the shield icon and the halo icon if the shield has the halo power up.
        /// </summary>
        /// <param name="classSprite"></param>
        public virtual void Draw(SpriteBatch classSprite)
        {
            if (HasHalo)
            {
                scene.tutorialManager.PulseShieldHalo(this);
                // A rotation of 1 radian is passed for the halo, and at layer depth 1 it sorts
                // behind the shield at depth 0 when the batch sorts by depth.
                classSprite.Draw(haloTexture, position, haloRect, Color.White, 1, new Vector2(haloTexture.Width / 2, haloTexture.Height / 2), haloScale, SpriteEffects.None, 1f);
            }
            foreach (BoolTexture shieldNotchTexture in shieldNotchList)
            {
                // Each notch is turned 0.2 radians on top of its own Rot and drawn at two thirds
                // scale around its own texture centre.
                classSprite.Draw(shieldNotchTexture.texture, position, sourceRect2, color, 0.2f + shieldNotchTexture.Rot, new Vector2(shieldNotchTexture.texture.Width / 2, shieldNotchTexture.texture.Height / 2), 0.66f, SpriteEffects.None, 0f);
            }
            classSprite.Draw(shieldTexture, position, sourceRectangle, color, rot, origin, scale, SpriteEffects.None, 0f);
        }
        
        /// <summary>
        /// The shake runs for 9 frames and then snaps back to the start position. It moves 3 pixels
        /// a frame between X-3 and X+3. On the frame it turns round it can step back in the same
        /// frame.
        /// </summary>
        private void Animate()
        {
            if (animate == true)
            {
                animationDuration++;
                if (animationDuration < 10)
                {
                    if (moveLeft == false)
                    {
                        if (position.X < intialPos.X + 3)
                        {
                            position.X += 3;
                        }
                        else
                        {
                            moveLeft = true;
                        }
                    }
                    if (moveLeft == true)
                    {
                        if (position.X > intialPos.X - 3)
                        {
                            position.X -= 3;
                        }
                        else
                        {
                            moveLeft = false;
                        }
                    }
                }
                else
                {
                    position = intialPos;
                    animationDuration = 0;
                    animate = false;
                }
            }
        }
    }
}
