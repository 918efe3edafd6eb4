using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class GroupEntry : GameObjectEntry
    {
        public GroupEntry(string text, Vector2 position, float minValue, float maxValue, float interval) { }
        public void Update(GameObject gameObject, int property) { }
        public void UpdateValues(GameObject gameObject, int property) { }
        public void Draw(SpriteBatch spriteBatch, int property) { }
    }
}
