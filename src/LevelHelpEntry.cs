/*
 * Defines a menu entry labelled Help and drawn in the pause font. Its Select switches the screen
 * state to the level help screen and leaves exampleSelection unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    internal class LevelHelpEntry : MenuEntry
    {
        public LevelHelpEntry()
            : base("Help", Global.PauseFont)
        { }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.LevelHelp;
        }
    }
}
