/*
 * Declares a callback type that takes a Spring and two Bodies and returns a bool.
 */
namespace Physics_Playground
{
    public delegate bool SpringDelegate(Spring sender, Body body1, Body body2);
}
