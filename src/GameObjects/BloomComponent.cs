#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion
namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// The bloom component performs all of the image processing that turns a
    /// regular game scene into one with fancy HDR glow effects. To use it, you
    /// just need to wrap a call to BeginDraw/EndDraw around the code that draws
    /// your background scene.
    /// </summary>
    public class BloomComponent : DrawableGameComponent
    {

        /// <summary>
        /// Constructs a new bloom postprocessing component.
        /// </summary>
        public BloomComponent(Game game)
            : base(game)
        {
            if (game == null)
                throw new ArgumentNullException("game");
        }

        #region Fields
        /// <summary>
        /// Starts on the first preset. Every effect parameter is read from Settings again on each
        /// Draw, so a new value takes effect on the next frame.
        /// </summary>
        BloomSettings settings = BloomSettings.PresetSettings[0];
        /// <summary>
        /// Declaration order matters: DrawFullscreenQuad compares these values with &lt;, so each
        /// stage must be listed after the stage that feeds it.
        /// </summary>
        public enum IntermediateBuffer
        {
            PreBloom,
            BlurredHorizontally,
            BlurredBothWays,
            FinalResult,
        }
        IntermediateBuffer showBuffer = IntermediateBuffer.FinalResult;

        SpriteBatch spriteBatch;
        Effect bloomExtractEffect;
        Effect bloomCombineEffect;
        Effect gaussianBlurEffect;
        RenderTarget2D sceneRenderTarget;
        RenderTarget2D renderTarget1;
        RenderTarget2D renderTarget2;

        #endregion

        #region Properties
        /// <summary>
        /// Chooses what bloom settings are used by this component.
        /// </summary>
        public BloomSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// Optionally displays one of the intermediate buffers used
        /// by the bloom postprocess, so you can see exactly what is
        /// being drawn into each rendertarget.
        /// </summary>
        public IntermediateBuffer ShowBuffer
        {
            get { return showBuffer; }
            set { showBuffer = value; }
        }
        #endregion

        #region XNA Methods
        /// <summary>
        /// Load your graphics content.
        /// </summary>
        protected override void LoadContent()
        {
            // Here is where you should load spriteBatch, effects and things.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Look up our custom post-processing effects.
            bloomExtractEffect = Game.Content.Load<Effect>("Assets/FX/GameObjects/BloomExtract");
            bloomCombineEffect = Game.Content.Load<Effect>("Assets/FX/GameObjects/BloomCombine");
            gaussianBlurEffect = Game.Content.Load<Effect>("Assets/FX/GameObjects/GaussianBlur");

                        // Create a render target for the main scene.
            PresentationParameters pp = PuzzleGame1.Instance().GraphicsDevice.PresentationParameters;

            // Eight-sample antialiasing for the scene target created below, which takes its sample
            // count from pp.
            pp.MultiSampleCount = 8;


            int w = pp.BackBufferWidth;
            int h = pp.BackBufferHeight;
            SurfaceFormat format = pp.BackBufferFormat;

            // BeginDraw redirects drawing into this target, and the combine pass later reads it
            // back as the unblurred base image.
            sceneRenderTarget = new RenderTarget2D(GraphicsDevice, w, h, false,
                                                   format, pp.DepthStencilFormat, pp.MultiSampleCount, RenderTargetUsage.DiscardContents);

            // Create two rendertargets for the bloom processing. These are half the
            // size of the backbuffer, in order to minimize fillrate costs. Reducing
            // the resolution in this way doesn't hurt quality, because we are going
            // to be blurring the bloom images in any case.
            w /= 2;
            // Integer halving drops the remainder on odd sizes, e.g. 1281x721 gives 640x360.
            h /= 2;

            // Only full-screen quads are drawn into these, so no depth buffer is requested.
            renderTarget1 = new RenderTarget2D(GraphicsDevice, w, h, false, format, DepthFormat.None);
            renderTarget2 = new RenderTarget2D(GraphicsDevice, w, h, false, format, DepthFormat.None);
        }
        /// <summary>
        /// Rebuilds all three targets from the current back buffer size and format, disposing the
        /// old ones. Unlike LoadContent, it keeps whatever sample count pp already holds.
        /// </summary>
        public void GraphicsDeviceUpdate()
        {
            sceneRenderTarget.Dispose();
            renderTarget1.Dispose();
            renderTarget2.Dispose();

            // Create a render target for the main scene.
            PresentationParameters pp = PuzzleGame1.Instance().GraphicsDevice.PresentationParameters;
            int w = pp.BackBufferWidth;
            int h = pp.BackBufferHeight;
            SurfaceFormat format = pp.BackBufferFormat;

            sceneRenderTarget = new RenderTarget2D(GraphicsDevice, w, h, false,
                                                   format, pp.DepthStencilFormat, pp.MultiSampleCount, RenderTargetUsage.DiscardContents);

            // Create two rendertargets for the bloom processing. These are half the
            // size of the backbuffer, in order to minimize fillrate costs. Reducing
            // the resolution in this way doesn't hurt quality, because we are going
            // to be blurring the bloom images in any case.
            w /= 2;
            h /= 2;

            renderTarget1 = new RenderTarget2D(GraphicsDevice, w, h, false, format, DepthFormat.None);
            renderTarget2 = new RenderTarget2D(GraphicsDevice, w, h, false, format, DepthFormat.None);
        }

        /// <summary>
        /// Unload your graphics content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Render targets aren't disposed automatically, so we want to clean those up.
            sceneRenderTarget.Dispose();
            renderTarget1.Dispose();
            renderTarget2.Dispose();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// This is where it all happens. Grabs a scene that has already been rendered,
        /// and uses postprocess magic to add a glowing bloom effect around the
        /// really HDR parts of the image.
        /// </summary>
        public void BeginDraw()
        {
            // If we have a valid device, we can apply the bloom filter.
            if (Visible)
            {
                // When not Visible, drawing goes on into whatever target is already set.
                PuzzleGame1.Instance().GraphicsDevice.SetRenderTarget(sceneRenderTarget);
            }
        }
        public override void Draw(GameTime gameTime)
        {
            // Pass 1: draw the scene into rendertarget 1, using a
            // shader that extracts only the brightest parts of the image.
            PuzzleGame1.Instance().GraphicsDevice.SamplerStates[1] = SamplerState.LinearClamp;

        

            bloomExtractEffect.Parameters["BloomThreshold"].SetValue(
                Settings.BloomThreshold);

            // Switching the target to renderTarget1 also releases the scene target, so it can be
            // sampled as a texture.
            DrawFullscreenQuad(sceneRenderTarget, renderTarget1,
                               bloomExtractEffect,
                               IntermediateBuffer.PreBloom);

            // Pass 2: draw from rendertarget 1 into rendertarget 2,
            // using a shader to apply a horizontal gaussian blur filter.
            SetBlurEffectParameters(1.0f / (float)renderTarget1.Width, 0);

            // The step passed above is one texel in texture coordinates: a 640-wide target gives
            // 1/640 = 0.0015625.
            DrawFullscreenQuad(renderTarget1, renderTarget2,
                               gaussianBlurEffect,
                               IntermediateBuffer.BlurredHorizontally);

            // Pass 3: draw from rendertarget 2 back into rendertarget 1,
            // using a shader to apply a vertical gaussian blur filter.
            SetBlurEffectParameters(0, 1.0f / (float)renderTarget1.Height);

            // This overwrites the bright-pass image in renderTarget1. Pass 4 reads only this fully
            // blurred result. Both half-size targets have equal sizes, so renderTarget1's height
            // fits either.
            DrawFullscreenQuad(renderTarget2, renderTarget1,
                               gaussianBlurEffect,
                               IntermediateBuffer.BlurredBothWays);

            // Pass 4: draw both rendertarget 1 and the original scene
            // image back into the main backbuffer, using a shader that
            // combines them to produce the final bloomed result.


            GraphicsDevice.SetRenderTarget(null);

            // The back buffer is now the target, so renderTarget1 and the scene target can both be
            // read as textures.
            EffectParameterCollection parameters = bloomCombineEffect.Parameters;

            parameters["BloomIntensity"].SetValue(Settings.BloomIntensity);
            parameters["BaseIntensity"].SetValue(Settings.BaseIntensity);
            parameters["BloomSaturation"].SetValue(Settings.BloomSaturation);
            parameters["BaseSaturation"].SetValue(Settings.BaseSaturation);

            // SpriteBatch binds the blurred image to slot 0, and the combine shader takes the
            // scene from slot 1. This must come after the switch away from the scene target,
            // because a texture still set as the render target cannot be bound.
            PuzzleGame1.Instance().GraphicsDevice.Textures[1] = sceneRenderTarget;
            // The pass's Apply binds slot 1 from this parameter, so the scene is handed to it too.
            parameters["BaseTexture"].SetValue(sceneRenderTarget);


            // Sized to the current viewport, so the final quad covers the area being drawn to.
            Viewport viewport = GraphicsDevice.Viewport;

            DrawFullscreenQuad(renderTarget1,
                               viewport.Width, viewport.Height,
                               bloomCombineEffect,
                               IntermediateBuffer.FinalResult);

            
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Helper for drawing a texture into a rendertarget, using
        /// a custom shader to apply postprocessing effects.
        /// </summary>
        void DrawFullscreenQuad(Texture2D texture, RenderTarget2D renderTarget,
                                Effect effect, IntermediateBuffer currentBuffer)
        {
            PuzzleGame1.Instance().GraphicsDevice.SetRenderTarget(renderTarget);

            DrawFullscreenQuad(texture, renderTarget.Width, renderTarget.Height,
                               effect, currentBuffer);
        }

        /// <summary>
        /// Helper for drawing a texture into the current rendertarget,
        /// using a custom shader to apply postprocessing effects.
        /// </summary>
        void DrawFullscreenQuad(Texture2D texture, int width, int height,
                                Effect effect, IntermediateBuffer currentBuffer)
        {

            // If the user has selected one of the show intermediate buffer options,
            // we still draw the quad to make sure the image will end up on the screen,
            // but might need to skip applying the custom pixel shader.
            if (showBuffer < currentBuffer)
            {
                // Stages after the one chosen in ShowBuffer become plain copies, so the chosen
                // intermediate image is what reaches the screen.
                effect = null;
            }



            // Opaque replaces the destination outright. The effect passed here supplies the pixel
            // shader; with null, SpriteBatch uses its default shader.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, effect);

            spriteBatch.Draw(texture, new Rectangle(0, 0, width, height), Color.White);

            spriteBatch.End();
        }

        /// <summary>
        /// Computes sample weightings and texture coordinate offsets
        /// for one pass of a separable gaussian blur filter.
        /// </summary>
        void SetBlurEffectParameters(float dx, float dy)
        {
            // Look up the sample weight and offset effect parameters.
            EffectParameter weightsParameter, offsetsParameter;

            weightsParameter = gaussianBlurEffect.Parameters["SampleWeights"];
            offsetsParameter = gaussianBlurEffect.Parameters["SampleOffsets"];

            // Look up how many samples our gaussian blur effect supports.
            int sampleCount = weightsParameter.Elements.Count;

            // Create temporary arrays for computing our filter settings.
            float[] sampleWeights = new float[sampleCount];
            // The loop fills indices 1 to 2*(sampleCount/2), so the count must be odd. For
            // example, 15 gives 7 pairs covering indices 1 to 14, while an even count writes one
            // past the end.
            Vector2[] sampleOffsets = new Vector2[sampleCount];

            // The first sample always has a zero offset.
            sampleWeights[0] = ComputeGaussian(0);
            sampleOffsets[0] = new Vector2(0);

            // Maintain a sum of all the weighting values.
            float totalWeights = sampleWeights[0];

            // Add pairs of additional sample taps, positioned
            // along a line in both directions from the center.
            for (int i = 0; i < sampleCount / 2; i++)
            {
                // Store weights for the positive and negative taps.
                float weight = ComputeGaussian(i + 1);

                sampleWeights[i * 2 + 1] = weight;
                sampleWeights[i * 2 + 2] = weight;

                // Each weight is used on both sides, so it counts twice in the sum.
                totalWeights += weight * 2;

                // To get the maximum amount of blurring from a limited number of
                // pixel shader samples, we take advantage of the bilinear filtering
                // hardware inside the texture fetch unit. If we position our texture
                // coordinates exactly halfway between two texels, the filtering unit
                // will average them for us, giving two samples for the price of one.
                // This allows us to step in units of two texels per sample, rather
                // than just one at a time. The 1.5 offset kicks things off by
                // positioning us nicely in between two texels.
                float sampleOffset = i * 2 + 1.5f;

                // With 15 samples the offsets run 1.5, 3.5 and so on up to 13.5 texels each way.
                // Only one of dx and dy is non-zero per pass.
                Vector2 delta = new Vector2(dx, dy) * sampleOffset;

                // Store texture coordinate offsets for the positive and negative taps.
                sampleOffsets[i * 2 + 1] = delta;
                sampleOffsets[i * 2 + 2] = -delta;
            }

            // Normalize the list of sample weightings, so they will always sum to one.
            for (int i = 0; i < sampleWeights.Length; i++)
            {
                // Weights that sum to one leave overall brightness unchanged through each blur
                // pass.
                sampleWeights[i] /= totalWeights;
            }

            // Tell the effect about our new filter settings.
            weightsParameter.SetValue(sampleWeights);
            offsetsParameter.SetValue(sampleOffsets);
        }

        /// <summary>
        /// Evaluates a single point on the gaussian falloff curve.
        /// Used for setting up the blur filter weightings.
        /// </summary>
        float ComputeGaussian(float n)
        {
            // BlurAmount must be above zero. At zero, n = 0 gives zero divided by zero and the
            // weights turn into NaN.
            float theta = Settings.BlurAmount;

            return (float)((1.0 / Math.Sqrt(2 * Math.PI * theta            )) *
                           Math.Exp(-(n * n) / (2 * theta * theta)));
        }
        #endregion
    }

}
