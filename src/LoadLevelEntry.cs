/*
 * A menu entry labelled with a level number; selecting it switches the screen state to level play
 * and hands back that number as the selection.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class LoadLevelEntry : MenuEntry
    {
        private int Num;

        public LoadLevelEntry(int num)
            : base(num.ToString(), Global.MenuFont)
        {
            this.Num = num;
        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.LevelPlay;
            exampleSelection = Num;
        }
    }
}
