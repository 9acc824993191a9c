namespace Modele
{
    /// <summary>
    /// Defines a wind area in space
    /// </summary>
    public class Zone
    {
        /// <summary>horizontal position of the upper left hand corner of the zone</summary>
        public double Xhile;
        /// <summary>horizontal position of the upper right hand corner of the zone</summary>
        public double Xhiri;
        /// <summary>horizontal position of the lower left hand corner of the zone</summary>
        public double Xlole;
        /// <summary>horizontal position of the lower right hand corner of the zone</summary>
        public double Xlori;

        /// <summary>altitude position of the upper bounding of the zone</summary>
        public double Hhi;
        /// <summary>altitude position of the lower bounding of the zone</summary>
        public double Hlo;

        /// <summary>wind speed in this zone</summary>
        public Speed Vent;

        /// <summary>
        /// helper constructor, instanciating a wind zone
        /// </summary>
        /// <param name="le">horizontal position of the left of the zone</param>
        /// <param name="ri">horizontal position of the right of the zone</param>
        /// <param name="lo">altitude position of the lower limit of the zone</param>
        /// <param name="hi">altitude position of the upper limit of the zone</param>
        public Zone(double le, double ri, double lo, double hi)
        {
            // Top and bottom corners start equal, so zones built here are rectangles.
            Xhile = le;
            Xhiri = ri;
            Xlole = le;
            Xlori = ri;
            Hhi = hi;
            Hlo = lo;
            Vent = new Speed(0, 0);
            // Border segments are built once from the corner fields; changing corners later leaves
            // them stale.
            SetSegs();
        }

        /// <summary>
        /// Check if the given point is inside the zone
        /// </summary>
        /// <param name="p">the point to check if included in this zone</param>
        /// <returns>true is given point is in this zone</returns>
        public bool Inside(Point p)
        {
            // Strict comparisons: a point exactly on a border belongs to no zone, and only the
            // lower corners are tested.
            return p.X > Xlole && p.X < Xlori && p.H > Hlo && p.H < Hhi;
        }

        /// <summary>
        /// Define the lower bounding of the zone
        /// </summary>
        public Segment SegLo { get; private set; }

        /// <summary>
        /// Define the upper bounding of the zone
        /// </summary>
        public Segment SegHi { get; private set; }

        /// <summary>
        /// Define the left bounding of the zone
        /// </summary>
        public Segment SegLe { get; private set; }

        /// <summary>
        /// Define the right bounding of the zone
        /// </summary>
        public Segment SegRi { get; private set; }

        /// <summary>
        /// set straight line bounding, given the corners.
        /// </summary>
        private void SetSegs()
        {
            // Each border runs from its lower or left corner, the order the crossing-time test
            // measures from.
            SegLo = new Segment(
                new Point(Xlole, Hlo),
                new Point(Xlori, Hlo));
            SegHi = new Segment(
                new Point(Xhile, Hhi),
                new Point(Xhiri, Hhi));
            SegLe = new Segment(
                new Point(Xlole, Hlo),
                new Point(Xhile, Hhi));
            SegRi = new Segment(
                new Point(Xlori, Hlo),
                new Point(Xhiri, Hhi));
        }
    }
}
