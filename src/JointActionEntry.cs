/*
 * Provides a menu entry that removes a GameJoint when the cursor is over its label area. A 100 by
 * 25 rectangle in the menu simulator serves as the hit box, and Update removes the joint on
 * contact. The property code is accepted but never used.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics.Joints;
using FarseerPhysics.Common;
using FarseerPhysics.Common.Decomposition;

namespace Physics_Playground
{
    public class JointActionEntry : GameJointEntry
    {
        Body selectBody;
        Geom selectGeom;

        Vector2 Position;
        String Text;
        SpriteFont SpriteFont;
        
        public JointActionEntry(String text, Vector2 position)
        {
            //game initialized font
            SpriteFont = Global.ArialFont;

            //sets text
            Text = text;
            
            //gets position
            Position = position;

            // The body is centred at half the box size from Position, so the hit box's top-left
            // corner lines up with where the label text is drawn.
            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 100, 25, 1);
            selectBody.Position = new Vector2(Position.X + 50, Position.Y + 12.5f);
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 100, 25);
        }

        /// <summary>
        /// Checks only cursor overlap, with no button or edge test here, so the caller must call it
        /// only when a press should count.
        /// </summary>
        public void Update(GameJoint gameJoint, int property)
        {
            if (CollidesWithRemove(Cursor.Position))
            {
                gameJoint.Remove();
            }
        }

        bool CollidesWithRemove(Vector2 position)
        {
            return selectGeom.Collide(position);
        }

        /// <summary>
        /// Intentionally empty: this entry shows no value, so there is nothing to cache.
        /// </summary>
        public void UpdateValues(GameJoint gameJoint, int property)
        {
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);
        }
    }
}
