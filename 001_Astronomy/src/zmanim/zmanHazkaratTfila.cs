/*
 * A zman whose result truncates the time value to an int, builds a HebrewDate.date from it and
 * returns that date's hazkaratTfila; the place argument is unused. FromElement rebuilds an
 * instance through the private XML constructor.
 */
using System.Xml.Linq;
using HebrewDate.Holiday;
using NetunimXML;
using PlaceAstronomy;

namespace zmanim
{
    public class zmanHazkaratTfila : zman
    {
        public zmanHazkaratTfila()
        {
        }

        public zmanHazkaratTfila(string n, tnaeyJalterel t) : base(n, t)
        {
        }

        protected override object result(double time, place place)
        {
            return new hazkaratTfila(new HebrewDate.date((int)time));
        }

        public override Isaveble FromElement(XElement element)
        {
            return new zmanHazkaratTfila(element);
        }

        zmanHazkaratTfila(XElement element) : base(element)
        {
        }
    }
}
