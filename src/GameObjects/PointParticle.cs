/*
 * Moves a sprite in a straight line toward a destination and sets finshed once it passes that
 * destination's X. The constructor stores a unit direction, so speed is the pixel step per Update,
 * independent of frame time.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame.GameManagment;

namespace PuzzleGame.GameObjects
{
    class PointParticle
    {

        private Texture2D image;
        private Vector2 postion;
        private Vector2 destination;
        private Vector2 movement;
        private float speed;
        private Vector2 centerofscreen;
        public bool finshed;
        public Vector2 Postion 
        {
            get { return postion ; }
        }
        public Vector2 Destination 
        {
            get { return destination ; }
        }
        public PointParticle(Vector2 postion, Vector2 destination,
            Texture2D image, Vector2 centerofscreen, int speed)
        {

            this.image = image;
            this.postion = postion;
            this.destination = destination;           
            this.movement = this.destination - this.postion; 
            movement.Normalize();
            this.centerofscreen = centerofscreen;
            this.speed = speed;
            this.finshed = false;
           

        }

        public void Update(GameTime gameTime)
        {
            // Each call moves speed pixels along the unit vector; elapsed time is not used.
            postion = postion + (this.movement * speed);
           // Which way counts as passing depends on the destination's side of the screen centre.
           // With centre X 640 and destination X 100, the particle finishes once its X drops below
           // 100; with destination X 900, once its X exceeds 900.
           if(destination.X < centerofscreen.X)
           {
               if(destination.X > postion.X)
               {
                   finshed = true;
               }
           }
           else if(destination.X < postion.X)
           {
               finshed = true;
           }
        }

        public void Draw(SpriteBatch classSprite)
        {
            // Drawn at half scale, centred on its position by the half-size origin.
            classSprite.Draw(image, Postion, null, Color.White, 0, new Vector2(image.Width / 2, image.Height / 2), .5f,SpriteEffects.None, 0);
        }


    }
}
