using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class SpringPen : Tool
    {
        public SpringPen(Game1 game) { }
        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt) { }
        public void Draw(SpriteBatch spriteBatch) { }
        public void Reset(Game1 game) { }
    }
}
