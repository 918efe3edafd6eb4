/*
 * Axis-aligned box from the Min corner to the Max corner, with point and box overlap tests.
 */
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public struct AABB
    {
        public Vector2 Min, Max;
        public AABB(Vector2 min, Vector2 max) { Min = min; Max = max; }
        public bool Contains(Vector2 point) { return Contains(ref point); }
        public bool Contains(ref Vector2 point) { return point.X >= Min.X && point.X <= Max.X && point.Y >= Min.Y && point.Y <= Max.Y; }
        /// <summary>
        /// Boxes overlap when their ranges overlap on both axes, and boxes that only share an edge
        /// still count.
        /// </summary>
        public static bool Intersect(AABB a, AABB b) { return a.Min.X <= b.Max.X && b.Min.X <= a.Max.X && a.Min.Y <= b.Max.Y && b.Min.Y <= a.Max.Y; }
    }
}
