using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// A body's collision shape: a closed polygon (concave allowed) in body-local coordinates, with a
    /// signed-distance grid for the narrow phase. World vertices and AABB follow the body.
    /// </summary>
    public class Geom
    {
        public float FrictionCoefficient = 0.5f;
        public float RestitutionCoefficient;
        /// <summary>
        /// Geoms with the same non-zero group do not collide.
        /// </summary>
        public int CollisionGroup;

        internal readonly Body Body;
        internal readonly Vector2[] LocalVertices;
        internal readonly Vector2[] WorldVertices;
        internal readonly DistanceGridData Grid;
        internal AABB AABB;
        internal bool IsRemoved;
        internal readonly int Id;
        private static int nextId;
        private readonly float area;

        internal Geom(Body body, Vector2[] localVertices, float gridSize)
        {
            Body = body;
            LocalVertices = localVertices;
            WorldVertices = new Vector2[localVertices.Length];
            Id = nextId++;
            float twiceArea = 0;
            for (int i = 0; i < localVertices.Length; i++)
                twiceArea += Calculator.Cross(localVertices[i], localVertices[(i + 1) % localVertices.Length]);
            area = Math.Abs(twiceArea) / 2;
            Grid = BuildGrid(gridSize);
            Update();
        }

        public float Area { get { return area; } }

        /// <summary>
        /// Samples the signed distance to the polygon (negative inside) on a grid one cell wider than its
        /// bounds; grid size 0 picks a cell of an eighth of the smaller side, 1 to 12 pixels.
        /// </summary>
        private DistanceGridData BuildGrid(float gridSize)
        {
            Vector2 min = new Vector2(float.MaxValue), max = new Vector2(float.MinValue);
            foreach (Vector2 v in LocalVertices)
            {
                min = Vector2.Min(min, v);
                max = Vector2.Max(max, v);
            }
            if (gridSize <= 0)
                gridSize = MathHelper.Clamp(Math.Min(max.X - min.X, max.Y - min.Y) / 8, 1, 12);
            min -= new Vector2(gridSize);
            int columns = (int)Math.Ceiling((max.X - min.X) / gridSize) + 1;
            int rows = (int)Math.Ceiling((max.Y - min.Y) / gridSize) + 1;
            DistanceGridData grid = new DistanceGridData();
            grid.GridCellSize = gridSize;
            grid.GridCellSizeInv = 1 / gridSize;
            grid.AABB = new AABB(min, min + new Vector2(columns, rows) * gridSize);
            grid.Nodes = new float[columns + 2, rows + 2];
            for (int x = 0; x < columns + 2; x++)
                for (int y = 0; y < rows + 2; y++)
                {
                    Vector2 point = min + new Vector2(x, y) * gridSize;
                    float distance = float.MaxValue;
                    for (int i = 0; i < LocalVertices.Length; i++)
                    {
                        Vector2 a = LocalVertices[i], edge = LocalVertices[(i + 1) % LocalVertices.Length] - a;
                        float t = MathHelper.Clamp(Vector2.Dot(point - a, edge) / Math.Max(edge.LengthSquared(), 1e-6f), 0, 1);
                        distance = Math.Min(distance, Vector2.Distance(point, a + edge * t));
                    }
                    grid.Nodes[x, y] = InsideLocal(point) ? -distance : distance;
                }
            return grid;
        }

        /// <summary>
        /// Moves the world vertices and AABB to the body's current pose.
        /// </summary>
        internal void Update()
        {
            Vector2 min = new Vector2(float.MaxValue), max = new Vector2(float.MinValue);
            float cos = (float)Math.Cos(Body.Rotation), sin = (float)Math.Sin(Body.Rotation);
            for (int i = 0; i < LocalVertices.Length; i++)
            {
                Vector2 v = LocalVertices[i];
                WorldVertices[i] = Body.Position + new Vector2(v.X * cos - v.Y * sin, v.X * sin + v.Y * cos);
                min = Vector2.Min(min, WorldVertices[i]);
                max = Vector2.Max(max, WorldVertices[i]);
            }
            AABB = new AABB(min, max);
        }

        /// <summary>
        /// World point to this geom's local frame.
        /// </summary>
        internal Vector2 ToLocal(Vector2 point)
        {
            point -= Body.Position;
            Calculator.RotateVector(ref point, -Body.Rotation);
            return point;
        }

        /// <summary>
        /// Even-odd point-in-polygon test in local coordinates.
        /// </summary>
        private bool InsideLocal(Vector2 point)
        {
            bool inside = false;
            for (int i = 0, j = LocalVertices.Length - 1; i < LocalVertices.Length; j = i++)
            {
                Vector2 a = LocalVertices[i], b = LocalVertices[j];
                if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < a.X + (point.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>
        /// Whether the world point lies inside, at the body's current pose.
        /// </summary>
        public bool Collide(Vector2 point)
        {
            return InsideLocal(ToLocal(point));
        }

        /// <summary>
        /// Whether the AABBs overlap and a vertex of either geom lies inside the other, at the bodies'
        /// current poses.
        /// </summary>
        public bool Collide(Geom geom)
        {
            Update();
            geom.Update();
            if (!AABB.Intersect(AABB, geom.AABB))
                return false;
            foreach (Vector2 v in WorldVertices)
                if (geom.Collide(v))
                    return true;
            foreach (Vector2 v in geom.WorldVertices)
                if (Collide(v))
                    return true;
            return false;
        }
    }
}
