using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public static class Cursor
    {
        public static Vector2 Position;
        public static Texture2D Texture;
        public static void UpdatePosition(GamePadState currInput, float dt) { }
        public static void UpdateBoundedPosition(GamePadState currInput, float dt) { }
        public static bool IsNotInToolArea() { return true; }
    }
}
