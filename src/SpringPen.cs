using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    /// <summary>
    /// Joins two objects with a spring. The two ends are picked by a JointPen: A gathers the
    /// objects under the cursor, the D-pad cycles them, and A again fixes the end at the cursor.
    /// The pin joint it then makes is swapped for a spring on the same bodies and anchors.
    /// </summary>
    public class SpringPen : Tool
    {
        private Game1 Game;
        private JointPen jointPen;
        private Rectangle defaultRectangle = new Rectangle(270, 0, 30, 30);

        public SpringPen(Game1 game)
        {
            Game = game;
            jointPen = new JointPen(game);
        }

        public void HandleInput(Game1 game, GamePadState currInput, GamePadState prevInput, float dt)
        {
            int count = game.gameJoints.Count;
            jointPen.HandleInput(game, currInput, prevInput, dt);

            if (game.gameJoints.Count > count)
            {
                GamePinJoint gamePinJoint = (GamePinJoint)game.gameJoints[count];
                gamePinJoint.Remove();
                game.gameJoints.RemoveAt(count);
                game.gameSprings.Add(new GameSpring(gamePinJoint.Body1, gamePinJoint.Body2,
                    gamePinJoint.pinJoint.Anchor1, gamePinJoint.pinJoint.Anchor2));
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (jointPen.index1 != -1)
                Global.DrawSpring(spriteBatch, Camera.GetLocalPosition(Game.gameObjects[jointPen.index1].Body.Position) + jointPen.tempVector, Cursor.Position);
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);
        }

        public void Reset(Game1 game)
        {
            jointPen.Reset(game);
        }
    }
}
