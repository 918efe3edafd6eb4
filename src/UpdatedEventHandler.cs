/*
 * Declares a callback that receives position and rotation by reference, so a handler can read or
 * change both.
 */
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    public delegate void UpdatedEventHandler(ref Vector2 position, ref float rotation);
}
