/*
 * Shows a score as a row of Spinner objects, one per decimal digit, which roll and settle on the
 * digits. Spinners or FullSpinners is called for each new score: it grows or trims the list to the
 * digit count, reusing parked spinners, renumbers and retypes them, and restarts them. Update is
 * then called each frame with the same score; it checks which digits have settled, passes motion
 * between neighbours, steps every spinner and, once all match or Enter is pressed, forces each
 * digit to its final value. Draw paints the spinners, or a single zero image once a zero score has
 * emptied the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PuzzleGame;

namespace PuzzleGame.GameManagment
{
    class ScoreSpinners
    {
        /// <summary>
        /// Active spinners, ordered from the most significant digit at index 0 to the ones digit at
        /// the last index; each spinner's id is its 1-based place counted from the right.
        /// </summary>
        List<Spinner> lists = new List<Spinner>();
        /// <summary>
        /// Spinners dropped when the score lost digits, reused by addExtraSpinners before any new
        /// Spinner is built.
        /// </summary>
        List<Spinner> oldlist = new List<Spinner>();
        Vector2 startingPosition;
        Vector2 _position;
        int type;
        /// <summary>
        /// Set by a zero score and cleared by resetTotal; while the list is empty it decides
        /// whether Draw shows the zero image.
        /// </summary>
        public bool inuse;
        public bool skipTheAnimation;
        public bool isTotalScore = false;
        public bool isFinished = false;
        public string whatSpinner;
        Texture2D zero;

        public ScoreSpinners(Vector2 Position)
        {
            startingPosition = Position;
            startingPosition.Y -= 12; //height of texture / 2
            zero = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Spinners/zero");
        }
        public void spinnerPosition(Vector2 Position)
        {
            startingPosition = Position;
            startingPosition.Y -= 12; //height of texture / 2
        }
        public void resetTotal()
        {
            RemoveSpinners();
            inuse = false;
        }
        /// <summary>
        /// Builds the list from scratch: i runs from the digit count down to 1, so for 1234 the ids
        /// are 4, 3, 2, 1 and, when fullSpinner is false, the types are 2, 2, 1, 0 (ones digit 0,
        /// tens digit 1, others 2). ResetPostions then replaces the positions set here.
        /// </summary>
        void setupSpinner(int score, bool fullSpinner)
        {
            for (int i = score.ToString().Length; i > 0; i--)
            {
                if (i < score.ToString().Length)
                {
                    _position.X += 20;
                }
                else
                {
                    _position = startingPosition;
                }
                if (fullSpinner)
                {
                    if (i == 1)
                    {
                        type = 0;
                    }
                    else
                    {
                        type = 2;
                    }
                }
                else
                {
                    if (i == 2)
                    {
                        type = 1;
                    }
                    else if (i == 1)
                    {
                        type = 0;
                    }
                    else
                    {
                        type = 2;
                    }
                }
                Spinner spin = new Spinner(type, _position, i);
                lists.Add(spin);
            }
            ResetPostions();
        }
        /// <summary>
        /// Grows the list to the score's digit count by inserting on the left; e.g. going from 56
        /// to 789 adds one spinner, taken from oldlist if any are parked, otherwise built new.
        /// </summary>
        void addExtraSpinners(int score, bool fullSpinner)
        {
            int number = score.ToString().Length - lists.Count();
            for (int i = number; i > 0; i--)
            {
                if (oldlist.Count() <= 0)
                {
                    Spinner spin = new Spinner(2, new Vector2(0, 0), 0);
                    lists.Insert(0, spin);
                }
                else
                {
                    Spinner spin = oldlist[0];
                    lists.Insert(0, spin);
                    oldlist.RemoveAt(0);
                }
            }

            // Renumbers from the left so that ids again count places from the right, then
            // reapplies the type rule used by setupSpinner.
            int num = lists.Count();
            foreach (Spinner spin in lists)
            {
                spin.id = num;
                if (fullSpinner)
                {
                    if (num == 1)
                    {
                        spin.type = 0;
                    }
                    else
                    {
                        spin.type = 2;
                    }
                }
                else
                {
                    if (num == 1)
                    {
                        spin.type = 0;
                    }
                    else if (num == 2)
                    {
                        spin.type = 1;
                    }
                    else
                    {
                        spin.type = 2;
                    }
                }
                if (isTotalScore == false)
                {
                    spin.Reset();
                }
                num--;
            }
            ResetPostions();
        }

        /// <summary>
        /// Drops leading spinners until one per digit remains and parks them at the front of
        /// oldlist; e.g. going from 1234 to 56 parks two and leaves ids 2, 1.
        /// </summary>
        void RemoveSpinner(int score, bool fullSpinner)
        {
            int number = lists.Count() - score.ToString().Length;
            for (int i = number; i > 0; i--)
            {
                oldlist.Insert(0, lists[0]);
                lists.RemoveAt(0);
            }
            int num = lists.Count();
            foreach (Spinner spin in lists)
            {
                spin.id = num;
                if (fullSpinner)
                {
                    spin.type = 2;
                }
                else
                {
                    if (num == 1)
                    {
                        spin.type = 0;
                    }
                    else if (num == 2)
                    {
                        spin.type = 1;
                    }
                    else
                    {
                        spin.type = 2;
                    }
                }
                if (isTotalScore == false)
                {
                    spin.Reset();
                }
                num--;
            }
            ResetPostions();
        }

        /// <summary>
        /// Walks from the last spinner back to the first, placing the last at startingPosition and
        /// each earlier one 20 px further left, so the number stays right-aligned whatever its
        /// length.
        /// </summary>
        void ResetPostions()
        {
            int firstIn = 0;
            for (int i = lists.Count() - 1; i >= 0; i--)
            {
                if (firstIn != 0)
                {
                    _position.X -= 20;
                }
                else
                {
                    _position = startingPosition;
                    firstIn++;
                }
                lists[i].position = _position;
            }
        }
        /// <summary>
        /// Parks every spinner in oldlist and marks the display in use, so Draw shows the zero
        /// image.
        /// </summary>
        void RemoveSpinners()
        {
            for (int i = lists.Count(); i > 0; i--)
            {
                oldlist.Insert(0, lists[0]);
                lists.RemoveAt(0);
            }
            inuse = true;
        }
        /// <summary>
        /// Prepares a new roll to the given score. A score of zero clears all digits. A score with
        /// fewer digits trims the leading spinners, so the list keeps one spinner per digit.
        /// </summary>
        public void Spinners(int score)
        {
            if (score != 0)
            {
                skipTheAnimation = false;
                if (lists.Count() == 0)
                {
                    setupSpinner(score, false);
                }
                else if (score.ToString().Length > lists.Count()) //rotate more
                {
                    addExtraSpinners(score, false);
                }
                else if (score.ToString().Length < lists.Count() && lists.Count() != 0 && lists.Count() > 1) //rotate les
                {
                    RemoveSpinner(score, false);
                }
            }
            else
            {
                RemoveSpinners();
            }
            // Restarts all spinners; only the one at index Count − 2, the tens digit, is set
            // moving, so a one-digit list starts with none moving.
            for (int i = 0; i < lists.Count(); i++)
            {
                if (i == lists.Count() - 2)
                {
                    lists[i].moving = true;
                }
                lists[i].nextID = false;
                lists[i].lastID = false;
                lists[i].finshed = false;
                lists[i].skiped = false;
                lists[i].Reset();
            }
            ResetPostions();
            isFinished = false;
        }

        /// <summary>
        /// Uses the same list handling as Spinners with the full-spinner type rule, but resets
        /// spinners only while isTotalScore is false and leaves isFinished unchanged.
        /// </summary>
        public void FullSpinners(int score)
        {
            if (score != 0)
            {
                skipTheAnimation = false;
                if (lists.Count() == 0)
                {
                    setupSpinner(score, true);
                }
                else if (score.ToString().Length > lists.Count()) //rotate more
                {
                    addExtraSpinners(score, true);
                }
                else if (score.ToString().Length < lists.Count() && lists.Count() != 0 && lists.Count() > 1) //rotate les
                {
                    RemoveSpinner(score, true);
                }
            }
            else
            {
                RemoveSpinners();
            }
            for (int i = 0; i < lists.Count(); i++)
            {
                if (i == lists.Count() - 2)
                {
                    lists[i].moving = true;
                }
                lists[i].nextID = false;
                lists[i].lastID = false;
                lists[i].finshed = false;
                lists[i].skiped = false;
                if (isTotalScore == false)
                {
                    lists[i].Reset();
                }
            }
            ResetPostions();
        }

        /// <summary>
        /// Sets each spinner's numberRef to its final digit, matched by index from the left, and
        /// marks it skipped; this expects the list to hold no more spinners than the score has
        /// digits.
        /// </summary>
        void SkipAnimation(int score)
        {
            char[] array = score.ToString().ToCharArray();
            string[] digits = new string[array.Count()];
            for (int i = 0; i < array.Count(); i++)
            {
                digits[i] = array[i].ToString();
            }
            for (int i = lists.Count(); i > 0; i--)
            {
                lists[(i - 1)].numberRef = int.Parse(digits[(i - 1)]);
                lists[(i - 1)].skiped = true;
            }
        }

        /// <summary>
        /// Expects the list that Spinners or FullSpinners built for this same score: digits are
        /// indexed by list position, so a list longer than the digit string would read past its
        /// end.
        /// </summary>
        public void Update(GameTime gameTime, int score)
        {
            int isDone = 0;
            char[] array = Math.Abs(score).ToString().ToCharArray();
            string[] digits = new string[array.Count()];
            for (int i = 0; i < array.Count(); i++)
            {
                digits[i] = array[i].ToString();
            }
            // Counts the leading spinners that already show their digit and stops at the first
            // mismatch; e.g. for 507 with spinners on 5, 2, 7 only the first counts. An empty list
            // counts as fully matched, which sets skipTheAnimation.
            for (int i = 0; i < lists.Count(); i++)
            {
                if (lists[i].numberRef != int.Parse(digits[i]))
                {
                    break;
                }
                lists[i].finshed = true;
                isDone++;
            }
            if (lists.Count() == isDone)
            {
                skipTheAnimation = true;
            }
            // The first pass, with i equal to Count, does nothing; the scan then runs right to
            // left and makes at most one hand-off per frame: a stopped spinner flagged nextID
            // starts its left neighbour, and one flagged lastID acts on its right neighbour
            // according to its type.
            for (int i = lists.Count(); i >= 0; i--)
            {
                if (lists.Count() != i)
                {
                    if (lists[i].moving == false && lists[i].nextID == true && lists[i].lastID == false)
                    {
                        lists[i].nextID = false;
                        if (i != 0)
                        {
                            lists[(i - 1)].moving = true;
                            break;
                        }
                        continue;
                    }
                    else if (lists[i].moving == false && lists[i].lastID == true && lists[i].nextID == false)
                    {
                        if (i != lists.Count() - 1 && lists[i].type == 1) //stops one to early
                        {
                            lists[(i + 1)].moving = true;
                            lists[i].nextID = false;
                            break;
                        }
                        else if (i != lists.Count() - 1 && lists[i].type == 2)
                        {
                            // Passing lastID on also starts the neighbour only when that neighbour
                            // is the tens digit (id 2).
                            if (lists[(i + 1)].id == 2)
                            {
                                lists[i].lastID = false;
                                lists[(i + 1)].lastID = true;
                                lists[(i + 1)].moving = true;
                                break;
                            }
                            else
                            {
                                lists[i].lastID = false;
                                lists[(i + 1)].lastID = true;
                                break;
                            }
                        }
                    }
                }
            }
            foreach (Spinner spin in lists)
            {
                spin.Update(gameTime);
                spin.Update(gameTime);
                spin.Update(gameTime);
                spin.Update(gameTime);
                spin.Update(gameTime);
                spin.Update(gameTime);
            }
            // Enter counts only on the frame it goes down, judged against the game's previous
            // keyboard state, and only when there are digits to settle.
            if (Keyboard.GetState().IsKeyDown(Keys.Enter) && PuzzleGame1.Instance().oldState.IsKeyUp(Keys.Enter) && lists.Count() > 0)
            {
                skipTheAnimation = true;
            }
            // The flag stays set until the next Spinners or FullSpinners call, so SkipAnimation
            // runs again every frame until then.
            if (skipTheAnimation == true)
            {
                isFinished = true;
                SkipAnimation(score);
            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            foreach (Spinner spin in lists)
            {
                spin.Draw(classSprite);
            }
            if (lists.Count() <= 0 && inuse == true)
            {
                Vector2 spritePos = startingPosition;
                // Moves the image left by three quarters of its width; e.g. a 40 px wide image
                // lands 30 px left of startingPosition.
                spritePos.X -= (zero.Width - (zero.Width / 4)); //number - offset(1/4 of trthe width)
                classSprite.Draw(zero, spritePos, Color.White);
            }
        }
    }
}
