/*
 * Builds the Options screen from sensitivity and music entries in the menu font, followed by a
 * back entry.
 */
namespace Physics_Playground
{
    public class OptionsMenu : MenuScreen
    {
        public OptionsMenu()
            : base("Options")
        {
            MenuEntry sensitivity = new SensitivityEntry(Global.MenuFont);
            MenuEntry music = new MusicEntry(Global.MenuFont);

            MenuEntry back = new BackEntry();

            Add(sensitivity);
            Add(music);
            Add(back);
        }
    }
}
