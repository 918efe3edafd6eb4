/*
 * Shows a labelled on/off field for a GameSpring's visible flag and toggles that flag when the
 * cursor is over its clickable box. UpdateValues copies the flag into currValue, which Draw uses
 * to choose between the ifTrue and ifFalse strings. Update flips the spring's flag directly, so
 * the shown text changes only after the next UpdateValues. Every method takes a property argument
 * that none of them reads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class SpringBoolEntry : GameSpringEntry
    {
        #region "Select Body/Geom"
        private Body selectBody;
        private Geom selectGeom;
        #endregion

        #region Fields
        private Vector2 Position;

        private string Text;
        private SpriteFont SpriteFont;

        private bool currValue;
        private string ifTrue;
        private string ifFalse;

        #endregion

        public SpringBoolEntry(string text, string ifTrue, string ifFalse, Vector2 position)
        {
            SpriteFont = Global.ArialFont;
            Text = text;
            this.ifTrue = ifTrue;
            this.ifFalse = ifFalse;
            Position = position;
            // The 40x24 box is centered at x 327, 12 pixels below the entry's top, so it spans x
            // 307 to 347 and y Position.Y to Position.Y + 24, covering the value text drawn at x
            // 307.
            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 40, 24, 1);
            selectBody.Position = new Vector2(327, Position.Y + 12);
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 40, 24);
        }

        /// <summary>
        /// Each call that finds the cursor inside the box flips visible once and plays a sound;
        /// this method checks no button itself.
        /// </summary>
        public void Update(GameSpring gameSpring, int property)
        {
            //if cursor collides with true/false box
            if (CollidesWithSelect(Cursor.Position))
            {
                Global.soundBank.PlayCue("menu_select2");
                gameSpring.visible = !gameSpring.visible;
            }
        }

        /// <summary>
        /// The screen-space cursor position is tested directly against the geom, with no camera
        /// conversion.
        /// </summary>
        private bool CollidesWithSelect(Vector2 position)
        {
            return selectGeom.Collide(position);
        }

        public void UpdateValues(GameSpring gameSpring, int property)
        {
            currValue = gameSpring.visible;
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {            
            // The label is drawn at Position, and the value text on the same line at a fixed x of
            // 307.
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
