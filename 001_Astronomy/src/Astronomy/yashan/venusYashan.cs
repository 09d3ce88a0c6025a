/*
 * Supplies the inner-planet model with Venus's constants. These are a linear mean value in DaysEG,
 * an inclination of 3.5, no extra circuit count, a latitude that is never negative, and a govah
 * chosen by the global ShitaM setting.
 */
using System;
using Degrees;

namespace Astronomy.yashan
{
    class venusYashan:kohavPnimiYashan
    {
        public venusYashan(double time,PlaceAstronomy.place cur_place) : base(time, planets.Venus, cur_place) { }

        public override kohav new_kohav(double timeEG, PlaceAstronomy.place cur_place = null)
        {
            return new venusYashan(timeEG, cur_place);
        }

        public override degrees mEmtsamaslul
        {
            // Example: DaysEG = 100 gives 116.6944 + 61.6509 = 178.3453 before the cast to
            // degrees.
            get {return (degrees)(116.6944498473 + DaysEG*0.616508733882030); }
        }

        protected override int tossefetMSRhakafa
        {
            get { return 0; }
        }

        protected override double inclinationSlant
        {
            get { return 3.5; }
        }
        protected override degreesMinus hashevRohavHakafa(double malro)
        {
            return (degreesMinus) Math.Abs((degrees)base.hashevRohavHakafa(malro));
        }
        public override degrees govah
        {
            // Outside talmay mode, theSun must be a sunYashan; otherwise the as-cast yields null
            // and reading govah throws NullReferenceException.
            get { return kohavYashan.ShitaM == shitaM.talmay ? base.govah : (theSun as sunYashan).govah; }
            protected set { base.govah = value; }
        }

    }
}
