using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// An entry that toggles a bool (set as a variable so that this class cna be reused).
    /// </summary>
    public class BoolEntry : GameObjectEntry
    {
        private Body selectBody; // Bounding box of the selection text.
        private Geom selectGeom; // Geom of the selection text.

        private Vector2 Position;
        private string Text;

        private SpriteFont SpriteFont;

        /// <summary>
        /// Current value of the edited property, refreshed by UpdateValues and read by Draw to pick
        /// ifTrue or ifFalse.
        /// </summary>
        private bool currValue;

        // What is drawn if True/False.
        private string ifTrue;
        private string ifFalse;

        public BoolEntry(string text, string ifTrue, string ifFalse, Vector2 position)
        {
            SpriteFont = Global.ArialFont;

            Text = text;
            this.ifTrue = ifTrue;
            this.ifFalse = ifFalse;
            Position = position;

            // The 40 by 24 box is centred at X 327, so it spans X 307 to 347 over the Yes/No text
            // drawn at X 307. For a row at Y 300 the centre is at Y 312.
            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 40, 24, 1);
            selectBody.Position = new Vector2(327, Position.Y + 24/2);
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 40, 24);
        }

        public void Update(GameObject gameObject, int property)
        {
            if (CollidesWithSelect(Cursor.Position))
            {
                // The cue plays on any hit, even for a property the switch does not handle.
                Global.soundBank.PlayCue("menu_select2");
                switch (property)
                {
                    // Toggle static
                    case 1:
                        gameObject.Body.IsStatic = !gameObject.Body.IsStatic;
                        break;

                    // Toggle visibility
                    case 5:
                        gameObject.visible = !gameObject.visible;
                        break;

                    // Toggle motor
                    case 7:
                        // For property 7 the object's motor must be non-null.
                        gameObject.motor.On = !gameObject.motor.On;
                        break;
                        
                    // Toggle motor direction
                    case 6:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns whether selectGeom collides with the position parameter.
        /// </summary>
        private bool CollidesWithSelect(Vector2 position)
        {
            return selectGeom.Collide(position);
        }

        /// <summary>
        /// Draw shows the value read by the last call here; an unhandled property leaves currValue
        /// unchanged. Calling this after Update in the same frame shows a toggle at once.
        /// </summary>
        public void UpdateValues(GameObject gameObject, int property)
        {
            switch (property)
            {
                // static
                case 1:
                    currValue = gameObject.Body.IsStatic;
                    break;

                // visible
                case 5:
                    currValue = gameObject.visible;
                    break;

                // motorOn
                case 7:
                    currValue = gameObject.motor.On;
                    break;
                
                // motorClockwise
                case 6:
                    break;
            }
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);
            if (currValue)
                spriteBatch.DrawString(SpriteFont, ifTrue, new Vector2(307, Position.Y), Color.Black);
            else
                spriteBatch.DrawString(SpriteFont, ifFalse, new Vector2(307, Position.Y), Color.Black);
        }
    }
}
