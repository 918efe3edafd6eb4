/*
 * Declares a callback type that takes a Joint and two Bodies and returns a bool.
 */
namespace Physics_Playground
{
    public delegate bool JointDelegate(Joint sender, Body body1, Body body2);
}
