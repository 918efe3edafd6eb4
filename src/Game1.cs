using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        public List<GameObject> gameObjects = new List<GameObject>();
        public List<GameObject> levelObjects = new List<GameObject>();
        public List<GameJoint> gameJoints = new List<GameJoint>();
        public List<GameSpring> gameSprings = new List<GameSpring>();

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
        }

        public bool ObjectIsRemovable(int index)
        {
            return !levelObjects.Contains(gameObjects[index]);
        }
    }
}
