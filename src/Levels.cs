using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// The twenty puzzle levels. Load builds one: its objects go into game.levelObjects and
    /// game.gameObjects, the ball (a Circle) first; Goal gives the world point the ball must reach.
    /// </summary>
    public static class Levels
    {
        public const float GoalRadius = 40f;

        public static void Load(Game1 game, int level)
        {
        }

        public static Vector2 Goal(int level)
        {
            return Vector2.Zero;
        }
    }
}
