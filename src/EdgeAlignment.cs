/*
 * Names the two edge orientations, Vertical and Horizontal.
 */
namespace Physics_Playground
{
    public enum EdgeAlignment
    {
        Vertical,
        Horizontal
    }
}
