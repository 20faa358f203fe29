/*
 * Shows a score as a row of Spinner objects, one per character of the score's decimal text. The
 * row is right-aligned so the last digit sits at the starting position and each earlier digit sits
 * 20 px further left. Call spinnerPosition first, then Spinners whenever the score changes; it
 * grows or shrinks the row to the score's length, recycles removed spinners through a spare list,
 * resets them and realigns them. Update advances every spinner each frame and, once all have
 * stopped or Enter is pressed, snaps each one to its digit of the score. Draw renders the spinners
 * in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameManagment
{
    class TotalScoreSpinners
    {
        public bool goToScore, minusScore;
        public bool isTotalScore;
        public bool skipTheAnimation;

        /// <summary>
        /// Index 0 is the leftmost, most significant digit and carries the highest id; the last
        /// entry is the ones digit with id 1.
        /// </summary>
        public List<Spinner> lists;
        /// <summary>
        /// Spare spinners taken out of lists; addExtraSpinners reuses these before creating new
        /// ones.
        /// </summary>
        List<Spinner> oldlist = new List<Spinner>();
        /// <summary>
        /// startingPosition is the ones digit's place. _position is a cursor shared by the layout
        /// methods and overwritten by each of them.
        /// </summary>
        Vector2 startingPosition, _position;

        int type;
        bool inuse;

        public TotalScoreSpinners()
        {
            lists = new List<Spinner>();
        }

        public void spinnerPosition(Vector2 Position)
        {
            // Every spinner is laid out relative to this point, raised 12 px, so it must be set
            // before Spinners builds the row.
            startingPosition = Position;
            startingPosition.Y -= 12;
        }

        public void resetTotal()
        {
            RemoveSpinners();
            inuse = false;
        }

        public void Spinners(int score)
        {
            // A zero score empties the row instead of showing a single 0.
            if(score != 0)
            {
                skipTheAnimation = false;

                if (lists.Count() == 0)
                {
                    setupSpinner(score, false);
                }
                else if (score.ToString().Length > lists.Count())
                {
                    addExtraSpinners(score, false);
                }
                else if (score.ToString().Length < lists.Count() && lists.Count() != 0 && lists.Count() > 1)
                {
                    RemoveSpinner(score, false);
                }
            }
            else
            {
                RemoveSpinners();
            }

            for (int i = 0; i < lists.Count(); i++)
            {

                // Index Count - 2 is the tens digit. With a single spinner the index is -1, so no
                // spinner is flagged.
                if (i == lists.Count() - 2)
                {
                    lists[i].moving = true;
                }

                // Clears the stop and skip flags left from any previous run before each spinner's
                // own Reset.
                lists[i].nextID = false;
                lists[i].lastID = false;
                lists[i].finshed = false;
                lists[i].skiped = false;

                lists[i].Reset();
            }

            ResetPostions();
            goToScore = false;
        }

        /// <summary>
        /// Setups the spinner list.
        /// </summary>
        /// <param name="score">The score.</param>
        private void setupSpinner(int score, bool fullSpinner)
        {
            // Builds spinners from the most significant digit (id = length) down to id 1. The X
            // positions set here are replaced by ResetPostions at the end.
            for (int i = score.ToString().Length; i > 0; i--)
            {
                if (i < score.ToString().Length)
                {
                    _position.X += 20f;
                }
                else
                {
                    _position = startingPosition;
                }

                type = 3;

                Spinner spinner = new Spinner(type, _position, i);

                lists.Add(spinner);
            }

            ResetPostions();
        }

        /// <summary>
        /// Adds extra spinners.
        /// </summary>
        /// <param name="score">The score.</param>
        private void addExtraSpinners(int score, bool fullSpinner)
        {
            // Inserts the missing spinners at the front, the high-digit end, taking spares from
            // oldlist first. For example, a 2-spinner row and score 1234 get 2 inserted, and ids
            // are renumbered 4, 3, 2, 1.
            for (int i = (score.ToString().Length - lists.Count()); i > 0; i--)
            {
                if (oldlist.Count() <= 0)
                {
                    Spinner spinner = new Spinner(2, new Vector2(0, 0), 0);

                    lists.Insert(0, spinner);
                }
                else
                {
                    Spinner spinner = oldlist[0];
                    lists.Insert(0, spinner);
                    oldlist.RemoveAt(0);
                }
            }

            int id = lists.Count();
            foreach (var spinner in lists)
            {
                spinner.id = id;
                spinner.type = 3;

                // Reset is skipped here for a total score, but Spinners still resets every spinner
                // afterwards.
                if (!isTotalScore)
                {
                    spinner.Reset();
                }

                id--;
            }

            ResetPostions();
        }

        private void RemoveSpinner(int score, bool fullSpinner)
        {
            // Drops the surplus from the front, the high-digit end, into the front of oldlist.
            for (int i = (lists.Count() - score.ToString().Length); i > 0; i--)
            {
                oldlist.Insert(0, lists[0]);
                lists.RemoveAt(0);
            }

            int id = lists.Count();
            foreach (var spinner in lists)
            {
                spinner.id = id;

                // Callers here always pass false. The ones digit therefore gets type 0, the tens
                // digit type 1 and higher digits type 2, unlike the type 3 set when building or
                // growing the row.
                if (fullSpinner)
                {

                    spinner.type = 2;
                }
                else
                {

                    if (id == 1)
                    {

                        spinner.type = 0;
                    }
                    else if (id == 2)
                    {
                        spinner.type = 1;
                    }
                    else
                    {
                        spinner.type = 2;
                    }
                }

                if (!isTotalScore)
                {
                    spinner.Reset();
                }

                id--;
            }

            ResetPostions();
        }

        /// <summary>
        /// Resets the postions.
        /// </summary>
        private void ResetPostions()
        {
            int count = 0;
            // Walks leftward from the ones digit. For example, 3 spinners with startingPosition.X
            // = 100 get X = 100, 80, 60 from last to first.
            for (int i = lists.Count() - 1; i >= 0; i--)
            {
                if (count != 0)
                {
                    _position.X -= 20f;
                }
                else
                {
                    _position = startingPosition;
                    count++;
                }

                lists[i].position = _position;
            }
        }

        private void RemoveSpinners()
        {
            // Moves every spinner into oldlist; inserting each one at the front reverses their
            // order there.
            for (int i = lists.Count(); i > 0; i--)
            {
                oldlist.Insert(0, lists[0]);
                lists.RemoveAt(0);
            }

            inuse = true;
        }

        public void Update(GameTime gameTime, int score)
        {
            int stopped = 0;
            for (int i = 0; i < lists.Count(); i++)
            {
                // With goToScore set, a spinner stops once its numberRef reaches 8; otherwise
                // every spinner keeps moving.
                if (goToScore)
                {
                    if (lists[i].numberRef == 8)
                    {
                        lists[i].finshed = true;
                        lists[i].moving = false;
                        stopped++;
                    }
                }
                else
                {
                    lists[i].moving = true;
                }
            }

            // Also true for an empty row, where 0 stopped equals 0 spinners.
            if (lists.Count() == stopped)
            {
                skipTheAnimation = true;
            }

            foreach (var spinner in lists)
            {
                spinner.minusScore = minusScore;
                // Fourteen Update calls with the same gameTime advance each spinner fourteen steps
                // per frame.
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
                spinner.Update(gameTime);
            }

            // Enter counts only on its press edge, compared with the game's previous keyboard
            // state, and only when there are spinners.
            if (Keyboard.GetState().IsKeyDown(Keys.Enter) &&
                PuzzleGame1.Instance().oldState.IsKeyUp(Keys.Enter) && lists.Count > 0)
            {
                skipTheAnimation = true;
            }

            // skipTheAnimation stays set until Spinners is called with a non-zero score, so the
            // digits are re-snapped every frame.
            if (skipTheAnimation)
            {
                SkipAnimation(score);
            }
        }

        private void SkipAnimation(int score)
        {
            // For example, score 507 gives "5", "0" and "7", assigned to lists[0], lists[1] and
            // lists[2]. The row must not be longer than the score's text, which holds when Update
            // gets the score last passed to Spinners.
            char[] array = score.ToString().ToCharArray();
            var digits = new string[array.Count()];
            for (int d = 0; d < array.Count(); d++)
            {
                digits[d] = array[d].ToString();
            }

            for (int i = lists.Count(); i > 0; i--)
            {
                lists[i - 1].numberRef = int.Parse(digits[i - 1]);
                lists[i - 1].skiped = true;

            }
        }

        public void Draw(SpriteBatch classSprite)
        {
            // Draws in list order, starting from the leftmost digit.
            foreach (var spinner in lists)
            {
                spinner.Draw(classSprite);
            }
        }
    }

}
