/*
 * Shows a game object's collision group as a menu row: a label, the value, and a minus and a plus
 * button in the menu simulator. The constructor places one 20 by 20 rectangle geom per button.
 * Update tests the cursor against those geoms and writes the stepped group straight to the
 * object's geom. UpdateValues copies that group into currValue, which Draw prints, so a change
 * appears only after UpdateValues runs again.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// Menu row with minus and plus buttons that step the object's collision group by interval,
    /// held within minValue and maxValue. Laid out like AdjustableEntry.
    /// </summary>
    public class GroupEntry : GameObjectEntry
    {
        Body minusBody;
        Geom minusGeom;
        Body plusBody;
        Geom plusGeom;

        Vector2 Position;
        String Text;
        SpriteFont SpriteFont;

        int minValue;
        int maxValue;
        int interval;

        int currValue;

        public GroupEntry(String text, Vector2 position, float minValue, float maxValue, float interval)
        {
            SpriteFont = Global.ArialFont;
            Text = text;
            Position = position;

            // The float limits and step are truncated to int, so an interval of 2.9 steps by 2.
            this.minValue = (int)minValue;
            this.maxValue = (int)maxValue;
            this.interval = (int)interval;

            // 20 by 20 buttons in the menu simulator, minus at x 290 and plus at x 359.
            minusBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 20, 20, 1);
            minusBody.Position = new Vector2(290, Position.Y + 15);
            minusGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, minusBody, 20, 20);

            plusBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 20, 20, 1);
            plusBody.Position = new Vector2(359, Position.Y + 15);
            plusGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, plusBody, 20, 20);
        }

        /// <summary>
        /// A step past a bound snaps to it and plays menu_select3, as in AdjustableEntry.
        /// </summary>
        public void Update(GameObject gameObject, int property)
        {
            // Geom.Collide maps the cursor into the button's local frame at its current pose and
            // runs the even-odd test; only the cursor's position is tested here.
            if (plusGeom.Collide(Cursor.Position))
            {
                // With group 9, interval 2 and maxValue 10, 9 + 2 exceeds 10, so the group snaps
                // to 10 with menu_select3; from 8 it would step to 10 with menu_select2.
                if (gameObject.Geom.CollisionGroup + interval > maxValue)
                {
                    Global.soundBank.PlayCue("menu_select3");
                    gameObject.Geom.CollisionGroup = maxValue;
                }
                else
                {
                    Global.soundBank.PlayCue("menu_select2");
                    gameObject.Geom.CollisionGroup += interval;
                }
            }

            if (minusGeom.Collide(Cursor.Position))
            {
                // The same snap at the low end: group 1, interval 2 and minValue 0 give 0.
                if (gameObject.Geom.CollisionGroup - interval < minValue)
                {
                    Global.soundBank.PlayCue("menu_select3");
                    gameObject.Geom.CollisionGroup = minValue;
                }
                else
                {
                    Global.soundBank.PlayCue("menu_select2");
                    gameObject.Geom.CollisionGroup -= interval;
                }
            }
        }

        public void UpdateValues(GameObject gameObject, int property)
        {
            currValue = gameObject.Geom.CollisionGroup;
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);
            spriteBatch.DrawString(SpriteFont, currValue.ToString(), new Vector2(309, Position.Y), Color.Black);

            Global.LineBrush.Draw(spriteBatch, new Vector2(280, Position.Y + 15), new Vector2(300, Position.Y + 15));
            // The button marks are centred on the button bodies' x positions: a minus around x 290
            // and a plus, horizontal and vertical strokes, around x 359.
            Global.LineBrush.Draw(spriteBatch, new Vector2(349, Position.Y + 15), new Vector2(369, Position.Y + 15));
            Global.LineBrush.Draw(spriteBatch, new Vector2(359, Position.Y + 5), new Vector2(359, Position.Y + 25));
        }
    }
}
