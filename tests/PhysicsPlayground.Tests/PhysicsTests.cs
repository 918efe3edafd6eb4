/*
 * Exercises the physics library directly on new PhysicsSimulator instances, with no game: resting
 * and stacked boxes, pin and fixed revolute joints, springs with and without stiffness, collision
 * groups, body removal and point hit tests. Box builds a rectangle body whose mass is its area
 * times 0.001, with a matching geom in a given collision group, and Run steps the simulator at
 * 1/60 s for a given time. Where gravity is set it is (0, 600), so bodies fall toward larger Y.
 */
using System;
using Microsoft.Xna.Framework;
using Physics_Playground;
using Xunit;

namespace PhysicsPlayground.Tests
{
    public class PhysicsTests
    {
        static Body Box(PhysicsSimulator sim, Vector2 position, float width, float height, bool isStatic = false, int group = 0)
        {
            // Mass is area times 0.001: a 100 by 100 box weighs 10, a 40 by 40 box 1.6.
            Body body = BodyFactory.Instance.CreateRectangleBody(sim, width, height, width * height * 0.001f);
            body.Position = position;
            body.IsStatic = isStatic;
            // The geom's collision group decides which other boxes this one passes through.
            GeomFactory.Instance.CreateRectangleGeom(sim, body, width, height).CollisionGroup = group;
            return body;
        }

        static void Run(PhysicsSimulator sim, float seconds)
        {
            // seconds * 60 steps, so Run(sim, 3) is 180 steps.
            for (int i = 0; i < seconds * 60; i++)
                sim.Update(1 / 60f);
        }

        [Fact]
        public void BoxesFallAndRestWithoutJitterOrSinking()
        {
            var sim = new PhysicsSimulator(new Vector2(0, 600));
            // The ground's top is at 280, so the 100-tall box should rest with its centre at 230.
            Box(sim, new Vector2(0, 300), 400, 40, true);
            Body box = Box(sim, new Vector2(30, 0), 100, 100);
            // Equal boxes with matching edges dropped on each other, and a copy placed over its original.
            Box(sim, new Vector2(1000, 300), 400, 40, true);
            Body[] stack = new Body[4];
            for (int i = 0; i < 4; i++)
                stack[i] = Box(sim, new Vector2(1000, 255 - i * 45), 40, 40);
            Box(sim, new Vector2(2000, 300), 400, 40, true);
            // Two boxes at the same spot must be pushed more than 30 apart.
            Body original = Box(sim, new Vector2(2000, 260), 40, 40), copy = Box(sim, new Vector2(2000, 260), 40, 40);
            Run(sim, 3);
            float min = float.MaxValue, max = float.MinValue, top = stack[3].Position.Y;
            // One more second of steps records the lowest and highest Y of the single box; a
            // spread over 1 counts as jitter.
            for (int i = 0; i < 60; i++)
            {
                sim.Update(1 / 60f);
                min = Math.Min(min, box.Position.Y);
                max = Math.Max(max, box.Position.Y);
            }
            Assert.InRange(max - min, 0, 1);
            Assert.InRange(box.Position.Y, 229, 231);
            Assert.InRange(box.Position.X, 29, 31);
            Assert.InRange(box.Rotation, -0.01f, 0.01f);
            Assert.InRange(stack[3].Position.Y, 139, 144);
            // The top of the stack may drift no more than 0.5 during that second.
            Assert.InRange(stack[3].Position.Y - top, -0.5f, 0.5f);
            Assert.True(Vector2.Distance(original.Position, copy.Position) > 30);
        }

        [Fact]
        public void PinJointKeepsLengthAndFixedJointKeepsPoint()
        {
            var sim = new PhysicsSimulator(new Vector2(0, 600));
            Body anchor = Box(sim, Vector2.Zero, 20, 20, true);
            Body pinned = Box(sim, new Vector2(200, 0), 40, 40);
            // Local (-20,-20) on the box at (200,0) starts at world (180,-20), so the pin length
            // is sqrt(180 * 180 + 20 * 20), which the end must still keep within 1.5.
            PinJoint pin = JointFactory.Instance.CreatePinJoint(sim, anchor, Vector2.Zero, pinned, new Vector2(-20, -20));
            Body hinged = Box(sim, new Vector2(-500, 0), 100, 20);
            // (-550,0) is the left end of the 100-wide plank centred at (-500,0).
            FixedRevoluteJoint hinge = JointFactory.Instance.CreateFixedRevoluteJoint(sim, hinged, new Vector2(-550, 0));
            Run(sim, 2);
            Vector2 local = pin.Anchor2, end, tip = new Vector2(-50, 0), hingePoint;
            pinned.GetWorldPosition(ref local, out end);
            Assert.InRange(end.Length(), Math.Sqrt(180 * 180 + 400) - 1.5, Math.Sqrt(180 * 180 + 400) + 1.5);
            // Local (-50,0) is that left end; it must stay on the hinge while the plank swings
            // more than 0.5 radians under gravity.
            hinged.GetWorldPosition(ref tip, out hingePoint);
            Assert.InRange(Vector2.Distance(hingePoint, hinge.Anchor), 0, 1.5);
            Assert.True(Math.Abs(hinged.Rotation) > 0.5f);
        }

        [Fact]
        public void DampedSpringSettlesAtRestLength()
        {
            var sim = new PhysicsSimulator(Vector2.Zero);
            Body fixedEnd = Box(sim, Vector2.Zero, 20, 20, true);
            Body box = Box(sim, new Vector2(150, 0), 40, 40);
            // Stiffness 1000 and damping 30; the box is moved after the spring is made, so it
            // starts away from where it was made and must settle within 1 of RestLength.
            LinearSpring spring = SpringFactory.Instance.CreateLinearSpring(sim, fixedEnd, Vector2.Zero, box, Vector2.Zero, 1000, 30);
            box.Position = new Vector2(300, 0);
            Run(sim, 5);
            Assert.InRange(box.Position.Length(), spring.RestLength - 1, spring.RestLength + 1);
        }

        /// <summary>
        /// Gives both bodies the mass, joins end1 on one to end2 on the other by a damper of the
        /// most damping the spring menu gives, spins the second, and checks that no energy is gained.
        /// </summary>
        static void DamperTakesEnergyAway(PhysicsSimulator sim, Body anchor, Vector2 end1, Body plank, Vector2 end2, float mass)
        {
            anchor.Mass = plank.Mass = mass;
            // Stiffness 0 with damping 30 makes a pure damper.
            SpringFactory.Instance.CreateLinearSpring(sim, anchor, end1, plank, end2, 0, 30);
            plank.AngularVelocity = 1;
            // Twice the kinetic energy, linear plus rotational, of both bodies; the half is
            // dropped since only comparisons are made.
            Func<float> energy = () => plank.Mass * plank.LinearVelocity.LengthSquared() + plank.MomentOfInertia * plank.AngularVelocity * plank.AngularVelocity
                + anchor.Mass * anchor.LinearVelocity.LengthSquared() + anchor.MomentOfInertia * anchor.AngularVelocity * anchor.AngularVelocity;
            float start = energy(), most = 0;
            for (int i = 0; i < 60; i++)
            {
                sim.Update(1 / 60f);
                most = Math.Max(most, energy());
            }
            // The largest energy over 60 steps may not exceed the energy at the start.
            Assert.InRange(most, 0, start);
        }

        [Fact]
        public void DamperOnTheEndOfALightPlankTakesEnergyAway()
        {
            // A plank on a fixed box, and two small boxes joined corner to corner; both at the least
            // density the object menu gives.
            var sim = new PhysicsSimulator(Vector2.Zero);
            // Local (50,0) is the right end of the 100-wide plank centred at (0,100); the second
            // call joins the near corners of two 20 by 20 boxes.
            DamperTakesEnergyAway(sim, Box(sim, new Vector2(50, 0), 20, 20, true), Vector2.Zero, Box(sim, new Vector2(0, 100), 100, 11), new Vector2(50, 0), 0.11f);
            sim = new PhysicsSimulator(Vector2.Zero);
            DamperTakesEnergyAway(sim, Box(sim, Vector2.Zero, 20, 20), new Vector2(10, 10), Box(sim, new Vector2(40, 0), 20, 20), new Vector2(-10, -10), 0.04f);
        }

        [Fact]
        public void SameGroupAndRemovedBodiesNeitherCollideNorHold()
        {
            var sim = new PhysicsSimulator(new Vector2(0, 600));
            Box(sim, new Vector2(0, 300), 2000, 40, true, 1);
            // Same group as the ground, so it should fall through.
            Body sameGroup = Box(sim, new Vector2(-500, 0), 50, 50, false, 1);
            Body otherGroup = Box(sim, new Vector2(0, 0), 50, 50, false, 2);
            // x 1500 is past the ground's right end at 1000, so only the removed plank or its pin
            // could hold this box.
            Body onRemoved = Box(sim, new Vector2(1500, 0), 50, 50);
            Body removed = Box(sim, new Vector2(1500, 200), 100, 20, true);
            JointFactory.Instance.CreatePinJoint(sim, removed, Vector2.Zero, onRemoved, Vector2.Zero);
            sim.Remove(removed);
            Run(sim, 2);
            Assert.True(sameGroup.Position.Y > 400);
            // Resting on the ground's top at 280 puts a 50-tall box's centre at 255.
            Assert.InRange(otherGroup.Position.Y, 250, 256);
            Assert.True(onRemoved.Position.Y > 400);
        }

        [Fact]
        public void CollidePointUsesCurrentRotation()
        {
            var sim = new PhysicsSimulator(Vector2.Zero);
            Body body = BodyFactory.Instance.CreateRectangleBody(sim, 100, 20, 1);
            Geom geom = GeomFactory.Instance.CreateRectangleGeom(sim, body, 100, 20);
            body.Position = new Vector2(10, 10);
            // A quarter turn makes the 100 by 20 rectangle 100 tall and 20 wide around (10,10):
            // (10,55) is 45 below the centre and inside, while (55,10) is 45 to the right and
            // outside, though it would be inside without the turn.
            body.Rotation = MathHelper.PiOver2;
            Assert.True(geom.Collide(new Vector2(10, 55)));
            Assert.False(geom.Collide(new Vector2(55, 10)));
        }
    }
}
