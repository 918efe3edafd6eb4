/*
 * Defines a region that can be tested against an AABB or a single point.
 */
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public interface IFluidContainer
    {
        bool Intersect(AABB aabb);
        bool Contains(ref Vector2 vector);
    }
}
