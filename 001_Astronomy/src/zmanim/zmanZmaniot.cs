/*
 * A zmanShavot whose moment lies between two other registered zmanHour entries, start and end, at
 * the fraction tosefet of the way from start to end.
 */
using System.Xml.Linq;

namespace zmanim
{
	public class zmanZmaniot : zmanShavot
	{
		private zmanZmaniot(XElement element) : base(element)	{}

		 public override NetunimXML.Isaveble FromElement (XElement element)
		{
			return new zmanZmaniot(element);
		}

		/// <summary>
		/// Null when end has no registered entry.
		/// </summary>
		public zmanHour zmanEnd { get {return zmanHour.ZmanimHour.ContainsKey(end) ? zmanHour.ZmanimHour[end] : null;}}
		public int end { get { return parents[1]; } private set { parents[1] = value; } }

		public zmanZmaniot()
		{
		}

		public zmanZmaniot (int start, int end, double tosefet, bool hashevNifradChilds, string n, Hour.hour.Jalterel h, PlaceAstronomy.place p, tnaeyJalterel t, int ID = 0) 
			: base (new int[] {start, end}, tosefet, hashevNifradChilds, n, h, p, t, ID)
		{
		}
		
		protected override bool metsaResultBerega (PlaceAstronomy.place Place, bool HashevNifradParent, ref double time, int i)
		{
			// Returns false and leaves time unchanged if either entry is unregistered or either
			// computation yields null.
			if (!(zmanHour.ZmanimHour.ContainsKey(start) && zmanHour.ZmanimHour.ContainsKey(end)))
				return false;
			double? hishuvStart = zmanHour.ZmanimHour[start].Hishuv (time, Place, HashevNifradParent);
			double? hishuvEnd = zmanHour.ZmanimHour[end].Hishuv (time, Place, HashevNifradParent);
			if (!hishuvStart.HasValue || !hishuvEnd.HasValue) 
				return false;
			// With start 6.0, end 18.0 and tosefet 0.25, ans = 6 + 12 * 0.25 = 9.0.
			double ans = hishuvStart.Value + (hishuvEnd.Value - hishuvStart.Value) * tosefet;
			if (i > 0)
				ans = (int)time - (int)ans + ans;
			time = ans;
			return true;
		}
	}
}
