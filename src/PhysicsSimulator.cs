/*
 * Holds a scene's bodies, geoms, joints and springs and advances them in time. Update picks a
 * sub-step count, then each Step refreshes geoms and runs the broad phase, which calls Collide for
 * candidate pairs so that each touching geom pair keeps one Arbiter. Step then turns gravity, user
 * and spring forces into velocities, solves joints and contacts with repeated impulses, moves
 * bodies and corrects contact overlap. Arbiters not touched in a step release their contacts to
 * the shared pool. Force and Torque add up across all sub-steps of one Update and are cleared only
 * at its end.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// Steps bodies, geoms, joints and springs. Each Update is split into sub-steps so that no body
    /// moves more than MaxMove pixels and stiff springs stay stable.
    /// </summary>
    public class PhysicsSimulator
    {
        /// <summary>
        /// Most pixels a moving geom should travel in one sub-step; lowering it gives more
        /// sub-steps.
        /// </summary>
        private const float MaxMove = 8;
        /// <summary>
        /// SubSteps never returns more than MaxSubSteps, so a very fast body can still move past
        /// MaxMove per step.
        /// </summary>
        private const int MaxSubSteps = 16, Iterations = 10, PositionIterations = 4;

        public Vector2 Gravity;
        private readonly List<Body> bodies = new List<Body>();
        private readonly List<Geom> geoms = new List<Geom>();
        private readonly List<Joint> joints = new List<Joint>();
        private readonly SpringList springs = new SpringList();
        /// <summary>
        /// Keyed by both geom Ids with the smaller in the high 32 bits, so a pair maps to one
        /// arbiter whichever order the broad phase reports it in.
        /// </summary>
        private readonly Dictionary<long, Arbiter> arbiters = new Dictionary<long, Arbiter>();
        /// <summary>
        /// Keys are gathered here first because arbiters cannot be changed while it is being
        /// enumerated.
        /// </summary>
        private readonly List<long> staleArbiters = new List<long>();
        private readonly Pool<Contact> contactPool = new Pool<Contact>();
        /// <summary>
        /// One buffer is filled by the narrow phase for a single pair at a time, and Collide clears
        /// it afterwards.
        /// </summary>
        private readonly ContactList newContacts = new ContactList(32);
        private readonly IBroadPhaseCollider broadPhase = new SortAndSweepCollider();
        private readonly INarrowPhaseCollider narrowPhase;

        public PhysicsSimulator(Vector2 gravity)
        {
            Gravity = gravity;
            narrowPhase = new DistanceGridCollider(contactPool);
            // Collide therefore runs inside broadPhase.Update, in the middle of Step.
            broadPhase.OnBroadPhaseCollision += Collide;
        }

        internal void Add(Body body) { bodies.Add(body); }
        internal void Add(Geom geom) { geoms.Add(geom); broadPhase.Add(geom); }
        internal void Add(Joint joint) { joints.Add(joint); }
        internal void Add(Spring spring) { springs.Add(spring); }

        /// <summary>
        /// Also drops the body's geoms and the joints and springs that hold it.
        /// </summary>
        public void Remove(Body body)
        {
            body.IsRemoved = true;
            bodies.Remove(body);
            geoms.RemoveAll(g => g.Body == body);
            broadPhase.ProcessDisposedGeoms();
            joints.RemoveAll(j => j.Holds(body));
            // Flags springs attached to the body and keeps any earlier flag. Every spring must be
            // a LinearSpring, or the cast throws.
            foreach (LinearSpring spring in springs)
                spring.IsDisposed |= spring.Body1 == body || spring.Body2 == body;
            springs.RemoveDisposed();
        }

        public void Remove(Geom geom)
        {
            geom.IsRemoved = true;
            geoms.Remove(geom);
            broadPhase.ProcessRemovedGeoms();
        }

        public void Remove(Joint joint) { joints.Remove(joint); }

        public void Remove(Spring spring)
        {
            spring.IsDisposed = true;
            springs.RemoveDisposed();
        }

        /// <summary>
        /// Advances by dt seconds, then clears every body's Force and Torque.
        /// </summary>
        public void Update(float dt)
        {
            // Example: dt = 1/60 s and a body at 960 px/s without spin gives 960/60/8 = 2
            // sub-steps of 1/120 s each.
            int steps = SubSteps(dt);
            for (int i = 0; i < steps; i++)
                Step(dt / steps);
            foreach (Body body in bodies)
            {
                body.Force = Vector2.Zero;
                body.Torque = 0;
            }
        }

        private int SubSteps(float dt)
        {
            float steps = 1;
            foreach (Geom geom in geoms)
            {
                Body body = geom.Body;
                if (body.IsStatic)
                    continue;
                // The larger side of the bounding box is used as the lever arm, so spin adds
                // AngularVelocity times that side to the travel.
                float radius = Math.Max(geom.AABB.Max.X - geom.AABB.Min.X, geom.AABB.Max.Y - geom.AABB.Min.Y);
                steps = Math.Max(steps, (body.LinearVelocity.Length() + Math.Abs(body.AngularVelocity) * radius) * dt / MaxMove);
            }
            foreach (Spring spring in springs)
            {
                LinearSpring s = (LinearSpring)spring;
                // Effective inverse mass across both bodies, including the turning each off-centre
                // attach point allows.
                float inverseMass = s.Body1.InverseMass + s.Body2.InverseMass
                    + s.Body1.InverseInertia * s.AttachPoint1.LengthSquared() + s.Body2.InverseInertia * s.AttachPoint2.LengthSquared();
                // If dt times sqrt(k·inverseMass), plus damping, exceeds 1, an explicit step
                // overshoots. Example: k = 10000, inverseMass = 0.01, no damping and dt = 1/60
                // gives 10/60, so one step is enough.
                steps = Math.Max(steps, dt * ((float)Math.Sqrt(s.SpringConstant * inverseMass) + s.DampingConstant * inverseMass));
            }
            // steps starts at 1, so the result is between 1 and MaxSubSteps.
            return Math.Min(MaxSubSteps, (int)Math.Ceiling(steps));
        }

        private void Step(float dt)
        {
            float inverseDt = 1 / dt;
            foreach (Geom geom in geoms)
                geom.Update();
            // Touched is cleared so that Collide can mark the pairs still in contact during
            // broadPhase.Update. Pairs left unmarked are released below.
            foreach (Arbiter arbiter in arbiters.Values)
                arbiter.Touched = false;
            broadPhase.Update();
            foreach (KeyValuePair<long, Arbiter> pair in arbiters)
                if (!pair.Value.Touched)
                    staleArbiters.Add(pair.Key);
            foreach (long key in staleArbiters)
            {
                arbiters[key].Release(contactPool);
                arbiters.Remove(key);
            }
            staleArbiters.Clear();

            foreach (Body body in bodies)
            {
                // Zeroed each sub-step before springs apply, so spring forces from earlier
                // sub-steps do not pile up, unlike Force.
                body.springForce = Vector2.Zero;
                body.springTorque = 0;
            }
            foreach (Spring spring in springs)
                spring.ApplyForce(dt);
            foreach (Body body in bodies)
            {
                if (body.IsStatic)
                {
                    // Static bodies get no forces and their velocity is zeroed, and they are
                    // skipped when positions move.
                    body.LinearVelocity = Vector2.Zero;
                    body.AngularVelocity = 0;
                    continue;
                }
                // Gravity is an acceleration, so it is not divided by Mass.
                body.LinearVelocity += (Gravity + (body.Force + body.springForce) / body.Mass) * dt;
                body.AngularVelocity += (body.Torque + body.springTorque) / body.MomentOfInertia * dt;
            }

            foreach (Arbiter arbiter in arbiters.Values)
                arbiter.PreStep();
            foreach (Arbiter arbiter in arbiters.Values)
                arbiter.WarmStart();
            foreach (Joint joint in joints)
                joint.PreStep(inverseDt);
            // Joints and contacts alternate in each pass, so each one sees the other's latest
            // impulses.
            for (int i = 0; i < Iterations; i++)
            {
                foreach (Joint joint in joints)
                    joint.ApplyImpulse();
                foreach (Arbiter arbiter in arbiters.Values)
                    arbiter.ApplyImpulse();
            }

            // Positions move with the velocities after the solver has run (semi-implicit Euler).
            foreach (Body body in bodies)
            {
                if (body.IsStatic)
                    continue;
                body.Position += body.LinearVelocity * dt;
                body.Rotation += body.AngularVelocity * dt;
            }
            // Overlap is corrected after the move, against the new positions.
            for (int i = 0; i < PositionIterations; i++)
                foreach (Arbiter arbiter in arbiters.Values)
                    arbiter.SolvePositions();
        }

        /// <summary>
        /// Broad-phase callback: runs the narrow phase for a pair that may collide and keeps its contacts.
        /// </summary>
        private bool Collide(Geom geomA, Geom geomB)
        {
            // Group 0 collides with everything; a shared nonzero group never collides.
            if (geomA.Body == geomB.Body || (geomA.Body.IsStatic && geomB.Body.IsStatic)
                || (geomA.CollisionGroup != 0 && geomA.CollisionGroup == geomB.CollisionGroup))
                return false;
            if (geomA.Id > geomB.Id)
            {
                Geom swap = geomA;
                geomA = geomB;
                geomB = swap;
            }
            // Example: Ids 3 and 7 give (3 << 32) | 7 = 12884901895. The uint cast stops a
            // negative Id from filling the high half with sign bits.
            long key = ((long)geomA.Id << 32) | (uint)geomB.Id;
            narrowPhase.Collide(geomA, geomB, newContacts);
            // An existing arbiter stays untouched, so Step releases it as stale.
            if (newContacts.Count == 0)
                return false;
            Arbiter arbiter;
            if (!arbiters.TryGetValue(key, out arbiter))
                arbiters.Add(key, arbiter = new Arbiter(geomA, geomB));
            arbiter.Update(newContacts, contactPool);
            arbiter.Touched = true;
            newContacts.Clear();
            return true;
        }
    }
}
