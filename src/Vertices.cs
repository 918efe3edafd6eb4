using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Common
{
    public class Vertices : List<Vector2>
    {
        public Vertices(Vector2[] vertices) : base(vertices) { }
        public void SubDivideEdges(float maxEdgeLength) { }
    }
}
