/*
 * Keeps one side's score column: a notch bar, a spinner, particle bursts and a stack of shields
 * that set score floors. The constructor builds the enemy's starting shields from the scene's mode
 * and level. Each Update recomputes the score carried by the notches, spends shield hits queued on
 * the point manager, finds the top notch and then, outside mode 3, holds both scores above floors
 * tied to shield heights, adds shields on request and shades them before checking win conditions.
 * State is shared with the scene, its point manager and the other ScoreBar through public fields,
 * and several of these fields are one-shot requests that the step handling them clears.
 */
namespace PuzzleGame.GameObjects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    public class ScoreBar
    {
        /// <summary>
        /// Anchor for the column: the bar is built 400 below it, the spinner at it, and shields at
        /// offsets from its X and Y.
        /// </summary>
        public Vector2 thisPosition;
        /// <summary>
        /// Kept in insertion order; player reinforcement walks it by index, while ShieldNumber
        /// decides which shield is on top.
        /// </summary>
        public List<Shield> shieldList = new List<Shield>();
        /// <summary>
        /// While false, EnemyShieldReEnforce stops lifting the enemy score to the top shield's
        /// floor; EnemyWinsSheild clears it, and it turns true again once the notch score reaches
        /// the floor.
        /// </summary>
        public bool overScore = true;
        private Scene scene;
        private bool isPlayer;
        /// <summary>
        /// Largest ShieldNumber found by the last scan; every shield holding it gets IsTop.
        /// </summary>
        private int highestShieldNumber;
        /// <summary>
        /// Starts at the point manager's remaining-hit count and drops by one per removed shield.
        /// </summary>
        private int noOfAttacksHolder;
        /// <summary>
        /// Shield count recorded at the last shrink; SetupSheilds compares against it to tell that
        /// a shield was lost.
        /// </summary>
        private int noOfEnemyShieldsHolder;
        /// <summary>
        /// Number of player shields the top notch has already reached; PlayerShieldReEnforce scans
        /// only while more shields exist than this.
        /// </summary>
        private int noOfPlayerShieldsHolder;
        /// <summary>
        /// Score floor taken from the enemy's top shield.
        /// </summary>
        public int minScoreHolderEnemy;
        /// <summary>
        /// Public request flag that EnemyWinsSheild consumes on the enemy bar, adding a shield when
        /// fewer than four exist, and clears either way.
        /// </summary>
        public bool enemyGainsControlOfSheild;
        private float newEnemyShieldPosition;
        private float newPlayerShieldPosition;
        /// <summary>
        /// Player score recorded when the top notch last reached a shield; the player total is held
        /// above it.
        /// </summary>
        private int minScoreHolderPlayer;
        /// <summary>
        /// List index of the next player shield the top notch must reach.
        /// </summary>
        private int shadedShieldNumber;
        /// <summary>
        /// Started when a shield is removed; when it ends, ControlSounds may play the
        /// terminal-destroyed sound.
        /// </summary>
        private CountDownTimer terminalDestroyedAudioTimer = new CountDownTimer();
        public int shieldPosInBar;
        public BarNotch topNotch;
        public Bar scoreBar;
        public Spinner bottomSpinner;
        /// <summary>
        /// Part of the enemy total that the notches do not carry, kept so a clamp on extraScore can
        /// rebuild the total.
        /// </summary>
        public float diff;
        private int noOfShieldsPerLevel;
        /// <summary>
        /// Score the notches stand for: notch count times enemyPointsPerNotch, recomputed at the
        /// start of each Update.
        /// </summary>
        public float extraScore;
        /// <summary>
        /// Shield count minus one at setup; on the enemy bar, shield removal and regain move it
        /// down and up by one.
        /// </summary>
        public int defaultDistPos;
        private List<LosePointsExplode> particleEffectList = new List<LosePointsExplode>();
        /// <summary>
        /// Lets Explosion add its particle pair only once.
        /// </summary>
        public bool runExplosion = true;

        /// <summary>
        /// The shield list must be filled first, because the hit count, top flags and
        /// defaultDistPos below are derived from it.
        /// </summary>
        public ScoreBar(Scene scene, Vector2 thisPosition, bool isPlayer)
        {
            this.scene = scene;
            this.thisPosition = thisPosition;
            this.isPlayer = isPlayer;

            // Modes 0 and 1 fill the enemy's shields; any other mode starts this bar with none.
            if (this.scene.GAMEMODE == 0)
            {
                SetupTutorial();
            }

            else if (this.scene.GAMEMODE == 1)
            {
                SetupArcadeMode();
            }

            if (this.isPlayer == true)
            {
                scoreBar = new Bar(this.scene, this.thisPosition + new Vector2(0, 400), true);
            }
            else if (this.isPlayer == false)
            {
                scoreBar = new Bar(this.scene, this.thisPosition + new Vector2(0, 400), false);
            }

            bottomSpinner = new Spinner(this.scene, this.thisPosition);

            // Each shield takes attackCount + 1 hits and setup gives attackCounts 0 to n - 1, so
            // the remaining hits total n(n+1)/2: four shields give 1 + 2 + 3 + 4 = 10.
            if (isPlayer == false)
            {
                if (shieldList.Count == 4)
                {
                    this.scene.pointManager.noOfEnemyShields = 10;
                }
                else if (shieldList.Count == 3)
                {
                    this.scene.pointManager.noOfEnemyShields = 6;
                }
                else if (shieldList.Count == 2)
                {
                    this.scene.pointManager.noOfEnemyShields = 3;
                }
                else if (shieldList.Count == 1)
                {
                    this.scene.pointManager.noOfEnemyShields = 1;
                }
            }

            this.noOfAttacksHolder = this.scene.pointManager.noOfEnemyShields;
            this.noOfEnemyShieldsHolder = this.shieldList.Count;

            // Setup numbers shields n down to 1, so the shield numbered n becomes top; with no
            // shields nothing is marked.
            foreach (Shield shield in this.shieldList)
            {
                if (shield.ShieldNumber > highestShieldNumber)
                {
                    this.highestShieldNumber = shield.ShieldNumber;
                }
            }

            foreach (Shield shield in this.shieldList)
            {
                if (shield.ShieldNumber == this.highestShieldNumber)
                {
                    shield.IsTop = true;
                }
                else
                {
                    shield.IsTop = false;
                }
            }

            // The player bar's list is empty here, so it gets -1.
            this.defaultDistPos = shieldList.Count - 1;
        }

        public void Update(GameTime gameTime)
        {
            // Example: 12 notches at 5 points each give extraScore 60; with TotalEnemyScore 75,
            // diff is 15, which EnemyShieldReEnforce adds back if it raises extraScore.
            this.extraScore = (float)(this.scoreBar.notchList.Count * this.scoreBar.enemyPointsPerNotch);
            this.diff = this.scene.pointManager.TotalEnemyScore - this.extraScore;

            // Hits are spent before the top-notch lookup and reinforcement steps, so a shield
            // removed now is already gone when floors are checked in this Update.
            this.UpdateShields();
            this.UpdateTopNotch();

            foreach (LosePointsExplode particle in this.particleEffectList)
            {
                particle.Update(gameTime);
            }

            bottomSpinner.Update(gameTime);

            foreach (Shield shield in this.shieldList)
            {
                shield.Update(gameTime);
            }

            scoreBar.UpdateBoth(gameTime);
            this.ControlSounds();

            // In mode 3, shields are never reinforced, added or shaded.
            if (this.scene.GAMEMODE != 3)
            {
                this.PlayerShieldReEnforce();
                this.EnemyShieldReEnforce();
                this.PopulateShields();
                this.ShadePlayerShields();
                this.ShadeEnemyShields();
            }

            // These checks read the scene's player and enemy bars rather than this one, so every
            // bar's Update applies them; any of the three sets gameWinBool, and nothing here
            // clears it.
            if ((int)(scene.playerScoreBar.scoreBar.playerPointsPerNotch * scene.playerScoreBar.scoreBar.notchList.Count) >= scene.playerScoreBar.scoreBar.maxScorePlayer)
            {
                scene.gameWinBool = true;
            }

            if (scene.enemyScoreBar.scoreBar.notchList.Count == 1)
            {
                scene.gameWinBool = true;
            }

            if (scene.playerScoreBar.topNotch != null && scene.playerScoreBar.topNotch.position.Y < 140)
            {
                scene.gameWinBool = true;
            }

            // Ticked after ControlSounds, so an ended timer is acted on at the next Update.
            this.terminalDestroyedAudioTimer.Update(gameTime);
        }

        private void RemoveShields()
        {
            foreach (var shield in this.shieldList)
            {
                if (shield.IsTop)
                {
                    // Schedules the delayed terminal-destroyed sound handled by ControlSounds.
                    this.terminalDestroyedAudioTimer.StartTimer(110);
                    PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTrojanHackSound = true;
                    noOfAttacksHolder--;
                    this.scene.enemyScoreBar.defaultDistPos--;
                    shieldList.Remove(shield);
                    // Re-marks the highest remaining ShieldNumber as top and, because the list
                    // shrank, records the new count.
                    SetupSheilds();
                    scene.pointManager.deployShield = true;
                    // Returning straight after Remove is required: advancing a foreach after the
                    // list changes throws InvalidOperationException.
                    return;
                }
            }
        }

        private void UpdateShields()
        {
            // Each request costs one hit: the enemy's top shield loses one attackCount if any is
            // left, otherwise it is removed, and both paths lower noOfEnemyShields and clear the
            // request. Example: a top shield with attackCount 2 absorbs two requests (2 to 1, then
            // 1 to 0) and is removed on the third. With no top shield, the request stays pending.
            if (this.scene.pointManager.RemoveEnemyShields)
            {
                for (int i = 0; i < this.scene.enemyScoreBar.shieldList.Count; i++)
                {
                    if (this.scene.enemyScoreBar.shieldList.ElementAt(i).IsTop)
                    {
                        if (this.scene.enemyScoreBar.shieldList.ElementAt(i).attackCount == 0)
                        {
                            this.RemoveShields();
                            this.scene.pointManager.noOfEnemyShields -= 1;
                            this.scene.pointManager.RemoveEnemyShields = false;
                            return;
                        }
                        this.scene.enemyScoreBar.shieldList.ElementAt(i).attackCount -= 1;
                        this.scene.enemyScoreBar.shieldList.ElementAt(i).animate = true;
                        this.scene.pointManager.noOfEnemyShields -= 1;
                        this.scene.pointManager.RemoveEnemyShields = false;
                        break;
                    }
                }
            }
        }

        private void SetupSheilds()
        {
            // Both branches mark every shield holding the highest number as top, so equal numbers
            // would all be top, and an empty list leaves highestShieldNumber at 0; only a shrink
            // updates noOfEnemyShieldsHolder.
            this.highestShieldNumber = 0;
            if (shieldList.Count < noOfEnemyShieldsHolder)
            {
                foreach (var shield in this.shieldList)
                {
                    if (shield.ShieldNumber > highestShieldNumber)
                    {
                        this.highestShieldNumber = shield.ShieldNumber;
                    }
                }

                foreach (var shield in this.shieldList)
                {
                    if (shield.ShieldNumber == this.highestShieldNumber)
                    {
                        shield.IsTop = true;
                    }
                    else
                    {
                        shield.IsTop = false;
                    }
                }
                this.noOfEnemyShieldsHolder = this.shieldList.Count;
                return;
            }

            foreach (var shield in this.shieldList)
            {
                if (shield.ShieldNumber > highestShieldNumber)
                {
                    this.highestShieldNumber = shield.ShieldNumber;
                }
            }

            foreach (var shield in this.shieldList)
            {
                if (shield.ShieldNumber == this.highestShieldNumber)
                {
                    shield.IsTop = true;
                }
                else
                {
                    shield.IsTop = false;
                }
            }
        }

        private void EnemyWinsSheild()
        {
            if (enemyGainsControlOfSheild)
            {
                // Only the enemy bar with fewer than four shields gains one; in any other case the
                // request is simply cleared at the end.
                if (this.shieldList.Count < 4 && this.isPlayer == false)
                {
                    scene.console.garbleText.LoadString("System Regained Control of Shield...");
                    int i;
                    // The new shield goes 75 above the top shield, or 300 below thisPosition when
                    // none are left; if several are flagged top, the last one in the list sets the
                    // spot.
                    if (shieldList.Count > 0)
                    {
                        for (i = 0; i < shieldList.Count; i++)
                        {
                            if (shieldList.ElementAt(i).IsTop)
                            {
                                this.newEnemyShieldPosition = shieldList.ElementAt(i).position.Y - 75f;
                            }
                        }
                    }
                    else
                    {
                        this.newEnemyShieldPosition = thisPosition.Y + 300f;
                    }

                    Shield newShield = new Shield(scene, false, new Vector2(thisPosition.X, newEnemyShieldPosition));

                    // When numbers run 1 to n, count + 1 is larger than every existing number, so
                    // SetupSheilds makes the new shield top.
                    newShield.ShieldNumber = shieldList.Count + 1;
                    shieldList.Add(newShield);
                    scene.enemyScoreBar.defaultDistPos++;
                    SetupSheilds();

                    // If the enemy's top notch has a larger Y than the new shield, the score is
                    // reset to just over the new shield's floor, and overScore is turned off so no
                    // clamp runs until the notch score catches up. This minScore lasts only until
                    // the next Update, where EnemyShieldReEnforce recomputes it for every shield.
                    if (this.scene.enemyScoreBar.topNotch.position.Y > newShield.position.Y)
                    {
                        scoreBar.totalEnemyScoreHolder = (int)extraScore;
                        // Example: bar Y 400 and shield Y 250 give (400 - 225) / 3 = 58.33, times
                        // enemyPointsPerNotch.
                        newShield.minScore = (float)((scoreBar.position.Y - (newShield.position.Y - 25)) / 3f * this.scoreBar.enemyPointsPerNotch);
                        this.extraScore = (newShield.minScore + 10f);
                        scene.pointManager.TotalEnemyScore = ((int)newShield.minScore + 10);
                        minScoreHolderEnemy = (int)newShield.minScore;
                        enemyGainsControlOfSheild = false;
                        this.overScore = false;
                        return;
                    }
                }
                enemyGainsControlOfSheild = false;
            }
        }

        private void PlayerWinsShield()
        {
            // While fewer than four exist, awards pointsT2 and adds a player shield 75 above the
            // current top, or 300 below thisPosition for the first one.
            if (shieldList.Count < 4 && isPlayer)
            {
                scene.pointManager.AddPoints(scene.pointManager.pointsT2, 0);
                scene.console.garbleText.LoadString("Terminal Acquired...");
                int i;
                if (shieldList.Count > 0)
                {
                    for (i = 0; i < shieldList.Count; i++)
                    {
                        if (shieldList.ElementAt(i).IsTop)
                        {
                            this.newPlayerShieldPosition = shieldList.ElementAt(i).position.Y - 75f;
                        }
                    }
                }
                else
                {
                    this.newPlayerShieldPosition = thisPosition.Y + 300f;
                }

                Shield newShield = new Shield(scene, true, new Vector2(thisPosition.X, newPlayerShieldPosition));

                newShield.ShieldNumber = shieldList.Count + 1;
                shieldList.Add(newShield);
                SetupSheilds();
            }

            else if (isPlayer && scene.GAMEFEATURE == 1 && shieldList.Count < 3)
            {
                scene.pointManager.AddPoints(scene.pointManager.pointsT2, 0);
                scene.console.garbleText.LoadString("Terminal Acquired...");
                int i;
                if (shieldList.Count > 0)
                {
                    for (i = 0; i < shieldList.Count; i++)
                    {
                        if (shieldList.ElementAt(i).IsTop)
                        {
                            this.newPlayerShieldPosition = shieldList.ElementAt(i).position.Y - 75f;
                        }
                    }
                }
                else
                {
                    this.newPlayerShieldPosition = thisPosition.Y + 300f;
                }

                Shield newShield = new Shield(scene, true, new Vector2(thisPosition.X, newPlayerShieldPosition));

                newShield.ShieldNumber = shieldList.Count + 1;
                shieldList.Add(newShield);
                SetupSheilds();
            }
            // Both request flags are cleared whatever happened above, so a request made at four
            // shields is dropped.
            this.scene.pointManager.addPlayerShield = false;
            this.scene.pointManager.deployShield = false;
        }

        private void PopulateShields()
        {
            if (this.isPlayer)
            {
                if (scene.pointManager.addPlayerShield)
                {
                    this.PlayerWinsShield();
                }
            }
            else if (!this.isPlayer)
            {
                // The enemy path runs every frame; EnemyWinsSheild checks its own request flag.
                this.EnemyWinsSheild();
            }
        }

        private void PlayerShieldReEnforce()
        {
            // shadedShieldNumber advances inside the loop, so one call can pass several shields
            // when the top notch's Y is already at or above theirs.
            if (this.isPlayer == true && this.shieldList.Count > 0 && this.shieldList.Count > this.noOfPlayerShieldsHolder)
            {
                for (int i = 0; i < shieldList.Count; i++)
                {
                    if ((i == this.shadedShieldNumber) && (this.topNotch.position.Y <= this.shieldList.ElementAt(i).position.Y))
                    {
                        // The floor is the player score at the moment the notch reaches the
                        // shield.
                        this.minScoreHolderPlayer = this.scene.pointManager.TotalPlayerScore;
                        this.shadedShieldNumber++;
                        this.noOfPlayerShieldsHolder++;
                    }
                }
            }
            // Example: with floor 120, a player total that drops to 90 is set back to 121.
            if (this.scene.pointManager.TotalPlayerScore < this.minScoreHolderPlayer)
            {
                this.scene.pointManager.TotalPlayerScore = this.minScoreHolderPlayer + 1;
            }
        }

        private void ShadePlayerShields()
        {
            if (this.isPlayer == true && this.shieldList.Count > 0 && this.topNotch != null)
            {
                for (int i = 0; i < shieldList.Count; i++)
                {
                    // A shield is greyed while the top notch's Y is at or past the shield's Y and
                    // turns white once the notch has a smaller Y; while topNotch is null, colours
                    // are left as they are.
                    if (this.topNotch.position.Y >= this.shieldList.ElementAt(i).position.Y)
                    {
                        this.shieldList.ElementAt(i).color = new Color(100, 100, 100, 0);
                    }
                    else
                    {
                        this.shieldList.ElementAt(i).color = Color.White;
                    }
                }
            }
        }

        private void ShadeEnemyShields()
        {
            for (int i = 0; i < shieldList.Count; i++)
            {
                // minScore grows as a shield's Y shrinks, so with a rising notch score the shields
                // with the smallest Y lose their shading last.
                if (this.extraScore < shieldList.ElementAt(i).minScore)
                {
                    shieldList.ElementAt(i).IsShaded = true;
                }
                else
                {
                    shieldList.ElementAt(i).IsShaded = false;
                }
            }
        }

        private void EnemyShieldReEnforce()
        {
            for (int i = 0; i < shieldList.Count; i++)
            {
                if (this.isPlayer == false)
                {
                    // Each shield's floor is its distance from the bar plus 25, divided by 5,
                    // times points per notch. Example: bar Y 400 and shield Y 150 give (400 - 125)
                    // / 5 = 55, which is 275 at 5 points per notch.
                    shieldList.ElementAt(i).minScore = (float)(((scoreBar.position.Y - (shieldList.ElementAt(i).position.Y - 25f)) / 5f) * this.scoreBar.enemyPointsPerNotch);

                    if (shieldList.ElementAt(i).IsTop)
                    {
                        this.minScoreHolderEnemy = (int)shieldList.ElementAt(i).minScore;
                    }
                }
            }

            // The total is rebuilt as extraScore plus diff, so only the part the notches carry is
            // raised. Example: floor 275, extraScore 240 and diff 15 give extraScore 276 and a
            // total of 291.
            if (this.extraScore < this.minScoreHolderEnemy && this.overScore == true)
            {
                this.extraScore = this.minScoreHolderEnemy + 1;
                this.scene.pointManager.TotalEnemyScore = (int)(this.extraScore + this.diff);
            }

            if (this.overScore == false && this.extraScore >= this.minScoreHolderEnemy)
            {
                this.overScore = true;
            }

            // This runs after the clamp, so an emptied list drops the floor from the next Update
            // on.
            if (this.shieldList.Count == 0)
            {
                this.minScoreHolderEnemy = 0;
            }
        }

        private void UpdateTopNotch()
        {
            if (this.scoreBar.notchList.Count > 0)
            {
                // Takes the first notch flagged isTop; if none is flagged, topNotch keeps its last
                // value, which is null until one is found.
                for (int i = 0; i < this.scoreBar.notchList.Count; i++)
                {
                    if (this.scoreBar.notchList.ElementAt(i).isTop && this.scoreBar.notchList.Count > 0)
                    {
                        this.topNotch = this.scoreBar.notchList.ElementAt(i);
                        break;
                    }
                }
            }
        }

        private void ControlSounds()
        {
            // Plays only when dontPlayTerminalDestroyed is off, playerGameWonOnce is set and the
            // game is not over; the timer flags are reset regardless, so each StartTimer yields at
            // most one playback.
            if (this.terminalDestroyedAudioTimer.TimerEnded)
            {
                if ((!PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTerminalDestroyed) && PuzzleGame1.Instance().mainScreen.GameSounds.playerGameWonOnce && !Scene.checkGameOverBool)
                {
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("terminalDestroyed");
                    PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTrojanHackSound = true;
                }
                this.terminalDestroyedAudioTimer.TimerEnded = false;
                this.terminalDestroyedAudioTimer.StartCount = false;
            }
        }

        public void Explosion()
        {
            // Adds a yellow and a red burst 25 below the bar's position; later calls do nothing
            // while runExplosion stays false.
            if (runExplosion)
            {
                var newExplode1 = new LosePointsExplode(this.scoreBar.position + new Vector2(0, 25), Color.Yellow, -10);
                var newExplode2 = new LosePointsExplode(this.scoreBar.position + new Vector2(0, 25), Color.Red, -15);
                this.particleEffectList.Add(newExplode1);
                this.particleEffectList.Add(newExplode2);
                runExplosion = false;
            }
        }

        public virtual void Draw(SpriteBatch classSprite)
        {
            // Calls go bar, particles, shields, then spinner, so under deferred sorting later
            // items cover earlier ones.
            scoreBar.Draw(classSprite);

            foreach (LosePointsExplode particle in this.particleEffectList)
            {
                particle.Draw(classSprite);
            }

            foreach (Shield shield in this.shieldList)
            {
                shield.Draw(classSprite);
            }

            bottomSpinner.Draw(classSprite);
        }

        private void SetupTutorial()
        {
            // These checks overlap and later ones win: level 1 keeps 0 shields, levels 2 and 3 get
            // 1, level 4 ends at 2, levels 5 to 7 and 9 and up get 3, and level 8 ends at 4.
            if (this.scene.LEVEL == 1)
            {
                scene.dontEverEmitTrojans = true;
            }

            if (this.scene.LEVEL == 2)
            {
                this.noOfShieldsPerLevel = 1;
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL == 3 || this.scene.LEVEL == 4)
            {
                this.noOfShieldsPerLevel = 1;
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL == 4)
            {
                this.noOfShieldsPerLevel = 2;
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL >= 5)
            {
                this.noOfShieldsPerLevel = 3;
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL >= 6)
            {
                this.noOfShieldsPerLevel = 3;
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL >= 7)
            {
                this.noOfShieldsPerLevel = 3;
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL == 8)
            {
                this.noOfShieldsPerLevel = 4;
                scene.dontEverEmitTrojans = false;
            }

            // Builds the enemy's shields with the same spacing, numbering and notches as
            // GenShields.
            for (int i = this.noOfShieldsPerLevel; i > 0; i--)
            {
                if (this.isPlayer == false && this.scene.GAMEMODE != 3)
                {
                    if (this.noOfShieldsPerLevel == 1)
                    {
                        this.shieldPosInBar = 300;
                    }

                    if (this.noOfShieldsPerLevel >= 2)
                    {
                        this.shieldPosInBar = 375 - (i * 75);
                    }

                    var newShield = new Shield(this.scene, false, this.thisPosition + new Vector2(0, this.shieldPosInBar));
                    newShield.attackCount = i - 1;

                    if (this.shieldList.Count < this.noOfShieldsPerLevel)
                    {
                        newShield.ShieldNumber = i;
                    }

                    for (int j = 0; j < newShield.attackCount; j++)
                    {
                        var shieldNotch = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/ScoreShields/ShieldNotch"), false);
                        shieldNotch.Rot = 0.6f * j;
                        shieldNotch.colour = Color.White;
                        newShield.shieldNotchList.Add(shieldNotch);
                    }

                    shieldList.Add(newShield);
                }
            }
        }

        private void SetupArcadeMode()
        {
            // The ranges do not overlap, so GenShields runs at most once: below 3 no shields, 3 to
            // 4 one, 5 to 9 two, 10 to 14 three, 15 and up four.
            if (this.scene.LEVEL < 3)
            {
                scene.dontEverEmitTrojans = true;
                this.noOfShieldsPerLevel = 0;
            }

            if (this.scene.LEVEL >= 3 && this.scene.LEVEL < 5)
            {
                this.noOfShieldsPerLevel = 1;
                GenShields();
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL >= 5 && this.scene.LEVEL <= 9)
            {
                this.noOfShieldsPerLevel = 2;
                GenShields();
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL >= 10 && this.scene.LEVEL < 15)
            {
                this.noOfShieldsPerLevel = 3;
                GenShields();
                scene.dontEverEmitTrojans = false;
            }

            if (this.scene.LEVEL >= 15)
            {
                this.noOfShieldsPerLevel = 4;
                GenShields();
                scene.dontEverEmitTrojans = false;
            }
        }

        private void SetupSurvivalMode()
        {
            // Builds four enemy shields at offsets 300, 225, 150 and 75 for i = 4 down to 1 with
            // attackCount i - 1, so the shield at offset 300 takes the most hits, the reverse of
            // GenShields.
            for (int i = 4; i > 0; i--)
            {
                if (this.isPlayer == false && this.scene.GAMEMODE != 3)
                {
                    var newShield = new Shield(this.scene, false, this.thisPosition + new Vector2(0, i * 75));
                    newShield.attackCount = i - 1;

                    for (int j = 0; j < newShield.attackCount; j++)
                    {
                        var shieldNotch = new BoolTexture(this.scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/ScoreShields/ShieldNotch"), false);
                        shieldNotch.Rot = 0.6f * j;
                        shieldNotch.colour = Color.White;
                        newShield.shieldNotchList.Add(shieldNotch);
                    }

                    shieldList.Add(newShield);
                }
            }
        }

        private void GenShields()
        {
            // Example for three shields: i = 3, 2, 1 gives offsets 150, 225 and 300, ShieldNumbers
            // 3, 2, 1 and attackCounts 2, 1, 0, so the top shield (highest number, smallest
            // offset) takes the most hits. A single shield sits at 300 with no extra hits.
            for (int i = this.noOfShieldsPerLevel; i > 0; i--)
            {
                if (this.isPlayer == false)
                {
                    if (this.noOfShieldsPerLevel == 1)
                    {
                        this.shieldPosInBar = 300;
                    }

                    if (this.noOfShieldsPerLevel >= 2)
                    {
                        this.shieldPosInBar = 375 - (i * 75);
                    }

                    var newShield = new Shield(this.scene, false, this.thisPosition + new Vector2(0, this.shieldPosInBar));
                    newShield.attackCount = i - 1;

                    // The list starts empty here, so the count stays below noOfShieldsPerLevel on
                    // every pass and each shield gets its number.
                    if (this.shieldList.Count < this.noOfShieldsPerLevel)
                    {
                        newShield.ShieldNumber = i;
                    }

                    // Adds one notch texture per extra hit, each rotated 0.6 further than the
                    // last.
                    for (int j = 0; j < newShield.attackCount; j++)
                    {
                        var shieldNotch = new BoolTexture(PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/ScoreShields/ShieldNotch"), false);
                        shieldNotch.Rot = 0.6f * j;
                        shieldNotch.colour = Color.White;
                        newShield.shieldNotchList.Add(shieldNotch);
                    }
                    shieldList.Add(newShield);
                }
            }
        }
    }
}
