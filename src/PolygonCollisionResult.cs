using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    //Structure for returning the results of a 2D polygon collision test
    internal struct PolygonCollisionResult
    {
        /// <summary>
        /// This is a value type, so every returned result is an independent copy.
        /// </summary>
        public bool WillIntersect;      //Are the polygons going to intersect forward in time?
        public bool Intersect;          //Are the polygons currently intersecting?
        public Vector2 MinimumTranslationVector; //Translation vector to separate polygons
    };
}
