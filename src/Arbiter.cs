/*
 * Keeps the contacts of one touching pair from step to step and resolves them with impulses.
 * Update takes the new contacts, copies the stored impulses from old contacts with the same Id,
 * and returns the old ones to the pool. PreStep must run before the other passes, because it fills
 * each contact's arms, effective masses, local arms and bounce bias. WarmStart then applies the
 * stored impulses again. ApplyImpulse corrects the velocities, and SolvePositions moves the bodies
 * apart using the local arms that PreStep stored.
 */
using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// A colliding pair of geoms and their contacts, solved with sequential accumulated impulses.
    /// </summary>
    internal class Arbiter
    {
        // Position correction: share of the overlap removed per pass, allowed overlap and largest push in pixels.
        private const float Correction = 0.2f, Slop = 0.5f, MaxCorrection = 5;
        // Slower approaches do not bounce, so resting objects stay put.
        private const float RestitutionThreshold = 40;

        /// <summary>
        /// Normals point from A to B, so A always takes the negated impulse and B the positive one.
        /// </summary>
        public readonly Geom GeomA, GeomB;
        /// <summary>
        /// The list owns its contacts until Release hands them back to the pool.
        /// </summary>
        public ContactList Contacts = new ContactList(8);
        public bool Touched;
        /// <summary>
        /// Cached by PreStep for use in ApplyImpulse.
        /// </summary>
        private float friction, restitution;

        public Arbiter(Geom geomA, Geom geomB)
        {
            GeomA = geomA;
            GeomB = geomB;
        }

        /// <summary>
        /// Takes this step's contacts, keeping the impulses of vertices that were already touching.
        /// </summary>
        public void Update(ContactList newContacts, Pool<Contact> pool)
        {
            // A new contact with no Id match keeps the impulses it arrived with.
            foreach (Contact contact in newContacts)
                foreach (Contact old in Contacts)
                    if (old.Id == contact.Id)
                    {
                        contact.NormalImpulse = old.NormalImpulse;
                        contact.TangentImpulse = old.TangentImpulse;
                        break;
                    }
            // The impulses must be copied before this, because released contacts can be fetched
            // again and overwritten.
            Release(pool);
            Contacts.AddRange(newContacts);
        }

        public void Release(Pool<Contact> pool)
        {
            foreach (Contact contact in Contacts)
                pool.Insert(contact);
            Contacts.Clear();
        }

        public void PreStep()
        {
            Body a = GeomA.Body, b = GeomB.Body;
            // Geometric mean, so a zero on either geom means no friction; 0.5 and 0.2 give about
            // 0.316.
            friction = (float)Math.Sqrt(GeomA.FrictionCoefficient * GeomB.FrictionCoefficient);
            restitution = Math.Max(GeomA.RestitutionCoefficient, GeomB.RestitutionCoefficient);
            // Static bodies report zero inverse mass and inertia, so impulses leave them unmoved.
            float imA = a.InverseMass, imB = b.InverseMass, iiA = a.InverseInertia, iiB = b.InverseInertia;
            foreach (Contact c in Contacts)
            {
                c.ArmA = c.Position - a.Position;
                c.ArmB = c.Position - b.Position;
                // The tangent is the normal turned a quarter turn; a normal of (0, 1) gives (-1,
                // 0).
                Vector2 t = new Vector2(-c.Normal.Y, c.Normal.X);
                float rnA = Calculator.Cross(c.ArmA, c.Normal), rnB = Calculator.Cross(c.ArmB, c.Normal);
                float rtA = Calculator.Cross(c.ArmA, t), rtB = Calculator.Cross(c.ArmB, t);
                // Effective mass along the normal; two unit-mass bodies touching on their centre
                // line give 1 / (1 + 1) = 0.5.
                c.MassNormal = 1 / (imA + imB + iiA * rnA * rnA + iiB * rnB * rnB);
                c.MassTangent = 1 / (imA + imB + iiA * rtA * rtA + iiB * rtB * rtB);
                // Arms are stored in each body's own frame so SolvePositions can rebuild them
                // after the bodies turn.
                c.LocalA = c.ArmA;
                Calculator.RotateVector(ref c.LocalA, -a.Rotation);
                c.LocalB = c.ArmB;
                Calculator.RotateVector(ref c.LocalB, -b.Rotation);
                float approach = Vector2.Dot(b.VelocityAt(c.ArmB) - a.VelocityAt(c.ArmA), c.Normal);
                // A negative approach means closing, so with restitution 0.3 an approach of -100
                // gives a target of 30, while -30 gives 0.
                c.Bias = approach < -RestitutionThreshold ? -restitution * approach : 0;
            }
        }

        /// <summary>
        /// Applies last step's impulses again, after every pair's PreStep.
        /// </summary>
        public void WarmStart()
        {
            foreach (Contact c in Contacts)
            {
                // The impulse is rebuilt from its normal and tangent parts.
                Vector2 impulse = c.NormalImpulse * c.Normal + c.TangentImpulse * new Vector2(-c.Normal.Y, c.Normal.X);
                GeomA.Body.ApplyImpulse(-impulse, c.ArmA);
                GeomB.Body.ApplyImpulse(impulse, c.ArmB);
            }
        }

        public void ApplyImpulse()
        {
            Body a = GeomA.Body, b = GeomB.Body;
            foreach (Contact c in Contacts)
            {
                Vector2 t = new Vector2(-c.Normal.Y, c.Normal.X);
                Vector2 dv = b.VelocityAt(c.ArmB) - a.VelocityAt(c.ArmA);
                float old = c.NormalImpulse;
                // The running total is clamped at zero, so contacts only push, but a single pass
                // may reduce an earlier push.
                c.NormalImpulse = Math.Max(0, old + c.MassNormal * (c.Bias - Vector2.Dot(dv, c.Normal)));
                Vector2 impulse = (c.NormalImpulse - old) * c.Normal;
                a.ApplyImpulse(-impulse, c.ArmA);
                b.ApplyImpulse(impulse, c.ArmB);

                // The velocity is measured again, so friction sees the effect of the normal
                // impulse.
                dv = b.VelocityAt(c.ArmB) - a.VelocityAt(c.ArmA);
                // Friction is capped by the normal impulse; friction 0.5 with a normal impulse of
                // 10 allows -5 to 5.
                float maxFriction = friction * c.NormalImpulse;
                old = c.TangentImpulse;
                c.TangentImpulse = MathHelper.Clamp(old - c.MassTangent * Vector2.Dot(dv, t), -maxFriction, maxFriction);
                impulse = (c.TangentImpulse - old) * t;
                a.ApplyImpulse(-impulse, c.ArmA);
                b.ApplyImpulse(impulse, c.ArmB);
            }
        }
    
        /// <summary>
        /// Pushes the bodies apart along the contact normals, directly on their positions, so that
        /// overlap is removed without adding speed.
        /// </summary>
        public void SolvePositions()
        {
            Body a = GeomA.Body, b = GeomB.Body;
            float imA = a.InverseMass, imB = b.InverseMass, iiA = a.InverseInertia, iiB = b.InverseInertia;
            foreach (Contact c in Contacts)
            {
                Vector2 armA = c.LocalA, armB = c.LocalB;
                // The arms are rotated by the current angles, which earlier contacts in this pass
                // may have changed.
                Calculator.RotateVector(ref armA, a.Rotation);
                Calculator.RotateVector(ref armB, b.Rotation);
                // The stored separation is updated by how far the contact points have moved along
                // the normal since detection.
                float separation = c.Separation + Vector2.Dot(b.Position + armB - a.Position - armA, c.Normal);
                // At a separation of -3 this gives -0.5, at -0.4 it gives 0, and at -40 it is
                // capped at -5.
                float error = MathHelper.Clamp(Correction * (separation + Slop), -MaxCorrection, 0);
                float rnA = Calculator.Cross(armA, c.Normal), rnB = Calculator.Cross(armB, c.Normal);
                // A negative error gives a positive impulse, which moves B forward along the
                // normal and A back.
                Vector2 impulse = -error / (imA + imB + iiA * rnA * rnA + iiB * rnB * rnB) * c.Normal;
                a.Position -= imA * impulse;
                a.Rotation -= iiA * Calculator.Cross(armA, impulse);
                b.Position += imB * impulse;
                b.Rotation += iiB * Calculator.Cross(armB, impulse);
            }
        }
    }
}
