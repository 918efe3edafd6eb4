using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex) { return Microsoft.Xna.Framework.Input.GamePad.GetState(playerIndex); }
    }
}
