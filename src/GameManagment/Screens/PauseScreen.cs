/*
 * Shows the in-game pause overlay and a two-entry menu, resume and quit, centered on
 * Scene.SceneOffSet. Update reads the keyboard, updates both buttons, and only while
 * scene.gamePaused runs the menu logic and sets the row rectangles; otherwise it unfreezes
 * controls and empties them. MenuItemSelect turns clicks, Enter, gamepad A or B and stick or arrow
 * moves into actions: resume clears gamePaused, and quit sets gameOverBool and starts the curtain
 * fade. Draw dims the whole back buffer, and DrawShader paints the overlay, the buttons and two
 * mirrored separators.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame.GameObjects;
using System.Collections.Generic;
using System.Linq;
namespace PuzzleGame.GameManagment.Screens
{
    public class PauseScreen
    {
        /// <summary>
        /// newState is saved into oldState at the end of each Update, so comparing them detects
        /// edges such as releasing Enter.
        /// </summary>
        public KeyboardState oldState, newState;
        private GamePadState newXboxState, oldXboxState;
        private Scene scene;
        /// <summary>
        /// Alpha out of 255 for the dimming tint in Draw.
        /// </summary>
        private int AlphaCol = 200;
        private Texture2D nullTex;
        private Texture2D seperator;
        private Texture2D shadow;

        public TypefaceButton endGameBttn, gameStartBttn;
        public List<TypefaceButton> bttnList = new List<TypefaceButton>();
        /// <summary>
        /// Index into bttnList of the highlighted entry: 0 is resume and 1 is quit; it starts at 0.
        /// </summary>
        private int menuItemRef;

        public int borderWidth =250;
        public int borderHeight = 50;
        private int pixelWidth=2;
        

        private Vector2 middlePos, otherPos, low;
        private int menuItemRefHolder;
        private Vector2 leftStick;

        public Vector2 position;
        public Rectangle border;
        public Vector2 downRectPos;
        public Rectangle downRect;
        private Texture2D pixel;
        private Vector2 origin;

        private Vector2 topTextPos;
        private Vector2 middleTextPos;
        private Vector2 bottomTextPos;
        private Vector2 selectedPos;

        private Rectangle topRect, middleRect, bottomRect, rect1, rect2, rect3;
        private Vector2 top;
        private Vector2 bottom;
        private Vector2 middle;

        public PauseScreen(Scene scene) 
        {
            this.scene = scene;

            middlePos = Scene.SceneOffSet;

            nullTex = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/PauseScreen/singlePixel");
            seperator = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/PauseScreen/triangle");
            shadow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/PauseScreen/alphaOverlay");

            // Quit sits 50 px below resume; the order they are added to bttnList must match the
            // index values used by Up and Down.
            endGameBttn = new TypefaceButton(Scene.SceneOffSet + new Vector2(0, 50), "quitButton", true,false);
            gameStartBttn = new TypefaceButton(Scene.SceneOffSet, "startButton", true,false);

            bttnList.Add(gameStartBttn);
            bttnList.Add(endGameBttn);

            topTextPos = new Vector2(Scene.SceneOffSet.X, Scene.SceneOffSet.Y);
            selectedPos = new Vector2(Scene.SceneOffSet.X, Scene.SceneOffSet.Y);
            bottomTextPos = new Vector2(Scene.SceneOffSet.X, Scene.SceneOffSet.Y);

            top= new Vector2(Scene.SceneOffSet.X, Scene.SceneOffSet.Y-50);
            middle = new Vector2(Scene.SceneOffSet.X, Scene.SceneOffSet.Y);
            bottom = new Vector2(Scene.SceneOffSet.X, Scene.SceneOffSet.Y + 50);


            // Each row box is borderWidth by borderHeight, centered on its row point. Example: a
            // middle point at (640, 360) gives (515, 335, 250, 50).
            rect1= new Rectangle((int)top.X - borderWidth / 2, (int)top.Y - borderHeight / 2, borderWidth, borderHeight);
            rect2= new Rectangle((int)middle.X - borderWidth / 2, (int)middle.Y - borderHeight / 2, borderWidth, borderHeight);
            rect3= new Rectangle((int)bottom.X - borderWidth / 2, (int)bottom.Y - borderHeight / 2, borderWidth, borderHeight);

            origin= new Vector2(borderWidth / 2, borderHeight / 2);
            
            // A 1x1 white texture built at runtime.
            pixel = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            pixel.SetData( new[] { Color.White });
            
          
            
        }

        public void Update(GameTime gameTime)
        {
            newState = Keyboard.GetState();

            gameStartBttn.Update(gameTime);
            endGameBttn.Update(gameTime);

            // Menu input and the row boxes apply only while paused; otherwise controls are
            // unfrozen and the boxes emptied on every frame.
            if (scene.gamePaused)
            {
                MenuItemSelect(gameTime);
                topRect = rect1;
                middleRect = rect2;
                bottomRect = rect3;
            }

            else
            {
                Controls.freezeControls = false;
                middleRect = Rectangle.Empty;
                bottomRect = Rectangle.Empty;
                topRect = Rectangle.Empty;
            }
            Rectangles();
            oldState = newState;

        }
        public void Draw(SpriteBatch classSprite)
        {
            // Covers the whole preferred back buffer with a near-black tint at alpha 200.
            Rectangle rect = new Rectangle(0, 0, PuzzleGame1.Instance().graphics.PreferredBackBufferWidth, PuzzleGame1.Instance().graphics.PreferredBackBufferHeight);
      
            classSprite.Draw(nullTex, rect, new Color(3, 3, 10, AlphaCol));
        }
        public void DrawShader(SpriteBatch classSprite)
        {

            classSprite.Draw(shadow, Vector2.Zero, Color.White);
            endGameBttn.Draw(classSprite);
            gameStartBttn.Draw(classSprite);
            // The separators sit 140 px left and right of center; the right one is flipped so the
            // pair mirrors.
            classSprite.Draw(seperator, middlePos + new Vector2(-140, 0), new Rectangle(0, 0, seperator.Width, seperator.Height),
              Color.White, 0f, new Vector2(seperator.Width / 2, seperator.Height / 2), 1f, SpriteEffects.None, 1f);

            classSprite.Draw(seperator, middlePos + new Vector2(140, 0), new Rectangle(0, 0, seperator.Width, seperator.Height),
          Color.White, 0f, new Vector2(seperator.Width / 2, seperator.Height / 2), 1f, SpriteEffects.FlipHorizontally, 1f);
        }

        void MenuItemSelect(GameTime gameTime)
        {
            // Each click flag is cleared once handled, so the action runs only once.
            if(gameStartBttn.hasBeenClicked)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("menuItemSelect");
                scene.gamePaused = false;
                gameStartBttn.hasBeenClicked = false;
                Controls.freezeControls = false;
            }
            if (endGameBttn.hasBeenClicked)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("gameOver");
                PuzzleGame1.isOptions = true;
                scene.gameOverBool = true;
                endGameBttn.hasBeenClicked = false;
                PuzzleGame1.Instance().mainScreen._curtain.StartFadeIn(gameTime);

                Controls.freezeControls = false;
            }

            // The gamepad is polled only while paused, so B and A edges are compared against the
            // last paused frame.
            newXboxState = GamePad.GetState(PlayerIndex.One);
            leftStick = new Vector2(newXboxState.ThumbSticks.Left.X, newXboxState.ThumbSticks.Left.Y);

            //x controller
            if (newXboxState.Buttons.B == ButtonState.Pressed && oldXboxState.Buttons.B == ButtonState.Released)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("menuItemSelect");
                scene.gamePaused = false;
                Controls.freezeControls = false;
            }

            // Down or the stick pushed down picks quit, Up or the stick pushed up picks start, and
            // only the picked entry is highlighted.
            if (newState.IsKeyDown(Keys.Down) || leftStick.Y < -0.5f)
            {
                menuItemRef = 1;
            }
            if (newState.IsKeyDown(Keys.Up) || leftStick.Y > 0.5f)
            {
                menuItemRef = 0;
            }
            for (int i = 0; i < bttnList.Count; i++)
            {
                bttnList.ElementAt(i).highLight = i == menuItemRef;
            }

            if (bttnList.ElementAt(menuItemRef).highLight)
            {
                // Enter acts on release and A on press; either sets hasBeenClicked, which the
                // checks at the top of this method handle on the next paused frame.
                if ((newState.IsKeyUp(Keys.Enter) && oldState.IsKeyDown(Keys.Enter))
                || (newXboxState.Buttons.A == ButtonState.Pressed && oldXboxState.Buttons.A == ButtonState.Released))
                {
                    bttnList.ElementAt(menuItemRef).hasBeenClicked = true;
                }
            }

            oldXboxState = newXboxState;
        }

        private void Rectangles()
        {

        }
    }
}
