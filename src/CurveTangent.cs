/*
 * Lists three curve tangent kinds: Flat, Linear and Smooth.
 */
namespace Physics_Playground
{
    public enum CurveTangent
    {
        Flat,
        Linear,
        Smooth
    }
}
