/*
 * Defines two friction options, Average and Minimum.
 */
namespace Physics_Playground
{
    public enum FrictionType
    {
        Average,
        Minimum
    }
}
