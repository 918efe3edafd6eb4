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
            AddContacts(geomA, geomB, 1, 0, contactList);
            AddContacts(geomB, geomA, -1, 1, contactList);
            if (contactList.Count > MaxContacts)
            {
                contactList.Sort((c1, c2) => c1.Separation.CompareTo(c2.Separation));
                for (int i = MaxContacts; i < contactList.Count; i++)
                    pool.Insert(contactList[i]);
                contactList.RemoveRange(MaxContacts, contactList.Count - MaxContacts);
            }
        }

        /// <summary>
        /// Contacts for the vertices of geom inside other; sign turns other's outward normal into the
        /// pair's normal (from its first geom to its second).
        /// </summary>
        private void AddContacts(Geom geom, Geom other, float sign, int side, ContactList contactList)
        {
            for (int i = 0; i < geom.WorldVertices.Length; i++)
            {
                Vector2 vertex = geom.WorldVertices[i];
                if (!other.AABB.Contains(ref vertex))
                    continue;
                Vector2 local = other.ToLocal(vertex);
                Feature feature;
                if (!other.Grid.Intersect(ref local, out feature))
                    continue;
                Contact contact = pool.Fetch();
                contact.Position = vertex;
                contact.Normal = feature.Normal;
                Calculator.RotateVector(ref contact.Normal, other.Body.Rotation);
                contact.Normal *= -sign;
                contact.Separation = feature.Distance;
                contact.Id = i * 2 + side;
                contact.NormalImpulse = 0;
                contact.TangentImpulse = 0;
                contactList.Add(contact);
            }
        }

        public bool Intersect(Geom geom, ref Vector2 point)
        {
            Vector2 local = geom.ToLocal(point);
            Feature feature;
            return geom.Grid.Intersect(ref local, out feature);
        }
    }
}
