/*
 * Joints are velocity constraints solved by accumulated, warm-started impulses. Each step, PreStep
 * must run first: it recomputes the world lever arms, the effective mass and a bias from the
 * position error, then reapplies the impulse accumulated so far. ApplyImpulse can run many times
 * after it, adding corrections that drive the constrained velocity towards the bias. PinJoint
 * holds one distance along a single axis, FixedRevoluteJoint holds a point at a world anchor with
 * a 2 by 2 solve, and Holds reports whether a joint involves a body.
 */
using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// A velocity constraint between bodies, solved with the contacts.
    /// </summary>
    public abstract class Joint
    {
        // Share of the position error corrected per step.
        protected const float BiasFactor = 0.2f;
        internal abstract void PreStep(float inverseDt);
        internal abstract void ApplyImpulse();
        internal abstract bool Holds(Body body);
    }

    /// <summary>
    /// Keeps the distance between Anchor1 on Body1 and Anchor2 on Body2 (body-local) at its creation value.
    /// </summary>
    public class PinJoint : Joint
    {
        public Body Body1, Body2;
        public Vector2 Anchor1, Anchor2;
        private float length, mass, bias, impulse;
        private Vector2 arm1, arm2, direction;

        internal PinJoint(Body body1, Vector2 anchor1, Body body2, Vector2 anchor2)
        {
            Body1 = body1;
            Body2 = body2;
            Anchor1 = anchor1;
            Anchor2 = anchor2;
            Vector2 p1, p2;
            body1.GetWorldPosition(ref anchor1, out p1);
            body2.GetWorldPosition(ref anchor2, out p2);
            // The rest length is the anchors' world distance at creation, so the joint starts with
            // no error.
            length = Vector2.Distance(p1, p2);
        }

        internal override void PreStep(float inverseDt)
        {
            arm1 = Anchor1;
            Calculator.RotateVector(ref arm1, Body1.Rotation);
            arm2 = Anchor2;
            Calculator.RotateVector(ref arm2, Body2.Rotation);
            direction = Body2.Position + arm2 - Body1.Position - arm1;
            float distance = direction.Length();
            // Anchors closer than 1e-4 fall back to the x axis, so the division never runs on a
            // zero length.
            direction = distance > 1e-4f ? direction / distance : Vector2.UnitX;
            float r1 = Calculator.Cross(arm1, direction), r2 = Calculator.Cross(arm2, direction);
            float k = Body1.InverseMass + Body2.InverseMass + Body1.InverseInertia * r1 * r1 + Body2.InverseInertia * r2 * r2;
            // k is the inverse mass seen along direction; with both bodies immovable it is 0, and
            // a mass of 0 makes every correction 0.
            mass = k > 0 ? 1 / k : 0;
            // With inverseDt 60, length 100 and distance 105, bias is -0.2 * 60 * 5 = -60, asking
            // the anchors to close at 60 pixels per second.
            bias = -BiasFactor * inverseDt * (distance - length);
            Body1.ApplyImpulse(-impulse * direction, arm1);
            Body2.ApplyImpulse(impulse * direction, arm2);
        }

        internal override bool Holds(Body body) { return body == Body1 || body == Body2; }

        internal override void ApplyImpulse()
        {
            float velocity = Vector2.Dot(Body2.VelocityAt(arm2) - Body1.VelocityAt(arm1), direction);
            float delta = mass * (bias - velocity);
            // The total is never clamped, so the joint pulls and pushes alike.
            impulse += delta;
            Body1.ApplyImpulse(-delta * direction, arm1);
            Body2.ApplyImpulse(delta * direction, arm2);
        }
    }

    /// <summary>
    /// Holds a body's point at the world point Anchor and lets the body turn about it.
    /// </summary>
    public class FixedRevoluteJoint : Joint
    {
        public Vector2 Anchor;
        private readonly Body body;
        private readonly Vector2 localAnchor;
        private Vector2 arm, bias, impulse;
        private float k11, k12, k22;

        internal FixedRevoluteJoint(Body body, Vector2 anchor)
        {
            this.body = body;
            Anchor = anchor;
            // localAnchor is the anchor in the body's frame at creation, so the first bias is
            // zero.
            localAnchor = anchor - body.Position;
            Calculator.RotateVector(ref localAnchor, -body.Rotation);
        }

        internal override void PreStep(float inverseDt)
        {
            arm = localAnchor;
            Calculator.RotateVector(ref arm, body.Rotation);
            float im = body.InverseMass, ii = body.InverseInertia;
            // K = im I + ii [ry^2, -rx ry; -rx ry, rx^2]
            k11 = im + ii * arm.Y * arm.Y;
            k12 = -ii * arm.X * arm.Y;
            k22 = im + ii * arm.X * arm.X;
            bias = -BiasFactor * inverseDt * (body.Position + arm - Anchor);
            body.ApplyImpulse(impulse, arm);
        }

        internal override bool Holds(Body body) { return body == this.body; }

        internal override void ApplyImpulse()
        {
            float determinant = k11 * k22 - k12 * k12;
            // A zero determinant, as for a body with zero inverse mass and inertia, skips the
            // solve.
            if (determinant == 0)
                return;
            Vector2 rhs = bias - body.VelocityAt(arm);
            // By Cramer's rule, the inverse of the symmetric K is [k22, -k12; -k12, k11] over the
            // determinant; with im 1 and ii 0, K is the identity and delta equals rhs.
            Vector2 delta = new Vector2(k22 * rhs.X - k12 * rhs.Y, k11 * rhs.Y - k12 * rhs.X) / determinant;
            impulse += delta;
            body.ApplyImpulse(delta, arm);
        }
    }
}
