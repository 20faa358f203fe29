namespace PuzzleGame.GameManagment.Scoroid
{
    /// <summary>
    /// One score entry; Score is kept as text, and Position holds the entry's place.
    /// </summary>
    public class Scores
    {

        public string Username;
        public string Score;
        public string Difficulty;
        public int Position;

        public Scores(string username, string score, string difficulty, int position)
        {
            this.Username = username;
            this.Score = score;
            this.Difficulty = difficulty;
            this.Position = position;
        }
    }
}
