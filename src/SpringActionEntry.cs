/*
 * A menu row that draws fixed text and, through a 100 by 25 rectangle geom in the menu simulator
 * laid over that text, removes the spring it is given when the cursor falls inside that box.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// Menu row that removes the selected spring when clicked.
    /// </summary>
    public class SpringActionEntry : GameSpringEntry
    {
        Body selectBody;
        Geom selectGeom;

        Vector2 Position;
        String Text;
        SpriteFont SpriteFont;

        public SpringActionEntry(String text, Vector2 position)
        {
            SpriteFont = Global.ArialFont;
            Text = text;
            Position = position;

            // The 100 by 25 box has its top-left corner at Position, where the text starts.
            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 100, 25, 1);
            // The offsets are half the box size, so a Position of (10, 40) puts the body at (60,
            // 52.5).
            selectBody.Position = new Vector2(Position.X + 50, Position.Y + 12.5f);
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 100, 25);
        }

        public void Update(GameSpring gameSpring, int property)
        {
            // Only the cursor position is tested here; the property argument is not read.
            if (selectGeom.Collide(Cursor.Position))
            {
                gameSpring.Remove();
            }
        }

        public void UpdateValues(GameSpring gameSpring, int property)
        {
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);
        }
    }
}
