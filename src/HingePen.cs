/*
 * A tool that pins an object to a point with a fixed joint. The first A press collects every
 * object under the cursor and selects the last one found. D-pad up or left then cycles through
 * those candidates. A second A press creates a GameFixedJoint at the cursor on the selected body
 * and resets the tool. The indexes array keeps slot 0 as a placeholder, so a length above 1 means
 * candidates exist. While that holds, cursor and camera movement is frozen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class HingePen : Tool
    {
        /// <summary>
        /// The source rectangle picks this tool's cursor image out of the shared cursor texture.
        /// </summary>
        private Rectangle defaultRectangle = new Rectangle(331, 0, 29, 30);

        private int selectionIndex = -1;
        /// <summary>
        /// Slot 0 is a placeholder and real candidate object indices start at slot 1.
        /// </summary>
        private int[] indexes = new int[1];
        private int candidateIndex = 0;

        public HingePen()
        {

        }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            // The cursor and camera stay still while a candidate is being chosen, so the joint
            // lands where the object was picked.
            if (indexes.Length < 2)
            {
                Cursor.UpdatePosition(currInput, dt);
                Camera.HandleInput(currInput, dt);
            }

            if (Cursor.IsNotInToolArea())
            {
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    if (indexes.Length > 1)
                    {
                        // The anchor is passed as the cursor's world position minus the body
                        // position. GameFixedJoint adds the body position back, so the joint lands
                        // exactly under the cursor.
                        game.gameJoints.Add(new GameFixedJoint(game.gameObjects[selectionIndex].Body, Camera.GetWorldPosition(Cursor.Position) - game.gameObjects[selectionIndex].Body.Position));
                        Reset(game);
                    }
                    else
                    {
                        candidateIndex = 0;
                        indexes = new int[1];
                        indexes[0] = -1;

                        foreach (GameObject gameObject in game.gameObjects)
                        {
                            if (gameObject.CollidesWith(Camera.GetWorldPosition(Cursor.Position)))
                            {
                                // The array grows by one per hit. For example, two hits give
                                // length 3, holding -1, a, b.
                                Array.Resize(ref indexes, indexes.Length + 1);
                                indexes[indexes.Length - 1] = game.gameObjects.IndexOf(gameObject);
                            }
                        }

                        if (indexes.Length > 1)
                        {
                            if (selectionIndex != -1)
                            {
                                game.gameObjects[selectionIndex].selected = false;
                            }

                            // The last colliding object in list order becomes the initial
                            // selection, and candidateIndex points at its slot.
                            selectionIndex = indexes[indexes.Length - 1];
                            candidateIndex = indexes.Length - 1;
                            game.gameObjects[selectionIndex].selected = true;
                        }
                    }
                }

                if (currInput.IsButtonDown(Buttons.DPadUp) && prevInput.IsButtonUp(Buttons.DPadUp) ||
                    currInput.IsButtonDown(Buttons.DPadLeft) && prevInput.IsButtonUp(Buttons.DPadLeft))
                {
                    if (indexes.Length > 1)
                    {
                        // Cycling wraps from slot 1 to the last slot and skips placeholder slot 0.
                        // With length 3 it goes 2, 1, 2, and so on.
                        if (candidateIndex == 1)
                        {
                            candidateIndex = indexes.Length - 1;
                        }
                        else
                        {
                            candidateIndex--;
                        }

                        if (selectionIndex != -1)
                        {
                            game.gameObjects[selectionIndex].selected = false;
                        }

                        selectionIndex = indexes[candidateIndex];
                        game.gameObjects[selectionIndex].selected = true;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // While candidates are pending, a joint preview follows the cursor.
            if (indexes.Length > 1)
            {
                Global.DrawSingleJoint(spriteBatch, Cursor.Position);
            }

            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);
        }

        public void Reset(Game1 game)
        {
            // The count check skips indexing when the object list is empty.
            if (selectionIndex != -1 && game.gameObjects.Count > 0)
            {
                game.gameObjects[selectionIndex].selected = false;
            }
            selectionIndex = -1;
            // A one-element array means "no candidates", whatever its single value is.
            indexes = new int[1];
        }
    }
}
