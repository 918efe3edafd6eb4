/*
 * Shows a clickable on/off row for a joint's visible flag. The constructor adds a 40 by 24
 * rectangle body and geometry to the menu simulator to serve as a hit box. Update flips
 * gameJoint.visible and plays a sound when Cursor.Position collides with that box. UpdateValues
 * copies the flag into a cached field. Draw prints the label and then the ifTrue or ifFalse text
 * from that cache, so it shows the value as of the last UpdateValues call.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class JointBoolEntry : GameJointEntry
    {
        private Body selectBody;
        private Geom selectGeom;
        private Vector2 Position;
        private String Text;
        private SpriteFont SpriteFont;
        private Boolean currValue;
        private String ifTrue;
        private String ifFalse;

        public JointBoolEntry(String text, String ifTrue, String ifFalse, Vector2 position)
        {
            SpriteFont = Global.ArialFont;
            Text = text;
            this.ifTrue = ifTrue;
            this.ifFalse = ifFalse;
            Position = position;

            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 40, 24, 1);
            // Places the hit box at X 327 and 12 below the row's top, which is half its 24 height,
            // near the value text that Draw writes at X 307.
            selectBody.Position = new Vector2(327, Position.Y + 12);
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 40, 24);
        }

        public void Update(GameJoint gameJoint, int property)
        {
            // Nothing here detects a new press, so every call made while the cursor is over the
            // box flips the flag again.
            if (CollidesWithSelect(Cursor.Position))
            {
                Global.soundBank.PlayCue("menu_select2");
                gameJoint.visible = !gameJoint.visible;
            }
        }

        private Boolean CollidesWithSelect(Vector2 position)
        {
            return selectGeom.Collide(position);
        }

        public void UpdateValues(GameJoint gameJoint, int property)
        {
            currValue = gameJoint.visible;
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);
            
            if (currValue)
            {
                spriteBatch.DrawString(SpriteFont, ifTrue, new Vector2(307, Position.Y), Color.Black);
            }
            else
            {
                spriteBatch.DrawString(SpriteFont, ifFalse, new Vector2(307, Position.Y), Color.Black);
            }
        }
    }
}
