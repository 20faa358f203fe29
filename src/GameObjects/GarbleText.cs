using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Terminal panel: decodes one message a character at a time, keeps a short console log, shows
    /// attempts left and runs the win and loss animations.
    /// </summary>
    public class GarbleText
    {

        //Strings
        public Scene scene;
        public Vector2 position;
        public Vector2 coursorPos;
        public Random random = new Random();
        public List<string> letterList = new List<string>();
        private int randomizeText = 0;
        public List<string[]> messageList = new List<string[]>();
        public List<string[]> savedList = new List<string[]>();
        public int decodeIndex = 0;
        public int nextDecodeIndex = 1;
        public int decodeCounter = 0;
        public int fontWidth = 10;
        public int deCodeSpeed = 3;
        public bool Operate = false;
        public string[] savedString;
        public string[] randomLetter;
        public string resultString;
        public List<StringPos> resultList = new List<StringPos>();
        public int limitofmessages = 4;
        public int ListHeight = 15;
        public int ListYPos = 0;

        //Title Rectangle
        String title2 = "Proprietary Protocol Service'";
        String title1 = "selreLin Source Control TCP/IP Version 3.32.225";
        public Vector2 titleStringPos = Scene.SceneOffSet + new Vector2(-235, 260);
        
        //PHP Symbols
        bool showUserGlow = false;
        Texture2D userSymbol, userSymbolGlow;
        public Vector2 userSymbolPos;
        Vector2 userSymbolOrigin;
        Rectangle userSymbolRect;
       
        bool showServerGlow = false;
        Texture2D serverSymbolGlow, serverSymbol;
        public Vector2 serverSymbolPos;
        Vector2 serverSymbolOrigin;
        Rectangle serverSymbolRect;
        bool displayTxt = false;
        public int flashTxtInt = 0;

        //moves left
        string movesLeftText = "Attempt(s) Left:";

        //Dots
        public List<BoolTexture> dotList = new List<BoolTexture>();
        public int nextDotInt = 0;
        Texture2D dotCursorTxt, dotTexture;
        public Vector2 dotPos;
        public Vector2 dotCursorPos;
        public bool showCursor = false;
        int blinkCursor = 0;
        bool stopProducingDots = false;
        Color cursorCol = Color.White;

        //flash moves left
        bool flashMovesLeft = false;
        int flashMovesLeftCounter = 0;

        



        public GarbleText(Scene scene, Vector2 position)
        {
            this.position = position;
            this.scene = scene;
            // The decode and console text start 10 pixels right of the panel position.
            coursorPos = new Vector2(this.position.X + 10, this.position.Y);

            LoadContent();
        }

        public void LoadContent()
        {

            letterList.Add("a");
            letterList.Add("A");
            letterList.Add("b");
            letterList.Add("B");
            letterList.Add("c");
            letterList.Add("C");
            letterList.Add("d");
            letterList.Add("D");
            letterList.Add("e");
            letterList.Add("E");
            letterList.Add("f");
            letterList.Add("F");
            letterList.Add("g");
            letterList.Add("G");
            letterList.Add("h");
            letterList.Add("H");
            letterList.Add("i");
            letterList.Add("I");
            letterList.Add("j");
            letterList.Add("J");
            letterList.Add("k");
            letterList.Add("K");
            letterList.Add("l");
            letterList.Add("L");
            letterList.Add("m");
            letterList.Add("M");
            letterList.Add("n");
            letterList.Add("N");
            letterList.Add("o");
            letterList.Add("O");
            letterList.Add("p");
            letterList.Add("P");
            letterList.Add("q");
            letterList.Add("Q");
            letterList.Add("r");
            letterList.Add("R");
            letterList.Add("s");
            letterList.Add("S");
            letterList.Add("t");
            letterList.Add("T");
            letterList.Add("u");
            letterList.Add("U");
            letterList.Add("v");
            letterList.Add("V");
            letterList.Add("w");
            letterList.Add("W");
            letterList.Add("x");
            letterList.Add("X");
            letterList.Add("y");
            letterList.Add("Y");
            letterList.Add("Z"); // the pool has no lowercase z
            letterList.Add("Z");
            letterList.Add("<");
            letterList.Add(">");
            letterList.Add("?");
            letterList.Add("@");
            letterList.Add("~");
            letterList.Add("#");
            letterList.Add("}");
            letterList.Add("{");
            letterList.Add("]");
            letterList.Add("[");
            letterList.Add("*");
            letterList.Add("&");
            letterList.Add("%");
            letterList.Add("$");

            userSymbol = scene.content.Load<Texture2D>("Assets/PHPSymbols/TerminalSymbol1");
            userSymbolGlow = scene.content.Load<Texture2D>("Assets/PHPSymbols/TerminalSymbol1Glow");
            userSymbolPos = new Vector2(300, 740);

            userSymbolRect = new Rectangle(0, 0, userSymbol.Width, userSymbol.Height);
            userSymbolOrigin = new Vector2(userSymbol.Width / 2, userSymbol.Height / 2);

            serverSymbol = scene.content.Load<Texture2D>("Assets/PHPSymbols/ServerSymbol1");
            serverSymbolGlow = scene.content.Load<Texture2D>("Assets/PHPSymbols/ServerSymbol1Glow");
            serverSymbolPos = new Vector2(720, 740);

            serverSymbolRect = new Rectangle(0, 0, serverSymbol.Width, serverSymbol.Height);
            serverSymbolOrigin = new Vector2(serverSymbol.Width / 2, serverSymbol.Height / 2);

            //dots
            dotCursorTxt = scene.content.Load<Texture2D>("Assets/PHPSymbols/dotCursor");
            dotTexture = scene.content.Load<Texture2D>("Assets/PHPSymbols/dot");
            dotCursorPos = new Vector2(345, 730);
            dotPos = new Vector2(345, 730);

        }

        /// <summary>
        /// Called once per frame; every counter here counts frames, not time.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            //pick a random letter for the decode effect
            randomizeText = random.Next(0, letterList.Count);
            randomLetter = new string[1];
            randomLetter[0] = letterList[randomizeText];

            //decode prgram
            if (Operate == true)
            {
                decodeCounter += 1;
                if (decodeCounter >= deCodeSpeed)
                {
                    // Only the first message in messageList is decoded; LoadString clears the list
                    // so there is only ever one.
                    savedString[decodeIndex] = messageList[0][decodeIndex];
                    decodeIndex += 1;
                    nextDecodeIndex += 1;

                    // Finishes once the last slot of savedString holds the last character. Because
                    // characters are filled in order, this is true only when the whole message is
                    // done.
                    if (savedString[messageList[0].Length - 1] ==
                        messageList[0][messageList[0].Length - 1])
                    {
                        // Console line numbers only ever rise; the Place loop below re-ranks lines
                        // by list order.
                        ListYPos += 1;
                        resultList.Add(new StringPos(coursorPos, String.Join("", savedString), ListYPos));
                        Operate = false;
                    }
                    // With deCodeSpeed 3, one character is revealed every third frame, so a
                    // 12-character word takes 36 frames.
                    decodeCounter = 0;
                }
            }

            //sort the console list
            for (int i = 0; i < resultList.Count; i++)
            {
                // The newest line gets Place 1 and older lines get higher numbers, so newer
                // entries are drawn higher.
                resultList[i].Place = resultList.Count - i;

            }

            //control console
            if (resultList.Count() > limitofmessages)
            {
                // Only one line is removed per frame, which is enough because the decoder adds at
                // most one line per frame.
                resultList.Remove(resultList[0]);
            }


            //flash win message
            if (scene.waitBeforeExitWin == true || scene.waitBeforeExitLoose == true)
            {
                flashTxtInt++;
                // On a 51-frame cycle the text shows for frames 1 to 19 and hides from 21 on. At
                // exactly 20 neither branch runs, so the previous value is kept.
                if (flashTxtInt < 20)
                {
                    displayTxt = true;
                    
                }
                if (flashTxtInt > 20)
                {
                    displayTxt = false;
                }
                if (flashTxtInt > 50)
                {
                    flashTxtInt = 0;
                }
            }
            else
            {
                displayTxt = false;
            }

            //display dots--hacking
            if (scene.waitBeforeExitWin && dotList.Count <= 21 && scene.console.drawDots == true)
            {
                nextDotInt++;
                if (nextDotInt > 15)
                {
                    dotList.Add(new BoolTexture(dotTexture, true) { pos = dotPos });
                    dotPos.X += 15;
                    dotCursorPos.X += 15;
                    nextDotInt = 0;
                }
            }
            else if (dotList.Count >= 21)
            {
                showServerGlow = true;
                // Static flag, so it affects every Scene and not only this one.
                Scene.readyToExit = true;

            }

            //display dots--hacked
            if (scene.waitBeforeExitLoose && dotList.Count <= 10 && scene.console.drawDots == true)
            {
                showServerGlow = true;
                showUserGlow = true;
                cursorCol = Color.Red;
                if (!stopProducingDots)
                {
                    nextDotInt++;
                    if (nextDotInt > 20)
                    {
                        dotList.Add(new BoolTexture(dotTexture, true) { pos = dotPos });
                        dotPos.X += 15;
                        dotCursorPos.X += 15;
                        nextDotInt = 0;
                    }

                }
            }
            else if (dotList.Count >= 10)
            {
                // Once set, this is never cleared in this class, so loss dots stop for the rest of
                // this object's life.
                stopProducingDots = true;
                blinkCursor++;
                foreach (BoolTexture bTxt in dotList)
                {
                    bTxt.colour = Color.Red;
                }
                // The cursor blinks on a 21-frame cycle; at exactly 10 the previous state is kept.
                if (blinkCursor < 10)
                {
                    showCursor = true;
                }
                if (blinkCursor > 10)
                {
                    showCursor = false;
                }
                if (blinkCursor > 20)
                {
                    blinkCursor = 0;
                }
            }


            
            // Flashing starts only at zero or negative attempts, on a 41-frame cycle.
            if (scene.pointManager.movesLeft <= 0)
            {
                flashMovesLeftCounter++;
                if (flashMovesLeftCounter < 20)
                {
                    flashMovesLeft = true;

                }
                if (flashMovesLeftCounter > 20)
                {
                    flashMovesLeft = false;
                }
                if (flashMovesLeftCounter > 40)
                {
                    flashMovesLeftCounter = 0;
                }
            }
            else flashMovesLeft = false;
        }

        /// <summary>
        /// Splits the word into one-character strings and restarts decoding from the first
        /// character. An empty word gives a zero-length savedString; the next Update then reads
        /// index 0 of an empty array and throws.
        /// </summary>
        public List<string[]> LoadString(string word)
        {
            messageList.Clear();
            decodeIndex = 0;
            nextDecodeIndex = 1;

            char[] messageChars = word.ToCharArray();
            string[] messageStrings = new string[Enumerable.Count(messageChars)];

            for (int i = 0; i < Enumerable.Count(messageChars); i++)
            {
                messageStrings[i] = messageChars[i].ToString();
            }
            messageList.Add(messageStrings);
            // Allocated fresh for each word, so slots not yet decoded are null and are never
            // drawn.
            savedString = new string[messageList[0].Length];
            Operate = true;

            return messageList;
        }

        public virtual void Draw(SpriteBatch classSprite)
        {
            //title
            classSprite.DrawString(PuzzleGame1.fontA12, title1, Scene.SceneOffSet + new Vector2(-235, 260), Color.Green);
            classSprite.DrawString(PuzzleGame1.fontA12, title2, Scene.SceneOffSet + new Vector2(-235, 270), Color.Green);

            //moves left
            DisplayMovesLeft(classSprite, new Vector2(250, 40));

            //decode text
            if (Operate)
            {
                // Draws the characters revealed so far, then a random placeholder in the next
                // slot. Both are shifted 10 pixels left to cancel the +10 in coursorPos.
                for (int i = 0; i < decodeIndex; i++)
                {
                    classSprite.DrawString(PuzzleGame1.fontA12, savedString[i], position + new Vector2((i * fontWidth) - 10, 70), Color.DarkSeaGreen);
                }
                classSprite.DrawString(PuzzleGame1.fontA12, randomLetter[0], position + new Vector2((decodeIndex * fontWidth) - 10, 70), Color.YellowGreen);
            }

            //console
            if (resultList != null)
            {
                foreach (StringPos result in resultList)
                {
                    // Y position is base + 90 + 15 × Place, so with four lines they sit at offsets
                    // 105 to 150.
                    classSprite.DrawString(PuzzleGame1.fontA12, result.String, new Vector2(result.Pos.X, result.Pos.Y + 90 + ListHeight * result.place), Color.DarkSeaGreen);
                }
            }

        }

        /// <summary>
        /// Drawing also changes state here: a visible flash turns on the user glow, and it stays on
        /// after that.
        /// </summary>
        public virtual void DrawGameWin(SpriteBatch classSprite)
        {

            //title
            classSprite.DrawString(PuzzleGame1.fontA12, title1, titleStringPos, Color.Green);
            classSprite.DrawString(PuzzleGame1.fontA12, title2, titleStringPos + new Vector2(0, 12), Color.Green);
            //flash WIN
            if (displayTxt == true)
            {
                showUserGlow = true;
                classSprite.DrawString(PuzzleGame1.fontB24, "SYSTEM SECURED", titleStringPos + new Vector2(101, 51), Color.White);
                classSprite.DrawString(PuzzleGame1.fontB24, "SYSTEM SECURED", titleStringPos + new Vector2(100, 50), Color.Green);
            }

            //php user symbol glow game win
            if (showUserGlow == true)
            {
                classSprite.Draw(userSymbolGlow, userSymbolPos, userSymbolRect, Color.White, 0f, userSymbolOrigin, 1.05f, SpriteEffects.None, 1f);

            }
            classSprite.Draw(userSymbol, userSymbolPos, userSymbolRect, Color.White, 0f, userSymbolOrigin, 1f, SpriteEffects.None, 1f);

            //php server symbol glow game win
            if (showServerGlow == true)
            {
                classSprite.Draw(serverSymbolGlow, serverSymbolPos, serverSymbolRect, Color.White, 0f, serverSymbolOrigin, 1.05f, SpriteEffects.None, 1f);
            }
            classSprite.Draw(serverSymbol, serverSymbolPos, serverSymbolRect, Color.White, 0f, serverSymbolOrigin, 1f, SpriteEffects.None, 1f);

            //show dots--drawn in gamewin because it is now drawn on a level beneath menu effect
            foreach (BoolTexture dot in dotList)
            {
                classSprite.Draw(dot.texture, dot.pos, Color.White);
            }
            classSprite.Draw(dotCursorTxt, dotCursorPos, Color.White);

            //console
            if (resultList != null)
            {
                foreach (StringPos result in resultList)
                {
                    classSprite.DrawString(PuzzleGame1.fontA12, result.String, new Vector2(result.Pos.X, result.Pos.Y + 150 + (ListHeight * result.place) + scene.console.moveListConsole), Color.DarkSeaGreen);
                }
            }
        }

        public virtual void DrawGameOver(SpriteBatch classSprite)
        {

            //title
            classSprite.DrawString(PuzzleGame1.fontA12, title1, titleStringPos, Color.Green);
            classSprite.DrawString(PuzzleGame1.fontA12, title2, titleStringPos + new Vector2(0, 12), Color.Green);
            //flash LOST
            if (displayTxt == true)
            {
                showUserGlow = true;
                classSprite.DrawString(PuzzleGame1.fontB24, "SYSTEM LOST", titleStringPos + new Vector2(101, 51), Color.White);
                classSprite.DrawString(PuzzleGame1.fontB24, "SYSTEM LOST", titleStringPos + new Vector2(100, 50), Color.Green);
            }

            //php user symbol glow game over
            if (showUserGlow == true)
            {
                classSprite.Draw(userSymbolGlow, userSymbolPos, userSymbolRect, Color.Red, 0f, userSymbolOrigin, 1.05f, SpriteEffects.None, 1f);

            }
            classSprite.Draw(userSymbol, userSymbolPos, userSymbolRect, Color.White, 0f, userSymbolOrigin, 1f, SpriteEffects.None, 1f);

            //php server symbol glow game over 
            if (showServerGlow == true)
            {
                classSprite.Draw(serverSymbolGlow, serverSymbolPos, serverSymbolRect, Color.Red, 0f, serverSymbolOrigin, 1.05f, SpriteEffects.None, 1f);
            }
            classSprite.Draw(serverSymbol, serverSymbolPos, serverSymbolRect, Color.White, 0f, serverSymbolOrigin, 1f, SpriteEffects.None, 1f);

            //show dots--drawn in gamewin because it is now drawn on a level beneath menu effect
            foreach (BoolTexture dot in dotList)
            {
                classSprite.Draw(dot.texture, dot.pos, Color.White);
            }
            if (showCursor == true)
            {
                classSprite.Draw(dotCursorTxt, dotCursorPos, cursorCol);
            }

            //console
            if (resultList != null)
            {
                foreach (StringPos result in resultList)
                {
                    classSprite.DrawString(PuzzleGame1.fontA12, result.String, new Vector2(result.Pos.X, result.Pos.Y + 150 + (ListHeight * result.place) + scene.console.moveListConsole), Color.DarkSeaGreen);
                }
            }

        }

        /// <summary>
        /// The white count is drawn for any count of 0 or more. At 1 to 5 it is drawn again in red,
        /// and at 0 or below in red, so the later red draw lies on top of the white one.
        /// </summary>
        public void DisplayMovesLeft(SpriteBatch classSprite, Vector2 thisOffset)
        {
            if (scene.pointManager.movesLeft >= 0)
            {
                classSprite.DrawString(PuzzleGame1.fontA16, scene.pointManager.movesLeft + " " + movesLeftText, position + new Vector2(-10, 40), Color.White);
            }
            if (scene.pointManager.movesLeft <= 5 && scene.pointManager.movesLeft > 0)
            {
                classSprite.DrawString(PuzzleGame1.fontA16, scene.pointManager.movesLeft + " " + movesLeftText, position + new Vector2(-10, 40), Color.Red);
            }
            if (scene.pointManager.movesLeft <= 0)
            {
                classSprite.DrawString(PuzzleGame1.fontA16, scene.pointManager.movesLeft + " " + movesLeftText, position + new Vector2(-10, 40), Color.Red);
            }
            // Easy mode shows up to 9 marks, 20 pixels apart, white while attempts remain and red
            // for overdrawn attempts.
            if (scene.DIFFICULTY == 0)
            {
                if (scene.pointManager.movesLeft >= 0)
                {
                    Vector2 movesLeftPos = position + thisOffset;
                    int movesLeft = scene.pointManager.movesLeft;
                    if (movesLeft > 9)
                    {
                        movesLeft = 9;
                    }
                    for (int i = 0; i < movesLeft; i++)
                    {
                        movesLeftPos.X += 20;
                        classSprite.DrawString(PuzzleGame1.fontA14, "#", movesLeftPos, Color.White);
                    }
                }
                else
                {
                    Vector2 movesLeftPos = position + thisOffset;
                    int movesLeft = Math.Abs(scene.pointManager.movesLeft);
                    if (movesLeft > 9)
                    {
                        movesLeft = 9;
                    }
                    for (int i = 0; i < movesLeft; i++)
                    {
                        movesLeftPos.X += 20;
                        classSprite.DrawString(PuzzleGame1.fontA14, "#", movesLeftPos, Color.Red);
                    }
                }
            }
            // Normal mode marks alternate between white and red as flashMovesLeft changes, but
            // that flag only turns on at zero or fewer attempts. Negative counts show at most 6
            // marks.
            if (scene.DIFFICULTY == 1)
            {
                if (scene.pointManager.movesLeft >= 0)
                {
                    Vector2 movesLeftPos = position + thisOffset;
                    int movesLeft = scene.pointManager.movesLeft;
                    if (movesLeft > 9)
                    {
                        movesLeft = 9;
                    }
                    for (int i = 0; i < movesLeft; i++)
                    {
                        movesLeftPos.X += 20;
                        if (flashMovesLeft)
                        {
                            classSprite.DrawString(PuzzleGame1.fontA14, "#", movesLeftPos, Color.White);
                        }
                        else
                        {
                            classSprite.DrawString(PuzzleGame1.fontA14, "#", movesLeftPos, Color.Red);
                        }
                    }
                }
                else
                {
                    classSprite.DrawString(PuzzleGame1.fontA16, scene.pointManager.movesLeft + " " + movesLeftText, position + new Vector2(-10, 40), Color.Red);

                    Vector2 movesLeftPos = position + thisOffset;
                    int movesLeft = Math.Abs(scene.pointManager.movesLeft);
                    if (movesLeft > 6)
                    {
                        movesLeft = 6;
                    }
                    for (int i = 0; i < movesLeft; i++)
                    {
                        movesLeftPos.X += 20;
                        if (flashMovesLeft)
                        {
                            classSprite.DrawString(PuzzleGame1.fontA14, "#", movesLeftPos, Color.White);
                        }
                        else
                        {
                            classSprite.DrawString(PuzzleGame1.fontA14, "#", movesLeftPos, Color.Red);
                        }
                    }
                }
            }
            // Hard mode marks never flash, and negative counts show at most 4 marks.
            if (scene.DIFFICULTY == 2)
            {
                if (scene.pointManager.movesLeft >= 0)
                {
                    Vector2 movesLeftPos = position + thisOffset;
                    int movesLeft = scene.pointManager.movesLeft;
                    if (movesLeft > 9)
                    {
                        movesLeft = 9;
                    }
                    for (int i = 0; i < movesLeft; i++)
                    {
                        movesLeftPos.X += 20;
                        classSprite.DrawString(PuzzleGame1.fontA14, "#", movesLeftPos, Color.White);
                    }
                }
                else
                {
                    classSprite.DrawString(PuzzleGame1.fontA16, scene.pointManager.movesLeft + " " + movesLeftText, position + new Vector2(-10, 40), Color.Red);
                    Vector2 movesLeftPos = position + thisOffset;
                    int movesLeft = Math.Abs(scene.pointManager.movesLeft);
                    if (movesLeft > 4)
                    {
                        movesLeft = 4;
                    }
                    for (int i = 0; i < movesLeft; i++)
                    {
                        movesLeftPos.X += 20;
                        classSprite.DrawString(PuzzleGame1.fontA14, "#", movesLeftPos, Color.Red);
                    }
                }
            }
        }
    }
}
