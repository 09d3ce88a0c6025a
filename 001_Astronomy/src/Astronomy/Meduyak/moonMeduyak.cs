/*
 * Computes the Moon's apparent ecliptic longitude, latitude and distance from large periodic-term
 * tables, along with its mean longitude, an argument named maslulRohav and an estimated
 * brightness. The static constructor loads the tables once. days_longitude_latitude then builds
 * powers of time, sums each table through hishuvmiparameter, and combines the four partial sums
 * for each coordinate with polynomial weights. Mode decides how many table rows are summed and
 * whether a fixed time shift is applied, and the base-class Aberation and Nutation flags switch
 * further corrections.
 */
using HebrewDate;
using PlaceAstronomy;
using System;
using System.Linq;
using Astronomy.Meduyak;
using System.ComponentModel;
using Degrees;
namespace Astronomy.Meduyak
{
    public class moonMeduyak : KohavLehetMeduyak
    {
        /// <summary>
        /// Each field holds four coefficient tables filled by the static constructor; the row
        /// layouts are described at hishuvmiparameter.
        /// </summary>
        private static double[][,] L_parMoon, B_parMoon, R_parMoon;

        #region DisplayNames
        /// <summary>
        /// Evaluates the same polynomial as l in the simpler moon class, at DaysEG with no time
        /// shift; t counts centuries of 36525 days from a fixed epoch.
        /// </summary>
        [DisplayName("מסלול רוחב")]
        [Description("מרחק הכוכב במעלות מנקודת הראש")]
        [Category("אורך ורוחב")]
        public degrees maslulRohav
        {
            get
            {
                double t = (DaysEG + 347997.5 - 2451545) / 36525, t2 = t * t,
                    t3 = t2 * t, t4 = t3 * t;
                return 93.2720993 + 483202.0175273 * t - 0.0034029 * t2 - t3 / 3526000 + t4 / 863310000;
            }
        } 
        #endregion

        public moonMeduyak() : base(0, planets.Moon, mode.All, null) { }
        public moonMeduyak(double time, mode Mode, place cur_place = null) : base(time, planets.Moon, Mode, cur_place) { }
        public moonMeduyak(place cur_place, mode Mode, double daysEG) : base(cur_place, planets.Moon, Mode, daysEG) { }

        protected override int numStar
        {
            // Any read throws NotSupportedException; this body has no numStar value.
            get { throw new NotSupportedException(); }
        }

        public override coordinate3D helioCentricPosition(double days_grinich_ephemric)
        {
            // The argument is ignored; the result comes from this object's current state and
            // theSun.
            return coordinate3D.transformeView(this, theSun as coordinate3D);
        }

        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            coordinate3D res = new coordinate3D();
            // When Aberation is off, the evaluation time is pushed later by a fixed amount. That
            // amount is built from the same base distance constant used for res.distance below,
            // divided by UA.
            if (!Aberation) days_grinich_ephemric += 385000.57 / UA * 0.0057755183;
            // powersT holds t, t², t³ and t⁴; for t = 0.5 it becomes 0.5, 0.25, 0.125, 0.0625.
            double[] powersT = new double[4]; powersT[0] = (days_grinich_ephemric + 347997.5 - 2451545) / 36525;
            for (int i = 1; i < 4; ++i)
                powersT[i] = powersT[i - 1] * powersT[0];
            // Longitude and latitude tables are summed through sine and the distance table through
            // cosine; each call returns four partial sums.
            var L = hishuvmiparameter(L_parMoon, powersT, Math.Sin);
            var B = hishuvmiparameter(B_parMoon, powersT, Math.Sin);
            var D = hishuvmiparameter(R_parMoon, powersT, Math.Cos);
            // The later partial sums are scaled down and weighted by powers of t: L[1] by 0.001,
            // L[2] by 0.001·t, and L[3] by 0.0000001·t². A constant and one small periodic term
            // are then subtracted.
            res.longitude = mean + L[0] + 0.001 * (L[1] + powersT[0] * L[2] + 0.0001 * powersT[1] * L[3]) -
                0.00019524 - 0.00001059 * math.sin(225 + 477198.9 * powersT[0]);
            res.latitude = B[0] + 0.001 * (B[1] + powersT[0] * B[2] + 0.0001 * powersT[1] * B[3]) -
                0.00001754 * math.sin(183.3 + 483202 * powersT[0]);
            // Nutation corrects only the longitude, never latitude or distance.
            if (Nutation) res.longitude = (double)res.longitude + new nutation(days_grinich_ephemric).Value;
            // Distance uses the same weighting but without the 0.001 factor, and is divided by UA
            // at the end.
            res.distance = (385000.57 + D[0] + D[1] + powersT[0] * D[2] + 0.0001 * powersT[1] * D[3] +
                0.0708 * math.cos(225 + 477198.9 * powersT[0])) / UA;
            return res;
        }

        /// <summary>
        /// Returns four sums, one per table in makor. Table 0 rows hold amplitude, phase and
        /// coefficients for t through t⁴, so each term is row[0]·func(row[1] + row[2]·t + … +
        /// row[5]·t⁴). Tables 1–3 use only amplitude, phase and one t coefficient. Because func is
        /// Math.Sin or Math.Cos, the phase sums are taken as radians.
        /// </summary>
        private double[] hishuvmiparameter(double[][,] makor, double[] mT, Func<double, double> func)
        {
            double[] res = new double[4];
            // In Short mode only the first 20 rows of tables 0 and 1 are summed and tables 2 and 3
            // are skipped, so tables 0 and 1 need at least 20 rows. In any other mode every row of
            // every table is used.
            var lengths = (Mode == mode.Short) ? new int[] { 20, 20, 0, 0 } : makor.Select(aray => aray.GetLength(0)).ToArray();
            for (int i = 0; i < lengths[0]; ++i)
            {
                res[0] += makor[0][i, 0] * func(makor[0][i, 1] + makor[0][i, 2] * mT[0] +
                       makor[0][i, 3] * mT[1] + makor[0][i, 4] * mT[2] + makor[0][i, 5] * mT[3]);
            }
            for (int j = 0; j < lengths[1]; ++j)
            {
                res[1] += makor[1][j, 0] * func(makor[1][j, 1] + makor[1][j, 2] * mT[0]);
            }
            for (int j = 0; j < lengths[2]; ++j)
            {
                res[2] += makor[2][j, 0] * func(makor[2][j, 1] + makor[2][j, 2] * mT[0]);
            }
            for (int j = 0; j < lengths[3]; ++j)
            {
                res[3] += makor[3][j, 0] * func(makor[3][j, 1] + makor[3][j, 2] * mT[0]);
            }
            return res;
        }

        public override degrees mean
        {
            get
            {
                // The shift is applied in every mode except All and Aberration; this test is
                // separate from the Aberation flag checked in days_longitude_latitude.
                double light = Mode != mode.All && Mode != mode.Aberration ? 385000.57 / UA * 0.0057755183 : 0;
                double t = (DaysEG + light + 347997.5 - 2451545) / 36525, t2 = t * t,
                    t3 = t2 * t, t4 = t3 * t;
                return 218.31665 + 481267.88134236 * t - 0.0013268 * t2 + 0.000001856 * t3 - 0.00000001534 * t4;
            }
        }

        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            // Keeps Mode, and falls back to this object's place when none is given.
            return new moonMeduyak(cur_place == null ? this.cur_place : cur_place, Mode, timeEG);
        }
        public override int max_iteration()
        {
            return 10;
        }

        public override double radGuf
        {
            get { return 1738.14; }
        }

        public override double magnitude
        {
            get
            {
                // The formula depends on the separation from the Sun. Above 38.3199 the value is
                // folded to 180 − elo and put through a quartic, so elo 90 gives −12.73 + 2.34 +
                // 0.26244 ≈ −10.13. At or below it, a logarithmic formula plus 5·log10 of the
                // scaled distance over 384400 is used.
                double elo = coordinate.elongation(theSun.longitude, theSun.latitude, longitude, (double)latitude);
                if (elo > 38.3199)
                {
                    elo = 180 - elo;
                    return -12.73 + 0.026 * Math.Abs(elo) + 4e-9 * elo * elo * elo * elo;
                }
                else return -Math.Log(elo / 6.4484) / 0.2396 + 5 * Math.Log10(distance * UA / 384400);
            }
        }

        /// <summary>
        /// Runs once, before the first use of the type, and fills the three table sets that
        /// hishuvmiparameter reads.
        /// </summary>
        static moonMeduyak()
        {
            Netunim.netunimAstronomy.haaverParametersMoon(out L_parMoon, out B_parMoon, out R_parMoon);
        }
    }
}
