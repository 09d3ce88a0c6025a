/*
 * Turns a day number into the text of a daily study portion. sug chooses the Jerusalem Talmud daf,
 * the Babylonian Talmud daf or the daily Mishnah. The week and gershayim flags are passed to the
 * chosen formatter. All three settings are read-only and are written to and read from XML with the
 * base zman data.
 */
using System;
using System.Xml.Linq;
using NetunimXML;

namespace zmanim
{
    public class zmanLimud : zman
    {
        public readonly sugLimud sug;
        public readonly bool week;
        public readonly bool gershayim;

        #region save
        private zmanLimud(XElement element) : base(element)
        {
            // sugLimud is parsed by enum name, which is the form that ToElement writes.
            sug = (sugLimud)Enum.Parse(typeof(sugLimud), element.Element("sugLimud").Value);
            week = (bool)element.Element("week");
            gershayim = (bool)element.Element("gershayim");
        }
        public override Isaveble FromElement(XElement element) => new zmanLimud(element);

        public override XElement ToElement(string name = null)
        {
            var element = base.ToElement(name);
            // Element names here must match those read by the private XElement constructor.
            element.Add(
                    new XElement("sugLimud", sug),
                    new XElement("week", week),
                    new XElement("gershayim", gershayim));
            return element;
        }
        #endregion //save
        public zmanLimud(sugLimud sug, bool week, bool gershayim, string name, tnaeyJalterel t) : base(name, t)
        {
            this.sug = sug;
            this.week = week;
            this.gershayim = gershayim;
        }
        public zmanLimud() : base() { }
        protected override object result(double time, PlaceAstronomy.place place)
        {

            // time is cast to int, which truncates the fractional day; 5000.9 becomes day 5000. A
            // sug outside the three cases throws.
            switch (sug)
            {
                case sugLimud.dafY: return new HebrewDate.Holiday.dafYomiYerushalmi((int)time).Tostring(week, gershayim);
                case sugLimud.dafB: return new HebrewDate.Holiday.dafYomiBavli((int)time).Tostring(week, gershayim);
                case sugLimud.mishna: return new HebrewDate.Holiday.MishnaYomit((int)time).Tostring(week, gershayim);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

}
