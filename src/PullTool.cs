using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Physics_Playground;

namespace Physics_Playground
{
    /// <summary>
    /// Pull tool: picks the object under the cursor when A is first pressed, then pushes it towards
    /// the cursor each frame while A stays held.
    /// </summary>
    public class PullTool: Tool
    {
        /// <summary>
        /// A value of -1 means no object is selected.
        /// </summary>
        private int selectionIndex = -1;
        private Vector2 distance;
        private Vector2 tempVector;
        private bool pulling = false;

        private Rectangle draggingRectangle = new Rectangle(360, 0, 30, 30);
        private Rectangle defaultRectangle = new Rectangle(90, 0, 30, 30); // default cursor

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            // target an object and pull it towards the cursor
            Cursor.UpdatePosition(currInput, dt);
            // Cleared every frame, so Draw shows the drag cursor and line only on frames where a
            // force was applied.
            pulling = false;

            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A)) // select an object if not selected, on first button press
            {
                selectionIndex = -1;
                foreach (GameObject o in game.gameObjects) // scan for an object under the cursor
                {
                    if (o.CollidesWith(Camera.GetWorldPosition(Cursor.Position)))
                    {
                        // The scan does not stop at a hit, so when objects overlap the last
                        // matching one in the list is selected.
                        selectionIndex = game.gameObjects.IndexOf(o);
                    }
                }
            }
            else if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonDown(Buttons.A)) // while A is still held
            {
                if (selectionIndex != -1)
                {
                    distance = (game.gameObjects[selectionIndex].Body.Position - Camera.GetWorldPosition(Cursor.Position));
                    // Keeps the object's world position so Draw can start the line at it.
                    tempVector = (game.gameObjects[selectionIndex].Body.Position);
                    pulling = true;
                    // The force grows with distance: an object 2 units right of the cursor gets
                    // (-200, 0). It replaces any force set earlier on the body. Only a step uses and
                    // clears it, so none is set while the simulation is stopped.
                    if (game.simState == SimulationState.Play)
                        game.gameObjects[selectionIndex].Body.Force = (-distance * 100.0f);
                }
            }
            else if (currInput.IsButtonUp(Buttons.A) && prevInput.IsButtonDown(Buttons.A))
            {
                Reset(game);
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (!pulling)
            {
                spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);
            }
            else
            {
                Global.LineBrush.Draw(spriteBatch, Camera.GetLocalPosition(tempVector), Cursor.Position); // local position, meaning the camera can move too
                spriteBatch.Draw(Cursor.Texture, Cursor.Position, draggingRectangle, Color.White);
            }
        }

        public void Reset(Game1 game)
        {
            selectionIndex = -1;
            pulling = false;
        }
    }
}
