/*
 * Implements a one-line text box for a game screen that takes typing from the keyboard or from the
 * first gamepad, and can hide its contents behind asterisks. The owner builds it with placeholder
 * text and a bounds rectangle, calls update once per frame to poll the mouse, keyboard and gamepad
 * and edit the public text field, then calls Draw inside an open SpriteBatch to render it. Both
 * methods share the flicker counter that drives a blinking "..." suffix, the cycling gamepad
 * character, and the asterisk string that update builds and Draw reads. A single cooldown timer
 * limits edits to one per several frames, so a held key repeats at a steady rate.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame;

namespace PuzzleGame.GameManagment.Scoroid
{
    /// <summary>
    /// Keeps all editing state in fields, so one instance serves one box on screen; the entered
    /// value is read from the public text field.
    /// </summary>
    class TextBoxWriter
    {
        /// <summary>
        /// Cursor position, first sampled when the object is built and refreshed at each update; it
        /// is used only for the click hit test.
        /// </summary>
        Vector2 mousePos = new Vector2(Mouse.GetState().X, Mouse.GetState().Y);
        /// <summary>
        /// Current contents, which start as the placeholder passed in; update cuts it to 18
        /// characters after each frame's edits. It must not be null when update runs, because
        /// update reads its Length every frame.
        /// </summary>
        public string text;
        /// <summary>
        /// Cooldown counter shared by every key and button. It drops by one per update while the
        /// box is active, an edit is accepted only when it is below zero, and each accepted edit
        /// resets it to timerlength. It starts at 0, so the first active frame takes it to -1 and
        /// accepts input at once.
        /// </summary>
        int timer;
        /// <summary>
        /// Reset value for timer. With 10, an accepted edit is followed by 10 refused frames, as
        /// the timer falls from 10 to 0, and the next edit is accepted on the eleventh update, so a
        /// held key repeats every 11 frames.
        /// </summary>
        int timerlength = 10;
        /// <summary>
        /// Screen area of the box, used both as the click target and as the drawing anchor.
        /// </summary>
        public Rectangle rect;
        /// <summary>
        /// True while the box takes input. A left click inside rect sets it and a left click
        /// elsewhere clears it; while the button is up it keeps its last value, so focus lasts
        /// after the click ends.
        /// </summary>
        public bool active = false;
        /// <summary>
        /// Blink counter that advances at every update, whether or not the box is active. It cycles
        /// through 1 to 41, and Draw compares it with a threshold to add or drop the "..." suffix.
        /// </summary>
        int flicker = 0;
        /// <summary>
        /// Character code the gamepad points at, stepped by D-pad Up and Down. update keeps it
        /// inside the digit, uppercase and lowercase ranges 48–57, 65–90 and 97–122. The starting
        /// value 96 lies outside them, so the first update moves it to 90.
        /// </summary>
        int charNumber = 96;//go towards 122 for z
        /// <summary>
        /// Set by the constructor; when true, update builds the asterisk string and Draw shows only
        /// that string.
        /// </summary>
        bool Password;
        /// <summary>
        /// Asterisk version of text, one '*' per character, rebuilt at each update in password
        /// mode. It stays null while text is empty, and Draw then draws nothing.
        /// </summary>
        string falseString = null;
        /// <summary>
        /// True while text still holds the placeholder. The first click in the box, or the first
        /// key or button press while active, empties text and clears this flag, so new characters
        /// are never added onto the placeholder.
        /// </summary>
        public bool starter = true;
        /// <summary>
        /// Character form of charNumber, refreshed at each update. The gamepad A button appends it,
        /// and Draw shows it after the text once the gamepad has been used.
        /// </summary>
        char charLetter;
        /// <summary>
        /// Set by any D-pad Up, D-pad Down or A press while active, and never cleared in this
        /// class; it makes Draw show the pending gamepad character.
        /// </summary>
        public bool gamepadOn;
        public TextBoxWriter(string starterText, Rectangle boxSize, bool password)
        {
            text = starterText;
            rect = boxSize;
            Password = password;
            // charLetter takes the starting code 96 here, but the first update replaces it with
            // 'Z' before A can append anything.
            charLetter = Convert.ToChar(charNumber);
        }
        /// <summary>
        /// Runs once per frame. It brings the gamepad character back into range, advances the blink
        /// counter, updates focus from the mouse, applies at most one edit while active, then
        /// rebuilds the asterisk string and enforces the length cap. At most one edit happens
        /// because every accepted action resets the shared timer, and the later checks then fail.
        /// </summary>
        public void update(GameTime gameTime)
        {
            // The range checks run before charLetter is refreshed. They rely on charNumber having
            // moved by at most one since the last update, which holds because a D-pad step resets
            // the shared timer. Going up past 'z' (123) wraps to '0' (48), and going down past '0'
            // (47) wraps to 'z' (122).
            if (charNumber > 122)
            {
                charNumber = 48;
            }
            if (charNumber < 48)
            {
                charNumber = 122;
            }
            // Skips the punctuation between the digits and the capitals when stepping down: one
            // step down from 'A' (65) gives 64, which lands here and becomes '9' (57). The 61–64
            // band is reached only from above.
            if (charNumber <= 64 && charNumber >= 61)
            {
                charNumber = 57;
            }
            // One step up from '9' (57) gives 58, which lands in 58–60 and jumps to 'A' (65).
            if (charNumber <= 60 && charNumber >= 58)
            {
                charNumber = 65;
            }
            // One step down from 'a' (97) gives 96, which becomes 'Z' (90). The starting value 96
            // also takes this path, so the first character shown is 'Z'.
            if (charNumber <= 96 && charNumber >= 94)
            {
                charNumber = 90;
            }
            // One step up from 'Z' (90) gives 91, which jumps to 'a' (97). Together these checks
            // make the cycle 0–9, A–Z, a–z, then back to 0.
            if (charNumber <= 93 && charNumber >= 91)
            {
                charNumber = 97;
            }
            charLetter = Convert.ToChar(charNumber);
            // The counter is reset to 0 and then incremented, so after 41 it becomes 1 and never
            // shows 0 again. Draw therefore sees values 1 to 41, a blink period of 41 frames.
            if (flicker > 40)
            {
                flicker = 0;
            }
            flicker++;

            // Polled every frame, not just on clicks, because the hit test below needs the
            // position at the moment the button is down.
            mousePos = new Vector2(Mouse.GetState().X, Mouse.GetState().Y);
            if (Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                // The cursor is treated as a 5 by 5 square whose top-left corner is the cursor, so
                // a cursor up to 4 pixels left of or above rect still counts as inside.
                if (rect.Intersects(new Rectangle((int)mousePos.X, (int)mousePos.Y, 5, 5)) == true)
                {
                    // A click is the first action that empties the placeholder, before any typing.
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    active = true;
                }
                else
                {
                    active = false;
                }
            }
            // All editing depends on focus. An inactive box still runs the range, blink, asterisk
            // and length steps around this block.
            if (active == true)
            {
                // The cooldown only counts down while the box is active. With no input it keeps
                // falling below zero, so the next press is accepted at once.
                timer--;
                // D-pad Down moves to the next character code and Up to the previous one, one step
                // per cooldown; the range checks at the start of the next update put the result
                // back in range.
                if (GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed)
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    // Any gamepad press makes Draw show the pending character, even when the
                    // cooldown refuses the step itself.
                    gamepadOn = true;
                    if (timer < 0)
                    {
                        charNumber += 1;
                        timer = timerlength;
                    }
                }
                if (GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed)
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    gamepadOn = true;
                    if (timer < 0)
                    {
                        charNumber -= 1;
                        timer = timerlength;
                    }
                }
                // A appends the character shown after the text, which is charLetter as brought
                // into range at the start of this update.
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    gamepadOn = true;
                    if (timer < 0)
                    {
                        text = text + Convert.ToString(charLetter);
                        timer = timerlength;
                    }
                }

                // Keyboard Backspace and gamepad X both delete the last character. On empty text
                // nothing is removed and the timer is not reset, so another key can still act on
                // this frame.
                if (Keyboard.GetState().IsKeyDown(Keys.Back) || GamePad.GetState(PlayerIndex.One).Buttons.X == ButtonState.Pressed)
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (text.Length > 0 && timer < 0)
                    {
                        text = text.Substring(0, text.Length - 1);
                        timer = timerlength;
                    }
                }
                // Each letter key appends one character, uppercase if either Shift is held.
                // Letters are checked in keyboard row order starting with Q. Because every
                // accepted key resets the shared timer, holding Q and W together appends only "q"
                // at each accepting frame, and W gets through only after Q is released. A held key
                // empties the placeholder even while the cooldown refuses the character.
                if (Keyboard.GetState().IsKeyDown(Keys.Q))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        // Shift is read at the moment of appending, so it changes only the case,
                        // not the repeat rate.
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "Q";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "q";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.W))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "W";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "w";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.E))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "E";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "e";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.R))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "R";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "r";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.T))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "T";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "t";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.Y))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "Y";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "y";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.U))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "U";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "u";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.I))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "I";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "i";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.O))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "O";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "o";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.P))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "P";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "p";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.A))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "A";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "a";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.S))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "S";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "s";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "D";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "d";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.F))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "F";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "f";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.G))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "G";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "g";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.H))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "H";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "h";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.J))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "J";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "j";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.K))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "K";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "k";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.L))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "L";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "l";
                            timer = timerlength;
                        }
                    }
                }
                // The bottom-row letters follow in keyboard order from Z to M, under the same
                // rules as the rows above.
                if (Keyboard.GetState().IsKeyDown(Keys.Z))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "Z";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "z";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.X))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "X";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "x";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.C))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "C";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "c";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.V))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "V";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "v";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.B))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "B";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "b";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.N))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "N";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "n";
                            timer = timerlength;
                        }
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.M))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        if ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))
                        {
                            text = text + "M";
                            timer = timerlength;
                        }
                        else
                        {
                            text = text + "m";
                            timer = timerlength;
                        }
                    }
                }
                // Number-row keys append digits and ignore Shift, so no shifted symbols are
                // produced; numeric keypad keys are not read.
                if (Keyboard.GetState().IsKeyDown(Keys.D1))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "1";
                        timer = timerlength;
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D2))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "2";
                        timer = timerlength;
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D3))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "3";
                        timer = timerlength;
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D4))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "4";
                        timer = timerlength;
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D5))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "5";
                        timer = timerlength;
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D6))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "6";
                        timer = timerlength;
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D7))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "7";
                        timer = timerlength;
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D8))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "8";
                        timer = timerlength;
                    }
                }
                if (Keyboard.GetState().IsKeyDown(Keys.D9))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "9";
                        timer = timerlength;
                    }
                }
                // 0 is checked last, so it loses to any other key held on the same frame.
                if (Keyboard.GetState().IsKeyDown(Keys.D0))
                {
                    if (starter == true)
                    {
                        text = "";
                        starter = false;
                    }
                    if (timer < 0)
                    {
                        text = text + "0";
                        timer = timerlength;
                    }
                }
            }

            // The asterisk string is rebuilt from scratch every frame, even while the box is
            // inactive, so it also follows changes made to text from outside.
            if (Password == true)
            {
                falseString = null;
                // Counts down from the length and adds one '*' per character: a 5-character text
                // gives "*****", and empty text leaves the string null.
                for (int i = text.Length; i > 0; i--)
                {
                    falseString = falseString + "*";
                }
            }

            // Cuts the stored text to 18 characters after this frame's edits. Starting from 18 or
            // fewer, one frame adds at most one character, so at most one is trimmed; longer text
            // set from outside loses everything past 18.
            if (text.Length > 18)
            {
                text = text.Substring(0, 18);
            }
        }
        /// <summary>
        /// Must be called between Begin and End on the given SpriteBatch. Fonts and colour come
        /// from static members of PuzzleGame1 and its game-over screen. In password mode nothing
        /// appears until update has built the asterisk string.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            // Password mode draws at the top-left corner of rect, with no centring and no gamepad
            // character.
            if (Password == true)
            {
                if (falseString != null)
                {
                    // The suffix is left off while flicker is 1 to 9 and shown from 10 to 41, so
                    // "..." is visible for most of each 41-frame cycle.
                    if (flicker < 10)
                    {
                        classSprite.DrawString(PuzzleGame1.fontA12, falseString, new Vector2(rect.X, rect.Y), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                    } else
                    {
                        classSprite.DrawString(PuzzleGame1.fontA12, falseString + "...", new Vector2(rect.X, rect.Y), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                    }
                }
            }
            else
            {
                // Draws nothing if text has been set to null from outside.
                if (text != null)
                {
                    // Here the plain form shows while flicker is 1 to 19 and the "..." form from
                    // 20 to 41, roughly half the cycle each.
                    if (flicker < 20)
                    {
                        // Once the gamepad has been used, the pending character is drawn after the
                        // text, showing what A would add.
                        if (gamepadOn == true)
                        {
                            // The horizontal position is rect's centre minus half the width of
                            // text as measured with score16FontRegular, minus 3 pixels. The
                            // pending character is left out of that measurement, so the text stays
                            // still while it cycles. The vertical position is 5 pixels below
                            // rect's top.
                            classSprite.DrawString(PuzzleGame1.fontA12, text + Convert.ToString(charLetter), new Vector2(rect.Center.X - (PuzzleGame1.score16FontRegular.MeasureString(text) / 2).X - 3, rect.Y + 5), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                        } else
                        {
                            classSprite.DrawString(PuzzleGame1.fontA12, text, new Vector2(rect.Center.X - (PuzzleGame1.score16FontRegular.MeasureString(text) / 2).X - 3, rect.Y + 5), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                        }
                    } else
                    {
                        // In the "..." phase the pending gamepad character is not drawn, and "..."
                        // is also left out of the centring width, so the text does not shift when
                        // the suffix appears.
                        classSprite.DrawString(PuzzleGame1.fontA12, text + "...", new Vector2(rect.Center.X - (PuzzleGame1.score16FontRegular.MeasureString(text) / 2).X - 3, rect.Y + 5), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                    }
                }
            }
        }
    }
}
