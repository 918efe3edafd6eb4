/*
 * Builds a "Save Scene?" menu whose first entry is a NoSaveEntry followed by SaveToEntry items
 * numbered 1 to 7, eight entries in all. Input handling and fade updates come unchanged from
 * MenuScreen; only Draw differs, with tighter spacing and a different title placement.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class SaveMenu : MenuScreen
    {
        public SaveMenu()
            : base("Save Scene?")
        {
            Add(new NoSaveEntry());
            // i runs 1 to 7, giving seven save slots after the no-save entry at index 0.
            for(int i = 1; i < 8; i++)
            {
                Add(new SaveToEntry(i));
            }
        }

        /// <summary>
        /// Entries start at (580, 200) and step 50 pixels, so the eighth lands at y 550 instead of
        /// the 620 that the base spacing of 60 would give.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Draw each menu entry in turn.
            Vector2 position = new Vector2(580, 200);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = (i == selectedEntry);

                menuEntry.Draw(spriteBatch, position, isSelected, gameTime);

                position.Y += 50;
            }

            // Draw the menu title
            Vector2 titlePosition = new Vector2(590, 130);
            // The origin is scaled along with the text, so at 1.25 it shifts the title 75 pixels
            // left and 50 up, putting its top-left near (515, 80).
            Vector2 titleOrigin = new Vector2(60, 40);
            Color titleColor = Color.Black;
            float titleScale = 1.25f;

            spriteBatch.DrawString(titleFont, menuTitle, titlePosition, titleColor,
                0, titleOrigin, titleScale, SpriteEffects.None, 0);
        }
    }
}
