using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    /// <summary>
    /// Pause screen with three entries drawn as a vertical list under a scaled "Paused" title.
    /// </summary>
    public class LevelPauseMenu : MenuScreen
    {
        /// <summary>
        /// Constructor for the Pause menu screen.
        /// </summary>
        public LevelPauseMenu()
            : base("Paused")
        {
            // Entry order sets the selection index, so resume is index 0, help 1 and quit 2.
            Add(new ResumeEntry());
            Add(new LevelHelpEntry());
            Add(new QuitEntry());
        }

        /// <summary>
        /// Overide the Draw class to fit our desires
        /// </summary>
        /// <param name="spriteBatch">SpriteBatch object used to Draw methods</param>
        /// <param name="gameTime">Microsoft built in timing class</param>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Start drawing the menu items below the title
            Vector2 menuPosition = new Vector2(580, 200);
            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool isSelected = i == selectedEntry;
                menuEntries[i].Draw(spriteBatch, menuPosition, isSelected, gameTime);
                // Each entry sits 50 pixels below the previous one, starting at y 200.
                menuPosition.Y += 50;
            }

            // Draw the title "Paused"
            Vector2 position = new Vector2(640, 130);
            // The origin offsets the title so it lands roughly centered on x 640 when scaled by
            // 1.25.
            Vector2 origin = new Vector2(60, 40);
            Color color = Color.Black;
            const float scale = 1.25f;
            spriteBatch.DrawString(titleFont, menuTitle, position, color, 0, origin, scale, SpriteEffects.None, 0);
        }
    }
}
