/*
 * Season search using a year of exactly 365.25 days and a start value of 170, with everything else
 * passed to the tkufa base class.
 */
using Astronomy;
using PlaceAstronomy;

namespace tkufot
{
	/// <summary>
	/// חיפוש תקופות שמואל
	/// </summary>
	public class tkufatShmuel:tkufa
	{
		public tkufatShmuel(int year, moladot.tirgum Tirgum,double timeShaonezor = 0,
                place cur_place=null, Isun theSun = null) : base(year, Tirgum, cur_place, theSun,timeShaonezor)
		{}

		protected override double LentghYear
		{
			get { return 365.25; }
		}
		protected override double startTkufa
		{
			get { return 170d; }
		}
	}
}
