/*
 * Picks a game joint under the cursor. On a fresh A press it moves a 30×30 probe body to the
 * cursor's world position and tests each joint for collision with the probe's geometry. The hit
 * joint's selected flag is set and its index is stored in selectionIndex, where -1 means nothing
 * is selected. Also declares two event-argument types carrying a storage device selector response
 * and a prompt flag.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class SelectJointTool : Tool
    {
        /// <summary>
        /// Source rectangle within the cursor texture used for this tool's cursor image.
        /// </summary>
        Rectangle defaultRectangle = new Rectangle(30, 0, 30, 30);
        Body selectBody;
        Geom selectGeom;

        public int selectionIndex = -1;
        public SelectJointTool() 
        {
            // The probe lives in the menu simulator and is moved to the cursor on each press.
            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 30, 30, 1.0f);
            selectBody.Position = Camera.GetWorldPosition(Cursor.Position);
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 30, 30);
        }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            Camera.HandleInput(currInput, dt);
            Cursor.UpdatePosition(currInput, dt);

            if (Cursor.IsNotInToolArea())
            {
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    selectBody.Position = Camera.GetWorldPosition(Cursor.Position);
                    foreach (GameJoint gameJoint in game.gameJoints)
                    {
                        if (gameJoint.CollidesWith(selectGeom))
                        {
                            // Clears the earlier selection's flag first so only one joint stays
                            // marked.
                            if (selectionIndex != -1) { game.gameJoints[selectionIndex].selected = false; }
                            // When several joints collide, each overrides the one before, so the
                            // last match in the list ends up selected.
                            selectionIndex = game.gameJoints.IndexOf(gameJoint);
                            game.gameJoints[selectionIndex].selected = true;
                        }
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White); // Cursor
        }

        public void Reset(Game1 game)
        {
            // Clears the stored joint's flag only when the list has entries, then always drops the
            // index to -1.
            if (selectionIndex != -1) { if (game.gameJoints.Count > 0) { game.gameJoints[selectionIndex].selected = false; } } selectionIndex = -1;
        }
    }

    #region StorageDeviceEventArgs
    public class StorageDeviceEventArgs : EventArgs
    {
        private StorageDeviceSelectorEventResponse response;

        public StorageDeviceSelectorEventResponse EventResponse
        {
            get { return response; }
            set { response = value; }
        }
    }

    public class StorageDevicePromptEventArgs : EventArgs
    {
        private bool promptForDevice;

        public bool PromptForDevice
        {
            get { return promptForDevice; }
            set { promptForDevice = value; }
        }
    }
    #endregion
}
