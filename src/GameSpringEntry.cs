/*
 * Gives GameSpring rows the same Update, UpdateValues and Draw shape that GameJointEntry gives
 * joints; each call also takes an entry index.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public interface GameSpringEntry
    {
        void Update(GameSpring gameSpring, int entry);
        void UpdateValues(GameSpring gameSpring, int entry);
        void Draw(SpriteBatch spriteBatch, int entry);
    }
}
