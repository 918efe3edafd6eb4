/*
 * Lets the player erase one item per button press. Each press moves a 30 by 30 rectangle geom to
 * the cursor's world position, then checks joints, then springs, then game objects, and removes
 * the first match. Joints and springs are tested against the rectangle geom, while game objects
 * are tested against the cursor point itself.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collisions;

namespace Physics_Playground
{
    // Has a rectangular body and geom. When cursor is clicked, the rectangular geom
    // checks for collision against other Geoms in order to erase an object.
    public class EraseTool : Tool
    {
        private Body selectBody;
        private Geom selectGeom;
        /// <summary>
        /// Region of the cursor texture drawn for this tool: 30 by 30 pixels starting at x 150, y
        /// 0.
        /// </summary>
        private Rectangle defaultRectangle = new Rectangle(150, 0, 30, 30);
        public EraseTool()
        {
            // The select body and geom belong to the menu simulator, not the one erased objects
            // are removed from. The 30 by 30 size sets how near the cursor must be to hit a joint
            // or spring.
            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 30f, 30f, 1f);
            selectBody.Position = Camera.GetWorldPosition(Cursor.Position);
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 30f, 30f);
        }

        #region --Interface Implementation
        // Sets the position of the select body equal to the cursor and checks for collisions with game objects.
        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            Cursor.UpdatePosition(currInput, dt);
            Camera.HandleInput(currInput, dt);
            if (Cursor.IsNotInToolArea())
            {
                // Comparing with the previous state erases once per press, not on every frame the
                // button is held.
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    // The geom is moved only here, just before the tests, so it matches the cursor
                    // at the moment of the press.
                    selectBody.Position = Camera.GetWorldPosition(Cursor.Position);

                    foreach (GameJoint joint in game.gameJoints)
                    {
                        if (joint.CollidesWith(selectGeom))
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            joint.Remove();
                            game.gameJoints.Remove(joint);
                            // Returning at once limits each press to one erase and leaves the loop
                            // before it moves on over the changed list.
                            return;
                        }
                    }
                    foreach (GameSpring spring in game.gameSprings)
                    {
                        if (spring.CollidesWith(selectGeom))
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            spring.Remove();
                            game.gameSprings.Remove(spring);
                            return;
                        }
                    }

                    foreach (GameObject obj in game.gameObjects)
                    {
                        if (obj.CollidesWith(Camera.GetWorldPosition(Cursor.Position)))
                        {
                            if (game.ObjectIsRemovable(game.gameObjects.IndexOf(obj)))
                            {
                                Global.soundBank.PlayCue("menu_select2");
                                Global.PhysicsSimulator.Remove(obj.Geom);
                                Global.PhysicsSimulator.Remove(obj.Body);
                                game.gameObjects.Remove(obj);
                                return;
                            }
                            else
                            {
                                // The loop goes on after this cue, so a removable object later in
                                // the list under the cursor can still be erased by the same press.
                                Global.soundBank.PlayCue("menu_select3");
                            }
                        }
                    }
                }
            }
        }

        // Draws the cursor.
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);
        }

        // Does nothing.
        public void Reset(Game1 game)
        {

        }
        #endregion
    }
}
