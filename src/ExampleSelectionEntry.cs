namespace Physics_Playground
{
    /// <summary>
    /// Opens the sandbox with example scene id (1 to 6), handed back through exampleSelection.
    /// </summary>
    public class ExampleSelectionEntry : MenuEntry
    {
        private int Example;

        public ExampleSelectionEntry(string text, int example)
            : base(text, Global.MenuFont)
        {
            Example = example;
        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Sandbox;
            exampleSelection = Example;
        }
    }
}
