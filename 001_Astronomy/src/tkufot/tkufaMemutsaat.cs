using System;
using PlaceAstronomy;
using Astronomy;
using zmanim;

namespace tkufot
{
    /// <summary>
    /// Season computed by the mean longitude of the sun.
    /// </summary>
    internal class tkufaMemutsaat : tkufaAmitit
    {
        public tkufaMemutsaat(int year, Isun theSun) : base(year, theSun)
        {
        }

        protected override Func<kohav, double> thuna
        {
            // The search is driven by each body's mean value instead of the one tkufaAmitit uses.
            get { return k => k.mean; }
        }
    }
}
