/*
 * Gregorian version of the picker. It shows years as two digits unless LongDate is set, uses
 * twelve month names and takes month lengths from dateLoasi. It reads and writes the date through
 * the base's day, month and year positions.
 */
using HebrewDate.Loasi;

namespace HebrewDate.Jalterel.DatePicker
{
	public class loasiDatePicker:datePicker
	{

        public loasiDatePicker() : base() { }

        public loasiDatePicker(date d) : base(d) { }

		protected override string stringShana(int i)
		{
			// Example: 2024 shows as "24" unless LongDate is set.
			return (LongDate ? i : i % 100).ToString("00");
		}

		protected override string[] stringsHodesh(ref int newHodesh)
		{
			oreh_shana = 12;
			// Two slots more than the months: slots 0 and 13 are left for items_shana to fill.
			// Slot i holds month 13 - i, so slot 1 is month 12 and slot 12 is month 1.
			string[] result = new string[oreh_shana + 2];
			for (int i = 1; i <= oreh_shana; i++)
				result[i] = date.ShodeshLoasi[oreh_shana + 1 - i];
			return result;
		}
		protected override string StringYom(int i)
		{
			return i.ToString();
		}

		protected override int Oreh_hodeh(int hodesh,int shana)
		{
            return dateLoasi.daysInMonth(hodesh, shana);
		}

		protected override int widthShana
		{
			get	{	return 54;	}
		}
		protected override int widthHodesh
		{
 			get	{	return 76;	}
		}

		public override date time
		{
			get	{	return new dateLoasi(yom, hodesh, shana);		}
			set
			{
              // A date with the same day count as the current one changes nothing and raises no
              // event.
              if (value.days == time.days)
					return;
                al_tiga_bedate = true;
               dateLoasi d = value;
               shana = d.year;
               // The year and month lists must be rebuilt before the month and day can be selected
               // in them.
               items_shana();
                hodesh = d.month;
                yom = d.day;
                al_tiga_bedate = false;
				// Raised once after all three lists are set, with null sender and arguments.
				onChangedate(null, this, null);
			}
		}
	}
}
