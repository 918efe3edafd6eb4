using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    /// <summary>
    /// The screen-space cursor shared by every tool and menu. Position is both the top-left of the
    /// drawn frame and the point that is hit-tested. Texture holds 30x30 frames side by side.
    /// </summary>
    public static class Cursor
    {
        /// <summary>
        /// Right edge of the left tool panel; the menus' boxes end at x 369.
        /// </summary>
        const float ToolAreaRight = 370;
        /// <summary>
        /// Pixels per second at full stick and sensitivity 1.
        /// </summary>
        const float Speed = 600;

        public static Vector2 Position = new Vector2(640, 360);
        public static Texture2D Texture;

        /// <summary>
        /// Moves by the left stick and keeps the cursor on the safe area.
        /// </summary>
        public static void UpdatePosition(GamePadState currInput, float dt)
        {
            // Y is negated because stick up is positive while screen Y grows downward.
            Position += new Vector2(currInput.ThumbSticks.Left.X, -currInput.ThumbSticks.Left.Y) * Speed * Global.Sensitivity * dt;
            Position = Vector2.Clamp(Position,
                new Vector2(Global.safeRectangle.Left, Global.safeRectangle.Top),
                new Vector2(Global.safeRectangle.Right, Global.safeRectangle.Bottom));
        }

        /// <summary>
        /// As UpdatePosition, but also keeps the cursor out of the tool panel, for tools that are
        /// half way through a shape or joint.
        /// </summary>
        public static void UpdateBoundedPosition(GamePadState currInput, float dt)
        {
            UpdatePosition(currInput, dt);
            if (Position.X < ToolAreaRight)
                Position.X = ToolAreaRight;
        }

        public static bool IsNotInToolArea()
        {
            return Position.X >= ToolAreaRight;
        }
    }
}
