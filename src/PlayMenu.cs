/*
 * Builds a one-row menu with Puzzle Mode, Sandbox Mode and Back entries and handles its gamepad
 * input. HandleInput acts only on buttons that are down now but were up in the previous state, so
 * holding a button fires once. Left and right move the selection and wrap at both ends. A calls
 * the highlighted entry's Select, which writes the next screen through the ref parameter. B goes
 * back to the main menu. Puzzle Mode leads to level selection and Sandbox Mode to the load screen.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    public class PlayMenu : MenuScreen
    {
        public PlayMenu() : base("Main Menu") 
        {
            Add(new PuzzleModeEntry());
            Add(new SandboxModeEntry());
            Add(new BackEntry());
        }

        public override void HandleInput(GamePadState currInput, GamePadState prevInput, ref ScreenState screenState, ref int exampleSelection)
        {
            if (currInput.IsButtonDown(Buttons.LeftThumbstickLeft) && prevInput.IsButtonUp(Buttons.LeftThumbstickLeft) ||
                currInput.IsButtonDown(Buttons.DPadLeft) && prevInput.IsButtonUp(Buttons.DPadLeft))
            {
                Global.soundBank.PlayCue("menu_move");
                selectedEntry--;
                // Wraps from the first entry to the last: with three entries, 0 becomes 2.
                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            if (currInput.IsButtonDown(Buttons.LeftThumbstickRight) && prevInput.IsButtonUp(Buttons.LeftThumbstickRight) ||
                currInput.IsButtonDown(Buttons.DPadRight) && prevInput.IsButtonUp(Buttons.DPadRight))
            {
                Global.soundBank.PlayCue("menu_move");
                selectedEntry++;
                // Wraps from past the last entry back to 0.
                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            // A comes first: if A and B are both newly pressed in the same frame, only A's Select
            // runs.
            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
            {
                Global.soundBank.PlayCue("menu_select2");
                menuEntries[selectedEntry].Select(ref screenState, ref exampleSelection);
            }
            else if (currInput.IsButtonDown(Buttons.B) && prevInput.IsButtonUp(Buttons.B))
            {
                screenState = ScreenState.MainMenu;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            Vector2 position = new Vector2(170, 385);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool selected = i == selectedEntry;

                menuEntries[i].Draw(spriteBatch, position, selected, gameTime);

                // The first step is 370 and later steps are 410, so the three entries start at X
                // 170, 540 and 950, all at Y 385.
                if (i == 0)
                {
                    position.X += 370;
                }
                else
                {
                    position.X += 410;
                }
            }
        }
    }

    internal class PuzzleModeEntry : MenuEntry
    {
        public PuzzleModeEntry()
            : base("Puzzle Mode", Global.MenuFont)
        { }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.LevelSelection;
        }
    }

    internal class SandboxModeEntry : MenuEntry
    {
        public SandboxModeEntry()
            : base("Sandbox Mode", Global.MenuFont)
        { }

        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            screenState = ScreenState.Load;
        }
    }
}
