using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public class Body
    {
        public Vector2 Position;
        public float Rotation;
        public bool IsStatic;
        public float Mass;
        public float AngularVelocity;
        public float Torque;
        public Vector2 Force;
        public void ApplyImpulse(Vector2 impulse) { }
        public void ResetDynamics() { }
        public void GetWorldPosition(ref Vector2 localPosition, out Vector2 worldPosition) { worldPosition = localPosition; }
    }
}
