using System.Xml.Linq;
using NetunimXML;
using HebrewDate.Holiday;
using Degrees;

namespace zmanim
{
    /// <summary>
    /// המחלקה מייצגת מחלקת זמנים.
    /// class will return the zman of the string, according to the options
    /// </summary>
    public class zmanString<Ttnay> : zman where Ttnay : Iholiday, new()
    {
        private int options;
        private static Ttnay empty = new Ttnay();
        /// <summary>
        /// מוגדר ריק
        /// </summary>
        public zmanString():base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">שם הזמן</param>
        /// <param name="t">זמן הזמן</param>
        /// <param name="options">options</param>
        public zmanString(int options,string name, tnaeyJalterel t)
            : base(name, t)
        {
            this.options = options;
        }

        /// <summary>
        /// Ttnay is not written by ToElement. The instance that FromElement is called on fixes it.
        /// </summary>
        public override Isaveble FromElement(XElement element)
        {
            return new zmanString<Ttnay>(element);
        }

        private zmanString(XElement element)
            : base(element)
        {
            // A missing options element reads as 0.
            options = (int?)element.Element("options") ?? 0;
        }

        public override XElement ToElement(string name = null)
        {
            var r = base.ToElement(name);
            r.Add(new XElement("options", options));
            return r;
        }
    }
}
