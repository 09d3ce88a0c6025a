/*
 * Interpolates between five equally spaced table values around the middle one, y[2], from its
 * first to fourth differences; N is the fraction of one interval from y[2], and Hashev and hashev
 * compute the same polynomial under different variable names.
 */
namespace Astronomy.interPoulatsia
{
    public static class Interpoulatsia
    {
        /// <summary>
        /// Needs y to have at least 5 entries, and N = 0 returns y[2]. For y = 0, 1, 4, 9, 16 the
        /// third and fourth differences vanish, so N = 0.5 gives 0.5·4 + 0.25·1 + 4 = 6.25.
        /// </summary>
        public static double Hashev(double[] y, double N)
        {
            double delta1 = y[1] - y[0], delta2 = y[2] - y[1], delta3 = y[3] - y[2],
            delta4 = y[4] - y[3], delta11 = delta3 - delta2, delta12 =
            delta11 - (delta2 - delta1), delta21 = delta4 - delta3 - delta11, delta22
            = delta21 - delta12, N2 = N * N, N3 = N2 * N;
            return N * ((delta2 + delta3) / 2 - (delta12 + delta21) / 12) + N2 * (delta11 / 2 - delta22
            / 24) + N3 * (delta12 + delta21) / 12 + N3 * N * delta22 / 24 + y[2];
        }
        public static double hashev(double[] y, double N)
        {
            double delta2 = y[2] - y[1], delta3 = y[3] - y[2], delta12 = delta3 - delta2,
            delta21 = delta12 - (delta2 - (y[1] - y[0])), delta22 = y[4] - y[3] - delta3 - delta12,
            delta222 = (delta22 - delta21) / 24, N2 = N * N, N3 = N2 * N;
            return N * ((delta2 + delta3) / 2 - (delta21 + delta22) / 12) + N2 * (delta12 / 2 - delta222)
                + N3 * (delta21 + delta22) / 12 + N3 * N * delta222 + y[2];

        }
    }
}
