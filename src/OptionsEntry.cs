/*
 * A menu entry that sets the screen state to Options and leaves exampleSelection unchanged.
 */
namespace Physics_Playground
{
    class OptionsEntry : MenuEntry
    {
        public OptionsEntry() : base("Options", Global.MenuFont) { }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Options;
        }
    }
}
