/*
 * Holds an ordered list of MenuEntry items with one highlighted index, turns gamepad presses into
 * selection moves, activation or back-navigation, and draws the entries in a column under a title.
 * HandleInput changes the caller's ScreenState and example selection by reference: A hands off to
 * the highlighted entry's Select, and B maps the current state to a parent state. Update and Draw
 * both pass each entry whether it is highlighted, so the entry can advance its fade and draw
 * itself red and pulsing. Subclasses fill the list through Add in their constructors and may
 * override Draw or HandleInput.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class MenuScreen
    {
        #region Fields

        // Entries in this menu.
        protected List<MenuEntry> menuEntries = new List<MenuEntry>();
        /// <summary>
        /// Index into menuEntries of the highlighted entry, starting at 0; while the list has
        /// entries, the wrapping in HandleInput keeps it in 0 to Count-1.
        /// </summary>
        protected int selectedEntry = 0;

        protected string menuTitle;

        protected SpriteFont titleFont;
        #endregion

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;

            titleFont = Global.MenuFont;
        }

        /// <summary>
        /// Each button acts only on the frame it goes from up to down (down now, up last frame), so
        /// holding it moves or selects once; up and down are tested in the same call, so pressing
        /// both on one frame moves back and then forward again.
        /// </summary>
        public virtual void HandleInput(GamePadState currInput, GamePadState prevInput, 
            ref ScreenState screenState, ref int exampleSelection)
        {
            // Move to the previous menu entry?
            if ((currInput.IsButtonDown(Buttons.DPadUp) && prevInput.IsButtonUp(Buttons.DPadUp))
                || (currInput.IsButtonDown(Buttons.LeftThumbstickUp) && prevInput.IsButtonUp(Buttons.LeftThumbstickUp)))
            {
                Global.soundBank.PlayCue("menu_move");                
                // With 3 entries and index 0, the decrement gives -1, which wraps to 2.
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            // Move to the next menu entry?
            if ((currInput.IsButtonDown(Buttons.DPadDown) && prevInput.IsButtonUp(Buttons.DPadDown)) 
                || (currInput.IsButtonDown(Buttons.LeftThumbstickDown) && prevInput.IsButtonUp(Buttons.LeftThumbstickDown)))
            {
                Global.soundBank.PlayCue("menu_move");
                selectedEntry++;

                // With 3 entries and index 2, the increment gives 3, which wraps to 0.
                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            // Accept or cancel the menu?
            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
            {                              
                Global.soundBank.PlayCue("menu_select2");
                // Select may set screenState and exampleSelection through the references; the base
                // MenuEntry.Select leaves both unchanged.
                menuEntries[selectedEntry].Select(ref screenState, ref exampleSelection);
            }
            else if (currInput.IsButtonDown(Buttons.B) && prevInput.IsButtonUp(Buttons.B))
            {
                // B goes to a parent state: Examples and Options to MainMenu, Load to PlayMenu,
                // SandboxHelp and Save to Pause, Pause to Sandbox, LevelPause to LevelPlay; any
                // other state is left unchanged.
                if(screenState == ScreenState.Examples || screenState == ScreenState.Options)
                {
                    screenState = ScreenState.MainMenu;
                }
                else if(screenState == ScreenState.Load)
                {
                    screenState = ScreenState.PlayMenu;
                }
                else if (screenState == ScreenState.SandboxHelp)
                {
                    screenState = ScreenState.Pause;
                }
                else if(screenState == ScreenState.Pause)
                {
                    screenState = ScreenState.Sandbox;
                }
                else if (screenState == ScreenState.Save)
                {
                    screenState = ScreenState.Pause;
                }
                else if (screenState == ScreenState.LevelPause)
                {
                    screenState = ScreenState.LevelPlay;
                }
            }
        }        

        /// <summary>
        /// Each entry's selectionFade rises toward 1 while highlighted and falls toward 0
        /// otherwise, at 4 per second of elapsed game time.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Update each nested MenuEntry object.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool isSelected = (i == selectedEntry);
                menuEntries[i].Update(isSelected, gameTime);
            }
        }

        /// <summary>
        /// Entries start at (520, 200) and step 60 pixels down, so the third sits at y 320; the
        /// title is drawn last at (550, 90), scaled 1.25 with a zero origin.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Draw each menu entry in turn.
            Vector2 position = new Vector2(520, 200);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = (i == selectedEntry);

                menuEntry.Draw(spriteBatch, position, isSelected, gameTime);

                position.Y += 60;
            }
                        
            // Draw the menu title
            Vector2 titlePosition = new Vector2(550, 90);
            Color titleColor = Color.Black;
            float titleScale = 1.25f;

            spriteBatch.DrawString(titleFont, menuTitle, titlePosition, titleColor, 0, Vector2.Zero, titleScale, SpriteEffects.None,0);
        }

        /// <summary>
        /// Only the highlight moves back to the first entry; the entries' fade values are left as
        /// they are and settle over later updates.
        /// </summary>
        public void Reset()
        {
            selectedEntry = 0;
        }

        #region Public and Protected Methods

        /// <summary>
        /// Entries are shown and navigated in the order they are added.
        /// </summary>
        protected void Add(MenuEntry menuEntry)
        {
            menuEntries.Add(menuEntry);
        }        

        #endregion
    }
}
