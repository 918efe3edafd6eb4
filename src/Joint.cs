using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public abstract class Joint { }
    public class PinJoint : Joint
    {
        public Body Body1, Body2;
        public Vector2 Anchor1, Anchor2;
    }
    public class FixedRevoluteJoint : Joint
    {
        public Vector2 Anchor;
    }
}
