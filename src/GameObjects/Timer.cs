/*
 * Runs the per-round countdown clock. The constructor derives maxSeconds and the penalty tiers
 * from scene.GAMEMODE, DIFFICULTY and LEVEL, loads the textures and builds three clock spinners, a
 * ring of move dots and four locking gates. Each Update runs the game-over slide, syncs the dots
 * with the point manager's moves left, decrements seconds and resizes the two timer bars.
 * TimePenalty grades the time left against the round's limit, adjusts the accumulated timePenalty
 * and restarts seconds from it. When seconds reaches zero the scene's gameOverBool is set, and
 * from the next Update the clock slides down while the gates close in.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame;
using PuzzleGame.GameObjects;
using System.Linq;
using System.Collections.Generic;
using PuzzleGame.GameObjects.Managers;
using System.Threading;

namespace PuzzleGame.GameObjects
{
public class Timer
    {
        /// <summary>
        /// Shared scene that supplies mode, difficulty, level, content and the point manager, and
        /// receives the game-over flags this class sets.
        /// </summary>
        public Scene scene;
        /// <summary>
        /// One dot per allowed move, all drawn at the same point and told apart only by rotation;
        /// RoundDots hides or reddens them by index, and TimePenalty rebuilds the list.
        /// </summary>
        public List<BoolTexture> roundDotList = new List<BoolTexture>();
        /// <summary>
        /// Four gates loaded from lock1 to lock4; their index order fixes the starting corner each
        /// gets in the constructor and the direction it moves in GameOverAnims.
        /// </summary>
        public List<BoolTexture> lockingGatesList = new List<BoolTexture>();
        private Vector2 timerBar1Origin;
        private Rectangle timerBar1SourceRectangle;
        private float timerBar1Rot;
        private float timerBar1Scale;
        private Color timerBar1Col;
        private Texture2D timerBarTexture1;
        private Texture2D timerBarTexture2;
        private Color timerBar2Col;
        private float timerBar2Scale;
        private float timerBar2Rot;
        private Rectangle timerBar2SourceRectangle;
        private Vector2 timerBar2Origin;
        private float sourceRectWidth;
        /// <summary>
        /// Pixels of bar per second left: with maxSeconds 60 the factor is 123 / 60 = 2.05, so 30
        /// seconds left crops each bar to (int)61.5 = 61 px.
        /// </summary>
        private float sourceRectFactor;
        private Texture2D timerBarBorder;
        private ClockSpinner mainClock;
        private Texture2D clockFaceBorder;
        private Texture2D clockFace;
        private Texture2D clockFaceRed;
        private Texture2D clockFaceBlue;
        private ClockSpinner LHSspinner;
        private ClockSpinner RHSspinner;
        private Texture2D clockFaceOverlay;
        /// <summary>
        /// Seconds left in the current round, counted down from maxSeconds and reset by
        /// TimePenalty; it is not clamped, so it can go below zero.
        /// </summary>
        public float seconds = 0;
        private float milliSeconds = 0;
        /// <summary>
        /// Clock text; null until the first Update, which is why Draw checks it.
        /// </summary>
        public String displaySeconds;
        public float maxSeconds;

        public float goalTimeHolder;
        /// <summary>
        /// Seconds taken off maxSeconds when TimePenalty restarts the clock; it sums tier amounts
        /// over all rounds, so negative tiers give time back.
        /// </summary>
        public float timePenalty;
        /// <summary>
        /// Tier amounts added to timePenalty by TimePenalty; any tier a mode's setup leaves unset
        /// stays 0 and adds nothing.
        /// </summary>
        public float timePenaltyT1;
        public float timePenaltyT2;
        public float timePenaltyT3;
        public float timePenaltyT4;
        public float timePenaltyT5;
        public float timePenaltyT6;
        public float timePenaltyT7;
        public float timePenaltyT8;

        public float levelMultiplier;
        /// <summary>
        /// Milliseconds left in ClockTick's one-second cycle; 0 means a new cycle starts on the
        /// next call.
        /// </summary>
        private int clockTickTimer = 0;
        private int clockOffsetY = -360;
        BoolTexture roundDot;
        internal static int TotalRunningTime;
        private double runTimeHolder;
        private double diffLevelPenalty;
        private int diffStartingTime;
        /// <summary>
        /// Length the current round started with, (int)(maxSeconds - timePenalty), recomputed at
        /// the top of TimePenalty.
        /// </summary>
        public int realTimerLimit;
        /// <summary>
        /// Each counter is incremented by TimePenalty whenever the band it sits beside matches.
        /// </summary>
        public int penaltyHitsT2;
        public int penaltyHitsT1;
        public int penaltyHitsT3Above97;
        public int penaltyHitsT3Between95And97;
        public int penaltyHitsT3Between95And99;
        public int penaltyHitsT3Between90And95;
        /// <summary>
        /// Frame counter for the low-time flash, cycling from 0 to 51 while less than 10 percent of
        /// maxSeconds is left.
        /// </summary>
        private int flashClockFace;
        /// <summary>
        /// Set by UpdateSeconds when time runs out; GameOverAnims moves things only while it is
        /// true, and nothing here clears it.
        /// </summary>
        bool startGameOverAnimations;
        private Vector2 clockFacePos;
        private Vector2 clockDotsPos;
        private Vector2 clockTxtPos;
        private Vector2 clockFaceBorderPos;
        /// <summary>
        /// Pixels the clock has slid down during game over, added to the text and dot positions in
        /// Draw so they follow the face.
        /// </summary>
        private int dotOffset;
        /// <summary>
        /// Pixels per frame each locking gate moves along both axes during game over.
        /// </summary>
        private float gateSpeed =0.7f;
        /// <summary>
        /// Chooses maxSeconds and the penalty tiers by mode, then uses maxSeconds for the bar scale
        /// and scene.pointManager.maxMoves for the dot count, so both must be set by then; only
        /// mode 0 level 6 sets maxMoves here. If no branch sets maxSeconds it stays 0, seconds
        /// starts at 0 and the first UpdateSeconds ends the game.
        /// </summary>
        public Timer(Scene scene)
        {
            this.scene = scene;
            // Mode 0: level 6 gets its own fixed values, every other level the shared tutorial
            // tiers.
            if (this.scene.GAMEMODE == 0)
            {
                if (this.scene.LEVEL != 6)
                {
                    TutorialDifficulty();
                }
                else if (this.scene.LEVEL == 6)
                {
                    // Only T1 to T5 are set here, so T6 to T8 stay 0; this level also fixes the
                    // point manager's trojan threshold and move count and the score bar's maximum.
                    timePenaltyT1 = 2;
                    timePenaltyT2 = 1f;
                    timePenaltyT3 = -0.5f ;
                    timePenaltyT4 = -1f ;
                    timePenaltyT5 = -10 ;
                    scene.pointManager.pointsToNextTrojan = 100;
                    maxSeconds = 100;
                    levelMultiplier = 9f;
                    scene.pointManager.maxMoves = 10;
                    scene.playerScoreBar.scoreBar.maxScorePlayer = 3000;
                }
            }
            else if (this.scene.GAMEMODE == 1)
            {
                // Mode 1 builds maxSeconds from a starting time minus a per-level amount; a
                // DIFFICULTY outside 0 to 2 leaves both at 0.
                if (this.scene.DIFFICULTY == 0)
                {
                    diffLevelPenalty = 0.2f;
                    diffStartingTime = 160;

                }
                if (this.scene.DIFFICULTY == 1)
                {
                    diffLevelPenalty = 0.5f;
                    if (this.scene.GAMEMODE == 1)
                    {
                       
                        // On difficulty 1 the starting time rises with the level band: 150 below
                        // level 10, 160 for 10 to 14, 190 from 15.
                        if (this.scene.LEVEL < 10)
                        {
                            diffStartingTime = 150;
                        }
                        if (this.scene.LEVEL >= 10 && this.scene.LEVEL < 15)
                        {
                            diffStartingTime = 160;
                        }
                        if (this.scene.LEVEL >= 15)
                        {
                            diffStartingTime = 190;
                        }

                    }
                  
                    else
                    {
                        diffStartingTime = 120;
                    }

                }
                if (this.scene.DIFFICULTY == 2)
                {
                    diffLevelPenalty = 0.6f;
                    diffStartingTime = 100;
                }
                // Sets only the penalty tiers; maxSeconds is computed just below.
                AracadeDiff();
                // The 10 to 14 band subtracts from level minus 10, so the count restarts there:
                // difficulty 1 level 12 gives (int)(160 - 2 * 0.5) = 159, while level 16 gives
                // (int)(190 - 16 * 0.5) = 182.
                if (this.scene.LEVEL < 10)
                {
                    maxSeconds = (int)(diffStartingTime - (this.scene.LEVEL * diffLevelPenalty));
                }
                if (this.scene.LEVEL >= 10 && this.scene.LEVEL < 15)
                {
                    maxSeconds = (int)(diffStartingTime - ((this.scene.LEVEL - 10) * diffLevelPenalty));
                }
                if (this.scene.LEVEL >= 15)
                {
                    maxSeconds = (int)(diffStartingTime - (this.scene.LEVEL * diffLevelPenalty));
                }
            }
            else if (this.scene.GAMEMODE == 2)
            {
                SurvivalDifficulty();
            } else if (this.scene.GAMEMODE == 3)
            {
                CasualDifficulty();
            }

            seconds = maxSeconds;
            goalTimeHolder = maxSeconds;

            sourceRectWidth = 123;
            sourceRectFactor = sourceRectWidth / maxSeconds;
            timerBarTexture1 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/timerInterior2");
            timerBar1Col = Color.White;
            timerBar1Scale = 1;
            // A half turn about its centre anchors bar 1 at its right end, so as the source width
            // shrinks it shortens toward the clock from the left, mirroring bar 2, whose full-turn
            // rotation leaves it upright and anchored at its left end.
            timerBar1Rot = (float)(Math.PI);
            timerBar1SourceRectangle = new Rectangle(0, 0, timerBarTexture1.Width, timerBarTexture1.Height);
            timerBar1Origin = new Vector2(timerBarTexture1.Width / 2, timerBarTexture1.Height / 2);

            timerBarTexture2 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/timerInterior1");
            timerBar2Col = Color.White;
            timerBar2Scale = 1;
            timerBar2Rot = (float)(Math.PI * 2);
            timerBar2SourceRectangle = new Rectangle(0, 0, timerBarTexture2.Width, timerBarTexture2.Height);
            timerBar2Origin = new Vector2(timerBarTexture2.Width / 2, timerBarTexture2.Height / 2);

            timerBarBorder = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/TimerBarBorder");
            clockFaceBorder = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockFaceFrame");
            clockFaceBlue = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockFace");
            clockFaceRed = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockFaceRed");
            clockFace = clockFaceBlue;
            clockFaceOverlay = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/Clock/Components/clockFaceOverlay");
            // clockOffsetY places the clock 360 px above the scene centre, here and below.
            mainClock = new ClockSpinner(this.scene, (Scene.SceneOffSet + new Vector2(0, clockOffsetY + clockFaceBorder.Height / 2)), 0);
            // Side spinners sit 170 px left and right of centre and 250 px above it.
            LHSspinner = new ClockSpinner(this.scene, (Scene.SceneOffSet + new Vector2(-170, -250)), 1);
            RHSspinner = new ClockSpinner(this.scene, (Scene.SceneOffSet + new Vector2(170, -250)), 1);
            // One dot per move, each rotated a further 2π / maxMoves from its initial Rot: with 10
            // moves the dots step 36 degrees apart around one shared centre.
            for (int i = 0; i < scene.pointManager.maxMoves; i++)
            {
                roundDot = new BoolTexture(scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/roundDot"), false);

                roundDot.draw = true;
                roundDot.colour = Color.Blue;
                roundDot.Rot = roundDot.Rot + (i * ((float)Math.PI * 2) / scene.pointManager.maxMoves);
                roundDotList.Add(roundDot);

            }
            for (int i = 1; i < 5; i++)
            {
                Texture2D tex = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Timer/LockingGates/lock" + i);

                BoolTexture gateBool = new BoolTexture(tex, false);
                gateBool.draw = true;
                lockingGatesList.Add(gateBool);
            }
            // Gates start away from the centre at four corners, in index order lower left, lower
            // right, upper left and upper right; gate 2's offsets use gate 0's texture size.
            lockingGatesList.ElementAt(0).pos = new Vector2(Scene.SceneOffSet.X - (lockingGatesList.ElementAt(0)).texture.Width*2, Scene.SceneOffSet.Y + 205);
            lockingGatesList.ElementAt(1).pos = new Vector2(Scene.SceneOffSet.X + 200, Scene.SceneOffSet.Y + 200);
            lockingGatesList.ElementAt(2).pos = new Vector2(Scene.SceneOffSet.X - (lockingGatesList.ElementAt(0)).texture.Width * 2, Scene.SceneOffSet.Y - (lockingGatesList.ElementAt(0)).texture.Height *2);
            lockingGatesList.ElementAt(3).pos = new Vector2(Scene.SceneOffSet.X + (lockingGatesList.ElementAt(3)).texture.Width, Scene.SceneOffSet.Y - (lockingGatesList.ElementAt(3)).texture.Height *2);

            // Face and frame are centred horizontally; GameOverAnims moves these stored positions
            // down.
            clockFacePos = Scene.SceneOffSet + new Vector2(-(clockFaceOverlay.Width / 2), clockOffsetY);

            clockFaceBorderPos = Scene.SceneOffSet + new Vector2(-(clockFaceBorder.Width / 2), clockOffsetY);

        }
        /// <summary>
        /// Order matters: GameOverAnims acts on the flag that UpdateSeconds set on an earlier
        /// frame, and the bars and text are rebuilt from seconds after this frame's decrement.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            GameOverAnims();
            RoundDots(gameTime);
            UpdateSeconds(gameTime);
            timerBar1SourceRectangle = new Rectangle(0, 0, (int)(seconds * sourceRectFactor), timerBarTexture1.Height);
            timerBar2SourceRectangle = new Rectangle(0, 0, (int)(seconds * sourceRectFactor), timerBarTexture2.Height);
            // Negative seconds show as 0; Math.Round rounds halves to even, so 2.5 shows as 2.
            if (seconds > 0)
            {
                displaySeconds = "" + Math.Round(seconds);
            }
            else
            {
                displaySeconds = "" + 0;
            }
        }

        public void UpdateSeconds(GameTime gameTime)
        {
            // The countdown and the three spinners advance only while
            // ControlBuggs.MainRectHasControl is true and no tutorial window is open; the flash
            // and game-over checks below run regardless.
            if (ControlBuggs.MainRectHasControl == true && !TutorialWindow.WindowOpen)
            {
                LHSspinner.Update(gameTime);
                RHSspinner.Update(gameTime);
                mainClock.Update(gameTime);
                // Each call counts a fixed 1/60 second instead of reading gameTime, and because
                // the sum always exceeds 1 it moves into seconds at once, so 60 calls take about
                // one second off.
                milliSeconds+= 16.666666f;
                if (milliSeconds > 1)
                {
                    seconds = seconds - (milliSeconds / 1000);
                    milliSeconds = 0;
                }
               
            }
            // Below 10 percent of maxSeconds the face flashes: blue on counts 1 to 24, unchanged
            // at 25, red on 26 to 50, and at 51 the counter resets. With maxSeconds 60 this starts
            // below 6 seconds.
            if (seconds < maxSeconds * 0.1f)
            {
                flashClockFace += 1;
                if (flashClockFace < 25)
                {
                    clockFace = clockFaceBlue;
                }
                if (flashClockFace > 25)
                {
                    clockFace = clockFaceRed;
                    
                }
                if (flashClockFace > 50)
                {
                    flashClockFace = 0;
                }
            }
            else 
            {
                // Restores blue once time is back above the threshold, as after TimePenalty
                // refills it.
                clockFace = clockFaceBlue;
            }

            // At zero or below the scene is told game over, the face stays red, and GameOverAnims
            // starts on the next Update.
            if (seconds <= 0)
            {
                scene.gameOverBool = true;
                clockFace = clockFaceRed;
                startGameOverAnimations = true;
            }
            
        }

        
        /// <summary>
        /// Grades how much of the round's limit is left, adds the matching tier amounts to
        /// timePenalty, rebuilds the dots and restarts seconds. The bands use strict comparisons
        /// and overlap, so one call can add several tiers: with a limit of 60, 59.8 left adds T2
        /// and T1, 59 left adds T3 twice, and a value exactly on a boundary, or between 30 and 40
        /// percent, adds none.
        /// </summary>
        public void TimePenalty()
        {
            // Truncated start length of this round: maxSeconds 60 with 3 seconds of penalty gives
            // 57.
            realTimerLimit =(int)(maxSeconds - timePenalty);
            // The snapshot is written through scene.timer, while the checks below read this
            // instance's goalTimeHolder.
            scene.timer.goalTimeHolder = seconds;
            // Grading, the dot rebuild and the restart all happen only when goalTimeHolder is
            // below maxSeconds.
            if (goalTimeHolder < maxSeconds)
            {
                if (goalTimeHolder > realTimerLimit * 0.995 && goalTimeHolder < realTimerLimit)
                {
                    timePenalty = timePenalty  + timePenaltyT2; penaltyHitsT2++;
                    }
                if (goalTimeHolder > realTimerLimit * 0.9955 && goalTimeHolder < realTimerLimit)
                {
                    timePenalty = timePenalty + timePenaltyT1; penaltyHitsT1++;
                }
                if (goalTimeHolder > realTimerLimit * 0.97 && goalTimeHolder < realTimerLimit * 0.995)
                {
                    timePenalty = timePenalty + timePenaltyT3; penaltyHitsT3Above97++;
                }
                if (goalTimeHolder > realTimerLimit * 0.97 && goalTimeHolder < realTimerLimit * 0.95)
                {
                    timePenalty = timePenalty + timePenaltyT3; penaltyHitsT3Between95And97++;
                }
                if (goalTimeHolder > realTimerLimit * 0.95 && goalTimeHolder < realTimerLimit * 0.99)
                {
                    timePenalty = timePenalty + timePenaltyT3; penaltyHitsT3Between95And99++;
                }
                // Remaining time from 80 to 95 percent of the limit adds T3, but only the 90 to 95
                // band is counted.
                if (goalTimeHolder < realTimerLimit * 0.95 && goalTimeHolder > realTimerLimit * 0.9)
                {
                    timePenalty = timePenalty + timePenaltyT3; penaltyHitsT3Between90And95++;
                }
                if (goalTimeHolder < realTimerLimit * 0.9 && goalTimeHolder > realTimerLimit * 0.8)
                {
                    timePenalty = timePenalty + timePenaltyT3;
                }
                // Lower bands add T4 at 70 to 80 percent, T5 at 60 to 70, T6 at 50 to 60 and T7 at
                // 40 to 50; below 30 percent adds T8.
                if (goalTimeHolder < realTimerLimit * 0.8 && goalTimeHolder > realTimerLimit * 0.7)
                {
                    timePenalty = timePenalty + timePenaltyT4;
                }
                if (goalTimeHolder < realTimerLimit * 0.7 && goalTimeHolder > realTimerLimit * 0.6)
                {
                    timePenalty = timePenalty + timePenaltyT5;
                }
                if (goalTimeHolder < realTimerLimit * 0.6 && goalTimeHolder > realTimerLimit * 0.5)
                {
                    timePenalty = timePenalty + timePenaltyT6;
                }
                if (goalTimeHolder < realTimerLimit * 0.5 && goalTimeHolder > realTimerLimit * 0.4)
                {
                    timePenalty = timePenalty + timePenaltyT7;
                }
                if (goalTimeHolder < realTimerLimit * 0.3)
                {
                    timePenalty = timePenalty + timePenaltyT8;
                }
                // Rebuilt so every move dot shows blue again for the new round, sized to maxMoves
                // as it is now.
                roundDotList.Clear();
                for (int i = 0; i < scene.pointManager.maxMoves; i++)
                {
                    roundDot = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Timer/roundDot"), false);

                    roundDot.draw = true;
                    roundDot.colour = Color.Blue;
                    roundDot.Rot = roundDot.Rot + (i * ((float)Math.PI * 2) / scene.pointManager.maxMoves);
                    roundDotList.Add(roundDot);
                }
                // A positive total penalty shortens the next round; with a total of zero or less
                // the round restarts at half length if under 30 percent was left, otherwise at
                // full length, so time given back never lifts a round above maxSeconds. A total at
                // or above maxSeconds leaves seconds at zero or less, which ends the game on the
                // next UpdateSeconds.
                if (maxSeconds - timePenalty < maxSeconds)
                {
                    seconds = maxSeconds - timePenalty;
                }

                else if (goalTimeHolder < realTimerLimit * 0.3)
                {
                    seconds = maxSeconds * 0.5f;
                }
                else
                {
                    seconds = maxSeconds;
                }
            }

        }
        /// <summary>
        /// Draws the two cropped bars, their border, the side spinners, the tutorial halo in mode
        /// 0, the main spinner, the clock frame and face, the seconds text, the visible dots and
        /// then the overlay, in that order.
        /// </summary>
        public virtual void Draw(SpriteBatch classSprite)
        {
            // Only the width and height of the cached source rectangle are used, cropping from the
            // texture's left edge; bar 2 is placed using bar 1's texture size.
            classSprite.Draw(timerBarTexture1,
            Scene.SceneOffSet + new Vector2(-(timerBarTexture1.Width / 2) - 41, clockOffsetY + (timerBarTexture1.Height + 12)),
            new Rectangle(0, 0, timerBar1SourceRectangle.Width, timerBar1SourceRectangle.Height),
              timerBar1Col,
           timerBar1Rot,
          timerBar1Origin,
         timerBar1Scale,
         SpriteEffects.None, 1);

            classSprite.Draw(timerBarTexture2,
            Scene.SceneOffSet + new Vector2(timerBarTexture1.Width / 2 + 42, (clockOffsetY + (timerBarTexture1.Height + 10))),
            new Rectangle(0, 0, timerBar2SourceRectangle.Width, timerBar2SourceRectangle.Height),
              timerBar2Col,
             timerBar2Rot,
         timerBar2Origin,
         timerBar2Scale,
         SpriteEffects.None, 1);

            classSprite.Draw(timerBarBorder,
                 Scene.SceneOffSet + new Vector2(-timerBarBorder.Width / 2, clockOffsetY+ timerBarBorder.Height/2),
                 Color.White);
            LHSspinner.Draw(classSprite);
            RHSspinner.Draw(classSprite);
            if(scene.GAMEMODE ==0)
            {
                scene.tutWindow.DrawHalo(classSprite);

            }
            mainClock.Draw(classSprite);
            classSprite.Draw(clockFaceBorder, clockFaceBorderPos, Color.White);
            classSprite.Draw(clockFace, clockFacePos, Color.White);
            if (displaySeconds != null)
            {
                // MeasureString gives the text's size, used to centre it horizontally and to drop
                // it below the clock's top by its own height, plus dotOffset while sliding.
                Vector2 txtOrigin = PuzzleGame1.fontB24.MeasureString(displaySeconds);

                clockTxtPos = Scene.SceneOffSet + new Vector2(-txtOrigin.X/2, clockOffsetY+ txtOrigin.Y + 9 + dotOffset);
                classSprite.DrawString(PuzzleGame1.fontB24, displaySeconds, clockTxtPos, Color.White);
            }
                // Each visible dot is drawn at the same point and rotated about its own centre by
                // its Rot, so the ring comes from rotation alone.
                foreach (BoolTexture roundDot in roundDotList)
                {
                    if (roundDot.draw == true)
                    {
                        clockDotsPos = Scene.SceneOffSet + new Vector2(0, clockOffsetY+ (roundDot.texture.Height / 2) + dotOffset);
                        
                        classSprite.Draw(roundDot.texture, clockDotsPos, new Rectangle(0, 0, roundDot.texture.Width, roundDot.texture.Height),
                            roundDot.colour,
                          roundDot.Rot, new Vector2(roundDot.texture.Width / 2, roundDot.texture.Height / 2),
                           1f,
                         SpriteEffects.None, 1);
                    }
                }

            
            // The overlay goes last, over the text and dots.
            classSprite.Draw(clockFaceOverlay, clockFacePos, Color.White);
        }
        /// <summary>
        /// Runs a one-second cycle: the first call leaves the counter at 1000 after this frame's
        /// subtraction, the main spinner advances only while more than 900 ms remain, and at zero
        /// the counter resets so the next call starts a new cycle. With 16 ms frames that is seven
        /// spinner updates per cycle.
        /// </summary>
        void ClockTick(GameTime gameTime)
        {
            if (clockTickTimer == 0)
            {
                clockTickTimer = (int)gameTime.ElapsedGameTime.TotalMilliseconds + 1000;
            }
    

            clockTickTimer = clockTickTimer - (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (clockTickTimer > 900)
            {
                mainClock.Update(gameTime);
            }

            if (clockTickTimer <= 0)
            {
                clockTickTimer = 0;
            }

        }

        /// <summary>
        /// Dot i is hidden once movesLeft drops below maxMoves - i, so with 10 moves and 7 left,
        /// dots 0 to 2 are hidden. For movesLeft from -1 down to -maxMoves the dot at movesLeft +
        /// maxMoves is shown again in red, filling back from the last index: -1 reddens dot 9, -2
        /// dot 8. The indexes assume the list still holds maxMoves entries.
        /// </summary>
        void RoundDots(GameTime gameTime)
        {
            for (int i = 0; i < roundDotList.Count; i++)
            {
                if (scene.pointManager.movesLeft < scene.pointManager.maxMoves - i && scene.pointManager.movesLeft >= 0)
                {
                    roundDotList.ElementAt(i).draw = false;
                }

                if (scene.pointManager.movesLeft < 0 && scene.pointManager.movesLeft > -scene.pointManager.maxMoves - 1)
                {
                    roundDotList.ElementAt(scene.pointManager.movesLeft + scene.pointManager.maxMoves).draw = true;
                    roundDotList.ElementAt(scene.pointManager.movesLeft + scene.pointManager.maxMoves).colour = Color.Red;
                }

            }
        }

        /// <summary>
        /// Tutorial values: a 60 second round, with negative T1 and T2 giving time back for ending
        /// a round with nearly all its time left, and larger tiers taking up to 15 seconds off the
        /// next round.
        /// </summary>
        public void TutorialDifficulty()
        {
        timePenaltyT1 = -2;
            timePenaltyT2 = -1;
            timePenaltyT3 = 1;
            timePenaltyT4 = 2;
            timePenaltyT5 = 3;
            timePenaltyT6 = 5;
            timePenaltyT7 = 7;
            timePenaltyT8 = 15;
            maxSeconds = 60;
            levelMultiplier = 9;
        }
        /// <summary>
        /// Round length falls with difficulty, 80, 60 then 40 seconds; a DIFFICULTY outside 0 to 2
        /// sets nothing, leaving maxSeconds at 0.
        /// </summary>
        public void CasualDifficulty()
        {
            if (this.scene.DIFFICULTY == 0)
            {
                timePenaltyT1 = -2;
                timePenaltyT2 = -1;
                timePenaltyT3 = 1;
                timePenaltyT4 = 1;
                timePenaltyT5 = 2;
                timePenaltyT6 = 3;
                timePenaltyT7 = 5;
                timePenaltyT8 = 10;
                maxSeconds = 80;
                levelMultiplier = 9;
            }
            if (scene.DIFFICULTY == 1)
            {
                timePenaltyT1 = -2;
                timePenaltyT2 = -1;
                timePenaltyT3 = 1;
                timePenaltyT4 = 2;
                timePenaltyT5 = 3;
                timePenaltyT6 = 5;
                timePenaltyT7 = 7;
                timePenaltyT8 = 15;
                maxSeconds = 60;
                levelMultiplier = 9;
            }
            if (scene.DIFFICULTY == 2)
            {
                timePenaltyT1 = -2;
                timePenaltyT2 = -1;
                timePenaltyT3 = 0.4f;
                timePenaltyT4 = 1 ;
                timePenaltyT5 = 1;
                timePenaltyT6 = 5;
                timePenaltyT7 = 7;
                timePenaltyT8 = 15;
                maxSeconds = 40;
                levelMultiplier = 9;
            }
        }
        /// <summary>
        /// Only T1 to T6 are set, so the T7 and T8 bands add nothing in this mode; rounds last 120,
        /// 55 or 30 seconds by difficulty.
        /// </summary>
        public void SurvivalDifficulty()
       
        {

            if (this.scene.DIFFICULTY == 0)
            {
                timePenaltyT1 = 0;
                timePenaltyT2 = 0;
                timePenaltyT3 = 1f;
                timePenaltyT4 = 2;
                timePenaltyT5 = 3;
                timePenaltyT6 = 5;
                maxSeconds = 120f;
                levelMultiplier = 9f;
            }
            if (scene.DIFFICULTY == 1)
            {
                timePenaltyT1 = 0;
                timePenaltyT2 = 1;
                timePenaltyT3 = 2;
                timePenaltyT4 = 3;
                timePenaltyT5 = 5;
                timePenaltyT6 = 10;
                maxSeconds = 55f;
                levelMultiplier = 9f;
            }
            if (scene.DIFFICULTY == 2)
            {
                timePenaltyT1 = 0;
                timePenaltyT2 = 1f;
                timePenaltyT3 = 5;
                timePenaltyT4 = 7;
                timePenaltyT5 = 10;
                timePenaltyT6 = 15;
                maxSeconds = 30;
                levelMultiplier = 9f;
            }
            
        }

        /// <summary>
        /// Sets T1 to T6 for mode 1, leaving T7 and T8 at 0; the round length comes from the
        /// constructor's level formula.
        /// </summary>
        void AracadeDiff()
        {
            if (scene.DIFFICULTY == 0)
            {
            
                timePenaltyT1 = -2;
                timePenaltyT2 = -1;
                timePenaltyT3 = 0;
                timePenaltyT4 = 1;
                timePenaltyT5 = 2;
                timePenaltyT6 = 5;
            
            }
            if (scene.DIFFICULTY == 1)
            {
             
                timePenaltyT1 = -1;
                timePenaltyT2 = 0;
                timePenaltyT3 = 1;
                timePenaltyT4 = 2;
                timePenaltyT5 = 5;
                timePenaltyT6 = 10;
               
            }
            if (scene.DIFFICULTY == 2)
            {
             
                timePenaltyT1 = 0;
                timePenaltyT2 = 0;
                timePenaltyT3 = 2;
                timePenaltyT4 = 3;
                timePenaltyT5 = 5;
                timePenaltyT6 = 15;
             
            }
        }
        /// <summary>
        /// While armed, sets the scene's locking-gate flag every frame and moves the clock parts
        /// down 1 px per frame until the main spinner is within 3 px of the scene centre, then
        /// raises Scene.readyToExit; a spinner starting 200 px above that point takes 200 frames.
        /// </summary>
        public void GameOverAnims()
        {
            if(startGameOverAnimations)
            {
                scene.startLockingGateAnimations = true;
                if (mainClock.position.Y < Scene.SceneOffSet.Y-3)
                {
                    clockFaceBorderPos.Y += 1;
                    dotOffset ++;
                    clockDotsPos.Y += 1;
                    clockFacePos.Y += 1;
                    mainClock.position.Y += 1;
                }
                if (mainClock.position.Y >= Scene.SceneOffSet.Y - 3)
                {
                    Scene.readyToExit = true;
                }
                // Each gate moves 0.7 px per frame on both axes toward the centre until its X
                // reaches its stop, so gate 1, starting 200 px right of centre, takes 286 frames;
                // Y is not checked.
                if (lockingGatesList.ElementAt(0).pos.X < Scene.SceneOffSet.X - (lockingGatesList.ElementAt(0)).texture.Width)
                {
                    lockingGatesList.ElementAt(0).pos.X += gateSpeed;
                    lockingGatesList.ElementAt(0).pos.Y -= gateSpeed;
                }
                if (lockingGatesList.ElementAt(1).pos.X > Scene.SceneOffSet.X)
                {
                    lockingGatesList.ElementAt(1).pos.X -= gateSpeed;
                    lockingGatesList.ElementAt(1).pos.Y -= gateSpeed;
                }
                if (lockingGatesList.ElementAt(2).pos.X < Scene.SceneOffSet.X - (lockingGatesList.ElementAt(2)).texture.Width)
                {
                    lockingGatesList.ElementAt(2).pos.X += gateSpeed;
                    lockingGatesList.ElementAt(2).pos.Y += gateSpeed;
                }
                if (lockingGatesList.ElementAt(3).pos.X > Scene.SceneOffSet.X)
                {
                    lockingGatesList.ElementAt(3).pos.X -= gateSpeed;
                    lockingGatesList.ElementAt(3).pos.Y += gateSpeed;
                }

            

            }

        }
    }
}
