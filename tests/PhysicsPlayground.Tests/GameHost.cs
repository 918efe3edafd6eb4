using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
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
    }
}
