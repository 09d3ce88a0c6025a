using Degrees;
using System;

namespace Astronomy.Meduyak
{
    public static class precession
    {
        /// <summary>
        /// <para>מקבל קדמח 2000, ומחזיר קדמח בתאריך גרימ"ע+ עילפים זמן אפמריס</para>
        /// </summary>
        /// <param name="mT"></param>
        /// <param name="alia"></param>
        /// <param name="netia"></param>
        /// <param name="RA"></param>
        /// <param name="dec"></param>
        public static void precesion_2000_mean_alia(double mT, double alia, double netia, out degreesRA RA, out degreesMinus dec)
        {
            double aT, bT, cT, dT;
            // Split in two so the angles can be computed once per date and applied to many
            // positions.
            precesion_2000_mean_alia1(mT, out aT, out bT, out cT, out dT);
            precesion_2000_mean_alia2(aT, bT, cT, dT, alia, netia, out RA, out dec);
        }

        /// <summary>
        /// מקבל קדמח 2000, ומחזיר קדמח בתאריך גרימ"ע+ עילפים זמן אפמריס
        /// </summary>
        /// <param name="mT"></param>
        /// <param name="mahalStarA"></param>
        /// <param name="mahalStarB"></param>
        /// <param name="sinMahalStarC"></param>
        /// <param name="cosMahalStarC"></param>
        public static void precesion_2000_mean_alia1(double mT, out double mahalStarA, out double mahalStarB, out double sinMahalStarC, out double cosMahalStarC)
        {
            // T is in Julian centuries from J2000.0. The three angles are arcsecond polynomials
            // turned into degrees. T = 0 makes all three zero, and alia2 then returns the input
            // unchanged.
            double T = (mT + 347997.5 - 2451545) / 36525;
            mahalStarA = (2306.2181 * T + 0.30188 * T * T + 0.017998 * T * T * T) / 3600;
            mahalStarB = (2306.2181 * T + 1.09468 * T * T + 0.018203 * T * T * T) / 3600;
            double mahalStarC = (2004.3109 * T - 0.42665 * T * T - 0.041833 * T * T * T) / 3600;

            sinMahalStarC = math.sin(mahalStarC);
            cosMahalStarC = math.cos(mahalStarC);
        }

        /// <summary>
        /// מקבל קדמח 2000, ומחזיר קדמח בתאריך גרימ"ע+ עילפים זמן אפמריס
        /// </summary>
        /// <param name="mahalA"></param>
        /// <param name="mahalB"></param>
        /// <param name="SmahalC"></param>
        /// <param name="CmahalC"></param>
        /// <param name="alia"></param>
        /// <param name="netia"></param>
        /// <param name="aliaA"></param>
        /// <param name="netiaA"></param>
        public static void precesion_2000_mean_alia2(double mahalA, double mahalB, double SmahalC, double CmahalC, double alia, double netia, out degreesRA aliaA, out degreesMinus netiaA)
        {
            double x = math.cos(netia) * math.sin(alia + mahalA);
            double y = CmahalC * math.cos(netia) * math.cos(alia + mahalA) - SmahalC * math.sin(netia);
            double z = SmahalC * math.cos(netia) * math.cos(alia + mahalA) + CmahalC * math.sin(netia);
            // Near ±90° asin loses precision, so the declination comes from the equatorial
            // component instead, keeping the sign of z.
            if (z > 0.98)
                netiaA = (degreesMinus)math.acos(Math.Sqrt(x * x + y * y));
            else if (z < -0.98)
                netiaA = (degreesMinus)(-math.acos(Math.Sqrt(x * x + y * y)));
            else
                netiaA = (degreesMinus)math.asin(z);

            // atan of x/y, plus 180 when y < 0, covers the full circle. y = 0 makes x/y ±∞ and
            // atan ±90. The sum with mahalB may fall outside 0–360.
            x = math.atan(x / y);
            if (y < 0)
                x += 180;
            aliaA = (degreesRA)(x + mahalB);
        }

        /// <summary>
        /// מקבל אורך ורוחב בתאריך mT_base, ומחזיר אותם בתאריך mT_dest
        /// </summary>
        /// <param name="mT_base"></param>
        /// <param name="mT_dest"></param>
        /// <param name="old"></param>
        public static void precesion_longitude(double mT_base, double mT_dest, coordinate old)
        {
            // Moves old's ecliptic longitude and latitude from mT_base to mT_dest in place. T0 is
            // the start epoch and T the span, both in Julian centuries.
            double T0 = (mT_base + 347997.5 - 2451545) / 36525;
            double T = (mT_dest - mT_base) / 36525;
            // Arcsecond polynomials turned into degrees: omega is the tilt between the two
            // ecliptics, K the longitude of their node, and h the general precession.
            double omega = ((47.0029 - 0.06603 * T0 + 0.000598 * T0 * T0) * T + (-0.03302 + 0.000598 * T0) * T * T + 0.00006 * T * T * T) / 3600;
            double K = 174.876384 + (3289.4789 * T0 + 0.60622 * T0 * T0 - (869.8089 + 0.50491 * T0) * T + 0.03536 * T * T) / 3600;
            double h = ((5029.0966 + 2.22226 * T0 - 0.000042 * T0 * T0) * T + 1.1110879999999999 * T * T - 0.000006 * T * T * T) / 3600;

            double zz = math.cos(omega) * math.cos((double)(degrees)old.latitude) * math.sin(K - (double)old.longitude) - math.sin(omega) * math.sin((double)(degrees)old.latitude);
            double yy = math.cos((double)(degrees)old.latitude) * math.cos(K - (double)old.longitude);
            double xx = math.cos(omega) * math.sin((double)(degrees)old.latitude) + math.sin(omega) * math.cos((double)(degrees)old.latitude) * math.sin(K - (double)old.longitude);
            // Same quadrant rule as in precesion_2000_mean_alia2. Example: mT_dest = mT_base gives
            // omega = h = 0 and zz = K − longitude, so old comes back unchanged.
            zz = math.atan(zz / yy);
            if (yy < 0)
                zz += 180;
            // The caller's object is overwritten.
            old.longitude = (degrees)(-zz + K + h);
            old.latitude = (degreesMinus)math.asin(xx);
        }
    }
}
