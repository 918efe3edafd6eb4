/*
 * Builds the Examples menu from six example entries numbered 1 to 6, then a back entry, and shows
 * them in the order they are added.
 */
namespace Physics_Playground
{
    public class ExamplesMenu : MenuScreen
    {
        public ExamplesMenu()
            : base("Examples")
        {
            MenuEntry ex1 = new ExampleSelectionEntry("Contraption", 1);
            MenuEntry ex2 = new ExampleSelectionEntry("Catapult", 2);
            MenuEntry ex3 = new ExampleSelectionEntry("Tank and Car", 3);
            MenuEntry ex4 = new ExampleSelectionEntry("Soft-Body", 4);
            MenuEntry ex5 = new ExampleSelectionEntry("Explosion", 5);
            MenuEntry ex6 = new ExampleSelectionEntry("Spring Gun", 6);

            // The back entry is added after the examples, so it is always the final item.
            MenuEntry back = new BackEntry();

            Add(ex1);
            Add(ex2);
            Add(ex3);
            Add(ex4);
            Add(ex5);
            Add(ex6);
            Add(back);
        }
    }
}
