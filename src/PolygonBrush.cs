using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Common;

namespace Physics_Playground
{
    /// <summary>
    /// Draws a filled polygon with a border straight through the GraphicsDevice. It draws with a
    /// SpriteEffect and no transform, the shader a SpriteBatch begun without a matrix uses, so it
    /// can be called between Begin(SpriteSortMode.Immediate, ...) and End and the sprites after it
    /// still draw right. In a deferred batch it would land under everything drawn before it.
    /// Colors are not premultiplied, like the batch's BlendState.NonPremultiplied.
    /// </summary>
    public class PolygonBrush
    {
        private Color _color;
        private Color _borderColor;
        private float _alpha = 1f;
        private float _layer;

        /// <summary>
        /// Triangle list in body space: the fill first (_fillCount points), then two triangles per
        /// border edge.
        /// </summary>
        private Vector2[] _triangles;
        private int _fillCount;
        private Color _fillDrawColor;
        private Color _borderDrawColor;
        private VertexPositionColorTexture[] _drawVertices;

        private GraphicsDevice _graphicsDevice;
        private static SpriteEffect _effect;
        private static Texture2D _pixelTexture;

        public PolygonBrush(Vertices vertices, Color color, Color borderColor, float borderWidth, float layer)
        {
            _color = color;
            _borderColor = borderColor;
            _layer = layer;

            List<Vector2> triangles = Triangulate(vertices);
            _fillCount = triangles.Count;

            // Each edge becomes a quad borderWidth wide, centred on the edge.
            for (int i = 0; i < vertices.Count; i++)
            {
                Vector2 a = vertices[i];
                Vector2 b = vertices[(i + 1) % vertices.Count];
                if (a == b)
                    continue;
                Vector2 normal = Vector2.Normalize(new Vector2(a.Y - b.Y, b.X - a.X)) * (borderWidth / 2f);
                triangles.AddRange(new Vector2[] { a + normal, b + normal, b - normal, a + normal, b - normal, a - normal });
            }

            _triangles = triangles.ToArray();
            _drawVertices = new VertexPositionColorTexture[_triangles.Length];
            ReColor();
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Scales the alpha of fill and border from the next Draw on, without a ReColor.
        /// </summary>
        public float Alpha
        {
            set { _alpha = value; }
        }

        public void Load(GraphicsDevice graphicsDevice)
        {
            _graphicsDevice = graphicsDevice;
            if (_effect == null)
            {
                _effect = new SpriteEffect(graphicsDevice);
                _pixelTexture = new Texture2D(graphicsDevice, 1, 1);
                _pixelTexture.SetData(new Color[] { Color.White });
            }
        }

        /// <summary>
        /// Takes up Color; until this runs a new Color is not drawn.
        /// </summary>
        public void ReColor()
        {
            _fillDrawColor = _color;
            _borderDrawColor = _borderColor;
        }

        /// <summary>
        /// position is in screen space; the polygon turns by rotation about its body origin.
        /// </summary>
        public void Draw(Vector2 position, float rotation)
        {
            Matrix transform = Matrix.CreateRotationZ(rotation) * Matrix.CreateTranslation(position.X, position.Y, 0f);
            Color fill = new Color(_fillDrawColor.R, _fillDrawColor.G, _fillDrawColor.B, (byte)(_fillDrawColor.A * _alpha));
            Color border = new Color(_borderDrawColor.R, _borderDrawColor.G, _borderDrawColor.B, (byte)(_borderDrawColor.A * _alpha));

            for (int i = 0; i < _triangles.Length; i++)
            {
                Vector2 point = Vector2.Transform(_triangles[i], transform);
                _drawVertices[i] = new VertexPositionColorTexture(new Vector3(point, _layer),
                    i < _fillCount ? fill : border, Vector2.Zero);
            }

            // The batch culls counter-clockwise triangles; the polygon may wind either way.
            RasterizerState rasterizerState = _graphicsDevice.RasterizerState;
            _graphicsDevice.RasterizerState = RasterizerState.CullNone;
            _effect.CurrentTechnique.Passes[0].Apply();
            _graphicsDevice.Textures[0] = _pixelTexture;
            _graphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList, _drawVertices, 0, _drawVertices.Length / 3);
            _graphicsDevice.RasterizerState = rasterizerState;
        }

        /// <summary>
        /// Ear clipping, so concave outlines fill correctly. Collinear points (SubDivideEdges makes
        /// many) are clipped as flat ears. If no ear is found, as in a self-crossing outline, a
        /// point is clipped anyway so the loop always ends.
        /// </summary>
        private static List<Vector2> Triangulate(Vertices vertices)
        {
            List<Vector2> triangles = new List<Vector2>();
            List<Vector2> points = new List<Vector2>(vertices);

            float area = 0f;
            for (int i = 0; i < points.Count; i++)
            {
                Vector2 a = points[i];
                Vector2 b = points[(i + 1) % points.Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            float winding = area < 0f ? -1f : 1f;

            int misses = 0;
            int current = 0;
            while (points.Count > 2)
            {
                current %= points.Count;
                Vector2 previous = points[(current + points.Count - 1) % points.Count];
                Vector2 point = points[current];
                Vector2 next = points[(current + 1) % points.Count];

                if (misses >= points.Count || (winding * Cross(previous, point, next) >= 0f && IsEmpty(points, previous, point, next, winding)))
                {
                    triangles.Add(previous);
                    triangles.Add(point);
                    triangles.Add(next);
                    points.RemoveAt(current);
                    misses = 0;
                }
                else
                {
                    current++;
                    misses++;
                }
            }
            return triangles;
        }

        private static float Cross(Vector2 a, Vector2 b, Vector2 c)
        {
            return (b.X - a.X) * (c.Y - b.Y) - (b.Y - a.Y) * (c.X - b.X);
        }

        /// <summary>
        /// True when no other point lies strictly inside the triangle abc.
        /// </summary>
        private static bool IsEmpty(List<Vector2> points, Vector2 a, Vector2 b, Vector2 c, float winding)
        {
            foreach (Vector2 p in points)
            {
                if (winding * Cross(a, b, p) > 0f && winding * Cross(b, c, p) > 0f && winding * Cross(c, a, p) > 0f)
                    return false;
            }
            return true;
        }
    }
}
