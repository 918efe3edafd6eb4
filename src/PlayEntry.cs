/*
 * Menu entry labelled "Play" in the shared menu font whose Select switches the screen state to
 * PlayMenu and leaves the example selection unchanged.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class PlayEntry : MenuEntry
    {
        public PlayEntry()
            : base("Play", Global.MenuFont)
        {
        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.PlayMenu;
        }        
    }
}
