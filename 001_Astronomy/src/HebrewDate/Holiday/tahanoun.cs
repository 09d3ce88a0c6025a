/*
 * Decides for a Hebrew date whether tachanun is said. hishuv checks month-specific days first and
 * then the month-wide days 1, 29 and 30. It returns 0 when tachanun is said, 1 when it is omitted,
 * and 2 when it is omitted only from minha. ToString turns that value into a holiday label.
 */
namespace HebrewDate.Holiday
{
    /// <summary>
    /// הקובע אם נאמר תחנון בתפילה 
    /// </summary>
    public class tahanoun : Iholiday
    {
        private date theDate; private int value;
        public tahanoun() { }
        public tahanoun(date d)
        {
            value = hishuv(theDate = d);
        }
        private int hishuv(date d)
        {
            // On the eve days below, 2 means omitted at minha. When yom_shavoua is 6 the rule
            // gives 0.
            var sofShavua = d.yom_shavoua == 6 ? 0 : 2;
            switch (d.hodeshNisan)
            {
                // In month 1 every day returns 1.
                case 1: return 1;
                case 2:
                    if (d.yom == 14 || d.yom == 18) return 1;
                    if (d.yom == 13 || d.yom == 17) return sofShavua;
                    break;
                case 3:
                    if (d.yom < 13) return 1;
                    break;
                case 5:
                    if (d.yom == 9 || (d.yom == 10 && d.yom_shavoua == 1)) return 1;
                    if (d.yom == 8) return sofShavua;
                    break;
                case 6:
                    if (d.yom == 29) return 1;
                    break;
                case 7:
                    if (d.yom == 2 || d.yom == 9 || d.yom > 10) return 1;
                    break;
                case 9:
                    if (d.yom > 24) return 1;
                    if (d.yom == 24) return sofShavua;
                    break;
                case 10:
                    // The cutoff is day 3, or day 4 when the previous month is short according to
                    // date.haser.
                    if (d.yom < (date.haser(d.num_hodesh - 1) ? 4 : 3)) return 1;
                    break;
                case 11:
                    if (d.yom == 15) return 1;
                    if (d.yom == 14) return sofShavua;
                    break;
                case 12:
                case 13:
                    if (d.yom == 14 || d.yom == 15) return 1;
                    if (d.yom == 13) return sofShavua;
                    break;
            }
            // Months whose case ends with break fall through to here. For example, month 9 day 10
            // reaches this switch and returns 0.
            switch (d.yom)
            {
                case 1:
                case 30: return 1;
                case 29: return sofShavua;
            }
            return 0;
        }
        public override string ToString()
        {
            if (value == 0) return "";
            // When yom_shavoua is 0, the Shabbat label is used for both 1 and 2.
            if (theDate.yom_shavoua == 0) return holiday.listName[hagim.enTahanounShabat];
            if (value == 1) return holiday.listName[hagim.enTahanoun];
            return holiday.listName[hagim.enTahanounMinha];
        }

        public string result(date d, int options)
        {
            // options is not read; a fresh instance is built for d.
            return (new tahanoun(d)).ToString();
        }
    }
}
