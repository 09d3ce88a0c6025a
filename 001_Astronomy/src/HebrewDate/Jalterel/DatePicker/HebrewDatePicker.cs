using System.Windows.Forms;
using HebrewDate.Holiday;

namespace HebrewDate.Jalterel.DatePicker
{
	public class HebrewDatePicker:datePicker
	{

        public HebrewDatePicker() : base() { }

        public HebrewDatePicker(date d) : base(d) { }

		protected override string stringShana(int i)
		{
			// Without LongDate the thousands are dropped, so 5784 shows as 784.
			return date.gimatria(LongDate ? i : i % 1000, true);
		}

		protected override string[] stringsHodesh(ref int newHodesh)
		{
			bool meuberet = dateBsisi.meuberet(shana);
			oreh_shana = meuberet ? 13 : 12;
			// The month list has two extra items, so Count - 2 is its month count. When the year
			// type changes, months after Adar shift by one so the same month stays selected.
			if (meuberet && Thodesh.Items.Count - 2 != 13 && newHodesh > 5)
				newHodesh += 1;
			else if (!meuberet && Thodesh.Items.Count - 2 == 13 && newHodesh > 6)
				newHodesh -= 1;
			// Slots 0 and oreh_shana + 1 stay null. Names fill in reverse, so result[1] is the
			// last month.
			string[] result = new string[oreh_shana + 2];
			for (int i = 1; i <= oreh_shana; i++)
				result[i] = date.Shodesh(oreh_shana + 1 - i, meuberet);
			return result;
		}
		protected override string StringYom(int i)
		{
			return date.gimatria(i, true);			
		}
		
		protected override int Oreh_hodeh(int hodesh,int shana)
		{
            return date.haser(dateBsisi.hodesh_shana_num_hodesh(hodesh, shana)) ? 29 : 30;
		}
		
		protected override int widthShana
		{
			get	{	return 76;	}
		}
		protected override int widthHodesh
		{
 			get	{	return 54;	}
		}
		
		public override date time
		{
			get	{	return new date(yom, hodesh, shana);		}
			set
			{
              // An unchanged day raises no event.
              if (value.days == time.days)
					return;
                al_tiga_bedate = true;
               // The year is set and the month list rebuilt before hodesh, so the month index
               // matches the year's length.
               shana = value.shana;
               items_shana();
                hodesh = value.hodesh;
                yom = value.yom;
                al_tiga_bedate = false;
				// Raised once, after all three parts are set and al_tiga_bedate is cleared.
				onChangedate(null, this, null);
			}
		}
	}
}
