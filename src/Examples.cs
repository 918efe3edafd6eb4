namespace Physics_Playground
{
    /// <summary>
    /// The six example scenes of ExamplesMenu (ids 1 to 6), built into the sandbox's lists.
    /// </summary>
    public static class Examples
    {
        public static void Load(Game1 game, int example)
        {
        }
    }
}
