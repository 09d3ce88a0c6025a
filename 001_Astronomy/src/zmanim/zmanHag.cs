/*
 * A zman that carries an Omer flag, written as an "omer" child element. Its result for a time is a
 * holiday for the truncated day number, built with the place and that flag.
 */
using System.Xml.Linq;

namespace zmanim
{
	public class zmanHag : zman
	{
		public readonly bool Omer;
		
		private zmanHag(XElement element) : base(element) {
			// The explicit cast throws if the "omer" element is missing or is not a valid boolean.
			Omer = (bool)element.Element("omer");
		}

		public override NetunimXML.Isaveble FromElement(XElement element)
		{
			return new zmanHag(element);
		}
		
		public override XElement ToElement(string name = null)
		{
			var r = base.ToElement (name);
			r.Add(new XElement("omer", Omer));
			return r;
		}

		public zmanHag () {}
		
		public zmanHag (bool Omer, string name, tnaeyJalterel t) : base(name, t) {
			this.Omer = Omer;
		}
		
		protected override object result (double time, PlaceAstronomy.place place)
		{
			return new HebrewDate.Holiday.holiday (new HebrewDate.date((int)time), place, Omer);
		}
	}
}
