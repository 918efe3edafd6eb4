using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public class ExitEntry : MenuEntry
    {
        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExitEntry() : base("Exit", Global.MenuFont) { }

        #endregion

        #region Handle Input

        /// <summary>
        /// Set the screen state to exiting.
        /// </summary>
        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            // Only the state changes; exampleSelection is left as is and the caller acts on
            // ScreenState.Exit.
            screenState = ScreenState.Exit;
        }

        #endregion
    }
}
