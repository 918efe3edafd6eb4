/*
 * Builds a load menu of one NoEntry followed by seven numbered LoadEntry items, and draws them as
 * a column under a scaled title.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Physics_Playground;

namespace Physics_Playground
{
    public class LoadMenu: MenuScreen
    {
        public LoadMenu()
            : base("Load Scene?")
        {
            Add(new NoEntry());
            // i runs from 1 to 7, giving eight entries with NoEntry at index 0.
            for (int i = 1; i < 8; i++)
            {
                Add(new LoadEntry(i));
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            Vector2 position = new Vector2(520, 160);
            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool selected = (i == selectedEntry);
                menuEntries[i].Draw(spriteBatch, position, selected, gameTime);
                // Rows are 60 pixels apart, so the last entry sits at y 580.
                position.Y += 60;
            }
            // Draw the title at the top of the screen
            Vector2 titlePosition = new Vector2(420, 60);
            Color titleColor = Color.Black;
            float titleScale = 1.25f;

            spriteBatch.DrawString(titleFont, menuTitle, titlePosition, titleColor, 0,
                Vector2.Zero, titleScale, SpriteEffects.None, 0);
        }
    }
}
