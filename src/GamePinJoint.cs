/*
 * Wraps a physics pin joint between two bodies: the constructor registers it with the shared
 * simulator, CollidesWith and Draw each convert both anchors to world space from the bodies'
 * current poses, Remove detaches it, and GetInfo turns it into a record that refers to bodies by
 * list index.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class GamePinJoint : GameJoint
    {
        public PinJoint pinJoint;
        /// <summary>
        /// These four fields are scratch values that CollidesWith and Draw overwrite on every call,
        /// so they hold no lasting state.
        /// </summary>
        private Vector2 attachPoint1;
        private Vector2 attachPoint2;
        private Vector2 worldPoint1;
        private Vector2 worldPoint2;

        public GamePinJoint(Body body1, Body body2, Vector2 anchor1, Vector2 anchor2)
        {
            pinJoint = JointFactory.Instance.CreatePinJoint(Global.PhysicsSimulator, body1, anchor1, body2, anchor2);

            this.Body1 = body1;
            this.Body2 = body2;
        }

        public override bool CollidesWith(Geom geom)
        {
            attachPoint1 = pinJoint.Anchor1;
            attachPoint2 = pinJoint.Anchor2;
            // The anchors are local to each body, so they are converted to world space every time
            // to follow the bodies as they move.
            pinJoint.Body1.GetWorldPosition(ref attachPoint1, out worldPoint1);
            pinJoint.Body2.GetWorldPosition(ref attachPoint2, out worldPoint2);

            // This is a hit only if the geometry contains one of the two anchor points. Points
            // along the line between them are not tested.
            return geom.Collide(worldPoint1) || geom.Collide(worldPoint2);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            attachPoint1 = pinJoint.Anchor1;
            attachPoint2 = pinJoint.Anchor2;
            pinJoint.Body1.GetWorldPosition(ref attachPoint1, out worldPoint1);
            pinJoint.Body2.GetWorldPosition(ref attachPoint2, out worldPoint2);

            if (selected == false)
                Global.DrawDoubleJoint(spriteBatch, Camera.GetLocalPosition(worldPoint1), Camera.GetLocalPosition(worldPoint2));
            else
                Global.DrawDoubleJoint(spriteBatch, Camera.GetLocalPosition(worldPoint1), Camera.GetLocalPosition(worldPoint2), Color.Red);
        }

        public override void Remove()
        {
            Global.PhysicsSimulator.Remove(this.pinJoint);
            this.remove = true;
        }

        public override JointInfo GetInfo(List<GameObject> gameObjects)
        {
            JointInfo info = new JointInfo();
            info.Type = "Double";

            // If no object owns a body, that index keeps its default value. If several objects
            // share a body, the last match wins.
            foreach (GameObject gameObject in gameObjects)
            {
                if (gameObject.Body == Body1)
                    info.Body1 = gameObjects.IndexOf(gameObject);
                if (gameObject.Body == Body2)
                    info.Body2 = gameObjects.IndexOf(gameObject);
            }

            info.Anchor1 = pinJoint.Anchor1;
            info.Anchor2 = pinJoint.Anchor2;
            info.Visible = visible;

            return info;
        }
    }
}
