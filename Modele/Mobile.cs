using System.Linq;

namespace Modele
{
    /// <summary>
    /// Defines a mobile object in time and space
    /// </summary>
    public class Mobile
    {
        /// <summary>position in space</summary>
        public Point P;
        /// <summary>speed in space</summary>
        public Speed V;
        /// <summary>time</summary>
        public double T;

        /// <summary>
        /// Move object until given time point
        /// </summary>
        /// <param name="next">time point to which object shall be move from current time</param>
        public void Forward(double next)
        {
            // Never moves backward in time; a target time at or before T leaves the object
            // unchanged.
            if (next <= T) return;
            double t = next - T;
            // Straight-line motion at constant speed, e.g. X=0, V.X=10 and 3 s later gives X=30.
            P.X += V.X * t;
            P.H += V.H * t;
            T = next;
        }

        /// <summary>
        /// Make a copy of the object in time and space
        /// </summary>
        /// <returns>copy of the object in time and space</returns>
        public Mobile Copy()
        {
            // Deep copy of position and speed so later moves of the original do not alter stored
            // samples.
            Mobile dest = new Mobile();
            dest.P = new Point(P.X, P.H);
            dest.V = new Speed(V.X, V.H);
            dest.T = T;
            return dest;
        }
    }
}
