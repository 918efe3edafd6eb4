namespace Physics_Playground
{
    public class QuitEntry : MenuEntry
    {
        public QuitEntry() : base("Quit", Global.PauseFont) { }

        /// <summary>
        /// Leaves a level for the level grid, or the sandbox for the main menu.
        /// </summary>
        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            if (screenState == ScreenState.LevelPause)
                screenState = ScreenState.LevelSelection;
            else
                screenState = ScreenState.MainMenu;
        }
    }
}
