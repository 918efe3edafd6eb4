/*
 * Steps through three full-screen help pages on A presses and, after the third, leaves for a pause
 * state chosen from the current ScreenState. The page number is its only state: Draw picks the
 * texture from it, and Reset sets it back to the first page.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class SandboxHelpMenu
    {
        /// <summary>
        /// Page number from 1 to 3; Draw draws nothing for any other value.
        /// </summary>
        private int screen = 1;

        public SandboxHelpMenu()
        {
            
        }

        public void HandleInput(GamePadState currInput, GamePadState prevInput, ref ScreenState screenState)
        {
            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
            {
                // A on pages 1 and 2 advances; A on page 3 wraps to page 1 and exits the help
                // screen.
                if(screen != 3)
                {
                    screen++;
                }
                else
                {
                    screen = 1;
                    // LevelHelp returns to LevelPause; every other state, SandboxHelp included,
                    // returns to Pause.
                    if(screenState == ScreenState.LevelHelp)
                    {
                        screenState = ScreenState.LevelPause;
                    }
                    else
                    {
                        screenState = ScreenState.Pause;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Each page is drawn at the top-left corner with no tint.
            switch(screen)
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
