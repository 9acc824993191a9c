/*
 * Integration tests that set up a Sky with zones and a general wind, run Fly with a default Pilote
 * and Aile, and inspect the positions recorded in the returned Trajet. One test calls
 * ZoneContaining directly. The last test runs Fly on a worker task and waits at most 30 seconds,
 * so a flight that never ends fails the test instead of hanging it.
 */
using System;
using System.Threading.Tasks;
using Modele;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Flights through Sky.Fly and the zone rules they rest on.
    /// </summary>
    public class SkyTests
    {
        [Fact]
        public void Fly_EntersLiftZone_ClimbsInside_EndsPastRightEdge()
        {
            Sky sky = new Sky();
            Zone lift = new Zone(2000, 4000, 0, 2500);
            lift.Vent = new Speed(0, 2.5);
            sky.mZones.Add(lift);
            sky.mVent = new Speed(1, -0.2);

            Trajet t = sky.Fly(1000, new Pilote(), new Aile());

            // enter > 0 shows that the flight starts outside the zone.
            int enter = t.mPositions.FindIndex(m => lift.Inside(m.P));
            Assert.True(enter > 0);
            Mobile inZone = t.mPositions[enter];
            // The entry sample lies 0.1 × its horizontal speed past x = 2000; at V.X 11, that is
            // 2001.1.
            Assert.Equal(2000 + 0.1 * inZone.V.X, inZone.P.X, 6);
            // The very next sample is already beyond x = 4000 and higher than the entry sample.
            Mobile leaving = t.mPositions[enter + 1];
            Assert.True(leaving.P.X > 4000);
            Assert.True(leaving.P.H > inZone.P.H);
            Assert.True(t.mPositions[t.mPositions.Count - 1].P.X > Sky.clipMaxX);
        }

        [Fact]
        public void ZoneContaining_FirstInListOrder_NullOutsideAndOnBorder()
        {
            Sky sky = new Sky();
            Zone a = new Zone(0, 100, 0, 100);
            Zone b = new Zone(50, 150, 0, 100);
            sky.mZones.Add(a);
            sky.mZones.Add(b);

            // (75,50) lies in both zones, and a is returned because it was added first.
            Assert.Same(a, sky.ZoneContaining(new Point(75, 50)));
            Assert.Same(b, sky.ZoneContaining(new Point(120, 50)));
            Assert.Null(sky.ZoneContaining(new Point(200, 50)));
            // x = 0 is a's left border and gives null, so borders count as outside.
            Assert.Null(sky.ZoneContaining(new Point(0, 50)));
        }

        [Fact]
        public void Fly_OverlappingZonesAddWinds_GeneralWindOnlyOutside()
        {
            Sky sky = new Sky();
            Zone a = new Zone(1000, 3000, 0, 2000);
            a.Vent = new Speed(0, 1);
            Zone b = new Zone(2000, 4000, 0, 2000);
            b.Vent = new Speed(2, 0.5);
            sky.mZones.Add(a);
            sky.mZones.Add(b);
            sky.mVent = new Speed(5, 0);
            Aile aile = new Aile();

            Trajet t = sky.Fly(1000, new Pilote(), aile);

            // The first sample past a's right border was reached at the ground speed of the overlap.
            Mobile m = t.mPositions.Find(p => p.P.X > 3000);
            // The expected speed is the air speed at command 0 plus a's and b's winds summed
            // ((0,1)+(2,0.5)), without the general wind (5,0).
            Speed air = aile.AirSpeed(0);
            Assert.Equal(air.X + 2, m.V.X, 9);
            Assert.Equal(air.H + 1.5, m.V.H, 9);
        }

        [Fact]
        public async Task Fly_NeverLeavingTheArea_StopsAfterStepCap()
        {
            Sky sky = new Sky();
            Aile aile = new Aile();
            Speed air = aile.AirSpeed(0);
            // The general wind exactly cancels the air speed at command 0.
            sky.mVent = new Speed(-air.X, -air.H);

            Task<Trajet> flight = Task.Run(() => sky.Fly(1000, new Pilote(), aile));

            // WhenAny returns the flight task only if it finishes before the 30-second delay.
            Assert.Same(flight, await Task.WhenAny(flight, Task.Delay(TimeSpan.FromSeconds(30))));
            Assert.Single((await flight).mPositions);
        }
    }
}
