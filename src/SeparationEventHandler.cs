/*
 * Declares a callback type that takes two geometries and returns nothing.
 */
namespace Physics_Playground
{
    public delegate void SeparationEventHandler(Geom geometry1, Geom geometry2);
}
