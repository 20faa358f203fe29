/*
 * Builds a layered spinner from a border texture and six parts that share one centre position. The
 * constructor's type picks the asset set: 0 loads the clock parts and 1 the side spinners, and
 * each part gets its own signed speed. Update keeps every part spinning and moves it to the
 * spinner's current position. Draw puts the border first, then each part in list order.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameObjects;

namespace PuzzleGame.GameObjects
{
    class ClockSpinner
    {
        public Texture2D resavoir;
        public Vector2 position;
        /// <summary>
        /// Its content manager loads every texture in the constructor.
        /// </summary>
        public Scene scene;
        /// <summary>
        /// Six parts after construction. Type 1 adds element4 and element6 before element3 and
        /// element5, so that is their drawing order.
        /// </summary>
        public List<ClockSpinnerComp> spinnerList = new List<ClockSpinnerComp>();
        Vector2 resavoirOrigin;
        Rectangle resavoirRectangle;

        public ClockSpinner(Scene scene , Vector2 position , int type)
        {
            this.position = position;
            this.scene = scene;
            
            // Only types 0 and 1 assign resavoir; any other value leaves it null, and the origin
            // calculation after these blocks throws NullReferenceException.
            if (type == 0)
            {
                resavoir = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/spinnerBorder");

                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockComp1"), position, .001f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockComp2"), position, -.003f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockComp3"), position, .006f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockComp4"), position, -.005f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockComp5"), position, -.003f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockComp6"), position, .001f));
            }

            if (type == 1)
            {
                resavoir = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/SideSpinners/res1");

                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/SideSpinners/element1"), position, -.001f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/SideSpinners/element2"), position, .003f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/SideSpinners/element4"), position, -.006f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/SideSpinners/element6"), position, .005f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/SideSpinners/element3"), position, .0003f));
                spinnerList.Add(new ClockSpinnerComp(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/SideSpinners/element5"), position, -.001f));
            }
            // Integer halves of the border size put the origin at its centre, e.g. 101x101 gives
            // (50, 50), so position marks the middle of the border.
            resavoirOrigin = new Vector2(resavoir.Width / 2, resavoir.Height / 2);
            resavoirRectangle = new Rectangle(0, 0, resavoir.Width, resavoir.Height);
        }
        public void Update(GameTime gameTime)
        {
            foreach (ClockSpinnerComp spinner in spinnerList)
            {
                // isSpinning is set true on every call, then each part is updated and given the
                // spinner's position, so a change of position reaches the parts before Draw.
                spinner.isSpinning = true;
                 spinner.Update(gameTime);
                 spinner.position = position;
            }
          
        }

        public virtual void Draw(SpriteBatch classSprite)
        {


            // The border is drawn whole and centred on position, unrotated, at scale 1 and layer
            // depth 1.
            classSprite.Draw(resavoir, position, resavoirRectangle, Color.White, 0, resavoirOrigin, 1, SpriteEffects.None, 1);
            
            foreach (ClockSpinnerComp spinner in spinnerList)
            {
                spinner.Draw(classSprite);
            }
        }
    }
}
