/*
 * Checks the cursor, the drawing and joining tools, the object and spring menus, object copies,
 * motors and saved info, mostly by calling a tool's or menu's HandleInput with prebuilt pad states
 * at set cursor positions, bypassing the game loop. Scene wraps a test in GameHost.Run with
 * ClearScene and Camera.Reset before it and ClearScene after it, even when the test throws. Press
 * sets the shared static Cursor.Position and sends one A press, and it drives every tool step. The
 * cursor test sets static Global and Cursor state directly, outside Scene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Physics_Playground;
using Xunit;

namespace PhysicsPlayground.Tests
{
    public class ObjectTests
    {
        /// <summary>
        /// Only A held; with None as the previous state it is a fresh press, and with A as the
        /// previous state it is a held button.
        /// </summary>
        static readonly GamePadState A = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(Buttons.A), new GamePadDPad());
        /// <summary>
        /// Default state with nothing held.
        /// </summary>
        static readonly GamePadState None = new GamePadState();

        static void Scene(System.Action<Game1> test)
        {
            GameHost.Run(game =>
            {
                game.ClearScene();
                Camera.Reset();
                // The finally clears the scene even when an assertion fails, so one failure leaves
                // no objects for the next test.
                try { test(game); }
                finally { game.ClearScene(); }
            });
        }

        /// <summary>
        /// Puts the cursor at a screen point and presses A once there.
        /// </summary>
        static void Press(Tool tool, Game1 game, float x, float y)
        {
            Cursor.Position = new Vector2(x, y);
            // None as the previous state makes each call a new press, with a 0.016 second step.
            tool.HandleInput(game, A, None, 0.016f);
        }

        [Fact]
        public void CursorFollowsTheStickWithinTheSafeAreaAndOutOfThePanel()
        {
            // With sensitivity 1, stick (-0.6, 0.8) and a 0.1 s step move the cursor from
            // (400,300) to (364,252): 36 left and 48 up, which fits 600 units a second per unit of
            // stick, with stick up lowering Y.
            Global.Sensitivity = 1f;
            GamePadState upLeft = new GamePadState(new GamePadThumbSticks(new Vector2(-0.6f, 0.8f), Vector2.Zero), new GamePadTriggers(), new GamePadButtons(), new GamePadDPad());

            Cursor.Position = new Vector2(400, 300);
            Cursor.UpdatePosition(upLeft, 0.1f);
            Assert.Equal(364f, Cursor.Position.X, 2);
            Assert.Equal(252f, Cursor.Position.Y, 2);
            // (364,252) lies in the tool area, so the plain update lets the cursor into the panel.
            Assert.False(Cursor.IsNotInToolArea());

            Cursor.Position = new Vector2(400, 300);
            Cursor.UpdateBoundedPosition(upLeft, 0.1f);
            // The bounded update gives the same Y but ends outside the tool area.
            Assert.True(Cursor.IsNotInToolArea());
            Assert.Equal(252f, Cursor.Position.Y, 2);

            // A 10 second step would carry the cursor far off screen; it is clamped to the
            // top-left corner of Global.safeRectangle.
            Cursor.UpdatePosition(upLeft, 10f);
            Assert.Equal(new Vector2(Global.safeRectangle.Left, Global.safeRectangle.Top), Cursor.Position);
        }

        [Fact]
        public void CirclePenMarksCentreThenRadiusAndIgnoresTinyRadii()
        {
            Scene(game =>
            {
                CirclePen pen = new CirclePen();
                // The first press marks the centre, and a press 5 away is too small a radius, so
                // nothing is made and the centre stays marked.
                Press(pen, game, 600, 300);
                Press(pen, game, 605, 300);
                Assert.Empty(game.gameObjects);

                // A press 50 below the centre makes the circle; its info stores the radius as the
                // first vertex's X.
                Press(pen, game, 600, 350);
                Circle circle = Assert.IsType<Circle>(Assert.Single(game.gameObjects));
                Assert.Equal(new Vector2(600, 300), circle.Body.Position);
                Assert.Equal(50f, circle.GetInfo().Vertices[0].X, 3);
            });
        }

        [Fact]
        public void PolygonPenClosesOnTheFirstCornerWithThreeOrMoreCorners()
        {
            Scene(game =>
            {
                PolygonPen pen = new PolygonPen();
                // After two corners, a press near the first corner neither closes the outline nor
                // adds a corner, as the final four-corner outline shows.
                Press(pen, game, 500, 300);
                Press(pen, game, 600, 300);
                Press(pen, game, 502, 301);
                Assert.Empty(game.gameObjects);

                Press(pen, game, 600, 400);
                Press(pen, game, 500, 400);
                // With four corners, a press within a few units of the first closes it; the body
                // sits at (550,350) and the vertices are offsets from it, in the order pressed.
                Press(pen, game, 503, 302);
                Poly poly = Assert.IsType<Poly>(Assert.Single(game.gameObjects));
                Assert.Equal(new Vector2(550, 350), poly.Body.Position);
                Assert.Equal(new Vector2[] { new Vector2(-50, -50), new Vector2(50, -50), new Vector2(50, 50), new Vector2(-50, 50) }, poly.GetInfo().Vertices);
            });
        }

        [Fact]
        public void PolygonPenCentresOnTheAreaAndIgnoresLinesAndCrossings()
        {
            Scene(game =>
            {
                // Corners on one line, then a closing edge that crosses the second edge.
                PolygonPen pen = new PolygonPen();
                foreach (float[] outline in new[] { new float[] { 500, 300, 600, 300, 700, 300 }, new float[] { 500, 300, 600, 300, 500, 400, 650, 400 } })
                {
                    for (int i = 0; i < outline.Length; i += 2)
                        Press(pen, game, outline[i], outline[i + 1]);
                    Press(pen, game, 502, 301);
                    Assert.Empty(game.gameObjects);
                    // Reset between outlines so each one starts with no corners.
                    pen.Reset(game);
                }

                // A square with a corner marked halfway down its right side.
                foreach (Vector2 corner in new[] { new Vector2(500, 300), new Vector2(600, 300), new Vector2(600, 350), new Vector2(600, 400), new Vector2(500, 400), new Vector2(500, 300) })
                    Press(pen, game, corner.X, corner.Y);
                // (600,350) lies on the right side, so the area is still the 100 by 100 square
                // centred at (550,350); averaging the five corners would give X 560 instead.
                Poly poly = Assert.IsType<Poly>(Assert.Single(game.gameObjects));
                Assert.Equal(550f, poly.Body.Position.X, 3);
                Assert.Equal(350f, poly.Body.Position.Y, 3);
            });
        }

        [Fact]
        public void RectanglePenMakesARectBetweenTwoCorners()
        {
            Scene(game =>
            {
                RectanglePen pen = new RectanglePen();
                // Corners given bottom-right first still give a rect centred at (450,230); its
                // first info vertex holds the size, 100 by 60.
                Press(pen, game, 500, 260);
                Press(pen, game, 400, 200);
                Rect rect = Assert.IsType<Rect>(Assert.Single(game.gameObjects));
                Assert.Equal(new Vector2(450, 230), rect.Body.Position);
                Assert.Equal(new Vector2(100, 60), rect.GetInfo().Vertices[0]);
            });
        }

        /// <summary>
        /// Two boxes centred at (450, 250) and (750, 250); each end takes two presses, one to
        /// pick the body under the cursor and one to fix the anchor.
        /// </summary>
        static void JoinTwoBoxes(Tool pen, Game1 game)
        {
            // Rect takes a top-left corner and a size, so the two boxes span 400 to 500 and 700 to
            // 800 in X.
            game.gameObjects.Add(new Rect(new Vector2(400, 200), new Vector2(100, 100)));
            game.gameObjects.Add(new Rect(new Vector2(700, 200), new Vector2(100, 100)));
            foreach (GameObject box in game.gameObjects)
                box.LoadContent(game.GraphicsDevice);
            // Box 0 is picked by the first press and released by the second, which fixes the
            // anchor 10 right of its centre; the presses at (740,260) do the same on box 1, 10
            // left of and 10 below its centre.
            Press(pen, game, 460, 250);
            Assert.True(game.gameObjects[0].selected);
            Press(pen, game, 460, 250);
            Assert.False(game.gameObjects[0].selected);
            Press(pen, game, 740, 260);
            Press(pen, game, 740, 260);
        }

        [Fact]
        public void SpringPenJoinsTheTwoChosenBodies()
        {
            Scene(game =>
            {
                JoinTwoBoxes(new SpringPen(game), game);
                GameSpring spring = Assert.Single(game.gameSprings);
                // Body1 is the body chosen first; attach points are offsets from unrotated
                // centres: (460,250) - (450,250) = (10,0) and (740,260) - (750,250) = (-10,10).
                Assert.Same(game.gameObjects[0].Body, spring.linearSpring.Body1);
                Assert.Same(game.gameObjects[1].Body, spring.linearSpring.Body2);
                Assert.Equal(new Vector2(10, 0), spring.linearSpring.AttachPoint1);
                Assert.Equal(new Vector2(-10, 10), spring.linearSpring.AttachPoint2);
            });
        }

        [Fact]
        public void JointPenPinsTheTwoChosenBodies()
        {
            Scene(game =>
            {
                JoinTwoBoxes(new JointPen(game), game);
                Assert.IsType<GamePinJoint>(Assert.Single(game.gameJoints));
            });
        }

        [Fact]
        public void PullToolPullsTowardsTheCursorOnlyWhilePlaying()
        {
            Scene(game =>
            {
                game.gameObjects.Add(new Rect(new Vector2(400, 200), new Vector2(100, 100)));
                game.gameObjects[0].LoadContent(game.GraphicsDevice);
                PullTool tool = new PullTool();
                // The same box is run once paused and once playing.
                foreach (SimulationState state in new[] { SimulationState.Pause, SimulationState.Play })
                {
                    // Pulled right and, while stopped, let go before play starts.
                    game.simState = state;
                    // Presses on the box, then moves the cursor 100 right with A still held.
                    Press(tool, game, 460, 250);
                    Cursor.Position = new Vector2(560, 250);
                    tool.HandleInput(game, A, A, 0.016f);
                    if (state == SimulationState.Pause)
                        tool.HandleInput(game, None, A, 0.016f);
                    // One 1/60 s step of the shared simulator.
                    Global.PhysicsSimulator.Update(1 / 60f);
                    // A positive X velocity is expected exactly when the state is Play.
                    Assert.Equal(state == SimulationState.Play, game.gameObjects[0].Body.LinearVelocity.X > 0);
                }
            });
        }

        [Fact]
        public void ObjectMenuStepsGroupAndWrapsHue()
        {
            Scene(game =>
            {
                GameObjectMenu menu = new GameObjectMenu();
                Circle circle = new Circle(new Vector2(600, 300), 30);
                game.gameObjects.Add(circle);
                Vector3 color = Vector3.Zero;

                // Group row at y 255, plus box at x 359: 0 -> 1, and 20 stays 20.
                Cursor.Position = new Vector2(359, 270);
                menu.HandleInput(A, None, circle);
                // The group steps up from 0 to 1.
                Assert.Equal(1, circle.Geom.CollisionGroup);
                circle.Geom.CollisionGroup = 20;
                menu.HandleInput(A, None, circle);
                Assert.Equal(20, circle.Geom.CollisionGroup);

                // Color row at y 425: plus on hue 350 wraps to red, minus on red wraps back.
                ColorEntry.SetHue(ref color, 350);
                circle.color = new Color(color);
                Cursor.Position = new Vector2(359, 440);
                menu.HandleInput(A, None, circle);
                Assert.Equal(Color.Red, circle.color);
                // A second plus from red gives hue 10, so each step is 10: 350 wraps to 0, then
                // goes to 10.
                menu.HandleInput(A, None, circle);
                ColorEntry.SetHue(ref color, 10);
                Assert.Equal(new Color(color), circle.color);

                // (290,440) is the minus box on the colour row; two presses from hue 10 go to 0
                // and then wrap to 350.
                Cursor.Position = new Vector2(290, 440);
                menu.HandleInput(A, None, circle);
                menu.HandleInput(A, None, circle);
                ColorEntry.SetHue(ref color, 350);
                Assert.Equal(new Color(color), circle.color);
            });
        }

        [Fact]
        public void SpringMenuRemoveRemovesTheSpring()
        {
            Scene(game =>
            {
                Circle a = new Circle(new Vector2(500, 300), 20);
                Circle b = new Circle(new Vector2(700, 300), 20);
                game.gameObjects.AddRange(new GameObject[] { a, b });
                GameSpring spring = new GameSpring(a.Body, b.Body, Vector2.Zero, Vector2.Zero);
                // (150,372) is the remove entry; the test checks only the spring's remove flag.
                Cursor.Position = new Vector2(150, 372);
                new GameSpringMenu().HandleInput(A, None, spring);
                Assert.True(spring.remove);
            });
        }

        [Fact]
        public void CopyTakesTheMotorButEditingItLeavesTheOriginal()
        {
            Scene(game =>
            {
                // The same check runs for a circle, a rect and a polygon.
                foreach (GameObject original in new GameObject[] { new Circle(new Vector2(600, 300), 30),
                    new Rect(new Vector2(400, 200), new Vector2(60, 40)),
                    new Poly(new[] { new Vector2(-30, -30), new Vector2(30, -30), new Vector2(0, 30) }, new Vector2(800, 300)) })
                {
                    original.motor.Direction = Direction.CounterClockwise;
                    GameObject copy = original.GetCopy(game.GraphicsDevice);
                    game.gameObjects.AddRange(new[] { original, copy });
                    // The direction set before copying must carry over to the copy.
                    Assert.Equal(Direction.CounterClockwise, copy.motor.Direction);
                    copy.motor.On = true;
                    copy.motor.Speed = 8;
                    // Turning the copy's motor on at speed 8 leaves the original off at its
                    // starting speed of 5, so the two motors are separate.
                    Assert.False(original.motor.On);
                    Assert.Equal(5f, original.motor.Speed);
                }
            });
        }

        [Fact]
        public void MotorTurnsAWheelSpinningTheOtherWayRound()
        {
            Scene(game =>
            {
                Circle wheel = new Circle(new Vector2(600, 300), 30);
                game.gameObjects.Add(wheel);
                wheel.motor.On = true;
                wheel.motor.Direction = Direction.CounterClockwise;
                // The wheel spins at +8 while the motor is set counter-clockwise; UpdateMotor must
                // apply the full strength against it as a torque of -Strength.
                wheel.Body.AngularVelocity = 8;
                wheel.UpdateMotor();
                Assert.Equal(-wheel.motor.Strength, wheel.Body.Torque);
            });
        }

        [Fact]
        public void SavedCirclesAndRectsLoadWithTypeSizeAndPose()
        {
            Scene(game =>
            {
                GameObject circle = new Circle(new Vector2(300, 200), 40);
                GameObject rect = new Rect(new Vector2(100, 100), new Vector2(80, 40));
                // Non-zero rotations make the pose, not only the position, part of the round trip.
                circle.Body.Rotation = 0.5f;
                rect.Body.Rotation = 0.3f;

                foreach (GameObject original in new[] { circle, rect })
                {
                    ObjectInfo info = original.GetInfo();
                    // Load builds a new object from the info alone; it must match in type,
                    // vertices, position and rotation.
                    GameObject loaded = info.Load();
                    game.gameObjects.AddRange(new[] { original, loaded });
                    Assert.IsType(original.GetType(), loaded);
                    Assert.Equal(info.Vertices, loaded.GetInfo().Vertices);
                    Assert.Equal(original.Body.Position, loaded.Body.Position);
                    Assert.Equal(original.Body.Rotation, loaded.Body.Rotation);
                }
                // For a rect the saved position is its centre: top-left (100,100) plus half of
                // (80,40) gives (140,120).
                Assert.Equal(new Vector2(140, 120), rect.GetInfo().Position);
            });
        }
    }
}
