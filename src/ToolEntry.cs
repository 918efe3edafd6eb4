/*
 * Defines an item that updates with an entry index and returns a Boolean, and that draws given a
 * selected flag.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public interface ToolEntry
    {
        Boolean Update(int entry);
        void Draw(SpriteBatch spriteBatch, bool selected);
    }
}
