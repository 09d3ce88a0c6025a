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
             double T = (days_grinich_ephemric  + 347997.5 - 2451545.0 ) / 36525;
                double T2 = T * T;
                double T3 = T2 * T;
                double D;
                double M1;
                double M;
                double F;
                double omega;
                double BaalAmud10;
                if (precise)
                {
                    M1 = 297.85036 + 445267.11148 * T - 0.0019142 * T2 + T3 / 189474.0; /* mean elongation of the Moon from the Sun */
                    M = 357.52772 + 35999.05034 * T - 0.0001603 * T2 - T3 / 300000.0; /* mean anomaly of the Sun (Earth) */
                    F = 134.96298 + 477198.867398 * T + 0.0086972 * T2 + T3 / 56250.0; /* mean anomaly of the Moon */
                    BaalAmud10 = (93.27191 + 483202.017538 * T - 0.0036825 * T2 + T3 / 327270.0); /* mean argument of the latitude of the Moon */
                    omega = 125.04452 - 1934.136261 * T + 0.0020708 * T2 + T3 / 450000.0; /* longitude of the ascending node of the Moon's mean orbit on the ecliptic,measured from the mean equinox of the date */
                    D = 0.0;
                    T /= 10.0;
                    for (int i = 0; i < 106; i++) D += (par_nutation[i, 0] + par_nutation[i, 1] * T)
                                                          * math.sin(par_nutation[i, 4] * M1 + par_nutation[i, 5] * M + par_nutation[i, 6] * F + par_nutation[i, 7] * BaalAmud10 + par_nutation[i, 8] * omega);
                    D /= 36000000.0;
                }
                else
                {
                    double meanDaysofMoon = 280.465 + 36000.7698 * T;
                    double meanDaysMoon = 218.3165 + 481267.8813 * T;
                    omega = 125.04452 - 1934.136261 * T + 0.0020708 * T * T + T * T * T / 450000.0;
                    D = (-17.2 * math.sin(omega) - 1.32 * math.sin(2 * meanDaysofMoon) - 0.23 * math.sin(2 * meanDaysMoon) + 0.21 * math.sin(2 * omega)) / 3600; /* Nautation */
                }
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
