namespace Physics_Playground
{
    /// <summary>
    /// A motor that spins its object while On; GameObject.UpdateMotor applies it. Speed is the
    /// spin rate in radians per second it drives up to, Strength the torque.
    /// </summary>
    public class Motor
    {
        public bool On;
        public float Speed = 5;
        public float Strength = 1000000;
        public Direction Direction = Direction.Clockwise;

        public Motor(bool on)
        {
            On = on;
        }

        /// <summary>
        /// A motor of its own with the same settings, for a copied object.
        /// </summary>
        public Motor Copy()
        {
            return (Motor)MemberwiseClone();
        }
    }
}
