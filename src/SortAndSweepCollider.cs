using System.Collections.Generic;

namespace Physics_Playground
{
    /// <summary>
    /// Broad phase: geoms sorted by the left edge of their AABB; pairs whose AABBs overlap are reported.
    /// </summary>
    public class SortAndSweepCollider : IBroadPhaseCollider
    {
        private readonly List<Geom> geoms = new List<Geom>();

        public event BroadPhaseCollisionHandler OnBroadPhaseCollision;

        public void Add(Geom geom)
        {
            geoms.Add(geom);
        }

        /// <summary>
        /// Drops geoms removed from the simulator.
        /// </summary>
        public void ProcessRemovedGeoms()
        {
            geoms.RemoveAll(g => g.IsRemoved);
        }

        /// <summary>
        /// Drops geoms whose body was removed.
        /// </summary>
        public void ProcessDisposedGeoms()
        {
            geoms.RemoveAll(g => g.Body.IsRemoved);
        }

        public void Update()
        {
            geoms.Sort((a, b) => a.AABB.Min.X.CompareTo(b.AABB.Min.X));
            for (int i = 0; i < geoms.Count; i++)
            {
                Geom a = geoms[i];
                for (int j = i + 1; j < geoms.Count && geoms[j].AABB.Min.X <= a.AABB.Max.X; j++)
                    if (AABB.Intersect(a.AABB, geoms[j].AABB))
                        OnBroadPhaseCollision(a, geoms[j]);
            }
        }
    }
}
