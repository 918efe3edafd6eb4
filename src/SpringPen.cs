using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    /// <summary>
    /// Joins two objects with a spring. The two ends are picked as in JointPen: A gathers the
    /// objects under the cursor, the D-pad cycles them, and A again fixes the end at the cursor.
    /// </summary>
    public class SpringPen : Tool
    {
        private Game1 Game;
        private Vector2 anchor1;
        private Vector2 anchor2;
        private int index1 = -1;
        private int index2 = -1;
        private int selectionIndex = -1;
        /// <summary>
        /// Slot 0 always holds a -1 placeholder and hit bodies start at slot 1. So Length &gt; 1
        /// means a pick list is open.
        /// </summary>
        private int[] indexes = new int[1];
        /// <summary>
        /// The first end's unrotated offset from its body, for the preview in Draw.
        /// </summary>
        private Vector2 tempVector;
        private Rectangle defaultRectangle = new Rectangle(270, 0, 30, 30);
        private int candidateIndex;

        public SpringPen(Game1 game)
        {
            Game = game;
        }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            // While a pick list is open, the cursor and camera stay still.
            if (indexes.Length < 2)
            {
                if (index1 == -1)
                    Cursor.UpdatePosition(currInput, dt);
                else
                    Cursor.UpdateBoundedPosition(currInput, dt);
                Camera.HandleInput(currInput, dt);
            }

            if (Cursor.IsNotInToolArea())
            {
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    if (indexes.Length > 1)
                    {
                        if (index1 == -1)
                        {
                            // Anchors are body-local: the world offset rotated back by the
                            // body's rotation.
                            index1 = indexes[candidateIndex];
                            anchor1 = Camera.GetWorldPosition(Cursor.Position) - game.gameObjects[index1].Body.Position;
                            tempVector = anchor1;
                            Calculator.RotateVector(ref anchor1, -game.gameObjects[index1].Body.Rotation);
                            if (selectionIndex != -1)
                                game.gameObjects[selectionIndex].selected = false;
                            selectionIndex = -1;
                            indexes = new int[1];
                        }
                        else
                        {
                            index2 = indexes[candidateIndex];
                            anchor2 = Camera.GetWorldPosition(Cursor.Position) - game.gameObjects[index2].Body.Position;
                            Calculator.RotateVector(ref anchor2, -game.gameObjects[index2].Body.Rotation);
                            game.gameSprings.Add(new GameSpring(
                                game.gameObjects[index1].Body,
                                game.gameObjects[index2].Body,
                                anchor1,
                                anchor2));
                            Reset(game);
                        }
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
                                Array.Resize(ref indexes, indexes.Length + 1);
                                indexes[indexes.Length - 1] = game.gameObjects.IndexOf(gameObject);
                            }
                        }
                        if (indexes.Length > 1)
                        {
                            if (selectionIndex != -1)
                                game.gameObjects[selectionIndex].selected = false;
                            // Selection starts on the last hit.
                            selectionIndex = indexes[indexes.Length - 1];
                            candidateIndex = indexes.Length - 1;
                            game.gameObjects[selectionIndex].selected = true;
                        }
                    }
                }
                if ((currInput.IsButtonDown(Buttons.DPadLeft) && prevInput.IsButtonUp(Buttons.DPadLeft)) ||
                    (currInput.IsButtonDown(Buttons.DPadRight) && prevInput.IsButtonUp(Buttons.DPadRight)))
                {
                    if (indexes.Length > 1)
                    {
                        // Steps downward, wrapping from slot 1 to the last slot.
                        if (candidateIndex == 1)
                            candidateIndex = indexes.Length - 1;
                        else
                            candidateIndex--;
                        if (selectionIndex != -1)
                            game.gameObjects[selectionIndex].selected = false;
                        selectionIndex = indexes[candidateIndex];
                        game.gameObjects[selectionIndex].selected = true;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (index1 != -1)
                Global.DrawSpring(spriteBatch, Camera.GetLocalPosition(Game.gameObjects[index1].Body.Position) + tempVector, Cursor.Position);
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);
        }

        public void Reset(Game1 game)
        {
            // The Count check avoids indexing into an emptied object list.
            if (selectionIndex != -1 && game.gameObjects.Count > 0)
                game.gameObjects[selectionIndex].selected = false;
            selectionIndex = -1;
            indexes = new int[1];
            index1 = -1;
            index2 = -1;
        }
    }
}
