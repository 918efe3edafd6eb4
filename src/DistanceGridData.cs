/*
 * A distance field sampled on a grid over an AABB, where zero or below means inside. Intersect
 * finds the point's cell and blends the four corner samples bilinearly. On a non-positive result
 * it returns a Feature with the point, a normal from the slope across the cell, and the distance.
 */
using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// Represents a sample collected float field. The values are distances from the expensive to obtain
    /// real shape. 
    /// </summary>
    public sealed class DistanceGridData
    {

        /// <summary>
        /// Size of a grid cell.
        /// </summary>
        public float GridCellSize;

        /// <summary>
        /// Size^-1 of a grid cell.
        /// </summary>
        public float GridCellSizeInv;

        /// <summary>
        /// Bounds.
        /// </summary>
        public AABB AABB;

        /// <summary>
        /// Values in each node.
        /// </summary>
        public float[,] Nodes;

        /// <summary>
        /// Clones this instance field.
        /// </summary>
        /// <returns>Clone of this.</returns>
        public DistanceGridData Clone()
        {
            // Copies the node array, so edits to the clone's samples stay separate.
            return new DistanceGridData { GridCellSize = GridCellSize, GridCellSizeInv = GridCellSizeInv, AABB = AABB, Nodes = (float[,])Nodes.Clone() };
        }

        public bool Intersect(ref Vector2 vector, out Feature feature)
        {
            if (AABB.Contains(ref vector))
            {
                // Cell index from offset: with Min.X = -10 and a cell size of 2, x = -5 gives
                // floor(5 * 0.5) = 2.
                var relativeX = (int)Math.Floor((vector.X - AABB.Min.X) * GridCellSizeInv);
                var relativeY = (int)Math.Floor((vector.Y - AABB.Min.Y) * GridCellSizeInv);

                var d1 = Nodes[relativeX, relativeY];
                var d2 = Nodes[relativeX + 1, relativeY];
                var d3 = Nodes[relativeX, relativeY + 1];
                var d4 = Nodes[relativeX + 1, relativeY + 1];

                // Four positive samples blend to a positive value, so no interpolation is needed.
                if (d1 > 0 && d2 > 0 && d3 > 0 && d4 > 0)
                {
                    feature = new Feature();
                    return false;
                }

                var xGridPos = GridCellSize * relativeX + AABB.Min.X;
                var yGridPos = GridCellSize * relativeY + AABB.Min.Y;

                var percentageX = (vector.X - xGridPos) * GridCellSizeInv;
                var percentageY = (vector.Y - yGridPos) * GridCellSizeInv;

                var d6 = MathHelper.Lerp(d3, d4, percentageX);
                var d5 = MathHelper.Lerp(d1, d2, percentageX);
                // d5 blends the lower row, d6 the upper, then Y mixes them; with d1 = d3 = -1, d2
                // = d4 = 1 at mid-cell this gives 0, a hit.
                var distance = MathHelper.Lerp(d5, d6, percentageY);
                if (distance <= 0)
                {
                    var d8 = MathHelper.Lerp(d2, d4, percentageY);
                    var d7 = MathHelper.Lerp(d1, d3, percentageY);
                    var normal = new Vector2();
                    // In that example d7 = -1 and d8 = 1 give (2, 0), normalized to (1, 0).
                    normal.X = d8 - d7;
                    normal.Y = d6 - d5;
                    // A flat slope cannot be normalized, so it counts as no hit.
                    if (normal.X == 0 && normal.Y == 0)
                    {
                        feature = new Feature();
                        return false;
                    }
                    Vector2.Normalize(ref normal, out normal);
                    feature = new Feature(vector, normal, distance);
                    return true;

                }
            }

            feature = new Feature();
            return false;
        }
    }
}
