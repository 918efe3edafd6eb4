/*
 * Keeps spare instances on a stack: Fetch pops one, or builds a new one when the stack is empty,
 * and Insert pushes one back for reuse; items keep whatever state they had when inserted.
 */
namespace Physics_Playground
{
    public class Pool<T> where T : new()
    {
        private System.Collections.Generic.Stack<T> _stack;

        public Pool()
        {
            _stack = new System.Collections.Generic.Stack<T>();
        }

        public int Count
        {
            get { return _stack.Count; }
        }

        /// <summary>
        /// Fills the pool with size new instances up front.
        /// </summary>
        public Pool(int size)
        {
            _stack = new System.Collections.Generic.Stack<T>(size);
            for (var i = 0; i < size; i++)
            {
                _stack.Push(new T());
            }
        }

        public T Fetch()
        {
            if (_stack.Count > 0)
            {
                return _stack.Pop();
            }
            return new T();
        }

        public void Insert(T item)
        {
            _stack.Push(item);
        }
    }
}
