/*
 * Computes the position of Pluto from a periodic series. Each row of par_pluto adds sine and
 * cosine terms to longitude, latitude and distance. These are then scaled, offset and precessed to
 * the requested day. The table is shared by all instances and fetched once by the static
 * constructor.
 */
using System;
using Degrees;
using PlaceAstronomy;

namespace Astronomy.Meduyak
{
    public class pluto : KohavLehetMeduyak
    {
        static int[,] par_pluto;

        static pluto()
        {
            Netunim.netunimAstronomy.haaverParametersPluto(out par_pluto);
        }

        public pluto(double days, mode Mode, place cur_place = null)
            : base(days, planets.Pluto, Mode, cur_place)
        { }

        public pluto(place cur_place, mode Mode, double daysEG)
            : base(cur_place, planets.Pluto, Mode, daysEG)
        { }
   

        public override double radGuf
        {
            get
            {
                return 1196.697051;
            }
        }

        public override double magnitude
        {
            // With both distances at 40, 5*log10(1600) is about 16.02, which gives about 15.02.
            get { return -1 + 5 * Math.Log10(HelioCentric.distance * distance); }
        }

        protected override int numStar
        {
            get { throw new NotSupportedException(); }
        }

        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            return new pluto(cur_place == null ? this.cur_place : cur_place, Mode, timeEG);
        }

        public override int max_iteration()
        {
            return 2;
        }

        protected override void transformeLP(double days_grinich_ephemric, coordinate3D old)
        {
        }

        protected override coordinate3D helioCentricPositionLP(double days_grinich_ephemric)
        {
            coordinate3D res = new coordinate3D();
            // T counts centuries of 36525 days. The day count plus 347997.5 is measured from
            // 2451545, so at that point T = 0 and J, S and P equal their constant terms.
            double T=(days_grinich_ephemric + 347997.5 - 2451545) / 36525;
            double J = 34.35 + 3034.9057 * T;
            double S = 50.08 + 1222.1138 * T;
            double P = 238.96 + 144.96 * T;
            double sumLongitude = 0, sumLatitude = 0, sumDistance = 0;
            for (int i = 0; i < par_pluto.GetLength(0); i++)
            {
                // Columns 0 to 2 are the multipliers of J, S and P. The same argument feeds both
                // sine and cosine.
                double sin =math.sin(par_pluto[i, 0] * J + par_pluto[i, 1] * S + par_pluto[i, 2] * P);
                double cos =math.cos(par_pluto[i, 0] * J + par_pluto[i, 1] * S + par_pluto[i, 2] * P);
                sumLongitude += par_pluto[i, 3] * sin + par_pluto[i, 4] * cos;
                sumLatitude += par_pluto[i, 5] * sin + par_pluto[i, 6] * cos;
                sumDistance += par_pluto[i, 7] * sin + par_pluto[i, 8] * cos;
            }

            // The longitude and latitude sums are scaled by 1e-6 and the distance sum by 1e-7
            // before the constants are added.
            res.longitude = sumLongitude / 1e6 + 238.958116 + 144.96 * T;
            res.latitude = sumLatitude / 1e6-3.908239;
            res.distance = 40.7241346 + sumDistance / 1e7;
            
            // Moves the result from the fixed day 2103547.5 to the requested day.
            precession.precesion_longitude(2103547.5, days_grinich_ephemric, res);
            return res;
        }
    }
}
