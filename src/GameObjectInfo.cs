/*
 * Holds a position and a rotation, which Set overwrites together in one call.
 */
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public struct GameObjectInfo
    {
        public Vector2 Position;
        public float Rotation;

        public void Set(Vector2 position, float rotation)
        {
            Position = position;
            Rotation = rotation;
        }
    }
}
