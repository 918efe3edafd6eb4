using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class ColorEntry : GameObjectEntry
    {
        public ColorEntry(string text, Vector2 position, float minValue, float maxValue, float interval) { }
        public static void SetHue(ref Vector3 color, float hue) { }
        public void Update(GameObject gameObject, int property) { }
        public void UpdateValues(GameObject gameObject, int property) { }
        public void Draw(SpriteBatch spriteBatch, int property) { }
    }
}
