using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// The six example scenes of ExamplesMenu (ids 1 to 6), built into the sandbox's lists.
    /// Each stands on a static ground whose top is at y 660, right of the tool panel.
    /// </summary>
    public static class Examples
    {
        public static void Load(Game1 game, int example)
        {
            GameObject ground = Box(game, 1000, 690, 2000, 60);
            ground.Body.IsStatic = true;
            ground.color = Color.DarkOliveGreen;

            switch (example)
            {
                case 1: Contraption(game); break;
                case 2: Catapult(game); break;
                case 3: TankAndCar(game); break;
                case 4: SoftBody(game); break;
                case 5: Explosion(game); break;
                case 6: SpringGun(game); break;
            }
        }

        /// <summary>
        /// A motorised wheel turns a crank; its rod rocks a long lever into a row of dominoes.
        /// </summary>
        static void Contraption(Game1 game)
        {
            GameObject wheel = Ball(game, 600, 490, 50);
            GameObject rod = Box(game, 720, 440, 240, 14);
            GameObject lever = Box(game, 840, 460, 16, 320);
            wheel.Geom.CollisionGroup = rod.Geom.CollisionGroup = lever.Geom.CollisionGroup = 1;
            Fix(game, wheel, 600, 490);
            Fix(game, lever, 840, 300);
            Pin(game, wheel, rod, 600, 440);
            Pin(game, rod, lever, 840, 440);
            SetMotor(wheel, Direction.Clockwise, 2, 1000000);
            for (int i = 0; i < 6; i++)
                Box(game, 937 + i * 55, 610, 14, 100);
        }

        /// <summary>
        /// A block drops on the short end of a tilted arm hinged near its right end; the long end,
        /// resting on the ground, swings up until the short end hits a post and flings the ball held by
        /// its lip up and to the right.
        /// </summary>
        static void Catapult(Game1 game)
        {
            GameObject arm = Add(game, new Poly(new Vector2[] { new Vector2(-200, -30), new Vector2(-188, -30), new Vector2(-188, -7), new Vector2(200, -7), new Vector2(200, 7), new Vector2(-200, 7) }, new Vector2(707, 577)));
            arm.Body.Rotation = -0.38f;
            arm.Density = 0.0003f;
            GameObject stand = Box(game, 800, 600, 20, 120);
            stand.Body.IsStatic = Box(game, 885, 625, 30, 70).Body.IsStatic = true;
            arm.Geom.CollisionGroup = stand.Geom.CollisionGroup = 1;
            Fix(game, arm, 800, 540);
            Ball(game, 538, 620, 15);
            Box(game, 880, 360, 100, 100);
        }

        /// <summary>
        /// A car drives right and a tank left, each on motorised wheels pinned to its body.
        /// </summary>
        static void TankAndCar(Game1 game)
        {
            GameObject car = Add(game, new Poly(new Vector2[] { new Vector2(-80, -5), new Vector2(-40, -5), new Vector2(-25, -30), new Vector2(30, -30), new Vector2(45, -5), new Vector2(80, -5), new Vector2(80, 15), new Vector2(-80, 15) }, new Vector2(520, 610)));
            car.Geom.CollisionGroup = 1;
            Wheel(game, car, -50, 15, 22, Direction.Clockwise, 8);
            Wheel(game, car, 50, 15, 22, Direction.Clockwise, 8);

            GameObject tank = Add(game, new Poly(new Vector2[] { new Vector2(-120, -10), new Vector2(-50, -10), new Vector2(-40, -40), new Vector2(30, -40), new Vector2(40, -32), new Vector2(130, -32), new Vector2(130, -24), new Vector2(40, -24), new Vector2(45, -10), new Vector2(120, -10), new Vector2(105, 20), new Vector2(-105, 20) }, new Vector2(1000, 600)));
            tank.Geom.CollisionGroup = 2;
            for (int i = -2; i <= 2; i++)
                Wheel(game, tank, i * 48, 20, 16, Direction.CounterClockwise, 4);
        }

        /// <summary>
        /// A ring of circles held to each other and to a centre circle by springs falls on a ramp
        /// and rolls against a wall.
        /// </summary>
        static void SoftBody(Game1 game)
        {
            GameObject ramp = Box(game, 800, 520, 560, 20);
            ramp.Body.Rotation = 0.3f;
            ramp.Body.IsStatic = Box(game, 1230, 560, 20, 200).Body.IsStatic = true;
            GameObject centre = Ball(game, 700, 200, 20);
            GameObject first = null, last = null;
            for (int i = 0; i < 12; i++)
            {
                GameObject circle = Ball(game, 700 + 70 * (float)Math.Cos(i * Math.PI / 6), 200 + 70 * (float)Math.Sin(i * Math.PI / 6), 12);
                SpringBetween(game, centre, circle, 1000, 3);
                if (last != null)
                    SpringBetween(game, last, circle, 1000, 3);
                else
                    first = circle;
                last = circle;
            }
            SpringBetween(game, last, first, 1000, 3);
        }

        /// <summary>
        /// Under a roof of boxes, six circles sit close around a core on springs whose rest
        /// length is longer than their length, so they burst out when played.
        /// </summary>
        static void Explosion(Game1 game)
        {
            GameObject core = Ball(game, 800, 600, 20);
            for (int i = 0; i < 6; i++)
                SpringBetween(game, core, Ball(game, 800 + 36 * (float)Math.Cos(i * Math.PI / 3), 600 + 36 * (float)Math.Sin(i * Math.PI / 3), 15), 300, 0).linearSpring.RestLength += 50;
            Box(game, 720, 610, 40, 100);
            Box(game, 880, 610, 40, 100);
            Box(game, 800, 550, 260, 20);
            for (int row = 0; row < 3; row++)
                for (int i = 0; i < 5 - row; i++)
                    Box(game, 720 + 40 * i + 20 * row, 520 - 40 * row, 40, 40);
        }

        /// <summary>
        /// Inside a static barrel a spring, set longer than its length, drives a plunger that
        /// fires the ball at a tower of boxes.
        /// </summary>
        static void SpringGun(Game1 game)
        {
            GameObject breech = Box(game, 445, 470, 10, 50);
            breech.Body.IsStatic = Box(game, 600, 445, 300, 10).Body.IsStatic = Box(game, 600, 495, 300, 10).Body.IsStatic = true;
            GameObject plunger = Box(game, 465, 470, 30, 36);
            plunger.Geom.FrictionCoefficient = 0;
            SpringBetween(game, breech, plunger, 300, 0).linearSpring.RestLength += 60;
            Ball(game, 496, 474, 15);
            for (int i = 0; i < 4; i++)
                Box(game, 1120, 640 - i * 40, 40, 40);
        }

        static GameObject Add(Game1 game, GameObject gameObject)
        {
            game.gameObjects.Add(gameObject);
            gameObject.LoadContent(game.GraphicsDevice);
            return gameObject;
        }

        /// <summary>
        /// A Rect given by its centre and size.
        /// </summary>
        static GameObject Box(Game1 game, float x, float y, float width, float height)
        {
            return Add(game, new Rect(new Vector2(x - width / 2, y - height / 2), new Vector2(width, height)));
        }

        static GameObject Ball(Game1 game, float x, float y, float radius)
        {
            return Add(game, new Circle(new Vector2(x, y), radius));
        }

        /// <summary>
        /// Pins two bodies together at world point (x, y); bodies are still unrotated.
        /// </summary>
        static void Pin(Game1 game, GameObject a, GameObject b, float x, float y)
        {
            game.gameJoints.Add(new GamePinJoint(a.Body, b.Body, new Vector2(x, y) - a.Body.Position, new Vector2(x, y) - b.Body.Position));
        }

        static void Fix(Game1 game, GameObject a, float x, float y)
        {
            game.gameJoints.Add(new GameFixedJoint(a.Body, new Vector2(x, y) - a.Body.Position));
        }

        static GameSpring SpringBetween(Game1 game, GameObject a, GameObject b, float constant, float damping)
        {
            GameSpring spring = new GameSpring(a.Body, b.Body, Vector2.Zero, Vector2.Zero);
            spring.linearSpring.SpringConstant = constant;
            spring.linearSpring.DampingConstant = damping;
            game.gameSprings.Add(spring);
            return spring;
        }

        static void SetMotor(GameObject gameObject, Direction direction, float speed, float strength)
        {
            gameObject.motor.On = true;
            gameObject.motor.Direction = direction;
            gameObject.motor.Speed = speed;
            gameObject.motor.Strength = strength;
        }

        /// <summary>
        /// A motorised wheel pinned at its centre to point (x, y) of the vehicle, in its group.
        /// </summary>
        static void Wheel(Game1 game, GameObject vehicle, float x, float y, float radius, Direction direction, float speed)
        {
            GameObject wheel = Ball(game, vehicle.Body.Position.X + x, vehicle.Body.Position.Y + y, radius);
            wheel.Geom.CollisionGroup = vehicle.Geom.CollisionGroup;
            Pin(game, vehicle, wheel, wheel.Body.Position.X, wheel.Body.Position.Y);
            SetMotor(wheel, direction, speed, 200000);
        }
    }
}
