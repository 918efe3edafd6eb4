/*
 * Shows a two-entry edit panel for a joint, with a visibility toggle and a remove action. Input is
 * processed only when a joint is passed in. On a fresh A press each entry's Update runs with its
 * index, and every entry's UpdateValues then runs on each call. Draw shows the entries while
 * display is true and a select-a-joint prompt otherwise.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace Physics_Playground
{
    public class GameJointMenu
    {
        public bool display = false;
        List<GameJointEntry> entries = new List<GameJointEntry>();

        public GameJointMenu()
        {  
            entries.Add(new JointBoolEntry("Visible:", "Yes", "No", new Vector2(128, 265)));
            entries.Add(new JointActionEntry("Remove", new Vector2(128, 300)));
        }

        public void HandleInput(GamePadState currInput, GamePadState prevInput, GameJoint gameJoint)
        {
            if (gameJoint != null)
            {
                #region Loops through updating bools based on button inputs
                // Acts only on the frame A goes from up to down, so holding the button does not
                // apply entries again.
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    for (int i = 0; i < entries.Count; i++)
                    {
                        entries[i].Update(gameJoint, i);
                    }
                }
                #endregion

                // Runs on every call after any Update, so entries refresh from the joint even
                // without a press.
                for (int i = 0; i < entries.Count; i++)
                {
                    entries[i].UpdateValues(gameJoint, i);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Draws entries and their banks
            if (display)
            {
                for (int i = 0; i < entries.Count; i++)
                {
                    entries[i].Draw(spriteBatch, i);
                }
            }

            else
            {
                spriteBatch.DrawString(Global.ArialFont, "Select Joint", new Vector2(162, 400), Color.Black);
                spriteBatch.DrawString(Global.ArialFont, "To Edit", new Vector2(192, 425), Color.Black);
            }
        }

        /// <summary>
        /// Only hides the entries and leaves their values as they are.
        /// </summary>
        public void Reset() { display = false; }
    }
}
