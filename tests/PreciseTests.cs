/*
 * Builds the precise bodies of Diyuk by index and checks them against known values: Venus,
 * Jupiter, Saturn, the sun and the Moon. It also checks nutation and the obliquity with and
 * without the precise table, Pluto precessed to J2000, the shadow, the asteroids, stars and
 * boundaries, and KohavInter's interpolation against direct computation. A second class runs in a
 * fresh AppDomain whose current directory is empty, and checks the result and message when
 * ephemeris.bin is not there.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Astronomy;
using Astronomy.interPoulatsia;
using Astronomy.Meduyak;
using Xunit;

namespace tests
{
    /// <summary>
    /// The precise bodies of Diyuk against Meeus's worked examples (Astronomical Algorithms, 2nd ed.).
    /// </summary>
    public class PreciseTests : LibraryTest
    {
        /// <summary>
        /// One arcsecond in degrees, used to scale tolerances.
        /// </summary>
        const double second = 1 / 3600.0;

        /// <summary>The body of Diyuk's index at a Julian ephemeris day (the library counts JD = DaysEG + 347997.5).</summary>
        static kohav at(int index, double jde, mode Mode = mode.All)
        {
            // The body is built for the day count and then asked for its state at that same day.
            return Diyuk.new_kohav(jde - 347997.5, index, Mode).new_kohav(jde - 347997.5);
        }

        [Fact]
        public void VenusOf1992Dec20()
        {
            var venus = at(1, 2448976.5);
            // Right ascension is given in hours, minutes and seconds and is multiplied by 15 to
            // get degrees: 21h04m41.454s is about 316.1727°, and 0.0003° is about 1".
            Assert.Equal((21 + 4 / 60.0 + 41.454 / 3600) * 15, venus.RA, 0.0003); // 33.a, full VSOP87
            Assert.Equal(-(18 + 53 / 60.0 + 16.84 / 3600), venus.Declination, 0.0003);
            Assert.Equal(0.910845, venus.distance, 0.00001);
            Assert.Equal(-4.2, venus.magnitude, 0.05); // ch. 41
        }

        [Fact]
        public void JupiterAndSaturnMagnitudes()
        {
            // ch. 41 (1984 formulae) with astronomia 4.3.0's VSOP87 and Saturn's ring: −2.095 and 0.602 on 23.9.2025
            Assert.Equal(-2.095, at(3, 2460941.5).magnitude, 0.01);
            Assert.Equal(0.602, at(4, 2460941.5).magnitude, 0.03);
        }

        [Fact]
        public void SunMoonAndNutation()
        {
            var sun = at(8, 2448908.5); // 25.b
            Assert.Equal((13 + 13 / 60.0 + 30.749 / 3600) * 15, sun.RA, 0.0003);
            Assert.Equal(-(7 + 47 / 60.0 + 1.74 / 3600), sun.Declination, 0.0003);
            var moon = at(9, 2448724.5); // 47.a
            Assert.Equal(133.167265, moon.longitude, 0.0003);
            Assert.Equal(-3.229126, moon.latitude, 0.0003);
            // Distance in UA units multiplied by UA gives kilometres.
            Assert.Equal(368409.7, moon.distance * moon.UA, 1);
            Assert.Equal(134.688470, moon.RA, 0.0003);
            Assert.Equal(13.768368, moon.Declination, 0.0003);
            // mode.None gives the geometric body, so its longitude is without nutation.
            var geometric = at(9, 2448724.5, mode.None);
            Assert.Equal(133.162655, geometric.longitude, 0.0003); // before nutation
            Assert.Equal(2448724.5 - 347997.5, geometric.DaysEG); // reading it left its time as it was
            // 22.a: Δψ −3.788", ε = 23°26'36.850"; the short series within 0.5" and 0.1", the table exactly
            double eg = 2446895.5 - 347997.5, epsilon = 23 + 26 / 60.0 + 36.850 / 3600;
            // By default the short series is used, so only 0.5" of agreement is required.
            Assert.Equal(-3.788, new nutation(eg).Value * 3600, 0.5);
            Assert.Equal(epsilon, at(8, 2446895.5).netiat_mazal, 0.1 * second);
            // precise is static, so the finally block turns it off again for the tests that
            // follow.
            nutation.precise = true;
            try
            {
                Assert.Equal(-3.788, new nutation(eg).Value * 3600, 0.001);
                Assert.Equal(epsilon, at(8, 2446895.5).netiat_mazal, 0.001 * second);
            }
            finally
            {
                nutation.precise = false;
            }
        }

        [Fact]
        public void PlutoOf1992Oct13()
        {
            var pluto = (kohavLehet)at(7, 2448908.5, mode.None);
            var j2000 = pluto.HelioCentric;
            // The heliocentric coordinates are precessed in place from the body's day to J2000 (JD
            // 2451545), and the same object is then read.
            precession.precesion_longitude(pluto.DaysEG, 2451545 - 347997.5, j2000);
            Assert.Equal(232.74071, j2000.longitude, 0.00001); // 37.a
            Assert.Equal(14.58782, j2000.latitude, 0.00001);
            Assert.Equal(29.711111, j2000.distance, 0.000001);
        }

        [Fact]
        public void ShadowAsteroidsStarsAndBounds()
        {
            var shadow = at(10, 2448908.5);
            Assert.IsAssignableFrom<Itsel>(shadow);
            Assert.InRange((double)shadow.SD, 0.65, 0.7); // the umbra: 1.02 (π + π☉ − s☉) = 0.678°
            // By the asserted type names, indices 11–14 are asteroids, 15–28 stars and 29–41
            // boundaries.
            for (int i = 11; i <= 41; i++)
            {
                var body = Diyuk.new_kohav(civil(23, 9, 2025), i, mode.All);
                Assert.Equal(i <= 14 ? "astroidYadoua" : i <= 28 ? "KohavShevetYadoua" : "gvulMazalotAstronomy", body.GetType().Name);
                Assert.InRange((double)body.RA, 0, 360);
                Assert.InRange((double)body.Declination, -90, 90);
            }
            // Vesta at opposition on 2–3 May 2025, magnitude 5.6
            double may3 = civil(3, 5, 2025);
            var vesta = Diyuk.new_kohav(may3, 14, mode.All);
            // The difference from the sun (index 8) is taken modulo 360 after adding 360 to keep
            // it positive; opposition puts it near 180.
            Assert.InRange(((double)vesta.longitude - Diyuk.new_kohav(may3, 8, mode.All).longitude + 360) % 360, 179, 181);
            Assert.Equal(5.6, vesta.magnitude, 0.1);
            // Sirius's apparent place (ch. 23: proper motion, precession, nutation, aberration), astronomia 4.3.0's apparent.position
            var sirius = at(15, 2448908.5);
            // A tolerance of 0.3 arcseconds.
            Assert.Equal(101.212274, sirius.RA, 0.3 * second);
            Assert.Equal(-16.702730, sirius.Declination, 0.3 * second);
        }

        [Fact]
        public void KohavInterFollowsTheBody()
        {
            // Covers Venus, Saturn, Pluto, the sun, the Moon, the shadow, an asteroid and a star.
            foreach (int i in new[] { 1, 4, 7, 8, 9, 10, 11, 15 })
            {
                var body = at(i, 2448908.5);
                var inter = KohavInter.New(body);
                for (int k = -4; k <= 8; k++)
                {
                    // k from -4 to 8 in steps of 0.37 interval spans from 1.48 intervals before
                    // the base day to 2.96 after it.
                    double eg = body.DaysEG + k * 0.37 * body.intervalInterpoulatsia;
                    kohav a = body.new_kohav(eg), b = inter.new_kohav(eg);
                    Assert.Equal(a.longitude, b.longitude, 0.05 * second);
                    Assert.Equal(a.latitude, b.latitude, 0.05 * second);
                    // Distance is compared only for indices below 15, and magnitude only below 10.
                    if (i < 15) Assert.Equal(a.distance, b.distance, 1e-8);
                    if (i < 10) Assert.Equal(a.magnitude, b.magnitude, 0.001);
                }
            }
            // bases taken over from an interpolator two intervals behind, the last two stepped on from them
            var venus = at(1, 2448908.5);
            var behind = KohavInter.New(venus);
            var ahead = KohavInter.New(venus.new_kohav(venus.DaysEG + 30));
            ahead.hatemBaseLeaher(behind);
            // Checked 0.7 of an interval past the later interpolator's day.
            double then = ahead.DaysEG + 0.7 * ahead.intervalInterpoulatsia;
            Assert.Equal(venus.new_kohav(then).longitude, ahead.new_kohav(then).longitude, 0.05 * second);
        }
    }

    /// <summary>
    /// These tests do not run in parallel with others that change the process-wide current
    /// directory.
    /// </summary>
    [CollectionDefinition("changes the current directory", DisableParallelization = true)]
    public class CurrentDirectoryCollection { }

    [Collection("changes the current directory")]
    public class MissingEphemerisTest : LibraryTest
    {
        /// <summary>
        /// Runs in a domain of its own, whose library has not read its data yet; closes every message box it shows.
        /// </summary>
        public class Probe : MarshalByRefObject
        {
            /// <summary>
            /// A timer polls every 100 ms and records and closes any open form's message, while the
            /// body is computed on this thread.
            /// </summary>
            public string[] Run(string dir)
            {
                Environment.CurrentDirectory = dir;
                var shown = new System.Collections.Generic.List<string>();
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Reads the private msgbox_text field of the box's form class by
                        // reflection.
                        shown.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                        // Setting DialogResult on a modal form closes it, which ends the box's
                        // modal loop.
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                string computed;
                // On failure the exception's type name is recorded instead of a longitude.
                try { computed = "longitude " + Diyuk.new_kohav(0, 1, mode.All).longitude; }
                catch (Exception e) { computed = e.GetType().Name; }
                timer.Stop();
                // The computed result goes first, followed by the messages in the order they were
                // shown.
                shown.Insert(0, computed);
                return shown.ToArray();
            }
        }

        [Fact]
        public void WithoutTheFileTheBodyCannotBeComputed()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "no-data-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            var domain = AppDomain.CreateDomain("no data", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            string[] result;
            try
            {
                // Probe derives from MarshalByRefObject, so this returns a proxy and Run executes
                // inside the new domain.
                result = ((Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName)).Run(dir);
            }
            finally
            {
                // The current directory belongs to the process, so the change Run made in the
                // other domain is undone here.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                System.IO.Directory.Delete(dir);
            }
            // Without the file the computation ends in NullReferenceException, after a message
            // naming ephemeris.bin.
            Assert.Equal(typeof(NullReferenceException).Name, result[0]);
            Assert.Equal("הקובץ ephemeris.bin לא נמצא", result[1]);
        }
    }
}
