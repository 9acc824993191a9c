using System.Collections.Generic;

namespace Modele
{
    /// <summary>
    /// Natural cubic spline through ascending keys, with values held flat beyond the end keys.
    /// </summary>
    public class Spline
    {
        /// <summary>
        /// Compute sinking value for given altitude sniking speed
        /// from knownSamples.
        /// </summary>
        /// <param name="knownSamples">the altitude sink - sinking speed knowledge</param>
        /// <param name="z">the sniking speed to compute approximated altitude sink for</param>
        /// <returns>the altitude sink value for provided sinking speed</returns>
        public static double Value(List<KeyValuePair<double, double>> knownSamples, double z)
        {
            int n = knownSamples.Count;

            // Outside the sampled range the end value is returned; an empty list throws here.
            if (z <= knownSamples[0].Key) return knownSamples[0].Value;
            if (z >= knownSamples[n - 1].Key) return knownSamples[n - 1].Value;

            // Unreachable with one sample, since one of the clamps above has already returned.
            if (n <= 1) return 0;

            double[] h = new double[n];
            double[] b = new double[n];

            // STEP 1
            // Algorithm initialization with first sample's data
            for (int i = 1; i < n; ++i)
            {
                // Interval widths; equal neighbouring keys give zero and a division by zero below.
                h[i] = knownSamples[i].Key - knownSamples[i - 1].Key;
            }

            // With two samples b stays zero, so the result is plain linear interpolation.
            if (n > 2)
            {
                // STEP 2
                // Algorithm initialization with mid-sample's data
                double[] sub = new double[n - 1];
                double[] theta = new double[n - 1];
                double[] sup = new double[n - 1];

                for (int i = 1; i < n - 1; ++i)
                {
                    // Rows of the system for the second derivatives at inner points; end
                    // derivatives stay zero.
                    theta[i] = (h[i] + h[i + 1]) / 3.0;
                    sup[i] = h[i + 1] / 6.0;
                    sub[i] = h[i] / 6.0;
                    // Difference of neighbouring slopes forms the right-hand side of each row.
                    b[i] = (knownSamples[i + 1].Value - knownSamples[i].Value) / h[i + 1]
                            - (knownSamples[i].Value - knownSamples[i - 1].Value) / h[i];
                }

                // STEP 3
                // Solve tri-diagonal linear system.
                SolveTridiag(sub, theta, sup, ref b, n - 2);
            }

            // STEP 4
            // search for sample containing z value
            int index = 0;
            // Finds the largest key below z; index is the interval end sample.
            double zz = knownSamples[0].Key;
            for (int i = 0; i < knownSamples.Count; ++i)
            {
                if (knownSamples[i].Key < z && knownSamples[i].Key >= zz)
                {
                    zz = knownSamples[i].Key;
                    index = i + 1;
                }
            }
            // M is the distance from the left key, N the distance to the right key.
            double M = z - zz;
            double N = h[index] - M;

            // STEP 5
            // Approximation for z
            double result = (
                            (-b[index - 1] / 6.0 * (N + h[index]) * M + knownSamples[index - 1].Value) * N
                            + (-b[index] / 6.0 * (M + h[index]) * N + knownSamples[index].Value) * M
                            ) / h[index];

            return result;
        }

        // Function that solves a tri-diagonal n x n linear system
        //	using Thomas's Algorithm
        private static void SolveTridiag(double[] sub, double[] diag, double[] sup, ref double[] b, int n)
        {
            // Performs the tridiagonal management    
            for (int i = 2; i <= n; ++i)
            {
                // Forward elimination over rows 1..n; entries at index 0 are never used.
                sub[i] = sub[i] / diag[i - 1];
                diag[i] = diag[i] - sub[i] * sup[i - 1];
                b[i] = b[i] - sub[i] * b[i - 1];
            }

            // Back substitution; b then holds the second derivatives at the inner samples.
            b[n] = b[n] / diag[n];

            for (int i = n - 1; i >= 1; --i)
            {
                b[i] = (b[i] - sup[i] * b[i + 1]) / diag[i];
            }
        }
    }
}
