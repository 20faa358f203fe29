/*
 * Runs one round of the puzzle. It builds a six-by-six board of cell rectangles, four quadrant
 * selectors, two grabbers, six node generators, score bars, distributors, hunters and HUD objects,
 * placing them from the shared static SceneOffSet. The constructor fixes SceneOffSet and
 * topRightOffset from the screen width before it calls LoadContent, because the objects built
 * there read those offsets. Each frame, Update handles pausing and the tutorial gate, and then
 * UpdateAll advances generators, scoring, node destruction, hunters, controls and explosions.
 * GameOver turns the win or loss flag into reported scores once readyToExit is set. Drawing is
 * split into a shader pass, a non-shader pass and a debug pass, and Dispose unloads what this
 * Scene's ContentManager loaded.
 */
namespace PuzzleGame.GameObjects
{
    using PuzzleGame.GameManagment;
    using PuzzleGame.GameObjects.Animation;
    using PuzzleGame.GameObjects.Managers;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using PuzzleGame.GameManagment.Screens;
    using PuzzleGame.GameManagment.Tutorials;
    using Microsoft.Xna.Framework.Content;


    /// <summary>
    /// Most collaborators receive this Scene in their constructor, and many fields are public or
    /// static, so other classes read and change its state directly. Static fields such as
    /// SceneOffSet, FreezePlayerControls, checkGameOverBool, readyToExit and the node textures are
    /// shared by every Scene instance.
    /// </summary>
    public class Scene : IDisposable
    {
        #region game_property
        public static int nodeRotateReset = 11;

        /// <summary>
        /// A new manager is created in each LoadContent call and released in Dispose. The node
        /// textures, scene border and shadow overlay come from it, while the particle textures come
        /// from the game's shared Content.
        /// </summary>
        public ContentManager content;

        /// <summary>
        /// These are static, so they hold whichever set the most recently loaded Scene chose. In
        /// colour-blind mode the four colour fields hold the alternate textures instead.
        /// </summary>
        public static Texture2D redNode;
        public static Texture2D blueNode;
        public static Texture2D greenNode;
        public static Texture2D yellowNode;
        public static Texture2D trojanNode;
        public static Texture2D shieldNode;
        public static Texture2D nodeShadowTxt;

        public static Texture2D particle1;
        public static Texture2D particle2;
        public static Texture2D particle3;
        public static Texture2D particle4;



        /// <summary>
        /// LoadContent fills this list row by row. The cell built with Point(x, y), both from 1 to
        /// 6, sits at index (y-1)*6 + (x-1); for example nR34, built with Point(4, 3), is at index
        /// 15.
        /// </summary>
        public List<NodeRectangle> NodeRectList = new List<NodeRectangle>();
        public List<BigSelectionRect> bigRectList = new List<BigSelectionRect>();
        public List<GrabberRectangle> grabberList = new List<GrabberRectangle>();
        /// <summary>
        /// Holds the live nodes. At 36 entries, one per cell, Update turns generation off, and
        /// UpdateAll removes at most one off-screen node per frame.
        /// </summary>
        public List<Node> nodesList = new List<Node>();
        public List<NodeGenerator> nodeGenList = new List<NodeGenerator>();
        public List<Random> randomList = new List<Random>();
        /// <summary>
        /// Supplies the 0 to 3 value handed to each generator every frame.
        /// </summary>
        Random random = new Random();
        /// <summary>
        /// These are the previous and current keyboard snapshots. Update copies newState into
        /// oldState at its very end so that PauseGame can detect Escape being released.
        /// </summary>
        KeyboardState oldState;
        KeyboardState newState;


        /// <summary>
        /// Static, so it is shared across Scene instances. GameOver starts it once with 100 and
        /// UpdateAll advances it, so it only counts down on frames where UpdateAll runs to its end.
        /// </summary>
        public static CountDownTimer waitUntillGameOverSoundFinished = new CountDownTimer();
        /// <summary>
        /// Finished explosions are removed at most one per frame.
        /// </summary>
        public List<ExplodeNodes> explosionList = new List<ExplodeNodes>();
        /// <summary>
        /// Exclusive upper bound of the roll in ArcadeHunter, so rolls come out as 0, 1 or 2.
        /// </summary>
        int nodeHunterProb = 3;
        Random nodeHunterRandom = new Random();

        /// <summary>
        /// Updated and pruned in the same way as explosionList, one finished entry per frame.
        /// </summary>
        public List<ExplodeNodes> explosionNotchList = new List<ExplodeNodes>();
        #endregion game_property


        #region NEW properties


        /// <summary>
        /// UpdateAll reads these three properties to decide whether each hunter updates, and the
        /// shader pass reads the backing fields, which hold the same values. In mode 3 no hunter is
        /// updated, whatever these are set to.
        /// </summary>
        public bool _RunTrojanHunter
        {
            get { return runTrojanHunter; }
            set { runTrojanHunter = value; }
        }
        public bool _RunNodeHunter
        {
            get { return runNodeHunter; }
            set { runNodeHunter = value; }
        }
        public bool _RunShieldHunter
        {
            get { return runShieldHunter; }
            set { runShieldHunter = value; }
        }

        public PointManager pointManager;
        public SpecialPoints specialPoints;

        /// <summary>
        /// Screen size passed to the constructor; its X value chooses the offset branch there.
        /// </summary>
        public Vector2 graphicsData;
        /// <summary>
        /// Static centre point from which LoadContent places the board, generators, score bars,
        /// distributors, console and banners. The constructor sets it before LoadContent, and
        /// leaves it unchanged when the width matches none of the handled values.
        /// </summary>
        public static Vector2 SceneOffSet;
        /// <summary>
        /// In every constructor branch this is derived as SceneOffSet minus 245 on both axes. It is
        /// an instance field, so it stays at zero when no branch runs.
        /// </summary>
        public Vector2 topRightOffset;

        public int DIFFICULTY; //easy-med-hard

        //string for in game messeages
        public string difficultyString;

        //what level the player is on.
        public int LEVEL;

        //setting for levels
        public bool COLOURBLIND;
        public int GAMEMODE; //Arcade == 1, Story == 0, survival == 2, casual == 3
        public string gameModeString;
        public int GAMEFEATURE;

        public bool CANCELTUTORIAL;
        public bool gamePaused;
        public PauseScreen pauseScreen;
        /// <summary>
        /// Set when a pause toggle is requested and cleared once PauseGame applies it. While it is
        /// set, UpdateAll stops the generators.
        /// </summary>
        public bool tryPause;
        /// <summary>
        /// Counts the frames since the pause request; the toggle applies once the count passes 10.
        /// </summary>
        int pauseWait = 0;

        public ControlBuggs controlBuggs;

        /// <summary>
        /// Neither flag is set in this class. GameOver checks both every frame and acts on each one
        /// independently.
        /// </summary>
        public bool gameOverBool;
        public bool gameWinBool;

        public TutorialWindow tutWindow;
        public Tutorial tutorialManager;

        public SurvivalMode survivalMode;

        bool runTrojanHunter;
        bool runNodeHunter;
        bool runShieldHunter;
        public bool dontEverEmitTrojans;

        /// <summary>
        /// An instance timer started with 500 when the win sound plays, and advanced in UpdateAll.
        /// </summary>
        CountDownTimer gameWinWait;
        #endregion

        /// <summary>
        /// Static. UpdateAll sets it once the player's notch count times the points per notch
        /// reaches maxScorePlayer, and this class never clears it.
        /// </summary>
        public static bool checkGameOverBool;

        public MainSectionRect mainRectangle;
        /// <summary>
        /// The first digit of each name matches the Point's Y and the second its X, so nR23 is
        /// built with Point(3, 2).
        /// </summary>
        public NodeRectangle nR11;
        public NodeRectangle nR12;
        public NodeRectangle nR13;
        public NodeRectangle nR14;
        public NodeRectangle nR15;
        public NodeRectangle nR16;

        public NodeRectangle nR21;
        public NodeRectangle nR22;
        public NodeRectangle nR23;
        public NodeRectangle nR24;
        public NodeRectangle nR25;
        public NodeRectangle nR26;

        public NodeRectangle nR31;
        public NodeRectangle nR32;
        public NodeRectangle nR33;
        public NodeRectangle nR34;
        public NodeRectangle nR35;
        public NodeRectangle nR36;

        public NodeRectangle nR41;
        public NodeRectangle nR42;
        public NodeRectangle nR43;
        public NodeRectangle nR44;
        public NodeRectangle nR45;
        public NodeRectangle nR46;

        public NodeRectangle nR51;
        public NodeRectangle nR52;
        public NodeRectangle nR53;
        public NodeRectangle nR54;
        public NodeRectangle nR55;
        public NodeRectangle nR56;

        public NodeRectangle nR61;
        public NodeRectangle nR62;
        public NodeRectangle nR63;
        public NodeRectangle nR64;
        public NodeRectangle nR65;
        public NodeRectangle nR66;

        /// <summary>
        /// LoadContent places the quadrants at ±105 from SceneOffSet, which is 1.5 times the
        /// 70-pixel spacing of the generators. Their Points step by 3, half of the six-cell side.
        /// </summary>
        public BigSelectionRect topLeft;
        public BigSelectionRect topRight;
        public BigSelectionRect bottomRight;
        public BigSelectionRect bottomLeft;

        public bool TLselected;
        public bool TRselected;
        public bool BLselected;
        public bool BRselected;

        /// <summary>
        /// The left grabber is offset (-175, -35) and the right one the mirror (175, 35). The
        /// constructor's bool is true for the left one and false for the right one.
        /// </summary>
        public GrabberRectangle leftGrabber;
        public GrabberRectangle rightGrabber;


        /// <summary>
        /// UpdateAll calls CheckDestroy early in the frame and Update last, and the end-of-round
        /// routines call ClearField every frame.
        /// </summary>
        internal DestroyNodes _destroyNodes;

        /// <summary>
        /// Not set in this class; while it is true, UpdateAll skips the generators.
        /// </summary>
        public bool isOperating;
        /// <summary>
        /// Update recomputes this from nodesList.Count at the start of every frame, and the end
        /// routines then force it true. The generator check also tests the exit flags directly, so
        /// generation stays stopped during the end sequence.
        /// </summary>
        public bool nodeGensOff;

        //for use in tutorial
        public static bool FreezePlayerControls;

        /// <summary>
        /// Holds the type of the generator updated just before. It carries over from the last
        /// generator of one frame to the first generator of the next.
        /// </summary>
        string preColour;

        public TrojanHunter trojanHunter;
        public NodeHunter nodeHunter;
        public ShieldHunter shieldHunter;

        public ScoreBar enemyScoreBar;
        public ScoreBar playerScoreBar;
        public Timer timer;
        public Distributor playerDistribut;
        public Distributor enemyDistribut;

        /// <summary>
        /// These two flags choose the draw pass for each side's bars: true puts them in the shader
        /// pass and false in the non-shader pass, so each side is drawn in exactly one pass.
        /// </summary>
        public bool flashEnemyBars;
        public bool flashPlayerBars;

        internal PointsParticles _pointParticals;
        internal PointsDisplay _displayPoints;


        public Texture2D sceneBorder;
        public Banners banners;
        public BackView mainBackground;

        /// <summary>
        /// Drawn last in the non-shader pass, from the origin and tinted green.
        /// </summary>
        private Texture2D shadowOverlay;

        #region particles stuff

        public PCBAnimations pcbAnim;

        #endregion 

        internal Controls keyControls;
        public Console console;
        public bool checkDestroy;


        /// <summary>
        /// Counts UpdateAll frames in arcade mode; ArcadeHunter resets it to zero.
        /// </summary>
        int waitForNodeHunter;

        bool nodeHunterGo;
        int nodeHunterRoll;

        /// <summary>
        /// GameOver sets these flags from the win and loss flags. While one is set, its end routine
        /// freezes input and clears the field every frame, and the generators stay off.
        /// </summary>
        public bool waitBeforeExitWin;
        public bool waitBeforeExitLoose;
        /// <summary>
        /// Static and reset by the constructor. It is not set in this class, and GameOver waits for
        /// it before playing the end sounds and reporting scores.
        /// </summary>
        public static bool readyToExit;

        /// <summary>
        /// Not set in this class. When it is true, the shader pass draws the field background,
        /// nodes, quadrants, main rectangle and visible locking gates first, and skips its later
        /// drawing of them.
        /// </summary>
        public bool startLockingGateAnimations;

        /// <summary>
        /// Builds every board object and loads the textures. It reads SceneOffSet, topRightOffset,
        /// COLOURBLIND and GAMEMODE, so the constructor sets all four before calling it. The lists
        /// are never cleared here, so a second call appends a second set of cells, quadrants,
        /// grabbers and generators.
        /// </summary>
        public void LoadContent()
        {
            // Using a separate manager for each Scene lets Dispose unload this Scene's textures
            // without touching the game's shared Content.
            content = new ContentManager(PuzzleGame1.Instance().Services, "Content");

            if (!COLOURBLIND)
            {
                blueNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/Nodes/BlueNode");
                redNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/Nodes/RedNode");
                greenNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/Nodes/GreenNode");
                yellowNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/Nodes/YellowNode");
            }
            else
            {
                blueNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/ColourBlindNodes/BlueNodeB1");
                redNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/ColourBlindNodes/BlueNodeB2");
                greenNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/ColourBlindNodes/BlueNodeB3");
                yellowNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/ColourBlindNodes/BlueNodeB4");
            }
            trojanNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/TrojanNode");
            shieldNode = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/ShieldNode");
            nodeShadowTxt = content.Load<Texture2D>("Assets/Textures/MainScene/Nodes/NodeShadow");

            //particle images 
            particle1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Particles/Particle1");
            // The particles load through the game-wide ContentManager, so this Scene's Dispose
            // does not release them.
            particle2 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Particles/Particle2");
            particle3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Particles/Particle3");
            particle4 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/MainScene/Particles/Particle4");

            // The animation is created, loaded and started here, so it is already running before
            // the first Update.
            pcbAnim = new PCBAnimations(this);
            pcbAnim.LoadContent();
            pcbAnim.StartAnim();


            // Tutorial objects exist only in mode 0. Update and the shader pass touch them only
            // when GAMEMODE is 0 and CANCELTUTORIAL is false.
            if (GAMEMODE == 0)
            {
                tutWindow = new TutorialWindow(this);
                tutorialManager = new Tutorial(this);

                CANCELTUTORIAL = false;
            }
            pauseScreen = new PauseScreen(this);
            pointManager = new PointManager(this);

            // SurvivalMode exists only in mode 2, matching the mode 2 check in UpdateAll.
            if(GAMEMODE == 2)
            {
                 survivalMode = new SurvivalMode(this);
            }

            
           
            // All three hunters are created in every mode, but UpdateAll runs them only outside
            // mode 3.
            nodeHunter = new NodeHunter(this);
            shieldHunter = new ShieldHunter(this);
            //all the Rectanlges

            mainRectangle = new MainSectionRect(SceneOffSet, this);
            nR11 = new NodeRectangle(new Point(1, 1), this);
            nR12 = new NodeRectangle(new Point(2, 1), this);
            nR13 = new NodeRectangle(new Point(3, 1), this);
            nR14 = new NodeRectangle(new Point(4, 1), this);
            nR15 = new NodeRectangle(new Point(5, 1), this);
            nR16 = new NodeRectangle(new Point(6, 1), this);

            nR21 = new NodeRectangle(new Point(1, 2), this);
            nR22 = new NodeRectangle(new Point(2, 2), this);
            nR23 = new NodeRectangle(new Point(3, 2), this);
            nR24 = new NodeRectangle(new Point(4, 2), this);
            nR25 = new NodeRectangle(new Point(5, 2), this);
            nR26 = new NodeRectangle(new Point(6, 2), this);

            nR31 = new NodeRectangle(new Point(1, 3), this);
            nR32 = new NodeRectangle(new Point(2, 3), this);
            nR33 = new NodeRectangle(new Point(3, 3), this);
            nR34 = new NodeRectangle(new Point(4, 3), this);
            nR35 = new NodeRectangle(new Point(5, 3), this);
            nR36 = new NodeRectangle(new Point(6, 3), this);

            nR41 = new NodeRectangle(new Point(1, 4), this);
            nR42 = new NodeRectangle(new Point(2, 4), this);
            nR43 = new NodeRectangle(new Point(3, 4), this);
            nR44 = new NodeRectangle(new Point(4, 4), this);
            nR45 = new NodeRectangle(new Point(5, 4), this);
            nR46 = new NodeRectangle(new Point(6, 4), this);

            nR51 = new NodeRectangle(new Point(1, 5), this);
            nR52 = new NodeRectangle(new Point(2, 5), this);
            nR53 = new NodeRectangle(new Point(3, 5), this);
            nR54 = new NodeRectangle(new Point(4, 5), this);
            nR55 = new NodeRectangle(new Point(5, 5), this);
            nR56 = new NodeRectangle(new Point(6, 5), this);

            nR61 = new NodeRectangle(new Point(1, 6), this);
            nR62 = new NodeRectangle(new Point(2, 6), this);
            nR63 = new NodeRectangle(new Point(3, 6), this);
            nR64 = new NodeRectangle(new Point(4, 6), this);
            nR65 = new NodeRectangle(new Point(5, 6), this);
            nR66 = new NodeRectangle(new Point(6, 6), this);

            //fill the list with the rectangles
            NodeRectList.Add(nR11);
            NodeRectList.Add(nR12);
            NodeRectList.Add(nR13);
            NodeRectList.Add(nR14);
            NodeRectList.Add(nR15);
            NodeRectList.Add(nR16);

            NodeRectList.Add(nR21);
            NodeRectList.Add(nR22);
            NodeRectList.Add(nR23);
            NodeRectList.Add(nR24);
            NodeRectList.Add(nR25);
            NodeRectList.Add(nR26);

            NodeRectList.Add(nR31);
            NodeRectList.Add(nR32);
            NodeRectList.Add(nR33);
            NodeRectList.Add(nR34);
            NodeRectList.Add(nR35);
            NodeRectList.Add(nR36);

            NodeRectList.Add(nR41);
            NodeRectList.Add(nR42);
            NodeRectList.Add(nR43);
            NodeRectList.Add(nR44);
            NodeRectList.Add(nR45);
            NodeRectList.Add(nR46);

            NodeRectList.Add(nR51);
            NodeRectList.Add(nR52);
            NodeRectList.Add(nR53);
            NodeRectList.Add(nR54);
            NodeRectList.Add(nR55);
            NodeRectList.Add(nR56);

            NodeRectList.Add(nR61);
            NodeRectList.Add(nR62);
            NodeRectList.Add(nR63);
            NodeRectList.Add(nR64);
            NodeRectList.Add(nR65);
            NodeRectList.Add(nR66);

            // Runs only after all 36 cells are in NodeRectList.
            mainRectangle.LoadSubRects();

            // With SceneOffSet (640, 335), topLeft is placed at (535, 230) and bottomRight at
            // (745, 440).
            topLeft = new BigSelectionRect(SceneOffSet + new Vector2(-105f, -105f), this, "TL", new Point(0, 0));
            topRight =new BigSelectionRect(SceneOffSet + new Vector2(105f,-105f), this, "TR", new Point(3, 0));
            bottomLeft = new BigSelectionRect(SceneOffSet + new Vector2(-105f, 105f), this, "BL", new Point(0, 3));
            bottomRight = new BigSelectionRect(SceneOffSet + new Vector2(105f, 105f), this, "BR", new Point(3, 3));


            bigRectList.Add(topLeft);
            bigRectList.Add(topRight);
            bigRectList.Add(bottomLeft);
            bigRectList.Add(bottomRight);

            leftGrabber = new GrabberRectangle(this, SceneOffSet + new Vector2(-175, -35), true);
            rightGrabber = new GrabberRectangle(this, SceneOffSet + new Vector2(175, 35), false);

            grabberList.Add(leftGrabber);
            grabberList.Add(rightGrabber);

            // The six generators sit 70 pixels apart from -175 to 175 and 250 above SceneOffSet.
            // The third is given "Trojan", the fourth "Shield" and the rest null, and the last
            // argument numbers them 1 to 6.
            nodeGenList.Add(new NodeGenerator(SceneOffSet + new Vector2(-175, -250), this, null, COLOURBLIND, 1));
            nodeGenList.Add(new NodeGenerator(SceneOffSet + new Vector2(-105, -250), this, null, COLOURBLIND, 2));
            nodeGenList.Add(new NodeGenerator(SceneOffSet + new Vector2(-35, -250), this, "Trojan", COLOURBLIND, 3));
            nodeGenList.Add(new NodeGenerator(SceneOffSet + new Vector2(35, -250), this, "Shield", COLOURBLIND, 4));
            nodeGenList.Add(new NodeGenerator(SceneOffSet + new Vector2(105, -250), this, null, COLOURBLIND, 5));
            nodeGenList.Add(new NodeGenerator(SceneOffSet + new Vector2(175, -250), this, null, COLOURBLIND, 6));

            // The enemy bar sits 320 to the right and the player bar 320 to the left, both 200 up;
            // the bool is true only for the player's bar.
            enemyScoreBar = new ScoreBar(this, SceneOffSet + new Vector2(320, -200), false);
            playerScoreBar = new ScoreBar(this, SceneOffSet +new Vector2(-320, -200), true);

            mainBackground = new BackView(this);

            sceneBorder = content.Load<Texture2D>("Assets/Textures/MainScene/Borders/sceneBorder");

            keyControls = new Controls(SceneOffSet, this);
            keyControls = new Controls(topRightOffset, this);
            // LoadContent runs on the instance built at topRightOffset, which is the one kept in
            // keyControls.
            keyControls.LoadContent();


            _destroyNodes = new DestroyNodes(this);
            _pointParticals = new PointsParticles(this);
            _displayPoints = new PointsDisplay(this);
            specialPoints = new SpecialPoints(this);
          
            trojanHunter = new TrojanHunter(this);
            console = new Console(this, SceneOffSet);

            banners = new Banners(this, SceneOffSet);

            // The player distributor sits at (-310, -140) and the enemy one at (200, -140) from
            // SceneOffSet. Outside mode 3 both are updated and drawn in the non-shader pass.
            playerDistribut = new Distributor(this, SceneOffSet + new Vector2(-310, -140), true);
            enemyDistribut = new Distributor(this, SceneOffSet + new Vector2(200, -140), false);

            // The shader pass reads its lockingGatesList, and the win report reads its seconds.
            timer = new Timer(this);

            shadowOverlay = content.Load<Texture2D>("Assets/Textures/PauseScreen/alphaOverlay");

        }

        /// <summary>
        /// Stores the settings, derives the offsets, calls LoadContent and picks the music. It then
        /// clears the static and sound flags a previous round may have left set, so a new Scene
        /// starts with controls unfrozen, no exit pending, and the end sounds able to play once.
        /// </summary>
        public Scene(Vector2 graphicsData, int DIFFICULTY, int LEVEL, bool COLORBLIND, int GAMEFEATURE, int GAMEMODE, bool CANCELTUT)
        {
            // SceneOffSet is static and has not been recomputed yet, so the mouse goes to the
            // offset left by the previous Scene, or to (0, 0) for the first one.
            Mouse.SetPosition((int)SceneOffSet.X, (int)SceneOffSet.Y);

            COLOURBLIND = COLORBLIND;

            this.LEVEL = LEVEL;
            this.DIFFICULTY = DIFFICULTY;
            this.GAMEFEATURE = GAMEFEATURE;
            this.GAMEMODE = GAMEMODE;
            this.graphicsData = graphicsData;
            this.CANCELTUTORIAL = CANCELTUT;

            // A GAMEMODE outside 0 to 3 leaves gameModeString null, and a DIFFICULTY outside 0 to
            // 2 leaves difficultyString null.
            switch (GAMEMODE)
            {
                case 0:
                    gameModeString = "Tutorial";
                    break;
                case 1:
                    gameModeString = "Arcade Mode";
                    break;
                case 2:
                    gameModeString = "Survival Mode";
                    break;
                case 3:
                    gameModeString = "Casual Mode";
                    break;
            }

            switch (DIFFICULTY)
            {
                case 0:
                    difficultyString = "Easy";
                    break;
                case 1:
                    difficultyString = "Normal";
                    break;
                case 2:
                    difficultyString = "Hard";
                    break;
            }

            //when the game is in full screen the offset that has to be made appears to change. so it is important to test this every time.
            if (this.graphicsData.X == 1024)
            {
                // Every branch centres X and lifts Y by 25. At 1024×768 this gives (512, 359),
                // with topRightOffset (267, 114).
                SceneOffSet = new Vector2(graphicsData.X / 2f, graphicsData.Y / 2f - 25f);

                //offset for the second controls 
                topRightOffset = new Vector2(SceneOffSet.X - 245, SceneOffSet.Y - 245);               
            }
            else if (this.graphicsData.X == 1280) //windowed.
            {

                SceneOffSet = new Vector2(graphicsData.X / 2f, graphicsData.Y / 2f -25 );
                //offset for the second controls 
                topRightOffset = new Vector2(SceneOffSet.X - 245, SceneOffSet.Y - 245);
            }
            else if (this.graphicsData.X == 1366)  //fullScreen should set this back a bit
            {
                // Only at 1366 wide does full screen change the result, moving the centre 40 to
                // the left: 1366×768 in full screen gives (643, 359) instead of (683, 359).
                if (!PuzzleGame1.Instance().graphics.IsFullScreen)
                {
                    SceneOffSet = new Vector2(graphicsData.X / 2f, graphicsData.Y / 2f - 25);
                    //offset for the second controls 
                    topRightOffset = new Vector2(SceneOffSet.X - 245, SceneOffSet.Y - 245);
                }
                else
                {
                    SceneOffSet = new Vector2((graphicsData.X / 2f - 40), graphicsData.Y / 2f - 25f);
                    //offset for the second controls 
                    topRightOffset = new Vector2(SceneOffSet.X - 245, SceneOffSet.Y - 245);
                }
            }
            else if (this.graphicsData.X == 800) //minium resolution
            {

                // At 800×600 this gives (400, 275), with topRightOffset (155, 30).
                SceneOffSet = new Vector2(graphicsData.X / 2f, graphicsData.Y / 2f - 25);
                //offset for the second controls 
                topRightOffset = new Vector2(SceneOffSet.X - 245, SceneOffSet.Y - 245);
            }

          
            // This call must follow the offset block, since LoadContent positions everything from
            // SceneOffSet and topRightOffset.
            LoadContent();
            DecideWhichTrackPlay();

            controlBuggs = new ControlBuggs(this);

            // These static flags may still be set from the previous round: pausing sets
            // Controls.freezeControls without resuming clearing it, and the end routines set both
            // flags.
            Controls.freezeControls = false;
            FreezePlayerControls = false;

            PuzzleGame1.debugBool = false;

            // Re-arms the once-only end sounds; GameOver plays each only while its flag is true
            // and then clears it.
            PuzzleGame1.Instance().mainScreen.GameSounds.playerGameWonOnce = true;
            PuzzleGame1.Instance().mainScreen.GameSounds.gameOverPlayOnce = true;
            PuzzleGame1.Instance().mainScreen.GameSounds.playFireWallSecured = true;


            waitBeforeExitWin = false;
            waitBeforeExitLoose = false;
            readyToExit = false;


            gameWinWait = new CountDownTimer();
        }

        /// <summary>
        /// The audio update, the pause screen and GameOver run even while the game is paused, so
        /// the pause menu and a pending end-of-round report keep working. oldState is saved last so
        /// the next frame can compare against this one.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            newState = Keyboard.GetState();

            // 36 nodes means one per cell, so generation stops until a node leaves the list.
            if (nodesList.Count == 36) nodeGensOff = true;
             else nodeGensOff = false;

            controlBuggs.Update(gameTime);
            
            PauseGame();

            if (!gamePaused)
            {
                // In mode 0 with the tutorial active, gameplay advances only while the tutorial
                // window is not freezing the game or FreezePlayerControls is set. In the second
                // case UpdateAll runs but skips player input.
                if (GAMEMODE == 0 && !CANCELTUTORIAL)
                {
                    tutorialManager.Update(gameTime);
                    tutWindow.Update(gameTime);

                    if (!tutWindow.FreezeGame || FreezePlayerControls) UpdateAll(gameTime);
                }
                else
                {
                    UpdateAll(gameTime);
                }
            }

            PuzzleGame1.Instance().mainScreen.GameSounds.UpdateAudio();

            pauseScreen.Update(gameTime);

            GameOver();

            ControlSounds();

           
            oldState = newState;
        }

        /// <summary>
        /// Advances everything that moves during play, in a fixed order. When an off-screen node is
        /// found, it is removed and the method returns at once, so that frame skips node movement,
        /// input, the timer, explosions, ArcadeHunter and the end routines.
        /// </summary>
        public void UpdateAll(GameTime gameTime) 
        {
          
            // Generators run only while the board has room, no rotation is in progress, no pause
            // is pending and neither the win nor the loss sequence has started.
            if (!nodeGensOff && !isOperating && !tryPause && !waitBeforeExitWin && !waitBeforeExitLoose) // if you have to do 'stuff' with the nodes anether one shouldn't be cleated.
            {
                // random.Next(0, 4) gives 0, 1, 2 or 3. Each generator gets its own roll plus the
                // type of the generator before it.
                int rand;
                foreach (NodeGenerator nodeGen in nodeGenList)
                {                 
                    rand = random.Next(0, 4);
                    nodeGen.Update(gameTime, rand, preColour);
                    preColour = nodeGen.type;
                }
            }

            pcbAnim.Update(gameTime);

            gameWinWait.Update(gameTime);

            pointManager.Update(gameTime);
            specialPoints.Update(gameTime);

            // CheckDestroy runs before points, particles and score bars update in this frame.
            _destroyNodes.CheckDestroy(gameTime);

            _pointParticals.Update(gameTime);
            _displayPoints.Update(gameTime);

            //Level dependant updates.

            if (GAMEMODE != 3)
            {
                // Each hunter also needs its flag, so a mode can switch hunters on and off
                // independently.
                if (_RunNodeHunter) nodeHunter.Update(gameTime);
                if (_RunShieldHunter) shieldHunter.Update(gameTime);
                if (_RunTrojanHunter) trojanHunter.Update(gameTime);

                if (GAMEMODE == 2)
                {
                    survivalMode.Update(gameTime);
                }

            }


            // With playerPointsPerNotch 2.5 and 40 notches the product is 100, which meets a
            // maxScorePlayer of 100. The cast truncates, so 2.5 × 39 = 97.5 counts as 97.
            if ((int)(playerScoreBar.scoreBar.playerPointsPerNotch * playerScoreBar.scoreBar.notchList.Count) >= playerScoreBar.scoreBar.maxScorePlayer) checkGameOverBool = true;

            enemyScoreBar.Update(gameTime);
            playerScoreBar.Update(gameTime);

            //remove off screen nodes 
            foreach (Node node in nodesList)
            {
                // A node is treated as off screen once its Y reaches the viewport height or its X
                // leaves the range from 0 up to the width; there is no test for Y below zero.
                if (node.position.Y >= PuzzleGame1.Instance().GraphicsDevice.Viewport.Height)
                {
                    // Changing a List while enumerating it makes the enumerator throw on its next
                    // step, so the method returns right after Remove; this also limits removal to
                    // one node per frame.
                    nodesList.Remove(node);
                    return;
                }
                if (node.position.X >= PuzzleGame1.Instance().GraphicsDevice.Viewport.Width || node.position.X < 0)
                {
                    nodesList.Remove(node);
                    return;
                }
            }

            //update nodes

            foreach (Node node in nodesList) node.Update(gameTime);

            // Keyboard, gamepad, quadrant and main rectangle updates run only while
            // FreezePlayerControls is false. The grabbers and cells below update regardless.
            if (!FreezePlayerControls)
            {
                keyControls.Update(gameTime);
                PuzzleGame1.Instance().mainScreen.xboxControls.GameControls(gameTime);
                foreach (BigSelectionRect rect in bigRectList) rect.Update(gameTime);

                mainRectangle.Update(gameTime);
                }

                if ((int)(playerScoreBar.scoreBar.playerPointsPerNotch * playerScoreBar.scoreBar.notchList.Count) >= playerScoreBar.scoreBar.maxScorePlayer) checkGameOverBool = true;


                foreach (GrabberRectangle grabber in grabberList) grabber.Update(gameTime);
                foreach (NodeRectangle rect in NodeRectList) rect.Update(gameTime);

            // The distributors are not updated in mode 3, matching the non-shader pass, which does
            // not draw them in that mode.
            if (GAMEMODE != 3)
            {
                playerDistribut.Update(gameTime);
                enemyDistribut.Update(gameTime);
            }

            timer.Update(gameTime);


          
            foreach (ExplodeNodes explode in explosionList) explode.Update(gameTime);
            foreach (ExplodeNodes explode in explosionNotchList) explode.Update(gameTime);

            // Each removal is followed by break to stop the enumeration, so only one finished
            // explosion per list is dropped each frame; for example, three that finish together
            // take three frames to clear.
            foreach (ExplodeNodes explode in explosionList)
            {
                if (explode.flashBool == false)
                {
                    explosionList.Remove(explode);
                    break;
                }
            }

            foreach (ExplodeNodes explode in explosionNotchList)
            {
                if (explode.flashBool == false)
                {
                    explosionNotchList.Remove(explode);
                    break;
                }
            }

            console.Update(gameTime);

            mainBackground.Update(gameTime);

            banners.Update(gameTime);

            ArcadeHunter(gameTime);

            // Each end routine runs every frame once its flag is set, reapplying the freeze and
            // clearing the field.
            RunGameWinAnimations(gameTime);
            RunLooseGameAnimations(gameTime);
            waitUntillGameOverSoundFinished.Update(gameTime);

            //check destroy besides player rate affects when player points are calculated.
            _destroyNodes.Update(gameTime);

        }

        /// <summary>
        /// Draws the background, the bars when flashing, the board, nodes, hunters, point effects,
        /// the tutorial overlay, the PCB animation and the error markers, in that order. The
        /// locking-gate state moves the board and nodes to the very start of the method.
        /// </summary>
        public void DrawAllShaderObjectsInScene(SpriteBatch classSprite) 
        {
            if(startLockingGateAnimations)
            {
                mainBackground.DrawFieldback(classSprite);

                foreach (Node node in nodesList) node.Draw(classSprite);


                foreach (BigSelectionRect rect in bigRectList)
                {
                    rect.Draw(classSprite);
                    rect.DrawShader(classSprite);

                }
                mainRectangle.Draw(classSprite);

                // Each gate with draw set is drawn untinted at its position.
                foreach (BoolTexture gate in timer.lockingGatesList)
                {
                    if (gate.draw) classSprite.Draw(gate.texture, gate.pos, Color.White); //grates dissappear
                }

            }

            mainBackground.DrawBack(classSprite);

            //draw fieldBack
            if (!startLockingGateAnimations)
            {
                mainBackground.DrawFieldback(classSprite);
            }
            
                 // The PCB alpha layer is drawn in either state, after the field background.
                 mainBackground.DrawPCBAlpha(classSprite);

            // Flashing bars are drawn here, and DrawAllNoneShaderObjectsInScene skips them.
            if(flashEnemyBars)
            {
                enemyDistribut.Draw(classSprite);
                enemyScoreBar.Draw(classSprite);
            }

            if (flashPlayerBars)
            {
                playerDistribut.Draw(classSprite);
                playerScoreBar.Draw(classSprite);
            }

            //draw // these need to happen after
            if (!startLockingGateAnimations)
            {
                foreach (BigSelectionRect rect in bigRectList)
                {
                    rect.Draw(classSprite);
                    rect.DrawShader(classSprite);

                }
                mainRectangle.Draw(classSprite);

                foreach (Node node in nodesList) node.Draw(classSprite);
            }
            console.Draw(classSprite);

            foreach (ExplodeNodes explode in explosionList) explode.Draw(classSprite);

            if (runNodeHunter) nodeHunter.Draw(classSprite);
            if (runShieldHunter) shieldHunter.Draw(classSprite);
            if (runTrojanHunter) trojanHunter.Draw(classSprite);
            pointManager.DrawEffect(classSprite);
            specialPoints.Draw(classSprite);
           _displayPoints.Draw(classSprite);
            _pointParticals.Draw(classSprite);
            mainRectangle.DrawShader(classSprite);

            playerScoreBar.scoreBar.spark.DrawRegular(classSprite);

            // Same gate as Update: the tutorial overlay and halo appear only in mode 0 while the
            // tutorial is not cancelled.
            if (!CANCELTUTORIAL && GAMEMODE == 0)
            {
                //opaqure overlay for tutorial window
                tutWindow.Draw(classSprite);
                tutorialManager.DrawHalo(classSprite);
            }

            pcbAnim.Draw(classSprite);

            // Error markers for the main rectangle and the quadrants are drawn last, above
            // everything else in this pass.
            mainRectangle.DrawError(classSprite);
            foreach (BigSelectionRect rect in bigRectList) rect.DrawError(classSprite);

        }

        /// <summary>
        /// Draws the bars that are not flashing, the banners and health monitors, the timer, the
        /// points without effect and the spark, and finishes with the overlay. The spark is also
        /// drawn in the shader pass, so it appears in both passes.
        /// </summary>
        public void DrawAllNoneShaderObjectsInScene(SpriteBatch classSprite) 
        {
            if (!flashEnemyBars)
            {
                if (GAMEMODE != 3)
                {
                    enemyDistribut.Draw(classSprite);
                }
                enemyScoreBar.Draw(classSprite);

            }

            if (!flashPlayerBars)
            {
                if (GAMEMODE != 3)
                {
                    playerDistribut.Draw(classSprite);
                }
                playerScoreBar.Draw(classSprite);

            }

            banners.Draw(classSprite);
            banners.DrawEnemyHealthMonitor(classSprite);
            banners.DrawPlayerHealthMonitor(classSprite);
            timer.Draw(classSprite);

            pointManager.DrawNoEffect(classSprite);

            playerScoreBar.scoreBar.spark.DrawRegular(classSprite);

            classSprite.Draw(shadowOverlay, Vector2.Zero, Color.Green);
        }

        /// <summary>
        /// Draws only the cells, generators and grabbers, which neither of the other draw methods
        /// draws.
        /// </summary>
        public void DrawDebugg(SpriteBatch classSprite) 
        {

            foreach (NodeRectangle rect in NodeRectList) rect.Draw(classSprite);

            foreach (NodeGenerator gen in nodeGenList) gen.Draw(classSprite);

            foreach (GrabberRectangle grabber in grabberList) grabber.Draw(classSprite);
        }

        #region game_function
        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, the test reads as (Escape released) or (Back
        /// pressed while not paused). Escape can therefore pause and resume, while Back only
        /// pauses.
        /// </summary>
        public void PauseGame()
        {
            if (newState.IsKeyUp(Keys.Escape) && oldState.IsKeyDown(Keys.Escape) || GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed && !gamePaused)
                tryPause = true;

            if (tryPause)
            {
                pauseWait++;
                // If Escape is released on frame N, pauseWait reaches 1 on that frame and 11 on
                // frame N+10, where the toggle happens.
                if (pauseWait > 10)
                {
                    if (!gamePaused)
                    {
                        gamePaused = true;
                        // Pausing freezes Controls. Resuming leaves Controls.freezeControls as it
                        // is, and the constructor clears it for the next Scene.
                        Controls.freezeControls = true;

                        pauseWait = 0;
                        tryPause = false;
                    }
                    else
                    {
                        gamePaused = false;

                        pauseWait = 0;
                        tryPause = false;
                    }
                }
            }
        }

        void ControlSounds()
        {
        }

        /// <summary>
        /// Within each mode the ranges do not overlap, so each call makes at most one PlaySong
        /// call. For example, arcade level 10 plays Level3, tutorial level 6 plays Level3, and
        /// survival always plays bossTrack.
        /// </summary>
        void DecideWhichTrackPlay()
        {
          

            if (GAMEMODE == 0)
            {
                if (LEVEL <= 3) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("menuTrack");
                if (LEVEL == 4) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level1");
                if (LEVEL == 5) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level2");
                if (LEVEL == 6) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level3");
                if (LEVEL == 7) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level4");
                if (LEVEL == 8) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("bossTrack");
            }

            if (GAMEMODE == 1)
            {
                if (LEVEL < 2) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("menuTrack");
                if (LEVEL < 5 && LEVEL > 2) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level1");
                if (LEVEL < 9 && LEVEL >= 5) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level2");
                if (LEVEL >= 9 && LEVEL < 12) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level3");
                if (LEVEL >= 12 && LEVEL < 15) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level4");
                if (LEVEL >= 15) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("bossTrack");
            }

            if (GAMEMODE == 3)
            {
                if (LEVEL <= 2) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level1");
                if (LEVEL > 2 && LEVEL <= 4) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level2");
                if (LEVEL == 5) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level3");
                if (LEVEL >= 6 && LEVEL <= 8) PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("Level4");
            }

            if (GAMEMODE == 2)
            {
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySong("bossTrack");

            }

        }
       
        /// <summary>
        /// Each outcome works in two stages. The flag first sets its exit-wait flag, which starts
        /// the freeze and field clearing. Once readyToExit is set, the sounds play once and a timer
        /// starts, and when that timer ends the scores go to _pointsListener,
        /// GameOverScreen.scoreTriger is set and the clock starts at 0.
        /// </summary>
        void GameOver()
        {
            if (gameOverBool)
            {
                waitBeforeExitLoose = true;

                if(readyToExit)
                {
                    if (PuzzleGame1.Instance().mainScreen.GameSounds.gameOverPlayOnce)
                    {
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("serverLost");
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("gameOver");
                        PuzzleGame1.Instance().mainScreen.GameSounds.gameOverPlayOnce = false;

                        // The report waits for this timer, which advances only in UpdateAll.
                        waitUntillGameOverSoundFinished.StartTimer(100);
                    }

                    if (waitUntillGameOverSoundFinished.TimerEnded)
                    {
                        //points
                        PuzzleGame1.Instance().mainScreen._pointsListener.PlayerScore(pointManager.TotalPlayerScore);
                        PuzzleGame1.Instance().mainScreen._pointsListener.EnemyScore(pointManager.totalScoreEnemy);
                        PuzzleGame1.Instance().mainScreen._pointsListener.MadeMoves(pointManager.totalMovesPerGame);
                        // A loss reports no time left.
                        PuzzleGame1.Instance().mainScreen._pointsListener.TimeLeft(0);

                        GameOverScreen.scoreTriger = true;

                        PuzzleGame1.Instance().mainScreen.clock.start(0);
                    }
                }
                           
            }

            if (gameWinBool)
            {
                waitBeforeExitWin = true;

                if(readyToExit)
                {
                    if (PuzzleGame1.Instance().mainScreen.GameSounds.playerGameWonOnce)
                    {
                        PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("systemSecured");
                        PuzzleGame1.Instance().mainScreen.GameSounds.playerGameWonOnce = false;
                        PuzzleGame1.Instance().mainScreen.GameSounds.playFireWallSecured = false;
                        // A win waits 500 on its own timer before reporting.
                        gameWinWait.StartTimer(500);
                    }

                    if (gameWinWait.TimerEnded) //wait just a little bit for the weird animation to happen.
                    {
                        //points
                        PuzzleGame1.Instance().mainScreen._pointsListener.PlayerScore(playerScoreBar.scoreBar.maxScorePlayer); //overites half points
                        PuzzleGame1.Instance().mainScreen._pointsListener.EnemyScore(pointManager.totalScoreEnemy);
                        PuzzleGame1.Instance().mainScreen._pointsListener.MadeMoves(pointManager.totalMovesPerGame);
                        // A win reports timer.seconds truncated to an int.
                        PuzzleGame1.Instance().mainScreen._pointsListener.TimeLeft((int)timer.seconds);

                        GameOverScreen.scoreTriger = true;

                        PuzzleGame1.Instance().mainScreen.clock.start(0);
                    }

                }

            }

        }

        /// <summary>
        /// Runs only in mode 1. Once more than 100 frames have passed while
        /// ControlBuggs.MainRectHasControl is true, it arms nodeHunterGo. On the next check the
        /// armed state rolls 0 to 2 and resets both the counter and the flag.
        /// </summary>
        void ArcadeHunter(GameTime gameTime)
        {
            if(GAMEMODE == 1)
            {
                // Counts UpdateAll calls, so paused frames and frames cut short by node removal
                // are not counted.
                waitForNodeHunter++;

                if (waitForNodeHunter > 100 && ControlBuggs.MainRectHasControl)
                {
                    nodeHunterGo = true;
                    waitForNodeHunter = 0;
                }

                if (nodeHunterGo)
                {
                    nodeHunterRoll = nodeHunterRandom.Next(nodeHunterProb);

                    if (nodeHunterRoll == 1) 
                    {
                        waitForNodeHunter = 0;
                        nodeHunterGo = false;
                        return;
                    }

                    else
                    {
                        waitForNodeHunter = 0;
                        nodeHunterGo = false;
                    }
                }


            }

        }

        /// <summary>
        /// Re-arms the GameSounds one-shot flags and the console's hack message flag. It
        /// dereferences console, so it only works after LoadContent has run.
        /// </summary>
        public void ResetSounds()
        {
           
            PuzzleGame1.Instance().mainScreen.GameSounds.playSmash = true;
            PuzzleGame1.Instance().mainScreen.GameSounds.playTrojanDeploySoundOnce = true;
            PuzzleGame1.Instance().mainScreen.GameSounds.playShieldDeploySoundOnce = true;
            PuzzleGame1.Instance().mainScreen.GameSounds.playShieldDestroyed = false;
            PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayLoadingTrojan = false;
            PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTerminalHacked = false;
            PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTrojanHackSound = false;
            PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayFirewallSecured = false;
            PuzzleGame1.Instance().mainScreen.GameSounds.dontPlayTerminalDestroyed = false;

            console.nodeHackTypeOnce = true; 
        }


        /// <summary>
        /// The static node textures were loaded through this manager, so they are released here.
        /// They are valid again only after another Scene runs LoadContent; the particle textures
        /// are not affected.
        /// </summary>
        public void Dispose()
        {
            content.Unload();
            content.Dispose();

        }

        /// <summary>
        /// On each frame of the win wait, this stops the generators, sets both freeze flags and
        /// clears the field. It also puts the main rectangle back at returnPos with every selection
        /// cleared, so nothing the player held stays active.
        /// </summary>
        void RunGameWinAnimations(GameTime gameTime)
        {
            if(waitBeforeExitWin)
            {
                nodeGensOff = true;
                Controls.freezeControls = true;
                FreezePlayerControls = true;
                _destroyNodes.ClearField();

                mainRectangle.isSelected = false;
                mainRectangle.position = mainRectangle.returnPos;
                foreach (BigSelectionRect rect in bigRectList) rect.isSelected = false;

            }

        }


        /// <summary>
        /// Applies the same freeze and field clearing as the win path, but leaves the main
        /// rectangle and quadrants where they are.
        /// </summary>
        void RunLooseGameAnimations(GameTime gameTime)
        {
            if(waitBeforeExitLoose)
            {
                nodeGensOff = true;
                Controls.freezeControls = true;
                FreezePlayerControls = true;
                _destroyNodes.ClearField();
            }
        }

        #endregion
    }
}
