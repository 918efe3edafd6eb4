using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public static class Calculator
    {
        public static Random _random = new Random();
        public static void RotateVector(ref Vector2 vector, float radians) { }
    }
}
