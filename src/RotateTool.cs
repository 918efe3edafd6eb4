/*
 * Implements a rotate tool that turns a game object by following the cursor's angle around it
 * while the A button is held. Pressing A picks the object under the cursor and records the
 * cursor's angle. Each held frame adds the change in that angle to the object's rotation.
 * Releasing A clears the selection. Draw shows a different cursor sprite while dragging.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using FarseerPhysics.Factories;
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics;

namespace Physics_Playground
{
    public class RotateTool : Tool
    {
        /// <summary>
        /// Cursor angle around the selected object from the previous frame, in screen space, used
        /// as the baseline for the next delta.
        /// </summary>
        float theta;
        int selectionIndex = -1;
        bool dragging = false;
        Rectangle draggingRectangle = new Rectangle(360, 0, 30, 30);
        Rectangle defaultRectangle = new Rectangle(120, 0, 30, 30);

        public RotateTool() : base() { }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            // While dragging, the cursor uses the bounded update; otherwise it moves freely.
            if (dragging)
                Cursor.UpdateBoundedPosition(currInput, dt);
            else
                Cursor.UpdatePosition(currInput, dt);

            Camera.HandleInput(currInput, dt);

            if (Cursor.IsNotInToolArea())
            {
                // Cleared on every frame inside the play area and set again only while a selected
                // object is being held, so Draw shows the dragging sprite only on frames that
                // actually rotate.
                dragging = false;

                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    selectionIndex = -1;

                    // Every object is tested without breaking early, so if several overlap the
                    // cursor, the one latest in the list wins.
                    foreach (GameObject gameObject in game.gameObjects)
                        if (gameObject.CollidesWith(Camera.GetWorldPosition(Cursor.Position)))
                            selectionIndex = game.gameObjects.IndexOf(gameObject);

                    // The object's world position is converted to screen space so it can be
                    // compared with the cursor, which is in screen coordinates.
                    if (selectionIndex != -1)
                        theta = (float)Math.Atan2(Cursor.Position.Y - Camera.GetLocalPosition(game.gameObjects[selectionIndex].Body.Position).Y, Cursor.Position.X - Camera.GetLocalPosition(game.gameObjects[selectionIndex].Body.Position).X);
                }
                else if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonDown(Buttons.A))
                {
                    if (selectionIndex != -1)
                    {
                        dragging = true;

                        float newTheta = (float)Math.Atan2(Cursor.Position.Y - Camera.GetLocalPosition(game.gameObjects[selectionIndex].Body.Position).Y, Cursor.Position.X - Camera.GetLocalPosition(game.gameObjects[selectionIndex].Body.Position).X);
                        // For example, if the cursor starts directly right of the object (theta 0)
                        // and moves directly below it (pi/2, since screen Y grows downward), the
                        // body turns by pi/2 radians that frame.
                        float deltaTheta = newTheta - theta;

                        game.gameObjects[selectionIndex].Body.Rotation += deltaTheta;

                        // Stores the current angle as the next frame's baseline; the body's
                        // position has not changed, so this equals newTheta.
                        theta = (float)Math.Atan2(Cursor.Position.Y - Camera.GetLocalPosition(game.gameObjects[selectionIndex].Body.Position).Y, Cursor.Position.X - Camera.GetLocalPosition(game.gameObjects[selectionIndex].Body.Position).X);
                    }
                }
                else if (currInput.IsButtonUp(Buttons.A) && prevInput.IsButtonDown(Buttons.A))
                    Reset(game);
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Picks a 30 by 30 cell from the shared cursor texture: x 120 when idle, x 360 while
            // dragging.
            if (!dragging)
                spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);
            else
                spriteBatch.Draw(Cursor.Texture, Cursor.Position, draggingRectangle, Color.White);
        }

        public void Reset(Game1 game)
        {
            selectionIndex = -1;
            dragging = false;
        }
    }
}
