/*
 * A zman that returns its stored text whatever time and place are passed. ToElement saves the text
 * as a text child element, and the XML constructor that FromElement calls reads it back.
 */
using System.Xml.Linq;
using NetunimXML;
using PlaceAstronomy;

namespace zmanim
{
    public class zmanTextKavoua : zman
    {
        public readonly string text;

        zmanTextKavoua(XElement element) : base(element)
        {
            // Throws if the element has no text child, because Element then returns null.
            text = element.Element("text").Value;
        }

        public override Isaveble FromElement(XElement element)
        {
            return new zmanTextKavoua(element);
        }

        public override XElement ToElement(string name = null)
        {
            XElement element = base.ToElement(name);
            element.Add(new XElement("text", text));
            return element;
        }

        public zmanTextKavoua()
        {
        }

        public zmanTextKavoua(string text, string name, tnaeyJalterel t) : base(name, t)
        {
            this.text = text;
        }


        protected override object result(double time, place place)
        {
            return text;
        }
    }
}
