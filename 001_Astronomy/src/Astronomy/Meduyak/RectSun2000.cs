/*
 * Computes a rectangular position for a single instant from periodic series. Each term is
 * amplitude·cos(phase + frequency·T), and the terms are summed into five coefficient groups each
 * for longitude (L), latitude (B) and radius (R), then combined as polynomials in T. The static
 * constructor fills the L, B and R tables once, before any instance is built, so every constructor
 * call reads the same shared arrays; the higher-order groups are written inline. X, Y, Z and
 * LongitudeEarth are all set inside the constructor and are read-only afterwards.
 */
using System;
using System.Windows.Forms;
using Astronomy.Meduyak.Netunim;

namespace Astronomy.Meduyak
{
    public class RectSun2000
    {
        #region לוגיקה
        /// <summary>
        /// Tables per power of T, with each row read as [frequency, phase, amplitude]: column 0
        /// multiplies T, column 1 is added to it, and column 2 scales the cosine. R_par needs at
        /// least five groups, since the R loop fills all five slots.
        /// </summary>
        private static double[][,] L_par, R_par;
        private static double[,] B_par;
        static RectSun2000()
        {
            netunimAstronomy.haaverParametersSun(out L_par, out B_par, out R_par);
        }

        public RectSun2000(double time)
        {
            // T counts units of 365250 days from 2451545 after time is shifted by 347997.5. For
            // example, time = 2103547.5 gives T = 0, and 365250 days later gives T = 1.
            double T = (time + 347997.5 - 2451545) / 365250;
            var L = new double[5];
            var B = new double[5];
            var R = new double[5];
            for (int i = 0; i < R.Length; i++)
                for (int j = 0; j < R_par[i].GetLength(0); j++)
                    R[i] += R_par[i][j, 2] * Math.Cos(R_par[i][j, 1] + T * R_par[i][j, 0]);

            // L[1] starts from this fixed constant, and the table loop adds its terms on top of
            // it.
            L[1] = 628307584999;
            for (int i = 0; i < L_par.Length; i++)
                for (int j = i; j < L_par[i].GetLength(0); j++)
                    L[i] += L_par[i][j, 2] * Math.Cos(L_par[i][j, 1] + T * L_par[i][j, 0]);

            for (int j = 0; j < B_par.GetLength(0); j++)
                B[0] += B_par[j, 2] * Math.Cos(B_par[j, 1] + T * B_par[j, 0]);

            // These are assignments, so any sum the table loop left in L[2] to L[4] is replaced
            // here; B[1] to B[4] likewise come only from the inline series.
            L[2] = 8722 * Math.Cos(1.0725 + 6283.0758 * T) + 991 * Math.Cos(3.1416 + 0 * T) + 295 * Math.Cos(0.437 + 12566.152 * T) + 27 * Math.Cos(0.05 + 3.52 * T) + 16 * Math.Cos(5.19 + 26.3 * T) + 16 * Math.Cos(3.69 + 155.42 * T) + 9 * Math.Cos(0.3 + 18849.23 * T) + 9 * Math.Cos(2.06 + 77713.77 * T) + 7 * Math.Cos(0.83 + 775.52 * T) + 5 * Math.Cos(4.66 + 1577.34 * T) + 4 * Math.Cos(1.03 + 7.11 * T) + 4 * Math.Cos(3.44 + 5573.14 * T) + 3 * Math.Cos(5.14 + 796.3 * T) + 3 * Math.Cos(6.05 + 5507.55 * T) + 3 * Math.Cos(1.19 + 242.73 * T) + 3 * Math.Cos(6.12 + 529.69 * T) + 3 * Math.Cos(0.3 + 398.15 * T) + 3 * Math.Cos(2.28 + 553.57 * T) + 2 * Math.Cos(4.38 + 5223.69 * T) + 2 * Math.Cos(3.75 + 0.98 * T);
            L[3] = 289 * Math.Cos(5.842 + 6283.076 * T) + 21 * Math.Cos(6.05 + 12566.15 * T) + 3 * Math.Cos(5.2 + 155.42 * T) + 3 * Math.Cos(3.14 + 0 * T) + 1 * Math.Cos(4.72 + 3.52 * T) + 1 * Math.Cos(5.97 + 242.73 * T) + 1 * Math.Cos(5.54 + 18849.23 * T);
            L[4] = 8 * Math.Cos(4.14 + 6283.08 * T) + 1 * Math.Cos(3.28 + 12566.15 * T);

            B[1] = 227778 * Math.Cos(3.413766 + 6283.07585 * T) + 3806 * Math.Cos(3.3706 + 12566.1517 * T) + 3620 * Math.Cos(0 + 0 * T) + 72 * Math.Cos(3.33 + 18849.23 * T) + 8 * Math.Cos(3.89 + 5507.55 * T) + 8 * Math.Cos(1.79 + 5223.69 * T) + 6 * Math.Cos(5.2 + 2352.87 * T);
            B[2] = 9721 * Math.Cos(5.1519 + 6283.07585 * T) + 233 * Math.Cos(3.1416 + 0 * T) + 134 * Math.Cos(0.644 + 12566.152 * T) + 7 * Math.Cos(1.07 + 18849.23 * T);
            B[3] = 276 * Math.Cos(0.595 + 6283.076 * T) + 17 * Math.Cos(3.14 + 0 * T) + 4 * Math.Cos(0.12 + 12566.15 * T);
            B[4] = 6 * Math.Cos(2.27 + 6283.08 * T) + 1 * Math.Cos(0 + 0 * T);

            // Each polynomial is scaled down by 1e8. Longitude and latitude are also divided by
            // math.RAD before math.cos and math.sin use them, while the radius keeps only the 1e8
            // scale.
            LongitudeEarth = (L[0] + L[1] * T + L[2] * math.powI(T, 2) + L[3] * math.powI(T, 3) + L[4] * math.powI(T, 4)) / 100000000 / math.RAD;
            double B2 = (B[0] + B[1] * T + B[2] * math.powI(T, 2) + B[3] * math.powI(T, 3) + B[4] * math.powI(T, 4)) / 100000000 / math.RAD;
            double R2 = (R[0] + R[1] * T + R[2] * math.powI(T, 2) + R[3] * math.powI(T, 3) + R[4] * math.powI(T, 4)) / 100000000;
            double X0 = R2 * math.cos(B2) * math.cos(LongitudeEarth);
            double Y0 = R2 * math.cos(B2) * math.sin(LongitudeEarth);
            double Z0 = R2 * math.sin(B2);
            // This is a rotation about the X axis: 0.917482137087² + 0.397776982902² ≈ 1, so Y0
            // and Z0 are turned by a fixed angle, while the tiny cross terms adjust X and Y.
            X = X0 + 0.000000440360 * Y0 - 0.000000190919 * Z0;
            Y = -0.000000479966 * X0 + 0.917482137087 * Y0 - 0.397776982902 * Z0;
            Z = 0.397776982902 * Y0 + 0.917482137087 * Z0;
        }
        #endregion


        #region getter and setter
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public double LongitudeEarth { get; private set; }
        #endregion
    }
}
