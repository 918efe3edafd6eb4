/*
 * Defines a per-joint property row, as JointBoolEntry implements it: Update changes the joint,
 * UpdateValues reads values from it, and Draw renders them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public interface GameJointEntry
    {
        void Update(GameJoint gameJoint, int entry);
        void UpdateValues(GameJoint gameJoint, int entry);
        void Draw(SpriteBatch spriteBatch, int entry);
    }
}
