namespace Microsoft.Xna.Framework.Storage { }
namespace Microsoft.Xna.Framework.GamerServices { }
