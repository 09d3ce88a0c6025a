/*
 * A saveable time entry that returns either gshamim.stringhazkara or stringSheela for a date. The
 * choice follows the hazkara flag, which is also written to and read back from XML.
 */
using System.Xml.Linq;
using NetunimXML;
using PlaceAstronomy;

namespace zmanim
{
	public class zmanGshamim:zman
	{
		public readonly bool hazkara;
		
		public override Isaveble FromElement(XElement element)
		{
			return new zmanGshamim(element);
		}
		
		zmanGshamim(XElement element):base(element)
		{
			hazkara=(bool)element.Element("hazkara");
		}

		public override XElement ToElement(string name=null)
		{
			XElement result=base.ToElement(name);
			
			result.Add(new XElement("hazkara",hazkara));
			return result;
		}
		
		public zmanGshamim()
		{}
		public zmanGshamim(bool haskara ,string name, tnaeyJalterel tnayJalterel):base( name, tnayJalterel)
		{
			this.hazkara = haskara;
		}
		protected override object result(double time, place the_place)
		{
			// Truncates time to a whole day number, and falls back to place.fix_place when no
			// place is given.
			HebrewDate.Holiday.gshamim gesham=new HebrewDate.Holiday.gshamim(new HebrewDate.date((int)time),the_place ==null ? place.fix_place : the_place );
			return hazkara ? gesham.stringhazkara : gesham.stringSheela;
		}
	}
}
