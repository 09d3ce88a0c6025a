using System;

namespace HebrewDate.Loasi
{
    /// <summary>
    /// תאריך לועזי
    /// </summary>
    public class dateLoasi
    {
        /// <summary>
        /// days is the day count both calendars share; every constructor derives day, month and
        /// year from it with daysDate, and nothing refreshes them if a field is assigned directly.
        /// </summary>
        public int days;
        public int year;
        public byte day;
        public byte month;
        public dateLoasi(date d)
            : this(d.days)
        {
        }
        public dateLoasi(int days)
        {

            daysDate(this.days = days, out day, out month, out year);
        }


        /// <summary>
        /// Out-of-range day or month values are accepted, because the fields are recomputed from
        /// the day count; 32 February rolls over into March.
        /// </summary>
        public dateLoasi(int day, int month, int year)
        {
            days = dateDays(day, month, year);
            daysDate(days, out this.day, out this.month, out this.year);
        }


        /// <summary>
        /// המרה אוטומטית מתאריך עברי
        /// </summary>
        /// <param name="d">A date object.</param>
        /// <returns>A dateLoasi object.</returns>
        public static implicit operator dateLoasi(date d)
        {
            return new dateLoasi(d);
        }

        /// <summary>
        /// המרה אןטומטית לתאריך עברי
        /// </summary>
        /// <param name="d">A dateLoasi object.</param>
        /// <returns>A date object.</returns>
        public static implicit operator date(dateLoasi d)
        {
            return new date(d.days);
        }
        /// <summary>
        /// מחושב התאריך הלועזי על פי מספר הימים הנתון
        /// </summary>
        /// <param name="days">מספר ימים-תאריך</param>
        /// <param name="yom">quantity for days of the month</param>
        /// <param name="hodesh">תאריך הלועזי- חודשים</param>
        /// <param name="shana">The year.</param>
        public static void daysDate(int days, out byte yom, out byte hodesh, out int shana)
        {
            days += 349522;
            if (days >= 2300685)
                days += 1 + (int)((days - 1868740.25) / 36524.25 + 1.0) * 3 / 4;
            int a = (int)Math.Floor((days - 122.1) / 365.25);
            int b = (int)(365.25 * a);
            int c = (int)((days - b) / 30.6001);
            yom = (byte)(days - b - (int)(30.6001 * c));
            hodesh = (byte)(c - 1);
            shana = a - 4716;
            // During the computation months are counted from March, so c above 13 means January or
            // February, which belong to the following year.
            if (c > 13)
            {
                hodesh = (byte)(hodesh - 12);
                shana = shana + 1;

            }


        }

        /// <summary>
        /// מקבל תאריך לועזי מחושב את מספר הימים-תאריך עבורו
        /// </summary>
        /// <param name="yom">quantity for days of the month</param>
        /// <param name="hodesh">A byte containing the number of the current month.</param>
        /// <param name="shana">An int containing the number of the current year.</param>
        /// <returns>תאריך</returns>
        public static int dateDays(int yom, int hodesh, int shana)
        {
            // Months from 15 up are folded into whole years first; 13 and 14 stay as January and
            // February of the next year in the March-based count.
            if (hodesh >= 15)
            {
                shana += hodesh / 12;
                hodesh = hodesh % 12;
            }
            // Months 1 and 2 become 13 and 14 of the previous year, and 0 or negative months step
            // back whole years; month 1 of 2000 becomes 13 of 1999 and month 0 becomes 12 of 1999.
            if (hodesh < 3)
            {
                int a = (hodesh - 3) / 12 - 1;
                shana += a;
                hodesh -= 12 * a;
            }
            
            // For negative years the 0.75 offset compensates for the cast truncating toward zero.
            int days = (int)(365.25 * shana - (shana < 0 ? 0.75 : 0)) + (int)(30.6001 * (hodesh + 1)) + yom + 1372997;

            // Year, month and day are packed into one decimal of the form yyyy.mmdd, so a single
            // comparison decides whether the century correction applies.
            if (shana + hodesh / 100.0 + yom / 10000.0 > 1582.1004)
                days += 2 - (shana / 100 + 1) * 3 / 4;            
            return days;
        }


        /// <summary>
        /// מחשב את מספר הימים בחודש הלועזי הנתון
        /// </summary>
        /// <param name="month">The hodesh to check.</param>
        /// <param name="year">The shana of the month to check.</param>
        /// <returns></returns>
        public static byte daysInMonth(int month, int year)
        {
            switch(month)
            {
                // 0 and 13 stand for December of the previous year and January of the next, the
                // same numbering dateDays accepts.
                case 0: case 1: case 3: case 5: case 7: case 8: case 10: case 12: case 13:
                    return 31;
                case 4: case 6: case 9: case 11:
                    return 30;
                default:
                    // Other months are measured by overflow, since day 32 normalises into the next
                    // month; 32 February in a leap year is 3 March, giving 32 - 3 = 29.
                    return (byte)(32 - new dateLoasi(32, month, year).day);
            }

        }

		internal static date ChangeYear(date old, int year)
		{
			dateLoasi oldLoasi=(dateLoasi) old;
			// A 29 February moved to a non-leap year normalises to 1 March.
			return new dateLoasi(oldLoasi.day, oldLoasi.month, year);
		}

		public override string ToString()
		{
			return day.ToString() + "/" + month + "/" + year;
		}
    }
}
