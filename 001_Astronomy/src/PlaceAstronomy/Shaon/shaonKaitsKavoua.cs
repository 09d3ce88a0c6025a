/*
 * A summer-time rule that returns the same fixed offset whatever the date, and reports 0 for every
 * boundary date.
 */
namespace PlaceAstronomy.Shaon
{
	internal class shaonKaitsKavoua:shaonKaits
	{
		int tossefet;
		
		public shaonKaitsKavoua(string name, int tossefet) : base(null,false,null,false,name,false)
		{
			this.tossefet=tossefet;
		}
		
		public override int tossefetKaits(double days, bool rekursivi = true)
		{
			return tossefet;
		}
		protected override int newDateGvul(int days, int[] parameters, bool loasi)
		{
			return 0;
		}
	}
}
