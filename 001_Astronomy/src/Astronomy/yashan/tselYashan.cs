/*
 * A shadow body built on moonYashan. Its position, mean, SD, radius, magnitude and text all come
 * from the tsel object made in the constructor. Only the moon's distance is taken from the base
 * lunar calculation.
 */
using Degrees;
using PlaceAstronomy;
using System;

namespace Astronomy.yashan
{
    public class tselYashan : moonYashan, Itsel
    {
        /// <summary>
        /// The hatsitsel flag is stored in the tsel so that new_kohav can copy it.
        /// </summary>
        public tselYashan(double days, place cur_place = null, bool hatsitsel = false) : base(days, cur_place) =>
        Tsel = new tsel(this, hatsitsel);
        private tsel Tsel;
        public override degrees mean
        {
            get { return Tsel.mean; }
        }

        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            // Only the distance of the base lunar position is used; the longitude and latitude
            // come from tsel using theSun.
            return Tsel.days_longitude_latitude(theSun, base.days_longitude_latitude(days_grinich_ephemric).distance);
        }

        public override degreesMinus SD { get { return Tsel.SD; } }

        public override double radGuf { get { return Tsel.radGuf; } }
        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            // Passes Tsel.hatsiTsel so that the copy keeps the same flag.
            return new tselYashan(timeEG, cur_place ?? base.cur_place, Tsel.hatsiTsel);
        }
        [System.ComponentModel.Browsable(false)]
        public override double magnitude { get { return Tsel.magnitude; } }

        public override String ToString()
        {
            return Tsel.ToString();
        }
    }
}
