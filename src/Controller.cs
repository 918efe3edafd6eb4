/*
 * Abstract base for controllers that run each step: subclasses supply Validate and Update(dt), and
 * the base adds an Enabled flag, an arbitrary Tag and a dispose pattern that only marks the
 * instance as disposed.
 */
using Microsoft.Xna.Framework;
using System;

namespace Physics_Playground
{
    public abstract class Controller : IIsDisposable, IDisposable
    {
        private bool _isDisposed;
        public abstract void Validate();
        public abstract void Update(float dt);
        /// <summary>
        /// By default the real elapsed time is ignored and only dt is passed on, so subclasses must
        /// override this to use both.
        /// </summary>
        public virtual void Update(float dt, float dtReal)
        {
            Update(dt);
        }

        public bool Enabled = true;
        private Object _tag;

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public bool IsDisposed
        {
            get { return _isDisposed; }
            set { _isDisposed = value; }
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
