/*
 * Defines a collider that fills a ContactList for two geometries and tests whether a point lies in
 * one geometry.
 */
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public interface INarrowPhaseCollider
    {
        void Collide(Geom geomA, Geom geomB, ContactList contactList);
        bool Intersect(Geom geom, ref Vector2 point);
    }
}
