/*
 * Lays out, fades and animates the options ring menu. It places one control per option angle on a
 * circle around the screen center: difficulty, music, sound effect and voice volume bars with mute
 * toggles, colour blindness and full screen. LoadContent must run first, because it fills the
 * angle and label lists, the textures and the controls that Update and Draw read. Each Update
 * repositions every control, advances the fade, and shows the controls only once fade-in has
 * finished. Once idle it steps the shared Rings and MenuScreen state to the next slice every two
 * seconds, and a click on the ring's left half fades the menu out and sends the rings back to
 * slice 0. Draw then paints the controls and, while DrawBool is set, one slice image and label per
 * angle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PuzzleGame.GameManagment
{
    class OptionsMenu
    {
        MouseState currMouseState;
        /// <summary>
        /// Angle of each option slot, in radians as fed to Math.Cos and Math.Sin; Update reads
        /// indexes 0 to 5, so at least six entries are needed, and Draw reads options[i] for every
        /// index here, so options must be at least as long.
        /// </summary>
        private List<float> optionSlices = new List<float>();
        List<string> options = new List<string>();
        /// <summary>
        /// Gates the slice images and labels in Draw; set on the first fade-in step and cleared
        /// once fade-out completes.
        /// </summary>
        protected bool drawBool;
        Vector2 screenCenter;

        Texture2D menuImage3;
        Texture2D volbar;
        Texture2D sfxIndicator;
        Texture2D musicIndicator;
        Texture2D voiceIndicator;
        Texture2D muteOn;
        Texture2D muteOff;
        Texture2D buttonImage;
        Texture2D backgroundButtonImage;
        /// <summary>
        /// Tint shared by every slice image and label; it starts as transparent black and the fade
        /// steps move its alpha by 15 and its RGB by 8.
        /// </summary>
        Color displayColor;

        VolumeButton volumeMusicButton;
        VolumeButton volumeSfxButton;
        VolumeButton volumeVoiceButton;

        MuteButtons muteMusicButton;
        MuteButtons muteSfxButton;
        MuteButtons muteVoiceButton;

        DifficultyButton difficultyButton;
        ScreenResolutionButton screenResolutionButton;
        FullScreenButtons fullScreenButton;
        ColorBlindness colorBlindnessButton;

        /// <summary>
        /// Set while the cursor is over the return-to-menu area, making Draw show menuText beside
        /// the cursor.
        /// </summary>
        public bool displayText = false;
        /// <summary>
        /// Set from outside to start a fade; when both fadeIn and fadeOut are true, neither fade
        /// branch in Update runs.
        /// </summary>
        public bool fadeIn = false;
        public bool fadeOut = false;
        /// <summary>
        /// Milliseconds since the last fade step; it grows on every Update, so the first fade step
        /// happens on the first frame after a fade starts.
        /// </summary>
        float fadetimer = 0.0f;

        bool fadeOutComplete = false;
        bool fadeInComplete = false;
        String menuText = "Main Menu";
        Rectangle menuClickRectangle;
        public bool DrawBool
        {
            get { return drawBool; }
            set { drawBool = value; }
        }

        /// <summary>
        /// Zero until the first automatic turn after the menu opens, which makes that first turn
        /// leave the current slice unchanged; reset to zero when fade-out completes.
        /// </summary>
        int countslice = 0;
        public void LoadContent()
        {

            // Both lists come from the shared ring setup, so options[i] is the label drawn at
            // angle optionSlices[i].
            optionSlices = PuzzleGame1.Instance().mainScreen.screenMenu.setupRings.loadAnglesOptions();
            options = PuzzleGame1.Instance().mainScreen.screenMenu.setupRings.loadOptions();

            // load Content here
            menuImage3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/MenuItemsBig");

            volbar = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Options/vol");

            musicIndicator = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Options/marker");
            // The three volume bars load the same marker asset, each into its own field.
            sfxIndicator = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Options/marker");
            voiceIndicator = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Options/marker");

            // The last argument tells each bar and mute toggle which channel it serves: 0 music, 1
            // sound effects, 2 voice.
            volumeMusicButton = new VolumeButton(volbar, musicIndicator, 0);
            volumeSfxButton = new VolumeButton(volbar, sfxIndicator, 1);
            volumeVoiceButton = new VolumeButton(volbar, voiceIndicator, 2);


            muteOn = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Options/Muteon");
            muteOff = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Options/Muteoff");

            muteMusicButton = new MuteButtons(muteOn, muteOff, 0);
            muteSfxButton = new MuteButtons(muteOn, muteOff, 1);
            muteVoiceButton = new MuteButtons(muteOn, muteOff, 2);




            buttonImage = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Options/button");
            backgroundButtonImage = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Options/buttonbg");

            difficultyButton = new DifficultyButton(buttonImage, backgroundButtonImage);
            fullScreenButton = new FullScreenButtons(buttonImage, backgroundButtonImage);
            colorBlindnessButton = new ColorBlindness(buttonImage, backgroundButtonImage);


            // Transparent black, so a fade-in starts from invisible.
            displayColor = new Color(0, 0, 0, 0);
            menuClickRectangle = new Rectangle(0, 0, 0, 0);
        }

        public void Update(GameTime gameTime, Vector2 screenCenter)
        {

            this.screenCenter = screenCenter;

            // Accumulated on every frame, whether or not a fade is running.
            fadetimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // Point on a circle of radius (ring width / 2 + 10) * Rings.scale around the center;
            // the -cos/-sin means angle 0 points left. It is then shifted right by the slice image
            // width plus 35 so the control sits past the slice. Example: ring width 400, scale 1,
            // angle 0 gives x = centerX - 210 + menuImage3.Width + 35.
            Vector2 difficultyPosition = new Vector2(
                       (float)(-Math.Cos(optionSlices[0])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.X + menuImage3.Width + 35,
                         (float)(-Math.Sin(optionSlices[0])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.Y);
            // Each control receives the current setting value, so it shows the live state every
            // frame.
            difficultyButton.Update(gameTime, PuzzleGame1.Instance().mainScreen.mainGameLoop.DIFFICULTY, difficultyPosition);

            Vector2 volumeMusicPosition = new Vector2(
                (float)(-Math.Cos(optionSlices[1])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.X + menuImage3.Width + 35,
                   (float)(-Math.Sin(optionSlices[1])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.Y);
            volumeMusicButton.Update(gameTime, PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume, PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic, volumeMusicPosition);

            // The mute toggle sits 35 px past the end of its volume bar, on the same row.
            Vector2 muteMusicPosition = new Vector2(volumeMusicPosition.X + volumeMusicButton.BgLength + 35, volumeMusicPosition.Y);
            muteMusicButton.Update(gameTime, PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic, muteMusicPosition);

            Vector2 volumeSfxPosition = new Vector2(
            (float)(-Math.Cos(optionSlices[2])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.X + menuImage3.Width + 35,
                (float)(-Math.Sin(optionSlices[2])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.Y);
            volumeSfxButton.Update(gameTime, PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume, PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx, volumeSfxPosition);

            Vector2 muteSfxPosition = new Vector2(volumeSfxPosition.X + volumeSfxButton.BgLength + 35, volumeSfxPosition.Y);
            muteSfxButton.Update(gameTime, PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx, muteSfxPosition);

            Vector2 volumeVoicePosition = new Vector2(
           (float)(-Math.Cos(optionSlices[3])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.X + menuImage3.Width + 35,
               (float)(-Math.Sin(optionSlices[3])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.Y);
            volumeVoiceButton.Update(gameTime, PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume, PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice, volumeVoicePosition);

            Vector2 muteVoicePosition = new Vector2(volumeVoicePosition.X + volumeVoiceButton.BgLength + 35, volumeVoicePosition.Y);
            muteVoiceButton.Update(gameTime, PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice, muteVoicePosition);

            



            Vector2 colorBlindnessPosition = new Vector2(
                (float)(-Math.Cos(optionSlices[4])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.X + menuImage3.Width + 35,
                (float)(-Math.Sin(optionSlices[4])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.Y);
            colorBlindnessButton.Update(gameTime, PuzzleGame1.Instance().mainScreen.mainGameLoop.COLOURBLIND, colorBlindnessPosition);

            Vector2 fullScreenPosition = new Vector2(
                 (float)(-Math.Cos(optionSlices[5])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.X + menuImage3.Width + 35,
                  (float)(-Math.Sin(optionSlices[5])) * (((MenuScreen.ringTextureList[1].Width / 2) + 10) * Rings.scale) + screenCenter.Y);
            // Full screen is read straight from the graphics device manager rather than from
            // stored options.
            fullScreenButton.Update(gameTime, PuzzleGame1.Instance().graphics.IsFullScreen, fullScreenPosition);

            //if move happened already
            if (!PuzzleGame1.Instance().mainScreen.screenMenu.turning && fadeInComplete)
            {
                // Counts idle time only while the rings are still and fade-in is done; after 2000
                // ms it starts the next automatic turn.
                PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer > 2000)
                {
                    PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer = 0;
                    PuzzleGame1.Instance().mainScreen.screenMenu.turning = true;
                    // Bounces between slices 0 and 5: at 0 the direction becomes forward, and at 5
                    // backward. Example: opening at 0 gives 0 (first turn, decrement then
                    // increment), then 1, 2, 3, 4, 5, 4, 3, ... and from slice 2 to 4 the last
                    // direction is kept.
                    if (MenuScreen.currentMainSlice == 0)
                    {
                        Rings.rotLeft = true;
                    }
                    else if (MenuScreen.currentMainSlice == 5)
                    {
                        Rings.rotLeft = false;
                    }
                    if (Rings.rotLeft && countslice != 0)
                    {
                        MenuScreen.currentMainSlice++;
                    }
                    else
                    {
                        MenuScreen.currentMainSlice--;
                    }
                    if (countslice == 0)
                    {
                        countslice++;
                        MenuScreen.currentMainSlice++;
                    }
                    // The new slice's angle becomes the target, and every ring's progress flags
                    // are cleared so each one heads for the new destination.
                    Rings.DestinationRotation = optionSlices[MenuScreen.currentMainSlice];
                    Rings.mouseControl = true;

                    foreach (var ring in PuzzleGame1.Instance().mainScreen.screenMenu.RingsList)
                    {
                        ring.goingtoDestination = false;
                        ring.atDestination = false;
                    }
                }
            }
            if (fadeIn && !fadeOut)
            {
                // Slices start drawing on the first fade-in step.
                if (!DrawBool) // if not already set to true
                {
                    DrawBool = true; // come on baby lets draw some fire
                }
                if (fadetimer > 100)
                {
                    fadetimer = 0;
                    // Every step of more than 100 ms adds 15 alpha, so 0 reaches 255 in 17 steps;
                    // RGB grows by 8 while blue is below 128, reaching 128 after 16 steps. The
                    // step after alpha hits 255 marks fade-in complete.
                    if (displayColor.A < 255)
                    {
                        displayColor.A += 15;
                        if (displayColor.B < 128)
                        {
                            displayColor.R += 8;
                            displayColor.G += 8;
                            displayColor.B += 8;
                        }
                        // Cleared so the fade-out completion block below stops hiding the menu
                        // during a new fade-in.
                        fadeOutComplete = false;
                    }
                    else
                    {
                        fadeInComplete = true;
                    }
                }
            }

            if (fadeOut && !fadeIn)
            {
                // Fade-out steps every 50 ms or more and removes 15 alpha, so from 255 it reaches
                // 0 after 17 steps. It starts from whatever colour Draw last wrote (white or
                // gray), not from the fade-in colour.
                if (fadetimer > 50)
                {
                    fadetimer = 0;
                    if (displayColor.A > 0)
                    {
                        displayColor.A -= 15;
                        if (displayColor.B > 0)
                        {
                            displayColor.R -=8;
                            displayColor.G -=8;
                            displayColor.B -=8;
                        }
                        // Clearing this on the first fade-out step hides the controls at once,
                        // through DeactivateDrawBools below.
                        fadeInComplete = false;
                    }
                    else
                    {
                        fadeOutComplete = true;
                    }
                }
            }
            // fadeOutComplete stays true until the next fade-in step, so this block runs on every
            // later frame. The DrawBool check releases screenMenu.turning only on the first of
            // them, and countslice is reset so the next opening starts with a no-move turn.
            if (fadeOutComplete)

            {

                if (DrawBool)
                {
                    PuzzleGame1.Instance().mainScreen.screenMenu.turning = false;
                }
                DrawBool = false; // nah dis$ draw bool false
                fadeOut = false; // kill off fade
                countslice = 0;
            }

            // The controls are shown only after fade-in completes; on any other frame they are
            // hidden.
            if (fadeInComplete)
            {
                ActivateDrawBools();
                fadeIn = false; // end fade in
            }
            else
            {
                DeactivateDrawBools();
            }
            // The return check runs only when the menu is centered at x 0. The hit area starts at
            // the center and spans half the ring width to the right and the full ring height.
            // Example: ring 800x800 at scale 0.5 gives (0, centerY - 200, 200, 400).
            if (fadeInComplete && screenCenter.X == 0)
            {
                float width = MenuScreen.ringTextureList[0].Width;
                float height = MenuScreen.ringTextureList[0].Height;
                currMouseState = Mouse.GetState();
                menuClickRectangle = new Rectangle((int)this.screenCenter.X, (int)this.screenCenter.Y - (int)(height / 2 * Rings.scale), (int)(width / 2 * Rings.scale), (int)(height * Rings.scale));

                if (menuClickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y)))
                {
                    displayText = true;
                    // Press this frame and release last frame, so holding the button triggers only
                    // once.
                    if (PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                    {
                        // Sends the rings back to slice 0 and starts the fade-out; flipping fadeIn
                        // and fadeOut together selects the fade-out branch from the next Update.
                        PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.Move(0, PuzzleGame1.Instance().mainScreen.screenMenu.RingsList[0].Postion);
                        fadeIn = false;
                        fadeOut = true;
                        displayText = false;
                        MainMenuOptions.playUponEnterRings = false;
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("returnToMenu");
                        MainMenuOptions.returnSound.StartTimer(1000);
                    }
                }
                else
                {
                    displayText = false;
                }
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            
            // The controls are passed the batch on every call; Update toggles their DrawBool flags
            // separately.
            volumeMusicButton.Draw(classSprite);
            muteMusicButton.Draw(classSprite);
            volumeSfxButton.Draw(classSprite);
            muteSfxButton.Draw(classSprite);
            volumeVoiceButton.Draw(classSprite);
            muteVoiceButton.Draw(classSprite);
            

            difficultyButton.Draw(classSprite);
            colorBlindnessButton.Draw(classSprite);
            
            fullScreenButton.Draw(classSprite);

            if (DrawBool)
            {
                for (int i = 0; i < optionSlices.Count(); i++)
                {
                    // The same circle radius as in Update, so each slice image starts where its
                    // control's position was derived from.
                    float Dimension = MenuScreen.ringTextureList[1].Width / 2;// game menu middle part image width 
                    float angle = optionSlices[i];
                    Vector2 vectorAdjustment = new Vector2(); // vector rectangle position for each slot, this adjusts every new slot

                    vectorAdjustment.X = (float)(-Math.Cos(angle)) * ((Dimension + 10) * Rings.scale) + screenCenter.X;
                    vectorAdjustment.Y = (float)(-Math.Sin(angle)) * ((Dimension + 10) * Rings.scale) + screenCenter.Y;

                    // After fade-in the fade tint is overwritten: the current slice is white and
                    // the others gray. The last index drawn therefore decides the colour a later
                    // fade-out starts from.
                    if (MenuScreen.currentMainSlice == i && fadeInComplete)
                    {
                        displayColor = Color.White;
                    }
                    else
                    {
                        if (fadeInComplete)
                        {
                            displayColor = Color.Gray;
                        }
                    }
                    // The origin is at the image's left edge and vertical middle, so the image
                    // extends right from the circle point, centered on it vertically.
                    classSprite.Draw(menuImage3, vectorAdjustment, null, displayColor, 0,
                    new Vector2(0, menuImage3.Height / 2), 1f, SpriteEffects.FlipHorizontally, 0);
                    // With half the measured size as origin, the label is centered horizontally
                    // under the slice image, one image height below its center line.
                    Vector2 textCenter = PuzzleGame1.fontA16.MeasureString(options[i]) / 2;
                    Vector2 textPosition = new Vector2(vectorAdjustment.X + menuImage3.Width / 2, vectorAdjustment.Y + menuImage3.Height);
                    classSprite.DrawString(PuzzleGame1.fontA16, options[i],textPosition, displayColor,
                                                0, textCenter, 1f, SpriteEffects.None, 0.5f);
                }
            }

            if (displayText)
            {
                // Uses the mouse state read in the return check, so the position refreshes only
                // while that check runs.
                classSprite.DrawString(PuzzleGame1.fontA14, menuText, new Vector2(currMouseState.X, currMouseState.Y - 20), Color.White);
            }
        }

        /// <summary>
        /// Sets DrawBool on all nine controls; Update calls this or DeactivateDrawBools on every
        /// frame.
        /// </summary>
        void ActivateDrawBools()
        {
            difficultyButton.DrawBool = true;
            volumeMusicButton.DrawBool = true;
            volumeSfxButton.DrawBool = true;
            volumeVoiceButton.DrawBool = true;
            muteMusicButton.DrawBool = true;
            muteSfxButton.DrawBool = true;
            muteVoiceButton.DrawBool = true;
            colorBlindnessButton.DrawBool = true;
            fullScreenButton.DrawBool = true;
        }

        void DeactivateDrawBools()
        {
            difficultyButton.DrawBool = false;
            volumeMusicButton.DrawBool = false;
            volumeSfxButton.DrawBool = false;
            volumeVoiceButton.DrawBool = false;
            muteMusicButton.DrawBool = false;
            muteSfxButton.DrawBool = false;
            muteVoiceButton.DrawBool = false;
            colorBlindnessButton.DrawBool = false;
            fullScreenButton.DrawBool = false;
        }
    }

}
