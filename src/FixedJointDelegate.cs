/*
 * Declares a callback type that takes one Joint and one Body and returns a bool.
 */
namespace Physics_Playground
{
    public delegate bool FixedJointDelegate(Joint sender, Body body);
}
