using Microsoft.Xna.Framework;

namespace PuzzleGame.GameManagment
{
    /// <summary>
    /// The round clock: start arms it with a number of seconds, checkTime counts it down with the
    /// frame time, and isFinished is set once it reaches zero. It stays finished until reset.
    /// </summary>
    public class ClockTimer
    {
        public bool isRunning;
        public bool isFinished;
        private double timeLeft; // Milliseconds

        public void start(int seconds)
        {
            timeLeft = seconds * 1000.0;
            isRunning = true;
            isFinished = false;
        }

        public void checkTime(GameTime gameTime)
        {
            if (isRunning && !isFinished)
            {
                timeLeft -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (timeLeft <= 0)
                {
                    timeLeft = 0;
                    isFinished = true;
                }
            }
        }

        public void reset()
        {
            timeLeft = 0;
            isRunning = false;
            isFinished = false;
        }
    }
}
