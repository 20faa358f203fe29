/*
 * Plays a short burst of circuit-board strip animations and draws a fixed control ring centred on
 * the scene offset. LoadContent fills a single list with 11 RHS, 11 LHS and 6 TOP strips, in that
 * order, then assigns each one a speed by its list index. LoadContent must therefore run before
 * the strips can move, and the speed table depends on that load order. StartAnim starts an 800
 * countdown. While it runs, Update advances every strip and Draw renders them; once it ends, the
 * strips are neither updated nor drawn. The ring is drawn by its own method regardless of the
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzleGame.GameObjects.Animation
{
    public class PCBAnimations
    {
        Scene scene;
        bool resetPos;

        //List of all single strips
        List<PCB> pcbList = new List<PCB>();

        //System Control Ring
        public Texture2D systemControlRing;
        private Vector2 systemControlRingCentre;
        private Rectangle systemControlRingRect;

        //Timer for how long the animation runs
        CountDownTimer stopAnimTimer = new CountDownTimer();

        public PCBAnimations(Scene _scene)
        {
            scene = _scene;
            // Marking the timer as ended at construction keeps the strips idle and invisible until
            // StartAnim is called.
            stopAnimTimer.TimerEnded = true;
            systemControlRing = scene.content.Load<Texture2D>("Assets/Textures/MainScene/PCBAnimations/SystemControl/SystemControlRing");
            // The ring's centre, found by integer division, is used as its draw origin so the ring
            // is centred on the scene offset.
            systemControlRingCentre = new Vector2(systemControlRing.Width / 2, systemControlRing.Height / 2);
            systemControlRingRect = new Rectangle(0, 0, systemControlRing.Width, systemControlRing.Height);
        }

        public void LoadContent()
        {
            //RHS Animations
            for (int i = 1; i < 12; i++)
            {
                Texture2D texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/PCBAnimations/RHS/RHS" + i);
                PCB pcb = new PCB(texture, "RHS", i);
                pcbList.Add(pcb);
            }

            //LHS Animations
            for (int i = 1; i < 12; i++)
            {
                Texture2D texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/PCBAnimations/LHS/LHS" + i);
                PCB pcb = new PCB(texture, "LHS", i);
                pcbList.Add(pcb);
            }

            //TOP Animations
            for (int i = 1; i < 7; i++)
            {
                Texture2D texture = scene.content.Load<Texture2D>("Assets/Textures/MainScene/PCBAnimations/TOP/TOP" + i);
                PCB pcb = new PCB(texture, "TOP", i);
                pcbList.Add(pcb);
            }

            //Random Speeds
            pcbList.ElementAt(0).speed = 8;//RHS1
            pcbList.ElementAt(1).speed = 5;//RHS2
            pcbList.ElementAt(2).speed = 4;//RHS3
            pcbList.ElementAt(3).speed = 3;//RHS4
            pcbList.ElementAt(4).speed = 3;//RHS5
            pcbList.ElementAt(5).speed = 5;//RHS6
            pcbList.ElementAt(6).speed = 6;//RHS7
            pcbList.ElementAt(7).speed = 3;//RHS8
            pcbList.ElementAt(8).speed = 7;//RHS9
            pcbList.ElementAt(9).speed = 1;//RHS10
            pcbList.ElementAt(10).speed = 5;//RHS11

            pcbList.ElementAt(11).speed = 4;//LHS12
            pcbList.ElementAt(12).speed = 7;//LHS13
            pcbList.ElementAt(13).speed = 3;//LHS14
            pcbList.ElementAt(14).speed = 8;//LHS15
            pcbList.ElementAt(15).speed = 4;//LHS16
            pcbList.ElementAt(16).speed = 5;//LHS17
            pcbList.ElementAt(17).speed = 3;//LHS18
            pcbList.ElementAt(18).speed = 6;//LHS19
            pcbList.ElementAt(19).speed = 4;//LHS20
            pcbList.ElementAt(20).speed = 6;//LHS21
            pcbList.ElementAt(21).speed = 4;//LHS22

            pcbList.ElementAt(22).speed = 1;//TOP23
            pcbList.ElementAt(23).speed = 3;//TOP24
            pcbList.ElementAt(24).speed = 3;//TOP25
            pcbList.ElementAt(25).speed = 2;//TOP26
            pcbList.ElementAt(26).speed = 2;//TOP27
            pcbList.ElementAt(27).speed = 4;//TOP28
        }

        public void Update(GameTime gameTime)
        {
            // The timer advances every frame, whether or not the strips are moving.
            stopAnimTimer.Update(gameTime);

            if (!stopAnimTimer.TimerEnded)
            {
                foreach (PCB pcb in pcbList)
                {
                    pcb.Update(gameTime);
                }
            }
        }

        public void StartAnim()
        {
            // Strips update and draw until this countdown ends.
            stopAnimTimer.StartTimer(800);
        }

        public void DrawSystemControl(SpriteBatch classSprite)
        {
            // Draws the whole texture around its centre at scale 1 with no rotation, on layer
            // depth 1.
            classSprite.Draw(systemControlRing, Scene.SceneOffSet, systemControlRingRect, Color.White, 0f, systemControlRingCentre, 1, SpriteEffects.None, 1);
        }

        public void Draw(SpriteBatch classSprite)
        {
            // Once the timer ends, the strips disappear in whatever position they last reached.
            if (!stopAnimTimer.TimerEnded)
            {
                foreach (PCB pcb in pcbList)
                {
                    pcb.Draw(classSprite);
                }
            }
        }


    }
}
