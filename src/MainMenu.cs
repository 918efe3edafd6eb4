/*
 * Builds the main menu's five entries and two entries that only switch screens; each Select writes
 * its new screen state through the ref parameter.
 */
namespace Physics_Playground
{
    /// <summary>
    /// The first menu after the opening screen.
    /// </summary>
    public class MainMenu : MenuScreen
    {
        public MainMenu()
            : base("Main Menu")
        {
            Add(new PlayEntry());
            Add(new ExamplesEntry());
            Add(new OptionsEntry());
            Add(new HelpEntry());
            Add(new ExitEntry());
        }
    }

    internal class ExamplesEntry : MenuEntry
    {
        public ExamplesEntry()
            : base("Examples", Global.MenuFont)
        { }

        /// <summary>
        /// exampleSelection is left unchanged; only the screen state moves on.
        /// </summary>
        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Examples;
        }
    }

    internal class HelpEntry : MenuEntry
    {
        public HelpEntry()
            : base("Help", Global.MenuFont)
        { }

        /// <summary>
        /// Like ExamplesEntry, this changes the screen and nothing else.
        /// </summary>
        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Help;
        }
    }
}
