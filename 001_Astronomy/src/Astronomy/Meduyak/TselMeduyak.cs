/*
 * A moonMeduyak that reports its position, mean, SD and radGuf through a tsel helper built around
 * itself. The position uses only the distance from the base moon calculation and passes it, with
 * theSun, to the helper. new_kohav carries Mode and hatsiTsel over to the new instance and keeps
 * the current place when none is given.
 */
using System;
using System.ComponentModel;
using Astronomy;
using PlaceAstronomy;
using Degrees;

namespace Astronomy.Meduyak
{
    class TselMeduyak : moonMeduyak, Itsel
    {
        tsel Tsel;
        public TselMeduyak(double days, mode Mode, place cur_place = null, bool hatsitsel = false)
            : base(days, Mode, cur_place)
        {
            Tsel = new tsel(this,hatsitsel);
        }

        public TselMeduyak(place cur_place, mode Mode, double daysEG, bool hatsitsel = false)
            : base(cur_place, Mode, daysEG)
        {
            Tsel = new tsel(this, hatsitsel);
        }

        public override degrees mean
        {
            get { return Tsel.mean; }
        }

        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            // Only the distance of the base result is used; its longitude and latitude are
            // dropped.
            return Tsel.days_longitude_latitude(theSun, base.days_longitude_latitude(days_grinich_ephemric).distance);
        }

        public override degreesMinus SD
        {
            get { return Tsel.SD; }
        }

        public override double radGuf
        {
            get { return Tsel.radGuf; }
        }

        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            return new TselMeduyak(cur_place == null ? this.cur_place : cur_place, Mode, timeEG, Tsel.hatsiTsel);
        }

        /// <summary>
        /// Hidden, so netouneyAstronomy.properties leaves it out of its selectable list.
        /// </summary>
        [Browsable(false)]
        public override double magnitude
        {
            get { return Double.NegativeInfinity; }
        }

        protected override int numStar
        {
            get { throw new NotSupportedException(); }
        }

        public override string name
        {
            get { return "צל"; }
        }
    }
}
