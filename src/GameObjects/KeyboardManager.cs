/*
 * An XNA GameComponent whose constructor, Initialize and Update only forward to GameComponent, so
 * adding it to a game adds nothing beyond the base class's own behaviour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PuzzleGame;
using PuzzleGame.GameObjects;
using PuzzleGame.GameObjects.Managers;




namespace PuzzleGame.GameObjects
{
    public class KeyboardManager : GameComponent
    {
        public KeyboardManager(Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
