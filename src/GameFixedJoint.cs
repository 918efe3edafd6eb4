/*
 * Wraps a fixed revolute joint that pins a single body to a world point. It lets the editor
 * hit-test, draw, remove and serialize that joint. The anchor is stored in world coordinates by
 * the physics joint itself.
 */
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public class GameFixedJoint : GameJoint
    {
        private FixedRevoluteJoint fixedRevoluteJoint;

        public GameFixedJoint(Body body, Vector2 anchor)
        {
            // The anchor argument is an offset from the body, and adding the body position turns
            // it into a world point.
            fixedRevoluteJoint = JointFactory.Instance.CreateFixedRevoluteJoint(Global.PhysicsSimulator, body, body.Position + anchor);
            Body1 = body;
        }

        public override bool CollidesWith(Geom geom)
        {
            // Hit-testing asks whether the given geometry contains the joint's anchor point.
            return geom.Collide(fixedRevoluteJoint.Anchor);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!selected)
            {
                Global.DrawSingleJoint(spriteBatch, Camera.GetLocalPosition(fixedRevoluteJoint.Anchor));
            }
            else
            {
                Global.DrawSingleJoint(spriteBatch, Camera.GetLocalPosition(fixedRevoluteJoint.Anchor), Color.Red);
            }
        }

        public override void Remove()
        {
            Global.PhysicsSimulator.Remove(fixedRevoluteJoint);
            // Besides leaving the simulator, the joint is flagged so its owner can drop it.
            remove = true;
        }

        public override JointInfo GetInfo(List<GameObject> gameObjects)
        {
            JointInfo info = new JointInfo();
            // The type string "Single" marks a one-body joint in the saved info.
            info.Type = "Single";

            foreach (GameObject gameObject in gameObjects)
            {
                // If more than one object matches, the last index wins. If none match, Body1 keeps
                // its default value.
                if (gameObject.Body == Body1)
                {
                    info.Body1 = gameObjects.IndexOf(gameObject);
                }
            }

            info.Anchor1 = fixedRevoluteJoint.Anchor;
            info.Visible = visible;

            return info;
        }
    }
}
