using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// Used for buttons that set something (that doesn't toggle) such as remove.
    /// </summary>
    public class ActionEntry : GameObjectEntry
    {
        private Body selectBody; // Bounding box of the selection text.
        private Geom selectGeom; // Geom of the selection text.

        private Vector2 Position;
        private string Text;

        private SpriteFont SpriteFont;

        public ActionEntry(string text, Vector2 position)
        {
            SpriteFont = Global.ArialFont;

            Text = text;
            Position = position;

            // The hit box size depends on the exact text; any other text leaves selectBody and
            // selectGeom null, so only these three labels may be used.
            if (text == "Copy")
            {
                // Hit boxes live in MenuSimulator, not PhysicsSimulator, and use screen
                // coordinates like Cursor.Position.
                selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 65, 25, 1);
                // A body's position is its centre, so half the size is added to line the box's
                // top-left up with the text. At (128, 360) this gives (160.5, 372.5).
                selectBody.Position = new Vector2(Position.X + 65 / 2f, Position.Y + 25 / 2f);
                selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 65, 25);
            }
            else if (text == "Remove")
            {
                selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 100, 25, 1);
                selectBody.Position = new Vector2(Position.X + 100 / 2, Position.Y + 25 / 2f);
                selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 100, 25);
            }
            else if (text == "Add Center Joint")
            {
                selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 204, 25, 1);
                selectBody.Position = new Vector2(Position.X + 204/2, Position.Y + 25 / 2f);
                selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 204, 25);
            }
        }

        /// <summary>
        /// property picks the action and must match the value the caller passes for this entry;
        /// values other than 11 to 13 do nothing.
        /// </summary>
        public void Update(GameObject gameObject, int property)
        {
            // If the user moves the cursor over the text,
            // pressing 'A' will activate whatever happens when the text is selected.
            if (CollidesWithSelect(Cursor.Position))
            {
                switch (property)
                {
                    // Copy
                    case 11:
                        gameObject.Copy();
                        break;

                    // Remove
                    case 12:
                        gameObject.Remove();
                        break;

                    case 13:
                        // Center joints apply only to circles; other objects ignore this entry.
                        if (gameObject is Circle)
                        {
                            Cursor.Position = Camera.GetLocalPosition(gameObject.Body.Position);
                            gameObject.AddCenterJoint();
                        }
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

        // This entry can't be highlighted and thus doesn't have anything to update.
        public void UpdateValues(GameObject gameObject, int property)
        {
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);
        }
    }
}
