/*
 * Lists the screens the game can switch between. Menu entries choose the next one by writing it
 * into a ref parameter.
 */
namespace Physics_Playground
{
    public enum ScreenState
    {
        Opening,
        MainMenu,
        Load,
        Help,
        Examples,
        Options,
        Pause,
        Save,
        Sandbox,
        SandboxHelp,
        Exit,
        LevelSelection,
        LevelPlay,
        LevelPause,
        FinishedLevel,
        PlayMenu,
        LevelHelp
    }
}
