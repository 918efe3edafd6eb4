namespace Physics_Playground
{
    public class ResumeEntry : MenuEntry
    {
        public ResumeEntry() : base("Resume", Global.PauseFont) { }

        /// <summary>
        /// Back to the sandbox from Pause, or to the level from LevelPause.
        /// </summary>
        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            if (screenState == ScreenState.LevelPause)
                screenState = ScreenState.LevelPlay;
            else
                screenState = ScreenState.Sandbox;
        }
    }
}
