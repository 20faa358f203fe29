/*
 * Runs a single countdown in milliseconds of game time. StartTimer arms it with a limit, and each
 * Update subtracts the frame's elapsed time until the count reaches zero. At that point TimerEnded
 * is raised and the timer goes idle again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzleGame.GameObjects
{
    public class CountDownTimer
    {
        private bool operate;   // Is the timer on atm?
        private int timeLimit;

        private int countDownTimer;
        private bool startCount;
        private bool timerEnded;

        public void Update(GameTime gameTime)
        {

            if (startCount)
            {
               
                // Zero in CountDownTimerGS marks an unloaded timer, so the first counting frame
                // loads the limit. The elapsed time is added here because the line below subtracts
                // it, which leaves exactly TimeLimit: with 700 and a 16 ms frame, 716 − 16 = 700.
                if (CountDownTimerGS == 0)
                {
                    Operate = true;  // Is the timer active?
                    CountDownTimerGS = (int)gameTime.ElapsedGameTime.TotalMilliseconds + TimeLimit;

                }

                CountDownTimerGS = CountDownTimerGS - (int)gameTime.ElapsedGameTime.TotalMilliseconds;
               
                // A limit of zero or less ends on the first frame, since the loaded value is then
                // at most zero.
                if (CountDownTimerGS <= 0)
                {

                    Operate = false;
                    TimerEnded = true;           // Time's up
                    CountDownTimerGS = 0;
                    StartCount = false;
                }

            }

        }

        public void StartTimer(int _timeLimit)
        {
            if (!Operate)       // Only start the timer if none other has been started
            {
                // Arming does not load the countdown; that happens on the next Update that finds
                // CountDownTimerGS at zero.
                startCount = true;
                TimerEnded = false;
                TimeLimit = _timeLimit;
            }
        }
        public bool StartCount
        {
            get
            {
                return startCount;
            }
            set
            {
                startCount = value;
            }
        }


        public int CountDownTimerGS
        // The time left on the countdown (in Milliseconds);
        {
            get
            {
                return countDownTimer;
            }
            set
            {
                countDownTimer = value;
            }
        }
        public int TimeLimit
        // The length of the timer's countdown
        {
            get
            {
                return timeLimit;
            }
            set
            {
                timeLimit = value;
            }
        }
        public bool Operate
        // Returns if the timer is active.
        {
            get
            {
                return operate;
            }
            set
            {
                operate = value;
            }
        }
        public bool TimerEnded
        // Has the timer ended?
        {
            get
            {
                return timerEnded;
            }
            set
            {
                timerEnded = value;
            }
        }
    }
}
