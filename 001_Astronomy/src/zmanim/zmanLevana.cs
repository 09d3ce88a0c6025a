/*
 * Computes a time derived from the molad. The molad is found from time, with a fixed delay added
 * according to Delay. hishuv returns null unless the result falls on the requested day, or within
 * six days of it when week is set. When BshkiaMoon is set, it also records the moonset after that
 * time. stringsof reads the stored moonset, so it reflects the most recent hishuv call. The
 * settings are saved to and loaded from XML elements.
 */
using HebrewDate;
using NetunimXML;
using PlaceAstronomy;
using System;
using System.Xml.Linq;

namespace zmanim
{
    /// <summary>
    /// מוחל לפני מולד והלך
    /// </summary>
    public class zmanLevana : zmanLouah
    {
        private Hour.hour hourShkia;
        private bool shkiamahar;
        #region properties

        /// <summary>
        /// Half of the mean synodic month: 29.530594135802… ÷ 2.
        /// </summary>
        private const double halfMonth = 14.765297067901235;
        public readonly delay Delay;
        private bool bshkiaMoon;
        public bool BshkiaMoon { get => bshkiaMoon; private set => bshkiaMoon = value; }
        public enum delay { None, yamim3, yamim7, yamim15, yamim14 }
        #endregion //properties
        public zmanLevana() : base() { }

        public zmanLevana(delay Delay, bool week, bool BshkiaMoon, moladot.tirgum Tirgum,
            string n, Hour.hour.Jalterel h, place p,
            zman.tnaeyJalterel t, int ID = 0) :
            base(Tirgum, week, n, h, p, t, ID)
        {
            this.Delay = Delay;
            this.BshkiaMoon = BshkiaMoon;
        }
        public override double? hishuv(double time, place Place, bool iteratsia = true)
        {
            Place = takePlace(Place);
            // The molad search is given time + 2, or time + 8 when week is set, together with
            // time.
            double timeP = new moladot.molad(time + 2 + (week ? 6 : 0), Tirgum, time, Place, theSun).time;
            switch (Delay)
            {
                case delay.yamim3: timeP += 3; break;
                case delay.yamim7: timeP += 7; break;
                case delay.yamim15: timeP += 15; break;
                case delay.yamim14: timeP += halfMonth; break;
            }
            // The difference of integer parts: time 1000.3 and timeP 1003.8 give 3, which is
            // accepted only when week is set.
            delayWeek = (int)timeP - (int)time;
            if (delayWeek < 0 || delayWeek > (week ? 6 : 0)) return null;
            if (BshkiaMoon)
            {
                // An altitude of −0.5667 degrees is the standard refraction-corrected horizon; the
                // moon is taken from the topocentric view.
                var timeShkiaNullable = theMoon.new_kohav(timeP, Place).zman(1, timeP, -0.5667, true, Astronomy.kohav.view.topo);
                var sunTime = theSun.new_kohav(timeP, Place).zman(1, timeP, -0.5667, true);
                // If there is no moonset, or it comes before sunset, the search moves to the next
                // day and shkiamahar is set to true.
                if (shkiamahar = !timeShkiaNullable.HasValue || timeShkiaNullable.Value < sunTime.Value)
                    timeShkiaNullable = theMoon.new_kohav(timeP, Place).zman(1, timeP + 1, -0.5667, true, Astronomy.kohav.view.topo);
                // hourShkia is null when no moonset was found on either day.
                hourShkia = timeShkiaNullable.HasValue ? (Hour.hour)timeShkiaNullable.Value : null;
            }
            return timeP;
        }

        protected override string stringHahthala()
        {
            switch (Delay)
            {
                case delay.None: return "מולד - ";
                case delay.yamim3: return "ג' ימים מהמולד  - ";
                case delay.yamim7: return "ז' ימים מהמולד  - ";
                case delay.yamim15: return "סוף זמן קידוש לבנה ב' - ";
                case delay.yamim14: return "סוף זמן קידוש לבנה א' - ";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        protected override string stringsof()
        {
            if (!BshkiaMoon) return "";
            // Reads the hourShkia and shkiamahar left by the last hishuv call.
            return ". הירח שוקע" + (shkiamahar ? " מחר" : "") + " ב-" + hourShkia;
        }

        #region save
        private zmanLevana(XElement element) : base(element)
        {
            // An explicit bool cast of a missing element throws, and Enum.Parse expects the enum
            // member's name as written by ToElement.
            BshkiaMoon = (bool)element.Element("BshkiaMoon");
            Delay = (delay)Enum.Parse(typeof(delay), element.Element("delay").Value);
        }
        public override Isaveble FromElement(XElement element) => new zmanLevana(element);

        public override XElement ToElement(string name = null)
        {
            var element = base.ToElement(name);
            // These element names must match those read in the XElement constructor.
            element.Add(new XElement("BshkiaMoon", BshkiaMoon),
                new XElement("delay", Delay));
            return element;
        }
        #endregion //save
    }

}
