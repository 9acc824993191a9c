namespace Modele
{
    /// <summary>position in 2D space</summary>
    public class Point
    {
        /// <summary>horizontal position</summary>
        public double X;
        /// <summary>altitude position</summary>
        public double H;

        /// <summary>helper constructor</summary>
        public Point() { X = H = 0; }

        /// <summary>
        /// helper constructor setting point with provided coordinates
        /// </summary>
        public Point(double iX, double iH) { X = iX; H = iH; }

        /// <summary>
        /// substraction for vectoriel computation
        /// </summary>
        public static Point operator -(Point a, Point b)
        {
            // Component-wise difference; used to build the vector from a segment start to the
            // mobile position.
            return new Point(a.X - b.X, a.H - b.H);
        }

        /// <summary>
        /// product for vectoriel computation
        /// </summary>
        public static double operator *(Point a, Point b)
        {
            // Dot product of the two vectors as a plain double, which the intersection test
            // divides by.
            return a.X * b.X + a.H * b.H;
        }
    }
}
