/*
 * Draws a row of three selectable difficulty labels (Easy, Normal, Hard). A left click on one of
 * them becomes a difficulty index of 0, 1 or 2, which is written to the main game loop. The
 * constructor measures each label with the shared 16-point font and slices the button texture into
 * a 20-pixel left cap, a middle strip as wide as the label, and a 20-pixel right cap. Update does
 * nothing unless DrawBool is set; it lays out the three hit rectangles left to right, tests for a
 * click and recolours the labels. Draw reuses those rectangles, so Update must run before Draw can
 * place buttons 2 and 3.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;




namespace PuzzleGame.GameManagment
{
	class DifficultyButton
	{
		#region declarations

		public KeyboardState oldState;
		
		
		public MouseState currMouseState;
		public MouseState prevMouseState;
				
		private Texture2D image;
		private Texture2D backImage;

		/// <summary>
		/// Index of the selected level (0 Easy, 1 Normal, 2 Hard); reloaded from the caller on each
		/// Update and overwritten by a click in the same frame.
		/// </summary>
		private int difficulltyHolder;
		/// <summary>
		/// Measured pixel widths of the three labels; they set the width of each button's middle
		/// strip.
		/// </summary>
		private float level1, level2, level3;
		
		/// <summary>
		/// Set to (0, half the texture height); subtracting it in Update makes the position passed
		/// in the vertical middle of the row's left edge.
		/// </summary>
		protected Vector2 origin;
		protected Vector2 position;
		protected Color color;
		/// <summary>
		/// Label colours and their drop-shadow colours (the s suffix), chosen by colorText; they
		/// keep the default Color until the first Update with DrawBool set.
		/// </summary>
		protected Color textColorLevel1, textColorLevel2, textColorLevel3;
		protected Color textColorLevel1s, textColorLevel2s, textColorLevel3s;


		protected float scale;
		protected float rotation;
		
		/// <summary>
		/// Source rectangles into the button texture: Start and End are the fixed 20-pixel caps,
		/// and button1-3Rectangle are the middle strips sized to each label.
		/// </summary>
		protected Rectangle buttonRectangleStart;
		protected Rectangle buttonRectangleEnd;
		protected Rectangle button1Rectangle;
		protected Rectangle button2Rectangle;
		protected Rectangle button3Rectangle;
		/// <summary>
		/// Source rectangles into the background texture, centred horizontally in it and as large
		/// as the matching button; recomputed on each Update.
		/// </summary>
		protected Rectangle button1Background;
		protected Rectangle button2Background;
		protected Rectangle button3Background;
		/// <summary>
		/// Screen-space hit rectangles, one per button; Draw also takes the X of buttons 2 and 3
		/// from them.
		/// </summary>
		protected Rectangle clickB1Rectangle;
		protected Rectangle clickB2Rectangle;
		protected Rectangle clickB3Rectangle;
		protected bool isClicked;
		protected bool drawBool = false;
		private int bttnType;
		protected int bgLength;
		#endregion

		#region my props
		public Vector2 Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}
		public bool IsClicked
		{
			get
			{
				return isClicked;
			}
			set
			{
				isClicked = value;
			}
		}
		public bool DrawBool
		{
			get
			{
				return drawBool;
			}
			set
			{
				drawBool = value;
			}
		}
		public int BgLength 
		{
			get
			{
				return bgLength;
			}
			set
			{
				bgLength = value;
			}
		}
		#endregion
		private string difficulyLevel1 = "Easy";
		private string difficulyLevel2 = "Normal";
		private string difficulyLevel3 = "Hard";

		public DifficultyButton(Texture2D image, Texture2D backgroundImage)
		{
			this.image = image;
			this.backImage = backgroundImage;

			// Widths are truncated to int when used for the middle strips, so a 41.7-pixel label
			// gets a 41-pixel strip.
			level1 = PuzzleGame1.fontA16.MeasureString(difficulyLevel1).X;
			level2 = PuzzleGame1.fontA16.MeasureString(difficulyLevel2).X;
			level3 = PuzzleGame1.fontA16.MeasureString(difficulyLevel3).X;
				 
			origin = new Vector2(0, image.Height / 2);

			color = Color.White;

			scale = 1.0f;
			rotation = 0.0f;
			

			// Left and right caps, 20 pixels wide and full height; End starts 20 pixels before the
			// texture's right edge.
			buttonRectangleStart = new Rectangle(0, 0, 20, image.Height);
			buttonRectangleEnd = new Rectangle(image.Width - 20, 0, 20, image.Height);

			// Every middle strip is cut from the same region starting at x = 20, just after the
			// left cap, and differs only in width.
			button1Rectangle = new Rectangle(buttonRectangleStart.Width, 0, (int)level1, image.Height);
			button2Rectangle = new Rectangle(buttonRectangleStart.Width, 0, (int)level2, image.Height);
			button3Rectangle = new Rectangle(buttonRectangleStart.Width, 0, (int)level3, image.Height);
			
			// Empty until Update first lays the buttons out.
			clickB1Rectangle = new Rectangle(0, 0, 0, 0);
			clickB2Rectangle = new Rectangle(0, 0, 0, 0);
			clickB3Rectangle = new Rectangle(0, 0, 0, 0);
			button1Background = new Rectangle(0, 0, 0, 0);
			button2Background = new Rectangle(0, 0, 0, 0);
			button3Background = new Rectangle(0, 0, 0, 0);
		}
				
		public void Update(GameTime gameTime,int difficullty, Vector2 position)
		{
			// Nothing is laid out, clicked or recoloured while the row is hidden.
			if (DrawBool)
			{
				difficulltyHolder = difficullty;

				// Shifts up by half the texture height, so the position passed in is the vertical
				// centre of the row's left edge.
				this.position = position - origin;

				// Only its X and Y are used, for the hit test; the pressed/released edge comes
				// from the game's shared mouse states instead.
				currMouseState = Mouse.GetState();

				/////// Button 1 /////////////////////
				clickB1Rectangle = new Rectangle((int)Position.X, (int)Position.Y, buttonRectangleStart.Width + button1Rectangle.Width + buttonRectangleEnd.Width, image.Height);
				// Button 1's hit rectangle, set on the line above, spans cap + label + cap: for a
				// 40-pixel label that is 20 + 40 + 20 = 80 pixels. Its background slice is cut at
				// the same size from the horizontal middle of the background texture.
				button1Background = new Rectangle(backImage.Width / 2 - clickB1Rectangle.Width / 2, 0, clickB1Rectangle.Width,clickB1Rectangle.Height);

				// A click counts only on the frame the left button goes from released to pressed,
				// so holding it down selects once.
				if (clickB1Rectangle.Contains(new Point(currMouseState.X, currMouseState.Y))
					&& PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed
					&& PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
				{
					// Sets the holder as well as the game loop's DIFFICULTY, so colorText below
					// highlights the new choice in this same frame.
					difficulltyHolder = 0;
					PuzzleGame1.Instance().mainScreen.mainGameLoop.DIFFICULTY = difficulltyHolder;

				}

				///////  Button 2 /////////////
				clickB2Rectangle = new Rectangle(clickB1Rectangle.X + clickB1Rectangle.Width + 20, (int)Position.Y, buttonRectangleStart.Width + button2Rectangle.Width + buttonRectangleEnd.Width, image.Height);
				// Button 2 starts 20 pixels past button 1's right edge: with button 1 at X = 100
				// and 80 pixels wide, button 2 starts at 200. Button 3 follows button 2 the same
				// way.
				button2Background = new Rectangle(backImage.Width / 2 - clickB2Rectangle.Width / 2, 0, clickB2Rectangle.Width, clickB2Rectangle.Height);

				if (clickB2Rectangle.Contains(new Point(currMouseState.X, currMouseState.Y))
					&& PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed
					&& PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
				{
					difficulltyHolder = 1;
					PuzzleGame1.Instance().mainScreen.mainGameLoop.DIFFICULTY = difficulltyHolder;
				}

				///////// Button 3 /////////////////
				clickB3Rectangle = new Rectangle(clickB2Rectangle.X + clickB2Rectangle.Width + 20, (int)Position.Y, buttonRectangleStart.Width + button3Rectangle.Width + buttonRectangleEnd.Width, image.Height);
				button3Background = new Rectangle(backImage.Width / 2 - clickB3Rectangle.Width / 2, 0, clickB3Rectangle.Width, clickB3Rectangle.Height);


				if (clickB3Rectangle.Contains(new Point(currMouseState.X, currMouseState.Y))
					&& PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed
					&& PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
				{
					difficulltyHolder = 2;
					PuzzleGame1.Instance().mainScreen.mainGameLoop.DIFFICULTY = difficulltyHolder;
				}

				// Runs after all three click tests, so the colours reflect any click made this
				// frame.
				colorText();
			}
			
		}

	public void Draw(SpriteBatch classSprite)
		{
			if (DrawBool)
			{
				// Each button is drawn as a background slice, then a left cap, middle strip and
				// right cap, the last three tinted a translucent grey.
				Vector2 vectorStartButton = Position;
				Vector2 vectorCenterButton = new Vector2(vectorStartButton.X + buttonRectangleStart.Width, vectorStartButton.Y);
				// The right cap starts where the label-wide middle strip ends.
				Vector2 vectorEndButton = new Vector2(vectorCenterButton.X + button1Rectangle.Width, vectorStartButton.Y);

				classSprite.Draw(backImage, vectorStartButton, button1Background, Color.White);
				classSprite.Draw(image, vectorStartButton, buttonRectangleStart, new Color(90, 90, 90, 110) );
				classSprite.Draw(image, vectorCenterButton, button1Rectangle, new Color(90, 90, 90, 110));
				classSprite.Draw(image, vectorEndButton, buttonRectangleEnd, new Color(90, 90, 90, 110));
				// Text is centred on its own measured size, while origin.Y moves it to the vertical
				// middle of the button.
				Vector2 origin1 = (PuzzleGame1.fontA16.MeasureString(difficulyLevel1) / 2);
				Vector2 textCenter = new Vector2(vectorCenterButton.X + ((button1Rectangle.Width )/2), vectorCenterButton.Y + this.origin.Y);
				// The shadow copy is drawn first, 2 pixels right and down, so the main text lands
				// on top of it.
				classSprite.DrawString(PuzzleGame1.fontA16, difficulyLevel1, new Vector2(textCenter.X + 2, textCenter.Y + 2), textColorLevel1s, 0, origin1,1.0f, SpriteEffects.None,.5f);
				classSprite.DrawString(PuzzleGame1.fontA16, difficulyLevel1, textCenter,  textColorLevel1, 0, origin1, 1.0f, SpriteEffects.None, .5f);

				// Buttons 2 and 3 take their X from the hit rectangles Update computed; before the
				// first Update these are zero and both buttons draw at X = 0.
				Vector2 vectorStartButton2 = new Vector2(clickB2Rectangle.X, Position.Y);
				Vector2 vectorCenterButton2 = new Vector2(vectorStartButton2.X + buttonRectangleStart.Width, vectorStartButton2.Y);
				Vector2 vectorEndButton2 = new Vector2(vectorCenterButton2.X + button2Rectangle.Width, vectorStartButton2.Y);

				classSprite.Draw(backImage, vectorStartButton2, button2Background, Color.White);
				classSprite.Draw(image, vectorStartButton2, buttonRectangleStart, new Color(90, 90, 90, 110));
				classSprite.Draw(image, vectorCenterButton2, button2Rectangle, new Color(90, 90, 90, 110));
				classSprite.Draw(image, vectorEndButton2, buttonRectangleEnd, new Color(90, 90, 90, 110));
				Vector2 origin2 = (PuzzleGame1.fontA16.MeasureString(difficulyLevel2) / 2);
				Vector2 textCenter2 = new Vector2(vectorCenterButton2.X + ((button2Rectangle.Width) / 2), vectorCenterButton2.Y + this.origin.Y);
				classSprite.DrawString(PuzzleGame1.fontA16, difficulyLevel2, new Vector2(textCenter2.X + 2, textCenter2.Y + 2) , textColorLevel2s, 0, origin2, 1.0f, SpriteEffects.None,.5f);
				classSprite.DrawString(PuzzleGame1.fontA16, difficulyLevel2, textCenter2, textColorLevel2, 0, origin2, 1.0f, SpriteEffects.None, .5f);

				Vector2 vectorStartButton3 = new Vector2(clickB3Rectangle.X, Position.Y);
				Vector2 vectorCenterButton3 = new Vector2(vectorStartButton3.X + buttonRectangleStart.Width, vectorStartButton3.Y);
				Vector2 vectorEndButton3 = new Vector2(vectorCenterButton3.X + button3Rectangle.Width, vectorStartButton3.Y);

				classSprite.Draw(backImage, vectorStartButton3, button3Background, Color.White);
				classSprite.Draw(image, vectorStartButton3, buttonRectangleStart, new Color(90, 90, 90, 110));
				classSprite.Draw(image, vectorCenterButton3, button3Rectangle, new Color(90, 90, 90, 110));
				classSprite.Draw(image, vectorEndButton3, buttonRectangleEnd, new Color(90, 90, 90, 110));
				Vector2 origin3 = (PuzzleGame1.fontA16.MeasureString(difficulyLevel3) / 2);
				Vector2 textCenter3 = new Vector2(vectorCenterButton3.X + ((button3Rectangle.Width) / 2), vectorCenterButton3.Y + this.origin.Y);
				classSprite.DrawString(PuzzleGame1.fontA16, difficulyLevel3, new Vector2(textCenter3.X + 2, textCenter3.Y + 2), textColorLevel3s, 0, origin3, 1.0f, SpriteEffects.None, .5f);
				classSprite.DrawString(PuzzleGame1.fontA16, difficulyLevel3, textCenter3, textColorLevel3, 0, origin3, 1.0f, SpriteEffects.None, .5f);
			}
		}

		/// <summary>
		/// Highlights the selected label in white with a black shadow and the other two in black
		/// with dark grey shadows; an index other than 0, 1 or 2 leaves the colours unchanged.
		/// </summary>
		private void colorText()
		{
			if (difficulltyHolder == 0)
			{
				textColorLevel1 = Color.White;
				textColorLevel1s = Color.Black;
				textColorLevel2 = Color.Black;
				textColorLevel2s = Color.DarkGray;
				textColorLevel3 = Color.Black;
				textColorLevel3s = Color.DarkGray;
			}
			else if (difficulltyHolder == 1)	
			{
				textColorLevel1 = Color.Black;
				textColorLevel1s = Color.DarkGray;
				textColorLevel2 = Color.White;
				textColorLevel2s = Color.Black;
				textColorLevel3 = Color.Black;
				textColorLevel3s = Color.DarkGray;
			}
			else if (difficulltyHolder == 2)
			{
				textColorLevel1 = Color.Black;
				textColorLevel1s = Color.DarkGray;
				textColorLevel2 = Color.Black;
				textColorLevel2s = Color.DarkGray;
				textColorLevel3 = Color.White;
				textColorLevel3s = Color.Black;

			}
		}
		
	}//end class


}//end namespace
