/*
 * Turns the mouse position over a colour-coded texture, or WASD keys, into selection and movement
 * of the scene's main rectangle and its four big corner rectangles. The constructor copies the
 * texture's pixels once into a 2D array. Each Update then reads the pixel under the cursor and
 * sets the direction and corner flags. After that it runs MoveMainSelectorRectReset,
 * SelectMainRect, SelectBigRects and ResetControls in that order. ResetControls sets
 * scene.isOperating from the nodes' dropping state, and this blocks movement and corner selection,
 * but only from the next frame. Two static flags are shared by every instance: one switches the
 * mouse mode and one freezes all input handling.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using PuzzleGame.GameManagment;

namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// Holds input state between frames in public fields. The same flags can be set by the mouse,
    /// by keys, or read by other code.
    /// </summary>
    class Controls
    {
        /// <summary>
        /// Index into scene.nodesList of the last node found dropping; ResetControls uses it to
        /// tell when that node has finished.
        /// </summary>
        public int operatingNode;
        public Scene scene;
        public Texture2D refMap;
        /// <summary>
        /// Pixel colours of refMap indexed as [x, y], filled once by ExtractPixelData so each
        /// frame's lookup needs no texture read.
        /// </summary>
        private Color[,] pixlesMapRef;
        /// <summary>
        /// Screen position of the colour map's top-left corner; LoadContent adds 40 to each axis,
        /// so calling it twice shifts the hit area twice.
        /// </summary>
        public Vector2 controlScreenOffset;
        /// <summary>
        /// Colour under the cursor from the last in-bounds mouse sample; it keeps its old value
        /// while the cursor is outside the map.
        /// </summary>
        public Color mapColour;

        public bool mainUp = false;
        public bool mainDown = false;
        public bool mainLeft = false;
        public bool mainRight = false;

        /// <summary>
        /// Mouse-driven corner requests read by SelectBigRects; every branch in Update sets at most
        /// one of them true.
        /// </summary>
        public bool bigTopLeft = false;
        public bool bigTopRight = false;
        public bool bigBottomRight = false;
        public bool bigBottomLeft = false;

        /// <summary>
        /// Static, so it is shared by every Controls instance. When true, the colour under the
        /// cursor alone decides whether the main rectangle is selected, and SelectMainRect ignores
        /// Space and the middle button.
        /// </summary>
        public static bool spaceBarSetting = false;

        /// <summary>
        /// Static; while true, Update returns without touching any flag or the scene, so all flags
        /// keep their last values.
        /// </summary>
        public static bool freezeControls = false;

        public bool mainMovedDown = false;

        /// <summary>
        /// The scene's content manager must be ready here, because the texture is loaded and its
        /// pixels copied during construction.
        /// </summary>
        public Controls(Vector2 offset, Scene scene)
        {
            this.scene = scene;
            refMap = scene.content.Load<Texture2D>("Assets/Textures/MainScene/ColourMap/colourMap");
            pixlesMapRef = ExtractPixelData(refMap);
            controlScreenOffset = offset;
        }

        public void LoadContent()
        {
            // Moves the hit area 40 pixels right and down from the offset given to the
            // constructor.
            controlScreenOffset.X += 40;
            controlScreenOffset.Y += 40;
        }

        public void Update(GameTime gameTime)
        {
            if (!freezeControls)
            {
                // The mouse is sampled only when no controller is online; otherwise this method
                // leaves the flags as they were.
                if (!XboxControls.ControlerOnline)
                {
                    MouseState mouseState = Mouse.GetState();
                    // The bounds are strict, so the last column and row (index Width and Height)
                    // are never reached. With an X offset of 40 and a 100-pixel-wide map, screen X
                    // 41 to 139 passes, giving columns 1 to 99, and column 0 is never sampled.
                    if (mouseState.Y > controlScreenOffset.Y && mouseState.Y < refMap.Height + (int)controlScreenOffset.Y && mouseState.X > controlScreenOffset.X && mouseState.X < refMap.Width + (int)controlScreenOffset.X)
                    {
                        // Converts screen coordinates to map-local ones; the strict bounds above
                        // keep both indices inside the array.
                        Color colour = pixlesMapRef[mouseState.X - (int)controlScreenOffset.X, mouseState.Y - (int)controlScreenOffset.Y];
                        Vector2 mousePos = new Vector2(mouseState.X - (int)controlScreenOffset.X, mouseState.Y - (int)controlScreenOffset.Y);
                        mapColour = colour;

                        //Colour Selection
                        if (!spaceBarSetting)
                        {
                            //MainRect
                            if (scene.mainRectangle.isSelected)
                            {
                                // In the default mode the colours only steer the main rectangle
                                // while it is already selected (Space or middle button held). Each
                                // listed RGBA value sets one direction, or two for the diagonal
                                // colours.
                                if (colour.Equals(new Color(212, 85, 0, 255)))
                                {
                                    mainUp = true; mainDown = false; mainLeft = false; mainRight = false;

                                }
                                else if (colour.Equals(new Color(0, 0, 0, 0)))
                                {
                                    mainUp = false; mainDown = true; mainLeft = false; mainRight = false;

                                }
                                else if (colour.Equals(new Color(255, 170, 170, 255)))
                                {
                                    mainUp = false; mainDown = false; mainLeft = false; mainRight = true;

                                }
                                else if (colour.Equals(new Color(255, 179, 128, 255)))
                                {
                                    mainUp = false; mainDown = false; mainLeft = true; mainRight = false;

                                }
                                //DOWN RIGHT CORNER
                                else if (colour.Equals(new Color(82, 138, 150, 255)))
                                {
                                    mainUp = true; mainDown = false; mainLeft = false; mainRight = true;

                                }
                                else if (colour.Equals(new Color(53, 101, 177, 255))) // 53, 101, 177
                                {
                                    mainUp = false; mainDown = true; mainLeft = false; mainRight = true;

                                }
                                //DOWN LEFT CORNER
                                else if (colour.Equals(new Color(119, 186, 233, 255)))
                                {
                                    mainUp = false; mainDown = true; mainLeft = true; mainRight = false;

                                }
                                else if (colour.Equals(new Color(0, 216, 128, 255))) // 0, 216 ,128
                                {
                                    mainUp = true; mainDown = false; mainLeft = true; mainRight = false;
                                }
                                else
                                {
                                    // Any colour not listed clears all four directions, so
                                    // MoveMainSelectorRectReset returns the rectangle to its
                                    // centre.
                                    mainUp = false; mainDown = false; mainLeft = false; mainRight = false;
                                }
                            }
                            //---------------------------------- Select Big Rectangle -----------------------------------//

                            //TopLeft
                            else if (mousePos.X < 205 && mousePos.Y < 185)
                            {
                                // When the main rectangle is not selected, the cursor's quadrant
                                // picks a corner, split at local (205, 185). The comparisons are
                                // strict, so a point exactly on a split line, such as (205, 50),
                                // matches no quadrant and falls to the final else, which clears
                                // all four.
                                bigTopLeft = true;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                            }
                            //TopRight
                            else if (mousePos.X > 205 && mousePos.Y < 185)
                            {
                                bigTopLeft = false;
                                bigTopRight = true;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                            }
                            //BottomRight
                            else if (mousePos.X > 205 && mousePos.Y > 185)
                            {
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = true;
                                bigBottomLeft = false;
                            }
                            //BottomLeft
                            else if (mousePos.X < 205 && mousePos.Y > 185)
                            {
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = true;
                            }
                            else
                            {
                                // Reached only on the split lines; clears every corner request.
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                            }
                        }
                        else //Space Bar is On
                        {
                            //MainRect
                            if (colour.Equals(new Color(212, 85, 0, 255)))
                            {
                                // In space-bar mode the colour both picks the direction and
                                // selects the main rectangle, and it clears all corner requests so
                                // that only the main rectangle is active.
                                mainUp = true; mainDown = false; mainLeft = false; mainRight = false;
                                bigTopLeft = false; bigTopRight = false; bigBottomRight = false; bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            else if (colour.Equals(new Color(0, 0, 0, 0)))
                            {
                                mainUp = false; mainDown = true; mainLeft = false; mainRight = false;
                                bigTopLeft = false; bigTopRight = false; bigBottomRight = false; bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            else if (colour.Equals(new Color(255, 170, 170, 255)))
                            {
                                mainUp = false; mainDown = false; mainLeft = false; mainRight = true;
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            else if (colour.Equals(new Color(255, 179, 128, 255)))
                            {
                                mainUp = false; mainDown = false; mainLeft = true; mainRight = false;
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            //DOWN RIGHT CORNER
                            else if (colour.Equals(new Color(82, 138, 150, 255)))
                            {
                                mainUp = true; mainDown = false; mainLeft = false; mainRight = true;
                                bigTopLeft = false; bigTopRight = false; bigBottomRight = false; bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            else if (colour.Equals(new Color(53, 101, 177, 255)))
                            {
                                mainUp = false; mainDown = true; mainLeft = false; mainRight = true;
                                bigTopLeft = false; bigTopRight = false; bigBottomRight = false; bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            //DOWN LEFT CORNER
                            else if (colour.Equals(new Color(119, 186, 233, 255)))
                            {
                                mainUp = false; mainDown = true; mainLeft = true; mainRight = false;
                                bigTopLeft = false; bigTopRight = false; bigBottomRight = false; bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            else if (colour.Equals(new Color(0, 216, 128, 255)))
                            {
                                mainUp = true; mainDown = false; mainLeft = true; mainRight = false;
                                bigTopLeft = false; bigTopRight = false; bigBottomRight = false; bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            else if (colour.Equals(new Color(255, 85, 85, 255)))
                            {
                                // This colour selects the main rectangle with no direction, so the
                                // rectangle stays at or returns to its centre position.
                                mainUp = false; mainDown = false; mainLeft = false; mainRight = false;
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                                scene.mainRectangle.isSelected = true;
                            }
                            //TL
                            else if (colour.Equals(new Color(128, 0, 0, 255)))
                            {
                                // Each of these four colours deselects the main rectangle and
                                // requests exactly one corner.
                                mainUp = false; mainDown = false; mainLeft = false; mainRight = false;
                                bigTopLeft = true;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                                scene.mainRectangle.isSelected = false;
                            }
                            //TR
                            else if (colour.Equals(new Color(166, 90, 167, 255)))
                            {
                                mainUp = false; mainDown = false; mainLeft = false; mainRight = false;
                                bigTopLeft = false;
                                bigTopRight = true;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                                scene.mainRectangle.isSelected = false;
                            }
                            //BR
                            else if (colour.Equals(new Color(0, 255, 0, 255)))
                            {
                                mainUp = false; mainDown = false; mainLeft = false; mainRight = false;
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = true;
                                bigBottomLeft = false;
                                scene.mainRectangle.isSelected = false;
                            }
                            //BL
                            else if (colour.Equals(new Color(194, 185, 165, 255)))
                            {
                                mainUp = false; mainDown = false; mainLeft = false; mainRight = false;
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = true;
                                scene.mainRectangle.isSelected = false;
                            }
                            else
                            {
                                // An unlisted colour in this mode deselects the main rectangle and
                                // clears every request.
                                mainUp = false; mainDown = false; mainLeft = false; mainRight = false;
                                bigTopLeft = false;
                                bigTopRight = false;
                                bigBottomRight = false;
                                bigBottomLeft = false;
                                scene.mainRectangle.isSelected = false;
                            }
                        }
                    }
                    else
                    {
                        // Outside the map all flags are cleared, but
                        // scene.mainRectangle.isSelected is left unchanged.
                        mainUp = false; mainDown = false; mainLeft = false; mainRight = false;
                        bigTopLeft = false;
                        bigTopRight = false;
                        bigBottomRight = false;
                        bigBottomLeft = false;
                    }
                }

                //-------Mouse Selection Ends--------//
                MoveMainSelectorRectReset();
                // The order matters: movement runs before SelectMainRect. In the default mode, a
                // frame in which Space is released moves the rectangle and then snaps it back to
                // returnPos.
                SelectMainRect();
                SelectBigRects();
                ResetControls();
            }
        }


        //------------------- Big-Rect Controls ------------------//
        public void MoveMainSelectorRectReset()
        {
            // Moves the main rectangle one 70-pixel step from Scene.SceneOffSet while a key or
            // flag is held, and steps it back when released. For example, with the offset X at 100
            // and the rectangle at 100, holding D moves it to 170. On later frames, X equal to 170
            // skips the first branch, and releasing D returns it to 100. If D and A are both held,
            // the right step and then the left step run in the same frame, so the rectangle stays
            // at 100.
            if (scene.mainRectangle.isSelected && scene.isOperating == false)
            {
                //Main Right
                if (scene.mainRectangle.position.X < Scene.SceneOffSet.X +70)
                {
                    // The keyboard is sampled separately in each branch, so each axis check uses
                    // the state at the moment it runs.
                    KeyboardState keyboardState = Keyboard.GetState();
                    if (keyboardState.IsKeyDown(Keys.D) || mainRight == true)
                    {
                        scene.mainRectangle.position = scene.mainRectangle.position + new Vector2(70, 0);
                        scene.mainRectangle.moved = true;
                        scene.mainRectangle.hasMoved = false;
                    }
                }
                //Inititla Pos Right
                else if (scene.mainRectangle.position.X  == Scene.SceneOffSet.X +70 )
                {
                    KeyboardState keyboardState = Keyboard.GetState();
                    if (keyboardState.IsKeyUp(Keys.D) && mainRight == false)
                    {
                        scene.mainRectangle.position = scene.mainRectangle.position - new Vector2(70, 0);
                        // moved is cleared only here and in the other step-back branches, so it
                        // stays true while the rectangle is off centre.
                        scene.mainRectangle.moved = false;
                    }
                }

                //Main Down
                if (scene.mainRectangle.position.Y < Scene.SceneOffSet.Y + 70)
                {
                    KeyboardState keyboardState = Keyboard.GetState();
                    if (keyboardState.IsKeyDown(Keys.S) || mainDown == true)
                    {
                        scene.mainRectangle.position = scene.mainRectangle.position + new Vector2(0, 70);
                        scene.mainRectangle.moved = true;
                    }
                }
                //Initial Pos Down
                else if (scene.mainRectangle.position.Y == Scene.SceneOffSet.Y + 70)
                {
                    KeyboardState keyboardState = Keyboard.GetState();
                    if (keyboardState.IsKeyUp(Keys.S) && mainDown == false)
                    {
                        scene.mainRectangle.position = scene.mainRectangle.position - new Vector2(0, 70);
                        scene.mainRectangle.moved = false;
                    }
                }


                //Main Left
                if (scene.mainRectangle.position.X > Scene.SceneOffSet.X - 70)
                {
                    KeyboardState keyboardState = Keyboard.GetState();
                    if (keyboardState.IsKeyDown(Keys.A) || mainLeft == true)
                    {
                        scene.mainRectangle.position = scene.mainRectangle.position - new Vector2(70, 0);
                        scene.mainRectangle.moved = true;
                    }
                }
                //Initial Pos Left
                else if (scene.mainRectangle.position.X == Scene.SceneOffSet.X - 70)
                {
                    KeyboardState keyboardState = Keyboard.GetState();
                    if (keyboardState.IsKeyUp(Keys.A) && mainLeft == false)
                    {
                        scene.mainRectangle.position = scene.mainRectangle.position + new Vector2(70, 0);
                        scene.mainRectangle.moved = false;
                    }
                }

                //Main Up
                if (scene.mainRectangle.position.Y > Scene.SceneOffSet.Y - 70)
                {
                    KeyboardState keyboardState = Keyboard.GetState();
                    if (keyboardState.IsKeyDown(Keys.W) || mainUp == true)
                    {
                        scene.mainRectangle.position = scene.mainRectangle.position - new Vector2(0, 70);
                        scene.mainRectangle.moved = true;
                    }
                }
                //Initial Pos UP
                else if (scene.mainRectangle.position.Y == Scene.SceneOffSet.Y - 70)
                {
                    KeyboardState keyboardState = Keyboard.GetState();
                    if (keyboardState.IsKeyUp(Keys.W) && mainUp == false)
                    {
                        scene.mainRectangle.position = scene.mainRectangle.position + new Vector2(0, 70);
                        scene.mainRectangle.moved = false;
                    }
                }
            }
        }

        public void SelectMainRect()
        {
            // Applies only without a controller and only in the default mode; in space-bar mode,
            // selection comes from the colour map in Update.
            if (!XboxControls.ControlerOnline)
            {
                if (!spaceBarSetting)
                {
                    // Selection lasts only while Space or the middle button is held, because this
                    // runs every frame and releasing goes to the else branch.
                    if (Keyboard.GetState().IsKeyDown(Keys.Space) || Mouse.GetState().MiddleButton == ButtonState.Pressed)
                    {
                        // Selecting the main rectangle clears all four scene corner flags, so
                        // SelectBigRects sees a clean state when the main rectangle is released.
                        scene.mainRectangle.isSelected = true;
                        scene.mainRectangle.hasMoved = true;
                        scene.TLselected = false;
                        scene.TRselected = false;
                        scene.BRselected = false;
                        scene.BLselected = false;

                    }
                    else
                    {
                        // Releasing puts the rectangle back at returnPos, whatever step
                        // MoveMainSelectorRectReset applied this frame.
                        scene.mainRectangle.position = scene.mainRectangle.returnPos;
                        scene.mainRectangle.isSelected = false;
                        scene.mainRectangle.hasMoved = false;
                    }
                }


            }
        }

        public void SelectBigRects()
        {
            // Each rectangle is matched by its place string. A corner can change only while the
            // other three scene flags are false, so a selected corner keeps the others locked
            // until it is released.
            foreach (BigSelectionRect rect in scene.bigRectList)
            {
                if (scene.mainRectangle.isSelected == false)
                {
                    if (scene.isOperating == false)
                    {
                        //Top Left
                        if (rect.place == "TL" && scene.TRselected == false && scene.BRselected == false && scene.BLselected == false)
                        {
                            // && binds tighter than ||, so this means (A and W held) or bigTopLeft. The
                            // other three corners follow the same pattern.
                            if (Keyboard.GetState().IsKeyDown(Keys.A) && Keyboard.GetState().IsKeyDown(Keys.W) || bigTopLeft == true)
                            {
                                rect.isSelected = true;
                                scene.TLselected = true;
                            }
                            else
                            {
                                rect.isSelected = false;
                                scene.TLselected = false;
                            }
                        }
                        //Top Right
                        if (rect.place == "TR" && scene.TLselected == false && scene.BRselected == false && scene.BLselected == false)
                        {
                            if (Keyboard.GetState().IsKeyDown(Keys.W) && Keyboard.GetState().IsKeyDown(Keys.D) || bigTopRight == true)
                            {
                                rect.isSelected = true;
                                scene.TRselected = true;
                            }
                            else
                            {
                                rect.isSelected = false;
                                scene.TRselected = false;
                            }
                        }
                        //Bottom Right
                        if (rect.place == "BR" && scene.TRselected == false && scene.TLselected == false && scene.BLselected == false)
                        {
                            if (Keyboard.GetState().IsKeyDown(Keys.D) && Keyboard.GetState().IsKeyDown(Keys.S) || bigBottomRight == true)
                            {
                                rect.isSelected = true;
                                scene.BRselected = true;
                            }
                            else
                            {
                                rect.isSelected = false;
                                scene.BRselected = false;
                            }
                        }
                        //Bottom Left
                        if (rect.place == "BL" && scene.TRselected == false && scene.TLselected == false && scene.BRselected == false)
                        {
                            if (Keyboard.GetState().IsKeyDown(Keys.S) && Keyboard.GetState().IsKeyDown(Keys.A) || bigBottomLeft == true)
                            {
                                rect.isSelected = true;
                                scene.BLselected = true;
                            }
                            else
                            {
                                rect.isSelected = false;
                                scene.BLselected = false;
                            }
                        }
                    }
                }
                else
                {
                    // While the main rectangle is selected, every big rectangle is deselected, but
                    // only TLselected is cleared in the scene here; the other scene flags are
                    // cleared by SelectMainRect in the default mode.
                    rect.isSelected = false;
                    scene.TLselected = false;
                }
            }
        }



        /// <summary>
        /// Keeps scene.isOperating true while any node is dropping. This flag then blocks
        /// MoveMainSelectorRectReset and SelectBigRects.
        /// </summary>
        private void ResetControls()
        {
            //Check if a node is in the operating process
            for (int i = 0; i < scene.nodesList.Count; i++)
            {
                // If several nodes are dropping, the highest index wins, because later matches
                // overwrite operatingNode.
                if (scene.nodesList.ElementAt(i).isDropping == true)
                {
                    operatingNode = i;
                    scene.isOperating = true;
                }
            }
            //Check when node has completed it's process
            if (scene.isOperating == true)
            {
                // If the list has shrunk so that operatingNode is out of range, the check is
                // skipped and isOperating keeps its value.
                if (scene.nodesList.Count > operatingNode)
                {
                    // The scan above has just run, so this clears the flag only when no node with
                    // a higher index is dropping and the recorded node has stopped.
                    if (scene.nodesList.ElementAt(operatingNode).isDropping == false)
                    {
                        scene.isOperating = false;
                    }
                }
            }
        }

        /// <summary>
        /// GetData fills a flat array row by row, and the loop copies it into [x, y] order. With a
        /// width of 4, pixel (1, 2) comes from flat index 1 + 2 * 4 = 9.
        /// </summary>
        private Color[,] ExtractPixelData(Texture2D texture)
        {
            Color[] colours = new Color[texture.Width * texture.Height];
            texture.GetData<Color>(colours);
            Color[,] data = new Color[texture.Width, texture.Height];
            for (int i = 0; i < texture.Width; i++)
            {
                for (int j = 0; j < texture.Height; j++)
                {
                    data[i, j] = colours[i + j * texture.Width];
                }
            }
            return data;
        }

    }
}
