// Stands in for the Xbox 360 pad on machines without one: the real pad's state when one is
// connected, otherwise, for player one, a pad state read from the keyboard (keys in the README).
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public static class GamePad
    {
        // Each key and the pad button it presses.
        private static readonly Keys[] buttonKeys = { Keys.Enter, Keys.Space, Keys.Escape, Keys.Back, Keys.P, Keys.Tab,
            Keys.I, Keys.K, Keys.J, Keys.L };
        private static readonly Buttons[] keyButtons = { Buttons.A, Buttons.A, Buttons.B, Buttons.B, Buttons.Start, Buttons.Start,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            GamePadState pad = Microsoft.Xna.Framework.Input.GamePad.GetState(playerIndex);
            if (pad.IsConnected || playerIndex != PlayerIndex.One)
                return pad;

            KeyboardState keyboard = Keyboard.GetState();
            Buttons buttons = 0;
            for (int i = 0; i < buttonKeys.Length; i++)
                if (keyboard.IsKeyDown(buttonKeys[i]))
                    buttons |= keyButtons[i];

            // Arrows move the left stick, W/A/S/D the right; up is +Y as on the pad.
            return new GamePadState(Stick(keyboard, Keys.Left, Keys.Right, Keys.Down, Keys.Up),
                Stick(keyboard, Keys.A, Keys.D, Keys.S, Keys.W), 0f, 0f, buttons);
        }

        private static Vector2 Stick(KeyboardState keyboard, Keys left, Keys right, Keys down, Keys up)
        {
            return new Vector2((keyboard.IsKeyDown(right) ? 1f : 0f) - (keyboard.IsKeyDown(left) ? 1f : 0f),
                (keyboard.IsKeyDown(up) ? 1f : 0f) - (keyboard.IsKeyDown(down) ? 1f : 0f));
        }
    }
}
