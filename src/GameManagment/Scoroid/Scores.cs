/*
 * Holds one leaderboard row as text (name, score, difficulty) plus the integer Position that the
 * score screen multiplies by 15 to place it.
 */
namespace PuzzleGame.GameManagment.Scoroid
{
    public class Scores
    {
        public string Username { get; set; }
        public string Score { get; set; }
        public string Difficulty { get; set; }
        public int Position { get; set; }

        public Scores(string username, string score, string difficulty, int position)
        {
            this.Username = username;
            this.Score = score;
            this.Difficulty = difficulty;
            this.Position =position;
        }
    }
}
