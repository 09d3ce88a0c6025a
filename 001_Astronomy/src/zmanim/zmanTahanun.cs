/*
 * A zman with no state of its own; its result is a tahanoun for the day number obtained by
 * truncating time.
 */
using System.Xml.Linq;

namespace zmanim
{
	public class zmanTahanun : zman
	{
		public override NetunimXML.Isaveble FromElement (XElement element)
		{
			return new zmanTahanun(element);
		}

		private zmanTahanun(XElement element) : base(element)
		{
		}
		
		public zmanTahanun () {}
		
		public zmanTahanun(string n, tnaeyJalterel t) : base (n, t) {
		}
		
		protected override object result (double time, PlaceAstronomy.place place)
		{
			return new HebrewDate.Holiday.tahanoun (new HebrewDate.date((int)time));
		}
	}
}
