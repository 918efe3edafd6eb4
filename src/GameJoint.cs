using System.Collections.Generic;
using System.Linq;

using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Joints;
using FarseerPhysics.Factories;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// A wrapper for a Joint with more functionality.
    /// </summary>
    public abstract class GameJoint
    {
        public Body Body1;
        public Body Body2;

        public bool selected = false;
        /// <summary>
        /// Joints start visible and unselected, like GameSpring; setting these flags has no side
        /// effect by itself.
        /// </summary>
        public bool visible = true;
        /// <summary>
        /// Marks the joint to be removed from the game.
        /// </summary>
        public bool remove = false;

        /// <summary>
        /// Checks for a collision between this joint and a geom using the bounding boxes of both.
        /// </summary>
        public abstract bool CollidesWith(Geom geom);

        /// <summary>
        /// Draw gets no camera, so implementations convert world points to screen space themselves,
        /// as GameSpring.Draw does.
        /// </summary>
        public abstract void Draw(SpriteBatch spriteBatch);

        /// <summary>
        /// Removes the joint and marks this GameJoint to also be removed.
        /// </summary>
        public abstract void Remove();

        /// <summary>
        /// Saves the information of the joint.
        /// </summary>
        public abstract JointInfo GetInfo(List<GameObject> gameObjects);
    }
}
