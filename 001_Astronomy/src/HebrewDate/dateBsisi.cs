/*
 * A day count for Hebrew dates, with arithmetic conversions between day numbers, Hebrew
 * day/month/year, running month numbers and weeks. Instances store only days. yom, hodesh and
 * shana are computed together by day_taarih on first read and then cached, and the week fields
 * work the same way through day_shavoua. The static methods build on yomRH, which anchors each
 * year, and on meuberet, which decides whether a year's months run to 13.
 */
using System;

namespace HebrewDate
{
    public class dateBsisi
    {
        public dateBsisi()
        {
        }

        public dateBsisi(int days)
        {
            this.days = days;
        }

        /// <summary>
        /// Runs once, before the type is first used.
        /// </summary>
        static dateBsisi()
        {
            dateAstronomy.BdikatKod.bdikatKod();
        }

        /// <summary>
        /// The day count that DateTime tick 0 maps to in the derived classes' conversions.
        /// </summary>
        public const int addToDateTime = 1373428;
        int pdays;
        public int days
        {
            get { return pdays; }
            protected set { pdays = value; }
        }

        /// <summary>
        /// 0 means "not yet computed"; one day_taarih call fills day, month and year together.
        /// </summary>
        byte pyom = 0;
        public virtual byte yom
        {
            get
            { if (pyom == 0) day_taarih(days, out pyom, out phodesh, out pshana); return pyom; }
        }

        byte phodesh = 0;
        public virtual byte hodesh
        {
            get
            { if (pyom == 0) day_taarih(days, out pyom, out phodesh, out pshana); return phodesh; }
        }

        public byte hodeshNisan
        {
            get
            {
                int a = hodesh + 6;
                int plus = meuberet(shana) ? 1 : 0;
                // Months here count from Tishri, so adding 6 and wrapping by 12 or 13 gives a
                // Nisan-based number. In a common year month 7 becomes 1; in a leap year month 8
                // becomes 1.
                if (a > 12 + plus)//בתאריך עברי, חודשי שנה מעוברת מתחילים בניסן
                    a -= 12 + plus;
                return (byte)a;
            }
        }

        int pshana = 0;
        public virtual int shana
        {
            get
            { if (pyom == 0) day_taarih(days, out pyom, out phodesh, out pshana); return pshana; }
        }

        int pnum_hodesh = 0;
        public virtual int num_hodesh
        {
            get
            {
                if (pnum_hodesh == 0) pnum_hodesh = hodesh_shana_num_hodesh(hodesh, shana); return pnum_hodesh;
            }
        }

        byte pyom_shavoua = 0;
        public virtual byte yom_shavoua
        {
            // Week values are cached with 0 meaning "not computed", so when the week number itself
            // is 0 they are recomputed on every read.
            get
            { if (pnum_shavoua == 0) day_shavoua(days, out pyom_shavoua, out pnum_shavoua); return pyom_shavoua; }
        }

        int pnum_shavoua = 0;
        public virtual int num_shavoua
        {
            get
            { if (pnum_shavoua == 0) day_shavoua(days, out pyom_shavoua, out pnum_shavoua); return pnum_shavoua; }
        }

        public static bool meuberet(int Shana)
        {
            // The double modulo keeps negative years in 0..18. For example, year 3 gives 53 % 19 =
            // 15, which is above 11.5, so the year is leap, while year 1 gives 10.
            return ((12f * Shana + 17f) % 19f + 19f) % 19f > 11.5;
        }

        public static int yomRH(float Shana)
        {
            int pesaMelet, a;
            // Years at or below 0 are shifted up by whole multiples of 3447360, and the same
            // multiple of 1259137285 days is subtracted from the result, so the formula always
            // runs on positive years.
            if (Shana <= 0)
            {
                pesaMelet = (int)Shana / -3447360 + 1;
                Shana += pesaMelet * 3447360;
                a = pesaMelet * 1259137285;
            }
            else a = 0;
            double pesaHach = (12 * Shana + 17) % 19;
            double yh = (int)((1 + 235 * (Shana - 1)) / 19);
            double molaD = (765433 * yh + 63924) / 25920;
            double yy = molaD % 7;
            int dehiya = 0;
            // The whole part of yy selects a postponement of 0, 1 or 2 days; cases 2 and 3 also
            // depend on the fraction of yy and on pesaHach.
            switch ((int)yy)//סידורי מולד מחושב מיום שלישי
            {
                case 1:
                case 4:
                case 6:
                    dehiya = 1;
                    break;
                case 2:
                    if (yy >= 2.8977237654320986 && pesaHach > 4 && pesaHach < 12)
                        dehiya = 1;
                    break;
                case 3:
                    if (yy >= 3.6328703703703704 && pesaHach < 12)
                        dehiya = 2;
                    break;
            }
            return (int)molaD + dehiya - a;
        }

        public static float seder(float Shana)
        {
            // The difference between consecutive year starts, mod 10, minus 4: 354 or 384 gives 0,
            // 353 or 383 gives -1, and 355 or 385 gives 1.
            return (yomRH(Shana + 1) - yomRH(Shana)) % 10 - 4;
        }

        public static int taarih_day(int Yom, int Hodesh, int Shana)//תאריך עברי מהשנה החודש והיום
        {
            int plus = meuberet(Shana) ? 1 : 0;
            // Months outside the year roll into the next or previous year, so month 14 of a common
            // year becomes month 2 of the next year.
            if (Hodesh > 12 + plus)
                return taarih_day(Yom, Hodesh - 12 - plus, Shana + 1);
            if (Hodesh <= 0)
            {
                plus = meuberet(Shana - 1) ? 1 : 0;
                return taarih_day(Yom, Hodesh + 12 + plus, Shana - 1);
            }
            int molad = yomRH(Shana);
            float seder = (yomRH(Shana + 1) - molad) % 10 - 4;
            int t = (int)(29.5 * Hodesh - 29) + (int)((9.5 + seder / 2 + Hodesh) / 13 * seder) + Hodesh % 2 * (Hodesh + 6) / 13 * plus;
            return molad + t + Yom - 3;
        }

        public static void day_taarih(long Days, out byte Yom, out byte Hodesh, out int Shana)//היום החודש והשנה מתאריך עברי
        {
            int a, pesaMelet;
            // Negative day numbers are shifted into the positive range with the same pair of
            // constants as yomRH, and the year is corrected after it is found.
            if (Days < 0)
            {
                pesaMelet = (int)(Days / -1259137285L + 1L);
                Days += pesaMelet * 1259137285;
                a = pesaMelet * 3447360;
            }
            else a = 0;
            Days++;
            int yh = (int)(25920.0 * Days / 765433);
            Shana = (19 * yh + 252) / 235;
            int plus = meuberet(Shana) ? 1 : 0;
            int molad = yomRH(Shana);
            float seder = (yomRH(Shana + 1) - molad) % 10 - 4;
            float pt1 = Days - molad + 2;
            Shana -= a;
            // pt1 below 1 means the year estimate ran one ahead, so the day belongs to the last
            // month of the previous year.
            if (pt1 < 1)
            {
                Shana--;
                Hodesh = (byte)(12 + (meuberet(Shana) ? 1 : 0));
                Yom = (byte)(29 + pt1);
                return;
            }
            else
            {
                float pt2 = pt1 - (int)((310.5 + 14.5 * seder + pt1) / 385) * seder;
                if (plus == 1 && pt2 > 177) //אדר א
                {
                    Hodesh = (byte)((pt2 + 28) / 29.5);
                    Yom = (byte)((int)pt2 - (int)(29.5 * Hodesh) + 27);
                }
                else
                {
                    Hodesh = (byte)((pt2 + 28.5) / 29.5);
                    Yom = (byte)((int)pt2 - (int)(29.5 * Hodesh) + 29);
                }
                Hodesh = (byte)((pt2 + ((plus == 1 && pt2 > 177) ? 28 : 28.5)) / 29.5);
                Yom = (byte)((int)pt2 - (int)(29.5 * Hodesh) + 29 - (plus == 1 && pt2 > 177 ? Hodesh % 2 : 0));
                if (pt1 == 60 && seder == 1) Yom = 30;
            }

        }

        public static int hodeshNisan_shana_num_hodesh(int hodesh, int shana)
        {
            if (hodesh >= 7)
                shana--;
            // Integer division counts whole 19-year groups at 235 months each, and the remainder
            // adds 235/19 months per year. Months from 7 on are counted from the previous year.
            return (int)System.Math.Floor(shana / 19 * 235 + shana % 19.0 * 235.0 / 19.0 + hodesh - 6.94);
        }

        /// <summary>
        /// The same running month count, for months numbered from Tishri.
        /// </summary>
        public static int hodesh_shana_num_hodesh(int hodesh, int shana)
        {
            return (int)System.Math.Floor((shana - 1) / 19 * 235 + (shana - 1) % 19.0 * 235.0 / 19.0 + hodesh - 0.94);
        }

        public static void num_hodesh_hodesh_shana(int Num_hodesh, out int Hodesh, out int Shana)
        {
            Shana = (19 * Num_hodesh + 252) / 235;
            // Maps a running month number back to a month and a year.
            Hodesh = (int)((Num_hodesh + 0.9) % 12.368421052631579) + 1;
        }

        public static void day_shavoua(int Days, out byte Yom_shavoua, out int Num_shavoua)
        {
            // Adding 7 before the second modulo keeps the weekday in 0..6 for negative days. For
            // example, day 9 gives weekday 0 of week 1, and shavoua_day(1, 0) returns 9.
            Yom_shavoua = (byte)(((Days - 2) % 7 + 7) % 7);
            Num_shavoua = (Days - 2) / 7;
        }
        public static int shavoua_day(int Num_shavoua, int Yom_shavoua)
        {
            return Num_shavoua * 7 + Yom_shavoua + 2;
        }
    }
}
