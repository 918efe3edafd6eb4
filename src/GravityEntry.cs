/*
 * A menu entry that toggles the simulator's gravity between zero and (0, 600) and keeps its label
 * in step.
 */
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public class GravityEntry : MenuEntry
    {
        public GravityEntry()
            : base("Gravity: Yes", Global.PauseFont)
        {

        }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            // Any nonzero gravity is switched off, and zero gravity is restored to (0, 600).
            if (Global.PhysicsSimulator.Gravity == Vector2.Zero)
            {
                Global.PhysicsSimulator.Gravity = new Vector2(0f, 600f);
            }
            else
            {
                Global.PhysicsSimulator.Gravity = Vector2.Zero;
            }
        }

        public override void Update(bool isSelected, GameTime gameTime)
        {
            // The label is recomputed on every update, so it also reflects gravity changed
            // elsewhere and replaces the initial "Yes" text.
            if (Global.PhysicsSimulator.Gravity == Vector2.Zero)
            {
                Text = "Gravity: Off";
            }
            else
            {
                Text = "Gravity: On";
            }

            base.Update(isSelected, gameTime);
        }
    }
}
