using Microsoft.Xna.Framework;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Gives a string its location and string length (in pixels).
    /// </summary>
    public class StringPos
    {
        public string String;
        public Vector2 Pos; 
        public int Place;
        public StringPos(Vector2 position, string String, int Place)
        {
            this.String = String;
            this.Place = Place;
            this.Pos = new Vector2(position.X, position.Y);
        }

        public int place
        {
            get { return this.Place; }
            set { this.Place = value; }
        }
    }
}
