namespace Physics_Playground
{
    public class Motor
    {
        public bool On;
        public float Speed;
        public float Strength;
        public Direction Direction;
        public Motor(bool on) { On = on; }
    }
}
