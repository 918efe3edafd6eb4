/*
 * Declares the callback type for IBroadPhaseCollider's collision event: it takes two geometries
 * and returns a bool.
 */
namespace Physics_Playground
{
    public delegate bool BroadPhaseCollisionHandler(Geom geometry1, Geom geometry2);
}
