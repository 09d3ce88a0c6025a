using Astronomy.Meduyak;
using Astronomy.Meduyak.Netunim;
using NetunimXML;
using PlaceAstronomy;

namespace Astronomy
{
    /// <summary>
    /// Provide value of Mishpa obliquity of the ecliptic.
    /// </summary>
    internal class netiatMazal
	{
        #region static
        static int[,] par_nutation;
		#endregion
		
        /// <summary>
        /// The value of Mishpa obliquity.
        /// </summary>
        public double Value { get; private set; }
		
        /// <summary>
        /// Provides the fixed obliquity of the ecliptic for J2000
        /// </summary>
        public static double fixNetia2000 { get { return 23.43929111; } }
        /// <summary>
        /// Initilize the object and calculates the value
        /// </summary>
		public netiatMazal(double days_grinich_ephemric)
		{
			// Julian centuries from J2000. The input is moved onto the Julian-day scale, so days
			// 2103547.5 gives time 0.
			double time = (days_grinich_ephemric + 347997.5 - 2451545.0) / 36525.0;

			double time2 = time / 100.0, time2_2 = time2 * time2, time2_3 = time2_2 * time2;
            // time2 is in units of 10000 years. The long polynomial applies only within 10000
            // years of J2000; outside that, the cubic in centuries is used. Both give arcseconds,
            // divided by 3600.
            if (System.Math.Abs(time2) < 1)
                Value = 23.43929111 + (-4680.93 * time2 - 1.55 * time2_2 + 1999.25 * time2_3 - 51.38 * time2_2 * time2_2 - 249.67 * time2_2 * time2_3 - 39.05 * time2_3 * time2_3 + 7.12 * time2_3 * time2_2 * time2_2
                                        + 27.87 * time2_3 * time2_3 * time2_2 + 5.79 * time2_3 * time2_3 * time2_3 + 2.45 * time2_3 * time2_3 * time2_2 * time2_2) / 3600.0;
            else
                Value = 23.4392911 + (-46.815 * time - 0.00059 * time * time + 0.001813 * time * time * time) / 3600.0;
        }
        /// <summary>
        /// Initilize the object and calculates the value, and add value for Nutation if Nutation=true.
        /// </summary>
        /// <param name="days_grinich_ephemric">Days at time for TDT </param>
        /// <param name="Nutation">Whether to add the value of the nutation.</param>
        public netiatMazal(double days_grinich_ephemric, bool Nutation)
        :this(days_grinich_ephemric) {
            // Without nutation, Value stays the mean obliquity set by the other constructor.
            if (!Nutation)
            return;
			double time = (days_grinich_ephemric + 347997.5 - 2451545.0) / 36525.0;
            double  d, nekudotmazal, l, f, n;

            if (nutation.precise)
            {
                // The table is loaded once into a static field and shared by all later instances.
                if (par_nutation == null)
                    netunimAstronomy.haaverParametersNutation(out par_nutation);
                double time2 = time * time, time3 = time2 * time;
                
                d = 297.85036 + 445267.11148 * time - 0.0019142 * time2 + time3 / 189474;
                nekudotmazal = 357.52772 + 35999.05034 * time - 0.0001603 * time2 - time3 / 300000;
                l = 134.96298 + 477198.867398 * time + 0.0086972 * time2 + time3 / 56250;
                f = 93.27191 + 483202.017538 * time - 0.0036825 * time2 + time3 / 327270;
                n = 125.04452 - 1934.136261 * time + 0.0020708 * time2 + time3 / 450000;

                // From here time is in millennia, which is the unit of the rate term in column 3.
                time /= 10;
                double sum = 0;
                for (int i = 0; i < 106; i++)
                    sum += (par_nutation[i, 2] + par_nutation[i, 3] * time) * math.cos(par_nutation[i, 4] * d + par_nutation[i, 5] * nekudotmazal + par_nutation[i, 6] * l + par_nutation[i, 7] * f + par_nutation[i, 8] * n);
                // 36000000 is 3600 × 10000, so the table terms are taken as ten-thousandths of an
                // arcsecond and turned into degrees.
                Value += sum / 36000000d;
            }
            else
            {
                // The shorter series is four terms in arcseconds.
                double L;
                L = 280.465 + 36000.7698 * time;
                l = 218.3165 + 481267.8813 * time;
                n = 125.04452 - 1934.136261 * time + 0.0020708 * time * time + time * time * time / 450000;
                Value += (9.2 * math.cos(n) + 0.57 * math.cos(2 * L) + 0.1 * math.cos(2 * l) - 0.09 * math.cos(2 * n)) / 3600;
            }
		}
	}
}
