/*
 * Computes a molad time. hashev moves a day count back to the latest whole LentghMonth step
 * counted from startMolad. It then adds a correction from MetargemMoladot using the constructor's
 * tirgum, clock offset, place and sun.
 */
using dateAstronomy;
using tkufot;
using PlaceAstronomy;
using zmanim;
using HebrewDate;

namespace moladot
{
    public class molad
    {
        static molad()
        {
            // The static constructor runs bdikatKod once before molad is first used.
            dateAstronomy.BdikatKod.bdikatKod();
        }

        tirgum Tirgum;
        place cur_place;
        Astronomy.Isun theSun;

        double timeShaonezor;

        double pTime;

        public double time { get { return pTime; } protected set { pTime = value; } }

        public int day { get { return (int)time; } }


        protected molad() { }

        public molad(double days, tirgum Tirgum, double timeShaonezor, place cur_place = null, Astronomy.Isun theSun = null)
        {

            this.cur_place = cur_place;
            this.theSun = theSun;
            this.Tirgum = Tirgum;
            this.timeShaonezor = timeShaonezor;
            hashev(days);
        }

        protected virtual void hashev(double days)
        {
            // Example: days = 100 gives 99.7838 % 29.5306 = 11.1920, so time = 88.8080, which is
            // startMolad plus three months.
            time = days - (days - startMolad) % LentghMonth;

            time += new MetargemMoladot().hamaraShaonRagil(time, Tirgum, timeShaonezor, cur_place, theSun);

        }

        public virtual double LentghMonth { get { return 29.53059413580247; } }

        public virtual double startMolad { get { return 0.2162037037037037; } }

    }

}
