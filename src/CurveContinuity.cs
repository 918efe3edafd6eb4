/*
 * Defines the two curve continuity values, Smooth and Step.
 */
namespace Physics_Playground
{
    public enum CurveContinuity
    {
        Smooth,
        Step
    }
}
