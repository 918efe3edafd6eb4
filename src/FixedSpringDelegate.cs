/*
 * Declares a callback type that takes one Spring and one Body and returns a bool.
 */
namespace Physics_Playground
{
    public delegate bool FixedSpringDelegate(Spring sender, Body body);
}
