/*
 * Spins one menu ring sprite each frame, either freely or, for selector rings under mouse control,
 * toward a shared target angle where it stops and clicks once. The constructor picks the texture
 * and the start angle. Rings built without the selector flag always spin freely. Update chooses
 * between free spinning and the target chase, and Draw renders the sprite turned about its centre.
 * The static fields (mouseControl, DestinationRotation, rotLeft, slowDown, scale) are shared by
 * every ring, so setting one of them steers all selector rings at once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameObjects.Managers;
using System;

namespace PuzzleGame.GameManagment
{
    class Rings
    {
        Texture2D image;

        public bool clockwise;
        public bool goingtoDestination;
        public bool atDestination;
        /// <summary>
        /// Shared by all rings; while it is false, selector rings spin freely like the others.
        /// </summary>
        public static bool mouseControl;
        public static float slowDown = 0f;
        public static float scale = 2.5f;

        public float Rotation;
        public Vector2 centerOfImage;
        public Vector2 Postion;
        public float fullRotation;
        public float speed;
        /// <summary>
        /// Target angle in radians, shared by every ring. rotLeft chooses whether rings reach it by
        /// lowering Rotation (false) or raising it (true).
        /// </summary>
        public static float DestinationRotation;
        public static bool rotLeft;
        public bool dontPlayClickSound;
        Random RandomRotation = new Random();
        public  bool playSound;
        bool overDrive;

        public Rings(int imageType, bool clockwise, float speed, bool selector)
        {
            image = MenuScreen.ringTextureList[imageType];
            centerOfImage = new Vector2(image.Width / 2, image.Height / 2);
            this.clockwise = clockwise;
            // Stored doubled, and the target chase doubles it again, so a passed speed of 1 gives
            // chase steps of 0.01 * 4 = 0.04 rad per Update.
            this.speed = speed * 2f;
            playSound = selector;

            if(clockwise)
            {
                Rotation = 0f;
            }
            else
            {
                // Counter-clockwise rings start at 2π, since they count down and wrap back to 2π
                // below zero.
                Rotation = Convert.ToSingle(2 * Math.PI);
            }

            if(!playSound)
            {
                overDrive = true;
            }
               

           fullRotation = (float)Math.PI * 2;


        }

        public void Update(GameTime gameTime)
        {
            if (overDrive)
                RotateWithOutMouseControl();
            else if (!mouseControl)
                RotateWithOutMouseControl();
            else if (!atDestination)
            {
                dontPlayClickSound = false;
                // Stepping down: while above the target, the ring closes in. While below it and
                // not yet approaching, it keeps stepping down and wraps from 0 to 2π, so it comes
                // around from above. Once it was approaching and is no longer above the target, it
                // has arrived.
                if (!rotLeft)
                {
                    if(DestinationRotation < Rotation)
                    {
                        Rotation -= 0.01f * (speed * 2);
                        goingtoDestination = true;
                    }
                    else if(!goingtoDestination)
                    {
                        if(Rotation > 0)
                            Rotation -= 0.01f * (speed*2);
                        else
                            Rotation = Convert.ToSingle(2 * Math.PI);
                    }
                    else
                    {
                        atDestination = true;
                    }

                }
                else
                {
                    if (DestinationRotation > Rotation)
                    {
                        Rotation += 0.01f * (speed * 2);
                        goingtoDestination = true;
                    }
                    else if (!goingtoDestination)
                    {
                        if (Rotation < (float)Math.PI * 2)
                            Rotation += 0.01f * (speed * 2);
                        else
                            Rotation = 0;
                    }
                    else
                    {
                        atDestination = true;
                    }
                }
            }

           
            // dontPlayClickSound is cleared on every chase step, so the click sounds once per
            // arrival. It plays only while the menu sits at position 0 and neither the return
            // sound nor quitting is pending.
            if(atDestination && playSound && PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.menuPosRef == 0 && dontPlayClickSound == false && !MainMenuOptions.playReturnToMenuSound && !MenuScreen.quitGame)
                {
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("menuRingClick");
                    dontPlayClickSound = true;
                }

        }

        void RotateWithOutMouseControl()
        {
            //rotate them smoothly

            //rotate clock wise
            if (clockwise)
            {

                if (Rotation > (float)Math.PI * 2)
                    Rotation = 0;
                if (overDrive)
                    Rotation += 0.01f * speed;
                else
                    Rotation += 0.01f * (speed / slowDown);

            }
            else//rotate counter clockwise
            {
                if (Rotation < 0)
                    Rotation = (float)Math.PI * 2;
                if (overDrive)
                    Rotation -= 0.01f * speed;
                else
                    Rotation -= 0.01f * (speed / slowDown);
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            classSprite.Draw(image, Postion, null, Color.White, Rotation, centerOfImage, scale, SpriteEffects.None, 0);
        }

    }
}
