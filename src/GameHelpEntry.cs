/*
 * Defines two menu entries that change screens when chosen. Help, drawn in the pause font, moves
 * to the sandbox help screen. Back, drawn in the menu font, returns to the pause screen. Neither
 * one touches exampleSelection.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    internal class GameHelpEntry : MenuEntry
    {
        public GameHelpEntry()
            : base("Help", Global.PauseFont)
        { }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.SandboxHelp;
        }
    }

    public class GameBackEntry : MenuEntry
    {
        public GameBackEntry()
            : base("Back", Global.MenuFont)
        { }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Pause;
        }
    }
}
