/*
 * A menu entry for one numbered save slot. Selecting it switches to the pause state and passes the
 * slot number out through exampleSelection.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class SaveToEntry : MenuEntry
    {
        private int Slot;

        public SaveToEntry(int slot)
            : base("Slot " + slot, Global.PauseFont)
        {
            Slot = slot;
        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Pause;
            // The slot number reuses the exampleSelection reference, so the caller reads it as the
            // chosen slot.
            exampleSelection = Slot;
        }
    }
}
