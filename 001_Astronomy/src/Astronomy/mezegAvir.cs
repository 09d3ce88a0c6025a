/*
 * Estimates air pressure and temperature at the sun's place and time. Pressure comes from latitude
 * and is reduced exponentially with height. Temperature comes from latitude, height, a seasonal
 * term driven by the sun's mean longitude and a daily term from the day fraction plus the place's
 * longitude.
 */
using System;
using Degrees;
using Astronomy.yashan;
using PlaceAstronomy;

namespace Astronomy
{
    /// <summary> from the meduyak siman 419, K2,p121. can be best for styarot too.
    /// </summary>
    class mezegAvir
    {
        public mezegAvir(Isun theSun)
        {

            double days = theSun.Days;
            place cur_place = theSun.cur_place;
            var mean = theSun.mean;

            double vShana = math.cos(mean - 128) / 2;
            double vYamim = math.cos((days - (int)days) * 360 + cur_place.oreh - 218) / 2;
            pressure = 1010 + 10 * math.sin(2 * cur_place.rohav);
            if (cur_place.rohav < -45) pressure += (cur_place.rohav + 45) / 3;
            pressure /= Math.Exp(cur_place.govah / 7143);
            temperature = 27 - Math.Abs(cur_place.rohav) * 0.467 - cur_place.govah * 0.0065 + 50 * math.sin(cur_place.rohav) * vShana + 2 * vYamim;

        }

        public double temperature { get; set; }
        public double pressure { get; set; }
    }
}
