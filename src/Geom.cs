using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public class Geom
    {
        public float FrictionCoefficient;
        public float RestitutionCoefficient;
        public int CollisionGroup;
        public float Area { get { return 0; } }
        public bool Collide(Vector2 point) { return false; }
        public bool Collide(Geom geom) { return false; }
    }
}
