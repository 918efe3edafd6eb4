/*
 * Shows one labelled menu row that lets the player switch an object's motor between clockwise and
 * counter-clockwise. The constructor puts a 28x28 rectangle body and geom into the menu simulator
 * beside the label, and that geom is the cursor's hit area. Update writes the opposite direction
 * into the motor while the cursor is over the geom, based on the cached clockwise flag.
 * UpdateValues refreshes that flag from the motor, and Draw uses it to choose whether the arrow
 * icon is mirrored.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Physics_Playground
{
    public class DirectionEntry : GameObjectEntry
    {
        private Body body;
        private Geom geom;
        private Vector2 Position;
        private String Text;
        private SpriteFont SpriteFont;
        private bool clockwise;
        private Texture2D Texture;

        public DirectionEntry(String text, Texture2D texture, Vector2 position)
        {
            SpriteFont = Global.ArialFont;
            Text = text;
            Texture = texture;
            Position = position;

            // The hit box is placed at x 328, 18 below the label's Y, next to where Draw puts the
            // icon at x 314, so it follows the row's vertical position.
            body = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 28, 28, 1);
            body.Position = new Vector2(328, position.Y + 18);
            geom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, body, 28, 28, 1);
        }

        public void Update(GameObject gameObject, int property)
        {
            // Hovering toggles the direction: clockwise becomes counter-clockwise and the reverse.
            // The clockwise field is not refreshed here, so the icon keeps its old state until
            // UpdateValues runs.
            if (clockwise)
            {
                if (CollidesWith(Cursor.Position))
                {
                    Global.soundBank.PlayCue("menu_select2");
                    gameObject.motor.Direction = Direction.CounterClockwise;
                }
            }
            else
            {
                if (CollidesWith(Cursor.Position))
                {
                    Global.soundBank.PlayCue("menu_select2");
                    gameObject.motor.Direction = Direction.Clockwise;
                }
            }
        }

        /// <summary>
        /// The cursor position is tested as given, with no camera conversion, so the menu geom
        /// lives in screen coordinates.
        /// </summary>
        private bool CollidesWith(Vector2 position)
        {
            return geom.Collide(position);
        }

        /// <summary>
        /// Both Update and Draw branch on the cached clockwise value, so this must run to make them
        /// reflect a direction change.
        /// </summary>
        public void UpdateValues(GameObject gameObject, int property)
        {
            clockwise = gameObject.motor.Direction == Direction.Clockwise;
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);

            // The same texture serves both states; counter-clockwise is shown by flipping it
            // horizontally, and both are drawn at 0.9 scale.
            if (clockwise)
            {
                spriteBatch.Draw(Texture, new Vector2(314, Position.Y + 4), null, Color.White, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(Texture, new Vector2(314, Position.Y + 4), null, Color.White, 0, Vector2.Zero, 0.9f, SpriteEffects.FlipHorizontally, 0);
            }
        }
    }
}
