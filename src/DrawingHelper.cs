using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// Builds the bordered shape textures the brushes draw. Pixels outside a circle are
    /// transparent; the border is one pixel wide.
    /// </summary>
    public static class DrawingHelper
    {
        /// <summary>
        /// The texture is radius * 2 pixels square, so its centre, the brush's origin, falls on a
        /// pixel corner and the circle draws sharp.
        /// </summary>
        public static Texture2D CreateCircleTexture(GraphicsDevice graphicsDevice, int radius, Color color, Color borderColor)
        {
            int diameter = radius * 2;
            Color[] data = new Color[diameter * diameter];

            for (int y = 0; y < diameter; y++)
            {
                for (int x = 0; x < diameter; x++)
                {
                    // Distance from the centre to the middle of this pixel.
                    float distance = Vector2.Distance(new Vector2(x + 0.5f, y + 0.5f), new Vector2(radius, radius));
                    if (distance < radius - 1)
                        data[y * diameter + x] = color;
                    else if (distance < radius)
                        data[y * diameter + x] = borderColor;
                    else
                        data[y * diameter + x] = Color.Transparent;
                }
            }

            Texture2D texture = new Texture2D(graphicsDevice, diameter, diameter);
            texture.SetData(data);
            return texture;
        }

        public static Texture2D CreateRectangleTexture(GraphicsDevice graphicsDevice, int width, int height, Color color, Color borderColor)
        {
            Color[] data = new Color[width * height];

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // The outermost ring of pixels is the border.
                    if (x == 0 || y == 0 || x == width - 1 || y == height - 1)
                        data[y * width + x] = borderColor;
                    else
                        data[y * width + x] = color;
                }
            }

            Texture2D texture = new Texture2D(graphicsDevice, width, height);
            texture.SetData(data);
            return texture;
        }
    }
}
