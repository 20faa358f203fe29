/*
 * Runs one round of the puzzle game on top of the shared PuzzleGame1 instance. StartGame replaces
 * the static scene using the current difficulty, level, mode and option fields, registers it, and
 * seeds the background light; it must be called before Update or Draw. Update pulses the
 * background light and bloom, advances the scene and audio, and drives the spacer sound from the
 * Space key. In debug mode, keys also edit scores. Draw renders the lit background and bloom pass,
 * then unlit sprites and debug text, then the pause overlay when the scene is paused.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Timers;

namespace PuzzleGame.GameObjects
{
    class MainGame
    {
       	/// <summary>
       	/// Used only to read the preferred back-buffer size; everything else goes through
       	/// PuzzleGame1.Instance().
       	/// </summary>
       	private PuzzleGame1 Gameinst;

        /// <summary>
        /// When set, the next StartGame saves MusicVolumeFadeEnd as the music volume and then
        /// clears this flag.
        /// </summary>
        public bool soundFade = false;

        /// <summary>
        /// Static, so one scene is shared by all MainGame instances; StartGame disposes the
        /// previous one before replacing it, and Update and Draw dereference it without a null
        /// check.
        /// </summary>
        internal static Scene mainScene;

		/// <summary>
		/// These settings are read only when StartGame builds the Scene, so changing them mid-round
		/// takes effect at the next StartGame.
		/// </summary>
		public int DIFFICULTY = 1;
		public int LEVEL = 2;
		public int GAMEMODE = 1;
		public bool CANCELTUTORIAL = true;
		public bool COLOURBLIND;
		public int GAMEFEATURE;
        /// <summary>
        /// Back-buffer size captured in StartGame; it also sizes the background quad in
        /// DrawAllShadersObjects.
        /// </summary>
        public Vector2 graphicsData;

        public MainGame(PuzzleGame1 Gameinst)
        {
            this.Gameinst = Gameinst;

            // Stops any media-player music as soon as the game object is created.
            MediaPlayer.Stop();
        }        

        //=======================================

        public void LoadContent()
        {

        }

        //=======================================

        public void StartGame()
        {
            if(mainScene != null)
            mainScene.Dispose();

            // Taken from the preferred width and height, so a resize after StartGame is not
            // reflected until the next StartGame.
            graphicsData = new Vector2(Gameinst.graphics.PreferredBackBufferWidth, Gameinst.graphics.PreferredBackBufferHeight);

            mainScene = new Scene(graphicsData, DIFFICULTY, LEVEL, COLOURBLIND, GAMEFEATURE, GAMEMODE, CANCELTUTORIAL);
            
            // The new scene joins the shared activeScenes list, and the points listener gets the
            // same difficulty and level the scene was built with.
            PuzzleGame1.Instance().activeScenes.Add(mainScene);
            PuzzleGame1.Instance().mainScreen._pointsListener.Difficulty(DIFFICULTY);
            PuzzleGame1.Instance().mainScreen._pointsListener.Level(LEVEL);

			//=============SHADER EFFECT==============
			PuzzleGame1.Instance().BGLightPosition = new Vector4(Scene.SceneOffSet.X, Scene.SceneOffSet.Y, 0f, 0f);
            // Starting values for the background light; MainBloomPulse animates intensity,
            // bloomPulse1 and radius from here on every update.
            PuzzleGame1.Instance().BGPointLightIntensity = 3f;
            PuzzleGame1.Instance().bloomPulse1 = 1f;
            PuzzleGame1.Instance().BGLightRadius = 280f;
			//========================================

            if (soundFade)
            {
                // Saves the fade target as the music volume while keeping the current sfx and
                // voice volumes and all three mute flags.
                PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(
                    PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolumeFadeEnd,
                    PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume, 
                    PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume,
                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic,
                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx,
                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice);
                // The fade target is zeroed only after it has been saved, so the saved music
                // volume keeps the old target.
                PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolumeFadeEnd = 0.0f;

                // Cleared so the volume is committed only once per request.
                soundFade = false;
            }
            
        }

        //========================================================================================
        public void Update(GameTime gameTime)
        {

			//=============SHADER EFFECT==============
			MainBloomPulse(gameTime);
			//========================================

            //================================================
            mainScene.Update(gameTime);
            //================================================

            PuzzleGame1.Instance().mainScreen.GameSounds.UpdateAudio();

            //----------ACCELERATE SPINNING-----------
            if (Keyboard.GetState().IsKeyDown(Keys.Space))
            {
                // While Space is held, the spacer sound is played and unpaused on every frame;
                // releasing Space pauses it rather than stopping it.
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("spacer");
                PuzzleGame1.Instance().mainScreen.GameSounds.UnpauseSound("spacer");

            }

            if (Keyboard.GetState().IsKeyUp(Keys.Space))
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PauseSound("spacer");
            }


            // Debug-only controls with no edge detection: each key is read every update, so
            // holding K, N, M or L changes a score by 1 per frame.
            if (PuzzleGame1.debugBool)
            {
                if (Keyboard.GetState().IsKeyDown(Keys.Escape) || GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                {
                    PuzzleGame1.Instance().mainScreen.clock.start(0);
                }

                if (Keyboard.GetState().IsKeyDown(Keys.K))
                {
                    mainScene.pointManager.totalScoreEnemy--;
                }


                if (Keyboard.GetState().IsKeyDown(Keys.N))
                {
                    mainScene.pointManager.totalScoreEnemy++;
                }

                if (Keyboard.GetState().IsKeyDown(Keys.M))
                {
                    mainScene.pointManager.totalScorePlayer++;
                }

                if (Keyboard.GetState().IsKeyDown(Keys.L))
                {
                    mainScene.pointManager.totalScorePlayer--;
                }

                if (Keyboard.GetState().IsKeyDown(Keys.O))
                {
                    mainScene.pointManager.deployShield = true;
                }
                if (Keyboard.GetState().IsKeyDown(Keys.I))
                {
                    mainScene.pointManager.deployTrojan = true;
                }
            }
        }
        //========================================================================================

        //------------------//Draw//------------------//
        public void Draw(SpriteBatch classSprite, GameTime gameTime)
        {
            // Order matters: the shader pass clears to black and draws bloom first, plain sprites
            // go over it, and the pause overlay goes on top last.
            DrawAllShadersObjects(gameTime, classSprite);
            DrawNonShaderObjects(classSprite, gameTime);


            if (mainScene.gamePaused)
            {
                DrawPause(classSprite, gameTime);
            }
        }

        public void DrawNonShaderObjects(SpriteBatch classSprite, GameTime gameTime)
        {
            // Uses SpriteBatch defaults; the curtain is drawn after End, outside this batch.
            classSprite.Begin();
            mainScene.DrawAllNoneShaderObjectsInScene(classSprite);
            DrawOverlayText(classSprite);
            classSprite.End();

            PuzzleGame1.Instance().curtain.Draw(gameTime);
        }

        public void DrawAllShadersObjects(GameTime gameTime, SpriteBatch spriteBatch)
        {
            PuzzleGame1.Instance().graphics.GraphicsDevice.Clear(Color.Black);
            PuzzleGame1.Instance().mainBloomComponent.Visible = true;

            // These bloom settings are written every frame because DrawPause sets different values
            // on the same component; BaseIntensity follows bloomPulse1, which makes the base image
            // pulse.
            PuzzleGame1.Instance().mainBloomComponent.Settings.BloomSaturation = 4.5f;
            PuzzleGame1.Instance().mainBloomComponent.Settings.BloomIntensity = 0.5f;
            PuzzleGame1.Instance().mainBloomComponent.Settings.BaseSaturation = 1f;
            PuzzleGame1.Instance().mainBloomComponent.Settings.BaseIntensity = PuzzleGame1.Instance().bloomPulse1;
            PuzzleGame1.Instance().mainBloomComponent.Update(gameTime);

            PuzzleGame1.Instance().mainBloomComponent.BeginDraw();
            PuzzleGame1.Instance().GraphicsDevice.Clear(Color.Black);

            // The projection is halfPixelOffset times projection; it and the light parameters are
            // set each frame before the pass is applied.
            PuzzleGame1.Instance().BGPointLight.Parameters["xProjection"].SetValue(PuzzleGame1.Instance().halfPixelOffset * PuzzleGame1.Instance().projection);

            PuzzleGame1.Instance().BGPointLight.Parameters["xTexture"].SetValue(mainScene.mainBackground.backgroundImage);
            PuzzleGame1.Instance().BGPointLight.Parameters["xLightPosition"].SetValue(PuzzleGame1.Instance().BGLightPosition);
            PuzzleGame1.Instance().BGPointLight.Parameters["xLightRadius"].SetValue(PuzzleGame1.Instance().BGLightRadius);
            PuzzleGame1.Instance().BGPointLight.Parameters["xLightColor"].SetValue(PuzzleGame1.Instance().BGLightColor.ToVector4());
            PuzzleGame1.Instance().BGPointLight.Parameters["xLightIntensity"].SetValue(PuzzleGame1.Instance().BGPointLightIntensity);
            PuzzleGame1.Instance().BGPointLight.Techniques[0].Passes[0].Apply();

            // The quad covers the whole back buffer, from (0,0) to graphicsData.
            PuzzleGame1.Instance().BGQuad.Render(Vector2.Zero, new Vector2(graphicsData.X, graphicsData.Y));

            // Immediate mode with BGPointLight as the effect draws the field background and back
            // layer through the point-light shader, lit from BGLightPosition in BGLightColor.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, PuzzleGame1.Instance().BGPointLight);
            mainScene.mainBackground.DrawFieldback(spriteBatch);

            mainScene.mainBackground.DrawBack(spriteBatch);
            spriteBatch.End();

            // The second batch uses plain alpha blending with no effect, so scene shader objects
            // and the console layer are not lit by the point light.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            mainScene.DrawAllShaderObjectsInScene(spriteBatch);
            mainScene.console.DrawLayer(spriteBatch);

            spriteBatch.End();

            // Called only after both batches have ended, so every sprite above is submitted before
            // the bloom draw.
            PuzzleGame1.Instance().mainBloomComponent.Draw(gameTime);

            PuzzleGame1.Instance().BGQuad.Draw(gameTime);
        }

        //------------------//Non-Shader//------------------//
        public void DrawOverlayText(SpriteBatch classSprite)
        {
            // Debug text at fixed pixel coordinates, independent of graphicsData.
            if (PuzzleGame1.debugBool)
            {
                classSprite.DrawString(PuzzleGame1.fontA10, PuzzleGame1.Instance().mouseCoOrd, new Vector2(20, 720), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, mainScene.gameModeString, new Vector2(20, 700), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, "Level: " + LEVEL, new Vector2(20, 680), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, "Diff: " + mainScene.difficultyString, new Vector2(20, 660), Color.White);

                //---timer--- 
                classSprite.DrawString(PuzzleGame1.fontA10, mainScene.timer.penaltyHitsT2 + "", new Vector2(20, 500), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, mainScene.timer.penaltyHitsT1 + "", new Vector2(20, 520), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, mainScene.timer.penaltyHitsT3Above97 + "", new Vector2(20, 540), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, mainScene.timer.penaltyHitsT3Between95And97 + "", new Vector2(20, 560), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, mainScene.timer.penaltyHitsT3Between95And99 + "", new Vector2(20, 580), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, mainScene.timer.penaltyHitsT3Between90And95 + "", new Vector2(20, 600), Color.White);


                classSprite.DrawString(PuzzleGame1.fontA10, "Holder: " + mainScene.enemyScoreBar.scoreBar.totalEnemyScoreHolder, new Vector2(870, 60), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, "Total: " + mainScene.pointManager.TotalEnemyScore, new Vector2(870, 80), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, "Max: " + mainScene.enemyScoreBar.scoreBar.maxScoreEnemy, new Vector2(870, 100), Color.White);

                classSprite.DrawString(PuzzleGame1.fontA10, "Holder: " + mainScene.playerScoreBar.scoreBar.totalEnemyScoreHolder, new Vector2(20, 60), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, "Total: " + mainScene.pointManager.TotalPlayerScore, new Vector2(20, 80), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, "Max: " + mainScene.playerScoreBar.scoreBar.maxScorePlayer, new Vector2(20, 100), Color.White);

                // The survival offset is rounded to two decimals for display.
                classSprite.DrawString(PuzzleGame1.fontA10, "offset: " + Math.Round(SurvivalMode.survivalOffset, 2), new Vector2(20, 200), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, "timer penalty: " + mainScene.timer.timePenalty, new Vector2(20, 220), Color.White);
                classSprite.DrawString(PuzzleGame1.fontA10, "real limit: " + mainScene.timer.realTimerLimit, new Vector2(20, 240), Color.White);
            }
        }

        public void DrawPause(SpriteBatch classSprite, GameTime gameTime)
        {
            // Overrides the bloom settings for the pause overlay; DrawAllShadersObjects writes its
            // own values back on the next frame.
            PuzzleGame1.Instance().mainBloomComponent.Visible = true;

            PuzzleGame1.Instance().mainBloomComponent.Settings.BloomSaturation = 1f;
            PuzzleGame1.Instance().mainBloomComponent.Settings.BloomIntensity = 2f;
            PuzzleGame1.Instance().mainBloomComponent.Settings.BaseSaturation = 4f;
            PuzzleGame1.Instance().mainBloomComponent.Settings.BaseIntensity = .2f;

            // The overlay is drawn in two batches, alpha-blended then additive, each with a bloom
            // draw before its End.
            classSprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            mainScene.pauseScreen.Draw(classSprite);
            mainScene.mainBackground.DrawFieldbackPause(classSprite);
            PuzzleGame1.Instance().mainBloomComponent.Draw(gameTime);



            classSprite.End();

            classSprite.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            mainScene.pauseScreen.DrawShader(classSprite);
            PuzzleGame1.Instance().mainBloomComponent.Draw(gameTime);


            classSprite.End();
        }
        //=========================SHADER EFFECT====================================
        private void MainBloomPulse(GameTime gameTime)
        {
			// The background light takes the point manager's goalColour on every update.
			PuzzleGame1.Instance().BGLightColor = mainScene.pointManager.goalColour;

			if (PuzzleGame1.Instance().bloomPulse1Counter1 == 0) 
			{
				// A counter of 0 starts a new cycle: it is set to elapsed + 4000, and the next
				// line subtracts elapsed, so the cycle begins at exactly 4000 ms.
				PuzzleGame1.Instance().bloomPulse1Counter1 = (int)gameTime.ElapsedGameTime.TotalMilliseconds + 4000;
			}
			// The int cast drops fractional milliseconds, so a 16.67 ms frame subtracts 16 and a
			// cycle lasts slightly more frames.
			PuzzleGame1.Instance().bloomPulse1Counter1 -= (int)gameTime.ElapsedGameTime.TotalMilliseconds;

			// At a steady 16 ms per frame the counter runs 3984…2016 for 124 rising frames (radius
			// +1.2 each, about 149 total), sits at exactly 2000 for one frame where neither branch
			// runs, then falls for 125 frames to 0.
			if (PuzzleGame1.Instance().bloomPulse1Counter1 > 2000)
			{
				PuzzleGame1.Instance().BGPointLightIntensity += .00155f;
				PuzzleGame1.Instance().bloomPulse1 += .0007f;
				PuzzleGame1.Instance().BGLightRadius += 1.2f;
			}
			else if (PuzzleGame1.Instance().bloomPulse1Counter1 < 2000) 
			{
				PuzzleGame1.Instance().BGPointLightIntensity -= .00155f;
				PuzzleGame1.Instance().bloomPulse1 -= .0007f;
				PuzzleGame1.Instance().BGLightRadius -= 1.2f;

				// At 0 or below the values snap back and the counter returns to 0, so the next
				// call starts a fresh cycle; later cycles start from radius 200 and bloomPulse1
				// 0.9, not the 280 and 1 set by StartGame.
				if (PuzzleGame1.Instance().bloomPulse1Counter1 <= 0) 
				{
					PuzzleGame1.Instance().BGPointLightIntensity = 3f;
					PuzzleGame1.Instance().bloomPulse1Counter1 = 0;
					PuzzleGame1.Instance().bloomPulse1 = .9f;
					PuzzleGame1.Instance().bloomPulse1Counter1 = 0;
					PuzzleGame1.Instance().BGLightRadius = 200f;
				}
			}
		}
		//===================================================================================

    }
}
