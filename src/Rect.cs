/*
 * A solid rectangle game object. The constructor builds a body and geom of the given size, with
 * fixed friction, restitution and density, and a brush of matching size. LoadContent loads that
 * brush on the graphics device and must run before Draw. GetCopy builds a new Rect at the current
 * centre, then copies rotation, look, motor and physics settings. GetInfo gathers the same
 * settings for saving.
 */
using FarseerPhysics.Factories;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// A rectangular object; its body sits at the rectangle's centre.
    /// </summary>
    public class Rect : GameObject
    {
        /// <summary>
        /// Full width and height; body.Position is the centre, so the top-left corner is Position
        /// minus half of this.
        /// </summary>
        Vector2 dimensions;
        /// <summary>
        /// White with a black border, so drawing tinted by color paints the fill only.
        /// </summary>
        RectangleBrush rectangleBrush;

        public Rect(Vector2 topLeft, Vector2 dimensions)
            : base(null, null)
        {
            this.dimensions = dimensions;

            body = BodyFactory.Instance.CreateRectangleBody(Global.PhysicsSimulator, dimensions.X, dimensions.Y, 100);
            // Example: topLeft (100, 50) with dimensions (40, 20) places the body at (120, 60).
            body.Position = topLeft + dimensions / 2;
            geom = GeomFactory.Instance.CreateRectangleGeom(Global.PhysicsSimulator, body, dimensions.X, dimensions.Y);
            geom.FrictionCoefficient = 0.5f;
            geom.RestitutionCoefficient = 0.3f;

            // The casts truncate the brush to whole pixels: a width of 10.7 draws as 10.
            rectangleBrush = new RectangleBrush((int)dimensions.X, (int)dimensions.Y, Color.White, Color.Black);

            Density = 0.001f;
        }

        public override void LoadContent(GraphicsDevice graphicsDevice)
        {
            rectangleBrush.Load(graphicsDevice);
        }

        public override void Draw(SpriteBatch spriteBatch, float dt)
        {
            // While selected it is drawn white, flashing through alpha.
            if (!selected)
                rectangleBrush.Draw(spriteBatch, Camera.GetLocalPosition(body.Position), body.Rotation, color);
            else
                rectangleBrush.Draw(spriteBatch, Camera.GetLocalPosition(body.Position), body.Rotation, new Color(1f, 1f, 1f, SelectedAlpha(dt)));
        }

        public override GameObject GetCopy(GraphicsDevice graphicsDevice)
        {
            // Subtracting half the size turns the centre back into a top-left corner, so the copy
            // starts where the original is.
            GameObject obj = new Rect(body.Position - dimensions / 2, dimensions);
            // The constructor takes no rotation, so it is set afterwards.
            obj.Body.Rotation = this.Body.Rotation;
            obj.LoadContent(graphicsDevice);
            obj.color = color;
            obj.visible = visible;

            obj.Density = Density;
            // Each copy gets its own Motor, so changing one leaves the other as it was.
            obj.motor = motor.Copy();
            obj.Geom.CollisionGroup = this.Geom.CollisionGroup;
            obj.Geom.FrictionCoefficient = this.Geom.FrictionCoefficient;
            obj.Geom.RestitutionCoefficient = this.Geom.RestitutionCoefficient;
            obj.Body.IsStatic = this.Body.IsStatic;

            return obj;
        }

        /// <summary>
        /// The size is saved in Vertices[0].
        /// </summary>
        public override ObjectInfo GetInfo()
        {
            // The local is not initialised, so every field must be set before the return, and a
            // new ObjectInfo field needs a line here.
            ObjectInfo objectInfo;
            objectInfo.Type = "Rectangle";
            objectInfo.Vertices = new Vector2[] { dimensions };
            objectInfo.Position = Body.Position;
            objectInfo.Rotation = Body.Rotation;
            objectInfo.Friction = Geom.FrictionCoefficient;
            objectInfo.Restitution = Geom.RestitutionCoefficient;
            objectInfo.Density = Density;
            objectInfo.IsStatic = Body.IsStatic;
            objectInfo.CollisionGroup = Geom.CollisionGroup;
            objectInfo.MotorOn = motor.On;
            // Stored as a bool: any direction other than Clockwise is saved as false.
            objectInfo.MotorClockWise = motor.Direction == Direction.Clockwise;
            objectInfo.MotorSpeed = motor.Speed;
            objectInfo.MotorStrength = motor.Strength;
            // ToVector3 drops alpha, so only the RGB color is saved.
            objectInfo.Color = color.ToVector3();
            objectInfo.Visible = visible;

            return objectInfo;
        }
    }
}
