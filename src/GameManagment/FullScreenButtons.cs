using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzleGame.GameManagment
{
    /// <summary>
    /// The "Full Screen" options row: the No/Yes pair of ColorBlindness, switching the window
    /// between windowed and full screen.
    /// </summary>
    class FullScreenButtons : ColorBlindness
    {
        public FullScreenButtons(Texture2D image, Texture2D backgroundImage)
            : base(image, backgroundImage)
        {
        }

        protected override bool Setting
        {
            get { return PuzzleGame1.Instance().graphics.IsFullScreen; }
        }

        /// <summary>
        /// Applies the change the way ScreenResolutionButton applies a new size, and rebuilds the
        /// targets that follow the back buffer.
        /// </summary>
        protected override void Save(bool isFullScreen)
        {
            PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);
            PuzzleGame1.Instance().graphics.IsFullScreen = isFullScreen;
            PuzzleGame1.Instance().graphics.ApplyChanges();

            PuzzleGame1.Instance().mainBloomComponent.GraphicsDeviceUpdate();
            PuzzleGame1.Instance().mainScreen.screenMenu.GraphicsDeviceUpdate();
            PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);
        }
    }
}
