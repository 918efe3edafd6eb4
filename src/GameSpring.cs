using System;
using System.Collections.Generic;
using System.Linq;

using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Springs;
using FarseerPhysics.Factories;
using FarseerPhysics.Collision;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// A Spring connecting 2 GameObjects.
    /// Each end attaches to a local anchor on its GameObject.
    /// </summary>
    public class GameSpring
    {
        public float initialRestLength; // Used for saving the default rest length.
        public LinearSpring linearSpring; // The spring the gameSpring wraps.

        private Vector2 worldPoint1;
        private Vector2 worldPoint2;

        /// <summary>
        /// Scratch values for CollidesWith, overwritten on every call; they hold nothing between
        /// calls.
        /// </summary>
        private Vector2 tempVector1;
        private Vector2 tempVector2;

        private Vector2 attachPoint1;
        private Vector2 attachPoint2;

        public bool selected = false;
        public bool visible = true;
        /// <summary>
        /// Marks the spring to be removed from the game.
        /// </summary>
        public bool remove = false;

        public GameSpring(Body body1, Body body2, Vector2 anchor1, Vector2 anchor2)
        {
            // Create the spring.
            linearSpring = SpringFactory.Instance.CreateLinearSpring(Global.PhysicsSimulator, body1, anchor1, body2, anchor2, 1000, 0);
            
            // The spring constructor determines a value for the rest length based on the passed in anchors.
            initialRestLength = linearSpring.RestLength;
        }

        /// <summary>
        /// Checks whether either end of this spring lies within the geom.
        /// </summary>
        public bool CollidesWith(Geom geom)
        {
            // Local attach point to world: rotate by the body's rotation first, then add its
            // position. For attach (2, 0), rotation pi and position (10, 10): (-2, 0) + (10, 10) =
            // (8, 10).
            tempVector1 = linearSpring.AttachPoint1;
            Calculator.RotateVector(ref tempVector1, linearSpring.Body1.Rotation);
            tempVector1 += linearSpring.Body1.Position;

            tempVector2 = linearSpring.AttachPoint2;
            Calculator.RotateVector(ref tempVector2, linearSpring.Body2.Rotation);
            tempVector2 += linearSpring.Body2.Position;

            // Only the two end points are tested, so a geom crossing the middle of the spring does
            // not count.
            return geom.Collide(tempVector1) || geom.Collide(tempVector2);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            attachPoint1 = linearSpring.AttachPoint1;
            attachPoint2 = linearSpring.AttachPoint2;
            // Same local-to-world transform as CollidesWith; the attach points are copied into
            // fields because GetWorldPosition takes them by ref.
            linearSpring.Body1.GetWorldPosition(ref attachPoint1, out worldPoint1);
            linearSpring.Body2.GetWorldPosition(ref attachPoint2, out worldPoint2);

            if (!selected)
                Global.DrawSpring(spriteBatch, Camera.GetLocalPosition(worldPoint1), Camera.GetLocalPosition(worldPoint2));
            else
                Global.DrawSpring(spriteBatch, Camera.GetLocalPosition(worldPoint1), Camera.GetLocalPosition(worldPoint2), Color.Red);
        }

        /// <summary>
        /// Removes the spring and marks this GameSpring to also be removed.
        /// </summary>
        public void Remove()
        {
            // The spring leaves the simulator at once, but this wrapper stays in its owner's list
            // until the owner drops flagged entries.
            Global.PhysicsSimulator.Remove(linearSpring);
            remove = true;
        }

        /// <summary>
        /// Saves the information of the spring.
        /// </summary>
        public SpringInfo GetInfo(List<GameObject> gameObjects)
        {
            SpringInfo tempSpringInfo = new SpringInfo();

            // Body1 and Body2 are matched separately, so both may point to the same object. The
            // indices tie the save to this list's order; a body owned by no listed object leaves
            // its index unassigned.
            foreach (GameObject gameObject in gameObjects)
            {
                if (gameObject.Body == linearSpring.Body1)
                    tempSpringInfo.Body1 = gameObjects.IndexOf(gameObject);
                if (gameObject.Body == linearSpring.Body2)
                    tempSpringInfo.Body2 = gameObjects.IndexOf(gameObject);
            }

            // Anchors are saved in body-local coordinates, as passed to the constructor.
            tempSpringInfo.Anchor1 = linearSpring.AttachPoint1;
            tempSpringInfo.Anchor2 = linearSpring.AttachPoint2;

            tempSpringInfo.Constant = linearSpring.SpringConstant;
            tempSpringInfo.Damping = linearSpring.DampingConstant;
            tempSpringInfo.RestLength = linearSpring.RestLength;

            tempSpringInfo.Visible = visible;

            return tempSpringInfo;
        }
    }
}
