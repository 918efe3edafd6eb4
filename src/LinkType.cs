/*
 * Lists four ways to link bodies: revolute, pin or slider joints, or a linear spring.
 */
namespace Physics_Playground
{
    public enum LinkType
    {
        RevoluteJoint,
        PinJoint,
        SliderJoint,
        LinearSpring
    }
}
