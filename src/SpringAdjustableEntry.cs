/*
 * One row of a spring settings panel, made of a label, the current value, and minus and plus
 * buttons. The buttons are 20×20 rectangle bodies and geometries in Global.MenuSimulator, used as
 * cursor hit areas. Update nudges the spring constant (property 1) or damping constant (property
 * 2) by interval within minValue and maxValue. UpdateValues rescales that constant into currValue,
 * and Draw prints currValue. Calling Update, UpdateValues and Draw in that order keeps the shown
 * number current.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class SpringAdjustableEntry : GameSpringEntry
    {
        public SpringAdjustableEntry(String text, Vector2 position, float minValue, float maxValue, float interval)
        {
            SpriteFont = Global.ArialFont;
            this.Text = text;
            this.Position = position;

            this.minValue = minValue;
            this.maxValue = maxValue;
            this.interval = interval;

            // Button centres at x 290 and 359, y offset 15, match the drawn minus line (280–300)
            // and plus cross (349–369), so hits line up with the graphics.
            minusBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 20, 20, 1);
            minusBody.Position = new Vector2(290, Position.Y + 15);
            minusGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, minusBody, 20, 20);

            plusBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 20, 20, 1);
            plusBody.Position = new Vector2(359, Position.Y + 15);
            plusGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, plusBody, 20, 20);
        }
        /// <summary>
        /// Acts whenever the cursor overlaps a button, with no press check here, so how often it
        /// fires depends on how often it is called. Property codes other than 1 and 2 change
        /// nothing.
        /// </summary>
        public void Update(GameSpring gameSpring, int property)
        {

            if (CollidesWithPlus(Cursor.Position))
            {
                switch(property)
                {
                    case 1:
                        // Going past the limit clamps to it and plays menu_select3 instead of
                        // menu_select2. For example, spring constant 1950 with interval 100 and
                        // max 2000 gives 2050 > 2000, so the value becomes 2000. A press at the
                        // limit still plays menu_select3 and leaves the value unchanged.
                        if (gameSpring.linearSpring.SpringConstant + interval > maxValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameSpring.linearSpring.SpringConstant = maxValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameSpring.linearSpring.SpringConstant += interval;
                        }
                        break;
                    case 2:
                         if (gameSpring.linearSpring.DampingConstant + interval > maxValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameSpring.linearSpring.DampingConstant = maxValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameSpring.linearSpring.DampingConstant += interval;
                        }
                        break;
                }
            }
            // Mirror of the plus branch, subtracting interval and clamping at minValue.
            if (CollidesWithMinus(Cursor.Position))
            {
                switch (property)
                {
                    case 1:
                        if (gameSpring.linearSpring.SpringConstant - interval < minValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameSpring.linearSpring.SpringConstant = minValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameSpring.linearSpring.SpringConstant -= interval;
                        }
                        break;
                    case 2:
                        if (gameSpring.linearSpring.DampingConstant - interval < minValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameSpring.linearSpring.DampingConstant = minValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameSpring.linearSpring.DampingConstant -= interval;
                        }
                        break;
                }
            }
        }
        private bool CollidesWithPlus(Vector2 position)
        {
            return plusGeom.Collide(position);
        }
        private bool CollidesWithMinus(Vector2 position)
        {
            return minusGeom.Collide(position);
        }
        /// <summary>
        /// The divisors scale the raw constants for display: spring constant 1000 shows 0.5, and
        /// damping constant 15 shows 0.5. Other property codes leave currValue as it was.
        /// </summary>
        public void UpdateValues(GameSpring gameSpring, int property)
        {
            switch(property){
                case 1:
                    currValue = gameSpring.linearSpring.SpringConstant / 2000;
                    break;
                case 2:
                    currValue = gameSpring.linearSpring.DampingConstant / 30;
                    break;
            }
        }
        public void Draw(SpriteBatch spriteBatch, int property)
        {
            // Draw only copies currValue, so the shown value lags any change until UpdateValues
            // runs. The "0.0" format prints one decimal, so 0.47 shows as 0.5.
            stringValue = currValue;
            Draw(spriteBatch);
        }
        private void Draw(SpriteBatch spriteBatch)
        {
            // Draw string itself
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);
            // Draw actual string value
            spriteBatch.DrawString(SpriteFont, string.Format("{0:0.0}",stringValue), new Vector2(309, Position.Y), Color.Black);
            // Decrement Button
            Global.LineBrush.Draw(spriteBatch, new Vector2(280, Position.Y + 15), new Vector2(300, Position.Y + 15));
            // Increment Button
            Global.LineBrush.Draw(spriteBatch, new Vector2(349, Position.Y + 15), new Vector2(369, Position.Y + 15));
            // This vertical stroke crosses the horizontal one at x 359, y offset 15, turning it
            // into a plus sign centred on plusBody.
            Global.LineBrush.Draw(spriteBatch, new Vector2(359, Position.Y + 5), new Vector2(359, Position.Y + 25));
        }
        /// <summary>
        /// Hit-area bodies living in the shared menu simulator, created once per entry in the
        /// constructor.
        /// </summary>
        private Body minusBody;
        private Geom minusGeom;
        private Body plusBody;
        private Geom plusGeom;
        /// <summary>
        /// Top-left of the label. Its Y also places the value text and both buttons.
        /// </summary>
        Vector2 Position;
        protected String Text;
        SpriteFont SpriteFont;
        float minValue;
        float maxValue;
        float interval;
        public float currValue;
        double stringValue;
    }
}
