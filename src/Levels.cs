using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// The twenty puzzle levels. Load builds one: its objects go into game.levelObjects and
    /// game.gameObjects, the ball (a Circle) first; Goal gives the world point the ball must reach.
    /// Coordinates are world pixels; the play area lies right of the tool panel (x 380 to 1270).
    /// </summary>
    public static class Levels
    {
        public const float GoalRadius = 40f;

        static Game1 game;

        static Vector2[] goals = {
            new Vector2(440, 275), new Vector2(1150, 375), new Vector2(1150, 235), new Vector2(760, 440),
            new Vector2(850, 545), new Vector2(440, 275), new Vector2(1160, 475), new Vector2(440, 584),
            new Vector2(1150, 440), new Vector2(440, 275), new Vector2(1200, 430), new Vector2(1005, 475),
            new Vector2(1210, 520), new Vector2(450, 375), new Vector2(810, 360), new Vector2(1150, 390),
            new Vector2(440, 575), new Vector2(1150, 360), new Vector2(450, 300), new Vector2(1210, 380) };

        public static void Load(Game1 game, int level)
        {
            Levels.game = game;
            switch (level)
            {
                case 1: // A rectangle dropped into the pit lets the ball roll over it to the goal.
                    Ball(1225, 200, 25); Wedge(1000, 300, 1270, 300, 1270, 220);
                    Box(380, 300, 150, 100); Box(530, 368, 86, 32); Box(616, 300, 654, 100); Box(380, 200, 20, 100);
                    break;
                case 2: // Push the ball up the ramp onto the ledge.
                    Ball(450, 475, 25); Box(380, 500, 890, 40); Wedge(600, 500, 900, 400, 900, 500);
                    Box(900, 400, 370, 100); Box(1250, 300, 20, 100);
                    break;
                case 3: // A plank across the gap up to the higher ledge, then a push.
                    Ball(450, 275, 25); Box(380, 300, 300, 420); Box(880, 260, 390, 460); Box(1250, 160, 20, 100);
                    break;
                case 4: // Two circles roll down into the pit and fill it, so the ball rolls over them to the goal.
                    Ball(1240, 365, 20); Wedge(500, 314, 760, 473, 500, 473); Box(500, 473, 260, 100); Box(760, 511, 80, 62);
                    Box(840, 473, 430, 100); Wedge(1000, 473, 1270, 473, 1270, 380);
                    break;
                case 5: // The fast ball flies over the basin unless a rectangle stops it.
                    Ball(405, 140, 20); Wedge(380, 150, 380, 450, 720, 450, 600, 420, 500, 330);
                    Box(380, 450, 440, 150); Box(820, 570, 60, 30); Box(880, 450, 220, 150);
                    break;
                case 6: // Fill both pits on the way to the goal.
                    Ball(1240, 125, 25); Wedge(1050, 300, 1270, 300, 1270, 140);
                    Box(380, 300, 220, 120); Box(700, 300, 140, 120); Box(940, 300, 330, 120);
                    Box(600, 380, 100, 40); Box(840, 380, 100, 40); Box(380, 200, 20, 100);
                    break;
                case 7: // A plank into the gap's recess, and a rectangle to stop the ball over the basin.
                    Ball(410, 115, 25); Wedge(380, 120, 380, 400, 600, 400);
                    Box(380, 400, 380, 200); Box(760, 420, 20, 180); Box(960, 420, 20, 180);
                    Box(980, 400, 130, 200); Box(1110, 500, 100, 100); Box(1210, 400, 60, 200);
                    break;
                case 8: // A polygon ramp turns the falling ball towards the goal.
                    Ball(1215, 100, 25); Box(1150, 0, 20, 250); Box(1265, 0, 15, 609);
                    Box(380, 609, 890, 111); Box(380, 500, 20, 109);
                    break;
                case 9: // A polygon wedge against the cliff, then a push.
                    Ball(450, 530, 30); Box(380, 560, 500, 160); Box(880, 470, 390, 250); Box(1250, 370, 20, 100);
                    break;
                case 10: // Only a triangle fills the triangular pit flat.
                    Ball(1240, 185, 25); Wedge(1050, 300, 1270, 300, 1270, 200);
                    Box(380, 300, 420, 120); Wedge(960, 300, 960, 420, 800, 420); Box(960, 300, 310, 120);
                    Box(800, 420, 160, 40); Box(380, 200, 20, 100);
                    break;
                case 11: // A wedge up the cliff and a plank over the gap, then a push.
                    Ball(450, 530, 30); Box(380, 560, 420, 160); Box(800, 460, 200, 260);
                    Box(1120, 460, 150, 260); Box(1250, 360, 20, 100);
                    break;
                case 12: // Fill the triangular pit, then stop the ball over the basin.
                    Ball(405, 140, 25); Wedge(380, 150, 380, 400, 560, 400); Box(380, 400, 300, 320);
                    Wedge(680, 400, 820, 520, 680, 520); Box(680, 520, 140, 200); Box(820, 400, 130, 320);
                    Box(950, 500, 110, 220); Box(1060, 400, 100, 320);
                    break;
                case 13: // A hinged hammer swings down and knocks the heavy ball over the hump.
                    Ball(880, 520, 40); Box(380, 560, 890, 160); Wedge(950, 560, 1070, 440, 1070, 560);
                    Wedge(1070, 440, 1170, 560, 1070, 560); Box(1250, 390, 20, 170);
                    break;
                case 14: // A sloping plank fixed by two hinges turns the falling ball onto the ledge.
                    Ball(1000, 60, 25); Box(380, 400, 450, 320); Box(380, 300, 20, 100);
                    break;
                case 15: // A cup hung by joints from the circle catches the ball and swings it through the goal.
                    Ball(680, 200, 25); Add(new Circle(new Vector2(755, 46), 45), true); Box(380, 680, 890, 40);
                    break;
                case 16: // A sloping plank fixed by hinges over the void, then a push.
                    Ball(450, 470, 30); Box(380, 500, 350, 220); Box(1000, 420, 270, 300); Box(1250, 320, 20, 100);
                    break;
                case 17: // A hinged plank turns the falling ball onto the ledge, and a triangle fills the pit.
                    Ball(1100, 60, 25); Box(380, 600, 300, 120); Wedge(820, 600, 820, 700, 680, 700);
                    Box(680, 700, 140, 20); Box(820, 600, 140, 120); Box(380, 500, 20, 100);
                    break;
                case 18: // A plank hung from the two pegs by joints carries the ball over the void.
                    Ball(420, 229, 40); Wedge(380, 250, 380, 400, 600, 400); Box(380, 400, 220, 320);
                    Add(new Circle(new Vector2(650, 200), 15), true); Add(new Circle(new Vector2(950, 200), 15), true);
                    Box(1000, 400, 270, 320); Box(1250, 300, 20, 100);
                    break;
                case 19: // A heavy circle dropped on the seesaw's high end throws the ball up to the goal.
                    Ball(455, 450, 20); Plank(430, 428, 340, 12, -0.3f);
                    Box(380, 400, 38, 200); Box(418, 490, 40, 110); Box(760, 500, 40, 100); Box(380, 600, 620, 120);
                    break;
                case 20: // A hinged hammer knocks the ball over the hump and a hinged bridge over the void.
                    Ball(880, 520, 40); Box(380, 560, 690, 160); Wedge(950, 560, 1070, 440, 1070, 560);
                    Box(1170, 420, 100, 300); Box(1250, 320, 20, 100);
                    break;
            }
        }

        public static Vector2 Goal(int level)
        {
            return goals[level - 1];
        }

        /// <summary>
        /// Adds a level object to both lists, in the order Load makes them.
        /// </summary>
        static GameObject Add(GameObject gameObject, bool isStatic)
        {
            game.levelObjects.Add(gameObject);
            game.gameObjects.Add(gameObject);
            gameObject.LoadContent(game.GraphicsDevice);
            gameObject.Body.IsStatic = isStatic;
            return gameObject;
        }

        static void Ball(float x, float y, float radius)
        {
            Add(new Circle(new Vector2(x, y), radius), false);
        }

        static void Box(float x, float y, float width, float height)
        {
            Add(new Rect(new Vector2(x, y), new Vector2(width, height)), true);
        }

        /// <summary>
        /// A static polygon from world points given as x, y pairs.
        /// </summary>
        static void Wedge(params float[] p)
        {
            Vector2[] points = new Vector2[p.Length / 2];
            for (int i = 0; i < points.Length; i++)
                points[i] = new Vector2(p[2 * i], p[2 * i + 1]);
            Add(Polygon(points), true);
        }

        /// <summary>
        /// A dynamic plank turned by rotation and hinged at its centre.
        /// </summary>
        static void Plank(float x, float y, float width, float height, float rotation)
        {
            GameObject plank = Add(new Rect(new Vector2(x, y), new Vector2(width, height)), false);
            plank.Body.Rotation = rotation;
            game.gameJoints.Add(new GameFixedJoint(plank.Body, Vector2.Zero));
        }

        /// <summary>
        /// A Poly from world points: its vertices are made local to their centroid, its position,
        /// worked out from the first point to keep the sums small. Points that enclose less than
        /// a square pixel (on one line) make none: null. PolygonPen builds its shapes here too.
        /// </summary>
        internal static Poly Polygon(Vector2[] points)
        {
            float area = 0;
            Vector2 centroid = Vector2.Zero;
            for (int i = 0; i < points.Length; i++)
            {
                Vector2 a = points[i] - points[0], b = points[(i + 1) % points.Length] - points[0];
                float cross = Calculator.Cross(a, b);
                area += cross / 2;
                centroid += (a + b) * cross / 6;
            }
            if (System.Math.Abs(area) < 1)
                return null;
            centroid = points[0] + centroid / area;
            Vector2[] local = new Vector2[points.Length];
            for (int i = 0; i < points.Length; i++)
                local[i] = points[i] - centroid;
            return new Poly(local, centroid);
        }
    }
}
