using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class SelectableEntry : ToolEntry
    {
        Body selectBody;
        Geom selectGeom;

        public Vector2 Position;
        Rectangle TextureRectangle; //Rectangle containing a singel texture
        Texture2D Texture; //Texture containing all different shapes

        //Constructor. Creates a shape, with a specific position, using a certain texture, located a set place inside the texture.
        public SelectableEntry(Texture2D texture, Vector2 position, Rectangle textureRectangle)
        {
            Texture = texture;
            Position = position;
            TextureRectangle = textureRectangle;

            //Select body
            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 40, 40, 1);
            // Farseer body positions are centres, so half of the 40x40 box is added to line up
            // with the top-left draw position.
            selectBody.Position = position + new Vector2(20, 20);
            // The hit box is always 40x40 in the menu simulator, whatever size the texture
            // rectangle has.
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 40, 40);

        }

        /// <summary>
        /// True while the cursor lies inside this entry's hit box.
        /// </summary>
        public bool Update(int entry)
        {
            return CollidesWith(Cursor.Position);
        }

        //Used to see if the cursor collides with the shape, so that it can be selected when adding a new shape.
        bool CollidesWith(Vector2 position)
        {
            return selectGeom.Collide(position);
        }

        public void Draw(SpriteBatch spriteBatch, bool selected)
        {
            if (selected)
            {   //If the cursor hovers over the entry, an identical shape is drawn behind the shape, but in red.

                // The red square is drawn first so that the shape's texture covers it.
                spriteBatch.Draw(Global.SquareTexture, Position, Color.Red);
                spriteBatch.Draw(Texture, Position, TextureRectangle, Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture, Position, TextureRectangle, Color.White);
            }
        }
    }
}
