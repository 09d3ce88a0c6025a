/*
 * A user-defined yearly event fixed by a day and month on either the Gregorian or the Hebrew
 * calendar, with text to display. Matim tests a date against it. Its element names and
 * ToElement/FromElement let AXMLNetunim store lists of these as erouim holding eroua elements.
 */
using System.Xml.Linq;
using HebrewDate;
using HebrewDate.Loasi;
using NetunimXML;
namespace zmanim
{
    public struct erouaMishtamesh : Isaveble
    {
        public int yom, hodesh;
        public bool loasi;
        public string text;
        public erouaMishtamesh(int y, int h, bool l, string t)
        {
            yom = y; hodesh = h; loasi = l; text = t;
        }
        /// <summary>
        /// For Hebrew dates, month 12 matches d.hodesh 7 in a year that dateBsisi.meuberet marks
        /// and 6 otherwise. Month 13 matches d.hodesh 6 only in such years and never in others. Any
        /// other value is compared with d.hodeshNisan.
        /// </summary>
        public bool Matim(date d)
        {
            if (loasi)
            {
                var l = new dateLoasi(d);
                return l.day == yom && l.month == hodesh;
            }
            if (d.yom != yom) return false;
            switch (hodesh)
            {
                case 12: return d.hodesh == (dateBsisi.meuberet(d.shana) ? 7 : 6);
                case 13: return d.hodesh == 6 && dateBsisi.meuberet(d.shana);
                default: return hodesh == d.hodeshNisan;
            }
        }
        public override string ToString()
        {
            return text;
        }

        #region Isaveble Members

        /// <summary>
        /// The name argument is ignored; the element is always named eroua.
        /// </summary>
        public XElement ToElement(string name = null)
        {
            return new XElement("eroua",
                new XElement("yom", yom),
                new XElement("hodesh", hodesh),
                new XElement("loasi", loasi),
                new XElement("text", text));
        }

        /// <summary>
        /// Builds a new value without reading this instance, so the default struct can serve as the
        /// loader's prototype. A missing child element makes the int, bool or Value access throw.
        /// </summary>
        public Isaveble FromElement(XElement element)
        {
            return new erouaMishtamesh
            {
                yom = (int)element.Element("yom"),
                hodesh = (int)element.Element("hodesh"),
                loasi = (bool)element.Element("loasi"),
                text = element.Element("text").Value,
            };
        }

        public string NameElement
        {
            get { return "eroua"; }
        }
        public string NameListElement
        {
            get { return "erouim"; }
        }

        #endregion
    }

}
