/*
 * Runs the puzzle game: it sets up the graphics device, a bloom component, a background quad and a
 * curtain component, loads the cursor, fonts and shaders, and hands each frame's update and draw
 * to a GameScreenController. Screens change only when the curtain raises FadeComplete, which moves
 * currentScreen to the next screen based on the static isOptions, isExit and isPlay flags. The
 * first fade after Intro resizes the window to 1024x768 and then refreshes everything that depends
 * on the viewport size. Update reads mouse and keyboard before the controller runs and copies them
 * into the previous-state fields afterwards. It can also report total and free system memory as
 * text.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame.GameManagment;
using PuzzleGame.GameObjects;
using System;
using System.Collections.Generic;

using System.Management;
using System.Diagnostics;

namespace PuzzleGame
{
    public class PuzzleGame1 : Game
    {
        /// <summary>
        /// Reports available memory in megabytes; created in Initialize and read by RunningRam,
        /// whose first read is outside its try block, so getAvailableRAM must not run before
        /// Initialize.
        /// </summary>
        protected PerformanceCounter ramCounter;

        protected PerformanceCounter ramTotal;

        /// <summary>
        /// Set by the constructor and returned by Instance, so Instance returns null until a
        /// PuzzleGame1 has been constructed.
        /// </summary>
        private static PuzzleGame1 instance;

        internal GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        internal List<Scene> activeScenes = new List<Scene>();

        /// <summary>
        /// Read by FadeComplete to choose the next screen; isOptions and isPlay are cleared there
        /// once acted on, while isExit is not cleared.
        /// </summary>
        internal static bool isOptions = false;
        internal static bool isExit = false;
        internal static bool isPlay = false;

        internal static bool debugBool = false;

        /// <summary>
        /// Line separator used by the tutorial texts.
        /// </summary>
        internal static char newLine = '/';

        /// <summary>
        /// When true, Draw paints mouseTexture at mousePosition; Initialize turns it on and hides
        /// the system cursor.
        /// </summary>
        public bool isMouseDisplay = false;

        Texture2D mouseTexture;
        Vector2 mousePosition;

        public string mouseCoOrd;

        internal Curtain curtain;
        internal static SpriteFont fontA8, fontA10, fontA12, fontA14, fontA16,
                     fontB8, fontB10, fontB12, fontB14, fontB20, fontB24,
                     fontB32, pointFontBorder, pointFontRegular, 
                     score23FontBold, score18FontBold, score12FontRegular,
                     score16FontRegular, score20FontRegular;

        public BloomComponent mainBloomComponent; //Bloom Component

        public Effect mainBloom; //Bloom Effect

        public int bloomPulse1Counter1 = 0; //Blomm Pulse effect control
        public float bloomPulse1 = 1.0f;
        
        //BACKGROUND

        //Background Light Effect
        public Effect BGPointLight; //Pointlight Effect for Main BG

        public QuadRenderComponent BGQuad; //Texture2D quad

        /// <summary>
        /// Orthographic projection in pixel coordinates with the origin at the top left and y
        /// pointing down, plus a half-pixel shift; both are rebuilt in Initialize, every Update and
        /// ScreenSize.
        /// </summary>
        public Matrix projection, halfPixelOffset;

        /// <summary>
        /// These starting values are overwritten in LoadShaders.
        /// </summary>
        public float BGPointLightIntensity = 2f;
        public Vector4 BGLightPosition = new Vector4(50, 50, 0, 0);
        public Color BGLightColor = Color.Red;
        public float BGLightRadius = 100f;

        public Effect GreyScale;
        
        // Load GameScreenController
        internal GameScreenController mainScreen = new GameScreenController();
        //End Screen Controller


        
        public Effect mainBloomEffect;
        public Effect bloomEffect2;
        public Effect saturate;
        public Effect blur;

        /// <summary>
        /// The new states are read at the start of Update and copied into the old ones after the
        /// controller runs, so during its update the old states hold the previous frame's input.
        /// </summary>
        public KeyboardState oldState;
        public KeyboardState newState;

        public MouseState currMouseState;
        public MouseState prevMouseState;

        public PuzzleGame1()
            : base()
        {
            //Lock Instance // singleton
            instance = this;
            graphics = new GraphicsDeviceManager(this); 
            
            Content.RootDirectory = "Content"; 
            // Starting back buffer size; FadeComplete switches it to 1024x768 when the intro ends.
            graphics.PreferredBackBufferHeight = 600; //Set a default screen size
            graphics.PreferredBackBufferWidth = 800;

            //Window Set up       
            Window.Title = "selreLin Studios - Source Control"; // Display a name for the window    

            // initialize the bloom component
            mainBloomComponent = new BloomComponent(this);
            // The bloom component is added in the constructor, before BGQuad and the curtain are
            // added in Initialize.
            Components.Add(mainBloomComponent);
        }

        public static PuzzleGame1 Instance()
        {

            return instance;
        }

        protected override void Initialize()
        {          
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Registered as a service so that components can draw with the same SpriteBatch.
            Services.AddService(typeof(SpriteBatch), spriteBatch);

            //background
            projection = Matrix.CreateOrthographicOffCenter(0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, 0, 0, 1);
            halfPixelOffset = Matrix.CreateTranslation(-0.5f, -0.5f, 0);
            BGQuad = new QuadRenderComponent(this);
            //Add components
            Components.Add(BGQuad);           

            //Add all components before this
            curtain = new Curtain(this); //<- add to screen

            // A DrawOrder of 10 draws the curtain after components left at the default order, so
            // it covers them.
            curtain.DrawOrder = 10;            
            //Register Event           
            curtain.FadeComplete += FadeComplete;
            Components.Add(curtain);
            Services.AddService(typeof(Curtain), curtain); // Register the service, so components can use it;
            
            isMouseDisplay = true;
            IsMouseVisible = false;

            mouseTexture = Content.Load<Texture2D>("Assets/Cursors/cursor");

            //FONTS

            //A Series
            fontA8 = Content.Load<SpriteFont>("Assets/Fonts/fontA8");
            fontA10 = Content.Load<SpriteFont>("Assets/Fonts/fontA10");
            fontA12 = Content.Load<SpriteFont>("Assets/Fonts/fontA12");
            fontA14 = Content.Load<SpriteFont>("Assets/Fonts/fontA14");
            fontA16 = Content.Load<SpriteFont>("Assets/Fonts/fontA16");

            //B Series (FB2 Series)
            fontB8 = Content.Load<SpriteFont>("Assets/Fonts/fontB8");
            fontB10 = Content.Load<SpriteFont>("Assets/Fonts/fontB10");
            fontB12 = Content.Load<SpriteFont>("Assets/Fonts/fontB12");
            fontB14 = Content.Load<SpriteFont>("Assets/Fonts/fontB14");
            fontB20 = Content.Load<SpriteFont>("Assets/Fonts/fontB20");
            fontB24 = Content.Load<SpriteFont>("Assets/Fonts/fontB24");
            fontB32 = Content.Load<SpriteFont>("Assets/Fonts/fontB32");

            pointFontRegular = Content.Load<SpriteFont>("Assets/Fonts/DisplayPoints/PointsFontB34");
            pointFontBorder = Content.Load<SpriteFont>("Assets/Fonts/DisplayPoints/PointsFontB39");

            score23FontBold = Content.Load<SpriteFont>("Assets/Fonts/Score/score23fontBold");
            score18FontBold = Content.Load<SpriteFont>("Assets/Fonts/Score/score18fontBold");
            score12FontRegular = Content.Load<SpriteFont>("Assets/Fonts/Score/score12fontRegular");
            score16FontRegular = Content.Load<SpriteFont>("Assets/Fonts/Score/score16fontRegular");
            score20FontRegular = Content.Load<SpriteFont>("Assets/Fonts/Score/score20fontRegular");
                       

            // Access RAM Values
            ramCounter = new PerformanceCounter("Memory", "Available MBytes");        
            
            // base.Initialize then calls LoadContent, so the controller is initialized before its
            // LoadContent runs.
            mainScreen.Initialize(this);

            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Shaders load before the controller's content.
            LoadShaders();
            mainScreen.LoadContent();
        }

        private void LoadShaders()
        {
            mainBloomEffect = Content.Load<Effect>("Assets/FX/GameObjects/BloomEffect");
            BGPointLight = Content.Load<Effect>("Assets/FX/Backgrounds/pointLight");

            // Overrides the field initializers: the radius grows from 100 to 280 and the light
            // moves to the origin.
            BGPointLightIntensity = 2;
            BGLightRadius = 280;
            BGLightPosition = new Vector4(0, 0, 0, 0);
        }

        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            currMouseState = Mouse.GetState();
            newState = Keyboard.GetState();

            // Rebuilt every frame so the projection follows the current viewport size.
            projection = Matrix.CreateOrthographicOffCenter(0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, 0, 0, 1);
            halfPixelOffset = Matrix.CreateTranslation(-0.5f, -0.5f, 0);

            // For example, a cursor at (120, 45) gives "Mouse: 120 x 45".
            mouseCoOrd = "Mouse: " + currMouseState.X + " x " + currMouseState.Y;
            
            BGQuad.Update(gameTime);

            mainScreen.Update(gameTime);

            // Stored only after the controller's update, so the controller can compare the current
            // input with the previous frame.
            prevMouseState = currMouseState;
            
            oldState = newState;

            // Draw reads this position for the custom cursor.
            mousePosition = new Vector2(currMouseState.X, currMouseState.Y);

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The controller draws first and the cursor is drawn after it, so the cursor stays on
            // top.
            mainScreen.Draw(spriteBatch, gameTime);

            if (isMouseDisplay == true)
            {
                // Draw the cursor
                spriteBatch.Begin();
                spriteBatch.Draw(mouseTexture, mousePosition, Color.White);
                spriteBatch.End();
            }
        }

        /// <summary>
        /// Draw never calls base.Draw itself, so registered components such as the curtain and
        /// bloom are drawn only when BaseDraw is called.
        /// </summary>
        public void BaseDraw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }

        public string getAvailableRAM()
        {
            string returnValue;
            // For example, 16 GB of total memory with 3120 MB free gives "16GB SYSTEM RAM 3120MB
            // BASIC FREE".
            returnValue = DisplayTotalRam() + " SYSTEM RAM " + RunningRam() + " BASIC FREE";
            
            return returnValue;
        }

        public string DisplayTotalRam()
        {
            // Display System Physical Memory
            string returnValue = null;

            try
            {
                // Each returned object overwrites returnValue, so the last one wins; if the query
                // returns nothing, the method returns null.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem");
                foreach (ManagementObject obj in searcher.Get())
                {
                    var totalMemoryByte = Convert.ToInt64(obj["TotalPhysicalMemory"]);
                    // Integer division truncates, for example 17179869184 bytes becomes 16777216
                    // KB and then 16384 MB, which is above 9999 and so is shown as 16 GB.
                    var totalMemoryKB = totalMemoryByte / 1024;
                    var totalMemoryMB = totalMemoryKB / 1024;
                    var MemoryTypeSuffix = "MB";

                    if (totalMemoryMB > 9999)
                    {
                        totalMemoryMB = totalMemoryMB / 1024;
                        MemoryTypeSuffix = "GB";
                    }
                    returnValue = totalMemoryMB + MemoryTypeSuffix;
                }

            }
            catch (Exception)
            {
                //Defualt if ram is not displayable on system
                returnValue = (4096 + "MB");
            }

            // Any failure in the query or conversion returns the fixed default set in the catch
            // block instead.
            return returnValue;
        }

        private string RunningRam()
        {
            string returnValue = null;
            String memoryType = "MB";
            // The counter reports megabytes as a float; the zero check below takes a second
            // reading.
            float ramCount = ramCounter.NextValue();
            try
            {
                //defualt return if ram not shown
                if (ramCounter.NextValue() == 0)
                {
                    Random randVal = new Random();
                    // Next's upper bound is exclusive, so the value lies between 2000 and 2899.
                    int i = randVal.Next(2000, 2900);
                    returnValue = (i + "MB");
                }
                else
                {
                    
                        if (ramCount > 9999)
                        {
                            // Float division keeps fractions, so 10000 MB gives "9.765625GB" while
                            // 12288 MB gives "12GB".
                            ramCount = ramCount / 1024;
                            memoryType = "GB";
                        }
                        
                        returnValue = (ramCount + memoryType);
                }
                

            }
            catch (Exception)
            {
                // Any exception while reading the counter returns this fixed string.
                returnValue = (4468 + "MB");
            }

            return returnValue;
        }

        /// <summary>
        /// Call after any resolution change so the background projection matches the new viewport.
        /// </summary>
        public void ScreenSize()
        {
            projection = Matrix.CreateOrthographicOffCenter(0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, 0, 0, 1);
            halfPixelOffset = Matrix.CreateTranslation(-0.5f, -0.5f, 0);
        }

        /// <summary>
        /// Sets the next screen from the current one when a curtain fade finishes; it runs once per
        /// completed fade.
        /// </summary>
        private void FadeComplete(object sender, EventArgs e)
        {
            if (mainScreen.currentScreen == GameScreenController.Screens.Intro)
            {  
                //Once curtain is closed on splash screen show message screen 
                mainScreen.currentScreen = GameScreenController.Screens.Message;
                
                ///////////////////////INDIE 1024x768
                try
                {
                    // Resolution is applied before the device-dependent refreshes below, so bloom,
                    // projection and menu all see the 1024x768 size.
                    graphics.PreferredBackBufferHeight = 768;
                    graphics.PreferredBackBufferWidth = 1024;
                    graphics.IsFullScreen = false;
                    graphics.ApplyChanges();
                }
                catch
                {
                    graphics.PreferredBackBufferHeight = 768;
                    graphics.PreferredBackBufferWidth = 1024;
                    graphics.IsFullScreen = false;
                    graphics.ApplyChanges();
                }


                mainBloomComponent.GraphicsDeviceUpdate();


                // currentScreen has already moved to Message, so intro resources can be released
                // here.
                mainScreen.IntroScreen.Disposing();

                ScreenSize(); //Make Screen changes to the controller
                
                mainScreen.screenMenu.GraphicsDeviceUpdate();

                mainScreen.GameSounds.introSongsDispose();
            }
            else if (mainScreen.currentScreen == GameScreenController.Screens.Message)
            {
                mainScreen.currentScreen = GameScreenController.Screens.Menu;
            }
            else if (mainScreen.currentScreen == GameScreenController.Screens.Menu)
            {
                // Options take priority over exit; with neither flag set, the menu leads to the
                // game.
                if (isOptions == true)
                {
                    mainScreen.currentScreen = GameScreenController.Screens.Options;
                    isOptions = false;
                }
                else if (isExit == true)
                {
                    // isExit stays set, so the game closes on this fade.
                    this.Exit();
                }
                else
                {
                    mainScreen.currentScreen = GameScreenController.Screens.Game;
                }
                
            }
            else if (mainScreen.currentScreen == GameScreenController.Screens.Game)
            {
                // Options from the game return to the menu; any other fade during play ends at the
                // game-over screen.
                if (isOptions == true)
                {
                    mainScreen.currentScreen = GameScreenController.Screens.Menu; //Too fast when going back to game
                    isOptions = false;
                    
                }
                else
                {
                    mainScreen.currentScreen = GameScreenController.Screens.Gameover;
                }
            }
            else if (mainScreen.currentScreen == GameScreenController.Screens.Gameover)
            {
                // isPlay restarts the game and is cleared; otherwise the game-over screen returns
                // to the menu.
                if (isPlay == true)
                {
                    mainScreen.currentScreen = GameScreenController.Screens.Game;
                    isPlay = false;
                }
                else
                {
                    mainScreen.currentScreen = GameScreenController.Screens.Menu;
                }
            }
            else if (mainScreen.currentScreen == GameScreenController.Screens.Options)
            {
                // Options always lead back to the menu.
                mainScreen.currentScreen = GameScreenController.Screens.Menu;
            }
        }

    }
}
