/*
 * Computes the Sun's place from Earth's heliocentric position given by helioCentricPositionLP.
 * Latitude is negated and 180 is added to longitude. The LP transform is then applied to both the
 * heliocentric and the geocentric values, except in Short and LP modes. Aberration and nutation
 * are added when their flags are set. new_kohav copies the object for a new time, keeping the same
 * Mode.
 */
using System;
using Degrees;
using PlaceAstronomy;

namespace Astronomy.Meduyak
{
    /// <summary>
    /// האלגוריתם המדויק של שמש 
    /// </summary>
    public class sunMeduyak : Erets, Isun
    {
        public sunMeduyak() : base(0, mode.All, null) { }

        public sunMeduyak(double time, mode Mode, place cur_place = null) : base(time, Mode, cur_place) { }

        public sunMeduyak(place cur_place, mode Mode, double timeEG) : base(cur_place, Mode, timeEG) { }

        public override degrees mean
        {
            get
            {
                // Adding 347997.5 turns DaysEG into a Julian day, and 2451545 is J2000.0. JCE is
                // therefore Julian centuries from J2000; DaysEG = 2103547.5 gives JCE = 0.
                double JCE = (DaysEG + 347997.5 - 2451545) / 36525.0;
                // Polynomial for Earth's mean longitude, plus 180 to get the Sun's. At JCE = 0 it
                // gives 280.466449.
                return (100.466449 + 36000.7698231 * JCE + 0.00030368 * math.powI(JCE, 2) + 0.000000021 * math.powI(JCE, 3) + 180);
            }
        }

        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            // The heliocentric result is kept in HelioImAberation so that it can also be run
            // through transformeLP below.
            HelioImAberation = helioCentricPositionLP(days_grinich_ephemric);
            // Geocentric from heliocentric: longitude plus 180, latitude negated, distance
            // unchanged.
            var val = new coordinate3D((degrees)((double)HelioImAberation.longitude + 180), (degreesMinus)(-(double)(degrees)(HelioImAberation.latitude)), HelioImAberation.distance);
            if (Mode != mode.Short && Mode != mode.LP)
            {
                transformeLP(days_grinich_ephemric, HelioImAberation);
                transformeLP(days_grinich_ephemric, val);
            }
            //אברציה וניוטיישן
            if (Aberation) val.longitude = (degrees)val.longitude - 0.0057755183 * val.distance * aberation(days_grinich_ephemric) / 3600;
            if (Nutation) val.longitude = (degrees)val.longitude + new nutation(days_grinich_ephemric).Value;
            return val;
        }
        /// <summary>
        /// אברציה של אור
        /// </summary>
        /// חישוב חדש שהוא יותר מדויק ממה שיש ב-יעשן,ולא קשה יותר 
        private double aberation(double days_grinich_ephemric)
        {
            // Julian millennia from J2000, ten times smaller than JCE.
            var JME = (days_grinich_ephemric + 347997.5 - 2451545) / 365250.0;//מיליניום
            // The main series starts near 3548 arcseconds per day, which is about 0.9856 degrees.
            var val = 3548.193 +
                  118.568 * math.sin(87.5287 + JME * 359993.7286)
                + 2.476 * math.sin(85.0561 + JME * 719987.4570)
                + 1.376 * math.sin(27.8502 + JME * 4452671.1152);
            // The smaller periodic terms, and those multiplied by powers of JME, are added only
            // when nutation.precise is set.
            if (nutation.precise)
                val +=
                  0.119 * math.sin(73.1375 + JME * 450368.8564)
                + 0.114 * math.sin(337.2264 + JME * 329644.6718)
                + 0.086 * math.sin(222.5400 + JME * 659289.3436)
                + 0.078 * math.sin(162.9136 + JME * 9224659.7915)
                + 0.054 * math.sin(82.5823 + JME * 1079981.1857)
                + 0.052 * math.sin(171.5189 + JME * 225184.4282)
                + 0.034 * math.sin(30.3214 + JME * 4092677.3866)
                + 0.033 * math.sin(119.8105 + JME * 337181.4711)
                + 0.023 * math.sin(247.5418 + JME * 299295.6151)
                + 0.023 * math.sin(325.1526 + JME * 315559.5560)
                + 0.021 * math.sin(155.1241 + JME * 675553.2846)
                + 7.3111 * JME * math.sin(333.4515 + JME * 359993.7286)
                + 0.305 * JME * math.sin(330.9814 + JME * 719987.4571)
                + 0.010 * JME * math.sin(328.5170 + JME * 1079981.1857)
                + 0.309 * Math.Pow(JME, 2) * math.sin(241.4518 + JME * 359993.7286)
                + 0.021 * Math.Pow(JME, 2) * math.sin(205.0482 + JME * 719987.4571)
                + 0.004 * Math.Pow(JME, 2) * math.sin(297.8610 + JME * 4452671.1152)
                + 0.010 * Math.Pow(JME, 3) * math.sin(154.7066 + JME * 359993.7286);
            return val;
        }

        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            // With no place given, the copy keeps this object's place.
            return new sunMeduyak(cur_place ?? base.cur_place, Mode, timeEG);
        }
        /// עבור מאחרת 2 חוזרות איטרציות לא אמורות להשתנות 
        public override int max_iteration()
        {
            return 3;
        }

        public override double radGuf { get { return 695989.2508; } }

        [System.ComponentModel.Browsable(true)]
        public override double magnitude
        {
            get
            {
                // Magnitude is -26.73 at distance 1. At distance 1.0167, 5·log10 adds about 0.036.
                return -26.73 + 5 * Math.Log10(distance);
            }
        }
    }

}
