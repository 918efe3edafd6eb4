using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Physics_Playground
{
    /// <summary>
    /// Helper class represents a single entry in a MenuScreen. By default this
    /// just draws the entry text string, but it can be customized to display menu
    /// entries in different ways. Subclasses override Select to react
    /// when the menu entry is chosen.
    /// </summary>
    public class MenuEntry
    {
        #region Fields

        protected string Text;        
        private SpriteFont SpriteFont;

        /// <summary>
        /// Tracks a fading selection effect on the entry.
        /// </summary>
        /// <remarks>
        /// The entries transition out of the selection effect when they are deselected.
        /// </remarks>
        float selectionFade;
        #endregion

        public MenuEntry(string text, SpriteFont spriteFont)
        {
            Text = text;
            SpriteFont = spriteFont;
        }

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(bool isSelected, GameTime gameTime)
        {
            // The fade moves 4 units per second, so a full fade takes 0.25 s. At 60 fps that is
            // about 0.067 per frame.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            // selectionFade is kept within 0..1.
            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1f);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0f);
        }

        public virtual void Draw(SpriteBatch spriteBatch, Vector2 position,
                                 bool isSelected, GameTime gameTime)
        {
            Color color = isSelected ? Color.Red : Color.Black;

            // Pulsate the size of the selected menu entry.
            double time = gameTime.TotalGameTime.TotalSeconds;
            // Sin + 1 ranges from 0 to 2 with a period of 2π/6, about 1.05 s.
            float pulsate = (float)Math.Sin(time * 6) + 1;

            // A fully selected entry scales between 1.0 and 1.1. Once its fade reaches 0 it draws
            // at 1.0.
            float scale = 1f + pulsate * 0.05f * selectionFade;

            // Draw text, centered on the middle of each line.
            Vector2 origin = new Vector2(0, SpriteFont.LineSpacing / 2);

            spriteBatch.DrawString(SpriteFont, Text, position, color, 0,
                origin, scale, SpriteEffects.None, 0);            
        }

        /// <summary>
        /// Does nothing by default. Subclasses change the screen or example through the ref
        /// parameters.
        /// </summary>
        public virtual void Select(ref ScreenState screenState, ref int exampleSelection) { }
    }
}
