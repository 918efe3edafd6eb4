/*
 * Pins two game objects together in three steps. A first A press hit-tests every object under the
 * cursor, the D-pad cycles among the hits, and another A press confirms one. Confirming the first
 * body stores its anchor and bounds the cursor, and confirming the second adds a GamePinJoint
 * built from both anchors, then resets. The indexes array, selectionIndex and index1 decide which
 * step runs, and Draw previews the pending joint from index1 and tempVector.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class JointPen : Tool
    {
        private Game1 Game;
        public Vector2 anchor1;
        private Vector2 anchor2;
        public int index1 = -1;
        private int index2 = -1;
        private int selectionIndex = -1;
        /// <summary>
        /// Slot 0 always holds -1 and hits are appended after it, so a Length greater than 1 means
        /// a candidate list is open.
        /// </summary>
        private int[] indexes = new int[1];
        public Vector2 tempVector;
        private Rectangle defaultRectangle = new Rectangle(301, 0, 30, 30);
        /// <summary>
        /// Position in indexes of the highlighted candidate, with valid values from 1 to Length -
        /// 1.
        /// </summary>
        private int candidateIndex;

        public JointPen(Game1 game)
        {
            Game = game;
        }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            // The cursor and camera stay still while a candidate list is open, so the hit point
            // stays where the objects were found.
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
                            index1 = indexes[candidateIndex];
                            // This is the world-space offset from the body's position to the
                            // cursor. It is then rotated by the negative body rotation to give a
                            // body-local anchor, while tempVector keeps the unrotated offset for
                            // Draw.
                            anchor1 = Camera.GetWorldPosition(Cursor.Position) - game.gameObjects[index1].Body.Position;
                            tempVector = anchor1;
                            Calculator.RotateVector(ref anchor1, -game.gameObjects[index1].Body.Rotation);
                            if (selectionIndex != -1)
                                game.gameObjects[selectionIndex].selected = false;
                            selectionIndex = -1;
                            // Emptying the list lets the cursor move again to pick the second
                            // body.
                            indexes = new int[1];
                        }
                        else
                        {
                            index2 = indexes[candidateIndex];
                            anchor2 = Camera.GetWorldPosition(Cursor.Position) - game.gameObjects[index2].Body.Position;
                            Calculator.RotateVector(ref anchor2, -game.gameObjects[index2].Body.Rotation);
                            game.gameJoints.Add(new GamePinJoint(
                                game.gameObjects[index1].Body,
                                game.gameObjects[index2].Body,
                                anchor1,
                                anchor2));
                            Reset(game);
                        }
                    }
                    else
                    {
                        // With no list open, the indices of every object under the cursor are
                        // collected. If nothing is hit, the array keeps only its sentinel and
                        // nothing is selected.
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
                            // The last hit is highlighted first. For example, hits on objects 4
                            // and 7 give indexes [-1, 4, 7] and candidateIndex 2.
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
                        // Both directions step backwards, wrapping from 1 to the last slot and
                        // skipping the sentinel. With [-1, 4, 7], 2 goes to 1 and then back to 2.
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
            // tempVector is the offset captured at pick time, so the preview line does not follow
            // later rotation of the body.
            if (index1 != -1)
                Global.DrawDoubleJoint(spriteBatch, Camera.GetLocalPosition(Game.gameObjects[index1].Body.Position) + tempVector, Cursor.Position);
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White); 
        }

        public void Reset(Game1 game)
        {
            // The Count check keeps an empty object list from being indexed.
            if (selectionIndex != -1 && game.gameObjects.Count > 0)
                game.gameObjects[selectionIndex].selected = false;
            selectionIndex = -1;
            indexes = new int[1];
            index1 = -1;
            index2 = -1;
        }
    }
}
