namespace Physics_Playground
{
    public class NoEntry : MenuEntry
    {
        public NoEntry() : base("No", Global.MenuFont) { }

        /// <summary>
        /// Starts an empty sandbox: slot 0 means nothing to load.
        /// </summary>
        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Sandbox;
            exampleSelection = 0;
        }
    }
}
