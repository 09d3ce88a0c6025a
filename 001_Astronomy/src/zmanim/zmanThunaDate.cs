/*
 * Produces a date string for a given time: the time is truncated to a whole day number, turned
 * into a date and formatted with the chosen Thuna kind and separator. ToElement stores the type as
 * its Thuna and Separator elements, and the private constructor reads them back.
 */
using PlaceAstronomy;
using HebrewDate;
using NetunimXML;
using System.Xml.Linq;
using Degrees;
using System;
using Astronomy;
using Holiday = HebrewDate.Holiday;

namespace zmanim
{
    public class zmanThunaDate : zman
    {

        #region Fields

        public readonly string separator;
        public readonly Holiday.Thuna sug;

        #endregion Fields



        public zmanThunaDate() { }

        public zmanThunaDate(Holiday.Thuna sug, string separator, string name, zman.tnaeyJalterel t)
            : base(name, t)
        {
            this.separator = separator;
            this.sug = sug;
        }

        protected override dynamic result(double time, place place)
        {
            // The int cast truncates toward zero, so 100.9 becomes day 100.
            return new Holiday.StringDate(new date((int)time), sug, separator);
        }

        private zmanThunaDate(XElement element)
            : base(element)
        {

            var thuna = (Holiday.Thuna)System.Enum.Parse(typeof(Holiday.Thuna), element.Element("Thuna").Value);

            var sep = element.Element("Separator").Value;
            // An empty Separator element is read as a single space, so an empty separator does not
            // survive a save and load.
            if (sep == "") sep = " ";
            sug = thuna;
            separator = sep;
        }


        public override Isaveble FromElement(XElement element)
        {
            return new zmanThunaDate(element);
        }



        public override XElement ToElement(string name = null)
        {
            XElement retVal = base.ToElement(name);
            retVal.Add(new XElement("Thuna", sug),
                       new XElement("Separator", separator));
            return retVal;
        }
    }

}
