/*
 * Defines plain public-field records for objects, springs and joints, each with a Load method that
 * rebuilds the live game type. Objects must be loaded first. SpringInfo and JointInfo look up
 * their bodies by index in the loaded object list, so that list must keep the same order.
 * JointInfo also reads body positions, so objects must be loaded before joints.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Common;
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics.Joints;
using FarseerPhysics.Controllers;


namespace Physics_Playground
{
    public struct ObjectInfo
    {
        public string Type;

        /// <summary>
        /// Meaning depends on Type: the full outline for "Polygon", or a single entry for "Circle"
        /// (its X is passed as the size) and "Rectangle" (passed as the size vector).
        /// </summary>
        public Vector2[] Vertices;
        public Vector2 Position;
        public float Rotation;
        public float Friction;
        public float Restitution;
        public float Density;
        public bool IsStatic;
        public int CollisionGroup;
        public bool MotorOn;
        public bool MotorClockWise;
        public float MotorSpeed;
        public float MotorStrength;
        public Vector3 Color;
        public bool Visible;

        public GameObject Load()
        {
            GameObject gameObject;

            // An unrecognised Type falls back to a circle built with 50 as the same argument the
            // Circle case takes from Vertices[0].X, so loading never fails on the type name.
            switch (Type)
            {
                case "Polygon": gameObject = new Poly(Vertices, Vector2.Zero); break;
                case "Circle": gameObject = new Circle(Vector2.Zero, Vertices[0].X); break;
                case "Rectangle": gameObject = new Rect(Vector2.Zero, Vertices[0]); break;
                default: gameObject = new Circle(Vector2.Zero, 50); break;
            }

            // Shapes are built at the origin and then moved, so Position alone sets the final
            // location.
            gameObject.Body.Position = Position;
            gameObject.Body.Rotation = Rotation;
            gameObject.Geom.FrictionCoefficient = Friction;
            gameObject.Geom.RestitutionCoefficient = Restitution;
            gameObject.Density = Density;
            gameObject.Body.IsStatic = IsStatic;
            gameObject.Geom.CollisionGroup = CollisionGroup;
            gameObject.motor.On = MotorOn;

            if (MotorClockWise == true)
                gameObject.motor.Direction = Direction.Clockwise;
            else
                gameObject.motor.Direction = Direction.CounterClockwise;

            gameObject.motor.Speed = MotorSpeed;
            gameObject.motor.Strength = MotorStrength;
            // Colour is stored as an RGB Vector3 and rebuilt into a Color here.
            gameObject.color = new Color(Color);
            gameObject.visible = Visible;

            return gameObject;
        }
    }

    public struct SpringInfo
    {
        /// <summary>
        /// Indices into the loaded gameObjects list, not body references; an out-of-range index
        /// throws from the list lookup.
        /// </summary>
        public int Body1;
        public int Body2;

        public Vector2 Anchor1;
        public Vector2 Anchor2;
        public float Constant;
        public float Damping;
        public bool Visible;
        public float? RestLength;

        public GameSpring Load(List<GameObject> gameObjects)
        {
            GameSpring gameSpring = new GameSpring(gameObjects[Body1].Body, gameObjects[Body2].Body, Anchor1, Anchor2);

            gameSpring.linearSpring.SpringConstant = Constant;
            gameSpring.linearSpring.DampingConstant = Damping;
            gameSpring.visible = Visible;
            // A scene saved without a rest length keeps the one its anchors give.
            if (RestLength.HasValue)
                gameSpring.linearSpring.RestLength = RestLength.Value;

            return gameSpring;
        }
    }

    public struct JointInfo
    {
        public string Type;

        public int Body1;
        public int Body2;
        public Vector2 Anchor1;
        public Vector2 Anchor2;
        public bool Visible;

        public GameJoint Load(List<GameObject> gameObjects)
        {
            GameJoint gameJoint;

            switch (Type)
            {
                case "Double": gameJoint = new GamePinJoint(gameObjects[Body1].Body, gameObjects[Body2].Body, Anchor1, Anchor2); break;
                // Anchor1 is stored in world space and converted to an offset from the body's
                // position. For example, a body at (100, 50) with anchor (120, 50) gives offset
                // (20, 0). Body2 is ignored for single joints.
                case "Single": gameJoint = new GameFixedJoint(gameObjects[Body1].Body, -gameObjects[Body1].Body.Position + Anchor1); break;
                // Any unrecognised Type is treated the same as "Single".
                default: gameJoint = new GameFixedJoint(gameObjects[Body1].Body, -gameObjects[Body1].Body.Position + Anchor1); break;
            }

            gameJoint.visible = Visible;

            return gameJoint;
        }
    }
}
