using Microsoft.Xna.Framework;
using FarseerPhysics.Common;

namespace Physics_Playground
{
    public class BodyFactory
    {
        public static readonly BodyFactory Instance = new BodyFactory();
        public Body CreateRectangleBody(PhysicsSimulator physicsSimulator, float width, float height, float mass) { return new Body(); }
        public Body CreateCircleBody(PhysicsSimulator physicsSimulator, float radius, float mass) { return new Body(); }
        public Body CreatePolygonBody(PhysicsSimulator physicsSimulator, Vertices vertices, float mass) { return new Body(); }
    }
    public class GeomFactory
    {
        public static readonly GeomFactory Instance = new GeomFactory();
        public Geom CreateRectangleGeom(PhysicsSimulator physicsSimulator, Body body, float width, float height) { return new Geom(); }
        public Geom CreateRectangleGeom(PhysicsSimulator physicsSimulator, Body body, float width, float height, float collisionGridSize) { return new Geom(); }
        public Geom CreateCircleGeom(PhysicsSimulator physicsSimulator, Body body, float radius, int numberOfEdges) { return new Geom(); }
        public Geom CreatePolygonGeom(PhysicsSimulator physicsSimulator, Body body, Vertices vertices, float collisionGridSize) { return new Geom(); }
    }
    public class JointFactory
    {
        public static readonly JointFactory Instance = new JointFactory();
        public PinJoint CreatePinJoint(PhysicsSimulator physicsSimulator, Body body1, Vector2 anchor1, Body body2, Vector2 anchor2) { return new PinJoint(); }
        public FixedRevoluteJoint CreateFixedRevoluteJoint(PhysicsSimulator physicsSimulator, Body body, Vector2 anchor) { return new FixedRevoluteJoint(); }
    }
    public class SpringFactory
    {
        public static readonly SpringFactory Instance = new SpringFactory();
        public LinearSpring CreateLinearSpring(PhysicsSimulator physicsSimulator, Body body1, Vector2 attachPoint1, Body body2, Vector2 attachPoint2, float springConstant, float dampingConstant) { return new LinearSpring(); }
    }
}
