/*
 * Represents a civil day with an optional time of day and an optional day period (pre-dawn,
 * daytime, evening), built on date's day count and sun times. The day count is the primary value.
 * Dshaa holds a fraction of a day and Ona a coarse period, and several members derive Ona from
 * Dshaa by comparing it with the sunrise and sunset computed for cur_place. Conversions to and
 * from DateTime, double and XML carry days and Dshaa, and the period decides whether an evening
 * time counts towards the next Hebrew date.
 */
using System;
using System.Xml.Linq;
using Hour;
using NetunimXML;
using PlaceAstronomy;

namespace HebrewDate.DateWithHour
{
    public class dateEzrahi : date, Isaveble
    {
        /// <summary>
        /// Null when no time of day is known.
        /// </summary>
        public Hour.hour Dshaa; //משתנה זה הוא שעה בשבר קצר
        private ona? _ona = null;
        /// <summary>
        /// The setter is private, so the period changes only through the constructors and the
        /// members here that derive it from Dshaa.
        /// </summary>
        public ona? Ona { get { return _ona; }  private set{ _ona=value;} }

        public override place the_place { get { return cur_place; } }
        /// <summary>
        /// Defaults to place.fix_place. The constructors that take a place leave it unchanged when
        /// given null, and the_place returns it, so the inherited sunrise and sunset use this
        /// location.
        /// </summary>
        public place cur_place = place.fix_place;

        [Obsolete("רק לשמירה", true)]
        public dateEzrahi()
        {}
        
        public dateEzrahi(int days) { this.days = days; }

        /// <summary>
        /// The (int) cast truncates toward zero, so 5.25 gives day 5, and the full value, not only
        /// its fraction, is passed to the hour constructor.
        /// </summary>
        public dateEzrahi(double time, hour.Jalterel ht = hour.Jalterel.none)
            : this((int)time, time, ht) { }

        public dateEzrahi(int days, double Dshaa, hour.Jalterel ht = hour.Jalterel.none)
            : this(days)
        {
            this.Dshaa = new hour(Dshaa, ht);
        }

        public dateEzrahi(int days, ona Ona) : this(days) { this.Ona = Ona; }

        public dateEzrahi(int days, double Dshaa, place cur_place)
            : this(days, Dshaa, hour.Jalterel.none)
        {
            if (cur_place != null)
                this.cur_place = cur_place;
        }

        /// <summary>
        /// When onat_yom is false the hour chooses the period: above 0.5 of a day it is evening,
        /// otherwise pre-dawn. For example, 0.8 gives nightAfter and 0.2 gives nightBefore.
        /// </summary>
        public dateEzrahi(int days, double Dshaa, bool onat_yom, place cur_place = null)
            : this(days, Dshaa, cur_place)
        {
            if (onat_yom) Ona = ona.day;
            else if (Dshaa > 0.5) Ona = ona.nightAfter;
            else Ona = ona.nightBefore;
        }

        public dateEzrahi(int YomHodesh, int numHodesh)
            : this(taarih_day(YomHodesh, numHodesh))
        {
        }

        public dateEzrahi(int Yom, int Hodesh, int Shana, double Dshaa, place cur_place = null)
            : this(taarih_day(Yom, hodesh_shana_num_hodesh(Hodesh, Shana)), Dshaa, cur_place)
        {
        }

        public dateEzrahi(int Yom, int Hodesh, int Shana, ona Ona)
            : this(taarih_day(Yom, hodesh_shana_num_hodesh(Hodesh, Shana)), Ona)
        {
        }

        /// <summary>
        /// True only when a time is set and it lies strictly between sunset and tset.
        /// </summary>
        public bool BeBenHashmashot()
        {
            if (Dshaa == null)
                return false;
            return Dshaa.Value > shkia.Value && Dshaa.Value < tset;
        }

        public double tset
        {
            get
            {
                double sunset = shkia.Value;
                double fixedDelay = sunset + 0.009375;
                // Worked example: sunrise 0.25 and sunset 0.75 give 0.5 of daylight, and 0.5 / 720
                // * 13.5 = 0.009375, so this equals the fixed delay. Longer days push it later and
                // shorter days earlier.
                double proportionalDelay = sunset + (sunset - zriha.Value) / 720 * 13.5;
                double sunAngle = theSun.new_kohav(days, the_place).zman(1, -3.6521).Value;
                // The earliest of the three candidates is returned.
                return Math.Min(fixedDelay, Math.Min(proportionalDelay, sunAngle));
            }
        }

        /// <summary>
        /// Needs Dshaa set. Times before sunrise become pre-dawn, times before sunset become
        /// daytime, and later ones become evening, overwriting any earlier period.
        /// </summary>
        public void convertShaaToOna()
        {
            if (zriha.Value > Dshaa.Value) Ona = ona.nightBefore;
            else if (shkia.Value > Dshaa.Value) Ona = ona.day;
            else Ona = ona.nightAfter;
        }

        public static implicit operator DateTime(dateEzrahi makor)
        {
            // A day count equal to addToDateTime maps to DateTime tick 0. The time fraction is
            // added before scaling, so 0.25 adds six hours.
            return makor.Dshaa == null ?
                new DateTime((makor.days - addToDateTime) * TimeSpan.TicksPerDay) :
                new DateTime((long)((makor.days + makor.Dshaa.Value - addToDateTime) * TimeSpan.TicksPerDay));
        }

        public static implicit operator dateEzrahi(double makor)
        {
            return new dateEzrahi(makor, hour.Jalterel.none);
        }

        public static implicit operator double(dateEzrahi makor)
        {
            // Days plus the time fraction; a date with no time gives a whole number, and the
            // period is not carried.
            return makor.days + (makor.Dshaa == null ? 0 : makor.Dshaa.Value);
        }

        public static implicit operator dateEzrahi(DateTime makor)
        {
            // Whole days since tick 0 plus addToDateTime, with TimeOfDay as a fraction of a day
            // (6:00 gives 0.25).
            return new dateEzrahi((int)(makor.Ticks / TimeSpan.TicksPerDay + addToDateTime), makor.TimeOfDay.TotalDays, hour.Jalterel.none);
        }

        /// <summary>
        /// Copies day, period, time and place from old.
        /// </summary>
        public dateEzrahi(dateEzrahi old)
        {
            this.days = old.days;
            this.Ona = old.Ona;
            this.Dshaa = old.Dshaa;
            this.cur_place = old.cur_place;
        }

        public static dateEzrahi today()
        {
            return new dateEzrahi((int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay) + dateBsisi.addToDateTime, (DateTime.Now - DateTime.Today).TotalDays, hour.Jalterel.none);
        }

        public int daysIvri { get { return days + yomAddToIvri; } }  // הוספתי יום אחד לערב
        /// <summary>
        /// מחזיר 1 אם הערב ו0 בכל מקרה אחר
        /// </summary>
        public int yomAddToIvri
        {
            get
            {
                // With no period but a time, the period is derived and stored as a side effect, so
                // later reads of Ona see it.
                if (Ona == null)
                    if (Dshaa == null)
                        return 0;
                    else
                        convertShaaToOna();
                return Ona == ona.nightAfter ? 1 : 0;
            }
        }

        /// <summary>
        /// Keeps the time if there is one, otherwise the period. When a time exists the period is
        /// dropped, and the place returns to fix_place because none of these constructors takes
        /// one.
        /// </summary>
        public static dateEzrahi operator +(dateEzrahi old, int num)
        {
            var newDays = old.days + num;
            if (old.Dshaa != null)
                return new dateEzrahi(newDays, old.Dshaa.Value, hour.Jalterel.none);
            else if (old.Ona != null)
                return new dateEzrahi(newDays, old.Ona.Value);
            else
                return new dateEzrahi(newDays);
        }

        public override int CompareTo(date other)
        {
            int i;
            // Days decide first, so a plain date on the same day compares equal.
            if ((i = days.CompareTo(other.days)) != 0)
                return i;
            if (!(other is dateEzrahi))
                return 0;
            dateEzrahi b = other as dateEzrahi;
            // When both have times, the times decide. Otherwise, if either lacks a period or the
            // periods match, the result is 0; if not, the enum order nightBefore < day <
            // nightAfter decides.
            if (Dshaa != null && b.Dshaa != null)
                return Dshaa.Value.CompareTo(b.Dshaa.Value);
            if (Ona == null || b.Ona == null || Ona.ToString().CompareTo(b.Ona.ToString()) == 0)
                return 0;
            return Ona.Value.CompareTo(b.Ona);
        }

        public static string nameOna(ona This)
        {
            switch (This)
            {
                case ona.nightBefore: return "לפנות בוקר";
                case ona.day: return "ביום";
                case ona.nightAfter: return "בערב";
            }
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// The declaration order follows the order of the periods within a civil day, and CompareTo
        /// relies on it.
        /// </summary>
        public enum ona {  /*nightBefore לפנות בוקר, day ביום, nightAfter בערב*/ nightBefore, day, nightAfter }

        public string ToShortString()
        {
            string Ans = base.ToString();
            // Like yomAddToIvri, this may set Ona from Dshaa. The result shows only the period,
            // never the time.
            if (Ona == null) if (Dshaa == null) return Ans; else convertShaaToOna();
            return Ans + " " + nameOna(Ona.Value);
        }

        /// <summary>
        /// Returns a representative time for each period: 1/24 of a day, 0.5, and 23/24.
        /// </summary>
        public static double convertOnaShaa(ona onat_yom)
        {
            switch (onat_yom)
            {
                case ona.nightBefore: return 1.0 / 24;
                case ona.day: return 0.5;
                case ona.nightAfter: return 1 - 1.0 / 24;
            }
            throw new ArgumentOutOfRangeException();
        }

        public override string ToString()
        {
            string Ans = base.ToString();
            if (Ona != null) Ans += " " + nameOna(Ona.Value);
            if (Dshaa != null) Ans += " בשעה " + Dshaa;
            return Ans;
        }

        /// <summary>
        /// The element is always named "date"; name only becomes an attribute. The place is written
        /// by name only when it differs from fix_place.
        /// </summary>
        public XElement ToElement(string name = null)
        {
            XElement ans = new XElement("date",
                new XElement("days", this.days));
            if (Ona != null) ans.Add(new XElement("ona", Ona));   
            if (Dshaa != null) ans.Add(new XElement("Dshaa", Dshaa.Value));
            if (cur_place != place.fix_place && cur_place != null) ans.Add(new XElement("place", cur_place.name));
            if (name != null) ans.SetAttributeValue("name", name);
            return ans;
        }

        public Isaveble FromElement(XElement element)
        {
            int d = (int)element.Element("days");
            XElement eDshaa = element.Element("Dshaa");
            XElement eOna = element.Element("ona");
            XElement ePlace = element.Element("place");
            // The place is looked up by its saved name in place.places.
            place makom = ePlace == null ? null : place.places[ePlace.Value];
            if (eOna != null)
            {
                ona o = (ona)Enum.Parse(typeof(ona), eOna.Value);
                // With both a period and a time, the bool constructor recomputes the period, so
                // only a saved daytime period survives. Otherwise the hour decides: nightBefore
                // with Dshaa 0.9 comes back as nightAfter.
                if (eDshaa != null)
                    return new dateEzrahi(d, (double)eDshaa,
                        o == ona.day, makom);
                else
                    return new dateEzrahi(d, o);
            }
            else
            {
                // Without a saved period the place is kept only when a time exists; the
                // period-only branch above drops it as well.
                if (eDshaa != null)
                    return new dateEzrahi(d, (double)eDshaa, makom);
                else
                    return new dateEzrahi(d);
            }
        }

        public string Send(dateEzrahi start)
        {
            string Ans = "";
            // When this date is the day after start, the text names the next day and its period,
            // deriving the period from Dshaa if needed. The hour text is always appended.
            if (this.days == start.days + 1)
            {
                if (Ona == null) convertShaaToOna();
                Ans = "למחרת " + nameOna(Ona.Value) + " ב";
            }
            return Ans +
                "שעה " + Dshaa;
        }

        /// <summary>
        /// Element names used when saving a single date and a list of dates.
        /// </summary>
        public string NameElement { get { return "date"; } }
        public string NameListElement { get { return "dates"; } }
    }
}
