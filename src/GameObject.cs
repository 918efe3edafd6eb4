/*
 * Base for playground objects that pairs a physics Body and Geom with a motor, a random hue and UI
 * flags. Remove, Copy and AddCenterJoint only raise public flags for other code to act on. Reset
 * returns the body to the pose last stored by SetInfo, so SetInfo must run first. Subclasses
 * supply drawing, loading, copying and info, and SelectedAlpha gives them a pulsing alpha for
 * selection highlights.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace Physics_Playground
{
    public abstract class GameObject
    {
        #region Variables
        /// <summary>
        /// Holds the position and rotation captured by SetInfo and read back by Reset.
        /// </summary>
        private GameObjectInfo info;
        protected Body body;
        protected Geom geom;
        public Motor motor;
        public Color color;
        /// <summary>
        /// Request flags set by Remove, Copy and AddCenterJoint; nothing in this class clears them.
        /// </summary>
        public bool remove = false;
        public bool copy = false;
        public bool addCenterJoint = false;
        public bool visible = true;
        public bool selected = false;
        public abstract ObjectInfo GetInfo();
        #endregion

        #region LoadContent, Draw, Copy, Getters/Setters
        public abstract void LoadContent(GraphicsDevice graphicsDevice);
        public abstract void Draw(SpriteBatch spriteBatch, float dt);
        public abstract GameObject GetCopy(GraphicsDevice graphicsDevice);

        /// <summary>
        /// Computed as mass over geometry area. Setting it rewrites the body's mass: density 2 on
        /// area 50 gives mass 100.
        /// </summary>
        public float Density
        {
            get
            {
                return body.Mass / geom.Area;
            }
            set
            {
                body.Mass = value * geom.Area;
            }
        }
        public Body Body
        {
            get
            {
                return body;
            }
        }
        public Geom Geom
        {
            get
            {
                return geom;
            }
        }
        #endregion

        #region Selection
        /// <summary>
        /// Per-instance oscillation state for SelectedAlpha. Time moves between minTime and
        /// maxTime, and the sign of interval gives the direction.
        /// </summary>
        float time = 0.5f;
        float maxTime = 0.5f;
        float minTime = -0.5f;
        float interval = 1.0f;

        public GameObject(Body body, Geom geom)
        {
            this.body = body;
            this.geom = geom;
            motor = new Motor(false);
            Vector3 color = Vector3.Zero;
            // Random.Next(37) yields 0 to 36, so the hue argument is a multiple of 10 from 0 to
            // 360.
            ColorEntry.SetHue(ref color, Calculator._random.Next(37) * 10);
            this.color = new Color(color);
            selected = false;
        }
        /// <summary>
        /// Torque is set only while the spin in the motor's direction is below Speed, and this
        /// method never zeroes it itself. Clockwise gets positive torque.
        /// </summary>
        public void UpdateMotor()
        {
            if (motor.On)
            {
                // Negating the angular velocity for counter-clockwise lets one comparison test
                // spin in either direction.
                if ((motor.Direction == Direction.Clockwise ? body.AngularVelocity : -body.AngularVelocity) < motor.Speed)
                {
                    if (motor.Direction == Direction.Clockwise)
                    {
                        body.Torque = motor.Strength;
                    }
                    else
                    {
                        body.Torque = -motor.Strength;
                    }
                }
            }
        }
        public bool CollidesWith(Vector2 position)
        {
            return geom.Collide(position);
        }
        public bool CollidesWith(GameObject gameObject)
        {
            return geom.Collide(gameObject.geom);
        }
        /// <summary>
        /// Advances time by dt in the current direction. On crossing a bound it clamps there and
        /// flips direction instead of adding dt. The alpha 0.2·sin(π·time)+0.6 runs from 0.4 at
        /// time -0.5 to 0.8 at 0.5, and one sweep between the bounds takes dt totalling 1.
        /// </summary>
        protected float SelectedAlpha(float dt)
        {
            dt *= interval;
            if (time + dt > maxTime)
            {
                time = maxTime;
                interval = -interval;
            }
            else if (time + dt < minTime)
            {
                time = minTime;
                interval = -interval;
            }
            else
            {
                time += dt;
            }
            return 0.2f * (float)Math.Sin(MathHelper.Pi * time) + 0.6f;
        }
        #endregion

        public void Remove()
        {
            remove = true;
        }
        public void Copy()
        {
            copy = true;
        }
        public void AddCenterJoint()
        {
            addCenterJoint = true;
        }
           
        public void Reset()
        {
            // Dynamics are reset first, then the stored position and rotation are written back.
            body.ResetDynamics();
            body.Position = info.Position;
            body.Rotation = info.Rotation;
        }
        public void SetInfo()
        {
            info.Set(body.Position, body.Rotation);
        }
    }

    /// <summary>
    /// Minimal concrete subclass that wraps an existing body and geometry. It draws and loads
    /// nothing, GetCopy returns null and GetInfo returns the default ObjectInfo, so callers copying
    /// it must handle null.
    /// </summary>
    public class Ready_Object : GameObject
    {
        public Ready_Object(Body body, Geom geom)
            : base(body, geom)
        { }
        public override void Draw(SpriteBatch spriteBatch, float dt)
        {
        }
        public override void LoadContent(GraphicsDevice graphicsDevice)
        {
        }
        public override GameObject GetCopy(GraphicsDevice graphicsDevice)
        {
            return null;
        }
        public override ObjectInfo GetInfo()
        {
            return default(ObjectInfo);
        }
    }
}
