using System.Linq;
using Microsoft.Xna.Framework;
using Physics_Playground;
using Xunit;

namespace PhysicsPlayground.Tests
{
    public class ExampleTests
    {
        [Fact]
        public void EachExampleMovesWhenPlayed()
        {
            GameHost.Run(game =>
            {
                for (int example = 1; example <= 6; example++)
                {
                    Global.PhysicsSimulator = new PhysicsSimulator(new Vector2(0, 600));
                    game.gameObjects.Clear();
                    game.gameJoints.Clear();
                    game.gameSprings.Clear();
                    Examples.Load(game, example);
                    Vector2[] start = game.gameObjects.Select(o => o.Body.Position).ToArray();
                    for (int frame = 0; frame < 120; frame++)
                    {
                        foreach (GameObject gameObject in game.gameObjects)
                            gameObject.UpdateMotor();
                        Global.PhysicsSimulator.Update(1 / 60f);
                    }
                    float[] moved = game.gameObjects.Select((o, i) => Vector2.Distance(o.Body.Position, start[i])).ToArray();
                    Assert.True(moved.Count(d => d > 20) >= 2, "example " + example + " moved " + string.Join(", ", moved));
                    Assert.All(moved, d => Assert.True(d < 2000, "example " + example + " flew off"));
                }
            });
        }
    }
}
