namespace Modele
{
    /// <summary>
    /// Defines a 2D segment (straight line with bound)
    /// </summary>
    public class Segment
    {
        /// <summary>first bounding point of the segment</summary>
        public Point A;
        /// <summary>second bounding point of the segment</summary>
        public Point B;
        /// <summary>helper constructor defining bounding points</summary>
        /// <param name="iA">first bounding point of the segment</param>
        /// <param name="iB">second bounding point of the segment</param>
        public Segment(Point iA, Point iB)
        {
            // Stores the point references as given, so later changes to those points move the
            // segment too.
            A = iA;
            B = iB;
        }
    }
}
