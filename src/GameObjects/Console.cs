/*
 * Draws the in-game hacking console and feeds its GarbleText line with status messages chosen from
 * a fixed table of seventeen strings. Each Update first pushes the five opening messages one by
 * one, then drains a queue of message indexes that Display filled while the text was busy, updates
 * the text, and runs the win and game-over animations. Those animations slide the console and
 * every GarbleText anchor upward together through moveConsole. Draw reads moveConsole to place the
 * layered textures and picks the normal, win or game-over text from the scene's exit flags.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

#endregion

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Inside this namespace the name Console means this class, not System.Console.
    /// </summary>
    public class Console
    {
        #region instance fields
        public Scene scene;
        public Vector2 position;
        public GarbleText garbleText;
        private string[] messages;
        /// <summary>
        /// Index of the next opening message to show; NewGameText stops once it passes 4.
        /// </summary>
        private int message_output;
        /// <summary>
        /// Queue of message indexes that arrived while GarbleText was busy.
        /// </summary>
        private List<int> backloglist = new List<int>();
        /// <summary>
        /// Display clears this on its first idle call while it is set; the flag does not change
        /// what Display shows.
        /// </summary>
        public bool nodeHackTypeOnce;

        private Texture2D monitorCase;
        private Texture2D layer1;
        private Texture2D layer2;
        private Texture2D layer3;
        /// <summary>
        /// Vertical offset in pixels added to the drawing position; the end animations lower it by
        /// 2 on each update.
        /// </summary>
        public int moveConsole;
        public int moveListConsole;
        public bool drawDots;

        private Vector2 layerPos;
        #endregion

        #region constructor
        public Console(Scene scene, Vector2 position)
        {
            this.scene = scene;
            this.position = position;
            // The text sits 220 px left of and 250 px below the console position.
            this.garbleText = new GarbleText(this.scene, this.position + new Vector2(-220, 250));

            this.monitorCase = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Console/ConsoleFrame");
            this.layer1 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Console/consoleLayer1");
            this.layer2 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Console/consoleLayer2");
            this.layer3 = scene.content.Load<Texture2D>("Assets/Textures/MainScene/Console/consoleLayer3");
            
            this.messages = outputMessages();

        }
        #endregion

        #region update
        public void Update(GameTime gameTime)
        {
            NewGameText();
            backlog();

            this.garbleText.Update(gameTime);
            GameWinAnim();
            GameOverAnim();
        }
        #endregion

        #region Draw
        public virtual void Draw(SpriteBatch classSprite)
        {
            // Integer division of the frame width centres the stack horizontally on the scene
            // offset, and all four layers share this one position.
            layerPos = Scene.SceneOffSet + new Vector2(-(monitorCase.Width / 2), 240 + moveConsole);
            
            classSprite.Draw(layer1, layerPos, Color.White);
            classSprite.Draw(layer2, layerPos, Color.White);
            // The text is drawn between layers 2 and 3, so layer 3 and the frame overlay it. The
            // loose flag wins when both flags are set, and either end state freezes controls.
            if (!scene.waitBeforeExitWin && !scene.waitBeforeExitLoose)
            {
                garbleText.Draw(classSprite);
            }
            else if (scene.waitBeforeExitWin && !scene.waitBeforeExitLoose)
            {
                Controls.freezeControls = true;
                garbleText.DrawGameWin(classSprite);
            }
            else if (scene.waitBeforeExitLoose)
            {
                Controls.freezeControls = true;
                garbleText.DrawGameOver(classSprite);
            }
            classSprite.Draw(layer3, layerPos, Color.White);
            classSprite.Draw(monitorCase, layerPos, Color.White);
            
        }
        public virtual void DrawLayer(SpriteBatch classSprite)
        {
        }
        #endregion

        #region new game text
        public void NewGameText()
        {
            // Shows messages 0 to 4 in order, one each time the text is idle; after that
            // message_output stays at 5 and this method does nothing.
            if (!garbleText.Operate && message_output <= 4)
            {
                garbleText.LoadString(messages[message_output]);
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("typing");
                message_output++;
            }
        }
        public void backlog()
        {
            if (!garbleText.Operate && backloglist.Count > 0)
            {
                garbleText.LoadString(messages[backloglist[0]]);
                // Remove deletes the first match, which is the element at index 0, so the queue
                // stays first in, first out.
                backloglist.Remove(backloglist[0]);
            }
        }
        /// <summary>
        /// Shows message type at once when the text is idle and otherwise queues it for backlog.
        /// Queued messages are later loaded without the typing sound or the decode speed change,
        /// and type must be a valid index into the 17-entry table.
        /// </summary>
        public void Display(int type)
        {
            if (!garbleText.Operate)
            {
                if (nodeHackTypeOnce == true)
                {
                    garbleText.deCodeSpeed = 3;
                    garbleText.LoadString(messages[type]);
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("typing");
                    nodeHackTypeOnce = false;
                }
                else
                {
                    garbleText.deCodeSpeed = 3;
                    garbleText.LoadString(messages[type]);
                    PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("typing");
                }

                
            }
            else
            {
                this.backloglist.Add(type);
            }
        }
        public string[] outputMessages()
        {
            return new string[] {//outputs
                "Activating IP Address...",
                "Clocking IP...",
                "Accessing System...",
                "System Firewall Detected...",
                "Start Hacking System...",
                "Node Successfully Hacked...",
                "Deploying Trojan...",
                "Uploading Trojan...",
                "System Regained Control Shield...",
                "Shield Activating...",
                "Node Destroyed...",
                "System Releasing Shield...",
                "System Trace Deadlocked...",
                "System Traced Infection...",
                "System Destabilized...",
                "Shield Sacrificed...",
                "HElllooooo..."};
        }
        #endregion

        #region GameWin and GameOver animation
        public void GameWinAnim()
        {
            if (scene.waitBeforeExitWin)
            {
                // Starting from 0, fifty updates of 2 px reach -100; after that drawDots is set on
                // each update.
                if (moveConsole > -100)
                {

                    // moveListConsole and every GarbleText anchor shift in step with the frame so
                    // the text stays aligned with it.
                    moveListConsole -= 2;
                    moveConsole -= 2;
                    this.garbleText.position.Y -= 2;
                    this.garbleText.titleStringPos.Y -= 2;
                    this.garbleText.userSymbolPos.Y -= 2;
                    this.garbleText.dotCursorPos.Y -= 2;
                    this.garbleText.dotPos.Y -= 2;
                    this.garbleText.serverSymbolPos.Y -= 2;
                }
                else
                {
                    drawDots = true;
                }
            }
        }
        public void GameOverAnim()
        {
            if (scene.waitBeforeExitLoose)
            {
                // Same slide as the win animation but stopping at -80, forty updates from 0.
                if (moveConsole > -80)
                {

                    moveListConsole -= 2;
                    moveConsole -= 2;
                    this.garbleText.position.Y -= 2;
                    this.garbleText.titleStringPos.Y -= 2;
                    this.garbleText.userSymbolPos.Y -= 2;
                    this.garbleText.dotCursorPos.Y -= 2;
                    this.garbleText.dotPos.Y -= 2;
                    this.garbleText.serverSymbolPos.Y -= 2;
                }
                else
                {
                    drawDots = true;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Console.messages indexes of the hunters' attack messages.
    /// </summary>
    public enum ConsoleDisplayString
    {
        Attack_Trojan_Rm = 13, // "System Traced Infection..."
        Attack_Shield_Rm = 15  // "Shield Sacrificed..."
    }
}
