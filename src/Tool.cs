/*
 * Defines an editing tool. HandleInput receives the game, this frame's and last frame's pad
 * states, and a dt value; the tool also has Draw and Reset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public interface Tool
    {
        void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt);
        void Draw(SpriteBatch spriteBatch);
        void Reset(Game1 game);
    }
}
