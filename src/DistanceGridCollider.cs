using System;
using Microsoft.Xna.Framework;

namespace Physics_Playground
{
    /// <summary>
    /// Narrow phase: each vertex of one geom that lies inside the other's distance grid gives a contact.
    /// </summary>
    public class DistanceGridCollider : INarrowPhaseCollider
    {
        // Only the deepest contacts of a pair are kept.
        private const int MaxContacts = 16;
        private readonly Pool<Contact> pool;

        public DistanceGridCollider(Pool<Contact> pool)
        {
            this.pool = pool;
        }

        public void Collide(Geom geomA, Geom geomB, ContactList contactList)
        {
            // When the later geom's centre is inside the other (as a copy placed over its original), the
            // vertices cancel out or push the wrong way; the centre alone pushes it out.
            Vector2 centre = geomB.Body.Position;
            if (geomA.AABB.Contains(ref centre) && geomB.Collide(centre))
            {
                AddContact(centre, geomA, -1, -1, contactList);
                if (contactList.Count > 0)
                    return;
            }
            for (int i = 0; i < geomA.WorldVertices.Length; i++)
                AddContact(geomA.WorldVertices[i], geomB, 1, i * 2, contactList);
            for (int i = 0; i < geomB.WorldVertices.Length; i++)
                AddContact(geomB.WorldVertices[i], geomA, -1, i * 2 + 1, contactList);
            if (contactList.Count > MaxContacts)
            {
                contactList.Sort((c1, c2) => c1.Separation.CompareTo(c2.Separation));
                for (int i = MaxContacts; i < contactList.Count; i++)
                    pool.Insert(contactList[i]);
                contactList.RemoveRange(MaxContacts, contactList.Count - MaxContacts);
            }
        }

        /// <summary>
        /// A contact if the point lies inside other; sign turns other's outward normal into the pair's
        /// normal (from its first geom to its second).
        /// </summary>
        private void AddContact(Vector2 point, Geom other, float sign, int id, ContactList contactList)
        {
            if (!other.AABB.Contains(ref point))
                return;
            Vector2 local = other.ToLocal(point);
            Feature feature;
            if (!other.Grid.Intersect(ref local, out feature))
                return;
            Contact contact = pool.Fetch();
            contact.Position = point;
            contact.Normal = feature.Normal;
            Calculator.RotateVector(ref contact.Normal, other.Body.Rotation);
            contact.Normal *= -sign;
            contact.Separation = feature.Distance;
            contact.Id = id;
            contact.NormalImpulse = 0;
            contact.TangentImpulse = 0;
            contactList.Add(contact);
        }

        public bool Intersect(Geom geom, ref Vector2 point)
        {
            Vector2 local = geom.ToLocal(point);
            Feature feature;
            return geom.Grid.Intersect(ref local, out feature);
        }
    }
}
