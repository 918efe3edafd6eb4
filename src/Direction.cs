/*
 * Names the two rotation senses, Clockwise and CounterClockwise.
 */
namespace Physics_Playground
{
    public enum Direction
    {
        Clockwise,
        CounterClockwise
    }
}
