/*
 * Computes three twilight extinction coefficients, for gas, ozone and aerosol, from the place's
 * height (govah) and latitude (rohav) and the Sun's declination. The results are returned through
 * out parameters.
 */
using System;
using Degrees;
using PlaceAstronomy;

namespace Astronomy
{

    public class reiyatKohavim
    {

        public static void tnaei_erev_twilight(double days, place Place, kohav theSun, out double Kaerosol,
            out double Kozone, out double Kgaz)
        {
            // At govah 0 this is 0.1066, and it falls by a factor of e for every 8.2 units of
            // govah.
            Kgaz = 0.1066 * Math.Exp(-Place.govah / 8.2);
            Kozone = 0.031 + 0.0041333 * (math.RAD * Place.rohav * math.cos(theSun.Declination) - math.cos(math.RAD * Place.rohav * 3));
            Kaerosol = 0.12 * Math.Exp(-Place.govah / 1.5) * Math.Pow(1 - 0.32 / Math.Log(0.5), 1.3333333) *
                       (1 + 0.33 * math.sin(theSun.Declination));
        }
    }
}
