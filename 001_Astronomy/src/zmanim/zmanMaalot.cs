using System;
using System.Xml.Linq;
using Astronomy;
using Hour;
using PlaceAstronomy;

namespace zmanim
{
    /// <summary> the time the sun is at a depression under the horizon: before sunrise, after sunset, or at noon
    /// </summary>
    public class zmanMaalot : zmanHour
    {
        public zmanMaalot()
        {
        }

        public zmanMaalot(double maalot, int shkia, bool SD, kohav.view View, sugOfek ofek, string n, hour.Jalterel h, place p,
            zman.tnaeyJalterel t, int ID = 0)
            : base(n, h, p, ID, t)
        {
            this.maalot = maalot;
            this.shkia = shkia;
            this.SD = SD;
            this.View = View;
            this.ofek = ofek;
        }

        /// <summary> degrees under the horizon
        /// </summary>
        public readonly double maalot;

        /// <summary> -1 sunrise, 0 noon, 1 sunset
        /// </summary>
        public readonly int shkia;

        /// <summary> the top of the sun and not its centre
        /// </summary>
        public readonly bool SD;

        public readonly kohav.view View;

        public readonly sugOfek ofek;

        /// <summary>
        /// maalot is negated, so a positive value means below the horizon. shkia selects sunrise
        /// (-1), noon (0) or sunset (1).
        /// </summary>
        public override double? hishuv(double time, place Place, bool iteratsia = true)
        {
            // a whole day is asked in the clock of its noon, which a daylight-saving change at night does not move
            double? ho = theSun.new_kohav(time, takePlace(Place)).zman(shkia, iteratsia ? (int)time + 0.5 : time, -maalot, SD, View, true, ofek, iteratsia);
            // The sun's time within the day is added to the whole asked day. With time 100.7 and
            // ho 0.25 the result is 100.25, whatever fraction time had. A null from the sun passes
            // through.
            return ho.HasValue ? (int)time + ho.Value : new double?();
        }

        protected zmanMaalot(XElement element)
            : base(element)
        {
            // Explicit casts throw on a missing element, so every one of these must be saved.
            maalot = (double)element.Element("maalot");
            shkia = (int)element.Element("shkia");
            SD = (bool)element.Element("SD");
            View = (kohav.view)Enum.Parse(typeof(kohav.view), element.Element("view").Value);
            ofek = (sugOfek)Enum.Parse(typeof(sugOfek), element.Element("ofek").Value);
        }
        public override NetunimXML.Isaveble FromElement(XElement element)
        {
            return new zmanMaalot(element);
        }
        public override XElement ToElement(string name = null)
        {
            var toElement = base.ToElement(name);
            toElement.Add(new XElement("maalot", maalot), new XElement("shkia", shkia), new XElement("SD", SD),
                new XElement("view", View), new XElement("ofek", ofek));
            return toElement;
        }
    }
}
