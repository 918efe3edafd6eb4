using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// Draws straight lines of a fixed thickness by stretching and rotating a single white pixel.
    /// Load must run before Draw.
    /// </summary>
    public class LineBrush
    {
        private int _thickness;
        private Color _color;
        private Texture2D _lineTexture;

        public LineBrush(int thickness, Color color)
        {
            _thickness = thickness;
            _color = color;
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public void Load(GraphicsDevice graphicsDevice)
        {
            _lineTexture = new Texture2D(graphicsDevice, 1, 1);
            _lineTexture.SetData(new Color[] { Color.White });
        }

        /// <summary>
        /// The pixel's origin is its left edge at half height, so the line is centred on the
        /// segment from startPoint to endPoint.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Vector2 startPoint, Vector2 endPoint)
        {
            Vector2 difference = endPoint - startPoint;
            float rotation = (float)Math.Atan2(difference.Y, difference.X);
            spriteBatch.Draw(_lineTexture, startPoint, null, _color, rotation, new Vector2(0f, 0.5f),
                new Vector2(difference.Length(), _thickness), SpriteEffects.None, 0f);
        }
    }
}
