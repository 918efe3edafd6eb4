/*
 * Lists five curve loop kinds: Constant, Cycle, CycleOffset, Oscillate and Linear.
 */
namespace Physics_Playground
{
    public enum CurveLoopType
    {
        Constant,
        Cycle,
        CycleOffset,
        Oscillate,
        Linear
    }
}
