namespace Physics_Playground
{
    public class ResumeEntry : MenuEntry
    {
        public ResumeEntry() : base("Resume", Global.PauseFont) { }
    }
}
