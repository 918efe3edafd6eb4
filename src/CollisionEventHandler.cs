/*
 * Declares a callback type that takes two geometries and their ContactList and returns a bool.
 */
namespace Physics_Playground
{
    public delegate bool CollisionEventHandler(Geom geometry1, Geom geometry2, ContactList contactList);
}
