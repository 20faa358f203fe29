/*
 * Loads the scene background, a field image and two overlay textures once at construction, turns
 * the field image a quarter turn about its centre every 121 updates, and offers one draw method
 * per layer, so the caller chooses which layers to draw and in what order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameObjects.Animation;

namespace PuzzleGame.GameObjects
{
    public class BackView
    {
        Scene scene;
        public Texture2D backgroundImage;
        public Vector2 backgroundImagePos;
        public Vector2 backgroundImageOrigin;
        public float backgroundImageScale;
        public Rectangle backgroundImageRect;
        public float backgroundImageRot;
        public int rotCounter;

        Texture2D sceneBackground;

        Texture2D PCBalpha;
        Texture2D connector;

        AnimatedSprite playerHealthMon;
        Vector2 playerHealthMonPos;

        /// <summary>
        /// Loading happens here, so scene.content must be usable by the time the view is built.
        /// </summary>
        public BackView(Scene scene)
        {
            this.scene = scene;
            LoadContent();
        }

        public void LoadContent()
        {
            sceneBackground = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/sceneBack");
            backgroundImage = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/FieldBacks/FieldA");
            PCBalpha = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/PCB/PCBalpha");
            connector = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Background/PCB/PCBconnector");

            backgroundImageScale = 1;
            // These are integer halves, so a 301-pixel-wide image gets an origin X of 150. With
            // this origin and the position below, the image is centred on Scene.SceneOffSet and
            // turns about that point.
            backgroundImageOrigin = new Vector2(backgroundImage.Width / 2, backgroundImage.Height / 2);
            backgroundImageRect = new Rectangle(0, 0, backgroundImage.Width, backgroundImage.Height);

            backgroundImagePos = Scene.SceneOffSet;
            backgroundImageRot = 0;
        }

        public void Update(GameTime gameTime)
        {
            rotCounter++;
            // The counter reaches 121 before the test passes and then restarts at 0, so a quarter
            // turn (π/2) comes every 121 calls. The angle keeps adding up without wrapping.
            if (rotCounter > 120)
            {
                backgroundImageRot += (float)(Math.PI / 2);
                rotCounter = 0;
            }
        }

        public void DrawFieldback(SpriteBatch classSprite)
        {
            classSprite.Draw(backgroundImage, backgroundImagePos, backgroundImageRect, Color.White, backgroundImageRot, backgroundImageOrigin, backgroundImageScale, SpriteEffects.None, -1);
        }

        public void DrawFieldbackPause(SpriteBatch classSprite)
        {
            classSprite.Draw(PCBalpha, Vector2.Zero, Color.White);
        }

        public void DrawBack(SpriteBatch classSprite)
        {
            classSprite.Draw(sceneBackground, Vector2.Zero, Color.White);
        }

        public void DrawPCBAlpha(SpriteBatch classSprite)
        {
            classSprite.Draw(PCBalpha, Vector2.Zero, Color.White);
            classSprite.Draw(connector, Vector2.Zero, Color.White);
        }
    }
}
