using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class Rect : GameObject
    {
        public Rect(Vector2 topLeft, Vector2 dimensions) : base(null, null) { }
        public override void LoadContent(GraphicsDevice graphicsDevice) { }
        public override void Draw(SpriteBatch spriteBatch, float dt) { }
        public override GameObject GetCopy(GraphicsDevice graphicsDevice) { return null; }
        public override ObjectInfo GetInfo() { return default(ObjectInfo); }
    }
}
