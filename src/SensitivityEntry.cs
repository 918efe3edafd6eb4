/*
 * Menu entry that cycles Global.Sensitivity in 0.1 steps between 0.5 and 1.5 and shows the value
 * shifted down by 0.5.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class SensitivityEntry : MenuEntry
    {
        private float minSensitivity = 0.5f, maxSensitivity = 1.5f, interval = 0.1f;

        public SensitivityEntry(SpriteFont spriteFont)
            : base("Sensitivity:", spriteFont)
        {

        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            // The 0.02 margin absorbs float drift: from 1.4, adding 0.1 gives about 1.5, which is
            // kept; from 1.5, the next value of 1.6 exceeds 1.52 and wraps to 0.5.
            if (Global.Sensitivity + interval > maxSensitivity + 0.02f)
                Global.Sensitivity = minSensitivity;
            else
                Global.Sensitivity += interval;
        }

        public override void Update(bool isSelected, GameTime gameTime)
        {
            Text = "Sensitivity: " + string.Format("{0:0.0}", Global.Sensitivity - 0.5f);
            base.Update(isSelected, gameTime);
        }

    }
}
