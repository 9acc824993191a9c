using System;
using System.Collections.Generic;

namespace Modele
{
    /// <summary>
    /// Defines a glider aile
    /// </summary>
    public class Aile
    {
        /// <summary>speed characteristics, sampled for speed interpolation</summary>
        private List<KeyValuePair<double, double>> known;

        /// <summary>characteristics of the wing</summary>
        private Speed[] caracteristique;

        /// <summary>
        /// helper constructor instanciating a wing with given characteristics
        /// </summary>
        /// <param name="carac">
        /// horizontal and altitude speed characteristics, order by sinking speed
        /// </param>
        public Aile(Speed[] carac)
        {
            // Copies the array so later changes to the caller's array do not alter the wing,
            // though the Speed objects are shared.
            Caracteristique = new Speed[carac.Length];
            carac.CopyTo(this.Caracteristique, 0);
            Convert();
        }

        /// <summary>
        /// helper constructor instanciating a wing with given characteristics
        /// </summary>
        public Aile()
        {
            // Default speed curve with four points ordered by increasing horizontal air speed, given in
            // km/h and converted to m/s.
            Caracteristique = new Speed[4];
            Caracteristique[0] = new Speed(24 / 3.6, -2);
            Caracteristique[1] = new Speed(31 / 3.6, -0.9);
            Caracteristique[2] = new Speed(39 / 3.6, -1.1);
            Caracteristique[3] = new Speed(58 / 3.6, -1.8);
            Convert();
        }

        /// <summary>
        /// Convert user friendly sinking speed characteristics into optimized
        /// computation brake values characteristics.
        /// </summary>
        private void Convert()
        {
            // Builds spline samples keyed by horizontal speed with sink speed as value; keys must
            // be ascending for interpolation.
            known = new List<KeyValuePair<double, double>>();
            foreach (Speed sp in Caracteristique)
            {
                known.Add(new KeyValuePair<double, double>(sp.X, sp.H));
            }
        }

        /// <summary>
        ///  Proj speed characteristics for simple brake command value
        /// </summary>
        /// <param name="commande">simple brake value in range [-1 .. 1]</param>
        /// <returns>2d speed for given brake command value</returns>
        public Speed AirSpeed(double commande) 
        {
            // Maps command -1 to ct 0 and 1 to ct 1, so -1 gives the last (fastest) point and 1
            // the first (slowest).
            double ct = (commande + 1) / 2;
            // Linear blend of the end speeds, e.g. command 0 with the default wing gives
            // (6.667+16.111)/2 = 11.389.
            double commandeX = Caracteristique[0].X * ct + Caracteristique[Caracteristique.Length - 1].X * (1 - ct);
            // Sink speed comes from the spline through all curve points, not just the two ends.
            double speedH = Spline.Value(known, commandeX);
            return new Speed(commandeX, speedH);
        }

        /// <summary>
        /// Speed characteristics for this wing
        /// </summary>
        public Speed[] Caracteristique {
            get { return caracteristique; }
            private set { caracteristique = value; }
        }
    }
}
