using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    /// <summary>
    /// Move keeps position inside cameraBounds. The Position setter and Reset do not check the
    /// bounds.
    /// </summary>
    public static class Camera
    {
        private static Vector2 position = Vector2.Zero;
        public static Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        // Represents the drawable portion of the level on the screen
        public static AABB viewport = new AABB(Vector2.Zero, new Vector2(1280, 720));
        
        // Bounds of panning
        private static AABB cameraBounds = new AABB(new Vector2(-6400, -720), new Vector2(5120, 0));

        public static void HandleInput(GamePadState currInput, float dt)
        {
            // Scales stick deflection to distance. With dt 0.016 and stick X 0.5, the camera moves
            // 8 units.
            dt *= 1000;

            // Y is negated because stick up is positive while screen Y grows downward.
            Move(new Vector2(currInput.ThumbSticks.Right.X * dt, -currInput.ThumbSticks.Right.Y * dt));
        }

        /// <summary>
        /// Each axis is clamped on its own, so a diagonal push into an edge still slides along the
        /// other axis.
        /// </summary>
        private static void Move(Vector2 distance)
        {
             // if all of (position + distance) is within bounds of camera (Max.X < and Min.X >)
            if (cameraBounds.Contains(Position + distance))
            {
                position += distance;
            }
            else
            {
                // if just the X coord is in bounds
                if ((position.X + distance.X <= cameraBounds.Max.X) && (position.X + distance.X >= cameraBounds.Min.X))
                {
                    position.X += distance.X;
                }
                else
                {
                    // move camera to the edge if not in bounds
                    if (position.X + distance.X > cameraBounds.Max.X)
                        position.X = cameraBounds.Max.X;
                    else if (position.X + distance.X < cameraBounds.Min.X)
                        position.X = cameraBounds.Min.X;
                }

                // if just the Y coord is in bounds
                if ((position.Y + distance.Y <= cameraBounds.Max.Y) && (position.Y + distance.Y >= cameraBounds.Min.Y))
                {
                    position.Y += distance.Y;
                }
                else
                {
                    // move camera to the edge if not in bounds
                    if (position.Y + distance.Y > cameraBounds.Max.Y)
                        position.Y = cameraBounds.Max.Y;
                    else if (position.Y + distance.Y < cameraBounds.Min.Y)
                        position.Y = cameraBounds.Min.Y;
                }
            }

        }

        #region PositionConverters

        /// <summary>
        /// Local equals world minus camera. World (100, 50) with the camera at (-200, 0) gives
        /// (300, 50).
        /// </summary>
        public static Vector2 GetLocalPosition(Vector2 worldPosition)
        {
            return worldPosition - position;
        }

        public static Vector2 GetWorldPosition(Vector2 localPosition)
        {
            return localPosition + position;
        }
        #endregion

        public static void Reset()
        {
            position = Vector2.Zero;
        }
    }
}
