/*
 * Low-precision sun position. T turns the program's day count into centuries from J2000, mean
 * gives the mean longitude, and days_longitude_latitude adds the equation of center and a
 * correction in the Moon's node to get longitude, zero latitude and distance. newNetiyatMazal
 * gives the obliquity. The sun serves as its own Isun and sits at the heliocentric origin.
 */
using System;
using Degrees;
using PlaceAstronomy;

namespace Astronomy.Pashut
{
    /// <summary>
    /// השמש בדיוק נמוך (מאוס פרק 25), לצד הירח הפשוט
    /// </summary>
    public class sun : kohavLehet, Isun
    {
        public sun()
            : base(0, planets.sun, null)
        {
        }
        public sun(double time, place cur_place = null)
            : base(time, planets.sun, cur_place)
        {
        }
        public sun(place cur_place, double timeEG)
            : base(cur_place, planets.sun, timeEG)
        {
        }

        /// <summary>
        /// Dividing by 36525 gives Julian centuries; a day count of 2103547.5 gives T = 0.
        /// </summary>
        double T(double days_grinich_ephemric)
        {
            return (days_grinich_ephemric + 347997.5 - 2451545) / 36525;
        }

        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            return new sun(cur_place ?? this.cur_place, timeEG);
        }

        /// <summary>
        /// The same polynomial starts the true longitude in days_longitude_latitude.
        /// </summary>
        public override degrees mean
        {
            get
            {
                double t = T(DaysEG);
                return 280.46646 + 36000.76983 * t + 0.0003032 * t * t;
            }
        }

        /// <summary>
        /// M is the mean anomaly, e the eccentricity and C the equation of center; distance uses
        /// the true anomaly M + C.
        /// </summary>
        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            double t = T(days_grinich_ephemric);
            double M = 357.52911 + 35999.05029 * t - 0.0001537 * t * t;
            double e = 0.016708634 - 0.000042037 * t - 0.0000001267 * t * t;
            double C = (1.914602 - 0.004817 * t - 0.000014 * t * t) * math.sin(M) + (0.019993 - 0.000101 * t) * math.sin(2 * M)
                + 0.000289 * math.sin(3 * M);
            double omega = 125.04 - 1934.136 * t;
            return new coordinate3D(280.46646 + 36000.76983 * t + 0.0003032 * t * t + C - 0.00569 - 0.00478 * math.sin(omega),
                (degreesMinus)0, 1.000001018 * (1 - e * e) / (1 + e * math.cos(M + C)));
        }

        /// <summary>
        /// The cosine term uses the same node angle as omega in days_longitude_latitude.
        /// </summary>
        protected override degreesMinus newNetiyatMazal(double timeEG)
        {
            double t = T(timeEG);
            return 23.439291 - 0.0130042 * t + 0.00256 * math.cos(125.04 - 1934.136 * t);
        }

        /// <summary>
        /// Seen from the sun, the sun is the origin: longitude, latitude and distance are all zero.
        /// </summary>
        public override coordinate3D helioCentricPosition(double days_grinich_ephemric)
        {
            return new coordinate3D((degrees)0, (degreesMinus)0, 0);
        }

        public override Isun newSun()
        {
            return this;
        }

        public override double radGuf
        {
            get { return 696000; }
        }

        public override double magnitude
        {
            get { return -26.74; }
        }
    }
}
