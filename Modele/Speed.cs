namespace Modele
{
    /// <summary>
    /// Speed in 2D space (component on each axe)
    /// </summary>
    public class Speed
    {
        /// <summary>horizontal speed</summary>
        public double X;
        /// <summary>altitude speed</summary>
        public double H;

        /// <summary>helper constructor</summary>
        public Speed() { X = H = 0; }

        /// <summary>
        /// helper constructor setting speed with provided components
        /// </summary>
        public Speed(double iX, double iH) { X = iX; H = iH; }

        /// <summary>
        /// addition of speed
        /// </summary>
        /// <param name="s">speed to add</param>
        public void Add(Speed s)
        {
            // Mutates this speed in place; callers must hold their own instance to avoid changing
            // a shared one.
            X += s.X;
            H += s.H;
        }
    }
}
