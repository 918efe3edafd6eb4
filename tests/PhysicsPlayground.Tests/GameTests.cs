/*
 * Drives the shared Game1 through its menus and tool clicks one frame at a time, then checks the
 * resulting screen state, scene contents, simulation and save files. Each test goes through the
 * local Run, which points saves at a temporary folder for this run and starts from a cleared
 * sandbox with the camera reset. Choose and Click feed button presses through GameHost, and each
 * press takes two frames. Slot files are located through the same container path that the game
 * uses.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Physics_Playground;
using Xunit;
using static PhysicsPlayground.Tests.GameHost;

namespace PhysicsPlayground.Tests
{
    public class GameTests
    {
        /// <summary>
        /// A fresh folder for each test run, so the file count checked after choosing No sees only
        /// the slots written here.
        /// </summary>
        static readonly string saveDir = Path.Combine(Path.GetTempPath(), "pp-game-tests-" + Guid.NewGuid());

        /// <summary>
        /// Moves from the first entry down (or right) to index, then presses A.
        /// </summary>
        static void Choose(Game1 game, MenuScreen menu, int index, Buttons next = Buttons.DPadDown)
        {
            // Reset puts the selection back on the first entry, and each press then moves one
            // entry; every Press spends two frames, so the A counts as newly pressed.
            menu.Reset();
            for (int i = 0; i < index; i++)
                Press(game, next);
            Press(game, Buttons.A);
        }

        static void Run(Action<Game1> test)
        {
            GameHost.Run(game =>
            {
                // Set before each test because the storage device reads this variable every time
                // it opens a container.
                Environment.SetEnvironmentVariable("PHYSICS_PLAYGROUND_SAVE_DIR", saveDir);
                // The scene, camera, tool and screen are all reset first, so a test does not
                // depend on whatever ran before it.
                game.ClearScene();
                Camera.Reset();
                game.toolMenu.toolType = ToolType.SelectObject;
                game.screenState = ScreenState.Sandbox;
                // The scene is cleared in finally, so a failing test leaves nothing behind for the
                // next one.
                try { test(game); }
                finally { game.ClearScene(); }
            });
        }

        static T Add<T>(Game1 game, T gameObject) where T : GameObject
        {
            game.gameObjects.Add(gameObject);
            gameObject.LoadContent(game.GraphicsDevice);
            return gameObject;
        }

        static string SlotFile(int slot)
        {
            // Opening the container creates its folder if needed; the path is taken before the
            // container is disposed.
            using (StorageContainer container = Global.DeviceManager.OpenContainer())
                return StorageDeviceManager.SlotPath(container, slot);
        }

        [Fact]
        public void SceneSavedToSlotLoadsBackAlike()
        {
            Run(game =>
            {
                Rect rect = Add(game, new Rect(new Vector2(600, 300), new Vector2(80, 40)));
                Circle circle = Add(game, new Circle(new Vector2(800, 300), 30));
                circle.Body.IsStatic = true;
                game.gameJoints.Add(new GamePinJoint(rect.Body, circle.Body, new Vector2(10, 0), Vector2.Zero));
                game.gameSprings.Add(new GameSpring(rect.Body, circle.Body, Vector2.Zero, new Vector2(0, 5)));
                game.gameSprings[0].linearSpring.SpringConstant = 400;
                // restLength holds the value after 50 is added, so it can be compared with the
                // loaded spring.
                float restLength = game.gameSprings[0].linearSpring.RestLength += 50;
                game.gameSprings.Add(new GameSpring(rect.Body, circle.Body, Vector2.Zero, Vector2.Zero));
                // A zero rest length, to check that zero survives the save and load.
                game.gameSprings[1].linearSpring.RestLength = 0;

                // Pause, Save Scene, Slot 3; then Quit to the main menu, which clears the scene.
                Press(game, Buttons.Start);
                // Pause menu entry 1 is Save Scene, and save menu entry 3 is Slot 3.
                Choose(game, game.pauseMenu, 1);
                Choose(game, game.saveMenu, 3);
                Assert.Equal(ScreenState.Pause, game.screenState);
                Assert.True(File.Exists(SlotFile(3)));
                Choose(game, game.pauseMenu, 4);
                Assert.Equal(ScreenState.MainMenu, game.screenState);
                Assert.Empty(game.gameObjects);

                game.screenState = ScreenState.Load;
                // Load menu entry 3 reads slot 3 back; the objects return in the order they were
                // added.
                Choose(game, game.loadMenu, 3);
                Assert.Equal(ScreenState.Sandbox, game.screenState);
                Assert.IsType<Rect>(game.gameObjects[0]);
                Assert.IsType<Circle>(game.gameObjects[1]);
                Assert.IsType<GamePinJoint>(Assert.Single(game.gameJoints));
                Assert.Equal(400, game.gameSprings[0].linearSpring.SpringConstant);
                Assert.Equal(restLength, game.gameSprings[0].linearSpring.RestLength);
                Assert.Equal(0, game.gameSprings[1].linearSpring.RestLength);
                // Saving the loaded scene again must give identical text, so one round trip
                // neither loses nor changes anything.
                game.SaveScene(4);
                Assert.Equal(File.ReadAllText(SlotFile(3)), File.ReadAllText(SlotFile(4)));

                // "No" writes nothing, and an empty slot opens an empty sandbox.
                Press(game, Buttons.Start);
                Choose(game, game.pauseMenu, 1);
                Choose(game, game.saveMenu, 0);
                // Only slots 3 and 4 are in the folder, so choosing No wrote no file.
                Assert.Equal(2, Directory.GetFiles(Path.GetDirectoryName(SlotFile(3))).Length);
                game.screenState = ScreenState.Load;
                // Slot 7 was never written.
                Choose(game, game.loadMenu, 7);
                Assert.Equal(ScreenState.Sandbox, game.screenState);
                Assert.Empty(game.gameObjects);
                Assert.Empty(game.gameJoints);
            });
        }

        [Fact]
        public void ExampleAndLoadedSceneOpenWithTheViewAtTheStart()
        {
            Run(game =>
            {
                // The view was panned in an earlier scene.
                Camera.Position = new Vector2(3000, 0);
                // Examples entry 0 and load entry 0 each open a scene, and both must move the
                // camera back to the origin.
                game.screenState = ScreenState.Examples;
                Choose(game, game.examplesMenu, 0);
                Assert.Equal(Vector2.Zero, Camera.Position);
                Camera.Position = new Vector2(3000, 0);
                game.screenState = ScreenState.Load;
                Choose(game, game.loadMenu, 0);
                Assert.Equal(Vector2.Zero, Camera.Position);
            });
        }

        [Fact]
        public void PlayMovesObjectsPauseHoldsThemRestartPutsThemBack()
        {
            Run(game =>
            {
                Rect rect = Add(game, new Rect(new Vector2(600, 200), new Vector2(60, 60)));
                Vector2 start = rect.Body.Position;

                // The click at (172, 96) starts play, as the simState check in the examples test
                // shows.
                Click(game, 172, 96);
                Frames(game, 20);
                Assert.True(rect.Body.Position.Y > start.Y + 10);

                // The click at (232, 96) pauses, so the pose must not change over the next ten
                // frames.
                Click(game, 232, 96);
                Vector2 paused = rect.Body.Position;
                Frames(game, 10);
                Assert.Equal(paused, rect.Body.Position);

                // Resuming keeps the pose stored when play first started.
                Click(game, 172, 96);
                Frames(game, 5);
                // The click at (322, 96) restarts, putting the box back at the pose stored when
                // play first began, and the box stays there in the frames that follow.
                Click(game, 322, 96);
                Assert.Equal(start, rect.Body.Position);
                Frames(game, 10);
                Assert.Equal(start, rect.Body.Position);
            });
        }

        [Fact]
        public void ObjectMenuAddsCenterJointCopiesAndRemovesWithLinks()
        {
            Run(game =>
            {
                Circle circle = Add(game, new Circle(new Vector2(700, 400), 40));
                Rect rect = Add(game, new Rect(new Vector2(900, 380), new Vector2(60, 40)));
                game.gameJoints.Add(new GamePinJoint(circle.Body, rect.Body, Vector2.Zero, Vector2.Zero));
                game.gameSprings.Add(new GameSpring(circle.Body, rect.Body, Vector2.Zero, Vector2.Zero));

                // Clicking on the circle selects it as gameObjects entry 0 and opens the object
                // menu.
                Click(game, 700, 400);
                Assert.Equal(0, game.toolMenu.selectObjectTool.selectionIndex);
                Assert.True(game.gameObjectMenu.display);

                // The first menu row adds a fixed joint at the circle's center; it lands at index
                // 1, after the pin joint.
                Click(game, 140, 582);
                Assert.IsType<GameFixedJoint>(game.gameJoints[1]);
                Assert.Equal(circle.Body, game.gameJoints[1].Body1);

                // The second row copies the circle at the same position and appends the copy to
                // the end of the list.
                Click(game, 140, 607);
                Assert.Equal(3, game.gameObjects.Count);
                Assert.Equal(circle.Body.Position, Assert.IsType<Circle>(game.gameObjects[2]).Body.Position);

                // The third row removes the circle together with the pin joint, spring and fixed
                // joint that use its body, and clears the selection; the copy stays.
                Click(game, 140, 632);
                Assert.Equal(2, game.gameObjects.Count);
                Assert.DoesNotContain(circle, game.gameObjects);
                Assert.Empty(game.gameJoints);
                Assert.Empty(game.gameSprings);
                Assert.Equal(-1, game.toolMenu.selectObjectTool.selectionIndex);
            });
        }

        [Fact]
        public void MenusReachEachScreen()
        {
            Run(game =>
            {
                game.screenState = ScreenState.MainMenu;
                // Main menu entries 0 to 4 lead to the play menu, examples, options, help and
                // exit; B returns to the main menu each time.
                Choose(game, game.mainMenu, 0);
                Assert.Equal(ScreenState.PlayMenu, game.screenState);
                Press(game, Buttons.B);
                Choose(game, game.mainMenu, 1);
                Assert.Equal(ScreenState.Examples, game.screenState);
                Press(game, Buttons.B);
                Choose(game, game.mainMenu, 2);
                Assert.Equal(ScreenState.Options, game.screenState);
                Press(game, Buttons.B);
                Choose(game, game.mainMenu, 3);
                Assert.Equal(ScreenState.Help, game.screenState);
                // Three presses of A take help back to the main menu.
                Press(game, Buttons.A);
                Press(game, Buttons.A);
                Press(game, Buttons.A);
                Assert.Equal(ScreenState.MainMenu, game.screenState);
                Choose(game, game.mainMenu, 4);
                Assert.Equal(ScreenState.Exit, game.screenState);

                // Sandbox: an empty one, its pause menu, save, help, resume and quit.
                game.screenState = ScreenState.PlayMenu;
                // The play menu is laid out across, so it is walked with right presses; its entry
                // 1 leads to the load screen, whose entry 0 opens a sandbox.
                Choose(game, game.playMenu, 1, Buttons.DPadRight);
                Assert.Equal(ScreenState.Load, game.screenState);
                Choose(game, game.loadMenu, 0);
                Assert.Equal(ScreenState.Sandbox, game.screenState);
                // A static floor whose removal on quit is checked below.
                Rect floor = Add(game, new Rect(new Vector2(500, 500), new Vector2(400, 20)));
                floor.Body.IsStatic = true;
                Press(game, Buttons.Start);
                Assert.Equal(ScreenState.Pause, game.screenState);
                Choose(game, game.pauseMenu, 1);
                Assert.Equal(ScreenState.Save, game.screenState);
                // Save menu entry 0 is No and returns to the pause menu; pause entries 3 and 0 are
                // help and resume.
                Choose(game, game.saveMenu, 0);
                Choose(game, game.pauseMenu, 3);
                Assert.Equal(ScreenState.SandboxHelp, game.screenState);
                Press(game, Buttons.A);
                Press(game, Buttons.A);
                Press(game, Buttons.A);
                Assert.Equal(ScreenState.Pause, game.screenState);
                Choose(game, game.pauseMenu, 0);
                Assert.Equal(ScreenState.Sandbox, game.screenState);
                Press(game, Buttons.Start);
                Choose(game, game.pauseMenu, 4);
                Assert.Equal(ScreenState.MainMenu, game.screenState);

                // Quitting took the floor out of the simulator: a new box falls through its place.
                game.screenState = ScreenState.Load;
                Choose(game, game.loadMenu, 0);
                // The box sits above where the floor was; after 60 frames of play its Y must be
                // past 560, below the floor's place.
                Rect box = Add(game, new Rect(new Vector2(680, 380), new Vector2(40, 40)));
                Click(game, 172, 96);
                Frames(game, 60);
                Assert.True(box.Body.Position.Y > 560);

                game.screenState = ScreenState.MainMenu;
                Choose(game, game.mainMenu, 1);
                Choose(game, game.examplesMenu, 1);
                Assert.Equal(ScreenState.Sandbox, game.screenState);
                Assert.NotEmpty(game.gameObjects);

                // Levels: the grid, a level, its pause menu, help, resume and quit.
                game.screenState = ScreenState.PlayMenu;
                // Play menu entry 0 leads to level selection; with the level grid reset, A opens
                // level 1.
                Choose(game, game.playMenu, 0, Buttons.DPadRight);
                Assert.Equal(ScreenState.LevelSelection, game.screenState);
                game.levelMenu.Reset();
                Press(game, Buttons.A);
                Assert.Equal(ScreenState.LevelPlay, game.screenState);
                Assert.Equal(1, Global.CurrentLevel);
                Press(game, Buttons.Start);
                // Level pause entries 0, 1 and 2 are resume, help and quit; quitting returns to
                // level selection with both object lists empty.
                Choose(game, game.levelPauseMenu, 1);
                Assert.Equal(ScreenState.LevelHelp, game.screenState);
                Press(game, Buttons.A);
                Press(game, Buttons.A);
                Press(game, Buttons.A);
                Assert.Equal(ScreenState.LevelPause, game.screenState);
                Choose(game, game.levelPauseMenu, 0);
                Assert.Equal(ScreenState.LevelPlay, game.screenState);
                Press(game, Buttons.Start);
                Choose(game, game.levelPauseMenu, 2);
                Assert.Equal(ScreenState.LevelSelection, game.screenState);
                Assert.Empty(game.gameObjects);
                Assert.Empty(game.levelObjects);
            });
        }
    }
}
