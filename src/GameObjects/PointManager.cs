/*
 * Keeps the player and enemy scores. A setup method chosen by mode and difficulty fills the point
 * tiers pointsT1 to pointsT4, the trojan threshold and the move budget. AddPointsPerRound then
 * turns each cleared group into player and enemy gains. The goal is a number from 1 to 4 that
 * RandomGoalColour maps to a colour on every Update; a payout rerolls that number, so the goal
 * changes on the next frame. Update also retires spent trojan and shield nodes and times the
 * trojan loading sound.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame;

namespace PuzzleGame.GameObjects
{
    public class PointManager
    {
        public string currentType { get; set; }
        public Color currentColour { get; set; }

        public Scene scene;

        public Random random;
        /// <summary>
        /// Goal index from 1 to 4, which RandomGoalColour maps to Red, Yellow, Green and Blue in
        /// that order.
        /// </summary>
        public int randomColour;
        public Color goalColour;
        public string goalColourString;
        public bool holdGoalColour;

        /*************Class Variables*************/
        public int totalScorePlayer, totalScoreEnemy;
        public bool deployTrojan;
        public bool deployShield;
        public CountDownTimer deployTrojanSoundTimer = new CountDownTimer();
        public int deployShieldTimer;
        public int noOfPlayerShields;
        public bool playerShield1Bool, playerShield2Bool, playerShield3Bool, playerShield4Bool;
        public bool enemyShield1Bool, enemyShield2Bool, enemyShield3Bool, enemyShield4Bool;
        public int shield1ScoreHold;
        public int shield2ScoreHold;
        public int shield3ScoreHold;
        public int shield4ScoreHold;
        public string displayPoints;
        public string displayGoalColour;
        public bool addPoints;
        public bool enemyDestroyedTrojan;
        public int playerPointsThisRound { get; set; }
        public int enemyPointsThisRound { get; set; }

        public bool hasAddedPoints;
        public bool hasAddedEnemyPoints;

        public bool addPlayerShield;
        /// <summary>
        /// Points gathered toward the next trojan. Once this reaches pointsToNextTrojan, a later
        /// payout sets deployTrojan and restarts it at 0.
        /// </summary>
        public int trojanPointHolder;

        public bool RemoveEnemyShields;
        public bool addShield;
        public bool hasAttackedThisRound;
        public bool EnemyDestroysTrojan;
        public int EnemyDestroysTrojanPoint;
        public int noOfEnemyShields;

        public int pointsToNextTrojan;
        /// <summary>
        /// movesLeft is refilled to maxMoves at each payout and by every setup method, and
        /// MovesLeft treats zero and negative values as overruns.
        /// </summary>
        public int movesLeft, maxMoves, totalMovesPerGame;
        public double maxScoreDifficultyMultiplier;
        /// <summary>
        /// Point tiers set per mode and difficulty: T1 rewards ordinary groups, T2 rewards
        /// goal-colour groups, and T3 is the penalty and the special-attack amount.
        /// </summary>
        public int pointsT1, pointsT2, pointsT3, pointsT4;

        /*****************************************/

        public PointManager(Scene scene)
        {
            random = new Random();

            // Random.Next(1, 5) excludes its upper bound, so the first goal index is 1 to 4.
            randomColour = random.Next(1, 5);
            RandomGoalColour();
            holdGoalColour = true;

            this.scene = scene;
            // The enemy gains are scaled by the survival offset in every mode, so an offset left
            // by an earlier survival game does not carry into this one.
            SurvivalMode.survivalOffset = 1;

            // GAMEMODE 0 to 3 selects LevelsForTutorialSetup, DiffAracdeModeSetup,
            // DiffSurvivalModeSetup or DiffCasualModeSetup. Any other value leaves every tier, the
            // threshold and maxMoves at 0.
            if(this.scene.GAMEMODE == 0)
            {
                LevelsForTutorialSetup();
            }
            if (this.scene.GAMEMODE == 1)
            {
                DiffAracdeModeSetup();
            }
            if (this.scene.GAMEMODE == 2)
            {
                DiffSurvivalModeSetup();
            }
            if (this.scene.GAMEMODE == 3)
            {
                DiffCasualModeSetup();
            }
        }
        /// <summary>
        /// Order matters: RandomGoalColour rewrites goalColour from randomColour every frame, so
        /// the win and lose overrides below must come after it. They are reapplied each frame for
        /// as long as the scene flag stays set.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            RemoveUsedSpecials();
            RandomGoalColour();
            ControlSounds();
            deployTrojanSoundTimer.Update(gameTime);

            if (scene.waitBeforeExitWin)
            {
                goalColour = Color.Green;
            }
            if (scene.waitBeforeExitLoose)
            {
                goalColour = Color.Red;
            }
        }
        /// <summary>
        /// Applies the overrun penalty from movesLeft. With maxMoves 8: 0 gives the enemy pointsT1,
        /// -1 to -4 move pointsT1 from player to enemy, and -4 to -8 give the enemy pointsT2. -4
        /// falls in both ranges and gets both. Integer division makes half of 15 equal 7.
        /// </summary>
        public void MovesLeft()
        {
            if(movesLeft == 0 )
            {
                enemyPointsThisRound += pointsT1;
            }
            if(movesLeft >= (-maxMoves/2) && movesLeft < 0)
            {
                playerPointsThisRound -= pointsT1;
                enemyPointsThisRound += pointsT1;
            }
            if (movesLeft <= (-maxMoves / 2) && movesLeft >= -maxMoves)
            {
                enemyPointsThisRound += pointsT2;
            }
        }

        /// <summary>
        /// Settles one cleared group. The colour checks use the currentColour set by DestroyNodes
        /// and the goal picked before this call, since the reroll below only takes effect at the
        /// next RandomGoalColour.
        /// </summary>
        public void AddPointsPerRound(GameTime gameTime)
        {
            randomColour = random.Next(1, 5);
            // The threshold is tested before this round's points are added, so reaching it now
            // deploys a trojan on a later payout; GAMEMODE 3 never deploys one.
            if (trojanPointHolder >= pointsToNextTrojan && scene.GAMEMODE != 3)
            {
                deployTrojan = true;
                trojanPointHolder = 0;
            }
            if (goalColour == currentColour)
            {
                // A goal-colour group pays pointsT2 only while movesLeft is above zero, but it
                // always feeds the trojan counter.
                if (movesLeft > 0)
                {
                    playerPointsThisRound += pointsT2;
                    enemyPointsThisRound -= pointsT2;
                }
                trojanPointHolder += pointsT2;
                scene.console.Display(10);
            }
            else if (currentColour == Color.LightGoldenrodYellow)
            {
                // A LightGoldenrodYellow group moves pointsT3 from the player to the enemy and
                // zeroes the time penalty before TimePenalty runs below.
                playerPointsThisRound -= pointsT3;
                enemyPointsThisRound +=pointsT3;
                scene.timer.timePenalty = 0;
                scene.console.Display(12);
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("ouchMyDiodes");
            }
            else if (currentColour == Color.NavajoWhite)
            {
                // A NavajoWhite group empties the field and makes every generator spawn again with
                // its emission counter restarted; no points change in this branch.
                scene.nodesList.Clear();
                foreach (NodeGenerator nodeGenerator in scene.nodeGenList)
                {
                    nodeGenerator.SpawnNodes(gameTime);
                    nodeGenerator.emittCounter = 0;
                }
                scene.console.Display(13);
            }
            else
            {
                // Any other colour pays pointsT1 when movesLeft is zero or more, and it also feeds
                // the trojan counter.
                if (movesLeft >= 0)
                {
                    playerPointsThisRound += pointsT1;
                    enemyPointsThisRound -= pointsT1;
                }
                trojanPointHolder += pointsT1;
                scene.console.Display(5);
            }
            scene.timer.TimePenalty();
            MovesLeft();
            // After an attack, the special-points display replaces the normal one and the flag is
            // cleared for the next round.
            if (!hasAttackedThisRound)
            {
                scene._displayPoints.DisplayCalculatePoints(enemyPointsThisRound, playerPointsThisRound);
            }
            else
            {
                scene.specialPoints.SpecialPointsGen(-pointsT3, pointsT2);
                hasAttackedThisRound = false;
            }

            // The enemy total is capped at maxScoreEnemy; below the cap, the gain is multiplied by
            // survivalOffset and truncated to an int.
            if (totalScoreEnemy + enemyPointsThisRound > scene.enemyScoreBar.scoreBar.maxScoreEnemy)
            {
                totalScoreEnemy = scene.enemyScoreBar.scoreBar.maxScoreEnemy;
            }
            else
            {
                totalScoreEnemy += (int)(enemyPointsThisRound * SurvivalMode.survivalOffset);
            }

            // The player total never goes below zero. Example: a total of 20 with a round of -50
            // gives 0 rather than -30.
            if(totalScorePlayer + playerPointsThisRound < 0)
            {
                TotalPlayerScore = 0;
            }
            else
            {
                totalScorePlayer += playerPointsThisRound;
            }
            
            
            // The round tallies and the move budget restart for the next group.
            enemyPointsThisRound = 0;
            playerPointsThisRound = 0;
            movesLeft = maxMoves;

        }
        /// <summary>
        /// Direct award: the points are shown and then added, with the enemy share scaled by
        /// survivalOffset. Unlike AddPointsPerRound, neither total is clamped.
        /// </summary>
        public void AddPoints(int _playerPoints, int _enemyPoints)
        {

            scene._displayPoints.DisplayCalculatePoints(_enemyPoints, _playerPoints);

            totalScorePlayer += _playerPoints;
            totalScoreEnemy += (int)(_enemyPoints*SurvivalMode.survivalOffset);
        }

        public int TotalEnemyScore
        {
            get { return totalScoreEnemy; }
            set { totalScoreEnemy = value; }
        }

        public int TotalPlayerScore
        {
            get { return totalScorePlayer; }
            set { totalScorePlayer = value; }
        }

        /// <summary>
        /// Retires at most one spent special per call. The break after each Remove leaves the
        /// foreach, so any further GoneTrojan or GoneShield nodes are handled on later frames.
        /// </summary>
        public void RemoveUsedSpecials()
        {
            foreach(Node node in scene.nodesList)
            {
                if(node.type == "GoneTrojan")
                {
                    node.Remove(null, node, null, null, true);
                    // The attack sound plays only when the enemy has shields, but the trojan
                    // hunter is updated either way.
                    if(scene.enemyScoreBar.shieldList.Count > 0)
                    {
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("trojanAttack");
                    }
                    scene.trojanHunter.UpdateAfterAttack(true);
                    // tutorialManager can be null, so the highlight is cleared only when one
                    // exists.
                    if (scene.tutorialManager != null)
                    {
                        if (scene.tutorialManager.hightlightTrojan)
                        {
                            scene.tutorialManager.hightlightTrojan = false;
                        }
                    }
                    break;
                }
                if(node.type == "GoneShield")
                {
                    node.Remove(null, node, null, null, true);
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("shieldReceived");
                    if (scene.tutorialManager != null)
                    {
                        if (scene.tutorialManager.hightlightShield)
                        {
                            scene.tutorialManager.hightlightShield = false;
                        }
                    }
                    scene.shieldHunter.UpdateAfterAttack();
                    break;
                }
            }
        }
        public void DrawNoEffect(SpriteBatch classSprite)
        {
        }

        public void DrawEffect(SpriteBatch classSprite)
        {
        }
        /// <summary>
        /// An index outside 1 to 4 leaves the previous goal unchanged.
        /// </summary>
        public void RandomGoalColour()
        {
            if(randomColour == 1)
            {
                goalColour = Color.Red;
                goalColourString = "Red";
            }
            else if(randomColour == 2)
            {
                goalColour = Color.Yellow;
                goalColourString = "Yellow";
            }
            else if (randomColour == 3)
            {
                goalColour = Color.Green;
                goalColourString = "Green";
            }
            else if (randomColour ==4)
            {
                goalColour = Color.Blue;
                goalColourString = "Blue";
            }
        }
        /// <summary>
        /// Paces the trojan loading sound. While deployTrojan is set, StartTimer is called on every
        /// frame; once the timer has ended, the sound plays only if the sound manager's once-flag
        /// is set and loading is not suppressed.
        /// </summary>
        private void ControlSounds()
        {
            if (deployTrojan)
            {
                deployTrojanSoundTimer.StartTimer(50);
            }
            if(deployTrojanSoundTimer.TimerEnded)
            {
                if(PuzzleGame1.Instance().mainScreen.GameSounds.playTrojanDeploySoundOnce && !PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayLoadingTrojan)
                {
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("loadingTrojan");
                    PuzzleGame1.Instance().mainScreen.GameSounds.playTrojanDeploySoundOnce = false;
                }
                deployTrojanSoundTimer.TimerEnded = false;
                deployTrojanSoundTimer.StartCount = false;
            }
        }
        /// <summary>
        /// Each setup fills the same fields from a per-difficulty table and then refills movesLeft.
        /// A DIFFICULTY outside 0 to 2 leaves them at their previous values, which are 0 on first
        /// use.
        /// </summary>
        public void LevelsForTutorialSetup()
        {
            if(scene.DIFFICULTY == 0) //easy
            {
                pointsToNextTrojan = 80;
                maxScoreDifficultyMultiplier = 1.1;
                maxMoves = 15;

                pointsT1 = 25;
                pointsT2 = 50;
                pointsT3 = 80;
                pointsT4 = 150;
            }
            else if(scene.DIFFICULTY == 1)//medium
            {
                pointsToNextTrojan = 150;
                maxScoreDifficultyMultiplier = 1.3;
                maxMoves = 8;

                pointsT1 = 10;
                pointsT2 = 30;
                pointsT3 = 100;
                pointsT4 = 250;
            }
            else if(scene.DIFFICULTY == 2)//hard
            {
                pointsToNextTrojan = 350;
                maxScoreDifficultyMultiplier = 1.6;
                maxMoves = 4;

                pointsT1 = 5;
                pointsT2 = 40;
                pointsT3 = 80;
                pointsT4 = 150;
            }

            movesLeft = maxMoves;
        }
        public void DiffAracdeModeSetup()
        {
            if (scene.DIFFICULTY == 0)
            {
                pointsToNextTrojan = 80;
                maxScoreDifficultyMultiplier = 1.1;
                maxMoves = 15;

                pointsT1 = 20;
                pointsT2 = 40;
                pointsT3 = 150;
                pointsT4 = 350;
            }
            if (scene.DIFFICULTY == 1)
            {
                // Level bands: levels up to 8 give threshold 100 and 15 moves, 9 to 15 give 120
                // and 12, and 15 and above give 160 and 8. Level 15 matches both later tests and
                // ends with 160 and 8, because the last one wins.
                if (scene.LEVEL <= 8)
                {
                    pointsToNextTrojan = 100;
                    maxMoves = 15;
                }
                if (scene.LEVEL >= 9 && scene.LEVEL <= 15)
                {
                    pointsToNextTrojan = 120;
                    maxMoves = 12;
                }
                if (scene.LEVEL >= 15)
                {
                    pointsToNextTrojan = 160;
                    maxMoves = 8;
                }

                maxScoreDifficultyMultiplier = 1.3;
                pointsT1 = 20;
                pointsT2 = 40;
                pointsT3 = 50;
                pointsT4 = 100;
            }
            if (scene.DIFFICULTY == 2)
            {
                pointsToNextTrojan = 350;
                maxScoreDifficultyMultiplier = 1.6;
                maxMoves = 4;

                pointsT1 = 5;
                pointsT2 = 40;
                pointsT3 = 80;
                pointsT4 = 150;
            }

            movesLeft = maxMoves;
        }

        /// <summary>
        /// Easy and medium share their tiers here; medium differs only in its threshold of 120 and
        /// its 10 moves.
        /// </summary>
        public void DiffCasualModeSetup()
        {
            if (scene.DIFFICULTY == 0)
            {
                pointsToNextTrojan = 80;
                maxScoreDifficultyMultiplier = 1.3;
                maxMoves = 12;

                pointsT1 = 30;
                pointsT2 = 50;
                pointsT3 = 70;
                pointsT4 = 90;
            }
            else if (scene.DIFFICULTY == 1)
            {
                pointsToNextTrojan = 120;
                maxMoves = 10;

                maxScoreDifficultyMultiplier = 1.3;
                pointsT1 = 30;
                pointsT2 = 50;
                pointsT3 = 70;
                pointsT4 = 90;
            }
            else if (scene.DIFFICULTY == 2)
            {
                pointsToNextTrojan = 350;
                maxScoreDifficultyMultiplier = 1.6;
                maxMoves = 8;

                pointsT1 = 10;
                pointsT2 = 30;
                pointsT3 = 50;
                pointsT4 = 80;
            }

            movesLeft = maxMoves;
        }
        public void DiffSurvivalModeSetup()
        {
            if (scene.DIFFICULTY == 0)
            {
                pointsToNextTrojan = 80;
                maxScoreDifficultyMultiplier = 1.1;
                maxMoves = 15;

                pointsT1 = 40;
                pointsT2 = 80;
                pointsT3 = 100;
                pointsT4 = 150;
            }
            if (scene.DIFFICULTY == 1)
            {
                pointsToNextTrojan = 100;
                maxMoves = 10;

                maxScoreDifficultyMultiplier = 1.3;
                pointsT1 = 30;
                pointsT2 = 50;
                pointsT3 = 70;
                pointsT4 = 90;
            }
            if (scene.DIFFICULTY == 2)
            {
                pointsToNextTrojan = 350;
                maxScoreDifficultyMultiplier = 1.6;
                maxMoves = 8;

                pointsT1 = 10;
                pointsT2 = 30;
                pointsT3 = 50;
                pointsT4 = 80;
            }

            movesLeft = maxMoves;
        }
    }
}
