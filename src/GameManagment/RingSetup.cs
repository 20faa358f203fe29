/*
 * Builds the main-menu data: six ring objects plus matching lists of angles and text. Angles are
 * radians taken as fractions of a full turn (2π). The main menu gets six angles and six labels,
 * the options ring six and six, and the credits five and five. Each loader fills an instance-field
 * list and returns that list object itself rather than a copy. So a caller holding an earlier
 * result sees it change when the same loader runs again.
 */
namespace PuzzleGame.GameManagment
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Creates the 6 rings of the main menu 
    /// </summary>
    class RingSetup
    {
        /// <summary>
        /// Shared by every loadRings call on this instance, and never cleared.
        /// </summary>
        List<Rings> lists = new List<Rings>();
        List<float> floatLists = new List<float>();
        List<string> menuList = new List<string>();
        List<float> floatLists1 = new List<float>();
        List<string> menuList1 = new List<string>();
        List<float> floatLists2 = new List<float>();
        List<string> menuList2 = new List<string>();


        /// <summary>
        /// Does not clear the list first, so a second call on the same instance returns twelve
        /// rings. The fourth constructor argument is not covered by the pos/dir/rad note.
        /// </summary>
        public List<Rings> loadRings()
        {
            //pos, dir, rad
            Rings ring0 = new Rings(0, true, 1.5f, true);      //Logos
            Rings ring1 = new Rings(1, false, 1.2f, true);     //Options
            Rings ring2 = new Rings(2, true, 1.1f, true);      //Credits
            Rings ring3 = new Rings(3, false, 1.05f, true);    //Play Modes
            Rings ring4 = new Rings(4, false, 0.5f, false);     //'Puzzle'Text
            Rings ring5 = new Rings(5, false, 1.0f, false);      //'Game' Text

            // Rings are added in reverse order of construction, so index 0 holds ring5 and index 5
            // holds ring0.
            lists.Add(ring5); //first
            lists.Add(ring4); //second
            lists.Add(ring3); //third
            lists.Add(ring2); //forth
            lists.Add(ring1); //fifth
            lists.Add(ring0); //last
            
            return lists;
        }

        public List<float> loadAnglesMain()
        {
            // Clearing first keeps the result at six angles however often it is called.
            floatLists.Clear();
            // With circle ≈ 6.283, one eighth is ≈ 0.785 rad. The six angles come out as ≈ 2.36,
            // 3.14, 0.01, 0.79, 4.71 and 1.57 rad.
            float circle = (float)(Math.PI * 2);

            floatLists.Add(circle / 8 * 3);//first
            floatLists.Add(circle / 8 * 4);//second

            floatLists.Add(0.01f);//third
            floatLists.Add(circle / 8 * 1);//fourth
            floatLists.Add(circle / 8 * 6);//fifth
            floatLists.Add(circle / 8 * 2);//last
            
            return floatLists;
        }

        /// <summary>
        /// No Clear here, unlike the other angle loaders, so each call appends five more angles to
        /// floatLists2.
        /// </summary>
        public List<float> loadAnglesCredits()
        {

            float circle = (float)(Math.PI * 2);

            // One sixteenth is ≈ 0.393 rad, giving ≈ 0.785, 0.393, 0.01, 5.89 and 5.50. The last
            // two equal −0.39 and −0.79 rad, so the five angles fan out nearly evenly either side
            // of zero.
            floatLists2.Add((circle / 16) * 2);//first
            floatLists2.Add(circle / 16);
            floatLists2.Add(0.01f);
            floatLists2.Add((circle / 16) * 15);//fourth
            floatLists2.Add((circle / 16) * 14);//last
            return floatLists2;
        }

        /// <summary>
        /// Six angles starting a quarter turn in, with steps of half a turn split into 7 parts: step
        /// ≈ 0.449, so the first is about 2.02 rad and the last about 4.26 rad. One angle goes to
        /// each option label.
        /// </summary>
        public List<float> loadAnglesOptions()
        {
            floatLists1.Clear();
            float circle = (float)(Math.PI * 2);
            float quarterTurn = circle / 4;
            float step = (circle / 2) / 7;

            // Only steps one to six are added. A seventh would land on three-quarters of a turn (≈
            // 4.71 rad).
            floatLists1.Add(step + quarterTurn);
            floatLists1.Add((step * 2) + quarterTurn);
            floatLists1.Add((step * 3) + quarterTurn);
            floatLists1.Add((step * 4) + quarterTurn);
            floatLists1.Add((step * 5) + quarterTurn);
            floatLists1.Add((step * 6) + quarterTurn);

            return floatLists1;
        }

        public List<string> loadMainMenuOptions()
        {
            // Six labels, the same count as loadAnglesMain returns, so they can be paired by
            // index.
            menuList.Clear();

            menuList.Add("High Scores");
            menuList.Add("Options");
            menuList.Add("Credits");
            menuList.Add("Casual Mode");
            menuList.Add("Quit Game");
            menuList.Add("Tutorial");
            return menuList;
        }


        public List<string> loadMainMenuCredits()
        {
            // Five names, matching the five angles from loadAnglesCredits.
            menuList2.Clear();
            menuList2.Add("Alex Morgan");//first
            menuList2.Add("Jamie Lowe");
            menuList2.Add("Chris Dalton");
            menuList2.Add("Pat Keane");
            menuList2.Add("Robin Ashford");//last
            

            return menuList2;
        }


        public List<string> loadOptions()
        {
            // Six labels, matching the six angles from loadAnglesOptions.
            menuList1.Clear();

            menuList1.Add("Difficulty");
            menuList1.Add("Music Volume");
            menuList1.Add("Sfx Volume");
            menuList1.Add("Voice Volume");
            // This label keeps a trailing space, so any exact string comparison against it must
            // include that space.
            menuList1.Add("Color Blindness ");
            menuList1.Add("Full Screen");
           
            return menuList1;
        }


    }
        }
