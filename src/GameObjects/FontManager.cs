/*
 * Loads one sprite font through the game's shared content manager on construction and exposes it
 * as fontA14, so the game instance and its content must already exist.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PuzzleGame.GameObjects;


namespace PuzzleGame.GameObjects
{
    public class FontManager
    {
        

        public SpriteFont fontA14;
        // placeholder class to upload content..

        public FontManager()
        {

            fontA14 = PuzzleGame1.Instance().Content.Load<SpriteFont>("Assets/Fonts/SpriteFont1");
        }
    }
}
