using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace PuzzleGame.GameObjects
{  
    /// <summary>
    /// Furnishes the handling of the explode particle effect (using the Particle class) when nodes are removed from the scene. Removed nodes are added to the particle list and their coordinates and colour can then be applied to the particle holder, creating particles appearing to spawn at that node's position. The velocity of the particles relative to the colour of the nodes causes a desired effect.
    /// </summary>
    public class ExplodeNodes
    {
        /// <summary>
        /// Position of the node.
        /// </summary>
        public Vector2 position { get; set; } 
        /// <summary>
        /// Colour of the node.
        /// </summary>
        public Color particleColour; 

        Random random;
        List<Texture2D> textures = new List<Texture2D>();
        List<Particle> particles;
        /// <summary>
        /// Can be used to add Colour-based or colour-independent velocity
        /// to mimic the effect of implosion/explosion. e.g. Red = moves up,
        /// White = moves broadly.
        /// </summary>
        public float systemRotationX = 1f, systemRotationY = -1f,
                       systemMinusRotationX = 0.45f, systemMinusRotationY = 0.5f;
        public bool flashBool;
        public int flashBoolCounter;
        public float rotationHolder;
        //  Allows for several explode effects in quick succession.
        //  For example if we match J-Block 3-in-a-rows.

        /// <summary>
        ///  Accepts a colour and a counter to initialize the particle list/holder.
        /// </summary>
        /// <param name="_position"></param>
        /// <param name="_color"></param>
        /// <param name="_flashBoolCounter"></param>
        public ExplodeNodes(Vector2 _position, Color _color, int _flashBoolCounter)
        {         
            flashBool = true;
            particleColour = _color;

            if (_flashBoolCounter != 0)
            {
                flashBoolCounter = _flashBoolCounter;
            }
            else
            {
                flashBoolCounter = 0;
            }       
            position = _position;
            particles = new List<Particle>();
            // Each instance seeds its own Random from the clock, so explosions created in the same
            // tick can produce the same particle pattern.
            random = new Random();
            // The Scene particle textures are static and must be loaded before any explosion is
            // created.
            textures.Add(Scene.particle1);
            textures.Add(Scene.particle2);
            textures.Add(Scene.particle3);
            textures.Add(Scene.particle4);
        }

        /// <summary>
        /// The next four functions generate the particles, making the textures appear
        /// bi-directional and increasing the breadth of the effect.
        /// </summary>
        /// <returns></returns>
        private Particle GenerateNewParticle1()
        {
            //Texture
            Texture2D texture = textures[random.Next(textures.Count)];

            //Position
            Vector2 position = this.position;

            //Velocity
            Vector2 velocity = new Vector2((float)(random.Next(1, 10)),
                                            (float)(random.Next(1, 10)));

            //Rotation
            float rotation = random.Next(0, 5);

            //Speed
            float speed = (float)random.NextDouble();

            //Size
            float size = (float)random.NextDouble();

            //LifeTime
            int particleLifeTime = 5 + random.Next(20);


            //return particle
            return new Particle(texture, position, velocity, rotation, speed, particleColour, size, particleLifeTime);


        }
        private Particle GenerateNewParticle2()
        {
            //Texture
            Texture2D texture = textures[random.Next(textures.Count)];

            //Position
            Vector2 position = this.position;

            //Velocity
            Vector2 velocity = new Vector2((float)(random.Next(-10, 0)),
                                            (float)(random.Next(-5, 0)));

            //Rotation
            float rotation = random.Next(0, 5);

            //Speed
            float speed = (float)random.NextDouble();

            //Size
            float size = (float)random.NextDouble();

            //LifeTime
            int particleLifeTime = 5 + random.Next(20);


            //return particle
            return new Particle(texture, position, velocity, rotation, speed, particleColour, size, particleLifeTime);


        }
        private Particle GenerateNewParticle3()
        {
            //Texture
            Texture2D texture = textures[random.Next(textures.Count)];

            //Position
            Vector2 position = this.position;

            //Velocity
            Vector2 velocity = new Vector2((float)(random.Next(0, 10)),
                                            (float)(random.Next(-10, 0)));

            //Rotation
            float rotation = random.Next(0, 5);

            //Speed
            float speed = (float)random.NextDouble();

            //Size
            float size = (float)random.NextDouble();

            //LifeTime
            int particleLifeTime = 5 + random.Next(20);


            //return particle
            return new Particle(texture, position, velocity, rotation, speed, particleColour, size, particleLifeTime);
        }
        private Particle GenerateNewParticle4()
        {
            //Texture
            Texture2D texture = textures[random.Next(textures.Count)];

            //Position
            Vector2 position = this.position;

            //Velocity
            Vector2 velocity = new Vector2((float)(random.Next(-10, 0)),
                                            (float)(random.Next(0, 10)));

            //Rotation
            float rotation = random.Next(0, 5);

            //Speed
            float speed = (float)random.NextDouble();

            //Size
            float size = (float)random.NextDouble();

            //LifeTime
            int particleLifeTime = 5 + random.Next(20);


            //return particle
            return new Particle(texture, position, velocity, rotation, speed, particleColour, size, particleLifeTime);
        }
        public void Update(GameTime gameTime)
        {
            if (flashBool)
            {
                flashBoolCounter++;
                if (flashBoolCounter >= 4)
                {
                    flashBoolCounter = 0;
                    flashBool = false;
                }
            }

            // Each spawning frame adds total * 4 particles, one from each quadrant generator.
            int total = 1;

            if (flashBool)
            {
                for (int i = 0; i < total; i++)
                {
                    particles.Add(GenerateNewParticle1());
                    particles.Add(GenerateNewParticle2());
                    particles.Add(GenerateNewParticle3());
                    particles.Add(GenerateNewParticle4());
                }
            }

            for (int particle = 0; particle < particles.Count; particle++)
            {
                particles[particle].Update();
                if (particles[particle].particleLifeTime <= 0)
                {
                    // The index is stepped back after RemoveAt so the particle that moves into
                    // this slot is still updated this frame.
                    particles.RemoveAt(particle);
                    particle--;
                }
            }
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            for (int particle = 0; particle < particles.Count; particle++)
            {
                particles[particle].Draw(spriteBatch);
            }
        }
    }
}
