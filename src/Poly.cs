/*
 * Builds a physics polygon from a vertex array, draws it with a polygon brush, and can clone
 * itself or export its state for saving. The constructor subdivides the edges for the body, the
 * geom and the brush, but keeps the unsubdivided vertices, so copies and saved info start again
 * from the original outline. LoadContent must run before Draw, because the brush is loaded there.
 */
using System;

using FarseerPhysics.Factories;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class Poly : GameObject
    {
        /// <summary>
        /// The original outline. Copies and the saved info hold this same array by reference.
        /// </summary>
        Vector2[] vertices;
        PolygonBrush polygonBrush;

        public Poly(Vector2[] vertices, Vector2 position)
            : base(null, null)
        {
            this.vertices = vertices;
            FarseerPhysics.Common.Vertices tempVertices = new FarseerPhysics.Common.Vertices(vertices);
            // The subdivided copy, not the stored array, is what the body, the geom and the brush
            // are built from.
            tempVertices.SubDivideEdges(20);

            body = BodyFactory.Instance.CreatePolygonBody(Global.PhysicsSimulator, tempVertices, 100);
            body.Position = position;
            geom = GeomFactory.Instance.CreatePolygonGeom(Global.PhysicsSimulator, body, tempVertices, 0);
            geom.FrictionCoefficient = 0.5f;
            geom.RestitutionCoefficient = 0.3f;

            polygonBrush = new PolygonBrush(tempVertices, Color.White, Color.Black, 1f, 0f);

            Density = 0.001f;
        }

        public override void LoadContent(GraphicsDevice graphicsDevice)
        {
            polygonBrush.Load(graphicsDevice);
        }

        public override void Draw(SpriteBatch spriteBatch, float dt)
        {
            if (!selected)
            {
                // ReColor runs only when the colour differs. The selected branch leaves the brush
                // white, and this restores the object's colour on the first unselected frame.
                if (polygonBrush.Color != color)
                {
                    polygonBrush.Color = color;
                    polygonBrush.ReColor();
                }
                polygonBrush.Alpha = 1;
                polygonBrush.Draw(Camera.GetLocalPosition(body.Position), body.Rotation);
            }
            // If the object is selected draw it flashing.
            else
            {
                polygonBrush.Color = Color.White;
                polygonBrush.ReColor();
                // The frame time drives the alpha, so the white polygon flashes while it is
                // selected.
                polygonBrush.Alpha = SelectedAlpha(dt);
                polygonBrush.Draw(Camera.GetLocalPosition(body.Position), body.Rotation);
            }
        }
        
        public override GameObject GetCopy(GraphicsDevice graphicsDevice)
        {
            // The copy is built from the original outline at the same position, so it overlaps
            // this polygon until it is moved.
            GameObject obj = new Poly(vertices, body.Position);
            obj.Body.Rotation = this.Body.Rotation;
            // The new brush starts white, so if color differs, the first unselected Draw recolours
            // it.
            obj.LoadContent(graphicsDevice);
            obj.color = color;
            obj.visible = visible;

            obj.Density = Density;
            obj.motor = motor.Copy();
            obj.Geom.CollisionGroup = this.Geom.CollisionGroup;
            obj.Geom.FrictionCoefficient = this.Geom.FrictionCoefficient;
            obj.Geom.RestitutionCoefficient = this.Geom.RestitutionCoefficient;
            obj.Body.IsStatic = this.Body.IsStatic;

            return obj;
        }

        /// <summary>
        /// Returns information about this object that can be serialized.
        /// </summary>
        public override ObjectInfo GetInfo()
        {
            // ObjectInfo is used as a struct without new, so every field must be assigned before
            // it is returned.
            ObjectInfo objectInfo;
            objectInfo.Type = "Polygon";
            objectInfo.Vertices = vertices;
            objectInfo.Position = Body.Position;
            objectInfo.Rotation = Body.Rotation;
            objectInfo.Friction = Geom.FrictionCoefficient;
            objectInfo.Restitution = Geom.RestitutionCoefficient;
            objectInfo.Density = Density;
            objectInfo.IsStatic = Body.IsStatic;
            objectInfo.CollisionGroup = Geom.CollisionGroup;
            objectInfo.MotorOn = motor.On;
            // Direction is stored as a bool that is true only for Clockwise.
            objectInfo.MotorClockWise = motor.Direction == Direction.Clockwise;
            objectInfo.MotorSpeed = motor.Speed;
            objectInfo.MotorStrength = motor.Strength;
            objectInfo.Color = color.ToVector3();
            objectInfo.Visible = visible;

            return objectInfo;
        }
    }
}
