/*
 * Builds the spring editing panel: four entries are created in a fixed order, and each is passed
 * its list index as the property it edits. HandleInput forwards a fresh A press to every entry's
 * Update, then has every entry re-read the spring so that Draw shows current values. Draw shows
 * the entries only while display is set, and otherwise shows a prompt.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class GameSpringMenu
    {
        public bool display = false;

        /// <summary>
        /// An entry's position in this list is the property number it receives, so reordering or
        /// inserting entries changes what each one edits.
        /// </summary>
        private List<GameSpringEntry> entries = new List<GameSpringEntry>();

        public GameSpringMenu()
        {
            entries.Add(new SpringBoolEntry("Visible:", "Yes", "No", new Vector2(128, 265)));
            entries.Add(new SpringAdjustableEntry("Constant:", new Vector2(128, 300), 0, 2000, 200));
            entries.Add(new SpringAdjustableEntry("Damping:", new Vector2(128, 325), 0, 30, 3));
            entries.Add(new SpringActionEntry("Remove", new Vector2(128, 360)));
        }

        public void HandleInput(GamePadState currInput, GamePadState prevInput, GameSpring gameSpring)
        {
            // With no spring selected, nothing is updated or refreshed.
            if (gameSpring != null)
            {
                // If A is down, edit the selected properties appropriately.
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    // This is reached only on the frame A goes from up to down, so holding A acts
                    // once rather than every frame.
                    for (int i = 0; i < entries.Count; i++)
                    {
                        entries[i].Update(gameSpring, i);
                    }
                }

                // Update the values.
                for (int i = 0; i < entries.Count; i++)
                {
                    // Values are read after the updates, so a change made this frame is shown in
                    // the same frame's Draw.
                    entries[i].UpdateValues(gameSpring, i);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (display == true)
            {
                for (int i = 0; i < entries.Count; i++)
                {
                    entries[i].Draw(spriteBatch, i);
                }
            }
            else
            {
                spriteBatch.DrawString(Global.ArialFont, "Select Spring", new Vector2(162, 400), Color.Black);
                spriteBatch.DrawString(Global.ArialFont, "To Edit", new Vector2(200, 425), Color.Black);
            }
        }

        /// <summary>
        /// Resets the display to display "Select a spring to edit"
        /// </summary>
        public void Reset()
        {
            display = false;
        }
    }
}
