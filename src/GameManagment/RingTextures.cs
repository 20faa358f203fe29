/*
 * Loads the six menu ring textures, ring3a to ring3f, through the game's content manager and
 * returns them in that order as one list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzleGame.GameManagment
{
    class RingTextures
    {
        /// <summary>
        /// Kept as a field and never cleared here, so each call to loadTextures appends six more
        /// entries and returns this same list object.
        /// </summary>
        List<Texture2D> lists = new List<Texture2D>();
        public List<Texture2D> loadTextures()
        {
			Texture2D ring3a = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/Rings/ring3a");
			Texture2D ring3b = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/Rings/ring3b");
			Texture2D ring3c = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/Rings/ring3c");
			Texture2D ring3d = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/Rings/ring3d");
			Texture2D ring3e = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/Rings/ring3e");
            Texture2D ring3f = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/Menu/Rings/ring3f");
					

            lists.Add(ring3a);
            lists.Add(ring3b);
            lists.Add(ring3c);
            lists.Add(ring3d);
            lists.Add(ring3e);
            lists.Add(ring3f);
            return lists;
        }
    }
}
