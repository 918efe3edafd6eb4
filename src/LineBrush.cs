using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class LineBrush
    {
        public Color Color { get; set; }
        public void Draw(SpriteBatch spriteBatch, Vector2 startPoint, Vector2 endPoint) { }
    }
}
