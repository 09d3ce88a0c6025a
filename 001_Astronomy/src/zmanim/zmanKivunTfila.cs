/*
 * A zmanHour giving the hourTfila value of the moon or the sun at a time and place, formatted with
 * a label. The moon flag is saved as a "moon" XML element. For the sun, when hourTfila is null,
 * hourTselTfila is used instead, and tsel records which of the two was taken.
 */
namespace zmanim
{
    using System.Xml.Linq;
    using Hour;
    using PlaceAstronomy;

    public class zmanKivunTfila : zmanHour
    {
        bool moon;
        bool tsel;

        private zmanKivunTfila(XElement element) : base(element)
        {
            moon = (bool)element.Element("moon");
        }
        public override NetunimXML.Isaveble FromElement(XElement element)
        {
            return new zmanKivunTfila(element);
        }

        public override XElement ToElement(string name = null)
        {
            var r = base.ToElement(name);

            r.Add(new XElement("moon", moon));
            return r;
        }

        public zmanKivunTfila()
        { }

        public zmanKivunTfila(bool moon, string n, hour.Jalterel h, place p,  tnaeyJalterel tnay, int ID = 0)
            : base(n, h, p, ID, tnay) { this.moon = moon; }

        public override double? hishuv(double time, place Place, bool iteratsia = true)
        {
            // takePlace resolves the place before either body is computed.
            Place = takePlace(Place);
            if (moon)
                return theMoon.new_kohav(time, Place).hourTfila?.Value;
            var sunHourTfila = theSun.new_kohav(time, Place).hourTfila;
            if (sunHourTfila != null)
            {
                tsel = false;
                return sunHourTfila.Value;
            }
            else
            {
                tsel = true;
                return theSun.new_kohav(time, Place).hourTselTfila?.Value;
            }
        }
        protected override object result(double time, place place)
        {
            double? v = hishuv(time, place, false);
            // A null value prints "--:--". Otherwise the label is picked from tsel and then moon,
            // and the hour is formatted with sugJalterel.
            return !v.HasValue ? "--:--" : ((tsel ? "הצל" : moon ? "הירח" : "השמש") + " לכיוון ירושלים ב-" + new hour(v.Value, sugJalterel));
        }
    }
}
