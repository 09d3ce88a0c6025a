using System.Xml.Linq;
using Hour;
using PlaceAstronomy;

namespace zmanim
{
    /// <summary> a zman that make time from hours in a profess that can be before of after a possition of the sun.
    /// the hours are devided in igul, and can be tosfot and zman kolel also. almost in the shma and tfilot
    /// </summary>
    public class zmanShavot : zmanParent
    {
        public zmanShavot()
        {
        }

        public zmanShavot(int start, double tosefet, bool HashevNifradParent, string n, hour.Jalterel h, place p,
            zman.tnaeyJalterel t,int ID=0)
            : this(new[] { start }, tosefet, HashevNifradParent, n, h, p, t,ID)
        {
        }

        protected zmanShavot(int[] start, double tosefet, bool HashevNifradParent, string n, hour.Jalterel h,
            place p,
            zman.tnaeyJalterel t,int ID)
            : base(start, n, h, p, ID, t)
        {
            this.tosefet = tosefet;
            this.HashevNifradParent = HashevNifradParent;
        }
        /// <summary> tosefet to parent
        /// </summary>
        public readonly double tosefet;

        /// <summary>to hash nifrad or hashev datey mo'adim mechulkim
        /// </summary>
        public readonly bool HashevNifradParent;

        /// <summary>the first parent is the main.
        /// </summary>
        /// <see cref="zmanParent.parents"/>
        public int start { get { return parents[0]; } private set { parents[0] = value; } }

        /// <summary>
        /// Null when the start ID is not registered.
        /// </summary>
        public zmanHour zmanStart { get { return zmanHour.ZmanimHour.ContainsKey(start) ? zmanHour.ZmanimHour[start] : null;} }

        /// <summary>start+tosefet, iteratsia>(run a second time)-resolotia
        /// </summary>
        public override double? hishuv(double time, place Place, bool iteratsia = true)
        {
            // With HashevNifradParent, the start parent is asked to iterate itself and the loop
            // runs once. Otherwise the parent is asked without iteration and the loop runs
            // max_iteration times.
            bool hashevNifrad = HashevNifradParent && iteratsia;
            var iterations = iteratsia && !HashevNifradParent ? theSun.max_iteration() : 1;
            for (int i = 0; i < iterations; i++)
                if (!metsaResultBerega(takePlace(Place), hashevNifrad, ref time, i))
                    return null;
            return time;
        }

        protected virtual bool metsaResultBerega(place Place, bool HashevNifradParent, ref double time, int i)
        {
            // A missing start makes the whole result null.
            if (!zmanHour.ZmanimHour.ContainsKey(start)) return false;
            var ho = zmanHour.ZmanimHour[start].Hishuv(time, Place, HashevNifradParent);
            if (!ho.HasValue)
                return false;
            // tosefet is in days, because parent times are in days.
            double res = ho.Value + tosefet;
            // From the second pass on, the result is moved back to the day of the previous time.
            // With time 100.95 and res 101.02: (100 - 101) + 101.02 = 100.02.
            if (i > 0) res = (int)time - (int)res + res;
            time = res;
            return true;
        }

        protected zmanShavot(XElement element)
            : base(element)
        {
            tosefet = (double)element.Element("tosefet");
            // The element name differs from the field name; saved files use "hashevNifradChilds".
            HashevNifradParent = (bool)element.Element("hashevNifradChilds");
        }
        public override NetunimXML.Isaveble FromElement(XElement element)
        {
            return new zmanShavot(element);
        }
        public override XElement ToElement(string name=null)
        {
            var toElement = base.ToElement(name);
            toElement.Add(new XElement("tosefet", tosefet), new XElement("hashevNifradChilds", HashevNifradParent));
            return toElement;
        }
    }
}
