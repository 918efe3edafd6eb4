using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// Small maths helpers shared by the engine and the game.
    /// </summary>
    public static class Calculator
    {
        public static Random _random = new Random();

        /// <summary>
        /// Rotates vector about the origin; positive radians turn x towards y (clockwise on screen).
        /// </summary>
        public static void RotateVector(ref Vector2 vector, float radians)
        {
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            vector = new Vector2(vector.X * cos - vector.Y * sin, vector.X * sin + vector.Y * cos);
        }

        /// <summary>
        /// 2D cross product.
        /// </summary>
        internal static float Cross(Vector2 a, Vector2 b)
        {
            return a.X * b.Y - a.Y * b.X;
        }

        /// <summary>
        /// Cross product of a scalar angular velocity with a vector: the velocity of an arm r.
        /// </summary>
        internal static Vector2 Cross(float w, Vector2 r)
        {
            return new Vector2(-w * r.Y, w * r.X);
        }
    }
}
