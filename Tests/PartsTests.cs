/*
 * Unit tests that each build one model object, call its public method and compare the result with
 * fixed numbers, with a decimal-place tolerance wherever floating point is involved. The tests
 * share no state, and Samples turns two parallel arrays into the key/value list that Spline.Value
 * takes.
 */
using System.Collections.Generic;
using Modele;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Wing, pilot, spline, trajectory and mobile, each through its public call.
    /// </summary>
    public class PartsTests
    {
        [Fact]
        public void AirSpeed_EndsOfCommandGiveEndPoints_ZeroBlendsWithSplineSink()
        {
            Aile aile = new Aile();

            // The two ends of the command range are checked to nine places, while command 0 is
            // checked to only four.
            Speed fast = aile.AirSpeed(-1);
            Assert.Equal(16.11111111111111, fast.X, 9);
            Assert.Equal(-1.8, fast.H, 9);
            Speed slow = aile.AirSpeed(1);
            Assert.Equal(6.666666666666666, slow.X, 9);
            Assert.Equal(-2, slow.H, 9);
            Speed mid = aile.AirSpeed(0);
            Assert.Equal(11.3889, mid.X, 4);
            Assert.Equal(-1.2193, mid.H, 4);
        }

        [Fact]
        public void Commande_ConstantPilotIgnoresWind_SampledPilotFollowsVerticalWind()
        {
            // A pilot built from one number returns that number for any wind it is given.
            Pilote constant = new Pilote(0.3);
            Assert.Equal(0.3, constant.Commande(new Speed(0, 0)));
            Assert.Equal(0.3, constant.Commande(new Speed(4, -3)));

            // The samples map vertical wind -1 to command -1 and 1 to 1, so vertical wind 0.5
            // gives 0.5, the point on that line, and a horizontal wind of 100 has no effect.
            Pilote sampled = new Pilote(new[] { new Speed(0, -1), new Speed(0, 1) }, new[] { -1.0, 1.0 });
            Assert.Equal(0.5, sampled.Commande(new Speed(100, 0.5)), 9);
        }

        [Fact]
        public void Value_FlatOutside_LinearForTwo_NaturalCubicForMore()
        {
            List<KeyValuePair<double, double>> keys = Samples(new[] { 0.0, 1, 2, 4 }, new[] { 0.0, 1, 0, 2 });
            Assert.Equal(0, Spline.Value(keys, -1));
            Assert.Equal(2, Spline.Value(keys, 5));
            Assert.Equal(0.5652174, Spline.Value(keys, 1.5), 7);
            Assert.Equal(0.3478261, Spline.Value(keys, 3), 7);

            // With two samples, (0,0) and (2,4), the result is the straight line: 0.5 gives 1.
            Assert.Equal(1, Spline.Value(Samples(new[] { 0.0, 2 }, new[] { 0.0, 4 }), 0.5), 9);
        }

        [Fact]
        public void Append_KeepsFirst_DropsWithinFiveSeconds_KeepsLater()
        {
            // The sample at 4.9 comes less than 5 after the first and is dropped, while 5.5 is
            // kept.
            Trajet t = new Trajet();
            Mobile first = new Mobile { T = 0 };
            Mobile later = new Mobile { T = 5.5 };
            t.Append(first);
            t.Append(new Mobile { T = 4.9 });
            t.Append(later);

            Assert.Equal(new[] { first, later }, t.mPositions);
        }

        [Fact]
        public void Forward_ConstantSpeed_NeverBackward_CopyStaysPut()
        {
            Mobile m = new Mobile { P = new Point(0, 100), V = new Speed(10, -1) };
            // The argument is an absolute time: Forward(3) moves to x = 10·3 = 30 and h = 100 − 3
            // = 97, and the later Forward(1) is earlier than T, so it changes nothing.
            m.Forward(3);
            m.Forward(1);
            Assert.Equal(3, m.T);
            Assert.Equal(30, m.P.X, 9);
            Assert.Equal(97, m.P.H, 9);

            // Moving the original to time 5 leaves the copy at time 3 and at its old position.
            Mobile copy = m.Copy();
            m.Forward(5);
            Assert.Equal(3, copy.T);
            Assert.Equal(30, copy.P.X, 9);
            Assert.Equal(97, copy.P.H, 9);
        }

        /// <summary>
        /// Pairs keys[i] with values[i]; values must be at least as long as keys.
        /// </summary>
        private static List<KeyValuePair<double, double>> Samples(double[] keys, double[] values)
        {
            List<KeyValuePair<double, double>> samples = new List<KeyValuePair<double, double>>();
            for (int i = 0; i < keys.Length; i++)
                samples.Add(new KeyValuePair<double, double>(keys[i], values[i]));
            return samples;
        }
    }
}
