using HebrewDate.Holiday;
using System.Runtime.CompilerServices;

namespace HebrewDate.Jalterel.Calendar
{
	public class MishbetsetDate
	{
		/// <summary>
		/// Gets or sets the date.
		/// </summary>
		/// <value>The date.</value>
		public date theDate {
			get;
			protected set;
		}
		
		/// <summary>
		/// קובע האם להציג את התא
      /// </summary>
		public bool visible {
			get;
			protected set;
		}

		/// <summary>
		/// קובע את השייכות היומית של התא
		/// </summary>
		public sugDay sug {
			get;
			protected set;
		}

		public MishbetsetDate()
		{
			this.visible = false;
			this.theDate = null;
		}

		public MishbetsetDate(date theDate)
		{
			shayehDate(theDate);
		}

		public void shayehDate(date theDate)
		{
			visible = true;
			this.theDate = theDate;
			sug = new holiday(theDate, PlaceAstronomy.place.fix_place, false).SugYom;
			// Weekday 0 overrides whatever the holiday reported, so it is always marked shabat.
			if (theDate.yom_shavoua == 0)
				sug = sugDay.shabat;
		}
		/// <summary>
		/// sug keeps its previous value; only visible and theDate are reset.
		/// </summary>
		internal void batelDate()
		{
			visible = false;
			theDate = null;
		}
		
		
	}
}
