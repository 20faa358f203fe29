/*
 * Swings a point back and forth along an arc of radius 290 above a given centre and returns the
 * point's position each frame; the angle and direction persist between calls.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace PuzzleGame.GameManagment
{
    class LightMovement
    {
        static float slices = MathHelper.Pi / 8.0f;
        Vector2 Postion;

        Vector2 centerPostion;
        float Rotation;
        bool goLeft;
        public LightMovement()
        {
            Rotation = slices;
        }
        /// <summary>
        /// The angle moves at 0.7 rad/s between pi/4 and 3pi/4 and turns only after crossing a
        /// bound, so it can overshoot by one frame's step; starting at pi/8, it first climbs into
        /// that range. Negated cos and sin put pi/2 at (0, -290), straight above screenCenter.
        /// </summary>
        public Vector2 Update( Vector2 screenCenter,GameTime gameTime)
        {
            float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            

            float lowEnd = slices * 2f;
            float HighEnd = slices * 6f;

            if (goLeft)
            {
                Rotation -= 0.7f * seconds;
  
                if (Rotation < lowEnd)
                {
                    goLeft = false;
                }
            }
            else
            {

                Rotation += 0.7f * seconds;
                                
                if (Rotation > HighEnd)
                {
                    goLeft = true;
                }
                    
            }
            
            centerPostion = screenCenter;
          
            Postion.X = ((float)(-Math.Cos(Rotation)) * 290) + screenCenter.X;

            Postion.Y = (float)((-Math.Sin(Rotation)) * 290) + screenCenter.Y;

            return Postion;




        }


    }
}
