using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// Menu row with minus and plus buttons that step the object's hue by interval, laid out like
    /// AdjustableEntry, with a swatch of the colour between them. minValue and maxValue are
    /// excluded, and a step past either wraps around the hue circle: with -1 and 360 the hues run
    /// 0 to 350 and plus on 350 gives 0.
    /// </summary>
    public class ColorEntry : GameObjectEntry
    {
        Body minusBody;
        Geom minusGeom;
        Body plusBody;
        Geom plusGeom;

        Vector2 Position;
        String Text;
        SpriteFont SpriteFont;

        float minValue;
        float maxValue;
        float interval;

        Color currColor;
        Vector3 tempColor;

        public ColorEntry(String text, Vector2 position, float minValue, float maxValue, float interval)
        {
            SpriteFont = Global.ArialFont;
            Text = text;
            Position = position;

            this.minValue = minValue;
            this.maxValue = maxValue;
            this.interval = interval;

            // 20 by 20 buttons in the menu simulator, minus at x 290 and plus at x 359.
            minusBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 20, 20, 1);
            minusBody.Position = new Vector2(290, Position.Y + 15);
            minusGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, minusBody, 20, 20);

            plusBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 20, 20, 1);
            plusBody.Position = new Vector2(359, Position.Y + 15);
            plusGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, plusBody, 20, 20);
        }

        /// <summary>
        /// Sets color to the full-saturation, full-value colour of hue, in degrees (0 red, 120
        /// green, 240 blue), with components from 0 to 1.
        /// </summary>
        public static void SetHue(ref Vector3 color, float hue)
        {
            float h = (hue / 60f) % 6f;
            if (h < 0) h += 6f;
            // x rises and falls between 0 and 1 across each 60 degree sector.
            float x = 1f - Math.Abs(h % 2f - 1f);
            switch ((int)h)
            {
                case 0: color = new Vector3(1, x, 0); break;
                case 1: color = new Vector3(x, 1, 0); break;
                case 2: color = new Vector3(0, 1, x); break;
                case 3: color = new Vector3(0, x, 1); break;
                case 4: color = new Vector3(x, 0, 1); break;
                default: color = new Vector3(1, 0, x); break;
            }
        }

        /// <summary>
        /// The hue of color in degrees, rounded to a whole degree (0 for greys).
        /// </summary>
        static float GetHue(Color color)
        {
            Vector3 c = color.ToVector3();
            float max = Math.Max(c.X, Math.Max(c.Y, c.Z));
            float d = max - Math.Min(c.X, Math.Min(c.Y, c.Z));
            float hue;
            if (d == 0) hue = 0;
            else if (max == c.X) hue = 60 * ((c.Y - c.Z) / d);
            else if (max == c.Y) hue = 60 * ((c.Z - c.X) / d + 2);
            else hue = 60 * ((c.X - c.Y) / d + 4);
            return (float)Math.Round(hue < 0 ? hue + 360 : hue);
        }

        public void Update(GameObject gameObject, int property)
        {
            float hue = GetHue(gameObject.color);

            if (plusGeom.Collide(Cursor.Position))
            {
                if (hue + interval >= maxValue)
                {
                    Global.soundBank.PlayCue("menu_select3");
                    hue += interval - 360;
                }
                else
                {
                    Global.soundBank.PlayCue("menu_select2");
                    hue += interval;
                }
                SetColor(gameObject, hue);
            }

            if (minusGeom.Collide(Cursor.Position))
            {
                if (hue - interval <= minValue)
                {
                    Global.soundBank.PlayCue("menu_select3");
                    hue += 360 - interval;
                }
                else
                {
                    Global.soundBank.PlayCue("menu_select2");
                    hue -= interval;
                }
                SetColor(gameObject, hue);
            }
        }

        void SetColor(GameObject gameObject, float hue)
        {
            SetHue(ref tempColor, hue);
            gameObject.color = new Color(tempColor);
        }

        public void UpdateValues(GameObject gameObject, int property)
        {
            currColor = gameObject.color;
        }

        public void Draw(SpriteBatch spriteBatch, int property)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);

            // The swatch fills the gap between the minus and plus glyphs.
            spriteBatch.Draw(Global.pixelTexture, new Rectangle(309, (int)Position.Y + 5, 32, 20), currColor);

            Global.LineBrush.Draw(spriteBatch, new Vector2(280, Position.Y + 15), new Vector2(300, Position.Y + 15));
            Global.LineBrush.Draw(spriteBatch, new Vector2(349, Position.Y + 15), new Vector2(369, Position.Y + 15));
            Global.LineBrush.Draw(spriteBatch, new Vector2(359, Position.Y + 5), new Vector2(359, Position.Y + 25));
        }
    }
}
