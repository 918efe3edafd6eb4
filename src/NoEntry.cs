namespace Physics_Playground
{
    public class NoEntry : MenuEntry
    {
        public NoEntry() : base("No", Global.MenuFont) { }
    }
}
