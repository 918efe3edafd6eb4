using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Physics_Playground;

namespace PhysicsPlayground.Tests
{
    /// <summary>
    /// One Game1 for the whole run, created and driven on one thread, because its window and GL
    /// context belong to the thread that made them. RunOneFrame initializes it (LoadContent).
    /// </summary>
    public static class GameHost
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Game1 game;

        static GameHost()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in queue.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action<Game1> action)
        {
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try
                    {
                        if (game == null)
                        {
                            game = new Game1();
                            game.RunOneFrame();
                        }
                        action(game);
                    }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
        }

        /// <summary>
        /// One frame of the game's screens with these buttons held; a button held now and not the
        /// frame before counts as pressed.
        /// </summary>
        public static void Frame(Game1 game, params Buttons[] buttons)
        {
            game.prevInput = game.currInput;
            game.currInput = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
            game.UpdateScreen(1 / 60f, new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0)));
        }

        public static void Frames(Game1 game, int count)
        {
            for (int i = 0; i < count; i++)
                Frame(game);
        }

        /// <summary>
        /// Releases every button for a frame, then presses these.
        /// </summary>
        public static void Press(Game1 game, params Buttons[] buttons)
        {
            Frame(game);
            Frame(game, buttons);
        }

        public static void Click(Game1 game, float x, float y)
        {
            Cursor.Position = new Vector2(x, y);
            Press(game, Buttons.A);
        }
    }
}
