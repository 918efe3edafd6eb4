using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Common
{
    /// <summary>
    /// A closed polygon's points, in order.
    /// </summary>
    public class Vertices : List<Vector2>
    {
        public Vertices(Vector2[] vertices) : base(vertices) { }

        /// <summary>
        /// Inserts evenly spaced points so that no edge, the closing one included, is longer than maxEdgeLength.
        /// </summary>
        public void SubDivideEdges(float maxEdgeLength)
        {
            List<Vector2> result = new List<Vector2>();
            for (int i = 0; i < Count; i++)
            {
                Vector2 a = this[i], b = this[(i + 1) % Count];
                int parts = Math.Max(1, (int)Math.Ceiling(Vector2.Distance(a, b) / maxEdgeLength));
                for (int j = 0; j < parts; j++)
                    result.Add(Vector2.Lerp(a, b, (float)j / parts));
            }
            Clear();
            AddRange(result);
        }
    }
}
