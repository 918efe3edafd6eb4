/*
 * Gives GameObject rows the same Update, UpdateValues and Draw shape that GameJointEntry gives
 * joints; each call also takes an entry index.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public interface GameObjectEntry
    {
        void Update(GameObject gameObject, int entry);
        void UpdateValues(GameObject gameObject, int entry);
        void Draw(SpriteBatch spriteBatch, int entry);
    }
}
