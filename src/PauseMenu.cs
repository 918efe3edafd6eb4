namespace Physics_Playground
{
    /// <summary>
    /// The sandbox's pause screen, opened with Start.
    /// </summary>
    public class PauseMenu : MenuScreen
    {
        public PauseMenu()
            : base("Paused")
        {
            Add(new ResumeEntry());
            Add(new SaveEntry());
            Add(new GravityEntry());
            Add(new GameHelpEntry());
            Add(new QuitEntry());
        }
    }
}
