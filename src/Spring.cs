using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// A force element; the simulator drops it once IsDisposed is set.
    /// </summary>
    public abstract class Spring
    {
        public bool IsDisposed;
        internal abstract void ApplyForce(float dt);
    }

    /// <summary>
    /// Pulls AttachPoint1 on Body1 and AttachPoint2 on Body2 (body-local) towards RestLength apart,
    /// with damping on their relative speed along the spring. Within one step of dt the damping
    /// at most stops that speed; it never turns it round.
    /// </summary>
    public class LinearSpring : Spring
    {
        public Body Body1, Body2;
        public Vector2 AttachPoint1, AttachPoint2;
        public float RestLength, SpringConstant, DampingConstant;

        internal LinearSpring(Body body1, Vector2 attachPoint1, Body body2, Vector2 attachPoint2, float springConstant, float dampingConstant)
        {
            Body1 = body1;
            Body2 = body2;
            AttachPoint1 = attachPoint1;
            AttachPoint2 = attachPoint2;
            SpringConstant = springConstant;
            DampingConstant = dampingConstant;
            Vector2 p1, p2;
            body1.GetWorldPosition(ref attachPoint1, out p1);
            body2.GetWorldPosition(ref attachPoint2, out p2);
            RestLength = Vector2.Distance(p1, p2);
        }

        internal override void ApplyForce(float dt)
        {
            Vector2 p1, p2;
            Body1.GetWorldPosition(ref AttachPoint1, out p1);
            Body2.GetWorldPosition(ref AttachPoint2, out p2);
            Vector2 arm1 = p1 - Body1.Position, arm2 = p2 - Body2.Position;
            Vector2 direction = p2 - p1;
            float length = direction.Length();
            if (length < 1e-4f)
                return;
            direction /= length;
            float speed = Vector2.Dot(Body2.VelocityAt(arm2) - Body1.VelocityAt(arm1), direction);
            float r1 = Calculator.Cross(arm1, direction), r2 = Calculator.Cross(arm2, direction);
            float inverseMass = Body1.InverseMass + Body2.InverseMass + Body1.InverseInertia * r1 * r1 + Body2.InverseInertia * r2 * r2;
            float damping = inverseMass > 0 ? Math.Min(DampingConstant, 1 / (inverseMass * dt)) : DampingConstant;
            Vector2 force = (SpringConstant * (length - RestLength) + damping * speed) * direction;
            Body1.springForce += force;
            Body1.springTorque += Calculator.Cross(arm1, force);
            Body2.springForce -= force;
            Body2.springTorque -= Calculator.Cross(arm2, force);
        }
    }
}
