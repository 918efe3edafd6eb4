using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Common;

namespace Physics_Playground
{
    public class PolygonBrush
    {
        public PolygonBrush(Vertices vertices, Color color, Color borderColor, float borderWidth, float layer) { }
        public Color Color { get; set; }
        public float Alpha { set { } }
        public void Load(GraphicsDevice graphicsDevice) { }
        public void ReColor() { }
        public void Draw(Vector2 position, float rotation) { }
    }
}
