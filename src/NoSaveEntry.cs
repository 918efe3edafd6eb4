/*
 * Acts as the "No" choice in the pause font: selecting it only sets screenState to Pause and
 * leaves exampleSelection unchanged.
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
    public class NoSaveEntry : MenuEntry
    {
        public NoSaveEntry() : base("No", Global.PauseFont)
        {
        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Pause;
        }
    }
}
