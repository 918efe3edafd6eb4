/*
 * Gives outcome codes for a polygon union: None, no intersections, the first polygon inside the
 * second, or an infinite loop.
 */
namespace Physics_Playground
{
    public enum PolyUnionError
    {
        None,
        NoIntersections,
        Poly1InsidePoly2,
        InfiniteLoop
    }
}
