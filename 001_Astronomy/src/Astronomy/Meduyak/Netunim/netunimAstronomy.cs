/*
 * Loads every coefficient table once, in the static constructor, from one compressed text file,
 * and hands references to them out through the haaver methods. loadData reads three count-prefixed
 * lists of shorts, doubles and ints. sader then cuts them into tables in a fixed order. Each table
 * takes its row count from the next short and its values from the running position in the value
 * list. Nothing in the file marks where one table ends, so its layout must match that order
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NetunimXML;

namespace Astronomy.Meduyak.Netunim
{
    static class netunimAstronomy
    {
        /// <summary>
        /// Appended to Environment.CurrentDirectory, so the file is looked up relative to the
        /// process's working directory.
        /// </summary>
        const string path = "/data/ephemeris.kal";
        static double[][,] L_parMoon, B_parMoon, R_parMoon;
        static double[,][,] L_par, B_par, R_par;
        /// <summary>
        /// Both are filled from the int list, with 9 columns per row.
        /// </summary>
        static int[,] nutation_par, pluto_par;
        static netunimAstronomy()
        {
            L_parMoon = new double[4][,];
            B_parMoon = new double[4][,];
            R_parMoon = new double[4][,];
            L_par =    new double[8, 6][,];
            B_par =    new double[8, 6][,];
            R_par =    new double[8, 6][,];

            short[] listMax;
            double[] listD;
            int[] listI;

            // If loading fails, the jagged arrays above stay allocated with null tables inside,
            // and nutation_par and pluto_par stay null.
            if (loadData(out listMax, out listD, out listI))
                sader(listMax, listD, listI);
        }

        static bool loadData(out short[] listMax, out double[] listD, out int[] listI)
        {
            try
            {
                List<string> listS=Compress.loadCompressed(System.Environment.CurrentDirectory + path);

                int count = 0;
                // Each list is a count line followed by that many value lines. A missing or
                // unparsable line throws and is handled below.
                int len = Int32.Parse(listS[count++]);
                listMax = new short[len];
                for (int i = 0; i < len; i++)
                    listMax[i] = Int16.Parse(listS[count++]);

                len = Int32.Parse(listS[count++]);
                listD = new double[len];
                for (int i = 0; i < len; i++)
                    listD[i] = Double.Parse(listS[count++]);

                len = Int32.Parse(listS[count++]);
                listI = new int[len];
                for (int i = 0; i < len; i++)
                    listI[i] = Int32.Parse(listS[count++]);
                
                return true;

            }
            catch (Exception e)
            {
                // Any failure shows a message box and returns false with all three outputs null.
                if (e is IOException)
                    MessageBox.Show("הקובץ ephemeris.bin לא נמצא");
                else MessageBox.Show(e.Message);

                listD = null;
                listI = null;
                listMax = null;
                return false;
            }
        }

        static void sader(short[] listMax, double[] listD, int[] listI)
        {
            // lines is the cursor into the value list and maxs the cursor into listMax. Both are
            // passed by ref, so each call resumes where the previous one stopped. The moon uses 12
            // row counts and the eight bodies use 8*3*6 = 144, so the two int tables take
            // listMax[156] and listMax[157].
            int lines = 0, maxs = 0;

            hahnessMoon(listD, listMax, ref lines, ref maxs, ref L_parMoon);
            hahnessMoon(listD, listMax, ref lines, ref maxs, ref B_parMoon);
            hahnessMoon(listD, listMax, ref lines, ref maxs, ref R_parMoon);
            
            for(int i=0;i<8;i++)
            {
                hahnesNetunim(listD, listMax, i, ref lines, ref maxs, ref L_par);
                hahnesNetunim(listD, listMax, i, ref lines, ref maxs, ref B_par);
                hahnesNetunim(listD, listMax, i, ref lines, ref maxs, ref R_par);
            }

            // The int tables are read from listI, so the value cursor restarts at 0 while maxs
            // keeps counting.
            lines = 0;
            hahness2(listI, listMax, 9, ref lines, ref maxs, ref nutation_par);
            hahness2(listI, listMax, 9, ref lines, ref maxs, ref pluto_par);
        }


        static void hahnessMoon(double[] listD, short[] listMax, ref int lines, ref int maxs, ref double[][,] parMoon)
        {
            // The first of the four series has 6 columns per row; the other three have 3.
            for (int i = 0; i < 4; i++)
                hahness2(listD, listMax, i == 0 ? 6 : 3, ref lines, ref  maxs, ref parMoon[i]);
        }

        /// <summary>
        /// Allocates listMax[maxs] rows of the given column count and copies values row by row. For
        /// example, a count of 2 with 3 columns consumes 6 values.
        /// </summary>
        static void hahness2<T>(T[] makor, short[] listMax, int parameters, ref int lines, ref int maxs, ref T[,] data)
        {
            data = new T[listMax[maxs++], parameters];

            for (int i = 0; i < data.GetLength(0); i++)
            {
                for (int f = 0; f < data.GetLength(1); f++)
                    data[i, f] = makor[lines++];
            }
        }

        /// <summary>
        /// Fills the six series of one body, each with 3 columns per row.
        /// </summary>
        static void hahnesNetunim(double[] makor, short[] listMax, int star, ref int lines, ref int maxs, ref double[,][,] data)
        {
            for (int i = 0; i < 6; i++)
            {
                int len = listMax[maxs++];
                data[star, i] = new double[len, 3];
                for (int j = 0; j < len; j++)
                    for (int k = 0; k < 3; k++)
                        data[star, i][j, k] = makor[lines++];
            }
        }

        /// <summary>
        /// Returns the shared arrays themselves, so a change made by one caller is seen by every
        /// other caller.
        /// </summary>
        public static void haaverParametersMoon(out double[][,] L_parMoon, out double[][,] B_parMoon, out double[][,] R_parMoon)
        {
            L_parMoon = netunimAstronomy.L_parMoon;
            B_parMoon = netunimAstronomy.B_parMoon;
            R_parMoon = netunimAstronomy.R_parMoon;
        }

        public static void haaverParametersStars(out double[,][,] L_par, out double[,][,] B_par, out double[,][,] R_par)
        {
            L_par = netunimAstronomy.L_par;
            B_par = netunimAstronomy.B_par;
            R_par = netunimAstronomy.R_par;
        }

        public static void haaverParametersPluto(out int[,] data)
        {
            data = pluto_par;
        }

        public static void haaverParametersNutation(out int[,] data)
        {
            data = nutation_par;
        }

        /// <summary>
        /// Body index 7 serves the sun. Latitude gets only series 0, longitude gets series 0 and 1,
        /// and distance gets all six.
        /// </summary>
        public static void haaverParametersSun(out double[][,] L_par, out double[,] B_par, out double[][,] R_par)
        {
            B_par = netunimAstronomy.B_par[7, 0];

            L_par = new double[2][,];
            R_par = new double[6][,];
            for (int i = 0; i < 6; i++)
                R_par[i] = netunimAstronomy.R_par[7, i];
            for (int i = 0; i < 2; i++)
                L_par[i] = netunimAstronomy.L_par[7,i ];
        }
    }
}
