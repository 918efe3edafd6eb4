using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public class PhysicsSimulator
    {
        public Vector2 Gravity;
        public PhysicsSimulator(Vector2 gravity) { Gravity = gravity; }
        public void Update(float dt) { }
        public void Remove(Body body) { }
        public void Remove(Geom geom) { }
        public void Remove(Joint joint) { }
        public void Remove(Spring spring) { }
    }
}
