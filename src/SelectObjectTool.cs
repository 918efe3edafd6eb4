/*
 * Picks a game object under the cursor and lets the player cycle through the objects overlapping
 * that point. An A press collects the indexes of objects colliding with the cursor's world
 * position, selects the last one found and sets its selected flag; D-pad left or right then steps
 * backward through that same collected list, wrapping. selectionIndex is public and indexes
 * game.gameObjects; Reset clears the flag and the stored list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Physics_Playground
{
    public class SelectObjectTool : Tool
    {
        /// <summary>
        /// -1 means nothing is selected; otherwise an index into game.gameObjects whose selected
        /// flag this tool set.
        /// </summary>
        public int selectionIndex = -1;
        /// <summary>
        /// Slot 0 holds a -1 placeholder and hits start at slot 1, so Length &gt; 1 means at least
        /// one hit.
        /// </summary>
        private int[] indexes = new int[1];
        private Rectangle defaultRectangle = new Rectangle(0, 0, 30, 30);
        /// <summary>
        /// Position within indexes of the current selection, kept in 1 to Length-1 after a hit.
        /// </summary>
        private int indexIteration = 0;

        public SelectObjectTool()
        {
        }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            #region Camera, Cursor
            // Camera and cursor move on every call, even while the cursor is over the tool area.
            Camera.HandleInput(currInput, dt);
            Cursor.UpdatePosition(currInput, dt);
            #endregion

            if (Cursor.IsNotInToolArea())
            {
                #region Select
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    indexIteration = 0;
                    indexes = new int[1];
                    indexes[0] = -1;
                    //collect all game objects intersecting the cursor, select the last one
                    foreach (GameObject gameObject in game.gameObjects)
                    {
                        if (gameObject.CollidesWith(Camera.GetWorldPosition(Cursor.Position)))
                        {
                            // The array grows by one slot per hit, copying its contents each time.
                            Array.Resize<int>(ref indexes, indexes.Length + 1);
                            indexes[indexes.Length - 1] = game.gameObjects.IndexOf(gameObject);
                        }
                    }
                    // A press over empty space leaves the old selection and its flag in place, but
                    // the hit list has been reset, so cycling does nothing until the next hit.
                    if (indexes.Length > 1)
                    {
                        if (selectionIndex != -1)
                        {
                            game.gameObjects[selectionIndex].selected = false;
                        }
                        selectionIndex = indexes[indexes.Length - 1];
                        indexIteration = indexes.Length - 1;
                        game.gameObjects[selectionIndex].selected = true;
                    }
                }

                //cycle through the intersecting game objects
                if ((currInput.IsButtonDown(Buttons.DPadLeft) && prevInput.IsButtonUp(Buttons.DPadLeft))
                    || (currInput.IsButtonDown(Buttons.DPadRight) && prevInput.IsButtonUp(Buttons.DPadRight)))
                {
                    if (indexes.Length > 1)
                    {                        
                        // Cycling runs backward: with hits in slots 1 to 3 and the current at 3,
                        // presses give 2, 1, then 3 again; left and right behave the same.
                        if (indexIteration == 1)
                        {
                            indexIteration = indexes.Length - 1;
                        }
                        else
                        {
                            indexIteration--;
                        }
                        if (selectionIndex != -1)
                        {
                            game.gameObjects[selectionIndex].selected = false;
                        }
                        selectionIndex = indexes[indexIteration];
                        game.gameObjects[selectionIndex].selected = true;
                    }
                }
                #endregion
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);         
        }

        public void Reset(Game1 game)
        {
            // The flag is cleared only while the list is non-empty.
            if(selectionIndex != -1)
            {
                if(game.gameObjects.Count > 0)
                {
                    game.gameObjects[selectionIndex].selected = false;
                }
            }
            selectionIndex = -1;
            indexes = new int[1];
        }
    }
}
