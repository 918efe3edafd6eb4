namespace Physics_Playground
{
    public class QuitEntry : MenuEntry
    {
        public QuitEntry() : base("Quit", Global.PauseFont) { }
    }
}
