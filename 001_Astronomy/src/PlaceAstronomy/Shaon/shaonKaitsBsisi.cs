/*
 * Decides whether daylight saving applies on a day count, using two boundary rules. In each rule
 * array, [0] is the day, [1] is the month, and a non-zero [2] is a weekday to move forward to. A
 * rule uses the civil calendar when its loasi flag is set and the Hebrew one otherwise. Both
 * boundaries are cached as day counts for one year, first around day 2100000, and tossefetKaits
 * rebuilds them on demand. Subclasses can replace the year and boundary calculations.
 */
using System;
using System.Linq;
using HebrewDate.Loasi;
using HebrewDate;
using System.Globalization;

namespace PlaceAstronomy.Shaon
{
    public class shaonKaitsBsisi
    {
        protected int startKaits { get; set; }
        protected int endKaits { get; set; }
        public int[] start_Kaits { get; private set; }
        public int[] end_Kaits { get; private set; }
        public bool start_loasi { get; private set; }
        public bool end_loasi { get; private set; }
        
        protected shaonKaitsBsisi()
        { }
        public shaonKaitsBsisi(int[] start_kaits, bool start_loasi, int[] end_kaits, bool end_loasi)
        {
            start_Kaits = start_kaits;
            this.start_loasi = start_loasi;
            end_Kaits = end_kaits;
            this.end_loasi = end_loasi;
            bneDate(2100000);
        }
        public virtual void changeToAnother(shaonKaits old)
        {
            start_Kaits = old.start_Kaits;
            start_loasi = old.start_loasi;
            end_Kaits = old.end_Kaits;
            end_loasi = old.end_loasi;
            bneDate(2100000);
        }
        /// <summary>
        /// מחזיר את תוספת שעון הקיץ בשעות ליום הנתון
        /// </summary>
        /// <param name="days">היום בספירת ימים</param>
        /// <returns>השעות שנוספו</returns>
        public virtual int tossefetKaits(double days, bool rekursivi = true)
        {
            bool kaits;
            // The test is true when days lies between the cached boundaries, up to and including
            // the later one; days is then summer exactly when start comes first. Otherwise days is
            // before or after both. Within 120 days of either boundary, or on the retry, it is
            // summer only if start is after end. Farther away, the cache is rebuilt around days,
            // changing it for later calls, and checked once more. Example with start 100 and end
            // 300: day 200 gives 1, day 350 gives 0, and day 1000 forces a rebuild.
            if (startKaits >= days == days > endKaits)
                kaits = startKaits < days;
            else if (Math.Min(Math.Abs(startKaits - days), Math.Abs(endKaits - days)) < 120 || !rekursivi)
                kaits = startKaits > endKaits;
            else
            {
                bneDate((int)Math.Round(days));
                return tossefetKaits(days, false);
            }
            return kaits ? 1 : 0;
        }

        private void bneDate(int days)
        {
            startKaits = newDateGvul(days, start_Kaits, start_loasi);
            endKaits = newDateGvul(days, end_Kaits, end_loasi);
        }
        protected virtual int goremYear(int d, bool loasi)
        {
            Calendar theCal = loasi ? (Calendar)new GregorianCalendar() : new HebrewCalendar();
            return theCal.GetYear(new DateTime((d - dateBsisi.addToDateTime)* TimeSpan.TicksPerDay));
        }
        /// <summary>
        /// The boundary is built in the year of days and moved to the adjacent year toward days
        /// when it is more than half that year away. Ticks / 864000000000.0 turns the DateTime into
        /// days before dateBsisi.addToDateTime is added.
        /// </summary>
        protected virtual int newDateGvul(int days, int[] parameters, bool loasi)
        {
            Calendar theCal;
            theCal = loasi ? (Calendar)new GregorianCalendar() : new HebrewCalendar();

            int year = goremYear(days, loasi);
            DateTime X = new DateTime(year, parameters[1], parameters[0], theCal);
            double diff = X.Ticks / 864000000000.0 + dateBsisi.addToDateTime;
            if (Math.Abs(diff - days) > theCal.GetDaysInYear(year) / 2)
                X = new DateTime(year + ((double)days).CompareTo(diff), parameters[1], parameters[0], theCal); 

            if (parameters[2] != 0)
                X = X.AddDays((parameters[2] + 7 - (int)X.DayOfWeek) % 7);
            return (int)(X.Ticks/ 864000000000.0) + dateBsisi.addToDateTime - 11;
        }
    }
}
