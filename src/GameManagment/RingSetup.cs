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
        /// These lists are fields that persist between calls. Each loader except loadRings and
        /// loadAnglesCredits clears its list first, so repeat calls return the same entries.
        /// </summary>
        List<Rings> lists = new List<Rings>();
        List<float> floatLists = new List<float>();
        List<string> menuList = new List<string>();
        List<float> floatLists1 = new List<float>();
        List<string> menuList1 = new List<string>();
        List<float> floatLists2 = new List<float>();
        List<string> menuList2 = new List<string>();


        /// <summary>
        /// The rings are added from ring5 down to ring0, so index 0 of the result is ring5.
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

            lists.Add(ring5); //first
            lists.Add(ring4); //second
            lists.Add(ring3); //third
            lists.Add(ring2); //forth
            lists.Add(ring1); //fifth
            lists.Add(ring0); //last
            
            return lists;
        }

        /// <summary>
        /// Angles are in radians, in eighths of a turn: 3/8, 4/8, about 0, 1/8, 6/8, 2/8. There are
        /// six entries, paired by index with the six labels from loadMainMenuOptions.
        /// </summary>
        public List<float> loadAnglesMain()
        {
            floatLists.Clear();
            float circle = (float)(Math.PI * 2);

            float pos1 = circle / 8 * 3;
            float pos2 = circle / 8 * 4;


            float pos4 = 0.01f;
            float pos5 = circle / 8 * 1;

            float pos6 = circle / 8 * 6;
            float pos7 = circle / 8 * 2;

            floatLists.Add(pos1);//first
            floatLists.Add(pos2);//second

            floatLists.Add(pos4);//third
            floatLists.Add(pos5);//fourth
            floatLists.Add(pos6);//fifth
            floatLists.Add(pos7);//last
            
            return floatLists;
        }

        /// <summary>
        /// Five angles in sixteenths of a turn: 2/16, 1/16, about 0, 15/16, 14/16. That spreads
        /// them in 22.5° steps either side of zero, one per credit name.
        /// </summary>
        public List<float> loadAnglesCredits()
        {

            float circle = (float)(Math.PI * 2);

            float pos1 = (circle / 16) * 2;
            float pos2 = circle / 16;
            float pos3 = 0.01f;
            float pos4 = (circle / 16) * 15;
            float pos5 = (circle / 16) * 14;
            floatLists2.Add(pos1);//first
            floatLists2.Add(pos2);
            floatLists2.Add(pos3);
            floatLists2.Add(pos4);//fourth
            floatLists2.Add(pos5);//last
            return floatLists2;
        }

        /// <summary>
        /// Six angles starting a quarter turn in, with steps of half a turn split into 7 parts: b ≈
        /// 0.449, so the first is about 2.02 rad and the last about 4.26 rad. One angle goes to
        /// each option label.
        /// </summary>
        public List<float> loadAnglesOptions()
        {
            floatLists1.Clear();
            float circle = (float)(Math.PI * 2);
            float d = (float)circle / 4;
            float b = (float)(circle / 2) / 7;

            float pos7 = (float)((b * 6) + d);
            float pos21 = (float)b + d;
            float pos3 = (float)((b * 2) + d);
             float pos4 = (float)((b * 3) + d);
             float pos5 = (float)((b * 4) + d);
             float pos6 = (float)((b * 5) + d);

            floatLists1.Add(pos21);
            floatLists1.Add(pos3);
            floatLists1.Add(pos4);
            floatLists1.Add(pos5);
            floatLists1.Add(pos6);
            floatLists1.Add(pos7);

            return floatLists1;
        }

        /// <summary>
        /// The label order must match the angle order in loadAnglesMain, since both are paired by
        /// index.
        /// </summary>
        public List<string> loadMainMenuOptions()
        {
            menuList.Clear();

            string h = "High Scores";
            string c = "Options";
            string x = "Credits";
            string p = "Casual Mode";
            string o = "Quit Game";
            string m = "Tutorial";

            menuList.Add(h);
            menuList.Add(c);
            menuList.Add(x);
            menuList.Add(p);
            menuList.Add(o);
            menuList.Add(m);
            return menuList;
        }


        public List<string> loadMainMenuCredits()
        {
            menuList2.Clear();
            string a = "Alex Morgan";
            string w = "Jamie Lowe";
            string r = "Chris Dalton";
            string s = "Pat Keane";
            string d = "Robin Ashford";

            menuList2.Add(a);//first
            menuList2.Add(w);
            menuList2.Add(r);
            menuList2.Add(s);
            menuList2.Add(d);//last
            

            return menuList2;
        }


        /// <summary>
        /// The six labels are paired by index with the angles from loadAnglesOptions.
        /// </summary>
        public List<string> loadOptions()
        {
            menuList1.Clear();

            string A = "Difficulty";
            string B = "Music Volume";
            string C = "Sfx Volume";
            string D = "Voice Volume";
            string Q = "Color Blindness ";
            string W = "Full Screen";

            menuList1.Add(A);
            menuList1.Add(B);
            menuList1.Add(C);
            menuList1.Add(D);
            menuList1.Add(Q);
            menuList1.Add(W);
           
            return menuList1;
        }


    }
        }
