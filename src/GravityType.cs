/*
 * Defines two gravity kinds, DistanceSquared and Linear.
 */
namespace Physics_Playground
{
    public enum GravityType
    {
        DistanceSquared,
        Linear
    }
}
