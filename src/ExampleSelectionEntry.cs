namespace Physics_Playground
{
    public class ExampleSelectionEntry : MenuEntry
    {
        public ExampleSelectionEntry(string text, int example) : base(text, Global.MenuFont) { }
    }
}
