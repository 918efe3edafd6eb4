using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// A point where a vertex of one geom lies inside the other. Normal points from the first geom of
    /// the pair to the second; Separation is negative when they overlap. Id names the vertex so that
    /// the accumulated impulses carry over to the next step.
    /// </summary>
    public class Contact
    {
        public Vector2 Position;
        public Vector2 Normal;
        public float Separation;
        internal int Id;

        // Solver state.
        internal Vector2 ArmA, ArmB, LocalA, LocalB;
        internal float MassNormal, MassTangent, Bias;
        internal float NormalImpulse, TangentImpulse;
    }
}
