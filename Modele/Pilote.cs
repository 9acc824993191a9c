using System.Collections.Generic;
using System.Diagnostics;

namespace Modele
{
    /// <summary>
    /// Defines a pilot, able to control the glider
    /// </summary>
    public class Pilote
    {
        /// <summary>command value for simple pilot</summary>
        private double cmd;

        /// <summary>set of speed to command value for pilot with delta speed thresholds</summary>
        private List<KeyValuePair<double, double>> known;

        /// <summary>
        /// helper constructor, instanciate a new simple pilot
        /// </summary>
        public Pilote()
        {
            // Constant pilot: always returns the stored command, zero here.
            cmd = 0;
            known = null;
        }

        /// <summary>
        /// helper constructor, instanciate a new simple pilot with given command value
        /// </summary>
        /// <param name="commande">constant command value for this simple pilot</param>
        public Pilote(double commande)
        {
            // Command is meant to lie in [-1 .. 1], the range the wing maps to its speed curve.
            cmd = commande;
            known = null;
        }

        /// <summary>
        /// helper constructor, instanciate a pilot with discrete speed samples and corresponding command values
        /// </summary>
        /// <param name="speed">speed samples for given pilot</param>
        /// <param name="commande">command values for given pilot</param>
        public Pilote(Speed[] speed, double[] commande)
        {
            // Only checked in debug builds; with differing lengths a release build throws or
            // ignores extra commands.
            Debug.Assert(speed.Length == commande.Length);
            known = new List<KeyValuePair<double, double>>(speed.Length);
            for (int i = 0; i < speed.Length; i++)
            {
                // Only the vertical component of each speed is kept as the lookup key, paired with
                // its command.
                known.Add(new KeyValuePair<double, double>(speed[i].H, commande[i]));
            }
        }

        /// <summary>
        /// retrieve command value for this pilot, given the wind at the glider.
        /// </summary>
        /// <param name="vent">wind speed at the glider</param>
        /// <returns>the command value for given wind</returns>
        public double Commande(Speed vent)
        {
            // The spline needs keys in ascending order; samples are used in the order supplied.
            if (known == null) return cmd;
            // The input is the wind at the glider, and only its vertical part drives the command.
            return Spline.Value(known, vent.H);
        }
    }
}
