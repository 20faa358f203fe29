/*
 * Draws a fixed backing texture with six layers stacked on it, placed 420 pixels below the given
 * position. Setting isSpinning starts a timed burst: Update counts calls and, for 79 of them,
 * updates every component and marks it spinning, then resets the counter and clears isSpinning.
 * Draw renders the backing first and then the components over it in list order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace PuzzleGame.GameObjects
{
    public class Spinner     
    {

        public Texture2D resavoir;
        public Texture2D componentTexture1;
        public Texture2D componentTexture2;
        public Texture2D componentTexture3;
        public Texture2D componentTexture4;
        public Texture2D componentTexture5;
        public Texture2D componentTexture6;

        public List<SpinnerComponent> spinnerList = new List<SpinnerComponent>();

        public Vector2 mainPosition;

        Vector2 resavoirOrigin;
        Rectangle resavoirRectangle;

        public Scene scene;

        public bool isSpinning = false;

        public int isSpinningCounter = 0;

        public Spinner(Scene scene, Vector2 position)
        {
            // Every layer shares this centre; for example, a position of (100, 50) puts the lock
            // at (100, 470).
            mainPosition = position + new Vector2(0.0f, 420.0f);
            this.scene = scene;

            resavoir = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/SpinningLock/res");
            // The origin is the texture centre, so mainPosition is where the backing is centred
            // rather than its top-left corner.
            resavoirOrigin = new Vector2(resavoir.Width / 2, resavoir.Height / 2);
            resavoirRectangle = new Rectangle(0, 0, resavoir.Width, resavoir.Height);

            componentTexture1 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/SpinningLock/element1");
            componentTexture2 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/SpinningLock/element2");
            componentTexture3 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/SpinningLock/element3");
            componentTexture4 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/SpinningLock/element4");
            componentTexture5 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/SpinningLock/element5");
            componentTexture6 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/SpinningLock/element6");

            // List order sets the layering, because Draw renders later entries over earlier ones.
            // Each layer gets its own third argument, two of them negative.
            spinnerList.Add(new SpinnerComponent(componentTexture1, mainPosition, 0.1f));
            spinnerList.Add(new SpinnerComponent(componentTexture2, mainPosition, -0.03f));
            spinnerList.Add(new SpinnerComponent(componentTexture3, mainPosition, 0.06f));
            spinnerList.Add(new SpinnerComponent(componentTexture4, mainPosition, -0.05f));
            spinnerList.Add(new SpinnerComponent(componentTexture5, mainPosition, 0.1f));
            spinnerList.Add(new SpinnerComponent(componentTexture6, mainPosition, 0.1f));
        }

        public void Update(GameTime gameTime)
        {
            if (isSpinning == true)
            {
                // The counter increments before the check, so a burst runs component updates on
                // calls 1 to 79 and the 80th call ends it. Setting isSpinning again during a burst
                // does not restart the count.
                isSpinningCounter++;

                if (isSpinningCounter < 80)
                {
                    foreach (SpinnerComponent element in spinnerList)
                    {
                        element.Update(gameTime);

                        if (isSpinning == true)
                        {
                            element.isSpinning = true;
                        }
                        else
                        {
                            element.isSpinning = false;
                        }
                    }
                }
                else
                {
                    // Components are not updated on this call, and their own isSpinning flags are
                    // left as they were.
                    isSpinningCounter = 0;
                    isSpinning = false;
                }
            }
        }


        public virtual void Draw(SpriteBatch classSprite)
        {
            // The backing is drawn before the components, so they appear over it.
            classSprite.Draw(resavoir, mainPosition, resavoirRectangle,
                   Color.White, 0.0f, resavoirOrigin, 1.0f, SpriteEffects.None, 1.0f);

            foreach (SpinnerComponent element in spinnerList)
            {
                element.Draw(classSprite);
            }
        }
         

    }
}
