/*
 * Shows a signed points number for 700 ms, then sends that many particles to the score bar
 * receiving the points and sets that bar's bottom spinner spinning. DisplayCalculatePoints picks
 * the side and sign, and Display stores the amount and on-screen position. Update runs the 700 ms
 * clock, and Draw renders the text while the clock runs. TrackerRing draws a ring of notches that
 * turn from red to white as an externally set millisecond countdown falls.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using System.Linq;

namespace PuzzleGame.GameObjects
{
	class PointsDisplay
	{
		private Scene scene;
		private Vector2 postion;
		private Vector2 destination;

		public bool startTime;
		public int count;
		public int countTimerRef;
		private int pointsholder;

		public CountDownTimer waitForParticles;

		public string pointsDisplay = "";
		string plusOrMinus = "";
		public PointsDisplay(Scene scene)
		{
			this.scene = scene;
			Pointsholder = 0;
			startTime = false;
			count = 0;
			countTimerRef = 0;
			waitForParticles = new CountDownTimer();
		}

		//Method used to initialte the start of the point display
		public void Display(int points, Vector2 destination)
		{
			// Zero or negative amounts are ignored. A call during a running display swaps in the
			// new amount and refreshes the text, but the 700 ms clock keeps running, because
			// countTimerRef is only cleared when a display ends.
			if (points > 0)
			{
				postion = scene.mainRectangle.returnPos;	// Where should the points be displayed?
				Pointsholder = points;     // How many points?
				count = 0;                 // Show the new amount
				startTime = true;
				this.destination = destination;
			}
		}

		public void Update(GameTime gameTime)
		{
            waitForParticles.Update(gameTime);
            if (startTime)
			{			
				countTimerRef += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

				//Set the displayed text once at the start of each display
				if (count == 0)
				{
					pointsDisplay = Pointsholder.ToString();
					count++;
				}


				// When the display ends, Math.Abs(Pointsholder) particles are generated toward the
				// destination. The destination is then compared with each bar's spinner position
				// to decide which spinner to start.
				if (countTimerRef >= 700)      // Display for this long
				{
                    
                    startTime = false;
					countTimerRef = 0;

					scene._pointParticals.Generate(Math.Abs(Pointsholder), destination);
                    if (destination == scene.playerScoreBar.bottomSpinner.mainPosition)
                        scene.playerScoreBar.bottomSpinner.isSpinning = true;
                        else if (destination == scene.enemyScoreBar.bottomSpinner.mainPosition)
                        scene.enemyScoreBar.bottomSpinner.isSpinning = true;
                }         
			}
			else
			{
				pointsDisplay = "";
				count = 0;
			}
			
		}
		public void Draw(SpriteBatch classSprite)
		{
			if (startTime)
			{
				// The border font is drawn first in blue and the regular font over it in white,
				// each centred on its own measured size, which outlines the number.
				Vector2 origin = (PuzzleGame1.pointFontRegular.MeasureString(plusOrMinus + pointsDisplay) / 2);
                
                Vector2 borderOrigin = (PuzzleGame1.pointFontBorder.MeasureString(plusOrMinus + pointsDisplay) / 2);
				classSprite.DrawString(PuzzleGame1.pointFontBorder, plusOrMinus + pointsDisplay, Postion, Color.Blue,0, borderOrigin,1.0f, SpriteEffects.None, 1f);
				classSprite.DrawString(PuzzleGame1.pointFontRegular, plusOrMinus + pointsDisplay, Postion, Color.White, 0, origin, 1.0f, SpriteEffects.None, 1f);
				
			}
		}
		/// <summary>
		/// Calculates Points Display - displays the higher score with a sign and sends it to the matching score bar
		/// </summary>
		/// <param name="_enemyPoints"></param>
		/// <param name="_playerPoints"></param>
		public void DisplayCalculatePoints(int _enemyPoints, int _playerPoints)
		{
			// Enemy points are shown only when strictly higher than the player's and positive. On
			// a tie with positive points the player gets them, so 30 and 30 shows +30 on the
			// player bar. If both are zero or less, nothing is shown.
			if (_enemyPoints > _playerPoints && _enemyPoints > 0)
			{
				plusOrMinus = "-";
				Display(_enemyPoints, scene.enemyScoreBar.bottomSpinner.mainPosition);
			}
			else if (_playerPoints > 0)
			{
				plusOrMinus = "+";
                Display(_playerPoints, scene.playerScoreBar.bottomSpinner.mainPosition);
            }
		}

		/// <summary>
		/// Properties
		/// </summary>
		public int Pointsholder
		{
			get
			{
				return pointsholder;
			}
			set
			{
				pointsholder = value;
			}
		}

		public Vector2 Postion
		{
			get
			{
				return postion;
			}
		}
	}
	public class TrackerRing
	{

		BoolTexture trackerRing;
		public Vector2 position;
		Vector2 trackerRingOrigin;
		Rectangle trackSourceRect;

		public int trackerAssignment;
        public double countDownTimer;
        int notchCounter;

        List<BoolTexture> timerBarList = new List<BoolTexture>();
        
		public TrackerRing(Vector2 _pos)
		{
			position = _pos;

			trackerRing = new BoolTexture((PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/AttackCodeMain")), false);
			trackerRingOrigin = new Vector2(trackerRing.texture.Width / 2, trackerRing.texture.Height / 2);

			trackSourceRect = new Rectangle(0, 0, trackerRing.texture.Width, trackerRing.texture.Height);
			
			// Notch i is rotated by i × π/3 radians about the ring's centre, and every notch
			// starts red.
			for (int i = 0; i < 10; i++)
			{
				BoolTexture notch = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Hunters/TrojanHunter/TrojanNotch"), false);
				notch.draw = true;
				notch.colour = Color.Red;
				notch.Rot = 0.00f;
				notch.Rot += (float)((Math.PI / 3) * i);
				timerBarList.Add(notch);
			}

		}

		public void Update(GameTime gameTime)
		{

            CountTimerBars();

        }

        public void CountTimerBars()
        {
            // Each second of remaining time maps to one notch: 3500 ms gives notchCounter 4 and
            // whitens index 6, while 9000 to 9999 ms whitens index 0. Nothing here sets notches
            // back to red, so as the time falls they turn white from index 0 onward. At 10000 ms
            // or more, or at zero, no notch changes.
            notchCounter = (int)(countDownTimer / 1000)+1;

            if(notchCounter <= 10 && countDownTimer > 0)
            {
                timerBarList.ElementAt(timerBarList.Count - notchCounter).colour = Color.White;
            }

        }


		public void Draw(SpriteBatch classSprite)
		{
			foreach(BoolTexture notch in timerBarList)
			{
				if (notch.draw)
				{
					classSprite.Draw(notch.texture, position, new Rectangle(0,0,notch.texture.Width, notch.texture.Height), notch.colour, notch.Rot, new Vector2(notch.texture.Width/2,(notch.texture.Height/2)), 1.0f,SpriteEffects.None, 1f);

				}
			}
		}


	}
}//End namespace
