/*
 * Steps through three full-screen help pages with the A button. After the last page it returns to
 * the main menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class HelpMenu
    {
        /// <summary>
        /// Holds the current page, from 1 to 3.
        /// </summary>
        private int screen = 1;

        public HelpMenu()
        {

        }

        public void HandleInput(GamePadState currInput, GamePadState prevInput, ref ScreenState screenState)
        {
            // Comparing with the previous state makes this fire once per press, not every frame
            // while A is held.
            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
            {
                if (screen < 3)
                {
                    screen++;
                }
                else
                {
                    // The page goes back to 1 so the next visit starts from the first page.
                    screen = 1;
                    screenState = ScreenState.MainMenu;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Only pages 1 to 3 exist, so exactly one texture is drawn.
            switch (screen)
            {
                case 1:
                    spriteBatch.Draw(Global.helpMenuTexture1, Vector2.Zero, Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(Global.helpMenuTexture2, Vector2.Zero, Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(Global.helpMenuTexture3, Vector2.Zero, Color.White);
                    break;
            }
        }

        public void Reset()
        {
            screen = 1;
        }
    }
}
