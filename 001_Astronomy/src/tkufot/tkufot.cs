/*
 * Computes the four season moments of a year as fractional day numbers, with day holding each one
 * truncated. The base class steps from a mean start in quarter-year and half-year offsets, then
 * adds a correction from MetargemMoladot to each moment. tkufaAmitit uses the same mean moments
 * only as starting guesses and searches for the times when the sun's longitude reaches 0, 90, 180
 * and 270.
 */
using System;
using System.Linq;
using dateAstronomy;

namespace tkufot
{
	public abstract class tkufa
	{
		#region parameters

		private moladot.tirgum Tirgum;
		private PlaceAstronomy.place cur_place;
		private Astronomy.Isun theSun;
		private double timeShaonezor;
		protected abstract double LentghYear { get; }
		protected abstract double startTkufa { get; }
		private double[] pTime;
		/// <summary>
		/// ùòä äùðä éåí áî''å
		/// </summary>
		public double[] time
		{
		  get { return pTime; }
		  private set { pTime = value; }
		}
		private int[] pDay;
		/// <summary>
		/// éåí ùáå 
		/// </summary>
		public int[] day
		{
			get { return pDay; }
			private set { pDay = value; }
		}
		#endregion parameters

		/// <summary>
		/// Runs once, before the first instance of any tkufa subclass is created.
		/// </summary>
		static tkufa()
		{
			BdikatKod.bdikatKod();
		}

		protected tkufa(int year, moladot.tirgum Tirgum, PlaceAstronomy.place cur_place, Astronomy.Isun theSun, double timeShaonezor) 
		{
			this.Tirgum = Tirgum;
			this.cur_place = cur_place;
			this.theSun = theSun;
			this.timeShaonezor = timeShaonezor;
			initialise(year);
		}

		protected tkufa ()  {}
		
		/// <summary>
		/// time must exist before hashev fills it, and day is derived afterwards; subclasses built
		/// through the parameterless constructor must call this themselves.
		/// </summary>
		protected void initialise (int year)
		{
			time = new double[4];
			hashev (year);
			day = time.Select ((d) => (int)d).ToArray ();
		}
		
		protected virtual void hashev (int year)
		{
			// With tkufaAmitit's values and year 1: time[0] = 196, time[1] = 287.31055, time[2] =
			// 13.3789 (half a year before time[0]), time[3] = 104.68945.
			time[0] = (year - 1) * LentghYear + startTkufa;
			time[1] = time[0] + 0.25*LentghYear;
			time[2] = time[0] - 0.5*LentghYear;
			time[3] = time[2] + 0.25*LentghYear;
			for (int i = 0; i < time.Length; i++)
				time[i] += new moladot.MetargemMoladot().hamaraShaonRagil (time[i], Tirgum, timeShaonezor, cur_place, theSun);
		}
	}

	public class tkufaAmitit : tkufa
	{
		private Astronomy.Isun theSun;

		public tkufaAmitit (int year, Astronomy.Isun theSun)
		{
			this.theSun = theSun;
			initialise (year);
		}
		
		protected override void hashev (int year)
		{
			double intervalError = 1.0 / 36000;
			double error = intervalError / 10;
			// Each search starts from the mean estimate, and the searches for 180 and 270 start
			// from the half year before time[0].
			time[0] = theSun.metsaMifgash(thuna, (year - 1) * LentghYear + startTkufa, 0, intervalError, error);
			time[1] = theSun.metsaMifgash(thuna, time[0] + 0.25*LentghYear, 90, intervalError, error);
			time[2] = theSun.metsaMifgash(thuna, time[0] - 0.5*LentghYear, 180, intervalError, error);
			time[3] = theSun.metsaMifgash(thuna, time[2] + 0.25*LentghYear, 270, intervalError, error);
		}

		/// <summary>
		/// a function that returns longitude in degrees (from kohav)
		/// </summary>
		protected virtual Func<Astronomy.kohav, double> thuna
		{
			get { return (Astronomy.kohav k) => (double)k.longitude; }
		}
		protected override double LentghYear
		{
			get { return 365.2422; }
		}

		protected override double startTkufa
		{
			get { return 196; }
		}
	}
}
