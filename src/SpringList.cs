using System.Collections.Generic;

namespace Physics_Playground
{
    /// <summary>
    /// List with spring support
    /// </summary>
    public class SpringList : List<Spring>
    {
        /// <summary>
        /// Handler is called when a spring is added
        /// </summary>
        public ContentsChangedEventHandler Added;
        /// <summary>
        /// Handler is called when a spring is removed
        /// </summary>
        public ContentsChangedEventHandler Removed;

        /// <summary>
        /// Add a spring
        /// </summary>
        /// <param name="spring"></param>
        public new void Add(Spring spring)
        {
            // Add hides rather than overrides, so calls through a List<Spring> reference skip the
            // Added event. The event fires after the spring is in the list.
            base.Add(spring);
            if (Added != null)
                Added(spring);
        }

        /// <summary>
        /// Remove a spring
        /// </summary>
        /// <param name="spring"></param>
        public new void Remove(Spring spring)
        {
            // Removed fires whether or not the spring was in the list, because the result of
            // base.Remove is ignored.
            base.Remove(spring);
            if (Removed != null)
                Removed(spring);
        }

        /// <summary>
        /// Kept as a field and cleared after every pass, so each call starts with it empty.
        /// </summary>
        private List<Spring> _markedForRemovalList = new List<Spring>();

        public void RemoveDisposed()
        {
            // Disposed springs are collected first and removed afterward. Removing inside this
            // index loop would shift later items and skip some.
            for (int i = 0; i < this.Count; i++)
            {
                if (IsDisposed(this[i]))
                {
                    _markedForRemovalList.Add(this[i]);
                }
            }

            for (int i = 0; i < _markedForRemovalList.Count; i++)
            {
                // Goes through Remove so that Removed fires once for each disposed spring.
                Remove(_markedForRemovalList[i]);
            }

            _markedForRemovalList.Clear();
        }

        internal static bool IsDisposed(Spring spring)
        {
            return spring.IsDisposed;
        }

        public delegate void ContentsChangedEventHandler(Spring spring);
    }
}
