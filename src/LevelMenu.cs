/*
 * Shows a five-by-four grid of level tiles over a background image and lets a gamepad move a
 * highlight among the unlocked tiles. The constructor adds one level-loading entry per level, so
 * entry index i stands for level i + 1. HandleInput changes the inherited selectedEntry, and on A
 * or B it changes the screenState and exampleSelection passed in by reference. Draw reads
 * selectedEntry to place a pulsing highlight and covers each tile at or past
 * Global.LevelsUnlocked.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class LevelMenu : MenuScreen
    {
        /// <summary>
        /// Grid columns. Entry i sits in row i / width and column i % width, and the move checks
        /// and draw positions rely on width times height matching numLevels.
        /// </summary>
        int width = 5;
        int height = 4;
        int numLevels = 20;
        /// <summary>
        /// Highlight opacity, which Draw keeps between 0.2 and 0.45. dAlpha is its change per
        /// second and flips sign at each bound.
        /// </summary>
        float currAlpha = 0.2f;
        float dAlpha = 0.35f;

        public LevelMenu() : base("Select Level")
        {
            // Starting at 1 puts levels 1 to 20 in entries 0 to 19.
            for (int i = 1; i < 1 + numLevels; i++)
            {
                Add(new LoadLevelEntry(i));
            }
        }

        public override void HandleInput(GamePadState currInput, GamePadState prevInput,
            ref ScreenState screenState, ref int exampleSelection)
        {

            // Move up in the menu
            if ((currInput.IsButtonDown(Buttons.DPadUp) == true && prevInput.IsButtonUp(Buttons.DPadUp) == true) ||
                    (currInput.IsButtonDown(Buttons.LeftThumbstickUp) == true 
                     && prevInput.IsButtonUp(Buttons.LeftThumbstickUp) == true))
            {
                // Each direction fires only on the frame its button goes down, so holding it moves
                // one step. An index above 4 means the selection is not in the top row, and the
                // target index must also be below LevelsUnlocked.
                if (selectedEntry > width - 1)
                {
                    if (selectedEntry - width < Global.LevelsUnlocked)
                    {
                        Global.soundBank.PlayCue("menu_move"); 
                        selectedEntry -= width;
                    }
                }
            }
            // Move down in the menu
            if ((currInput.IsButtonDown(Buttons.DPadDown) == true && prevInput.IsButtonUp(Buttons.DPadDown) == true) ||
                     (currInput.IsButtonDown(Buttons.LeftThumbstickDown) == true && 
                     prevInput.IsButtonUp(Buttons.LeftThumbstickDown) == true))
            {
                // An index below 15 means the selection is not in the bottom row. With 12 levels
                // unlocked, moving down from 6 to 11 is allowed but moving from 7 to 12 is not.
                if (selectedEntry < width * (height - 1))
                {
                    if (selectedEntry + width < Global.LevelsUnlocked)
                    {
                        Global.soundBank.PlayCue("menu_move"); 
                        selectedEntry += width;
                    }
                }
            }
            // Move left in the menu
            if ((currInput.IsButtonDown(Buttons.DPadLeft) == true && prevInput.IsButtonUp(Buttons.DPadLeft) == true)
                || (currInput.IsButtonDown(Buttons.LeftThumbstickLeft) == true &&
                prevInput.IsButtonUp(Buttons.LeftThumbstickLeft) == true))
            {
                // Column 0 has no left neighbour, so the selection never wraps to the end of the
                // previous row.
                if (selectedEntry % width != 0)
                {
                    if (selectedEntry - 1 < Global.LevelsUnlocked)
                    {
                        Global.soundBank.PlayCue("menu_move"); 
                        selectedEntry -= 1;
                    }
                }
            }
            // Move right in the menu
            if ((currInput.IsButtonDown(Buttons.DPadRight) == true && prevInput.IsButtonUp(Buttons.DPadRight) == true)
                || (currInput.IsButtonDown(Buttons.LeftThumbstickRight) == true &&
                prevInput.IsButtonUp(Buttons.LeftThumbstickRight) == true))
            {
                // Column 4 has no right neighbour, so the selection never wraps to the next row.
                if (selectedEntry % width != width - 1)
                {
                    if (selectedEntry + 1 < Global.LevelsUnlocked)
                    {
                        Global.soundBank.PlayCue("menu_move"); 
                        selectedEntry += 1;
                    }
                }
            }

            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
            {
                Global.soundBank.PlayCue("menu_select2"); 
                menuEntries[selectedEntry].Select(ref screenState, ref exampleSelection);
                // This runs after Select, so exampleSelection ends as the zero-based entry index
                // whatever Select wrote.
                exampleSelection = selectedEntry;
            }
            else if (currInput.IsButtonDown(Buttons.B) && prevInput.IsButtonUp(Buttons.B))
            {
                // B goes back to the play menu only while the state is still LevelSelection.
                if (screenState == ScreenState.LevelSelection)
                {
                    screenState = ScreenState.PlayMenu;
                }
            }

        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            //random stuff just to make selected option seem kind of flashy
            currAlpha += dAlpha * (float) gameTime.ElapsedGameTime.TotalSeconds;
            if (currAlpha > 0.45f)
            {
                currAlpha = 0.45f;
                dAlpha = -dAlpha;
            }
            else if (currAlpha < 0.2f)
            {
                currAlpha = 0.2f;
                dAlpha = -dAlpha;
            }

            // The background is drawn first so the highlight and lock overlays appear on top of
            // it.
            spriteBatch.Draw(Global.AllLevelsTexture, Vector2.Zero, Color.White);

            //center the Rectangle around the selected option
            spriteBatch.Draw(Global.pixelTexture,
                new Rectangle(128 + (int)((selectedEntry % width) * 215.5f), 72 + (selectedEntry / width) * 149, 161, 129),
                new Color(Color.White, currAlpha));

            // Tiles start at (128, 72) and step 215.5 across and 149 down, and the column offset
            // is truncated. For example, entry 7 (column 2, row 1) gets a 161x129 box at (559,
            // 221).
            for (int i = Global.LevelsUnlocked; i < numLevels; i++)
            {
                spriteBatch.Draw(Global.pixelTexture,
                    new Rectangle(128 + (int)((i % width) * 215.5f), 72 + (i / width) * 149, 161, 129),
                    new Color(Color.Black, 0.75f));
                // With origin (15, 15), the lock is centred at offset (80, 65) inside its tile,
                // near the tile's middle.
                spriteBatch.Draw(Global.lockTexture,
                    new Vector2(208 + (i % width) * 215.5f, 137 + (i / width) * 149), null, Color.White, 0f,
                    new Vector2(15, 15), 1f, SpriteEffects.None, 0f);
            }


        }
    }
}
