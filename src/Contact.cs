namespace Physics_Playground
{
    public class Contact { }
}
