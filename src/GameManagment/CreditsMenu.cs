/*
 * Shows a credits screen on top of the main menu's rotating rings. It fades in, draws a labelled
 * button at each credits slice angle, and shows two scrolling text panels. LoadContent must run
 * first: it loads the angles, the labels, the textures and six text files split into line lists.
 * Each Update steps the fade timers and turns the rings to the next slice every 20 seconds unless
 * a click has set the static override. It also copies the selected slice's lines into the top
 * panel, scrolls the bottom panel every 300 ms, and handles arrow, slice and return clicks. State
 * is shared with the menu through statics on MenuScreen and Rings and through the game singleton.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameManagment
{
    /// <summary>
    /// Draw renders nothing while DrawBool is false. Fade-in steps set it; a finished fade-out
    /// clears it.
    /// </summary>
    internal class CreditsMenu
    {
        /// <summary>
        /// Ring angles, one per credits slice, used as radians by Math.Cos and Math.Sin. The index
        /// matches MenuScreen.currentMainSlice and the entries of credits.
        /// </summary>
        List<float> creditsSlices = new List<float>();
        /// <summary>
        /// Label drawn under each slice button. Draw indexes it with the same i as creditsSlices,
        /// so it needs at least as many entries.
        /// </summary>
        List<string> credits = new List<string>();
        /// <summary>
        /// Lines the top panel shows. It is a copy of one slice's list that scrolling rotates in
        /// place, and countLine records how far it has been rotated.
        /// </summary>
        List<string> displayTopList = new List<string>();
        /// <summary>
        /// Lines the bottom panel shows. UpdateBottomTxt rotates this list in place, and it is
        /// filled only by LoadContent.
        /// </summary>
        List<string> friendlist = new List<string>();
        /// <summary>
        /// Five per-slice line lists, filled once in LoadContent. loadlist copies one of them into
        /// displayTopList, so scrolling never changes these.
        /// </summary>
        List<string> seandurkanList = new List<string>();
        List<string> ralvinexbyrneList = new List<string>();
        List<string> davyryanList = new List<string>();
        List<string> damienwardList = new List<string>();
        List<string> marccymeraList = new List<string>();
        string menuText = "Main Menu";
        /// <summary>
        /// Mouse state that DetectClick tests. In this class it is refreshed only inside the
        /// return-area check in Update.
        /// </summary>
        public MouseState currMouseState;
        protected bool drawBool = false;
        /// <summary>
        /// True while the cursor is over the return area; Draw then writes menuText just above the
        /// cursor.
        /// </summary>
        public bool displayText = false;
        /// <summary>
        /// Starts at 101 so the first top-arrow click passes the "&gt; 100" throttle at once. The
        /// bottom arrows need more than 120. All four arrows share this timer.
        /// </summary>
        private float scrollingTimer = 101;

        private Vector2 screenCenter;

        private Texture2D menuImage3;

        /// <summary>
        /// Tint for the slice buttons and labels. Fade steps change its channels; once fade-in is
        /// done, Draw overwrites it with White or Gray for each slice.
        /// </summary>
        private Color displayColor;
        /// <summary>
        /// Public requests: callers set fadeIn or fadeOut, and Update acts only while exactly one
        /// of them is true.
        /// </summary>
        public bool fadeIn = false;
        public bool fadeOut = false;
        /// <summary>
        /// fadeOutComplete stays true until the next fade-in step clears it. fadeInComplete gates
        /// scrolling, clicks and panel drawing.
        /// </summary>
        bool fadeOutComplete = false;
        bool fadeInComplete = false;
        /// <summary>
        /// Area that returns to the main menu. It is rebuilt only while screenCenter.X equals the
        /// viewport width.
        /// </summary>
        Rectangle menuClickRectangle = new Rectangle(0, 0, 0, 0);

        /// <summary>
        /// Zero means the next automatic turn is the first one since the screen faded in. That turn
        /// is made to land on the current slice, not the next one.
        /// </summary>
        private int countslice = 0;

        /// <summary>
        /// Milliseconds since the last fade step; a step runs and the timer resets once it passes
        /// 100 (fade-in) or 50 (fade-out).
        /// </summary>
        private float fadetimer = 0;
        /// <summary>
        /// Milliseconds since the bottom panel last scrolled by itself; it scrolls again after 300.
        /// </summary>
        private float scrollTimer = 0;
        /// <summary>
        /// bottomTimmer counts how long the bottom auto-scroll has been paused (20000 ms limit).
        /// overrideTimmer counts how long automatic turning has been blocked (80000 ms limit).
        /// </summary>
        float bottomTimmer = 0;
        float overrideTimmer = 0;
        /// <summary>
        /// Set on every fade-in step, so the first automatic turn after fade-in runs at once
        /// instead of waiting 20 seconds.
        /// </summary>
        bool firstBool = false;
        /// <summary>
        /// Asks the next Update with fade-in finished to copy the current slice's lines into the
        /// top panel and reset countLine.
        /// </summary>
        private bool loadTxt = false;
        /// <summary>
        /// While true, the bottom panel stops scrolling by itself. A bottom-arrow click sets it.
        /// </summary>
        bool overrideBottomScreen = false;
        /// <summary>
        /// Static, so it holds across instances and frames. While true, Update skips the whole
        /// automatic-turn block. Clicks set it; 80 seconds or the return click clear it.
        /// </summary>
        public static bool overrideRotation = false;
        /// <summary>
        /// Cleared when the return click starts the fade-out.
        /// </summary>
        public static bool active = false;

        /// <summary>
        /// Hit areas for slices 0 to 4, rebuilt every Update after fade-in from the matching
        /// creditsSlices angle.
        /// </summary>
        Rectangle brinolorClick = new Rectangle(0, 0, 0, 0);
        Rectangle ralvinexClick = new Rectangle(0, 0, 0, 0);
        Rectangle elnevioClick = new Rectangle(0, 0, 0, 0);
        Rectangle valbetixClick = new Rectangle(0, 0, 0, 0);
        Rectangle bradatroClick = new Rectangle(0, 0, 0, 0);

        Texture2D creditBackground;
        Texture2D creditTopScreen;
        Texture2D creditTopScreenPart1;
        Texture2D creditTopScreenPart2;

        Texture2D creditBottomScreen;
        Texture2D creditBottomScreenPart1;
        Texture2D creditBottomScreenPart2;

        /// <summary>
        /// Centre of the credits background: the viewport centre moved 320 pixels left, recomputed
        /// every Update.
        /// </summary>
        Vector2 creditScreenPosition;

        /// <summary>
        /// Raw lines of each text file after splitting, kept alongside the list copies.
        /// </summary>
        string[] seandurkan;
        string[] ralvinexbyrne;
        string[] davyryan;
        string[] damienward;
        string[] marccymera;
        string[] friend;
        /// <summary>
        /// How many lines the top panel has been rotated down from its first line. It runs from 0
        /// up to Count - 15.
        /// </summary>
        int countLine = 0;

        /// <summary>
        /// The top pair scrolls displayTopList and the bottom pair scrolls friendlist. DrawTxt
        /// places all four every frame.
        /// </summary>
        CreditsButtons topScreenUp;
        CreditsButtons topScreenDown;

        CreditsButtons bottomScreenUp;
        CreditsButtons bottomScreenDown;

        Texture2D upArrow;
        Texture2D downArrow;

        public bool DrawBool
        {
            get { return drawBool; }
            set { drawBool = value; }
        }
        /// <summary>
        /// Must run before Update or Draw, which index creditsSlices, credits and the arrow
        /// buttons. The arrows are created at the origin because DrawTxt moves them into place each
        /// frame.
        /// </summary>
        public void LoadContent()
        {
            // The angles and labels come from the menu's ring setup, so the slice count here
            // follows that data.
            creditsSlices = PuzzleGame1.Instance().mainScreen.screenMenu.setupRings.loadAnglesCredits();
            credits = PuzzleGame1.Instance().mainScreen.screenMenu.setupRings.loadMainMenuCredits();
            menuImage3 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/MenuItemsBig");
            menuClickRectangle = new Rectangle(0, 0, 0, 0);
            displayColor = new Color(0, 0, 0, 0);
            creditBackground = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditBg");
            creditTopScreen = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditTopScreen");
            creditTopScreenPart1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditTopScreenPart1");
            creditTopScreenPart2 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditTopScreenPart2");

            creditBottomScreen = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditBottomScreen");
            creditBottomScreenPart1 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditBottomScreenPart1");
            creditBottomScreenPart2 = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditBottomScreenPart2");

            upArrow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditButtonUp");
            downArrow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Credits/CreditButtonDown");
            topScreenUp = new CreditsButtons(upArrow, new Vector2(0, 0), 0);
            topScreenDown = new CreditsButtons(downArrow, new Vector2(0, 0), 0);
            bottomScreenUp = new CreditsButtons(upArrow, new Vector2(0, 0), 0);
            bottomScreenDown = new CreditsButtons(downArrow, new Vector2(0, 0), 0);
            // Each file is read whole, "\r" is removed so CRLF and LF files give the same lines,
            // and the text is split on '\n'. A trailing newline leaves an empty last entry, which
            // is kept and shown as a blank line.
            StreamReader reader1 = new StreamReader("Content/Assets/Credits/seandurkan.txt");

            seandurkan = reader1.ReadToEnd()
            .Replace("\r", "")
            .Split('\n');
            reader1.Dispose();
            // Copied into a List so loadlist can copy it into the rotating top list.
            seandurkanList = getList(seandurkan);

            StreamReader reader2 = new StreamReader("Content/Assets/Credits/ralvinexbyrne.txt");

            ralvinexbyrne = reader2.ReadToEnd()
            .Replace("\r", "")
            .Split('\n');
            reader2.Dispose();
            ralvinexbyrneList = getList(ralvinexbyrne);

            StreamReader reader3 = new StreamReader("Content/Assets/Credits/davyryan.txt");

            davyryan = reader3.ReadToEnd()
            .Replace("\r", "")
            .Split('\n');
            reader3.Dispose();
            davyryanList = getList(davyryan);

            StreamReader reader4 = new StreamReader("Content/Assets/Credits/damienward.txt");

            damienward = reader4.ReadToEnd()
            .Replace("\r", "")
            .Split('\n');
            reader4.Dispose();
            damienwardList = getList(damienward);

            StreamReader reader5 = new StreamReader("Content/Assets/Credits/marccymera.txt");

            marccymera = reader5.ReadToEnd()
            .Replace("\r", "")
            .Split('\n');
            reader5.Dispose();
            marccymeraList = getList(marccymera);
            StreamReader reader6 = new StreamReader("Content/Assets/Credits/friends.txt");

            friend = reader6.ReadToEnd()
            .Replace("\r", "")
            .Split('\n');
            reader6.Dispose();
            // The bottom panel uses this list directly, so its rotation changes it for the rest of
            // the run.
            friendlist = getList(friend);
        }
        /// <summary>
        /// Call every frame with the ring centre. The order inside matters: fades, then the return
        /// area, then the text load, arrows and slice clicks, which all need fade-in finished.
        /// </summary>
        public void Update(GameTime gameTime, Vector2 screenCenter)
        {
            // Stored because ReturnRectangles and Draw read the field, not the parameter.
            this.screenCenter = screenCenter;
            // Both timers run every frame whatever the state, and each consumer resets its own
            // timer.
            fadetimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            scrollTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (!overrideRotation)
            {
                // mouseControlTimer measures idle time, and it only grows while the rings are
                // still and fade-in has finished.
                if (!PuzzleGame1.Instance().mainScreen.screenMenu.turning && fadeInComplete && !overrideRotation)
                {
                    PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    // Turns after 20000 ms of idle time, or at once when a fade-in step has set
                    // firstBool.
                    if (PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer > 20000 || firstBool)
                    {
                        PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer = 0;

                        PuzzleGame1.Instance().mainScreen.screenMenu.turning = true;

                        // Direction flips at the ends, so the slices bounce 0→4→0. For example,
                        // from 3 it goes to 4, then at 4 rotLeft becomes true and it goes 3, 2, 1,
                        // 0, then forward again.
                        if (MenuScreen.currentMainSlice == 0)
                        {
                            Rings.rotLeft = false;
                        }
                        else if (MenuScreen.currentMainSlice == 4)
                        {
                            Rings.rotLeft = true;
                        }
                        // On the first turn (countslice 0) the index is always incremented. The
                        // block below then takes it back down, before creditsSlices is indexed.
                        if (Rings.rotLeft && countslice != 0)
                        {
                            MenuScreen.currentMainSlice--;
                        }
                        else
                        {
                            MenuScreen.currentMainSlice++;
                        }
                        // First turn after fade-in: +1 then -1 leaves the slice unchanged, so the
                        // rings settle on the current slice. Later turns skip this.
                        if (countslice == 0)
                        {
                            countslice++;
                            MenuScreen.currentMainSlice--;
                        }
                        // The target angle comes from the new index. Clearing each ring's
                        // destination flags makes every ring start a new move toward it.
                        Rings.DestinationRotation = creditsSlices[MenuScreen.currentMainSlice];
                        Rings.mouseControl = true;

                        foreach (Rings ring in PuzzleGame1.Instance().mainScreen.screenMenu.RingsList)
                        {
                            ring.goingtoDestination = false;
                            ring.atDestination = false;
                        }
                        firstBool = false;
                    }
                }
                else
                {
                    // Reached while the rings are turning or fade-in is unfinished. loadTxt is
                    // then raised every frame, so after fade-in the top panel keeps reloading the
                    // current slice and resetting its scroll until the turn ends.
                    loadTxt = true;
                }
            }
            if (fadeIn && !fadeOut)
            {
                // Drawing starts on the first fade-in frame, before any colour step.
                if (!DrawBool)
                {
                    DrawBool = true;
                }

                // One step every 100 ms. Alpha goes up 15 a step, reaching 255 after 17 steps (15
                // × 17 = 255). RGB goes up 8 while blue is below 128, so it stops at 128 after 16
                // steps. The next step finishes the fade.
                if (fadetimer > 100)
                {
                    fadetimer = 0f;
                    if (displayColor.A < 255)
                    {
                        displayColor.A += 15;

                        if (displayColor.B < 128)
                        {
                            displayColor.R += 8;
                            displayColor.G += 8;
                            displayColor.B += 8;
                        }
                        fadeOutComplete = false;
                        firstBool = true;
                    }
                    else
                    {
                        // The arrows are shown only once alpha has reached 255.
                        topScreenUp.DrawBool = true;
                        topScreenDown.DrawBool = true;
                        bottomScreenUp.DrawBool = true;
                        bottomScreenDown.DrawBool = true;
                        fadeInComplete = true;
                    }
                }
            }
            if (fadeOut && !fadeIn)
            {
                // Steps every 50 ms, twice as fast as fade-in. Alpha 255 drops 15 per step and
                // reaches 0 after 17 steps.
                if (fadetimer > 50)
                {
                    fadetimer = 0f;
                    if (displayColor.A > 0)
                    {
                        displayColor.A -= 15;

                        if (displayColor.B > 0)
                        {
                            displayColor.R -= 8;
                            displayColor.G -= 8;
                            displayColor.B -= 8;
                        }
                        fadeInComplete = false;
                        // The arrows are hidden on the first fade-out step.
                        topScreenUp.DrawBool = false;
                        topScreenDown.DrawBool = false;
                        bottomScreenUp.DrawBool = false;
                        bottomScreenDown.DrawBool = false;
                    }
                    else
                    {
                        fadeOutComplete = true;
                    }
                }
            }
            if (fadeOutComplete)
            {
                // Releases the menu's turning flag only once, on the frame that stops drawing.
                if (DrawBool)
                {
                    PuzzleGame1.Instance().mainScreen.screenMenu.turning = false;
                }
                DrawBool = false;
                fadeOut = false;
                // Reset so the first turn after the next fade-in again lands on the current slice.
                countslice = 0;
            }
            if (fadeInComplete)
            {
                fadeIn = false;
            }

            if (fadeInComplete)
            {
                // The return area is checked only when the ring centre sits exactly at the
                // viewport's right edge.
                if (screenCenter.X == PuzzleGame1.Instance().GraphicsDevice.Viewport.Width)
                {
                    float width = MenuScreen.ringTextureList[0].Width;
                    float height = MenuScreen.ringTextureList[0].Height;

                    currMouseState = Mouse.GetState();
                    // Covers the left half of the scaled ring width, starting at the ring's top,
                    // with the unscaled texture height. For example, width 400 and scale 0.5 give
                    // x = centre.X − 100 and a width of 100.
                    menuClickRectangle = new Rectangle((int)this.screenCenter.X - (int)(width / 2 * Rings.scale), (int)this.screenCenter.Y - (int)(height / 2 * Rings.scale), (int)(width / 2 * Rings.scale), (int)height);

                    if (menuClickRectangle.Contains(new Point(currMouseState.X, currMouseState.Y)))
                    {
                        displayText = true;

                        // Edge-triggered: a click counts only on the frame the left button changes
                        // from released to pressed.
                        if (PuzzleGame1.Instance().currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
                        {
                            // Return sequence: move the menu back to position 0, start the
                            // fade-out, play the sound and clear the static flags so the next
                            // visit begins with automatic turning.
                            PuzzleGame1.Instance().mainScreen.screenMenu.menuMovement.Move(0, this.screenCenter);

                            fadeIn = false;
                            fadeOut = true;

                            displayText = false;

                            MainMenuOptions.playUponEnterRings = false;

                            PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("returnToMenu");
                            MainMenuOptions.returnSound.StartTimer(1000);
                            active = false;
                            overrideRotation = false;
                        }

                    }
                    else
                    {
                        displayText = false;
                    }
                }
            }

            // The 320 pixel shift puts the panels left of the viewport centre.
            creditScreenPosition = new Vector2(PuzzleGame1.Instance().GraphicsDevice.Viewport.Width / 2 - 320, PuzzleGame1.Instance().GraphicsDevice.Viewport.Height / 2);

            if (fadeInComplete)
            {
                // Rebuilt every frame because screenCenter may move.
                UpdateClickRectangles();
                if (loadTxt)
                {
                    // Maps slices 0 to 4 to their line lists and starts the panel at its first
                    // line. Any other slice leaves the panel as it was, but loadTxt is still
                    // cleared.
                    if (MenuScreen.currentMainSlice == 0)
                    {
                        loadlist(seandurkanList);
                        countLine = 0;
                    }
                    else if (MenuScreen.currentMainSlice == 1)
                    {
                        loadlist(ralvinexbyrneList);
                        countLine = 0;
                    }
                    else if (MenuScreen.currentMainSlice == 2)
                    {
                        loadlist(davyryanList);
                        countLine = 0;
                    }
                    else if (MenuScreen.currentMainSlice == 3)
                    {
                        loadlist(damienwardList);
                        countLine = 0;
                    }
                    else if (MenuScreen.currentMainSlice == 4)
                    {
                        loadlist(marccymeraList);
                        countLine = 0;
                    }
                    loadTxt = false;
                }

                // Rotates the bottom panel one line every 300 ms unless a bottom arrow has paused
                // it.
                if (scrollTimer > 300 && !overrideBottomScreen)
                {
                    scrollTimer = 0f;
                    UpdateBottomTxt(false);
                }
                topScreenUp.Update(gameTime);

                // The up arrow is disabled and grey at the first line.
                if (countLine == 0)
                {
                    topScreenUp.DrawBool = false;
                    topScreenUp.displayGray = true;
                }
                else
                {
                    topScreenUp.DrawBool = true;
                    topScreenUp.displayGray = false;
                }
                // Disabled when the text fits or the end is reached. For example, with 20 lines,
                // Count − 16 = 4, so countLine 5 disables it. That matches UpdateTopTxt, which
                // stops at Count − 15 = 5.
                if (displayTopList.Count() < 16 || countLine > displayTopList.Count() - 16)
                {
                    topScreenDown.DrawBool = false;
                    topScreenDown.displayGray = true;
                }
                else
                {
                    topScreenDown.DrawBool = true;
                    topScreenDown.displayGray = false;
                }
                // IsClicked is cleared so a click is handled once. The shared scrollingTimer grows
                // only by the time of frames with a click, so one scroll happens once those add up
                // past 100 ms. The click also blocks automatic turning for 80 seconds, so the
                // user's choice stays on screen.
                if (topScreenUp.IsClicked)
                {
                    topScreenUp.IsClicked = false;
                    scrollingTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (scrollingTimer > 100)
                    {
                        scrollingTimer = 0f;
                        UpdateTopTxt(true);
                    }
                    overrideTimmer = 0;
                    overrideRotation = true;
                }
                topScreenDown.Update(gameTime);

                if (topScreenDown.IsClicked)
                {
                    topScreenDown.IsClicked = false;
                    scrollingTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (scrollingTimer > 100)
                    {
                        scrollingTimer = 0f;
                        UpdateTopTxt(false);
                    }
                    overrideTimmer = 0;
                    overrideRotation = true;
                }

                bottomScreenUp.Update(gameTime);

                // Same throttle, but with a 120 ms threshold. It also pauses the bottom
                // auto-scroll for 20 seconds instead of blocking turning.
                if (bottomScreenUp.IsClicked)
                {
                    bottomScreenUp.IsClicked = false;
                    scrollingTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (scrollingTimer > 120)
                    {
                        scrollingTimer = 0f;
                        UpdateBottomTxt(true);
                    }
                    bottomTimmer = 0;
                    overrideBottomScreen = true;
                }
                bottomScreenDown.Update(gameTime);

                if (bottomScreenDown.IsClicked)
                {
                    bottomScreenDown.IsClicked = false;
                    scrollingTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (scrollingTimer > 120)
                    {
                        scrollingTimer = 0f;
                        UpdateBottomTxt(false);
                    }
                    bottomTimmer = 0;
                    overrideBottomScreen = true;
                }

                // Slice clicks: the rings turn left when the target index is below the current
                // one. currentMainSlice is set before RotateRings because that method reads it for
                // the target angle. Even a click on the current slice blocks automatic turning.
                if (DetectClick(brinolorClick))
                {
                    if (MenuScreen.currentMainSlice != 0)
                    {
                        bool rotateLeft;
                        if (MenuScreen.currentMainSlice > 0)
                        {
                            rotateLeft = true;
                        }
                        else
                        {
                            rotateLeft = false;
                        }
                        MenuScreen.currentMainSlice = 0;
                        RotateRings(rotateLeft);
                        loadTxt = true;

                    }
                    overrideTimmer = 0;
                    overrideRotation = true;
                }
                if (DetectClick(ralvinexClick))
                {
                    if (MenuScreen.currentMainSlice != 1)
                    {
                        bool rotateLeft;
                        if (MenuScreen.currentMainSlice == 0)
                        {
                            rotateLeft = false;
                        }
                        else
                        {
                            rotateLeft = true;
                        }
                        MenuScreen.currentMainSlice = 1;
                        RotateRings(rotateLeft);
                        loadTxt = true;

                    }
                    overrideTimmer = 0;
                    overrideRotation = true;
                }
                if (DetectClick(elnevioClick))
                {
                    if (MenuScreen.currentMainSlice != 2)
                    {
                        bool rotateLeft;
                        if (MenuScreen.currentMainSlice < 2)
                        {
                            rotateLeft = false;
                        }
                        else
                        {
                            rotateLeft = true;
                        }
                        MenuScreen.currentMainSlice = 2;
                        RotateRings(rotateLeft);
                        loadTxt = true;
                    }
                    overrideTimmer = 0;
                    overrideRotation = true;
                }
                if (DetectClick(valbetixClick))
                {
                    if (MenuScreen.currentMainSlice != 3)
                    {
                        bool rotateLeft;
                        if (MenuScreen.currentMainSlice < 3)
                        {
                            rotateLeft = false;
                        }
                        else
                        {
                            rotateLeft = true;
                        }
                        MenuScreen.currentMainSlice = 3;
                        RotateRings(rotateLeft);
                        loadTxt = true;
                    }
                    overrideTimmer = 0;
                    overrideRotation = true;
                }
                if (DetectClick(bradatroClick))
                {
                    if (MenuScreen.currentMainSlice != 4)
                    {
                        bool rotateLeft;
                        if (MenuScreen.currentMainSlice < 4)
                        {
                            rotateLeft = false;
                        }
                        else
                        {
                            rotateLeft = true;
                        }
                        MenuScreen.currentMainSlice = 4;
                        RotateRings(rotateLeft);
                        loadTxt = true;

                    }
                    overrideTimmer = 0;
                    overrideRotation = true;
                }
                // After 20000 ms with no further bottom-arrow click, the bottom panel starts
                // scrolling by itself again.
                if (overrideBottomScreen)
                {
                    bottomTimmer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (bottomTimmer > 20000)
                    {
                        bottomTimmer = 0;
                        overrideBottomScreen = false;
                    }
                }
                // After 80000 ms (80 seconds) with no further click, automatic turning starts
                // again.
                if (overrideRotation)
                {
                    overrideTimmer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (overrideTimmer > 80000)
                    {
                        overrideTimmer = 0;
                        overrideRotation = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds rectangles only for indices that creditsSlices has. With fewer than five angles,
        /// the extra rectangles stay 0×0, and Contains never matches those.
        /// </summary>
        private void UpdateClickRectangles()
        {
            if (creditsSlices.Count() >= 1)
            {
                brinolorClick = ReturnRectangles(0);
            }
            if (creditsSlices.Count() >= 2)
            {
                ralvinexClick = ReturnRectangles(1);
            }
            if (creditsSlices.Count() >= 3)
            {
                elnevioClick = ReturnRectangles(2);
            }
            if (creditsSlices.Count() >= 4)
            {
                valbetixClick = ReturnRectangles(3);
            }
            if (creditsSlices.Count() >= 5)
            {
                bradatroClick = ReturnRectangles(4);
            }
        }

        /// <summary>
        /// Mixes this class's currMouseState with the game's previous state, so it sees only what
        /// the last return-area read captured.
        /// </summary>
        private bool DetectClick(Rectangle clickR)
        {
            if (currMouseState.LeftButton == ButtonState.Pressed && PuzzleGame1.Instance().prevMouseState.LeftButton == ButtonState.Released)
            {
                Point mousePoint = new Point(currMouseState.X, currMouseState.Y);

                if (clickR.Contains(mousePoint))
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Uses the same position formula as Draw: the point at radius (half ring width + 10) ×
        /// scale, placed at −cos and −sin from the centre. With angle 0, ring width 600 and scale
        /// 1, it sits 310 pixels left of the centre.
        /// </summary>
        private Rectangle ReturnRectangles(int sliceNumber)
        {
            float ringWidth = MenuScreen.ringTextureList[1].Width / 2;
            Vector2 buttonPos = new Vector2();

            buttonPos.X = -(float)Math.Cos(creditsSlices[sliceNumber]) * ((ringWidth + 10) * Rings.scale) + screenCenter.X;
            buttonPos.Y = -(float)Math.Sin(creditsSlices[sliceNumber]) * ((ringWidth + 10) * Rings.scale) + screenCenter.Y;

            int width1 = menuImage3.Width;

            int height1 = menuImage3.Height / 2;
            int height2 = height1 + 10;

            // The sprite's origin is at its right-middle, so the box spans the image's width to
            // the left of that point. It runs from half a height above, down past the label, for a
            // total height of Height + Height/2 + 10.
            return new Rectangle((int)buttonPos.X - width1, (int)buttonPos.Y - height1, width1, menuImage3.Height + height2);
        }
        /// <summary>
        /// Slice buttons are drawn only while DrawBool is set. The debug outlines are drawn
        /// whenever debug mode is on and fade-in has finished.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            if (DrawBool)
            {
                for (int i = 0; i < creditsSlices.Count(); i++)
                {
                    float AngleOfSelection = creditsSlices[i];
                    float ringWidth = MenuScreen.ringTextureList[1].Width / 2;
                    Vector2 buttonPos = new Vector2();

                    buttonPos.X = -(float)Math.Cos(AngleOfSelection) * ((ringWidth + 10) * Rings.scale) + screenCenter.X;
                    buttonPos.Y = -(float)Math.Sin(AngleOfSelection) * ((ringWidth + 10) * Rings.scale) + screenCenter.Y;

                    // After fade-in the current slice is White and the others Gray. Before that,
                    // all use the fading colour.
                    if (MenuScreen.currentMainSlice == i && fadeInComplete)
                    {
                        displayColor = Color.White;
                    }
                    else if (fadeInComplete)
                    {
                        displayColor = Color.Gray;
                    }

                    classSprite.Draw(menuImage3,
                        buttonPos,
                        null,
                        displayColor,
                        0,
                        new Vector2(menuImage3.Width, menuImage3.Height / 2),
                        1.0f,
                        SpriteEffects.None,
                        0f);

                    // Half the measured size is used as the origin, so the label is centred on
                    // stringPosition.
                    Vector2 fontSize = PuzzleGame1.fontA16.MeasureString(credits[i]) / 2;

                    // The label's X is the horizontal middle of the sprite, because the sprite
                    // extends one width left of buttonPos.
                    Vector2 stringPosition = new Vector2(buttonPos.X - menuImage3.Width / 2, buttonPos.Y + menuImage3.Height);

                    classSprite.DrawString(PuzzleGame1.fontA16,
                    credits[i],
                        stringPosition,
                        displayColor,
                        0f,
                        fontSize,
                        1.0f,
                        SpriteEffects.None,
                        0.5f);
                }
                DrawTxt(classSprite);

                topScreenUp.Draw(classSprite);
                topScreenDown.Draw(classSprite);
                bottomScreenUp.Draw(classSprite);
                bottomScreenDown.Draw(classSprite);

                if (displayText)
                {
                    classSprite.DrawString(PuzzleGame1.fontB14,
                        menuText,
                        new Vector2(currMouseState.X, currMouseState.Y - 20),
                        Color.White);
                }
            }
            // Debug view: outlines of the slice hit areas and the top panel's countLine.
            if (PuzzleGame1.debugBool && fadeInComplete)
            {
                DrawRectangle(brinolorClick, classSprite);
                DrawRectangle(ralvinexClick, classSprite);
                DrawRectangle(elnevioClick, classSprite);
                DrawRectangle(valbetixClick, classSprite);
                DrawRectangle(bradatroClick, classSprite);
                classSprite.DrawString(PuzzleGame1.fontA14,
                    countLine + "",
                    new Vector2(50, 50),
                    Color.White);
            }
        }
        Texture2D fillRectangle;
        /// <summary>
        /// Draws a 2 pixel outline from four strips of a 1×1 texture tinted blue. The right and
        /// bottom strips start at Right and Bottom, so they lie just outside r.
        /// </summary>
        public void DrawRectangle(Rectangle r, SpriteBatch classSprite)
        {
            PuzzleGame1 game = PuzzleGame1.Instance();
            // The 1x1 white texture is made on the first call and kept for the later ones.
            if (fillRectangle == null)
            {
                fillRectangle = new Texture2D(game.GraphicsDevice, 1, 1);
                fillRectangle.SetData(new[] { Color.White });
            }
            int borderWidth = 2;
            classSprite.Draw(fillRectangle, new Rectangle(r.Left, r.Top, borderWidth, r.Height), Color.Blue);
            classSprite.Draw(fillRectangle, new Rectangle(r.Right, r.Top, borderWidth, r.Height + 2), Color.Blue);
            classSprite.Draw(fillRectangle, new Rectangle(r.Left, r.Top, r.Width, borderWidth), Color.Blue);
            classSprite.Draw(fillRectangle, new Rectangle(r.Left, r.Bottom, r.Width, borderWidth), Color.Blue);
        }
        /// <summary>
        /// Scrolls by rotating displayTopList instead of moving an index, so DisplayTexts always
        /// draws its first 15 entries. For example, [a,b,c] scrolled down becomes [b,c,a] and
        /// countLine becomes 1; up moves the last line back to the front. Both directions stop at
        /// the bounds countLine allows.
        /// </summary>
        public void UpdateTopTxt(bool up)
        {
            if (up)
            {
                if (displayTopList.Count() > 0 && countLine > 0)
                {
                    int pos = displayTopList.Count() - 1;
                    string line = displayTopList[pos];
                    displayTopList.RemoveAt(pos);
                    displayTopList.Insert(0, line);
                    countLine--;
                }
            }
            else
            {
                if (displayTopList.Count() > 0 && countLine < (displayTopList.Count() - 15))
                {
                    string line = displayTopList[0];
                    displayTopList.RemoveAt(0);
                    displayTopList.Add(line);
                    countLine++;
                }
            }
        }
        /// <summary>
        /// The same rotation with no bounds, so the bottom panel wraps around forever. An empty
        /// list is left unchanged.
        /// </summary>
        public void UpdateBottomTxt(bool up)
        {
            if (up)
            {
                if (friendlist.Count() > 0)
                {
                    int pos = friendlist.Count() - 1;
                    string line = friendlist[pos];
                    friendlist.RemoveAt(pos);
                    friendlist.Insert(0, line);
                }
            }
            else
            {
                if (friendlist.Count() > 0)
                {
                    string line = friendlist[0];
                    friendlist.RemoveAt(0);
                    friendlist.Add(line);
                }
            }
        }
        /// <summary>
        /// Draws only after fade-in. It first moves the four arrows relative to the background,
        /// using the up arrow's image size for all of them.
        /// </summary>
        public void DrawTxt(SpriteBatch classSprite)
        {
            if (fadeInComplete)
            {
                classSprite.Draw(creditBackground,
                        creditScreenPosition,
                        null,
                        Color.White,
                        0f,
                        new Vector2(creditBackground.Width / 2, creditBackground.Height / 2),
                        1f,
                        SpriteEffects.None,
                        1.0f);

                // Arrows go in the background's left margin: the top pair above the centre line
                // and the bottom pair below it.
                topScreenUp.UpdatePosition(new Vector2(creditScreenPosition.X - creditBackground.Width / 2 + topScreenUp.Image.Width, creditScreenPosition.Y - creditBackground.Height / 2 + topScreenUp.Image.Height * 2 - 5));
                topScreenDown.UpdatePosition(new Vector2(creditScreenPosition.X - creditBackground.Width / 2 + topScreenUp.Image.Width, creditScreenPosition.Y - (topScreenUp.Image.Height * 2) + 15));
                //top
                classSprite.Draw(creditTopScreen,
                        new Vector2(creditScreenPosition.X - (creditTopScreen.Width / 2 - 18), creditScreenPosition.Y - creditTopScreen.Height - 27),
                        null,
                        Color.White);

                classSprite.Draw(creditTopScreenPart1,
                        new Vector2(creditScreenPosition.X - (creditTopScreen.Width / 2 - 18), creditScreenPosition.Y - creditTopScreen.Height - 27),
                        null,
                        Color.White);

                classSprite.Draw(creditTopScreenPart2,
                        new Vector2(creditScreenPosition.X - (creditTopScreen.Width / 2 - 18), creditScreenPosition.Y - creditTopScreen.Height - 27),
                        null,
                        Color.White);
                // Text starts 4 pixels right of and 2 pixels below the top screen's frame.
                DisplayTexts(classSprite, new Vector2(creditScreenPosition.X - (creditTopScreen.Width / 2 - 22), creditScreenPosition.Y - creditTopScreen.Height - 25), displayTopList, Color.LightBlue);

                bottomScreenUp.UpdatePosition(new Vector2(creditScreenPosition.X - creditBackground.Width / 2 + topScreenUp.Image.Width, creditScreenPosition.Y + (topScreenUp.Image.Height * 2) - 15));
                bottomScreenDown.UpdatePosition(new Vector2(creditScreenPosition.X - creditBackground.Width / 2 + topScreenUp.Image.Width, creditScreenPosition.Y + creditBackground.Height / 2 - (topScreenUp.Image.Height * 2) + 5));

                //Bottom
                classSprite.Draw(creditBottomScreen,
                        new Vector2(creditScreenPosition.X - (creditBottomScreen.Width / 2 - 18), creditScreenPosition.Y + 35),
                        null,
                        Color.White);

                classSprite.Draw(creditBottomScreenPart1,
                        new Vector2(creditScreenPosition.X - (creditBottomScreen.Width / 2 - 18), creditScreenPosition.Y + 35),
                        null,
                        Color.White);

                // Drawn between the bottom screen's parts, so the second part is drawn after the
                // text, on top of it.
                DisplayTexts(classSprite, new Vector2(creditScreenPosition.X - (creditBottomScreen.Width / 2 - 22), creditScreenPosition.Y + 33), friendlist, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);

                classSprite.Draw(creditBottomScreenPart2,
                        new Vector2(creditScreenPosition.X - (creditBottomScreen.Width / 2 - 18), creditScreenPosition.Y + 35),
                        null,
                        Color.White);
            }
        }
        private void DisplayTexts(SpriteBatch classSprite, Vector2 StartingPosition, List<String> text, Color textColour)
        {
            Vector2 position = new Vector2(0, 0);

            for (int i = 0; i < text.Count(); i++)
            {
                if (i == 0)
                {
                    position = StartingPosition;
                }
                else
                {
                    position.Y = position.Y + 14;
                }
                if (i >= 15)
                {
                    break;
                }
                if (text[i] != null)
                {
                    classSprite.DrawString(PuzzleGame1.fontA12,
                    text[i],
                    position,
                    textColour);
                }
            }
        }
        /// <summary>
        /// Plain copy of the split lines into a new list.
        /// </summary>
        private List<String> getList(string[] text)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < text.Count(); i++)
            {
                list.Add(text[i]);
            }
            return list;
        }
        /// <summary>
        /// Replaces the top panel with a copy of the given list, so scrolling never changes the
        /// source. Callers reset countLine to match.
        /// </summary>
        private void loadlist(List<string> text)
        {
            displayTopList.Clear();
            for (int i = 0; i < text.Count(); i++)
            {
                displayTopList.Add(text[i]);
            }
        }

        /// <summary>
        /// Turns the rings to the angle of MenuScreen.currentMainSlice, so callers must set that
        /// index first. Resetting mouseControlTimer means the next automatic turn waits a full 20
        /// seconds.
        /// </summary>
        public  void RotateRings(bool rotateLeft)
        {
            PuzzleGame1.Instance().mainScreen.screenMenu.mouseControlTimer = 0;
            int currentSlice = MenuScreen.currentMainSlice;

            Rings.DestinationRotation = creditsSlices[currentSlice];
            Rings.rotLeft = rotateLeft;
            Rings.mouseControl = true;

            PuzzleGame1.Instance().mainScreen.screenMenu.turning = true;

            foreach (Rings ring in PuzzleGame1.Instance().mainScreen.screenMenu.RingsList)
            {
                ring.goingtoDestination = false;
                ring.atDestination = false;
            }
        }
    }
}
