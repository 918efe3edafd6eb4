// Namespaces that the game's files import; their types live in Physics_Playground.
namespace AgonistPhysics { }
namespace FarseerPhysics.Dynamics { }
namespace FarseerPhysics.Dynamics.Joints { }
namespace FarseerPhysics.Dynamics.Springs { }
namespace FarseerPhysics.Factories { }
namespace FarseerPhysics.Collision { }
namespace FarseerPhysics.Collisions { }
namespace FarseerPhysics.Common.Decomposition { }
namespace FarseerPhysics.Controllers { }
