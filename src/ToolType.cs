/*
 * Lists twelve tool modes, covering selection, dragging, rotation, shape creation, hinges, joints,
 * springs and erasing.
 */
namespace Physics_Playground
{
    public enum ToolType
    {
        SelectObject,
        SelectJoint,
        SelectSpring,
        Drag,
        Rotate,
        Circle,
        Rectangle,
        Polygon,
        Hinge,
        Joint,
        Spring,
        Erase
    }
}
