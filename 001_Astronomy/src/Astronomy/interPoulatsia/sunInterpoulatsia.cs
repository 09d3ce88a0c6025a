/*
 * Adapts an Isun to the KohavInter base; new_kohav clones this object for a new time, keeping the
 * current place when none is passed.
 */
using PlaceAstronomy;
using dateAstronomy;

namespace Astronomy.interPoulatsia
{
    public class sunInterpoulatsia : KohavInter, Isun
    {
        public sunInterpoulatsia(Isun sug)
            : base(sug as kohavLehet)
        { }

        public sunInterpoulatsia(sunInterpoulatsia makor, double timeEG, place place) : base(makor, timeEG, place) { }

        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            return new sunInterpoulatsia(this, timeEG, cur_place == null ? this.cur_place : cur_place);
        }
    }
}
