using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// A cloud that drifts right through the world. Past x 7400 (beyond the last starting
    /// position) it wraps to x -6800, left of what the camera can show at x -6400, so it never
    /// pops in or out of view.
    /// </summary>
    public class Cloud
    {
        const float Speed = 15f;
        const float MinX = -6800f;
        const float MaxX = 7400f;

        Texture2D texture;
        Vector2 position;

        public Cloud(Texture2D texture, Vector2 position)
        {
            this.texture = texture;
            this.position = position;
        }

        public void Update(float dt)
        {
            position.X += Speed * dt;
            if (position.X > MaxX)
                position.X -= MaxX - MinX;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Camera.GetLocalPosition(position), Color.White);
        }
    }
}
