/*
 * Provides a labelled numeric setting with minus and plus buttons that step one property of a
 * GameObject between a minimum and a maximum. The buttons are rectangles in the menu simulator,
 * and Update checks them against the cursor to change the property directly on the object.
 * UpdateValues copies the property's raw value into currValue. Draw then scales and rounds that
 * value for display. An integer property code picks the target in every method. The codes are 2
 * friction, 3 restitution, 4 density, 9 motor speed and 10 motor strength. Any other code does
 * nothing.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics.Joints;
using FarseerPhysics.Common;
using FarseerPhysics.Common.Decomposition;

namespace Physics_Playground
{
    public class AdjustableEntry : GameObjectEntry
    {
        /// <summary>
        /// The button hit areas live in the menu simulator, not the game world, so they are tested
        /// against the raw cursor position with no camera conversion.
        /// </summary>
        Body minusBody;
        Geom minusGeom;
        Body plusBody;
        Geom plusGeom;

        Vector2 Position;
        protected String Text;
        SpriteFont SpriteFont;

        /// <summary>
        /// One set of bounds and one step size serves whichever property code the caller passes, so
        /// an entry is only meaningful for the property it was built for.
        /// </summary>
        float minValue;
        float maxValue;
        float interval;

        /// <summary>
        /// Raw value cached by UpdateValues and read by Draw; it stays stale until UpdateValues
        /// runs again.
        /// </summary>
        public float currValue;
        /// <summary>
        /// Scaled, rounded copy of currValue for display; an unknown property code leaves it at its
        /// previous value, which starts at zero.
        /// </summary>
        double stringValue;

        public AdjustableEntry(String text, Vector2 position, float minValue, float maxValue, float interval)
        {
            //game initialized font
            SpriteFont = Global.ArialFont;

            //sets text
            Text = text;

            //gets position
            Position = position;

            this.minValue = minValue;
            this.maxValue = maxValue;
            this.interval = interval;

            // The minus button is a 20 by 20 box centred at x 290 and 15 pixels below the entry's
            // top, matching the minus sign drawn by the private Draw. Only Position.Y is used, so
            // all entries share the same button columns.
            minusBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 20, 20, 1);
            minusBody.Position = new Vector2(290, Position.Y + 15);
            minusGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, minusBody, 20, 20);

            // The plus button uses the same size, centred at x 359, where the plus sign is drawn.
            plusBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 20, 20, 1);
            plusBody.Position = new Vector2(359, Position.Y + 15);
            plusGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, plusBody, 20, 20);
        }

        /// <summary>
        /// Only tests whether the cursor is over a button; any click or press check is left to the
        /// caller. Plus is checked before minus, but the two boxes do not overlap, so at most one
        /// branch changes the value per call.
        /// </summary>
        public void Update(GameObject gameObject, int property)
        {
            if (CollidesWithPlus(Cursor.Position))
            {
                switch (property)
                {
                    // Clamped step. For example, with interval 0.1, maximum 1 and friction 0.95,
                    // the sum 1.05 exceeds 1, so friction is set to 1 and the limit cue plays
                    // instead of the normal step cue.
                    case 2:
                        //if value will exceed max allowed
                        if ((gameObject.Geom.FrictionCoefficient + interval) > maxValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.Geom.FrictionCoefficient = maxValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.Geom.FrictionCoefficient += interval;
                        }
                        break;

                    case 3:
                        //if value will exceed max allowed
                        if ((gameObject.Geom.RestitutionCoefficient + interval) > maxValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.Geom.RestitutionCoefficient = maxValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.Geom.RestitutionCoefficient += interval;
                        }
                        break;

                    // Density is stepped in raw units; with Draw's scaling, an interval of 0.001
                    // shows as a change of 1.0 on screen.
                    case 4:
                        //if value will exceed max allowed
                        if ((gameObject.Density + interval) > maxValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.Density = maxValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.Density += interval;
                        }
                        break;

                    // Motor speed and strength are written straight onto the object's motor, with
                    // the same clamp-or-step rule as the geometry properties.
                    case 9:
                        //if value will exceed max allowed
                        if ((gameObject.motor.Speed + interval) > maxValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.motor.Speed = maxValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.motor.Speed += interval;
                        }
                        break;

                    case 10:
                        //if value will exceed max allowed
                        if ((gameObject.motor.Strength + interval) > maxValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.motor.Strength = maxValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.motor.Strength += interval;
                        }
                        break;
                }
            }

            // Mirror of the plus branch. A step that would go below minValue snaps to minValue and
            // plays the limit cue; otherwise it subtracts interval. Repeated float steps can drift
            // slightly, which the one-decimal display hides.
            if (CollidesWithMinus(Cursor.Position))
            {
                switch (property)
                {
                    case 2:
                        //if value will exceed minimum allowed
                        if ((gameObject.Geom.FrictionCoefficient - interval) < minValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.Geom.FrictionCoefficient = minValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.Geom.FrictionCoefficient -= interval;
                        }
                        break;

                    case 3:
                        //if value will exceed minimum allowed
                        if ((gameObject.Geom.RestitutionCoefficient - interval) < minValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.Geom.RestitutionCoefficient = minValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.Geom.RestitutionCoefficient -= interval;
                        }
                        break;

                    case 4:
                        //if value will exceed minimum allowed
                        if ((gameObject.Density - interval) < minValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.Density = minValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.Density -= interval;
                        }
                        break;

                    case 9:
                        //if value will exceed minimum allowed
                        if ((gameObject.motor.Speed - interval) < minValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.motor.Speed = minValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.motor.Speed -= interval;
                        }
                        break;

                    case 10:
                        //if value will exceed minimum allowed
                        if ((gameObject.motor.Strength - interval) < minValue)
                        {
                            Global.soundBank.PlayCue("menu_select3");
                            gameObject.motor.Strength = minValue;
                        }
                        else
                        {
                            Global.soundBank.PlayCue("menu_select2");
                            gameObject.motor.Strength -= interval;
                        }
                        break;
                }
            }
        }

        bool CollidesWithPlus(Vector2 position)
        {
            return plusGeom.Collide(position);
        }

        bool CollidesWithMinus(Vector2 position)
        {
            return minusGeom.Collide(position);
        }

        /// <summary>
        /// Must run before Draw each time the object changes; Draw only formats currValue and never
        /// reads the object itself.
        /// </summary>
        public void UpdateValues(GameObject gameObject, int property)
        {
            switch (property)
            {
                case 2: currValue = gameObject.Geom.FrictionCoefficient; break;
                case 3: currValue = gameObject.Geom.RestitutionCoefficient; break;
                case 4: currValue = gameObject.Density; break;
                case 9: currValue = gameObject.motor.Speed; break;
                case 10: currValue = gameObject.motor.Strength; break;
            }
        }

        /// <summary>
        /// Converts the raw value to display units and rounds to one decimal. For example, density
        /// 0.0025 becomes 2.5, and speed 37 becomes 3.7. Strength 3,000,000 becomes 1.5.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int property)
        {
            switch (property)
            {
                case 2: stringValue = Math.Round(currValue, 1); break;
                case 3: stringValue = Math.Round(currValue, 1); break;
                // currValue / 0.001f is computed in float before Math.Round widens it to double,
                // so tiny float error can appear before rounding.
                case 4: stringValue = Math.Round(currValue / 0.001f, 1); break;
                case 9: stringValue = Math.Round(currValue / 10, 1); break;
                case 10: stringValue = Math.Round(currValue / 2000000, 1); break;
            }

            Draw(spriteBatch);
        }

        /// <summary>
        /// The value text sits at x 309, between the minus sign centred at 290 and the plus sign
        /// centred at 359. Each sign is drawn from two or three line segments over its hit box.
        /// </summary>
        void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(SpriteFont, Text, Position, Color.Black);

            spriteBatch.DrawString(SpriteFont, String.Format("{0:0.0}", stringValue), new Vector2(309, Position.Y), Color.Black);

            // The minus is a single 20-pixel horizontal line. The plus adds a 20-pixel vertical
            // line through x 359, from Y+5 to Y+25.
            Global.LineBrush.Draw(spriteBatch, new Vector2(280, Position.Y + 15), new Vector2(300, Position.Y + 15));
            Global.LineBrush.Draw(spriteBatch, new Vector2(349, Position.Y + 15), new Vector2(369, Position.Y + 15));
            Global.LineBrush.Draw(spriteBatch, new Vector2(359, Position.Y + 5), new Vector2(359, Position.Y + 25));
        }
    }
}
