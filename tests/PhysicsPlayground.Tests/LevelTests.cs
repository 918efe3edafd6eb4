/*
 * Drives a running game through level selection and play, feeding it button presses, clicks and
 * frames through the GameHost helpers, then checking screen state, unlock count and scene lists.
 * ChooseLevel sets the screen and unlock count directly, walks the level grid with the D-pad and
 * confirms with A, so each test enters a level from a known cell. PlayUntilWon steps frames until
 * play ends. The tests share static state in Global and the game handed over by GameHost.Run, so
 * most of them call ClearScene before they finish.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Physics_Playground;
using Xunit;
using static PhysicsPlayground.Tests.GameHost;

namespace PhysicsPlayground.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Both sticks centred, both triggers at zero and only the given buttons held; Pad() with
        /// no arguments holds nothing.
        /// </summary>
        static GamePadState Pad(params Buttons[] buttons)
        {
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
        }

        /// <summary>
        /// Opens the level grid with every level unlocked, goes back to its first cell, then moves
        /// to the level and chooses it.
        /// </summary>
        static void ChooseLevel(Game1 game, int level)
        {
            game.screenState = ScreenState.LevelSelection;
            // All 20 levels are unlocked while moving so that locking cannot block the moves or
            // the choice.
            Global.LevelsUnlocked = 20;
            // The grid is taken as five cells per row, so four ups and four lefts reach the first
            // cell from anywhere among 20 levels.
            for (int i = 0; i < 4; i++) { Press(game, Buttons.DPadUp); Press(game, Buttons.DPadLeft); }
            // Row is (level - 1) / 5 and column is (level - 1) % 5; level 13 gives two downs and
            // two rights, the third row and third column.
            for (int i = 0; i < (level - 1) / 5; i++) Press(game, Buttons.DPadDown);
            for (int i = 0; i < (level - 1) % 5; i++) Press(game, Buttons.DPadRight);
            Press(game, Buttons.A);
            // The unlock count is set to the chosen level only after A, so a win on it must raise
            // the count by exactly one, as the level one and two tests check.
            Global.LevelsUnlocked = level;
        }

        static bool PlayUntilWon(Game1 game)
        {
            // Stops at 900 frames so a level that is never won fails instead of looping, and stops
            // early once play leaves LevelPlay; true only if it left for FinishedLevel.
            for (int i = 0; i < 900 && game.screenState == ScreenState.LevelPlay; i++)
                Frame(game);
            return game.screenState == ScreenState.FinishedLevel;
        }

        [Fact]
        public void NoLevelThrowsTheBallUpWhenPlayed()
        {
            GameHost.Run(game =>
            {
                for (int level = 1; level <= 20; level++)
                {
                    ChooseLevel(game, level);
                    // levelObjects[0] is taken as the level's ball, and its height is read before
                    // play starts.
                    float start = game.levelObjects[0].Body.Position.Y;
                    Click(game, 172, 96); // play
                    Frames(game, 10);
                    // Y grows downward, so a rise of more than one unit fails; the message names
                    // the level that failed.
                    Assert.True(game.levelObjects[0].Body.Position.Y > start - 1, "level " + level);
                    game.ClearScene();
                }
            });
        }

        [Fact]
        public void LevelOneIsWonByTheHintedRectangleAndPlay()
        {
            GameHost.Run(game =>
            {
                ChooseLevel(game, 1);
                Assert.Equal(ScreenState.LevelPlay, game.screenState);
                Click(game, 185, 233); // the rectangle tool
                Click(game, 532, 72);
                Click(game, 614, 140);
                // Two corner clicks add exactly one player shape, so gameObjects holds the level's
                // objects plus one.
                Assert.Equal(game.levelObjects.Count + 1, game.gameObjects.Count);
                Click(game, 172, 96); // play

                Assert.True(PlayUntilWon(game));
                Assert.Equal(2, Global.LevelsUnlocked);
                // A on the finished screen goes back to the level grid.
                Press(game, Buttons.A);
                Assert.Equal(ScreenState.LevelSelection, game.screenState);
            });
        }

        [Fact]
        public void LevelTwoIsWonByPushingTheBall()
        {
            GameHost.Run(game =>
            {
                ChooseLevel(game, 2);
                Click(game, 172, 96);
                Vector2 ball = game.levelObjects[0].Body.Position;
                // Clicking where the ball sits after play starts is the push that wins level two.
                Click(game, ball.X, ball.Y);

                Assert.True(PlayUntilWon(game));
                Assert.Equal(3, Global.LevelsUnlocked);
                game.ClearScene();
            });
        }

        [Fact]
        public void StopPutsTheLevelBackAndClearDropsThePlayersShapes()
        {
            GameHost.Run(game =>
            {
                ChooseLevel(game, 2);
                Vector2 start = game.levelObjects[0].Body.Position;
                Click(game, 172, 96); // play
                Click(game, start.X, start.Y); // push
                for (int i = 0; i < 30; i++) Frame(game);
                Click(game, 232, 96); // stop
                // Stop must restore the exact position from before play, not one close to it.
                Assert.Equal(start, game.levelObjects[0].Body.Position);

                Click(game, 185, 233); // the rectangle tool
                Click(game, 700, 100);
                Click(game, 760, 160);
                int levelCount = game.levelObjects.Count;
                Click(game, 322, 96); // clear
                // Clear removes the player's rectangle, leaving only the level's objects, and
                // leaves the simulation paused.
                Assert.Equal(levelCount, game.gameObjects.Count);
                Assert.Equal(SimulationState.Pause, game.simState);
                game.ClearScene();
            });
        }

        [Fact]
        public void ErasedShapeTakesItsHingeWithIt()
        {
            GameHost.Run(game =>
            {
                ChooseLevel(game, 13);
                // Counts are taken after the level loads, so only the player's rectangle and hinge
                // are measured.
                int objects = game.gameObjects.Count, joints = game.gameJoints.Count;
                Click(game, 185, 233); // the rectangle tool
                Click(game, 700, 400);
                Click(game, 760, 460);
                Click(game, 185, 298); // the hinge tool
                // The hinge takes two presses at the same point inside the rectangle spanning
                // (700,400) to (760,460).
                Click(game, 730, 430);
                Click(game, 730, 430);
                Assert.Equal(joints + 1, game.gameJoints.Count);

                Click(game, 311, 168); // the erase tool, away from the hinge, which it would take first
                // (752,452) is inside the rectangle but away from the hinge at (730,430); erasing
                // the shape must remove both.
                Click(game, 752, 452);
                Assert.Equal(objects, game.gameObjects.Count);
                Assert.Equal(joints, game.gameJoints.Count);
                game.ClearScene();
            });
        }

        [Fact]
        public void LockedLevelCannotBeChosen()
        {
            GameHost.Run(game =>
            {
                ChooseLevel(game, 1);
                game.ClearScene();
                game.screenState = ScreenState.LevelSelection;
                Global.LevelsUnlocked = 1;
                // With only level one unlocked, moving right and down and pressing A still chooses
                // level one.
                Press(game, Buttons.DPadRight);
                Press(game, Buttons.DPadDown);
                Press(game, Buttons.A);

                Assert.Equal(ScreenState.LevelPlay, game.screenState);
                Assert.Equal(1, Global.CurrentLevel);
                game.ClearScene();
            });
        }

        [Fact]
        public void ToolCannotBePickedBeforeItsLevel()
        {
            GameHost.Run(game =>
            {
                ToolMenuLevel menu = game.toolMenuLevel;
                menu.toolType = ToolType.Rectangle;
                Cursor.Position = new Vector2(248, 233); // the circle tool
                Global.CurrentLevel = 3;
                // A is held in the current state and not in the previous one, so this is one fresh
                // press on the circle tool.
                menu.HandleInput(Pad(Buttons.A), Pad());
                Assert.Equal(ToolType.Rectangle, menu.toolType);

                // The circle is refused at level 3 and taken at level 4.
                Global.CurrentLevel = 4;
                menu.HandleInput(Pad(Buttons.A), Pad());
                Assert.Equal(ToolType.Circle, menu.toolType);

                // A tool picked in a later level does not carry over into an earlier one.
                ChooseLevel(game, 3);
                Assert.Equal(ToolType.Rectangle, menu.toolType);
                game.ClearScene();
            });
        }
    }
}
