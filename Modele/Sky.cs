using System;
using System.Collections.Generic;
using System.Linq;

namespace Modele
{
    /// <summary>
    /// Defines a sky (air) in which the glider is flying
    /// </summary>
    public class Sky
    {
        /// <summary>bounded area to simulate (horizontal/left)</summary>
        public static double clipMinX = -1.0;
        /// <summary>bounded area to simulate (horizontal/right)</summary>
        public static double clipMaxX = 10000;
        /// <summary>bounded area to simulate (lower limit)</summary>
        public static double clipMinH = -1.0;
        /// <summary>bounded area to simulate (upper limit)</summary>
        public static double clipMaxH = 3000;

        /// <summary>
        /// list of wind areas in the sky
        /// </summary>
        public List<Zone> mZones;

        /// <summary>segment for lower bounding of the area to simulate</summary>
        Segment mSegLo;
        /// <summary>segment for upper bounding of the area to simulate</summary>
        Segment mSegHi;
        /// <summary>segment for left bounding of the area to simulate</summary>
        Segment mSegLe;
        /// <summary>segment for right bounding of the area to simulate</summary>
        Segment mSegRi;

        /// <summary>wind speed value, it complement the wind speed out of zone areas.</summary>
        public Speed mVent;

        /// <summary>
        /// helper constructor instanciating a new sky for flight to simulate
        /// </summary>
        public Sky()
        {
            // The clip bounds are static, so the boundary segments use whatever values are set
            // when the sky is built.
            mZones = new List<Zone>(10);
            mVent = new Speed();

            Point o = new Point(Sky.clipMinX, Sky.clipMinH);
            Point d = new Point(Sky.clipMaxX, Sky.clipMinH);
            Point i = new Point(Sky.clipMinX, Sky.clipMaxH);
            Point j = new Point(Sky.clipMaxX, Sky.clipMaxH);

            // Boundary segments let a crossing with the edge of the simulated area count as a stop
            // event.
            mSegLo = new Segment(o, d);
            mSegHi = new Segment(i, j);
            mSegLe = new Segment(o, i);
            mSegRi = new Segment(d, j);
        }

        /// <summary>
        /// Simulate a flight in this sky for a glider with a pilot (stategy) and a wing (characteristics)
        /// </summary>
        /// <param name="alt">starting altitude for the flight</param>
        /// <param name="pilote">the pilot that controls the glider's wing</param>
        /// <param name="aile">the wing, defining glider's air speed characteristics</param>
        /// <returns>recorded trajectory from this flight</returns>
        public Trajet Fly(double alt, Pilote pilote, Aile aile)
        {
            Trajet t = new Trajet();
            Mobile m = new Mobile();
            // Flight starts at horizontal position zero, time zero, with a placeholder speed
            // replaced on the first step.
            m.P = new Point(0, alt);
            m.V = new Speed(10, -2);
            t.Append(m.Copy());
            // Caps the flight at 299 steps so a run that never leaves the area still ends.
            int stepsLeft = 300;
            while (--stepsLeft > 0 && Inside(m.P))
            {
                // retrieve wind at current position
                Speed svent;
                // Wind is read at the current position, which sits just past a border so it falls
                // inside the new zone.
                Wind(m.P, out svent);

                // up-date pilot information
                double commande = pilote.Commande(svent);

                // up-date wing air speed information
                Speed airSpeed = aile.AirSpeed(commande);

                // compute mobile position at next event 
                //  (border crossing, change wind zone)
                m.V = airSpeed;
                // Ground speed is air speed plus wind; AirSpeed returns a new object, so adding in
                // place is local.
                m.V.Add(svent);
                MoveNext(m);

                // Appended as a copy because m keeps moving; Trajet may still drop it by the
                // five-second rule.
                t.Append(m.Copy());
            }
            // whole sky has been simulated
            return t;
        }

        /// <summary>
        /// Retrieve the wind zone object for a given point
        /// </summary>
        /// <param name="point">the point</param>
        /// <returns>the wind zone this point is in, null if not in any wind zone</returns>
        public Zone ZoneContaining(Point point)
        {
            // Returns the first matching zone in list order, even when zones overlap.
            foreach (Zone z in mZones)
            {
                if (z.Inside(point))
                    return z;
            }
            return null;
        }

        /// <summary>
        /// check is given point is in the Sky zone of simulation
        /// </summary>
        /// <param name="p">the point</param>
        /// <returns>true if point is in the Sky zone of simulation</returns>
        private bool Inside(Point p)
        {
            // Strict bounds: reaching an edge exactly ends the flight loop.
            return p.X > Sky.clipMinX && p.X < Sky.clipMaxX
                && p.H > Sky.clipMinH && p.H < Sky.clipMaxH;
        }

        /// <summary>
        /// check what is the wind speed at given point
        /// </summary>
        /// <param name="p">the point to get wind on</param>
        /// <param name="v">wind speed</param>
        private void Wind(Point p, out Speed v)
        {
            // Overlapping zones add their winds; the general wind applies only outside every zone.
            v = new Speed();
            bool done = false;
            // compute sum of all zone overlapping point
            foreach(Zone z in mZones)
            {
                if (z.Inside(p))
                {
                    done = true;
                    v.Add(z.Vent);
                }
            }
            // complete with general wind if not yet comuted wind
            // not included in any zone
            if (!done)
                v.Add(mVent);
        }

        /// <summary>
        /// Move given mobile position in time and space until next event on this moblie trajectory.
        /// </summary>
        /// <param name="p">mobile which needs to reach next event in sky</param>
        private void MoveNext(Mobile p)
        {
            double eta;
            // Sentinel far in the future; if no border lies ahead, the mobile is not moved at all.
            double toNext = p.T + 2000000.0;
            foreach (Zone z in mZones)
            {
                eta = ETA(p, z.SegLo);
                // Only crossings strictly ahead in time are candidates; the earliest one wins.
                if (eta > 0 && eta < toNext)
                    toNext = eta;

                eta = ETA(p, z.SegHi);
                if (eta > 0 && eta < toNext)
                    toNext = eta;

                eta = ETA(p, z.SegRi);
                if (eta > 0 && eta < toNext)
                    toNext = eta;

                eta = ETA(p, z.SegLe);
                if (eta > 0 && eta < toNext)
                    toNext = eta;
            }
            // The simulation area edges compete with zone borders for the next event.
            eta = ETA(p, mSegLo);
            if (eta > 0 && eta < toNext)
                toNext = eta;

            eta = ETA(p, mSegHi);
            if (eta > 0 && eta < toNext)
                toNext = eta;

            eta = ETA(p, mSegRi);
            if (eta > 0 && eta < toNext)
                toNext = eta;

            eta = ETA(p, mSegLe);
            if (eta > 0 && eta < toNext)
                toNext = eta;

            // 0.1s offset from event, sorry we are working with computer!
            if (toNext < p.T + 1000000.0)
            {
                // Stepping 0.1 s past the crossing puts the mobile over the border, so the next
                // strict inside test sees the new zone.
                p.Forward(toNext + 0.1);
            }
        }

        /// <summary>
        /// compute time until next intersection between given mobile trajectory and
        /// the given segment.
        /// </summary>
        /// <param name="p">mobile trajectory</param>
        /// <param name="s">segment of intersection</param>
        /// <returns>the time until next intersection between the segment and mobile trajectory</returns>
        private double ETA(Mobile p, Segment s)
        {
            // inspirated from
            // http://mathworld.wolfram.com/Line-LineIntersection.html
            Point x1 = p.P - s.A;
            // Vector perpendicular to the ground speed, used to measure where along the segment
            // the path crosses.
            Point x2 = new Point(-p.V.H, p.V.X);
            // Normal of the segment, used to measure the travel time to the crossing.
            Point x3 = new Point(s.A.H - s.B.H, s.B.X - s.A.X);

            // Near zero means the path runs parallel to the segment, so there is no crossing.
            double num = (s.B - s.A) * x2;
            if (Math.Abs(num) < 1e-6)
                return -1;
            // Fraction along the segment from A to B; outside 0..1 the crossing misses the
            // segment.
            num = (x1 * x2) / num;
            if (num < 0 || num > 1)
                return -1;

            // Parallel case again, tested against the segment normal.
            num = new Point(p.V.X, p.V.H) * x3;
            if (Math.Abs(num) < 1e-6)
                return -1;
            // Negative result means the crossing is ahead in time; zero or positive means it is
            // now or behind.
            num = (x1 * x3) / num;
            if (num >= 0)
                return -1;
            // Turns the relative time into an absolute time, e.g. T=10 and num=-3 gives 13.
            return p.T - num;
        }
    }
}
