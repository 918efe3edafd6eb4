/*
 * A menu entry labelled Save Scene in the pause font; selecting it sets the screen state to Save
 * and leaves exampleSelection unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Physics_Playground;

namespace Physics_Playground
{
    public class SaveEntry : MenuEntry
    {
        public SaveEntry()
            : base("Save Scene", Global.PauseFont)
        {
        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Save;
        }
    }
}
