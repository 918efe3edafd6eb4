using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class SpringActionEntry : GameSpringEntry
    {
        public SpringActionEntry(string text, Vector2 position) { }
        public void Update(GameSpring gameSpring, int property) { }
        public void UpdateValues(GameSpring gameSpring, int property) { }
        public void Draw(SpriteBatch spriteBatch, int property) { }
    }
}
