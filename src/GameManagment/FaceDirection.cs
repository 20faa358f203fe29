using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PuzzleGame.GameObjects.Managers;
using PuzzleGame.GameObjects;

namespace PuzzleGame.GameManagment
{
    /// <summary>
    /// The values are -1 and 1, so a direction can be multiplied with a speed to give a signed
    /// horizontal movement.
    /// </summary>
    enum FaceDirection
    {
        Left = -1,
        Right = 1
    }
}
