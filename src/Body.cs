using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// A rigid body. Position is its centre of mass (the origin of its geoms' local vertices) in world
    /// pixels, Rotation in radians. Force and Torque are user input, cleared after each Update.
    /// </summary>
    public class Body
    {
        public Vector2 Position;
        public float Rotation;
        public bool IsStatic;
        public Vector2 LinearVelocity;
        public float AngularVelocity;
        public float Torque;
        public Vector2 Force;
        public float MomentOfInertia;
        private float mass = 1;

        /// <summary>
        /// Set by PhysicsSimulator.Remove; a removed body neither moves nor collides.
        /// </summary>
        internal bool IsRemoved;

        // Spring forces of the current sub-step.
        internal Vector2 springForce;
        internal float springTorque;

        /// <summary>
        /// Setting the mass scales the moment of inertia by the same factor.
        /// </summary>
        public float Mass
        {
            get { return mass; }
            set
            {
                MomentOfInertia *= value / mass;
                mass = value;
            }
        }

        internal float InverseMass { get { return IsStatic ? 0 : 1 / mass; } }
        internal float InverseInertia { get { return IsStatic ? 0 : 1 / MomentOfInertia; } }

        public void ApplyImpulse(Vector2 impulse)
        {
            LinearVelocity += impulse * InverseMass;
        }

        /// <summary>
        /// Applies an impulse at a world point, which also turns the body.
        /// </summary>
        internal void ApplyImpulse(Vector2 impulse, Vector2 arm)
        {
            LinearVelocity += impulse * InverseMass;
            AngularVelocity += Calculator.Cross(arm, impulse) * InverseInertia;
        }

        /// <summary>
        /// Velocity of the body's point at arm (a world offset from Position).
        /// </summary>
        internal Vector2 VelocityAt(Vector2 arm)
        {
            return LinearVelocity + Calculator.Cross(AngularVelocity, arm);
        }

        public void ResetDynamics()
        {
            LinearVelocity = Vector2.Zero;
            AngularVelocity = 0;
            Force = Vector2.Zero;
            Torque = 0;
        }

        /// <summary>
        /// Body-local point to world: rotate by Rotation, then add Position.
        /// </summary>
        public void GetWorldPosition(ref Vector2 localPosition, out Vector2 worldPosition)
        {
            worldPosition = localPosition;
            Calculator.RotateVector(ref worldPosition, Rotation);
            worldPosition += Position;
        }
    }
}
