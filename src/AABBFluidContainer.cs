/*
 * Represents a fluid region as an axis-aligned box and answers overlap and point tests by passing
 * them to the wrapped AABB.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace Physics_Playground
{
    public class AABBFluidContainer : IFluidContainer
    {
        private AABB _aabb;

        public AABBFluidContainer()
        {

        }

        public AABBFluidContainer(AABB aabb)
        {
            _aabb = aabb;
        }

        public AABB AABB
        {
            get { return _aabb; }
            set { _aabb = value; }
        }

        /// <summary>
        /// Passes the argument first and the stored box second to the static AABB.Intersect.
        /// </summary>
        public bool Intersect(AABB aabb)
        {
            return AABB.Intersect(aabb, _aabb);
        }

        public bool Contains(ref Vector2 vector)
        {
            return _aabb.Contains(vector);
        }
    }
}
