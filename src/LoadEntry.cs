/*
 * Menu entry for one load slot, labelled "Slot n"; selecting it switches to the sandbox screen and
 * passes the slot number back through exampleSelection.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class LoadEntry : MenuEntry
    {
        int Slot;

        public LoadEntry(int slot)
            : base("Slot " + slot, Global.MenuFont)
        {
            Slot = slot;
        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Sandbox;
            exampleSelection = Slot;
        }
    }
}
