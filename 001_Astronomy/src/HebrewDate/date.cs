/*
 * A Hebrew calendar day on top of dateBsisi's day count. It reads its date parts from a shared
 * lookup table and its sunrise, sunset and RT times from a shared sun model. The static
 * constructor creates Louah and theSun before any instance is used, and the_place is virtual, so
 * subclasses choose the location for the sun times. It also holds month and weekday names and
 * converts between numbers and Hebrew letter numerals.
 */
using System;
using HebrewDate.Louah;

namespace HebrewDate
{

    public class date : dateBsisi, IComparable<date>
    {
        /// <summary>
        /// Shared by every instance; zriha, shkia, RT and dateEzrahi.tset all query it.
        /// </summary>
        public static Astronomy.kohav theSun;
        /// <summary>
        /// מספרי החודשים מניסן (hodeshNisan)
        /// </summary>
        public const int SH_NISAN = 1, SH_IYAR = 2, SH_SIVAN = 3, SH_TAMOUZ = 4, SH_AV = 5, SH_ELOUL = 6, SH_TISHRI = 7,
            SH_MEJESHVAN = 8, SH_KISLEV = 9, SH_TEVET = 10, SH_SHVAT = 11, SH_ADAR1 = 12, SH_ADAR = 13;
        /// <summary>
        /// Indexed by day count and property; the overrides below use it instead of dateBsisi's
        /// cached arithmetic.
        /// </summary>
        protected static Louah.louah Louah;
        public virtual PlaceAstronomy.place the_place
        {
            get { return PlaceAstronomy.place.fix_place; }
        }

        public date()
        {
            days = today.days;
        }

        public date(int days)
            : base(days)
        { }

        /// <summary>
        /// Recomputed on every read; nothing is cached.
        /// </summary>
        public Hour.hour zriha
        {
            get { return (Hour.hour)theSun.new_kohav(days, the_place).zriha.Value; }
        }

        public Hour.hour shkia
        {
            get { return (Hour.hour)theSun.new_kohav(days, the_place).shkia.Value; }
        }

        public Hour.hour RT
        {
            get { return (Hour.hour)theSun.new_kohav(days, the_place).zman(1, -16.1329).Value; }
        }

        protected static int taarih_day(int yom, int num_hodesh)
        {
            // a is an estimated day inside the target month. Subtracting its day of month gives
            // the day before that month's first day, and adding yom lands on the wanted day. For
            // example, if a falls on the 16th, a - 16 + 3 is the 3rd.
            int a = (int)(num_hodesh * 29.53059414) + 14;
            return a - Louah[a, propertyDateB.yom] + yom;
        }

        public override byte yom
        {
            get { return Louah[days, propertyDateB.yom]; }
        }

        public override byte hodesh
        {
            get { return Louah[days, propertyDateB.hodesh]; }
        }

        public override int shana
        {
            get { return Louah[days, propertyDateI.shana]; }
        }

        public override int num_hodesh
        {
            get { return Louah[days, propertyDateI.num_hodesh]; }
        }

        public override byte yom_shavoua
        {
            get { return Louah[days, propertyDateB.yom_shavoua]; }
        }

        public override int num_shavoua
        {
            get { return Louah[days, propertyDateI.num_shavoua]; }
        }

        public date(int YomHodesh, int numHodesh)
            : this(taarih_day(YomHodesh, numHodesh))
        {
        }

        public date(int Yom, int Hodesh, int Shana)
            : this(taarih_day(Yom, hodesh_shana_num_hodesh(Hodesh, Shana)))
        {
        }

        public static date today
        {
            get
            {
                return new date((int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay) + addToDateTime);
            }
        }

        /// <summary>
        /// A variable typed date gets a plain date back, because operators are chosen by static
        /// type.
        /// </summary>
        public static date operator +(date old, int num)
        {
            return new date(old.days + num);
        }

        public virtual int CompareTo(date other)
        {
            return days.CompareTo(other.days);
        }

        public static bool operator >(date a, date b) { return a.CompareTo(b) == 1; }
        public static bool operator <(date a, date b) { return a.CompareTo(b) == -1; }
        public static bool operator >=(date a, date b) { return a.CompareTo(b) != -1; }
        public static bool operator <=(date a, date b) { return a.CompareTo(b) != 1; }

        /// <summary>
        /// Counts whole days only; any time of day is ignored.
        /// </summary>
        public static double operator -(date a, date b)
        {
            return a.days - b.days;
        }

        public static bool haser(int Num_hodesh)
        {
            int b, yh;
            num_hodesh_hodesh_shana(Num_hodesh, out b, out yh);
            // In a leap year, months past 5 step down by one, so month 7 of a leap year is treated
            // as 6.
            if (b > 5 && meuberet(yh)) b--;
            // For months 2 and 3, seder decides: -1 returns true, 1 returns false, and 0 falls
            // back to the even-month rule. Other months return true only when even, so 4 gives
            // true and 7 gives false.
            if (b >= 2 && b <= 3)
            {
                switch ((int)seder(yh))
                {
                    case -1: return true;
                    case 0: return b % 2 == 0;
                    case 1: return false;
                }
                return false;
            }
            return b % 2 == 0;
        }

        #region mShodesh and shodesh
        public static string[] mShodesh = { "" ,"תשרי", "חשון", "כסליו", "טבת", "שבט", "אדר", "ניסן", "אייר", "סיון", "תמוז", "אב", "אלול", "אדר א'", "אדר ב'" };
        public static string Shodesh(int num_hodesh)
        {
            int b, yh;
            num_hodesh_hodesh_shana(num_hodesh, out b, out yh);
            return Shodesh(b, meuberet(yh));
        }
        public static string Shodesh(int hodesh, bool ibur)
        {
            int i;
            // Common-year months, and leap-year months below 6, index directly. Leap months 6 and
            // 7 map to 13 and 14, and later ones shift down by one, so leap month 8 uses index 7.
            // The (i + 15) % 15 wraps negative indexes into range.
            if (hodesh < 6 || !ibur) i = hodesh; else if (hodesh == 6 || hodesh == 7) i = hodesh + 7; else i = hodesh - 1;
            return mShodesh[(i+15)%15];
        }

        public static string[] ShodeshLoasi = { "", "ינואר", "פברואר", "מרס", "אפריל", "מאי", "יוני", "יולי", "אוגוסט", "ספטמבר", "אוקטובר", "נובמבר", "דצמבר" };
        #endregion
        #region gimatria
        static string[] gimatriaA = { "", "א","ב","ג","ד","ה","ו","ז","ח","ט"};
        static string[] gimatriaB = { "", "י", "כ", "ל", "מ", "נ", "ס", "ע", "פ", "צ" };
        static string[] gimatriaC = { "", "ק", "ר", "ש", "ת", "תק", "תר", "תש", "תת", "תתק" };
        public static string gimatria(int i, bool gershayim = true)
        {
            // Negative numbers get a leading minus, and zero gives a fixed placeholder.
            switch (i.CompareTo(0))
            {
                case -1: return "-" + gimatria(-i, gershayim);
                case 0: return "*****";
            }
            int d0 = i / 1000;
            int d = i / 100 - d0 * 10;
            int d1 = i / 10 - d0 * 100 - d * 10;
            int d2 = i % 10;
            string Ans;
            // Values ending in 15 and 16 use the special letter pairs instead of the plain
            // tens-and-units spelling. For example, 115 gives the hundreds letter followed by that
            // pair.
            if (i % 100 == 15) // טו
                Ans = gimatriaC[d] + "טו";
            else if (i % 100 == 16) // טז
                Ans = gimatriaC[d] + "טז";
            else
                Ans = gimatriaC[d] + gimatriaB[d1] + gimatriaA[d2];
            // A single letter gets a trailing apostrophe; longer spellings get a double quote
            // before their last letter.
            if (gershayim) // add " or '
                if (Ans.Length == 1)
                    Ans += "'";
                else if (Ans.Length > 1)
                    Ans = Ans.Substring(0, Ans.Length - 1) + "\"" + Ans.Substring(Ans.Length - 1, 1);
            // Thousands are spelled recursively and joined with a hyphen, so 5784 becomes the
            // numeral for 5, a hyphen, then the numeral for 784.
            return (d0 > 0 ? gimatria(d0, gershayim) + "-" : "") + Ans;
        }

        /// <summary>
        /// Adds each letter's value and multiplies the running total by 1000 at a hyphen; quote
        /// marks and other characters are skipped. Multi-letter table entries never match a single
        /// character, but their letters add up to the same value, so the numeral for 5784 reads
        /// back as 5784.
        /// </summary>
        public static int fromGimatria(string S)
        {
            int ans = 0, a;
            for (int i = 0; i < S.Length; i++)
            {
                string s= S[i].ToString();
                if ((a = Array.IndexOf(gimatriaA, s)) != -1) ans += a;
                else      if ((a = Array.IndexOf(gimatriaB, s)) != -1) ans += a*10;
                else      if ((a = Array.IndexOf(gimatriaC, s)) != -1) ans += a*100;
                else      if (s == "-") ans *= 1000;
            }
            return ans;
        }

        #endregion

        /// <summary>
        /// Drops any time of day and uses the same zero point as dateEzrahi's DateTime conversion.
        /// </summary>
        public DateTime toDateTime()
        {
            return new DateTime((days - addToDateTime) * TimeSpan.TicksPerDay);
        }
        public static string[] Sshabat = { "שבת", "ראשון", "שני", "שלישי", "רביעי", "חמישי", "שישי" };
        public override string ToString()
        {
            return Sshabat[yom_shavoua] + " " + gimatria(yom, true) + " " + Shodesh(hodesh, meuberet(shana)) + " " + gimatria(shana, true);
        }

        /// <summary>
        /// Runs before date is first used, creating the lookup table around today's day count and
        /// the sun model.
        /// </summary>
        static date()
        {
            Louah = new Louah.louah(today.days);
            theSun = new Astronomy.Pashut.sun();
        }
    }
}
