/*
 * A physical circle object, with a body and a geom in the shared simulator and a brush that draws
 * it. LoadContent has to run before Draw, because it loads the brush texture. GetCopy builds a
 * fresh circle from the position and radius, then copies the other settings across. GetInfo packs
 * the same settings into an ObjectInfo record.
 */
using FarseerPhysics.Factories;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// A round object centred on its body's position.
    /// </summary>
    public class Circle : GameObject
    {
        /// <summary>
        /// Kept because copies and saved info are built from it.
        /// </summary>
        float radius;
        /// <summary>
        /// White with a black border, so drawing tinted by color paints the fill only.
        /// </summary>
        CircleBrush circleBrush;

        public Circle(Vector2 position, float radius)
            : base(null, null)
        {
            this.radius = radius;

            body = BodyFactory.Instance.CreateCircleBody(Global.PhysicsSimulator, radius, 100);
            body.Position = position;
            geom = GeomFactory.Instance.CreateCircleGeom(Global.PhysicsSimulator, body, radius, 32);
            geom.FrictionCoefficient = 0.5f;
            geom.RestitutionCoefficient = 0.3f;

            // The brush size truncates the radius, so 12.7 becomes 12.
            circleBrush = new CircleBrush((int)radius, Color.White, Color.Black);

            Density = 0.001f;
        }

        public override void LoadContent(GraphicsDevice graphicsDevice)
        {
            // Needed before Draw.
            circleBrush.Load(graphicsDevice);
        }

        public override void Draw(SpriteBatch spriteBatch, float dt)
        {
            // While selected it is drawn white, flashing through alpha.
            if (!selected)
                circleBrush.Draw(spriteBatch, Camera.GetLocalPosition(body.Position), body.Rotation, color);
            else
                circleBrush.Draw(spriteBatch, Camera.GetLocalPosition(body.Position), body.Rotation, new Color(1f, 1f, 1f, SelectedAlpha(dt)));
        }

        public override GameObject GetCopy(GraphicsDevice graphicsDevice)
        {
            // The copy gets its own body and geom; the lines below overwrite the constructor's
            // friction of 0.5 and restitution of 0.3.
            GameObject obj = new Circle(body.Position, radius);
            obj.Body.Rotation = this.Body.Rotation;
            // The copy is loaded here, so it can be drawn as soon as it is returned.
            obj.LoadContent(graphicsDevice);
            obj.color = color;
            obj.visible = visible;

            obj.Density = Density;
            // The copy receives motor.Copy() rather than the same motor reference.
            obj.motor = motor.Copy();
            obj.Geom.CollisionGroup = this.Geom.CollisionGroup;
            obj.Geom.FrictionCoefficient = this.Geom.FrictionCoefficient;
            obj.Geom.RestitutionCoefficient = this.Geom.RestitutionCoefficient;
            obj.Body.IsStatic = this.Body.IsStatic;

            return obj;
        }

        /// <summary>
        /// The radius is saved in Vertices[0].X.
        /// </summary>
        public override ObjectInfo GetInfo()
        {
            // Every field of this struct local is assigned before it is returned, as the language
            // requires.
            ObjectInfo objectInfo;
            objectInfo.Type = "Circle";
            objectInfo.Vertices = new Vector2[] { new Vector2(radius, 0) };
            objectInfo.Position = Body.Position;
            objectInfo.Rotation = Body.Rotation;
            objectInfo.Friction = Geom.FrictionCoefficient;
            objectInfo.Restitution = Geom.RestitutionCoefficient;
            objectInfo.Density = Density;
            objectInfo.IsStatic = Body.IsStatic;
            objectInfo.CollisionGroup = Geom.CollisionGroup;
            objectInfo.MotorOn = motor.On;
            // The direction is kept as a flag, true for clockwise.
            objectInfo.MotorClockWise = motor.Direction == Direction.Clockwise;
            objectInfo.MotorSpeed = motor.Speed;
            objectInfo.MotorStrength = motor.Strength;
            // Only the RGB components are stored, so alpha is lost.
            objectInfo.Color = color.ToVector3();
            objectInfo.Visible = visible;

            return objectInfo;
        }
    }
}
