/*
 * Serves as the default tool, which pushes the first level object. HandleInput runs a one-second
 * cooldown, moves the cursor and tests its world position against levelObjects[0]. A fresh A press
 * applies a rightward impulse of 2500. canPush picks the cursor frame in Draw, and Reset clears
 * the flag and the timer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Physics_Playground
{
    public class NoneTool : Tool
    {
        bool canPush = false;
        float pushTimer = 0.0f;

        /// <summary>
        /// Source rectangles into the cursor texture: the plain frame at the origin and the push
        /// frame at x 390.
        /// </summary>
        Rectangle defaultRectangle = new Rectangle(0, 0, 30, 30);
        Rectangle rightRectangle = new Rectangle(390, 0, 30, 30);

        public NoneTool()
        {
            
        }
     
        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            // The timer can dip below zero before it is clamped: with 0.004 left and dt 0.016 it
            // becomes -0.012, and only on the next frame does it become exactly 0 and allow a
            // push.
            if (pushTimer > 0.0f)
            {
                pushTimer -= dt;
            }
            else
            {
                pushTimer = 0;
            }

            Cursor.UpdatePosition(currInput, dt);

            //Cursor's position collides with the gameobject?
            if (game.levelObjects[0].CollidesWith(Camera.GetWorldPosition(Cursor.Position)))
            {
                canPush = pushTimer == 0.0f;

                // A must be down now and up last frame, so holding the button pushes once.
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A) && canPush)
                {
                    pushTimer = 1.0f;
                    game.levelObjects[0].Body.ApplyImpulse(new Vector2(2500,0));
                }
            }
            else
            {
                canPush = false;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (canPush)
            {
                // Subtracting 15,15 centres the 30x30 push frame on the cursor, while the plain
                // frame is drawn with its corner at the cursor.
                spriteBatch.Draw(Cursor.Texture, Cursor.Position - new Vector2(15,15), rightRectangle, Color.White);
            }
            else
            {
                spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);
            }
        }

        public void Reset(Game1 game)
        {
            canPush = false;
            pushTimer = 0;
        }
    }
}
