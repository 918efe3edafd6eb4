/*
 * Holds a point with a normal and a distance, and compares features by value across all three
 * fields. The position-only constructor leaves the normal at zero and the distance at
 * float.MaxValue.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public struct Feature
    {
        public float Distance;
        public Vector2 Normal;
        public Vector2 Position;

        public Feature(Vector2 position)
        {
            Position = position;
            Normal = Vector2.Zero;
            Distance = float.MaxValue;
        }

        public Feature(Vector2 position, Vector2 normal, float distance)
        {
            Position = position;
            Normal = normal;
            Distance = distance;
        }

        public override int GetHashCode()
        {
            // Sums the five components and truncates the total to an int, so equal features always
            // hash alike. For example, position (1.2, 0.3), zero normal and distance 0.4 sum to
            // 1.9, which hashes to 1.
            return (int)(Normal.X + Normal.Y + Position.X + Position.Y + Distance);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Feature)) return false;
            return Equals((Feature)obj);
        }

        public bool Equals(Feature other)
        {
            return Normal == other.Normal && Position == other.Position && Distance == other.Distance;
        }
        
        public static bool operator ==(Feature first, Feature second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(Feature first, Feature second)
        {
            return !first.Equals(second);
        }  
    }
}
