/*
 * Runs the title screen. Update polls the gamepads for Start, plays a cue, records which pad
 * pressed it as Global.playerIndex and switches to MainMenu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Physics_Playground
{
    public class OpeningMenu
    {
        private SpriteFont SpriteFont;

        public OpeningMenu()
        {
            SpriteFont = Global.MenuFont;
        }

        public void Update(ref ScreenState screenState)
        {
            // Pads are checked One through Four, and the return means the lowest-numbered pad wins
            // if several press Start in the same frame.
            for (PlayerIndex playerIndex = PlayerIndex.One; playerIndex <= PlayerIndex.Four; playerIndex++)
            {
                if (GamePad.GetState(playerIndex).Buttons.Start == ButtonState.Pressed)
                {
                    Global.soundBank.PlayCue("menu_select2");
                    Global.playerIndex = playerIndex;
                    screenState = ScreenState.MainMenu;
                    return;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(SpriteFont, "Press Start", new Vector2(500, 350), Color.Black);
        }
    }
}
