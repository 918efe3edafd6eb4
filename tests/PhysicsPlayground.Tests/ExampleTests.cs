/*
 * Plays each of the six examples from the Examples menu on the shared game and checks that several
 * objects move while none fly away.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Physics_Playground;
using Xunit;
using static PhysicsPlayground.Tests.GameHost;

namespace PhysicsPlayground.Tests
{
    public class ExampleTests
    {
        /// <summary>
        /// Chooses each example in the Examples menu, presses play and plays two seconds.
        /// </summary>
        [Fact]
        public void EachExampleMovesWhenPlayed()
        {
            GameHost.Run(game =>
            {
                for (int example = 1; example <= 6; example++)
                {
                    game.screenState = ScreenState.Examples;
                    game.examplesMenu.Reset();
                    // Starting from the first entry, example n needs n - 1 presses down.
                    for (int i = 1; i < example; i++)
                        Press(game, Buttons.DPadDown);
                    Press(game, Buttons.A);
                    Assert.Equal(ScreenState.Sandbox, game.screenState);
                    Vector2[] start = game.gameObjects.Select(o => o.Body.Position).ToArray();
                    // This is the same screen point that the other tests click to start play.
                    Cursor.Position = new Vector2(172, 96);
                    Press(game, Buttons.A);
                    Assert.Equal(SimulationState.Play, game.simState);
                    // 120 frames of 1/60 s make the two seconds.
                    for (int frame = 0; frame < 120; frame++)
                        Frame(game);
                    float[] moved = game.gameObjects.Select((o, i) => Vector2.Distance(o.Body.Position, start[i])).ToArray();
                    // At least two objects must move more than 20 units; start is matched to
                    // objects by index, so the list must keep its order and count during play.
                    Assert.True(moved.Count(d => d > 20) >= 2, "example " + example + " moved " + string.Join(", ", moved));
                    Assert.All(moved, d => Assert.True(d < 2000, "example " + example + " flew off"));
                }
            });
        }
    }
}
