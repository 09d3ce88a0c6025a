/*
 * Adapts the series-based planet model in KohavLehetMeduyak to the earth. It passes planets.sun to
 * the base, reads row 7 of the shared L, B and R tables, and fixes the mean at 0 and the body
 * radius at ERETS.
 */
using System;
using PlaceAstronomy;

namespace Astronomy.Meduyak
{
    public class Erets : KohavLehetMeduyak
    {
        public Erets(double time, mode Mode, place cur_place = null) : base(time, planets.sun, Mode, cur_place) { }
		public Erets(place cur_place, mode Mode, double days_grinichEphemeric) : base(cur_place, planets.sun, Mode, days_grinichEphemeric) { } 

        public override Degrees.degrees mean { get { return (Degrees.degrees)0; } }
        public override double radGuf { get { return ERETS; } }


        /// <summary>
        /// hishuvmiparameter indexes the static tables by this value, so the earth's terms come
        /// from row 7 rather than from the number of sug.
        /// </summary>
        protected override int numStar { get { return 7; } }

        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
			return base.days_longitude_latitude(days_grinich_ephemric);
        }

        public override kohav new_kohav(double timeEG, place cur_place = null) { return new Erets(cur_place == null ? this.cur_place : cur_place, Mode, timeEG); }

        public override int max_iteration()
        {
            return 1;
        }

        [System.ComponentModel.Browsable(false)]
        public override double magnitude { get { throw new NotSupportedException(); } }

        public override Degrees.degreesMinus ovi { get { return (Degrees.degreesMinus)(SDT * 2); } }
    }
}
