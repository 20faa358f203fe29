/*
 * Runs the animated main menu. LoadContent loads the ring textures, rings, sub-menu content,
 * background, light mask, lighting effect and two render targets the size of the back buffer, and
 * it must run before Update or Draw. Each Update keeps the menu music playing and advances the
 * rings and the main menu. Once the main menu has faded out, Update also moves the shared centre
 * point (movingVector) and updates the credits, options, high-score and controls screens around
 * it. Draw first renders the lit background through DrawShader, then draws the ring centre, rings,
 * menus and a fading shadow overlay in one batch. GraphicsDeviceUpdate rebuilds the render targets
 * when the back buffer changes.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PuzzleGame.GameObjects;

namespace PuzzleGame.GameManagment
{
    class MenuScreen
    {
        //Classes
        internal List<Rings> RingsList = new List<Rings>();
        /// <summary>
        /// Its loadTextures result is stored in the static ringTextureList, so the six ring
        /// textures can be reached from other classes through MenuScreen.
        /// </summary>
        RingTextures ringTextures = new RingTextures();
        public RingSetup setupRings = new RingSetup();
        LightMovement menuLight = new LightMovement();
        public RingMovement menuMovement = new RingMovement();
        public MainMenuOptions mainMenu = new MainMenuOptions(); 
        public OptionsMenu optionsScreen = new OptionsMenu();
        public CreditsMenu creditScreen = new CreditsMenu();
        public ScoreideMenu highScoresScreen = new ScoreideMenu();
        public ControlsMenu controlsScreen = new ControlsMenu();
        //Textures 
        internal static List<Texture2D> ringTextureList = new List<Texture2D>();
        Texture2D ringCenter;

        const int lightMouseOffSet = 115;

        //Vectors
        public Vector2 screenCenter;
        Vector2 spotLightPos = Vector2.Zero;
        /// <summary>
        /// Shared centre of the ring stack. It starts at the viewport centre and follows
        /// menuMovement once the main menu has faded out, and it anchors the rings, the sub-menus
        /// and the spotlight.
        /// </summary>
        Vector2 movingVector;

        //ints
        static public int currentMainSlice = 0;
        float backgroundTextScale = 1f;
        /// <summary>
        /// Milliseconds added by Update each frame and never zeroed in this class; the static
        /// currentMainSlice is set back to 0 when this passes 60000.
        /// </summary>
        public float mouseControlTimer = 0;

        //Bools
        public static bool quitGame = false;
        public static bool startGame = false;
        public bool turning = false;
        public int setupCount = 0;
        Color shadowCol;
        /// <summary>
        /// Alpha of the shadow overlay, kept across frames so Draw can ramp it up or down a step at
        /// a time.
        /// </summary>
        int shadowColInt = 0;

        //Reserved for effect
        Texture2D backgroundTexture;
        /// <summary>
        /// mainScene holds the tinted background and lightMaskRender the additive spotlight;
        /// DrawShader combines them through lightingEffect.
        /// </summary>
        RenderTarget2D mainScene;
        RenderTarget2D lightMaskRender;
        Effect lightingEffect;
        Texture2D lightmask;

        PresentationParameters presentParams;

        //backlightpulse
        int lightPulse = 0;
        /// <summary>
        /// Millisecond countdown for BackLightPulse; a value of exactly 0 means the next call
        /// starts a new 4-second cycle.
        /// </summary>
        int lightPulseCounter = 0;

        SamplerState _clampTextureAddressMode;
        Texture2D shadow;



        /// <summary>
        /// Every texture, effect and render target that Update and Draw use is created here, and
        /// the render targets take the back buffer size current at this call.
        /// </summary>
        public void LoadContent()
        {
            ringTextureList = ringTextures.loadTextures();
            RingsList = setupRings.loadRings();
            ringCenter = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/Rings/RingCenter");
            mainMenu.LoadContent();
            creditScreen.LoadContent();
            optionsScreen.LoadContent();
            highScoresScreen.LoadContent();
            controlsScreen.LoadContent();
         
            // Integer halves of the viewport size give its centre, e.g. 1024x768 gives (512, 384).
            movingVector = new Vector2(PuzzleGame1.Instance().GraphicsDevice.Viewport.Width / 2, PuzzleGame1.Instance().GraphicsDevice.Viewport.Height / 2);
           
            backgroundTexture = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainMenuOptions/Backgrounds/MenuBackground");
            lightmask = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/FX/Menu/LightingTexture/lightmask");
            lightingEffect = PuzzleGame1.Instance().Content.Load<Effect>("Assets/FX/Menu/lighting");

            presentParams = PuzzleGame1.Instance().GraphicsDevice.PresentationParameters;
            mainScene = new RenderTarget2D(PuzzleGame1.Instance().GraphicsDevice, presentParams.BackBufferWidth, presentParams.BackBufferHeight);
            lightMaskRender = new RenderTarget2D(PuzzleGame1.Instance().GraphicsDevice, presentParams.BackBufferWidth, presentParams.BackBufferHeight);
           

            // Clamp addressing on both axes; DrawShader assigns it to sampler slot 1 and passes it
            // to the lighting batch.
            _clampTextureAddressMode = new SamplerState
            {
                AddressU = TextureAddressMode.Clamp,
                AddressV = TextureAddressMode.Clamp
            };
            shadow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainMenuOptions/Backgrounds/alphaShadow1");

        }
        public void Update(GameTime gameTime)
        {
            // Restarts the menu track whenever playback has stopped, unless the game is quitting,
            // and reapplies the music volume from the sound options each time.
            if (MediaPlayer.State == MediaState.Stopped && !quitGame)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("menuTrack");
                MediaPlayer.Volume = PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume;
            }
            mouseControlTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            foreach (Rings ring in RingsList)
            {
                ring.Update(gameTime);
            }

            KeyboardState state = Keyboard.GetState();

            // IsKeyDown is true on every frame the key is held, so these sounds are triggered each
            // frame rather than once per press.
            if (state.IsKeyDown(Keys.D2))
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("menuRingClick");
            }

            if (Keyboard.GetState().IsKeyDown(Keys.D1))
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
            }

            // Runs its body only on the first call, because setupCount is incremented there and never
            // reset here.
            setVarablesOnce();
            // The main menu always updates. The other screens and the moving centre wait until its
            // fade-out has finished; until then movingVector keeps its last value, which is the
            // screen centre at start.
            mainMenu.Update(gameTime, movingVector);
            if (mainMenu.FadeOutComplete)
            {
                movingVector = menuMovement.UpdateVector(gameTime);
                creditScreen.Update(gameTime, movingVector);
                optionsScreen.Update(gameTime, movingVector);
                highScoresScreen.Update(gameTime, movingVector);
                controlsScreen.Update(gameTime, movingVector);
            }
            // Counts rings that are at their destination with playSound set; when the fourth such
            // ring is counted, turning is cleared and the count restarts at 0.
            int turningCounter = 0;
            foreach (Rings ring in RingsList)
            {
                if (ring.atDestination && ring.playSound)
                {
                    turningCounter++;
                }

                if (turningCounter == 4)
                {
                    turning = false;
                    turningCounter = 0;
                }
                
            }

            // Past 60000 ms (60 s) on the timer, unless the credits screen overrides rotation, the
            // static Rings.mouseControl is switched off for every ring and the slice index returns
            // to 0.
            if (mouseControlTimer > 60000 && !CreditsMenu.overrideRotation)
            {
                Rings.mouseControl = false;
                currentMainSlice = 0;
            }

            MouseState mouseState = Mouse.GetState();

            // The point handed to menuLight is the top-left corner that would centre the light
            // mask on the rings; its result is where DrawLightMask places the mask.
            spotLightPos = menuLight.Update((movingVector) - new Vector2(lightmask.Width / 2, lightmask.Height / 2), gameTime);
            BackLightPulse(gameTime);
        }

        public void Draw(SpriteBatch classSprite, GameTime gameTime)
        {
            // Renders the lit background to the back buffer first, so everything drawn in the
            // batch below lies on top of it.
            DrawShader(classSprite, gameTime);
            classSprite.Begin();
            // The ring centre is drawn with its origin at the texture centre and scaled by the
            // shared Rings.scale (0.5 after setVarablesOnce), so it lines up with the rings.
            classSprite.Draw(ringCenter, movingVector, null, Color.Gray, 0, new Vector2(ringCenter.Width / 2, ringCenter.Height / 2), Rings.scale, SpriteEffects.None, 0);
           
            foreach (Rings ring in RingsList)
            {
                // Each ring's position is set from movingVector just before it is drawn, so the
                // rings follow the moving centre.
                ring.Postion = movingVector;
                ring.Draw(classSprite);
            }
          
            mainMenu.Draw(classSprite);
            creditScreen.Draw(classSprite);
            optionsScreen.Draw(classSprite);
            highScoresScreen.Draw(classSprite);
            controlsScreen.Draw(classSprite);
            
            // Shadow alpha rises by 1 per frame while fading out and falls by 5 per frame
            // otherwise, down to 0; Color's int constructor clamps the alpha to 0..255, so the
            // counter may run past 255 without wrapping the colour.
            if (!mainMenu.FadeOutComplete)
            {
                shadowCol = Color.White;
            }
            else if (mainMenu.fadeOut)
            {
                shadowColInt++;
                shadowCol = new Color(0, 0, 0, shadowColInt);
            }
            else
            {
                shadowColInt = System.Math.Max(shadowColInt - 5, 0);
                shadowCol = new Color(0, 0, 0, shadowColInt);
            }
          
            // The shadow overlay is drawn last, over the menus, from the screen's top-left corner.
            classSprite.Draw(shadow , Vector2.Zero , shadowCol);
            classSprite.End();
        }

        /// <summary>
        /// Order matters here. Both render targets are filled first, and each fill restores the
        /// back buffer when done; only then is lightMaskRender handed to the effect and mainScene
        /// drawn through it.
        /// </summary>
        public void DrawShader(SpriteBatch classSprite, GameTime gameTime)
        {
            DrawBackground(gameTime, classSprite);
            DrawLightMask(gameTime, classSprite);
            // ApplyChanges applies any pending GraphicsDeviceManager settings before the lighting
            // batch begins.
            PuzzleGame1.Instance().GraphicsDevice.SamplerStates[1] = _clampTextureAddressMode;
            PuzzleGame1.Instance().graphics.ApplyChanges();

            // Immediate mode sends each Draw to the device as it is made, so the lightMask
            // parameter and the pass applied after Begin are in effect when mainScene is drawn.
            classSprite.Begin(SpriteSortMode.Immediate, null, _clampTextureAddressMode, null, null, lightingEffect);
            lightingEffect.Parameters["lightMask"].SetValue(lightMaskRender);
            lightingEffect.CurrentTechnique.Passes[0].Apply();
            classSprite.Draw(mainScene, Vector2.Zero, Color.White);

            classSprite.End();
            // Once the lit background is on screen, control passes to the game's BaseDraw with the
            // same gameTime.
            PuzzleGame1.Instance().BaseDraw(gameTime);

        }
        /// <summary>
        /// Clears mainScene to black and draws the background tinted (22, 24, 57). SpriteBatch
        /// multiplies the texture by the tint, so each channel falls to under a quarter of its
        /// value (57/255 is about 0.22).
        /// </summary>
        void DrawBackground(GameTime gameTime, SpriteBatch classSprite)
        {
            PuzzleGame1.Instance().GraphicsDevice.SetRenderTarget(mainScene);
            PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);
            classSprite.Begin();
            classSprite.Draw(backgroundTexture, Vector2.Zero, new Color(22 , 24 ,57));
            classSprite.End();
            PuzzleGame1.Instance().GraphicsDevice.SetRenderTarget(null);
        }
        /// <summary>
        /// The background pass uses a fully transparent tint, so under the default alpha blend it
        /// adds no colour. The mask is then added with additive blending at spotLightPos, and the
        /// lighting effect reads the result as lightMask.
        /// </summary>
        void DrawLightMask(GameTime gameTime, SpriteBatch classSprite)
        {
            PuzzleGame1.Instance().GraphicsDevice.SetRenderTarget(lightMaskRender);
            classSprite.Begin();
            classSprite.Draw(backgroundTexture, Vector2.Zero, Color.Transparent);
            classSprite.End();
            classSprite.Begin(SpriteSortMode.Immediate, BlendState.Additive);
            classSprite.Draw(lightmask, spotLightPos, Color.White);
            classSprite.End();

            PuzzleGame1.Instance().GraphicsDevice.SetRenderTarget(null);
        }

        /// <summary>
        /// Runs a 4-second cycle on backgroundTextScale. The scale grows by 0.001 per call while
        /// more than 2000 ms remain, shrinks by 0.001 per call below that, and snaps to 1 once the
        /// countdown is 0 or less. At a steady 16 ms per frame the counter goes 4016, then 4000;
        /// 125 frames raise the scale to about 1.125, the frame at exactly 2000 changes nothing,
        /// and 125 more bring it down to 0, where the scale is reset to 1.
        /// </summary>
        void BackLightPulse(GameTime gameTime)
        {
            // A new cycle starts only when the counter is exactly 0. The elapsed time is added
            // here because it is subtracted again just below, leaving 4000.
            if (lightPulseCounter == 0)
            {
                lightPulseCounter = (int)gameTime.ElapsedGameTime.TotalMilliseconds + 4000;
            }

            lightPulseCounter -= (int)gameTime.ElapsedGameTime.TotalMilliseconds;
           
            
                if (lightPulseCounter > 2000)
                {
                    backgroundTextScale += 0.001f; 
                }
                else if (lightPulseCounter < 2000)
                {
                    backgroundTextScale -= 0.001f;
                    if (lightPulseCounter <= 0)
                    {
                        backgroundTextScale = 1;
                    }
            
                }
        }

        /// <summary>
        /// Rebuilds the back-buffer-sized targets after the device changes, disposing the old ones.
        /// </summary>
        public void GraphicsDeviceUpdate()
        {
            mainScene.Dispose();
            lightMaskRender.Dispose();
            // Reads the device's current presentation parameters, so the new targets match its
            // current back buffer width and height.
            presentParams = PuzzleGame1.Instance().GraphicsDevice.PresentationParameters;
            mainScene = new RenderTarget2D(PuzzleGame1.Instance().GraphicsDevice, presentParams.BackBufferWidth, presentParams.BackBufferHeight);
            lightMaskRender = new RenderTarget2D(PuzzleGame1.Instance().GraphicsDevice, presentParams.BackBufferWidth, presentParams.BackBufferHeight);

            _clampTextureAddressMode = new SamplerState
            {
                AddressU = TextureAddressMode.Clamp,
                AddressV = TextureAddressMode.Clamp
            };
        }
        /// <summary>
        /// Sets the static ring scale to 0.5, which applies to every Rings instance, and places
        /// screenCenter and movingVector at the viewport centre; while setupCount is nonzero the
        /// method does nothing.
        /// </summary>
        public void setVarablesOnce()
        {
            if (setupCount == 0)
            {
                Rings.scale = 0.5f;
                screenCenter = new Vector2(PuzzleGame1.Instance().GraphicsDevice.Viewport.Width / 2, PuzzleGame1.Instance().GraphicsDevice.Viewport.Height / 2);
                movingVector = screenCenter;
                setupCount++;
            }
            
        }

        public void Disposing()
        {

        }

    }
}
