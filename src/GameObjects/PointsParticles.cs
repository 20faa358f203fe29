/*
 * Spawns, moves and draws point particles: Generate adds a burst that starts near the scene offset
 * and heads for a destination, Update advances each one and drops finished ones, and Draw renders
 * the rest.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

using PuzzleGame.GameManagment;

namespace PuzzleGame.GameObjects
{
    class PointsParticles
    {
        public Scene scene;
        private Random random;
        public List<PointParticle> pParticle;
        /// <summary>
        /// All four entries are the same texture, so the random pick always returns
        /// Scene.particle1.
        /// </summary>
        List<Texture2D> textures = new List<Texture2D>();

        public PointsParticles(Scene scene)
        {
            this.scene = scene;
            textures.Add(Scene.particle1);
            textures.Add(Scene.particle1);
            textures.Add(Scene.particle1);
            textures.Add(Scene.particle1);

            pParticle = new List<PointParticle>();
            random = new Random();
        }

        private PointParticle GenerateNewParticles(Vector2 destination)
        {
            Texture2D texture = textures[random.Next(textures.Count)];

            // Random.Next excludes its upper bound, so each axis starts from 20 below to 19 above
            // the offset.
            Vector2 position = new Vector2(random.Next((int)(Scene.SceneOffSet.X - 20), (int)(Scene.SceneOffSet.X + 20)), random.Next((int)(Scene.SceneOffSet.Y - 20), (int)(Scene.SceneOffSet.Y + 20)));
            // Speed is a random value from 4 to 9 inclusive.
            int speed = random.Next(4, 10);

            return new PointParticle(position, destination, texture, Scene.SceneOffSet, speed);
        }

        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < pParticle.Count; i++)
            {
                pParticle[i].Update(gameTime);
                if (pParticle[i].finshed)
                {
                    // Stepping i back after RemoveAt keeps the element shifted into this slot from
                    // being skipped.
                    pParticle.RemoveAt(i);
                    i--;
                }
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            for (int i = 0; i < pParticle.Count; i++)
            {
                pParticle[i].Draw(classSprite);
            }
        }

        public void Generate(int points, Vector2 destination)
        {
            // The static offset is refreshed first because GenerateNewParticles reads it for the
            // spawn box and origin; zero or negative points add nothing.
            Scene.SceneOffSet = scene.mainRectangle.returnPos;
            for (int i = 0; i < points; i++)
            {
                pParticle.Add(GenerateNewParticles(destination));
            }
        }
    }
}
