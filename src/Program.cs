#region Using Statements
#endregion

namespace PuzzleGame
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (PuzzleGame1 game = new PuzzleGame1())
            {
                game.Run();
            }
        }
    }
#endif
}
