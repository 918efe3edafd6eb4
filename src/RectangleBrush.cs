/*
 * Keeps a rectangle's size and colours and, on Load, turns them into a bordered texture that Draw
 * stamps centred on a position with a rotation and a tint. Load must be called before Draw, and
 * again after the size or colours change, because the texture is built only there.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// This is responsible for drawing a rectangle object
    /// </summary>
    public class RectangleBrush
    {
        private Color _borderColor;
        private Color _color;

        private int _width;
        private int _height;

        private Texture2D _rectangleTexture;
        private Vector2 _rectangleOrigin;

        private float _layer = 0.0f;

        /// <summary>
        /// Default constructor
        /// </summary>
        public RectangleBrush()
        {
            // Width and height stay 0 here, and Load raises them to 1.
            _color = Color.White;
            _borderColor = Color.Black;
        }

        public RectangleBrush(int width, int height, Color color, Color borderColor)
        {
            _color = color;
            _borderColor = borderColor;
            _width = width;
            _height = height;
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public int Width
        {
            get { return _width; }
            set {_width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// The Z-depth layer of the brush. This is calculated via 
        /// depth/max depth.
        /// </summary>
        public float Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }

        public void Load(GraphicsDevice graphicsDevice)
        {
            // A zero side becomes 1, so the texture always has some area. Negative sizes are left
            // as they are.
            if (_height == 0)
            {
                _height = 1;
            }
            if (_width == 0)
            {
                _width = 1;
            }
            // The texture is two pixels larger than the size on each axis. For example, a 10 by 4
            // brush gives a 12 by 6 texture.
            _rectangleTexture = DrawingHelper.CreateRectangleTexture(graphicsDevice, _width + 2, _height + 2, _color, _borderColor);
            // With the origin at the texture centre, position marks the rectangle's centre and
            // rotation turns about it. For a 12 by 6 texture the origin is (6, 3).
            _rectangleOrigin = new Vector2(_rectangleTexture.Width / 2f, _rectangleTexture.Height / 2f);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, float rotation, Color color)
        {
            // The color argument tints the whole texture at draw time. Color and BorderColor
            // matter only when Load builds the texture.
            spriteBatch.Draw(_rectangleTexture, position, null, color, rotation, _rectangleOrigin, 1f, SpriteEffects.None, _layer);
        }
    }
}
