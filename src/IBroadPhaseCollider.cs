/*
 * Defines a broad-phase collider: it accepts geometries, processes removed and disposed ones,
 * updates, and exposes a collision event.
 */
namespace Physics_Playground
{
    public interface IBroadPhaseCollider
    {
        void ProcessRemovedGeoms();
        void ProcessDisposedGeoms();
        void Add(Geom geom);

        void Update();

        event BroadPhaseCollisionHandler OnBroadPhaseCollision;
    }
}
