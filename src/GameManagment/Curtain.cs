/*
 * Darkens the whole screen with a black overlay whose opacity follows elapsed game time. A fade-in
 * raises the alpha from 0 to 255, then switches straight to a fade-out back to 0 and raises
 * FadeComplete at that switch. The Start methods only set flags and record the start time, Update
 * turns elapsed time into _fadeValue, and Draw stretches a 1×1 black texture over the viewport
 * with that alpha.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using PuzzleGame;

namespace PuzzleGame.GameManagment
{
    internal class Curtain : DrawableGameComponent
    {
        public event EventHandler FadeComplete;
        private bool isSlowFade;

        private const float _fadeDuration = 1000f; // Fade duration in milliseconds
        private const float _slowFadeDuration = 2000f; // Fade duration in milliseconds

        private int _fadeValue;
        private bool _isFadingOut;
        private bool _isFadingIn;
        private SpriteBatch _spriteBatch;
        private Texture2D _texture;
        private double _fadingStartTime;

        public Curtain(Game game) : base(game)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // Fetched from the game's service container, so a SpriteBatch must be registered
            // before this component initializes; otherwise the as-cast yields null and Draw fails.
            _spriteBatch = PuzzleGame1.Instance().Services.GetService(typeof(SpriteBatch)) as SpriteBatch;
        }


        protected override void LoadContent()
        {
            base.LoadContent();
            _texture = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            _texture.SetData(new[] { Color.Black });
        }
        public void StartFadeOut(GameTime gameTime)
        {
            isSlowFade = false;
            _isFadingOut = true;
            _isFadingIn = false;
            _fadingStartTime = gameTime.TotalGameTime.TotalMilliseconds;
        }

        public void StartFadeIn(GameTime gameTime)
        {
            // Ignored while a fade-in is running, so calling this every frame does not keep
            // restarting the clock; StartFadeOut has no such guard.
            if (_isFadingIn == false)
            {
                isSlowFade = false;
                _isFadingOut = false;
                _isFadingIn = true;
                _fadingStartTime = gameTime.TotalGameTime.TotalMilliseconds;
            }
        }
        public void StartFadeInTwo(GameTime gameTime)
        {
            if (_isFadingIn == false)
            {
                // Same as StartFadeIn but over 2000 ms; the fade-out that follows uses 1000 ms,
                // because StartFadeOut clears isSlowFade.
                isSlowFade = true;
                _isFadingOut = false;
                _isFadingIn = true;
                _fadingStartTime = gameTime.TotalGameTime.TotalMilliseconds;
            }
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (_isFadingOut)
            {
                if (isSlowFade == true)
                {
                    _fadeValue = (int)(MathHelper.Lerp(1f, 0f, (float)((gameTime.TotalGameTime.TotalMilliseconds - _fadingStartTime) / _slowFadeDuration)) * 255);
                }
                else
                {
                    _fadeValue = (int)(MathHelper.Lerp(1f, 0f, (float)((gameTime.TotalGameTime.TotalMilliseconds - _fadingStartTime) / _fadeDuration)) * 255);
                }
                if (_fadeValue <= 0)
                {
                    _isFadingOut = false;
                }
            }
            else if (_isFadingIn)
            {
                if (isSlowFade == true)
                {
                    _fadeValue = (int)(MathHelper.Lerp(0f, 1f, (float)((gameTime.TotalGameTime.TotalMilliseconds - _fadingStartTime) / _slowFadeDuration)) * 255);
                }
                else
                {
                    // Elapsed time over duration gives the fraction; e.g. 500 ms into a normal
                    // fade-in gives Lerp(0, 1, 0.5) × 255 = 127.5, truncated to 127, and at 1016
                    // ms the fraction 1.016 gives 259, which passes the check below.
                    _fadeValue = (int)(MathHelper.Lerp(0f, 1f, (float)((gameTime.TotalGameTime.TotalMilliseconds - _fadingStartTime) / _fadeDuration)) * 255);
                }
                if (_fadeValue >= 255)
                {
                    // The fade-out starts before the event fires, so a handler that calls a Start
                    // method overrides it.
                    StartFadeOut(gameTime);
                    // Invoke FadeComplete event after reaching full fade value
                    FadeComplete?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            _spriteBatch.Begin();
            // Multiplying the black texel by the tint leaves it black whatever the colour
            // channels, so only the alpha, _fadeValue, sets how much of the scene is hidden.
            _spriteBatch.Draw(_texture, new Rectangle(0, 0, PuzzleGame1.Instance().GraphicsDevice.Viewport.Width, PuzzleGame1.Instance().GraphicsDevice.Viewport.Height), Color.FromNonPremultiplied(_fadeValue, _fadeValue, _fadeValue, _fadeValue));
            _spriteBatch.End();
        }
    }
}
