/*
 * A list of contacts with a linear search, IndexOfSafe; the constructors only pass a capacity or
 * an existing list to the base list.
 */
using System.Collections.Generic;

namespace Physics_Playground
{
    /// <summary>
    ///     Simple List which expose the capacity
    /// </summary>
    public class ContactList : List<Contact>
    {
        private int _index = -1;

        public ContactList(int capacity)
            : base(capacity)
        {
        }

        public ContactList(ContactList contactList)
            : base(contactList)
        {
        }

        /// <summary>
        /// Returns the first index whose item == contact, or -1 when none matches or the list is
        /// empty.
        /// </summary>
        public int IndexOfSafe(Contact contact)
        {
            _index = -1;
            for (var i = 0; i < Count; i++)
            {
                if (this[i] == contact)
                {
                    _index = i;
                    break;
                }
            }

            return _index;
        }
    }
}
