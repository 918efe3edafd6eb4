using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    /// <summary>
    /// Draws a circle: the first A press marks the centre, the second sets the radius.
    /// </summary>
    public class CirclePen : Tool
    {
        /// <summary>
        /// The value (2000, 0) in center means no centre has been marked yet, as in RectanglePen.
        /// </summary>
        private bool CreatingCircle { get { return center != new Vector2(2000, 0); } }
        Vector2 center = new Vector2(2000, 0);
        Rectangle defaultRectangle = new Rectangle(180, 0, 30, 30);
        float radius;
        Vector2 tempLocalCenter;

        public CirclePen() { }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            Camera.HandleInput(currInput, dt);

            if (!CreatingCircle) { Cursor.UpdatePosition(currInput, dt); }
            else { Cursor.UpdateBoundedPosition(currInput, dt); }

            if (Cursor.IsNotInToolArea())
            {
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    if (!CreatingCircle) { center = Camera.GetWorldPosition(Cursor.Position); }
                    else
                    {
                        // As with RectanglePen, a radius of 10 or less, or of 900 or more, is
                        // ignored and the centre stays marked.
                        radius = Vector2.Distance(Camera.GetWorldPosition(Cursor.Position), center);
                        if (radius > 10 && radius < 900)
                        {
                            game.gameObjects.Add(new Circle(center, radius));
                            game.gameObjects[game.gameObjects.Count - 1].LoadContent(game.GraphicsDevice);
                            center = new Vector2(2000, 0);
                        }
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (CreatingCircle)
            {
                // The preview is a 32-sided outline and the radius line.
                tempLocalCenter = Camera.GetLocalPosition(center);
                radius = Vector2.Distance(tempLocalCenter, Cursor.Position);
                for (int i = 0; i < 32; i++)
                {
                    Global.LineBrush.Draw(spriteBatch, tempLocalCenter + radius * OnCircle(i), tempLocalCenter + radius * OnCircle(i + 1));
                }
                Global.LineBrush.Draw(spriteBatch, tempLocalCenter, Cursor.Position);
            }
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White); // Cursor
        }

        private static Vector2 OnCircle(int i)
        {
            return new Vector2((float)Math.Cos(i * MathHelper.TwoPi / 32), (float)Math.Sin(i * MathHelper.TwoPi / 32));
        }

        public void Reset(Game1 game)
        {
            center = new Vector2(2000, 0);
        }
    }
}
