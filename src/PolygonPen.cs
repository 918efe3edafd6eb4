using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    /// <summary>
    /// Draws a polygon: each A press marks a corner, and a press back on the first corner (within
    /// 15 pixels) closes it once there are at least three.
    /// </summary>
    public class PolygonPen : Tool
    {
        /// <summary>
        /// Corners in world coordinates, in the order they were marked.
        /// </summary>
        List<Vector2> corners = new List<Vector2>();
        Rectangle defaultRectangle = new Rectangle(240, 0, 30, 30);
        Vector2 tempCursorWorld;

        public PolygonPen() { }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            Camera.HandleInput(currInput, dt);

            if (corners.Count == 0) { Cursor.UpdatePosition(currInput, dt); }
            else { Cursor.UpdateBoundedPosition(currInput, dt); }

            if (Cursor.IsNotInToolArea())
            {
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    tempCursorWorld = Camera.GetWorldPosition(Cursor.Position);
                    if (corners.Count > 0 && Vector2.Distance(tempCursorWorld, corners[0]) < 15)
                    {
                        // Closing on fewer than three corners, across the outline, or on
                        // corners that enclose no area, is ignored.
                        if (corners.Count > 2 && !CrossesOutline(corners[0], 1))
                            FinishPolygon(game);
                    }
                    // A press on the last corner, or whose edge crosses the outline, adds no
                    // corner.
                    else if (corners.Count == 0 || Vector2.Distance(tempCursorWorld, corners[corners.Count - 1]) >= 15 && !CrossesOutline(tempCursorWorld, 0))
                    {
                        corners.Add(tempCursorWorld);
                    }
                }
            }
        }

        /// <summary>
        /// Whether the edge from the last corner to point crosses an edge of the outline from
        /// corner first on. The edges that share a corner with it are skipped, as
        /// LinesIntersect counts touching as crossing.
        /// </summary>
        private bool CrossesOutline(Vector2 point, int first)
        {
            for (int i = first + 1; i < corners.Count - 1; i++)
                if (Global.LinesIntersect(corners[i - 1], corners[i], corners[corners.Count - 1], point))
                    return true;
            return false;
        }

        /// <summary>
        /// The Poly's body sits at the centroid of the corners' area, with its vertices relative
        /// to it (Levels.Polygon). Corners on one line make no Poly.
        /// </summary>
        private void FinishPolygon(Game1 game)
        {
            Poly poly = Levels.Polygon(corners.ToArray());
            if (poly == null)
                return;
            game.gameObjects.Add(poly);
            poly.LoadContent(game.GraphicsDevice);
            corners.Clear();
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The outline so far, then a line from the last corner to the cursor.
            for (int i = 1; i < corners.Count; i++)
                Global.LineBrush.Draw(spriteBatch, Camera.GetLocalPosition(corners[i - 1]), Camera.GetLocalPosition(corners[i]));
            if (corners.Count > 0)
                Global.LineBrush.Draw(spriteBatch, Camera.GetLocalPosition(corners[corners.Count - 1]), Cursor.Position);
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White); // Cursor
        }

        public void Reset(Game1 game)
        {
            corners.Clear();
        }
    }
}
