/*
 * Computes a time from parent times referred to by ID: the latest of their values when lehumra is
 * true, and the earliest otherwise. The flag is stored and read back as its own XML element,
 * alongside the base fields.
 */
using System.Linq;
using System.Xml.Linq;
using Hour;
using PlaceAstronomy;

namespace zmanim
{
    /// <summary> the latest (lehumra) or the earliest of its parents
    /// </summary>
    public class zmanLehoumra : zmanParent
    {
        public zmanLehoumra()
        {
        }

        public zmanLehoumra(bool lehumra, int[] parents, string n, hour.Jalterel h, place p, zman.tnaeyJalterel t, int ID = 0)
            : base(parents, n, h, p, ID, t)
        {
            this.lehumra = lehumra;
        }

        public readonly bool lehumra;

        public override double? hishuv(double time, place Place, bool iteratsia = true)
        {
            // Parent IDs that are missing from ZmanimHour are skipped, and so are parents with no
            // value on that day. Each parent gets the place chosen by takePlace here, although a
            // parent's own PlaceMeyuhadLazman still wins inside its own hishuv.
            var times = parents.Where(azman => zmanHour.ZmanimHour.ContainsKey(azman))
                .Select(azman => zmanHour.ZmanimHour[azman].Hishuv(time, takePlace(Place), iteratsia))
                .Where(ho => ho.HasValue).Select(ho => ho.Value).ToArray();
            // When no parent gives a value, there is no time at all. For parents at 0.25 and 0.3,
            // lehumra returns 0.3 and otherwise 0.25.
            if (times.Length == 0)
                return null;
            return lehumra ? times.Max() : times.Min();
        }

        protected zmanLehoumra(XElement element)
            : base(element)
        {
            lehumra = (bool)element.Element("lehumra");
        }
        public override NetunimXML.Isaveble FromElement(XElement element)
        {
            return new zmanLehoumra(element);
        }
        public override XElement ToElement(string name = null)
        {
            var toElement = base.ToElement(name);
            toElement.Add(new XElement("lehumra", lehumra));
            return toElement;
        }
    }
}
