/*
 * Spawns and animates a short burst of coloured particles at a point. While the flash window is
 * open, each Update adds one particle from each of four generators, and each generator throws
 * toward a different pair of velocity signs. Every update also ages all particles and drops those
 * whose lifetime is spent. The caller sets the position, colour and starting counter, then calls
 * Update and Draw each frame, and Draw forwards to each live particle. Each particle's texture is
 * picked at random from four loaded ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzleGame.GameObjects
{
    public class LosePointsExplode
    {
        public Vector2 position { get; set; }
        /// <summary>
        /// Each new particle picks its texture from this pool at random; the constructor fills it
        /// with the four loaded textures.
        /// </summary>
        private List<Texture2D> textures = new List<Texture2D>();
        private Texture2D particle1, particle2, particle3, particle4;
        public Color particleColour;
        private Random random;
        private List<Particle> particles;
        public float systemRotationX = 1;
        public float systemRotationY = -1;
        public float systemMinusRotationX = 0.45f;
        public float systemMinusRotationY = 0.5f;

        /// <summary>
        /// True while the burst is still emitting; Update clears it once flashBoolCounter reaches
        /// 4, and after that existing particles only age out.
        /// </summary>
        public bool flashBool;
        public int flashBoolCounter;

        public float rotationHolder;

        /// <summary>
        /// flashBoolCounter sets how far into the emission window the burst starts: from 0 it emits
        /// for three updates, from 2 for one, and from 3 or more for none.
        /// </summary>
        public LosePointsExplode(Vector2 position, Color color, int flashBoolCounter)
        {
            flashBool = true;
            particleColour = color;

            //----flash effect----
            if (flashBoolCounter != 0)
                this.flashBoolCounter = flashBoolCounter;
            else
                this.flashBoolCounter = 0;

            // The four textures are requested from the shared content manager each time a burst is
            // constructed.
            particle1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Particles/Particle1");
            particle2 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Particles/Particle2");
            particle3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Particles/Particle3");
            particle4 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Particles/Particle4");
            

            // New particles start at whatever position holds when they are generated, so moving
            // position moves later spawns but not ones already made.
            this.position = position;
            particles = new List<Particle>();
            random = new Random();

            textures.Add(particle1);
            textures.Add(particle2);
            textures.Add(particle3);
            textures.Add(particle4);
            
        }

        //--------------------------------------------------------------------------------------

        private Particle GenerateNewParticle1()
        {
            // Velocity components are each 1 to 9 because Next's upper bound is exclusive; angle
            // is a whole number 0 to 4, angular velocity and size fall in [0,1), and ttl is 5 to
            // 19.
            Texture2D texture = textures[random.Next(textures.Count)];
            Vector2 velocity = new Vector2(random.Next(1, 10), random.Next(1, 10));
            float angle = random.Next(0, 5);
            float angularVelocity = (float)random.NextDouble();
            float size = (float)random.NextDouble();
            int ttl = 5 + random.Next(15);

            return new Particle(texture, position, velocity, angle, angularVelocity, particleColour, size, ttl);
        }

        //--
        private Particle GenerateNewParticle2()
        {
            Texture2D texture = textures[random.Next(textures.Count)];
            // Differs from the first generator only in velocity: x is -10 to -1 and y is -5 to -1,
            // a narrower vertical spread.
            Vector2 velocity = new Vector2(random.Next(-10, 0), random.Next(-5, 0));
            float angle = random.Next(0, 5);
            float angularVelocity = (float)random.NextDouble();
            float size = (float)random.NextDouble();
            int ttl = 5 + random.Next(15);

            return new Particle(texture, position, velocity, angle, angularVelocity, particleColour, size, ttl);
        }

        //--
        private Particle GenerateNewParticle3()
        {
            Texture2D texture = textures[random.Next(textures.Count)];
            // x is 0 to 9 and y is -10 to -1, so x can be exactly 0 here, unlike the first
            // generator.
            Vector2 velocity = new Vector2(random.Next(0, 10), random.Next(-10, 0));
            float angle = random.Next(0, 5);
            float angularVelocity = (float)random.NextDouble();
            float size = (float)random.NextDouble();
            int ttl = 5 + random.Next(15);

            return new Particle(texture, position, velocity, angle, angularVelocity, particleColour, size, ttl);
        }

        //--
        private Particle GenerateNewParticle4()
        {
            Texture2D texture = textures[random.Next(textures.Count)];
            // x is -10 to -1 and y is 0 to 9; together the four generators cover all four sign
            // combinations, so the burst spreads diagonally in every direction.
            Vector2 velocity = new Vector2(random.Next(-10, 0), random.Next(0, 10));
            float angle = random.Next(0, 5);
            float angularVelocity = (float)random.NextDouble();
            float size = (float)random.NextDouble();
            int ttl = 5 + random.Next(15);

            return new Particle(texture, position, velocity, angle, angularVelocity, particleColour, size, ttl);
        }

        //--------------------------------------------------------------------------------------
        public void Update(GameTime gameTime)
        {
            //---flash effect---
            if (flashBool)
            {
                // The counter advances before the spawn check, so a burst started at 0 spawns on
                // counts 1, 2 and 3 and stops on 4: 3 updates × 4 particles = 12 particles.
                flashBoolCounter++;
                if (flashBoolCounter >= 4)
                {
                    flashBoolCounter = 0;
                    flashBool = false;
                }
            }

            // Number of four-particle sets added per emitting update.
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
            // Runs on every update, even after emission stops, so the burst fades out as lifetimes
            // run down.
            for (int particle = 0; particle < particles.Count; particle++)
            {
                particles[particle].Update();
                if (particles[particle].particleLifeTime <= 0)
                {
                    particles.RemoveAt(particle);
                    // Step back after RemoveAt so the particle that shifted into this index is
                    // still checked in the same pass rather than skipped.
                    particle--;
                }
                
            }
            
        }

        //--------------------------------------------------------------------------------------
        public void Draw(SpriteBatch spriteBatch)
        {
            // Once every particle has expired the list is empty and nothing is drawn.
            for (int index = 0; index < particles.Count; index++)
            {
                particles[index].Draw(spriteBatch);
            }
            
        }
    }
}
