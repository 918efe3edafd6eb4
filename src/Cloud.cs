using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class Cloud
    {
        public Cloud(Texture2D texture, Vector2 position) { }
        public void Update(float dt) { }
        public void Draw(SpriteBatch spriteBatch) { }
    }
}
