/*
 * Works out the day of the omer count from a Hebrew date. It renders that day in gimatria with the
 * holiday name, or returns an empty string outside the count.
 */
using PlaceAstronomy;
using zmanim;

namespace HebrewDate.Holiday
{
    /// <summary>
    /// חג הספירה
    /// </summary>
    internal class omer : Iholiday
    {
        /// <summary>
        /// ערך מספרי
        /// </summary>
        public int value;


        /// <summary>
        /// Static, so the gershayim setting applies to every omer at once.
        /// </summary>
        static bool pgershayim;
        /// <summary>
        /// האם להחזיר עם גרשיים
        /// </summary>
        public static bool gershayim
        {
            get { return pgershayim; }
            set { pgershayim = value; }
        }

        public omer()
        {
        }
        public omer(date d)
        {
            switch (d.hodeshNisan)
            {
                case 1:
                    // Day 16 of month 1 gives 1. Month 2 continues from 16, so day 2 gives 17, and
                    // month 3 stops at day 5, which gives 49.
                    if (d.yom > 15)
                        value = d.yom - 15;
                    break;
                case 2:
                    value = d.yom + 15;
                    break;
                case 3:
                    if (d.yom < 6)
                        value = d.yom + 44;
                    break;
            }
        }

        /// <summary>
        /// מחזיר ייצוג כמחרוזת
        /// </summary>
        public override string ToString()
		{
  		    if (value == 0)
			    return "";
		    else			
			    return date.gimatria(value, gershayim) + " " + holiday.listName[hagim.omer];			
		}

        public string result(date d, int options)
        {
            return new omer(d).ToString();
        }
    }
}
