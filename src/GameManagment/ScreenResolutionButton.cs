/*
 * Draws and runs a row of three resolution buttons labelled 1024 X 768, 1280 X 800 and 1366 X 768,
 * each built from texture slices over a background patch. On each Update while DrawBool is set, it
 * records the caller's current width and lays the buttons out left to right with 8-pixel gaps. A
 * fresh left click inside a button calls save with that button's width. save resizes the back
 * buffer and calls GraphicsDeviceUpdate on the bloom component and the screen menu. colorText then
 * highlights the button whose width matches the stored width, and Draw places everything from the
 * rectangles Update left behind.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace PuzzleGame.GameManagment
{
    class ScreenResolutionButton
    {
        /// <summary>
        /// Width the highlight follows. It is overwritten from the caller's screenWidth at the
        /// start of each Update and by save on a click, then read by colorText at the end of that
        /// same Update.
        /// </summary>
        private int screenWidthHolder;

        protected Vector2 origin;
        protected Vector2 position;
        public KeyboardState oldState;
        public MouseState currMouseState;
        public MouseState prevMouseState;
        private float screen1;
        private float screen2;
        private float screen3;
        /// <summary>
        /// Button skin texture; slices of it form each button's caps and body.
        /// </summary>
        private Texture2D image;
        private Texture2D backImage;
        protected Color color;
        /// <summary>
        /// Label colours for the three buttons, refreshed by colorText. A stored width that matches
        /// none of the three leaves the previous colours in place.
        /// </summary>
        protected Color textColorLevel1;
        protected Color textColorLevel2;
        protected Color textColorLevel3;

        /// <summary>
        /// Drop-shadow colours for the three labels, drawn 2 pixels below and to the right of the
        /// main text.
        /// </summary>
        protected Color textColorLevel1s;
        protected Color textColorLevel2s;
        protected Color textColorLevel3s;


        protected float scale;
        protected float rotation;

        /// <summary>
        /// Left and right caps cut from the first and last 10 columns of image.
        /// </summary>
        protected Rectangle buttonRectangleStart;
        protected Rectangle buttonRectangleEnd;
        /// <summary>
        /// Body strips start at x = 10, each as wide as its measured label, so the three buttons
        /// can differ in width.
        /// </summary>
        protected Rectangle button1Rectangle;
        protected Rectangle button2Rectangle;
        protected Rectangle button3Rectangle;


        /// <summary>
        /// Background patches on backImage; they are zero-sized until the first Update.
        /// </summary>
        protected Rectangle button1Background;
        protected Rectangle button2Background;
        protected Rectangle button3Background;

        /// <summary>
        /// Screen hit areas, which Draw also reads to place buttons 2 and 3; they are zero-sized
        /// until the first Update.
        /// </summary>
        protected Rectangle clickB1Rectangle;
        protected Rectangle clickB2Rectangle;
        protected Rectangle clickB3Rectangle;



        protected bool isClicked;
        protected bool drawBool;

        int bttnType;



        protected int bgLength;
        private string screenSize1 = "1024 X 768";
        private string screenSize2 = "1280 X 800";
        private string screenSize3 = "1366 X 768";
        #region Instance Field

        public Vector2 Position
        {

            get { return position; }
            set { position = value; }
        }

        public bool IsClicked
        {
            get { return isClicked; }
            set { isClicked = value; }
        }

        public bool DrawBool
        {
            get { return drawBool; }
            set { drawBool = value; }
        }


        public int BgLength
        {
            get { return bgLength; }
            set { bgLength = value; }
        }


        #endregion

        #region Instance Constructors

        public ScreenResolutionButton(Texture2D image, Texture2D backgroundImage)
        {

            this.image = image;
            backImage = backgroundImage;
            // Measured only once, here, so the font must be loaded before construction and button
            // widths stay fixed after it.
            screen1 = PuzzleGame1.fontB14.MeasureString(screenSize1).X;
            screen2 = PuzzleGame1.fontB14.MeasureString(screenSize2).X;
            screen3 = PuzzleGame1.fontB14.MeasureString(screenSize3).X;
            
            // Integer half of the image height; subtracting it in Update turns the caller's Y into
            // the row's vertical centre.
            origin = new Vector2(0, this.image.Height / 2);
            color = Color.White;

            scale = 1.0f;
            rotation = 0.0f;


            buttonRectangleStart = new Rectangle(
                0,
                0,
                10,
                this.image.Height);

            buttonRectangleEnd = new Rectangle(
              image.Width - 10,
                0,
               10,
               this.image.Height);


            button1Rectangle = new Rectangle(
              10,
              0, (int)screen1,
              this.image.Height);

            button2Rectangle = new Rectangle(
              10,
              0, (int)screen2,
              this.image.Height);

            button3Rectangle = new Rectangle(
              10,
              0, (int)screen3,
              this.image.Height);


            clickB1Rectangle = new Rectangle(0, 0,
              0, 0);
            clickB2Rectangle = new Rectangle(0, 0,
             0, 0);
            clickB3Rectangle = new Rectangle(0, 0,
           0, 0);

            button1Background = new Rectangle(0, 0,
                0, 0);

            button2Background = new Rectangle(0, 0,
               0, 0);

            button3Background = new Rectangle(0, 0,
           0, 0);


        }

        #endregion

        #region Instance Methods
        /// <summary>
        /// Does nothing while DrawBool is false. Otherwise the rectangles are rebuilt from the
        /// given position on every call, so the row follows its menu.
        /// </summary>
        public void Update(GameTime gameTime, int screenWidth, Vector2 position)
        {

            if (DrawBool)
            {
                // Stored before the click tests, so a click this frame overrides it through save
                // and the new width is highlighted at once. The next Update replaces it with
                // whatever the caller passes.
                screenWidthHolder = screenWidth;

                this.position = position - origin;

                // The pointer position is read directly, while the press edge comes from the
                // game's shared current and previous states, so holding the button down does not
                // trigger save again.
                currMouseState = Mouse.GetState();

                #region button1Rectangle

                // Width is cap + label + cap: a label measuring 80 pixels makes a 100-pixel hit
                // area.
                clickB1Rectangle = new Rectangle((int)Position.X,
                   (int)Position.Y,
                  buttonRectangleStart.Width + button1Rectangle.Width + buttonRectangleEnd.Width,
                    this.image.Height);

                // Centred horizontally in backImage: a 300-pixel background and a 100-pixel button
                // give X = 150 - 50 = 100.
                button1Background = new Rectangle(backImage.Width / 2 - clickB1Rectangle.Width / 2, 0,
                clickB1Rectangle.Width,
                clickB1Rectangle.Height);

                if (clickB1Rectangle.Contains(new Point(currMouseState.X, currMouseState.Y)) &&
              PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed &&
              PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                {

                    // At most one save fires per Update, because the 8-pixel gaps keep the hit
                    // areas from overlapping.
                    save(1024);

                }


                #endregion


                #region button2Rectangle

                // Chained to the first button's right edge plus 8 pixels, so the regions must stay
                // in this order. For example, button 1 at X = 40 and 100 pixels wide puts this one
                // at X = 148.
                clickB2Rectangle = new Rectangle(clickB1Rectangle.X + clickB1Rectangle.Width + 8,
                                  (int)Position.Y,
                                 buttonRectangleStart.Width + button2Rectangle.Width + buttonRectangleEnd.Width,
                                   this.image.Height);




                button2Background = new Rectangle(backImage.Width / 2 - clickB2Rectangle.Width / 2, 0,
                clickB2Rectangle.Width,
                clickB2Rectangle.Height);

                if (clickB2Rectangle.Contains(new Point(currMouseState.X, currMouseState.Y)) &&
              PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed &&
              PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                {

                    save(1280);
                  
                }


                #endregion

                #region button3Rectangle

                // Chained the same way from button 2, so the third button's X depends on both
                // earlier label widths.
                clickB3Rectangle = new Rectangle(clickB2Rectangle.X + clickB2Rectangle.Width + 8,
                                  (int)Position.Y,
                                 buttonRectangleStart.Width + button3Rectangle.Width + buttonRectangleEnd.Width,
                                   this.image.Height);



              
                button3Background = new Rectangle(backImage.Width / 2 - clickB3Rectangle.Width / 2, 0,
                clickB3Rectangle.Width,
                clickB3Rectangle.Height);

                if (clickB3Rectangle.Contains(new Point(currMouseState.X, currMouseState.Y)) &&
              PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed &&
              PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                {

                    save(1366);
                 
                }


                #endregion

                colorText();


            }

        }


        /// <summary>
        /// Applies a new back-buffer size, taking the height from the width: 1024 and 1366 map to
        /// 768 and 1280 maps to 800. Any other width would leave newHeight at 0, but every call in
        /// Update passes one of the three.
        /// </summary>
        private void save(int newScreen)
        {
            screenWidthHolder = newScreen;

            int newHeight = 0;

            if (screenWidthHolder == 1024)
            {
                newHeight = 768;
            }
            else if (screenWidthHolder == 1280)
            {
                newHeight = 800;


            }
            else if (screenWidthHolder == 1366)
            {
                newHeight = 768;

            }
            PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);
            PuzzleGame1.Instance().graphics.PreferredBackBufferHeight = newHeight;
            PuzzleGame1.Instance().graphics.PreferredBackBufferWidth = newScreen;
            // ApplyChanges follows both preferred sizes so they take effect together, and it comes
            // before the two GraphicsDeviceUpdate calls, which therefore run after the resize.
            PuzzleGame1.Instance().graphics.ApplyChanges();

            PuzzleGame1.Instance().mainBloomComponent.GraphicsDeviceUpdate();
            PuzzleGame1.Instance().mainScreen.screenMenu.GraphicsDeviceUpdate();
             PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);
        }

        /// <summary>
        /// Draws the three buttons left to right from positions Update stored. Each is drawn as its
        /// background patch, then three tinted slices, then a shadowed, centred label.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            if (DrawBool)
            {
                #region For 1024 resolution

                Vector2 drawStart1 = Position;

                Vector2 drawBody1 = new Vector2(drawStart1.X + buttonRectangleStart.Width, drawStart1.Y);
                Vector2 drawEnd1 = new Vector2(drawBody1.X + button1Rectangle.Width, drawStart1.Y);

                classSprite.Draw(backImage, drawStart1,
                button1Background, Color.White);


                classSprite.Draw(image, drawStart1,
 buttonRectangleStart, new Color(90, 90, 90, 110));
                classSprite.Draw(image, drawBody1,
                 button1Rectangle, new Color(90, 90, 90, 110));
                classSprite.Draw(image, drawEnd1,
                  buttonRectangleEnd, new Color(90, 90, 90, 110));

                // Half the measured size as the origin centres the label on stringPlace1, the
                // body's midpoint at the image's vertical centre.
                Vector2 labelOrigin1 = PuzzleGame1.fontB14.MeasureString(screenSize1) / 2;
                Vector2 stringPlace1 = new Vector2(drawBody1.X + button1Rectangle.Width / 2, drawBody1.Y + origin.Y);
                // The shadow is drawn first, 2 pixels right and down, and the label is drawn on
                // top of it.
                classSprite.DrawString(PuzzleGame1.fontB14, screenSize1, new Vector2(stringPlace1.X + 2, stringPlace1.Y + 2),
                    textColorLevel1s, 0.0f, labelOrigin1, 1.0f, SpriteEffects.None, 0.5f);
                classSprite.DrawString(PuzzleGame1.fontB14, screenSize1, stringPlace1,
                    textColorLevel1, 0.0f, labelOrigin1, 1.0f, SpriteEffects.None, 0.5f);







                #endregion



                #region For 1280 resolution

                // Placed from clickB2Rectangle, so an Update must have run to lay this button out
                // beside the first.
                Vector2 drawStart2 = new Vector2(clickB2Rectangle.X, Position.Y);

                Vector2 drawBody2 = new Vector2(drawStart2.X + buttonRectangleStart.Width, drawStart2.Y);
                Vector2 drawEnd2 = new Vector2(drawBody2.X + button2Rectangle.Width, drawStart2.Y);

                classSprite.Draw(backImage, drawStart2,
                button2Background, Color.White);
                classSprite.Draw(image, drawStart2,
                buttonRectangleStart,
                new Color(90, 90, 90, 110));

                classSprite.Draw(image, drawBody2,
              button2Rectangle,
             new Color(90, 90, 90, 110));



                classSprite.Draw(image, drawEnd2,
                buttonRectangleEnd,
                new Color(90, 90, 90, 110));


                Vector2 labelOrigin2 = PuzzleGame1.fontB14.MeasureString(screenSize2) / 2;
                Vector2 stringPlace2 = new Vector2(drawBody2.X + button2Rectangle.Width / 2, drawBody2.Y + origin.Y);
                classSprite.DrawString(PuzzleGame1.fontB14, screenSize2, new Vector2(stringPlace2.X + 2, stringPlace2.Y + 2),
                    textColorLevel2s, 0.0f, labelOrigin2, 1.0f, SpriteEffects.None, 0.5f);
                classSprite.DrawString(PuzzleGame1.fontB14, screenSize2, stringPlace2,
                    textColorLevel2, 0.0f, labelOrigin2, 1.0f, SpriteEffects.None, 0.5f);
                #endregion



                #region For 1366 resolution

                // Likewise placed from clickB3Rectangle as computed by Update.
                Vector2 drawStart3 = new Vector2(clickB3Rectangle.X, Position.Y);

                Vector2 drawBody3 = new Vector2(drawStart3.X + buttonRectangleStart.Width, drawStart3.Y);
                Vector2 drawEnd3 = new Vector2(drawBody3.X + button3Rectangle.Width, drawStart3.Y);

                classSprite.Draw(backImage, drawStart3,
                button3Background, Color.White);
                classSprite.Draw(image, drawStart3,
                buttonRectangleStart,
                new Color(90, 90, 90, 110));


                classSprite.Draw(image, drawBody3,
               button3Rectangle,
              new Color(90, 90, 90, 110));


                classSprite.Draw(image, drawEnd3,
                buttonRectangleEnd,
                new Color(90, 90, 90, 110));


                Vector2 labelOrigin3 = PuzzleGame1.fontB14.MeasureString(screenSize3) / 2;
                Vector2 stringPlace3 = new Vector2(drawBody3.X + button3Rectangle.Width / 2, drawBody3.Y + origin.Y);
                classSprite.DrawString(PuzzleGame1.fontB14, screenSize3, new Vector2(stringPlace3.X + 2, stringPlace3.Y + 2),
                    textColorLevel3s, 0.0f, labelOrigin3, 1.0f, SpriteEffects.None, 0.5f);
                classSprite.DrawString(PuzzleGame1.fontB14, screenSize3, stringPlace3,
                    textColorLevel3, 0.0f, labelOrigin3, 1.0f, SpriteEffects.None, 0.5f);


                #endregion






            }


        }

        /// <summary>
        /// Colors the text of the selected resolution
        /// white and the text of the other
        /// resolutions black.
        /// </summary>
        private void colorText()
        {

            // The stored width must equal 1024, 1280 or 1366 exactly to change anything. The
            // chosen label gets a black shadow and the others dark grey ones.
            if (screenWidthHolder == 1024)
            {

                textColorLevel1 = Color.White;
                textColorLevel1s = Color.Black;
                textColorLevel2 = Color.Black;
                textColorLevel2s = Color.DarkGray;
                textColorLevel3 = Color.Black;
                textColorLevel3s = Color.DarkGray;

            }
            else if (screenWidthHolder == 1280)
            {

                textColorLevel1 = Color.Black;
                textColorLevel1s = Color.DarkGray;
                textColorLevel2 = Color.White;
                textColorLevel2s = Color.Black;
                textColorLevel3 = Color.Black;
                textColorLevel3s = Color.DarkGray;
            }
            else if (screenWidthHolder == 1366)
            {

                textColorLevel1 = Color.Black;
                textColorLevel1s = Color.DarkGray;
                textColorLevel2 = Color.Black;
                textColorLevel2s = Color.DarkGray;
                textColorLevel3 = Color.White;
                textColorLevel3s = Color.Black;
            }
        }
        #endregion

    }
}
