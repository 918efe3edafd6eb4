/*
 * Edits the settings of one selected game object through a fixed list of entries. HandleInput runs
 * each frame with the gamepad's current and previous states: a fresh A press lets every entry act
 * on the object, then every entry refreshes its values from it. Draw shows the entries only while
 * display is set, and otherwise shows a prompt to select an object; Reset hides the menu again.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class GameObjectMenu
    {
        //All entries
        List<GameObjectEntry> entries = new List<GameObjectEntry>();

        public bool display = false;

        /// <summary>
        /// Set on each HandleInput call from the object's type; Draw uses it to decide whether the
        /// last entry appears.
        /// </summary>
        bool isCircle = false;

        public GameObjectMenu()
        {
            //Add all menu entries
            entries.Add(new GroupEntry("Group:", new Vector2(128, 255), 0, 20, 1));
            entries.Add(new BoolEntry("Stationary:", "Yes", "No", new Vector2(128, 280)));
            entries.Add(new AdjustableEntry("Friction:", new Vector2(128, 315), 0, 1, 0.1f));
            entries.Add(new AdjustableEntry("Bounciness:", new Vector2(128, 340), 0, 1, 0.1f));
            entries.Add(new AdjustableEntry("Density:", new Vector2(128, 365), 0.0001f, 0.001f, 0.0001f));
            entries.Add(new BoolEntry("Visible:", "Yes", "No", new Vector2(128, 400)));
            entries.Add(new ColorEntry("Color:", new Vector2(128, 425), -1, 360, 10));
            entries.Add(new BoolEntry("Motor:", "On", "Off", new Vector2(128, 460)));
            entries.Add(new DirectionEntry("Direction:", Global.DirectionTexture, new Vector2(158, 485)));
            entries.Add(new AdjustableEntry("Speed:", new Vector2(158, 510), 0, 10, 1));
            entries.Add(new AdjustableEntry("Strength:", new Vector2(158, 535), 0, 2000000f, 200000f));
            entries.Add(new ActionEntry("Copy", new Vector2(128, 595)));
            entries.Add(new ActionEntry("Remove", new Vector2(128, 620)));
            // This entry stays last in the list even though it is drawn above Copy, because Draw
            // shows the final entry only for circles; adding entries after it would hide a
            // different one.
            entries.Add(new ActionEntry("Add Center Joint", new Vector2(128, 570)));
        }

        public void HandleInput(GamePadState currInput, GamePadState prevInput, GameObject gameObject)
        {
            // A null object is not a Circle, so a null object also clears the flag.
            if (gameObject is Circle)
                isCircle = true;
            else
                isCircle = false;

            if (gameObject != null)
            {
                // True only on the frame A goes down, so holding the button applies an entry once;
                // each entry also receives its index in the list.
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                    for (int a = 0; a < entries.Count; a++)
                        entries[a].Update(gameObject, a);

                for (int a = 0; a < entries.Count; a++)
                    entries[a].UpdateValues(gameObject, a);
            }
        }

        //Draw entries
        public void Draw(SpriteBatch spriteBatch)
        {
            if (display)
            {
                // Stops one short of the end so the circle-only joint entry can be handled below.
                for (int a = 0; a < entries.Count - 1; a++)
                    entries[a].Draw(spriteBatch, a);

                if (isCircle)
                    entries[entries.Count - 1].Draw(spriteBatch, entries.Count - 1);
            }
            else
            {
                spriteBatch.DrawString(Global.ArialFont, "Select Object", new Vector2(162, 400), Color.Black);
                spriteBatch.DrawString(Global.ArialFont, "To Edit", new Vector2(200, 425), Color.Black);
            }
        }

        public void Reset()
        {
            display = false;
            isCircle = false;
        }
    }
}
