using Astronomy;
using PlaceAstronomy;

namespace tkufot
{
	/// <summary>
	/// חיפוש תקופות רב אדא
	/// </summary>
	public class tkufatRavAda : tkufa
	{
		public tkufatRavAda(int year, moladot.tirgum Tirgum, double timeShaonezor = 0,
                place cur_place = null, Isun theSun = null) : base(year, Tirgum, cur_place, theSun, timeShaonezor)
		{}

		/// <summary>
		/// 365 ימים 5 שעות 997 חלקים 48 רגעים
		/// </summary>
		protected override double LentghYear
		{
			// 1080 parts to the hour and 76 moments to the part give about 365.246822 days.
			get { return 365 + (5 + (997 + 48 / 76.0) / 1080) / 24; }
		}
		/// <summary>
		/// תקופת ניסן של שנה 1, 9 שעות ו-642 חלקים לפני מולד ניסן
		/// </summary>
		protected override double startTkufa
		{
			// Same start and month length as molad. Six mean months later, minus 9 h 642 parts
			// (about 0.39977 day).
			get { return 0.2162037037037037 + 6 * 29.53059413580247 - (9 + 642 / 1080.0) / 24; }
		}
	}
}
