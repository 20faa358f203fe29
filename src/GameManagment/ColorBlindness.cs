/*
 * Draws and runs a two-choice "No"/"Yes" toggle for the colour-blind setting. Each choice is a
 * button built from three slices of one texture laid over a patch of a background texture. Update
 * works only while DrawBool is set: it lays out both click areas from the given position, turns a
 * fresh left-button press inside either area into a Save call, and then picks label colours from
 * Setting. Draw reuses the rectangles Update computed, so Update must run first, or the "Yes"
 * button is drawn at a stale or zero position. Setting and Save are virtual and are the only
 * places the stored option is read or written.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace PuzzleGame.GameManagment
{
    class ColorBlindness
    {
        private bool colorBlindnessHolder;

        protected Vector2 origin;
        protected Vector2 position;
        public KeyboardState oldState;
        public MouseState currMouseState;
        public MouseState prevMouseState;
        private float option1;
        private float option2;

        /// <summary>
        /// Button skin texture. Its left and right 10-pixel columns become the end caps, and a
        /// strip starting at x = 10, cut to each label's width, becomes the body.
        /// </summary>
        private Texture2D image;
        /// <summary>
        /// Texture shown behind each button; only a button-sized patch taken from its horizontal
        /// centre is drawn.
        /// </summary>
        private Texture2D backImage;
        protected Color color;
        /// <summary>
        /// Label colours for "No" and "Yes", rewritten by colorText on every visible Update.
        /// </summary>
        protected Color textColorLevel1;
        protected Color textColorLevel2;

        /// <summary>
        /// Drop-shadow colours for the two labels, drawn 2 pixels below and to the right of the
        /// main text.
        /// </summary>
        protected Color textColorLevel1s;
        protected Color textColorLevel2s;


        protected float scale;
        protected float rotation;

        /// <summary>
        /// Source rectangles on image for the left cap and for the right cap, which is taken from
        /// the texture's last 10 columns.
        /// </summary>
        protected Rectangle buttonRectangleStart;
        protected Rectangle buttonRectangleEnd;
        /// <summary>
        /// Body source strips start just after the left cap and are as wide as the measured labels,
        /// so each button fits its own text.
        /// </summary>
        protected Rectangle button1Rectangle;
        protected Rectangle button2Rectangle;


        /// <summary>
        /// Source patches on backImage, recomputed by Update; they are zero-sized until the first
        /// Update.
        /// </summary>
        protected Rectangle button1Background;
        protected Rectangle button2Background;

        /// <summary>
        /// Screen-space hit areas of the two buttons, which Draw also reads for placement; they are
        /// zero-sized until the first Update.
        /// </summary>
        protected Rectangle clickB1Rectangle;
        protected Rectangle clickB2Rectangle;



        protected bool isClicked;
        protected bool drawBool;

        int bttnType;



        protected int bgLength;
        private string optionText1 = "No";
        private string optionText2 = "Yes";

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

        public ColorBlindness(Texture2D image, Texture2D backgroundImage)
        {

            this.image = image;
            backImage = backgroundImage;

            // Label widths are measured only once, here, so button sizes are fixed for the
            // object's lifetime and the font must be loaded before construction.
            option1 = PuzzleGame1.fontB14.MeasureString(optionText1).X;
            option2 = PuzzleGame1.fontB14.MeasureString(optionText2).X;


            // This is integer division, so an image 31 pixels high gives origin.Y = 15.
            // Subtracting origin in Update makes the caller's position the vertical middle of the
            // left edge.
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
              0, (int)option1,
              this.image.Height);

            button2Rectangle = new Rectangle(
              10,
              0, (int)option2,
              this.image.Height);

            clickB1Rectangle = new Rectangle(0, 0,
              0, 0);
            clickB2Rectangle = new Rectangle(0, 0,
             0, 0);

            button1Background = new Rectangle(0, 0,
                0, 0);

            button2Background = new Rectangle(0, 0,
               0, 0);
        }

        #endregion

        #region Instance Methods
        /// <summary>
        /// Lays out and polls both buttons for one frame. While DrawBool is false it does nothing,
        /// so rectangles and colours keep their values from the last visible frame.
        /// </summary>
        public void Update(GameTime gameTime, bool colorBlindnessBool, Vector2 position)
        {

            if (DrawBool)
            {
                colorBlindnessHolder = colorBlindnessBool;

                this.position = position - origin;

                // The pointer position comes from a fresh Mouse.GetState, but the press test uses
                // the game's shared current and previous states. A click therefore fires once, on
                // the frame the button goes down, not for as long as it is held.
                currMouseState = Mouse.GetState();


                #region button1Rectangle


             

                // Hit width is cap + body + cap: a label 24 pixels wide gives 10 + 24 + 10 = 44.
                clickB1Rectangle = new Rectangle((int)Position.X,
                  (int)Position.Y,
                 buttonRectangleStart.Width + button1Rectangle.Width + buttonRectangleEnd.Width,
                   this.image.Height);

                // Centres the patch horizontally in backImage: a 200-pixel-wide background and a
                // 44-pixel button give X = 100 - 22 = 78.
                button1Background = new Rectangle(backImage.Width / 2 - clickB1Rectangle.Width / 2, 0,
                clickB1Rectangle.Width,
                clickB1Rectangle.Height);

                if (clickB1Rectangle.Contains(new Point(currMouseState.X, currMouseState.Y)) &&
              PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed &&
              PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                {

                    colorBlindnessHolder = false;
                    Save(colorBlindnessHolder);

                }


                #endregion


                #region button2Rectangle

                // Starts 8 pixels past the first button's right edge, so it must be computed after
                // clickB1Rectangle. With the 44-pixel example at X = 100, this gives X = 152. A
                // press in the gap between the buttons hits neither.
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

                    colorBlindnessHolder = true;
                    Save(colorBlindnessHolder);

                }


                #endregion


                // Runs after both click checks, so a value saved this frame is read back through
                // Setting when the colours are picked.
                colorText();


            }

        }

        /// <summary>
        /// Draws only while DrawBool is set, using positions stored by Update. Each button is drawn
        /// as its background patch, then the three tinted slices, then a shadowed label.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            if (DrawBool)
            {
                #region For "No" option

                Vector2 drawStart1 = Position;

                Vector2 drawBody1 = new Vector2(drawStart1.X + buttonRectangleStart.Width, drawStart1.Y);
                // The right cap starts where the body ends, so the drawn button is exactly as wide
                // as clickB1Rectangle.
                Vector2 drawEnd1 = new Vector2(drawBody1.X + button1Rectangle.Width, drawStart1.Y);

                classSprite.Draw(backImage, drawStart1,
                button1Background, Color.White);


                // All three slices share one translucent tint, so the background patch shows
                // through them.
                classSprite.Draw(image, drawStart1,
 buttonRectangleStart, new Color(90, 90, 90, 110));
                classSprite.Draw(image, drawBody1,
                 button1Rectangle, new Color(90, 90, 90, 110));
                classSprite.Draw(image, drawEnd1,
                  buttonRectangleEnd, new Color(90, 90, 90, 110));

                // Using half the measured size as the origin centres the text on stringPlace1,
                // which lies at the body's midpoint and at the image's vertical centre.
                Vector2 labelOrigin1 = PuzzleGame1.fontB14.MeasureString(optionText1) / 2;
                Vector2 stringPlace1 = new Vector2(drawBody1.X + button1Rectangle.Width / 2, drawBody1.Y + origin.Y);
                // The shadow goes first, offset 2 pixels right and down, so the main label drawn
                // next covers it.
                classSprite.DrawString(PuzzleGame1.fontB14, optionText1, new Vector2(stringPlace1.X + 2, stringPlace1.Y + 2),
                    textColorLevel1s, 0.0f, labelOrigin1, 1.0f, SpriteEffects.None, 0.5f);
                classSprite.DrawString(PuzzleGame1.fontB14, optionText1, stringPlace1,
                    textColorLevel1, 0.0f, labelOrigin1, 1.0f, SpriteEffects.None, 0.5f);







                #endregion







                #region For "Yes" option

                // X comes from clickB2Rectangle, so this button is placed correctly only once an
                // Update has run.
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


                Vector2 labelOrigin2 = PuzzleGame1.fontB14.MeasureString(optionText2) / 2;
                Vector2 stringPlace2 = new Vector2(drawBody2.X + button2Rectangle.Width / 2, drawBody2.Y + origin.Y);
                classSprite.DrawString(PuzzleGame1.fontB14, optionText2, new Vector2(stringPlace2.X + 2, stringPlace2.Y + 2),
                    textColorLevel2s, 0.0f, labelOrigin2, 1.0f, SpriteEffects.None, 0.5f);
                classSprite.DrawString(PuzzleGame1.fontB14, optionText2, stringPlace2,
                    textColorLevel2, 0.0f, labelOrigin2, 1.0f, SpriteEffects.None, 0.5f);


                #endregion






            }


        }

        /// <summary>
        /// The live value the highlight follows.
        /// </summary>
        protected virtual bool Setting
        {
            get { return PuzzleGame1.Instance().mainScreen.mainGameLoop.COLOURBLIND; }
        }

        /// <summary>
        /// Writes straight to the shared game loop's flag. Overriding this together with Setting
        /// changes which value the toggle reads and writes.
        /// </summary>
        protected virtual void Save(bool value)
        {
            PuzzleGame1.Instance().mainScreen.mainGameLoop.COLOURBLIND = value;
        }

        /// <summary>
        /// Colors the text of the selected option
        /// white and the text of the other
        /// option black.
        /// </summary>
        private void colorText()
        {

            // True counts as "Yes" chosen. The chosen label gets a black shadow and the other
            // label a dark grey one.
            if (Setting)
            {

                textColorLevel1 = Color.Black;
                textColorLevel1s = Color.DarkGray;
                textColorLevel2 = Color.White;
                textColorLevel2s = Color.Black;

            }
            
            else
            {

                textColorLevel1 = Color.White;
                textColorLevel1s = Color.Black;
                textColorLevel2 = Color.Black;
                textColorLevel2s = Color.DarkGray;

            }
            
            
        }
        #endregion

    }
}
