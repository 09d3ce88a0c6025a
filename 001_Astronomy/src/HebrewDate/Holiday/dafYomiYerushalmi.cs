/*
 * Maps a day number to a Jerusalem Talmud daf yomi position in a 1554-day cycle. It returns null
 * on days whose Jerusalem holidays include av9 or Kipur.
 */
using System.Linq;

namespace HebrewDate.Holiday
{
    public class dafYomiYerushalmi : dafYomi<masehetGmaraY>
    {
        public dafYomiYerushalmi(int days) : base(days) { }

		protected override int startMassehet
		{
		    get { return 1; }
		}

		protected override int? metsaDays(int days)
		{
			date d = new date(days);
            if (new holiday(d, PlaceAstronomy.place.JM, false).Hagim.Any(h => h == hagim.av9 || h == hagim.Kipur))
                return null;
			// Takes two days off per earlier year, then one more for each of the two conditions
			// below that holds.
			days = days + 673 - (d.shana - 1) * 2;
			if (d.hodeshNisan == 6 || d.yom > 9 && d.hodeshNisan == 5)
				days--;
			if (d.yom > 10 | d.hodesh > 1)
				days--;
			return days % 1554;
		}

        public override string result(date d, int options)
        {
            return new dafYomiYerushalmi(d.days).result(options);
        }
    }
}
