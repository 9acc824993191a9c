using System.Collections.Generic;

namespace Modele
{
    /// <summary>
    /// Defines the trajectory of a mobile in time and space
    /// </summary>
    public class Trajet
    {
        /// <summary>
        /// time and space trajectory of the mobile
        /// </summary>
        public List<Mobile> mPositions;

        /// <summary>
        /// Time of the last kept sample; starts far below zero so the first appended position is
        /// always kept.
        /// </summary>
        private double mLastT;

        /// <summary>
        /// helper constructor instanciating an empty trajectory
        /// </summary>
        public Trajet()
        {
            mPositions = new List<Mobile>(100);
            mLastT = -999;
        }

        /// <summary>
        /// Add a position to the trajectory in time and space
        /// </summary>
        /// <param name="pos">position to be added (time and space)</param>
        public void Append(Mobile pos)
        {
            // add sample point each 5 seconds
            if (pos.T > mLastT + 5)
            {
                // Positions within five seconds of the last kept sample are dropped, so samples
                // are at least five seconds apart.
                mLastT = pos.T;
                mPositions.Add(pos);
            }
        }
    }
}
