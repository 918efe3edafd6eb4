using System;
using Microsoft.Xna.Framework;
using FarseerPhysics.Common;

namespace Physics_Playground
{
    /// <summary>
    /// Makes bodies and adds them to the simulator; the moment of inertia follows the shape.
    /// </summary>
    public class BodyFactory
    {
        public static readonly BodyFactory Instance = new BodyFactory();

        private static Body Create(PhysicsSimulator physicsSimulator, float mass, float inertia)
        {
            Body body = new Body();
            body.Mass = mass;
            body.MomentOfInertia = inertia;
            physicsSimulator.Add(body);
            return body;
        }

        public Body CreateRectangleBody(PhysicsSimulator physicsSimulator, float width, float height, float mass)
        {
            return Create(physicsSimulator, mass, mass * (width * width + height * height) / 12);
        }

        public Body CreateCircleBody(PhysicsSimulator physicsSimulator, float radius, float mass)
        {
            return Create(physicsSimulator, mass, mass * radius * radius / 2);
        }

        /// <summary>
        /// The moment of inertia is about the body's origin, the origin of the vertices.
        /// </summary>
        public Body CreatePolygonBody(PhysicsSimulator physicsSimulator, Vertices vertices, float mass)
        {
            float sum = 0, weighted = 0;
            for (int i = 0; i < vertices.Count; i++)
            {
                Vector2 a = vertices[i], b = vertices[(i + 1) % vertices.Count];
                float cross = Calculator.Cross(a, b);
                sum += cross;
                weighted += cross * (a.LengthSquared() + Vector2.Dot(a, b) + b.LengthSquared());
            }
            return Create(physicsSimulator, mass, mass * weighted / (6 * sum));
        }
    }

    /// <summary>
    /// Makes geoms for a body and adds them to the simulator. A grid size of 0 is chosen from the shape.
    /// Edges are subdivided so that vertices lie inside a geom resting on another even when edges line up.
    /// </summary>
    public class GeomFactory
    {
        public static readonly GeomFactory Instance = new GeomFactory();
        private const float MaxEdgeLength = 10;

        private static Geom Create(PhysicsSimulator physicsSimulator, Body body, Vector2[] vertices, float collisionGridSize)
        {
            Vertices subdivided = new Vertices(vertices);
            subdivided.SubDivideEdges(MaxEdgeLength);
            Geom geom = new Geom(body, subdivided.ToArray(), collisionGridSize);
            physicsSimulator.Add(geom);
            return geom;
        }

        public Geom CreateRectangleGeom(PhysicsSimulator physicsSimulator, Body body, float width, float height)
        {
            return CreateRectangleGeom(physicsSimulator, body, width, height, 0);
        }

        public Geom CreateRectangleGeom(PhysicsSimulator physicsSimulator, Body body, float width, float height, float collisionGridSize)
        {
            float x = width / 2, y = height / 2;
            return Create(physicsSimulator, body, new[] { new Vector2(-x, -y), new Vector2(x, -y), new Vector2(x, y), new Vector2(-x, y) }, collisionGridSize);
        }

        public Geom CreateCircleGeom(PhysicsSimulator physicsSimulator, Body body, float radius, int numberOfEdges)
        {
            Vector2[] vertices = new Vector2[numberOfEdges];
            for (int i = 0; i < numberOfEdges; i++)
            {
                double angle = MathHelper.TwoPi * i / numberOfEdges;
                vertices[i] = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * radius;
            }
            return Create(physicsSimulator, body, vertices, 0);
        }

        public Geom CreatePolygonGeom(PhysicsSimulator physicsSimulator, Body body, Vertices vertices, float collisionGridSize)
        {
            return Create(physicsSimulator, body, vertices.ToArray(), collisionGridSize);
        }
    }

    public class JointFactory
    {
        public static readonly JointFactory Instance = new JointFactory();

        /// <summary>
        /// anchor1 and anchor2 are body-local; the joint keeps their current distance.
        /// </summary>
        public PinJoint CreatePinJoint(PhysicsSimulator physicsSimulator, Body body1, Vector2 anchor1, Body body2, Vector2 anchor2)
        {
            PinJoint joint = new PinJoint(body1, anchor1, body2, anchor2);
            physicsSimulator.Add(joint);
            return joint;
        }

        /// <summary>
        /// anchor is a world point.
        /// </summary>
        public FixedRevoluteJoint CreateFixedRevoluteJoint(PhysicsSimulator physicsSimulator, Body body, Vector2 anchor)
        {
            FixedRevoluteJoint joint = new FixedRevoluteJoint(body, anchor);
            physicsSimulator.Add(joint);
            return joint;
        }
    }

    public class SpringFactory
    {
        public static readonly SpringFactory Instance = new SpringFactory();

        /// <summary>
        /// Attach points are body-local; RestLength is their current distance.
        /// </summary>
        public LinearSpring CreateLinearSpring(PhysicsSimulator physicsSimulator, Body body1, Vector2 attachPoint1, Body body2, Vector2 attachPoint2, float springConstant, float dampingConstant)
        {
            LinearSpring spring = new LinearSpring(body1, attachPoint1, body2, attachPoint2, springConstant, dampingConstant);
            physicsSimulator.Add(spring);
            return spring;
        }
    }
}
