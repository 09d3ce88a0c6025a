/*
 * Abstract base for times that carry a moladot.tirgum setting and a week flag. result turns the
 * computed hour into text: stringHahthala comes first, then, when week is set, the name of the
 * weekday delayWeek days after the requested day, then the hour, then stringsof. Tirgum and week
 * are saved as elements next to the zmanHour fields.
 */
using System;
using System.Xml.Linq;
using HebrewDate;
using PlaceAstronomy;

namespace zmanim
{
    /// <summary>
    /// זמן מהלוח: מולד או תקופה, ביום או בשבוע הבא
    /// </summary>
    public abstract class zmanLouah : zmanHour
    {
        public readonly moladot.tirgum Tirgum;
        public readonly bool week;
        /// <summary>
        /// הימים מהיום המבוקש עד הזמן
        /// </summary>
        protected int delayWeek;

        protected zmanLouah() { }

        protected zmanLouah(XElement element) : base(element)
        {
            // Parsed from the enum name that ToElement writes. A name that matches no enum value
            // makes Enum.Parse throw.
            Tirgum = (moladot.tirgum)Enum.Parse(typeof(moladot.tirgum), element.Element("tirgum").Value);
            week = (bool)element.Element("week");
        }

        protected zmanLouah(moladot.tirgum Tirgum, bool week, string n, Hour.hour.Jalterel h, place p, tnaeyJalterel t, int ID)
            : base(n, h, p, ID, t)
        {
            this.Tirgum = Tirgum;
            this.week = week;
        }

        /// <summary>
        /// Text that each subclass puts before the hour in result.
        /// </summary>
        protected abstract string stringHahthala();

        protected virtual string stringsof()
        {
            // No suffix unless a subclass overrides this.
            return "";
        }

        protected override object result(double time, place place)
        {
            double? h = hishuv(time, place);
            if (!h.HasValue) return "-";
            // The weekday comes from the whole day of time plus delayWeek, so time 100.7 with
            // delayWeek 3 names the weekday of day 103.
            return stringHahthala() + (week ? "יום " + date.Sshabat[new date((int)time + delayWeek).yom_shavoua] + " " : "")
                + new Hour.hour(h.Value, sugJalterel) + stringsof();
        }

        public override XElement ToElement(string name = null)
        {
            XElement element = base.ToElement(name);
            element.Add(new XElement("tirgum", Tirgum), new XElement("week", week));
            return element;
        }
    }
}
