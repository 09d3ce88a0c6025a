/*
 * Gives a shorter Moon model than the table-driven one: a quartic in time for mean longitude, and
 * a fixed set of sine and cosine terms on four polynomial arguments for position. bdok_reia_beyom
 * uses this class together with sun to test whether the Moon would be seen after sunset on a given
 * day. newSun and newNetiyatMazal supply a sun and a netiatMazal value for the same time.
 */
using HebrewDate;
using Astronomy.Pashut;
using PlaceAstronomy;
using Degrees;

namespace Astronomy.Pashut
{
    public class moon : kohavLehet
    {
        public moon()
            : base(0, planets.Moon, null)
        {
        }
        public moon(double time, place cur_place = null)
            : base(time, planets.Moon, cur_place)
        {
        }
        public moon(place cur_place, double timeEG)
            : base(cur_place, planets.Moon, timeEG)
        {
        }
        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            return new moon(cur_place == null ? this.cur_place : cur_place, timeEG);
        }
        public override int max_iteration()
        {
            return 7;
        }
        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            // t counts centuries of 36525 days from a fixed epoch. lm, D, l and ms are polynomial
            // arguments in t; D is stored doubled, so D / 2 in the last term of L gives the single
            // value back.
            double t = (days_grinich_ephemric + 347997.5 - 2451545) / 36525, t2 = t * t,
                t3 = t2 * t, t4 = t3 * t;
            double lm = 134.9634114 + 477198.8676313 * t + 0.008997 * t2 + t3 / 69699 - t4 / 14712000 + 180,
                D = 2 * (297.8502042 + 445267.1115168 * t - 0.00163 * t2 + t3 / 545868 - t4 / 113065000),
                l = 93.2720993 + 483202.0175273 * t - 0.0034029 * t2 - t3 / 3526000 + t4 / 863310000,
                ms = 357.5291092 + 35999.0502909 * t - 0.0001536 * t2 + t3 / 24490000 + 180,
                L = mean - (6.323 * math.sin(lm) + 1.307 * math.sin(D - lm) + 0.675 * math.sin(-D) +
                0.215 * math.sin(-2 * lm) + 0.189 * math.sin(-ms) + 0.127 * math.sin(2 * l) + 0.065 * math.sin(lm + ms - D)
                + 0.061 * math.sin(2 * lm - D) + 0.054 * math.sin(ms - lm) + 0.048 * math.sin(lm + D) + 0.045 * math.sin(D - ms)
                + 0.036 * math.sin(D / 2) + 0.027 * math.sin(lm + ms));
            // Latitude is the atan of tan(5.1538) times the sine of L − mean + l, minus a 0.151
            // correction on l − D. Distance is a cosine series in multiples of ERETS, converted by
            // dividing by UA.
            return new coordinate3D(L, math.atan(math.tan(5.1538) * math.sin(L - mean + l)) - math.sin(l - D) * 0.151,
                (60.363 + 3.23 * math.cos(lm) + 0.56 * math.cos(lm - D) - 0.48 * math.cos(D)) * ERETS / UA);
        }

        /// <summary>
        /// days is decremented first, so both bodies are computed at days − 1, and that reduced
        /// value is also the base of the check time. Returns false when the Moon–Sun longitude gap,
        /// folded into 0..360, exceeds 180, or when the Moon's shkia is null.
        /// </summary>
        public static bool bdok_reia_beyom(int days, place cur_place)
        {
            sun sun = new sun(--days, cur_place); moon moon = new moon(days, cur_place);
            if (((moon.longitude - sun.longitude + 360) % 360) > 180) return false;
            var shkiatShemesh = sun.shkia;
            var shkiatYareah = moon.shkia;
            if (shkiatYareah == null) return false;
            // The check time is sunset plus 60% of the time from sunset to moonset: sunset 0.75
            // and moonset 0.80 give days + 0.78.
            var zmanBdika = days + shkiatShemesh.Value + 0.6 * (shkiatYareah.Value - shkiatShemesh.Value);
            sun = new sun(zmanBdika, cur_place);
            moon = new moon(zmanBdika, cur_place);
            double sHidot = coordinate.elongation(sun.azimut, sun.heightT, moon.azimut, moon.heightT);
            double diff = moon.heightT - sun.heightT;
            // Visible when the separation exceeds 30, or when the height difference plus 0.8 of
            // the separation exceeds 20. For example, separation 15 and difference 9 give 9 + 12 =
            // 21, so the result is true.
            return sHidot > 30 || diff + 0.8 * sHidot > 20;
        }

        public override double radGuf
        {
            get { return 1738.14; }
        }

        public override degrees mean
        {
            get
            {
                double t = (DaysEG + 347997.5 - 2451545) / 36525, t2 = t * t,
                t3 = t2 * t, t4 = t3 * t;
                return 218.3164591 + t * 481267.88134236 - t2 * 0.0013268 + t3 / 538841 - t4 / 65194000;
            }
        }

        /// <summary>
        /// Always 0, and hidden from property grids through Browsable(false).
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override double magnitude
        {
            get { return 0; }
        }
        public override Isun newSun()
        {
            // Returns a sun at this object's place and time.
            return new sun(cur_place, DaysEG);
        }

        public override coordinate3D helioCentricPosition(double days_grinich_ephemric)
        {
            return coordinate3D.transformeView(this, theSun as coordinate3D);
        }

        protected override degreesMinus newNetiyatMazal(double timeEG)
        {
            return new netiatMazal(timeEG).Value;
        }
    }
}
