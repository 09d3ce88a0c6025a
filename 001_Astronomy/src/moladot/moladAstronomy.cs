/*
 * Finds the molad time by searching from a starting day for when the Moon's selected value meets
 * the Sun's, using fresh Sun and Moon objects made at that day and place, and stores the result in
 * the inherited time field.
 */
using HebrewDate;
using Astronomy;
using PlaceAstronomy;
using System;
namespace moladot
{
    public class moladAstronomy : molad
    {
        private Isun theSun;
        private kohavLehet theMoon;
        private bool nigud;
        private place Place;

        public moladAstronomy(double days, Isun theSun, kohavLehet theMoon, place Place, bool nigud)
        {
            this.theSun = theSun; this.theMoon = theMoon;
            this.nigud = nigud; this.Place = Place;
            // hashev is virtual and reads the fields, so they are assigned before it is called.
            hashev(days);
        }
        protected override void hashev(double days)
        {
            kohav sun = theSun.new_kohav(days, Place), moon = theMoon.new_kohav(days, Place);
            double intervalError = 1.0 / 7200, error = intervalError / 10;
            // The target offset is 180 when nigud is set and 0 otherwise. The interval is 1/7200
            // of the days unit and the tolerance is a tenth of that.
            time = moon.metsaMifgashBen2(sun, thuna, days, nigud ? 180 : 0, intervalError, error);
        }
        /// <summary>
        /// Selects the value being compared: longitude by default, and a subclass can override it
        /// to compare another quantity.
        /// </summary>
        protected virtual Func<kohav, double> thuna
        {
            get { return k => k.longitude; }
        }
    }
}
