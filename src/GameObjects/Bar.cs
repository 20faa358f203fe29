/*
 * Draws and maintains a vertical score bar built from stacked notches for either the player or the
 * enemy, plus two standalone helpers, a particle and a quad renderer. The constructor picks the
 * bar texture and derives score targets from the scene's difficulty, level and game mode. It also
 * fills the enemy bar completely. Each frame UpdateBoth runs the spark effect, moves the top notch
 * toward the scene's point totals, updates the notches, then removes queued notches and runs the
 * end-of-game notch explosions. Score holders track how many points the shown notches stand for,
 * and the isTop flag marks the highest notch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameObjects.Animation;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// One instance per side; isPlayer decides which score in scene.pointManager the bar follows
    /// and how it fills.
    /// </summary>
    public class Bar
    {
        Scene scene;
        /// <summary>
        /// Notches are kept in insertion order, bottom first, because each new notch is placed one
        /// notchHeight above the last; GameWin walks this order.
        /// </summary>
        public List<BarNotch> notchList = new List<BarNotch>();

        bool isPlayer;

        public Vector2 position;
        Vector2 barPosition;

        Texture2D texture;
        Color color;
        Vector2 origin;
        float rot;
        float scale;

        Rectangle sourceRectangle;

        public int maxScoreEnemy;
        public int maxScorePlayer;

        /// <summary>
        /// Count of notches stacked on the player bar; a new notch sits at position minus
        /// playerHeightHolder × notchHeight.
        /// </summary>
        int playerHeightHolder;
        int enemyHeightHolder;

        /// <summary>
        /// Points already shown by player notches; it grows and shrinks by the truncated points per
        /// notch as notches are added and removed.
        /// </summary>
        int totalScoreHolderPlayer;
        public int totalEnemyScoreHolder;

        /// <summary>
        /// Notch count of a full bar, used to split the maximum score into per-notch steps.
        /// </summary>
        public int maxNotchPerBar = 84;

        public double playerPointsPerNotch;
        public double enemyPointsPerNotch;

        /// <summary>
        /// Notches queued for removal while notchList is being iterated; they are taken out of
        /// notchList at the end of UpdateBoth.
        /// </summary>
        List<BarNotch> removeNotchList = new List<BarNotch>();

        int maxScorePerLevel;
        float increaseLevelPoints;
        public bool playerBarBroken;
        /// <summary>
        /// Set once the labyrinth bar's top notch rises above Y 200; from then on notch growth
        /// stops and the spark keeps cycling.
        /// </summary>
        bool noMoreNotches;
        public AnimatedSprite spark;
        bool cycleSpark;
        int cycleSparkTimer;

        Texture2D BlueNotch;
        Texture2D RedNotch;
        int waitBeforeExplodeNotch;
        /// <summary>
        /// Index of the next notch to explode in GameWin; it only moves forward.
        /// </summary>
        int i;

        public Bar(Scene scene, Vector2 position, bool isPlayer)
        {
            this.isPlayer = isPlayer;
            this.scene = scene;
            this.position = position;

            // The labyrinth feature gives the player bar the broken texture; the enemy bar always
            // gets the normal one.
            if (this.scene.GAMEFEATURE == 1 && this.isPlayer)
            {
                texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/Bar/BrokenScoreBar");
                playerBarBroken = true;
            }
            else if (this.scene.GAMEFEATURE == 0 || !this.isPlayer)
            {
                texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/Bar/ScoreBar");
            }

            barPosition = new Vector2(this.position.X - texture.Width * scale, this.position.Y - texture.Height * scale - 200);
            sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            origin = new Vector2(texture.Width / 2, texture.Height / 2);
            color = Color.White;
            scale = 0.9f;
            rot = 0;

            spark = new AnimatedSprite(scene.content.Load<Texture2D>("Assets/SpriteSheets/ScoreBar/sparkSheet"), 100, 100, 6, new Vector2(150, 220), 0);
            spark.frameSpeed = 4;

            // Base score per difficulty; SetupNormalMode replaces it with its own table, while the
            // other modes use these values.
            if (this.scene.DIFFICULTY == 0)
                maxScorePerLevel = 450;

            if (this.scene.DIFFICULTY == 1)
                maxScorePerLevel = 500;

            if (this.scene.DIFFICULTY == 2)
                maxScorePerLevel = 800;

            // Per-level growth factor, used both to raise the player target per level and to set
            // the gap between the player and enemy targets.
            if (this.scene.DIFFICULTY == 0)
                increaseLevelPoints = 0.045f;

            if (this.scene.DIFFICULTY == 1)
                increaseLevelPoints = 0.075f;

            if (this.scene.DIFFICULTY == 2)
                increaseLevelPoints = 0.115f;


            // The setup methods set maxScorePlayer and maxScoreEnemy, so they must run before the
            // per-notch values below are computed.
            if (this.scene.GAMEMODE == 0)
                SetupNormalMode();

            else if (this.scene.GAMEMODE == 1)
                SetupArcadeMode();

            else if (this.scene.GAMEMODE == 2)
                SetupSurvivalMode();

            else if (this.scene.GAMEMODE == 3)
                SetupCasMode();

            // The cast keeps the fraction: 700 / 84 gives about 8.33 points per notch.
            playerPointsPerNotch = (double)maxScorePlayer / maxNotchPerBar;

            // Both operands are int, so the quotient is truncated before it is stored: 630 / 84
            // gives 7.
            enemyPointsPerNotch = maxScoreEnemy / maxNotchPerBar;


            // The enemy bar starts full: 84 notches are stacked upward one notchHeight apart and
            // the last is flagged as top, matching the full enemy score the setup method assigned.
            if (!this.isPlayer)
            {
                for (int i = 0; i < maxNotchPerBar; i++)
                {
                    BarNotch bn = new BarNotch(this.position + new Vector2(0, -enemyHeightHolder * BarNotch.notchHeight), this.scene, false);

                    if (i == (maxNotchPerBar - 1))
                        bn.isTop = true;


                    notchList.Add(bn);
                    enemyHeightHolder++;
                }
            }

            BlueNotch = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/Bar/PlayerNotch");
            RedNotch = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ScoreBar/Bar/EnemyNotch");

        }

        /// <summary>
        /// Order matters here: notch changes are queued first, then the notches update, then queued
        /// ones are removed after the loops so notchList is not changed while it is enumerated, and
        /// the end-game explosions run last.
        /// </summary>
        public void UpdateBoth(GameTime gameTime)
        {
            #region SPARK ANIMATION
            spark.Update(gameTime);
            // Reads the player bar through the scene, so both bars react once the player's top
            // notch passes above Y 200 in labyrinth mode.
            if (scene.GAMEFEATURE == 1 && scene.playerScoreBar.topNotch != null && scene.playerScoreBar.topNotch.position.Y < 200)
            {
                noMoreNotches = true;
                spark.draw = true;
                cycleSpark = true;
            }

            // cycleSparkTimer counts frames: frames 1 to 59 show and animate the spark, frames 61
            // and later hide it, and after 400 the counter restarts, so the spark flashes about
            // once every 400 frames; frame 60 leaves the state as it was.
            if (cycleSpark)
            {
                cycleSparkTimer++;
                if (cycleSparkTimer < 60)
                {
                    spark.draw = true;
                    spark.runAnimation = true;
                }

                if (cycleSparkTimer > 60 /* 1 sec*/)
                {
                    spark.runAnimation = false;
                    spark.draw = false;
                }

                if (cycleSparkTimer > 400)
                {
                    cycleSparkTimer = 0;
                }
            }
            #endregion

            UpdateBarNotches();

            foreach (BarNotch bn in notchList)
            {
                bn.Update(gameTime);
            }

            #region CLEAN REMOVE LIST
            // Removing from notchList inside the foreach loops above would throw, so queued
            // notches are removed here instead.
            foreach (BarNotch bn in removeNotchList)
            {
                if (notchList.Contains(bn))
                {
                    notchList.Remove(bn);
                }
            }
            #endregion

            GameWin();
        }

        public virtual void Draw(SpriteBatch classSprite)
        {
            classSprite.Draw(texture, barPosition, sourceRectangle, color, rot, origin, scale, SpriteEffects.None, 1);

            // Each bar draws the scene's shared explosionNotchList, after its own background and
            // before its notches.
            foreach (ExplodeNodes en in scene.explosionNotchList)
            {
                en.Draw(classSprite);
            }


            #region DRAW NOTCHES
            foreach (BarNotch bn in notchList)
            {
                // isPlayer is pushed onto each notch every frame before it draws.
                if (isPlayer)
                {
                    bn.isPlayer = true;
                    bn.Draw(classSprite);
                }

                else
                {
                    bn.isPlayer = false;
                    bn.Draw(classSprite);
                }
            }
            #endregion

            spark.DrawRegular(classSprite);
        }

        /// <summary>
        /// Moves the top flag to newTop whenever an existing notch sits lower on screen, that is,
        /// has a larger Y. For the first notch of an empty bar nothing is lower, and newTop keeps
        /// the flag the caller set.
        /// </summary>
        void CleanUpdate(BarNotch newTop)
        {
            foreach (BarNotch bn in notchList)
            {
                // Set Top
                if (bn.position.Y > newTop.position.Y)
                {
                    newTop.isTop = true;
                    bn.isTop = false;
                }
            }
        }
        /// <summary>
        /// Each call moves the notch count by one step toward the current score, so a large score
        /// jump is shown over several frames.
        /// </summary>
        void UpdateBarNotches()
        {
            #region UPDATE NOTCHES NORMAL MODE
            if (isPlayer && !(scene.GAMEFEATURE == 1))
            {
                // Adds one notch and advances the holder by the truncated per-notch value.
                // Example: 8.33 per notch counts as 8, so a score of 20 takes three frames, holder
                // 0 → 8 → 16 → 24, giving three notches.
                if (scene.pointManager.totalScorePlayer > totalScoreHolderPlayer)
                {
                    BarNotch bn = new BarNotch(position + new Vector2(0, -playerHeightHolder * BarNotch.notchHeight), scene, true);
                    notchList.Add(bn);
                    bn.isTop = true;
                    playerHeightHolder++;
                    totalScoreHolderPlayer += (int)playerPointsPerNotch;
                    CleanUpdate(bn);
                }

                else if (scene.pointManager.totalScorePlayer < totalScoreHolderPlayer - playerPointsPerNotch)
                {
                    // Finds the top notch and the notch exactly one notchHeight below it; the top
                    // is queued for removal and the flag moves down. The bottom notch has nothing
                    // below it, so it is never removed here.
                    foreach (BarNotch bn1 in notchList)
                    {
                        if (bn1.isTop)
                        {
                            foreach (BarNotch bn2 in notchList) // Set Top
                            {
                                if (bn2.position.Y == bn1.position.Y + BarNotch.notchHeight)
                                {
                                    removeNotchList.Add(bn1);
                                    bn2.isTop = true;
                                    bn1.isTop = false;
                                    playerHeightHolder--;
                                    totalScoreHolderPlayer -= (int)playerPointsPerNotch;
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region UPDATE NOTCHES LABYRINTH MODE
            // Once labyrinth growth has stopped and the score reaches 85% of the player target,
            // the holder is raised to the score instead of adding notches.
            if (noMoreNotches && scene.pointManager.TotalPlayerScore >= scene.playerScoreBar.scoreBar.maxScorePlayer * 0.85f)
            {
                if (scene.pointManager.totalScorePlayer > totalScoreHolderPlayer)
                    totalScoreHolderPlayer = scene.pointManager.TotalPlayerScore;

            }

            // Same stepping as normal mode, but only while noMoreNotches is false, so the bar
            // stops growing once its top reaches the limit checked in UpdateBoth.
            if (isPlayer && scene.GAMEFEATURE == 1 && noMoreNotches == false)
            {
                if (scene.pointManager.totalScorePlayer > totalScoreHolderPlayer)
                {
                    BarNotch bn = new BarNotch(position + new Vector2(0, -playerHeightHolder * BarNotch.notchHeight), scene, true);
                    notchList.Add(bn);
                    bn.isTop = true;
                    playerHeightHolder++;
                    totalScoreHolderPlayer += (int)playerPointsPerNotch;
                    CleanUpdate(bn);
                }

                else if (scene.pointManager.totalScorePlayer < totalScoreHolderPlayer - playerPointsPerNotch)
                {
                    foreach (BarNotch bn1 in notchList)
                    {
                        if (bn1.isTop)
                        {
                            foreach (BarNotch bn2 in notchList) // Set Top
                            {
                                if (bn2.position.Y == bn1.position.Y + BarNotch.notchHeight)
                                {
                                    removeNotchList.Add(bn1);
                                    bn2.isTop = true;
                                    bn1.isTop = false;
                                    playerHeightHolder--;
                                    totalScoreHolderPlayer -= (int)playerPointsPerNotch;
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            // ENEMY
            #region UPDATE NOTCHES
            if (!isPlayer)
            {
                // The enemy bar starts full, so it mostly shrinks; unlike the player branches, the
                // removal check is a separate if, so both checks are evaluated in the same frame.
                if (scene.pointManager.totalScoreEnemy > totalEnemyScoreHolder)
                {
                    BarNotch bn = new BarNotch(position + new Vector2(0, -enemyHeightHolder * BarNotch.notchHeight), scene, false);
                    bn.isTop = true;
                    notchList.Add(bn);
                    enemyHeightHolder++;
                    totalEnemyScoreHolder += (int)enemyPointsPerNotch;
                    CleanUpdate(bn);
                }

                // Example: with 7 per notch and a holder of 630, the top notch goes once the enemy
                // score drops below 623.
                if (scene.pointManager.totalScoreEnemy < totalEnemyScoreHolder - enemyPointsPerNotch)
                {
                    foreach (BarNotch bn1 in notchList)
                    {
                        if (bn1.isTop)
                        {
                            foreach (BarNotch bn2 in notchList)
                            {
                                if (bn2.position.Y == bn1.position.Y + BarNotch.notchHeight)
                                {
                                    removeNotchList.Add(bn1);
                                    bn2.isTop = true;
                                    bn1.isTop = false;
                                    enemyHeightHolder--;
                                    totalEnemyScoreHolder -= (int)enemyPointsPerNotch;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Repeats the enemy stepping from UpdateBarNotches; calling it in the same frame as
        /// UpdateBoth can move the enemy bar by two notches.
        /// </summary>
        public void UpdateEnemy()
        {
            if (!isPlayer)
            {
                // SCORE.
                if (scene.pointManager.totalScoreEnemy > totalEnemyScoreHolder)
                {
                    BarNotch bn = new BarNotch(position + new Vector2(0, -enemyHeightHolder * BarNotch.notchHeight), scene, false);
                    bn.isTop = true;
                    notchList.Add(bn);
                    enemyHeightHolder++;
                    totalEnemyScoreHolder += (int)enemyPointsPerNotch;
                    CleanUpdate(bn);
                }

                if (scene.pointManager.totalScoreEnemy < totalEnemyScoreHolder - enemyPointsPerNotch)
                {
                    foreach (BarNotch bn1 in notchList)
                    {
                        if (bn1.isTop)
                        {
                            foreach (BarNotch bn2 in notchList)
                            {
                                if (bn2.position.Y == bn1.position.Y + BarNotch.notchHeight)
                                {
                                    removeNotchList.Add(bn1);
                                    bn2.isTop = true;
                                    bn1.isTop = false;
                                    enemyHeightHolder--;
                                    totalEnemyScoreHolder -= (int)enemyPointsPerNotch;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region VICTORY CONDITIONS
        /// <summary>
        /// Plays the end sequence: on a win the enemy bar, on a loss the player bar, recolors its
        /// notches one at a time in list order, bottom first, and spawns an explosion at each one
        /// in scene.explosionList.
        /// </summary>
        public void GameWin()
        {
            if (scene.waitBeforeExitWin && !isPlayer)
            {
                waitBeforeExplodeNotch++;

                // The counter must pass 6, so one enemy notch turns blue every seventh frame.
                if (waitBeforeExplodeNotch > 6)
                {
                    if (i < notchList.Count)
                    {
                        notchList.ElementAt(i).texture = BlueNotch;
                        ExplodeNodes en = new ExplodeNodes(notchList.ElementAt(i).position, Color.Blue, 100);
                        scene.explosionList.Add(en);
                        waitBeforeExplodeNotch = 0; i++;
                    }
                }
            }

            if (scene.waitBeforeExitLoose && isPlayer)
            {
                waitBeforeExplodeNotch++;

                // The counter must pass 5, so one player notch turns red every sixth frame.
                if (waitBeforeExplodeNotch > 5)
                {
                    if (i < notchList.Count)
                    {
                        notchList.ElementAt(i).texture = RedNotch;
                        ExplodeNodes en = new ExplodeNodes(notchList.ElementAt(i).position, Color.Red, 100);
                        scene.explosionList.Add(en);
                        waitBeforeExplodeNotch = 0;
                        i++;
                    }
                }
            }
        }
        #endregion

        #region GAME SETUP METHODS
        /// <summary>
        /// Normal mode turns off all three hunters and uses its own base score table in place of
        /// the constructor's.
        /// </summary>
        void SetupNormalMode()
        {
            scene._RunNodeHunter = false;
            scene._RunShieldHunter = false;
            scene._RunTrojanHunter = false;

            #region SETUP POINTS
            if (scene.DIFFICULTY == 0)
                maxScorePerLevel = 700;

            if (scene.DIFFICULTY == 1)
                maxScorePerLevel = 800;

            if (scene.DIFFICULTY == 2)
                maxScorePerLevel = 1200;


            // Above level 1 each level adds 100 to the player target, and the enemy target is 10%
            // below it. Example: difficulty 1 at level 3 gives 800 + 300 = 1100 for the player and
            // 1100 − 110 = 990 for the enemy.
            if (scene.LEVEL > 1)
            {
                maxScorePlayer = maxScorePerLevel + (int)(scene.LEVEL * 0.1f * 1000f);
                maxScoreEnemy = maxScorePlayer - ((int)(maxScorePlayer * 0.1f));
            }

            else
            {
                maxScorePlayer = maxScorePerLevel;
                maxScoreEnemy = maxScorePlayer - ((int)(maxScorePlayer * 0.1f));
            }

            #endregion

            #region SETUP BAR FOR LEVEL
            // The enemy score and its holder both start at the full target, matching the full bar
            // the constructor builds.
            scene.pointManager.totalScoreEnemy = maxScoreEnemy;
            totalEnemyScoreHolder = scene.pointManager.totalScoreEnemy;
            #endregion


            #region Level Features
            if (scene.GAMEMODE == 0)
            {
                // Level 6 raises only the player target to 3000; the enemy target and score were
                // already fixed from the earlier value.
                if (scene.LEVEL == 6)
                {
                    maxScorePlayer = 3000;
                }
            }
            #endregion

        }

        /// <summary>
        /// Arcade mode unlocks features by level; later checks overwrite earlier ones, so levels 15
        /// and above run all three hunters.
        /// </summary>
        void SetupArcadeMode()
        {
            #region SETUP FEATURES
            if (scene.LEVEL < 3) // Level 3
                scene.dontEverEmitTrojans = true;

            else
                scene.dontEverEmitTrojans = false;

            if (scene.LEVEL < 8) // Level 8
            {
                scene._RunNodeHunter = false;
                scene._RunShieldHunter = false;
                scene._RunTrojanHunter = false;
            }

            if (scene.LEVEL >= 8 && scene.LEVEL <= 10)
            {
                scene._RunTrojanHunter = true;
                scene._RunNodeHunter = false;
                scene._RunShieldHunter = false;
            }

            if (scene.LEVEL > 10)
            {
                scene._RunTrojanHunter = true;
                scene._RunNodeHunter = false;
                scene._RunShieldHunter = true;
            }

            if (scene.LEVEL >= 15) // Level 15
            {
                scene._RunTrojanHunter = true;
                scene._RunNodeHunter = true;
                scene._RunShieldHunter = true;
            }
            #endregion

            #region SETUP POINTS

            // The player target grows by increaseLevelPoints × 1000 per level, and the enemy
            // target is that fraction below it. Example: difficulty 1 at level 4 gives 500 + 300 =
            // 800, and the level-4 case below sets the enemy target to 800 − 60 − 100 = 640.
            if (scene.LEVEL > 0)
            {
                maxScorePlayer = maxScorePerLevel + (int)(scene.LEVEL * increaseLevelPoints * 1000f);
                maxScoreEnemy = maxScorePlayer - ((int)(maxScorePlayer * increaseLevelPoints));
            }

            else
            {
                maxScorePlayer = maxScorePerLevel;
                maxScoreEnemy = maxScorePlayer - ((int)(maxScorePlayer * increaseLevelPoints));
            }

            if (scene.LEVEL == 4)
            {
                maxScorePlayer = maxScorePerLevel + (int)(scene.LEVEL * increaseLevelPoints * 1000f);
                maxScoreEnemy = maxScorePlayer - ((int)(maxScorePlayer * increaseLevelPoints)) - 100;
            }

            if (scene.LEVEL == 7)
            {
                maxScorePlayer = maxScorePerLevel + (int)(scene.LEVEL * increaseLevelPoints * 1000f);
                maxScoreEnemy = maxScorePlayer - ((int)(maxScorePlayer * increaseLevelPoints)) - 300;
            }

            // Levels 10 to 15 add a flat 500 to the player target.
            if (scene.LEVEL >= 10 && scene.LEVEL <= 15)
            {
                maxScorePlayer = maxScorePerLevel + (int)(scene.LEVEL * increaseLevelPoints * 1000f) + 500;
                maxScoreEnemy = maxScorePlayer - ((int)(maxScorePlayer * increaseLevelPoints));
            }

            #endregion

            #region SETUP LABY MODE
            // From level 14 the scene's labyrinth feature is switched on; UpdateBoth and
            // UpdateBarNotches read it every frame.
            if (scene.LEVEL >= 14)
            {
                scene.GAMEFEATURE = 1;
            }

            if (scene.LEVEL >= 15)
            {
                maxScorePlayer = maxScorePerLevel + (int)(scene.LEVEL * increaseLevelPoints * 1000f) + 500;
                maxScoreEnemy = maxScorePlayer - ((int)(maxScorePlayer * increaseLevelPoints));
            }

            #endregion

            #region SETUP BAR FOR LEVEL
            scene.pointManager.totalScoreEnemy = maxScoreEnemy;
            totalEnemyScoreHolder = scene.pointManager.totalScoreEnemy;
            #endregion
        }

        /// <summary>
        /// Here the enemy target sits above the player target by the growth fraction, using the
        /// constructor's difficulty tables.
        /// </summary>
        void SetupCasMode()
        {
            maxScorePlayer = maxScorePerLevel + (int)(scene.LEVEL * increaseLevelPoints * 1000f);
            maxScoreEnemy = maxScorePlayer + ((int)(maxScorePlayer * increaseLevelPoints));

            scene.pointManager.totalScoreEnemy = maxScoreEnemy;
            totalEnemyScoreHolder = scene.pointManager.totalScoreEnemy;
        }

        /// <summary>
        /// Both targets start from the survival mode's start score.
        /// </summary>
        void SetupSurvivalMode()
        {
            maxScorePlayer = scene.survivalMode.startScores;
            maxScoreEnemy = scene.survivalMode.startScores;

            scene.pointManager.totalScoreEnemy = maxScoreEnemy;
            totalEnemyScoreHolder = scene.pointManager.totalScoreEnemy;
        }
        #endregion
    }

    #region OPTIONAL
    /// <summary>
    /// Holds its state in public properties; Update advances it and Draw renders it.
    /// </summary>
    public class Particle
    {
        public Texture2D particleTexture { get; set; }
        public Vector2 particlePosition { get; set; }
        public Vector2 particleSpeed { get; set; }
        public float particleRotation { get; set; }
        public float particleAngularVelocity { get; set; }
        public Color particleColor { get; set; }
        public float particleSize { get; set; }
        public int particleLifeTime { get; set; }


        public Particle(Texture2D particleTexture, Vector2 particlePosition, Vector2 particleSpeed, float particleRotation,
            float particleAngularVelocity, Color particleColor, float particleSize, int particleLifeTime)
        {
            this.particleTexture = particleTexture;
            this.particlePosition = particlePosition;
            this.particleSpeed = particleSpeed;
            this.particleRotation = particleRotation;
            this.particleAngularVelocity = particleAngularVelocity;
            this.particleColor = particleColor;
            this.particleSize = particleSize;
            this.particleLifeTime = particleLifeTime;

            // A centered origin makes rotation and scaling pivot on the middle of the texture.
            origin = new Vector2(particleTexture.Width / 2, particleTexture.Height / 2);

            sourceRectangle = new Rectangle(0, 0, particleTexture.Width, particleTexture.Height);
        }

        Rectangle sourceRectangle;

        Vector2 origin;

        /// <summary>
        /// Each call takes one tick off the lifetime, moves the particle by its speed and turns it
        /// by ten times the angular velocity; the lifetime keeps decreasing past zero.
        /// </summary>
        public void Update()
        {
            particleLifeTime -= 1;
            particlePosition += particleSpeed;
            particleRotation += particleAngularVelocity * 10;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(particleTexture, particlePosition, sourceRectangle,
                particleColor, particleRotation, origin, particleSize, SpriteEffects.None, 0f);
        }
    }

    /// <summary>
    /// Draws an axis-aligned quad as two triangles over four shared vertices.
    /// </summary>
    public class QuadRenderComponent : DrawableGameComponent
    {
        VertexPositionTexture[] verts;

        short[] ib;

        public QuadRenderComponent(Game game)
            : base(game)
        {
        }

        protected override void LoadContent()
        {
            // Allocated in LoadContent, so Render needs the component to have loaded its content
            // first.
            verts = new VertexPositionTexture[4];

            // The indices form triangles 0-1-2 and 2-1-3, which together cover the rectangle
            // spanned by the four corners set in Render.
            ib = new short[] { 0, 1, 2, 2, 1, 3 };
        }

        public void Render(Vector2 position, Vector2 size)
        {
            // Looks up the graphics device in the game's services on every call.
            IGraphicsDeviceService graphicsService =
            (IGraphicsDeviceService)Game.Services.GetService(typeof(IGraphicsDeviceService));
            GraphicsDevice device = graphicsService.GraphicsDevice;

            // Only X and Y are written; Z and the texture coordinates keep their default values.
            // The corners are position, position plus size.X, position plus size.Y, and position
            // plus size.
            verts[0].Position.X = position.X;
            verts[0].Position.Y = position.Y;

            verts[1].Position.X = position.X + size.X;
            verts[1].Position.Y = position.Y;

            verts[2].Position.X = position.X;
            verts[2].Position.Y = position.Y + size.Y;

            verts[3].Position.X = position.X + size.X;
            verts[3].Position.Y = position.Y + size.Y;

            // Draws 2 triangles from the 4 vertices using the six indices.
            device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, this.verts, 0, 4, this.ib, 0, 2);
        }
    }
    #endregion
}
