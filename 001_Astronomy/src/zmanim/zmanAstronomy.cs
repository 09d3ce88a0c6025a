/*
 * Defines two calendar entries that produce text for a given day. zmanAstronomy checks whether a
 * molad, nigud or tkufa falls on the integer day of time: hishuv computes the event's time, and
 * result turns it into a Hebrew label plus an hour string. zmanParasha looks up the upcoming day
 * from the given date and returns the parasha, a haftara or special text, chosen by flag values.
 * Both classes store their kind in an XML child named sugHishuv, written as the enum's name and
 * read back with Enum.Parse.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Astronomy;
using Astronomy.interPoulatsia;
using Astronomy.Meduyak;
using HebrewDate;
using HebrewDate.Holiday;
using Hour;
using moladot;
using NetunimXML;
using PlaceAstronomy;
using PlaceAstronomy.Ofek;
using tkufot;

namespace zmanim
{
    public class zmanAstronomy : zmanHour
    {
        #region static
        public enum erouim
        {
            molad,
            nigud,
            tkufa
        }
        #endregion

        #region getter and setter
        public readonly erouim sugHishuv;
        /// <summary>
        /// Holds the index found by the most recent tkufa search, or -1 if nothing matched; every
        /// tkufa call to hishuv overwrites it.
        /// </summary>
        int numTkufa;
        double pourcentLikuy;
        protected override kohavLehet theMoon
        {
            get
            {
                // When the base moon is a kohav3inter, element 1 of its Base array is used in
                // place of the wrapper, cast to kohavLehet; any other moon passes through
                // unchanged. theSun follows the same rule but checks for KohavInter.
                return base.theMoon is kohav3inter ? (base.theMoon as KohavInter).Base[1] as kohavLehet : base.theMoon;
            }
        }
        protected override Isun theSun
        {
            get { return base.theSun is KohavInter ? (base.theSun as KohavInter).Base[1] as Isun : base.theSun; }
        }
        #endregion

        #region ctor
        public zmanAstronomy()
        {
        }

        public zmanAstronomy(erouim sugHishuv, string n, hour.Jalterel h, place p, tnaeyJalterel t, int ID = 0)
            : base(n, h, p, ID, t)
        {
            this.sugHishuv = sugHishuv;
        }
        #endregion

        #region logic
        /// <inheritdoc />
        public override double? hishuv(double time, place Place, bool iteratsia = true)
        {
            Place = takePlace(Place);
            if (sugHishuv == erouim.tkufa)
            {
                // The sun is rebuilt for time and Place through new_kohav, and the Hebrew year
                // comes from the integer day; tkufaAmitit's time array holds that year's tkufot.
                double[] tkufotT = new tkufaAmitit(new date((int)time).shana, (Isun)theSun.new_kohav(time, Place)).time;
                // Matches on the integer day only, and FindIndex takes the first match. For
                // example, time 5000.3 matches an entry at 5000.8 but not one at 4999.9.
                numTkufa = tkufotT.ToList().FindIndex(d => (int)d == (int)time);
                return numTkufa == -1 ? new double?() : tkufotT[numTkufa];
            }
            double timeHishuv;
            switch (sugHishuv)
            {
                case erouim.molad:
                    // The search starts from time + 1, and the only difference between molad and
                    // nigud is the last flag.
                    timeHishuv = new moladAstronomy(time + 1, theSun, theMoon, Place, false).time;
                    break;
                case erouim.nigud:
                    timeHishuv = new moladAstronomy(time + 1, theSun, theMoon, Place, true).time;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // Uses the same day rule as the tkufa case: for time 5000.3, a result of 5000.8 is
            // returned, while 4999.9 gives null.
            return (int)timeHishuv == (int)time ? timeHishuv : new double?();
        }

        /// <inheritdoc />
        protected override object result(double time, place place)
        {
            // Calls hishuv with iteratsia false; a day with no event is shown as "-".
            double? hishuv = this.hishuv(time, place, false);
            if (!hishuv.HasValue) return "-";

            string tirgum = "";
            switch (sugHishuv)
            {
                case erouim.molad:
                    tirgum = "המולד האמיתי ב";
                    break;
                case erouim.nigud:
                    tirgum = "הניגוד האמיתי ב";
                    break;
                case erouim.tkufa:
                    tirgum = "התקופה האמיתית ב";
                    break;
            }
            // Returns the Hebrew label for the event, followed by the event time formatted by hour
            // with this entry's sugJalterel.
            return tirgum + new hour(hishuv.Value, sugJalterel);
        }

        #endregion

        #region NetunimXML
        private zmanAstronomy(XElement element) : base(element)
        {
            // A missing sugHishuv child throws NullReferenceException, and an unknown name throws
            // ArgumentException from Enum.Parse.
            sugHishuv = (erouim)Enum.Parse(typeof(erouim), element.Element("sugHishuv").Value);
        }

        public override XElement ToElement(string name = null)
        {
            XElement result = base.ToElement(name);
            // XElement writes the enum as its name, which is the form the private constructor's
            // Enum.Parse reads back.
            result.Add(new XElement("sugHishuv", sugHishuv));
            return result;
        }

        public override Isaveble FromElement(XElement element)
        {
            // Builds a fresh object from element; none of the current instance's state is used.
            return new zmanAstronomy(element);
        }

        #endregion
    }
    public class zmanParasha : zman
    {
        #region static
        [Flags]
        public enum sugHishuv
        {
            /// <summary>
            /// The values overlap bitwise: parasha = 3 equals haftaraAshkenaz | haftaraSfarad,
            /// special = 6 sets bits 2 and 4, so parasha | special = 7.
            /// </summary>
            haftaraAshkenaz = 1, haftaraSfarad = 2, parasha = 3, special = 6
        }
        #endregion

        #region prop and params
        public readonly sugHishuv SugHishuv;
        #endregion

        #region NetunimXML
        private zmanParasha(XElement element)
            : base(element)
        {
            SugHishuv = (sugHishuv)Enum.Parse(typeof(sugHishuv), element.Element("sugHishuv").Value);
        }

        public override Isaveble FromElement(XElement element)
        {
            return new zmanParasha(element);
        }

        public override XElement ToElement(string name = null)
        {
            XElement result = base.ToElement(name);
            result.Add(new XElement("sugHishuv", SugHishuv));
            return result;
        }

        public zmanParasha() { }
        #endregion
        public zmanParasha(sugHishuv SugHishuv, string name, tnaeyJalterel t) : base(name, t)
        {
            this.SugHishuv = SugHishuv;
        }

        #region logic
        protected override object result(double time, place place)
        {
            // A null place falls back to place.fix_place.
            place = place ?? PlaceAstronomy.place.fix_place;
            date dt = new date((int)time);
            // Adds (7 − yom_shavoua) % 7 days, so yom_shavoua 3 adds 4 and yom_shavoua 7 adds 0.
            // The bool is true when bit 1 is set, which holds for the values 1, 3 and 7 but not
            // for 2 or 6.
            var p = new parasha(dt + (7 - dt.yom_shavoua) % 7, place, (SugHishuv & sugHishuv.haftaraAshkenaz) == sugHishuv.haftaraAshkenaz);
            // A null p.value gives an empty string. Otherwise only the exact values 1, 2, 3, 6 and
            // 7 are handled, and any other combination throws ArgumentOutOfRangeException. For 7,
            // " - " and the special text are appended only when special is not empty.
            return p.value == null
                ? ""
                : (SugHishuv == sugHishuv.parasha
                    ? p.value.Parasha
                    : SugHishuv == sugHishuv.haftaraAshkenaz
                        ? p.value.haftara(0)
                        : SugHishuv == sugHishuv.haftaraSfarad
                            ? p.value.haftara(1)
                            : SugHishuv == sugHishuv.special
                                ? p.value.special
                                : SugHishuv == (sugHishuv.parasha | sugHishuv.special)
                                    ? p.value.Parasha + (p.value.special != "" ? " - " + p.value.special : "")
                                    : throw new ArgumentOutOfRangeException());
        }

        #endregion
    }
}
