using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// Draws a circle texture built once in Load. Draw before Load has no texture to draw, since
    /// _circleTexture is set only there.
    /// </summary>
    public class CircleBrush
    {
        #region Data members
         private Color _borderColor;
         private Color _color;
         private int _radius;
        float _layer = 0.0f;

        // _circleOrigin will be the center of the circle sprite
         private Vector2 _circleOrigin;
         private Texture2D _circleTexture;
        #endregion

        #region Initialization Methods
        /// <summary>
        /// The radius stays 0 here, and Load raises it to 1.
        /// </summary>
        public CircleBrush()
        {
            _color = Color.White;
            _borderColor = Color.Black;
        }

        public CircleBrush(int radius, Color color, Color borderColor)
        {
            _color = color;
            _borderColor = borderColor;
            _radius = radius;
        }

        public Color Color {
            get { return _color; }
            set { _color = value; }
        }

        public Color BorderColor {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public int Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>
        /// Layer depth passed to SpriteBatch, from 0 to 1. It only affects order when the batch
        /// sorts by depth.
        /// </summary>
        public float Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }


        /// <summary>
        /// This should only be called OnLoad since it creates obstructive amounts of garbage
        /// </summary>
        public void Load(GraphicsDevice graphicsDevice)
        {
            // A zero radius becomes 1 so a texture is still created. Negative values pass through
            // unchanged.
            if (_radius == 0) _radius = 1;
            _circleTexture = DrawingHelper.CreateCircleTexture(graphicsDevice, _radius, _color, _borderColor);

            // set _circleOrigin to center of circle sprite (will be used for rotation calcs)
            _circleOrigin = new Vector2(_circleTexture.Width / 2f, _circleTexture.Height / 2f);
        }
        #endregion

        #region Body Methods
        /// <summary>
        /// Draws the circle sprite centered at the given position with the given rotation
        /// </summary>        
        public void Draw(SpriteBatch spriteBatch, Vector2 position, float rotation, Color color)
        {
            // Color only tints the prebuilt texture. Changing Color, BorderColor or Radius after
            // Load has no effect until Load runs again.
            spriteBatch.Draw(_circleTexture, position, null, color, rotation, _circleOrigin, 1f, SpriteEffects.None, _layer);
        }
        #endregion
    }
}
