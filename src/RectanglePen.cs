/*
 * Draws rectangles with two A presses. The first press stores the cursor's world position as a
 * start corner. The second press adds a Rect game object spanning from there to the cursor. The
 * start point (2000, 0) marks that no rectangle is in progress. While a corner is placed, Draw
 * previews the rectangle in screen coordinates through getRect and outlines it with the line
 * brush.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class RectanglePen : Tool
    {
        /// <summary>
        /// Any start point other than the idle marker (2000, 0) means a corner has been placed.
        /// </summary>
        private bool CreatingRect { get { return startPoint != new Vector2(2000, 0);} }
        Vector2 startPoint = new Vector2(2000, 0);
        Rectangle defaultRectangle = new Rectangle(210, 0, 31, 30);
        Vector2 tempLocalPosition;
        Vector2 tempCursorWorld;
        Vector2 tempTopLeft;
        Vector2 tempDimensions;
        Rectangle tempRect;
        Vector2 tempCenter;

        public RectanglePen() { }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            Camera.HandleInput(currInput, dt);

            // Cursor update for if you are outside/inside desired rectangle bounce area
            if (startPoint == new Vector2(2000, 0)) { Cursor.UpdatePosition(currInput, dt); }
            else { Cursor.UpdateBoundedPosition(currInput, dt); }

            if (Cursor.IsNotInToolArea())
            {
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    if (!CreatingRect) { startPoint = Camera.GetWorldPosition(Cursor.Position);}
                    else
                    {
                        // The second press finishes only if both world extents lie strictly
                        // between 10 and 1800. For example, start (100, 100) and cursor (150, 105)
                        // give a Y extent of 5, so the press is ignored and the rectangle stays
                        // open.
                        if (Math.Abs(Camera.GetWorldPosition(Cursor.Position).X - startPoint.X) > 10 && Math.Abs(Camera.GetWorldPosition(Cursor.Position).Y - startPoint.Y) > 10 && Math.Abs(Camera.GetWorldPosition(Cursor.Position).X - startPoint.X) < 1800 && Math.Abs(Camera.GetWorldPosition(Cursor.Position).Y - startPoint.Y) < 1800)
                        {
                            FinishRectangle(game);
                        }
                    }
                }
            }            
        }
        private void FinishRectangle(Game1 game)
        {
            tempCursorWorld = Camera.GetWorldPosition(Cursor.Position);
            // Takes the minimum of each axis so drag direction does not matter. Start (300, 200)
            // and cursor (100, 250) give a top-left of (100, 200) and dimensions of (200, 50).
            tempTopLeft = new Vector2(Math.Min(startPoint.X, tempCursorWorld.X), Math.Min(startPoint.Y, tempCursorWorld.Y));
            tempDimensions = new Vector2(Math.Abs(tempCursorWorld.X - startPoint.X), (Math.Abs(tempCursorWorld.Y - startPoint.Y)));
            game.gameObjects.Add(new Rect(tempTopLeft, tempDimensions));

            // The Rect just added is the last element, so indexing Count - 1 loads its content.
            game.gameObjects[game.gameObjects.Count - 1].LoadContent(game.GraphicsDevice);
            // Returns to the idle marker so the next press places a new start corner.
            startPoint = new Vector2(2000, 0);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if(CreatingRect) 
            {
                // Skips the preview while the cursor sits exactly on the start corner's screen
                // position.
                if (Vector2.Distance(Camera.GetLocalPosition(startPoint), Cursor.Position) > 0)
                {
                    // getRect overwrites tempTopLeft and tempDimensions with screen values, which
                    // the four outline lines below then reuse.
                    tempRect = getRect();
                    spriteBatch.Draw(Global.SquareTexture, tempRect, Color.White);

                    Global.LineBrush.Draw(spriteBatch, tempTopLeft, new Vector2(tempTopLeft.X + tempDimensions.X, tempTopLeft.Y));
                    Global.LineBrush.Draw(spriteBatch, tempTopLeft, new Vector2(tempTopLeft.X, tempTopLeft.Y + tempDimensions.Y));
                    Global.LineBrush.Draw(spriteBatch, new Vector2(tempTopLeft.X, tempTopLeft.Y + tempDimensions.Y), new Vector2(tempTopLeft.X + tempDimensions.X, tempTopLeft.Y + tempDimensions.Y));
                    Global.LineBrush.Draw(spriteBatch, new Vector2(tempTopLeft.X + tempDimensions.X, tempTopLeft.Y), new Vector2(tempTopLeft.X + tempDimensions.X, tempTopLeft.Y + tempDimensions.Y));
                }
            }
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White); // Cursor

        }

        /// <summary>
        /// Abandons any half-drawn rectangle by restoring the idle marker.
        /// </summary>
        public void Reset(Game1 game)
        {
            startPoint = new Vector2(2000, 0);
        }

        private Rectangle getRect()
        {
            // Converts the stored world corner to screen space so it matches the cursor, then
            // truncates to integers for the Rectangle.
            tempLocalPosition = Camera.GetLocalPosition(startPoint);
            tempTopLeft = new Vector2(Math.Min(tempLocalPosition.X, Cursor.Position.X), Math.Min(tempLocalPosition.Y, Cursor.Position.Y));
            tempDimensions = new Vector2(Math.Abs(Cursor.Position.X - tempLocalPosition.X), Math.Abs(Cursor.Position.Y - tempLocalPosition.Y));
            return new Rectangle((int)tempTopLeft.X, (int)tempTopLeft.Y, (int)tempDimensions.X, (int)tempDimensions.Y);
        }
        /// <summary>
        /// Returns the midpoint; top-left (10, 20) with dimensions (40, 60) gives (30, 50).
        /// </summary>
        private Vector2 GetCenter(Vector2 topLeft, Vector2 dimensions)
        {
            tempCenter = Vector2.Zero;
            tempCenter = topLeft + dimensions / 2;
            return tempCenter;
        }
    }
}
