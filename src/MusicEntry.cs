namespace Physics_Playground
{
    class MusicEntry : MenuEntry
    {
        public MusicEntry(Microsoft.Xna.Framework.Graphics.SpriteFont spriteFont)
            : base("Music: On", spriteFont)
        {

        }

        /// <summary>
        /// The parameters are unused; this only flips the shared Global.MusicOn flag.
        /// </summary>
        public override void Select(ref ScreenState screenState, ref int exampleSelection)
        {
            //Reverses value of Global.Music when toggeled with controller or keyboard
            Global.MusicOn = !Global.MusicOn;
        }

        //Update Text to reflect the state of music.
        public override void Update(bool isSelected, Microsoft.Xna.Framework.GameTime gameTime)
        {
            // Reading the flag every frame keeps the label right even when MusicOn changes outside
            // this entry.
            if (Global.MusicOn)
                Text = "Music: On";
            else
                Text = "Music: Off";
            base.Update(isSelected, gameTime);
        }
    }
}
