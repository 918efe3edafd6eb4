using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public abstract class Spring { public bool IsDisposed; }
    public class LinearSpring : Spring
    {
        public Body Body1, Body2;
        public Vector2 AttachPoint1, AttachPoint2;
        public float RestLength, SpringConstant, DampingConstant;
    }
}
