/*
 * A moladAstronomy variant whose thuna reads each body's mean position, k.mean, as a double.
 */
using Astronomy;
using Astronomy.yashan;
using Degrees;
using Hour;
using PlaceAstronomy;
using System;

namespace moladot
{
    class moladAstronomyMemutsa : moladAstronomy
    {
        public moladAstronomyMemutsa(double days, Astronomy.Isun theSun, Astronomy.kohavLehet theMoon, place Place, bool nigud)
            : base(days, theSun, theMoon, Place, nigud) { }
        protected override Func<kohav, double> thuna
        {
            get
            {
                return k => (double)k.mean;
            }
        }
    }
}
