using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameManagment
{
	/// <summary>
	/// Holds one round's figures for the tally. Reset clears everything except runningScore, and
	/// ResetTotal clears that too.
	/// </summary>
	class PointsListener
	{
		//ints
		int trojanHolder;
		int shieldHolder;
		int timeHolder;
		int playerScoreHolder;
		int enemyScoreHolder;
		int levelHolder;
		int difficultyHolder;
		int runningScore;
		int movesMade;
		int lastMovesMade;

		#region props
		//ints props
		public int TrojanHolder //For Storing Temp Trojan Points
		{
			get
			{
				return trojanHolder;
			}
		}
		public int ShieldHolder //For Storing Temp Shield Points
		{
			get
			{
				return shieldHolder;
			}
		}
		public int TimeHolder //For Storing Temp Time Left Points
		{
			get
			{
				return timeHolder;
			}
		}
		public int PlayerScoreHolder //For Storing Temp Player Score Points
		{
			get
			{
				return playerScoreHolder;
			}
		}
		public int EnemyScoreHolder //For Storing Temp Enemy Score Points
		{
			get
			{
				return enemyScoreHolder;
			}
		}
		public int LevelHolder //For Storing Temp Level Points
		{
			get
			{
				return levelHolder;
			}
		}
		public int DifficultyHolder //For Storing Temp Difficulty Points
		{
			get
			{
				return difficultyHolder;
			}
		}
		public int RunningScore // For Storing Running Score Points (Total Score)
		{
			get
			{
				return runningScore;
			}
		}
		public int MovesMade // For Storing Moves Made
		{
			get
			{
				return movesMade;
			}
		}
		public int LastMovesMade // For Storing Moves Made Since Start Of Last Gem Destruction
		{
			get
			{
				return lastMovesMade;
			}
		}
		#endregion

		//Full Method of Storing Shield Points
		public void AddSheld()
		{
			shieldHolder++;
		}

		//Full Method of Storing Trojan Points
		public void AddTrojan()
		{
			trojanHolder++;
		}

		//Full Method of Storing Time Left Points
		public void TimeLeft(int timeLeft)
		{
			timeHolder = timeLeft;
		}
        //Full Method of Storing Player Score Points
        public void PlayerScore(int playerScore)
        {
           
              
            // Rounds to the nearest ten before storing. For example, 124 becomes 120 and 126
            // becomes 130. Math.Round uses banker's rounding at exact halves, so 125 gives 120 and
            // 135 gives 140.
            playerScoreHolder = (int)(System.Math.Round(playerScore / 10d) * 10d);
              
           
        }
        //Full Method of Storing Enemy Score Points
        public void EnemyScore(int enemyScore)
        {
   
               
             // Same rounding to the nearest ten as PlayerScore.
            enemyScoreHolder = (int)(System.Math.Round(enemyScore / 10d) * 10d);
          
        }
 

		//Full Method of Storing Level Points
		public void Level(int currentLevel)
		{
			levelHolder = currentLevel;
		}

		//Full Method of Storing Difficulty Points
		public void Difficulty(int currentDifficulty)
		{
			difficultyHolder = currentDifficulty;
		}

		//Full Method of Storing Running Score Points
		public void RunningTotalScore(int score)
		{
			runningScore = score;
		}

		//Full Method of Storing Made Moves
		public void MadeMoves(int moves)
		{
			movesMade = moves;
		}

		//Full Method of Storing Last Made Moves
		public void LastMadeMoves(int moves)
		{
			lastMovesMade = moves;
		}

		//Resets the non-running values
		public void Reset()
		{
			trojanHolder = 0;
			shieldHolder = 0;
			timeHolder = 0;
			playerScoreHolder = 0;
			enemyScoreHolder = 0;
			levelHolder = 0;
			difficultyHolder = 0;
			lastMovesMade = 0;
			movesMade = 0;
		}

		//Returns all values to their default state;
		public void ResetTotal()
		{
			runningScore = 0;
			Reset();
		}

	}//end class
} //end namespace
