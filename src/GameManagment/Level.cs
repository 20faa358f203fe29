namespace PuzzleGame.GameManagment
{
    /// <summary>
    /// Game mode numbers for MainGame.GAMEMODE (Scene: Tutorial 0, Arcade 1).
    /// </summary>
    static class Level
    {
        internal static class LevelType
        {
            public const int Tutorial = 0;
            public const int Game = 1;
        }
    }
}
