/*
 * Defines the Play, Pause and Restart states, with explicit values 0, 1 and 2.
 */
namespace Physics_Playground
{
    public enum SimulationState
    {
        Play = 0,
        Pause = 1,
        Restart = 2
    }
}
