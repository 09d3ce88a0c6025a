using System.Linq;
using Astronomy.Meduyak.Netunim;

namespace Astronomy.Meduyak
{
    /// <summary> doing the meduyak in Mishtalem Ka. more when centering from the earth in the idea there is Nutation. nutacie is converted to degrees.
    /// </summary>
    public class nutation
    {
        public nutation(double days_grinich_ephemric)
        {
             // Julian centuries from J2000.0.
             double T = (days_grinich_ephemric  + 347997.5 - 2451545.0 ) / 36525;
                double T2 = T * T;
                double T3 = T2 * T;
                double D;
                double elongationMoon;
                double anomalySun;
                double anomalyMoon;
                double omega;
                double argLatitudeMoon;
                // precise is static and false by default; it is the one switch for every nutation
                // and for sunMeduyak's extra aberration terms.
                if (precise)
                {
                    elongationMoon = 297.85036 + 445267.11148 * T - 0.0019142 * T2 + T3 / 189474.0; /* mean elongation of the Moon from the Sun */
                    anomalySun = 357.52772 + 35999.05034 * T - 0.0001603 * T2 - T3 / 300000.0; /* mean anomaly of the Sun (Earth) */
                    anomalyMoon = 134.96298 + 477198.867398 * T + 0.0086972 * T2 + T3 / 56250.0; /* mean anomaly of the Moon */
                    argLatitudeMoon = (93.27191 + 483202.017538 * T - 0.0036825 * T2 + T3 / 327270.0); /* mean argument of the latitude of the Moon */
                    omega = 125.04452 - 1934.136261 * T + 0.0020708 * T2 + T3 / 450000.0; /* longitude of the ascending node of the Moon's mean orbit on the ecliptic,measured from the mean equinox of the date */
                    D = 0.0;
                    // This must follow the five arguments, which need centuries. The table's rate
                    // column is then applied per 1000 years.
                    T /= 10.0;
                    // Exactly 106 rows are read; columns 2 and 3 are not used here.
                    for (int i = 0; i < 106; i++) D += (par_nutation[i, 0] + par_nutation[i, 1] * T)
                                                          * math.sin(par_nutation[i, 4] * elongationMoon + par_nutation[i, 5] * anomalySun + par_nutation[i, 6] * anomalyMoon + par_nutation[i, 7] * argLatitudeMoon + par_nutation[i, 8] * omega);
                    // Dividing by 3600 × 10000 turns units of 0.0001 arcsecond into degrees.
                    // Example: 171996 gives 0.00478°.
                    D /= 36000000.0;
                }
                else
                {
                    double meanLongitudeSun = 280.465 + 36000.7698 * T;
                    double meanLongitudeMoon = 218.3165 + 481267.8813 * T;
                    omega = 125.04452 - 1934.136261 * T + 0.0020708 * T * T + T * T * T / 450000.0;
                    // Four-term series in arcseconds; dividing by 3600 gives degrees.
                    D = (-17.2 * math.sin(omega) - 1.32 * math.sin(2 * meanLongitudeSun) - 0.23 * math.sin(2 * meanLongitudeMoon) + 0.21 * math.sin(2 * omega)) / 3600; /* Nautation */
                }
                // Only the longitude term is produced, in degrees.
                Value = D; 
        }
        static int[,] par_nutation;
        static nutation()
        {
            netunimAstronomy.haaverParametersNutation(out par_nutation);
        }

        /// <summary>calculate Nutation
        /// </summary>
        public double Value { get; set; }
        /// <summary> to get more precize nutation or calculate 
        /// </summary>
        public static bool precise { get; set; }
    }
}
