/*
 * Menu entry labelled Back. Selecting it sets the screen state to MainMenu and leaves
 * exampleSelection unchanged.
 */
namespace Physics_Playground
{
    public class BackEntry : MenuEntry
    {
        public BackEntry() : base("Back", Global.MenuFont) { }
        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.MainMenu;
        }
    }
}
