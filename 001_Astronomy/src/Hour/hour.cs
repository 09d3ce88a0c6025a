using System;

namespace Hour
{

    /// <summary>
    /// מחזיק שעה ביממה ומציג אותה
    /// </summary>
    public class hour : Number.NullableNumber<double>
    {
        /// <summary>
        /// סוגי השעה
        /// </summary>
        [Flags]
        public enum Jalterel
        {
            /// <summary>
            /// אם אין דרישות מיוחדות
            /// </summary>
            none = 0,
            /// <summary>
            /// אם יש צורך להצגת שניות, אם לא רצוי האפשרות עגול לאפשרויות הבאות:
            /// לדקה הקרובה, לדקה הבאה, לדקה שעברה
            /// </summary>
            seconds = 1 << 0,
            /// <summary>
            /// עיגול השניות לרבעי דקה אם יש שניות
            /// </summary>
            revaDaka = 1 << 1,
            /// <summary>
            /// השעה תוצג בתצוגת 12 שעות
            /// </summary>
            h12 = 1 << 2,
            /// <summary>
            /// השעה תוצג ללא אפס מוביל
            /// </summary>
            sfarotLoKfulotHour = 1 << 5,
            /// <summary>
            /// דקה הבאה
            /// </summary>
            roundUp = 1 << 3,
            /// <summary>
            /// דקה שעברה
            /// </summary>
            roundDown = 1 << 4,
            /// <summary>
            /// עיגול ל-5 דקות
            /// </summary>
            round5 = 1 << 6,
            /// <summary>
            /// עיגול לדקה הקרובה בתוספת + אם הזמן אחריה ו- אם הזמן לפניה
            /// </summary>
            plusMinus = 1 << 7,
            /// <summary>
            /// כל המדדים
            /// </summary>
            empty = ~0
        }
        /// <summary>
        /// מחזיר תיאור מילולי של מדדי השעה
        /// </summary>
        /// <param name="sug">מדדי הזמן</param>
        /// <returns>התיאור</returns>
        public static string fromJalterel(Jalterel sug)
        {
            // Flags take precedence in this order: seconds, round5, plusMinus, roundDown, roundUp.
            // With none of them set, minutes round to the nearest.
            string ret = (sug.HasFlag(Jalterel.h12)? "12" : "24") + @" שעות";
            if (sug.HasFlag(Jalterel.seconds))
                ret += sug.HasFlag(Jalterel.revaDaka) ? @" מעוגל לרבעי דקה" : @" עם שניות" ;
            else
            {
                ret += @" מעוגל ";
                if (sug.HasFlag(Jalterel.round5))
                    ret += @"5 דקות";
                else
                    if (sug.HasFlag(Jalterel.plusMinus))
                        ret += @"בתוספת +,-";
                    else
                        if (sug.HasFlag(Jalterel.roundDown))
                            ret += @"לדקה שעברה";
                        else
                            if (sug.HasFlag(Jalterel.roundUp))
                                ret += @"לדקה הבאה";
                            else
                                ret += @"לדקה הקרובה";
            }
            return ret;
        }
        /// <summary>
        /// ממיר מספר בלוח עזר למדדי הזמן
        /// </summary>
        /// <param name="num">המספר, 7 ומעלה 12 שעות</param>
        /// <returns>מדדי הזמן</returns>
        public static Jalterel fromInt(int num)
        {
            Jalterel ret = Jalterel.none;
            // Values 7 and above select the same options as num - 7 in 12-hour form; 9 means
            // 12-hour with seconds rounded to quarter minutes.
            if (num > 6)
            {
                ret = Jalterel.h12;
                num -= 7;
            }
            switch (num)
            {
                case 0: return ret | Jalterel.seconds;
                case 1: return ret;
                case 2: return ret | Jalterel.seconds | Jalterel.revaDaka;
                case 3: return ret | Jalterel.roundDown;
                case 4: return ret | Jalterel.roundUp;
                case 5: return ret | Jalterel.plusMinus;
                case 6: return ret | Jalterel.round5;
                // A value still outside 0..6 after that step is cast straight to flags, and the
                // h12 bit set above is not kept.
                default: return (Jalterel)num;
            }
        }
        /// <summary>
        /// מדדי הזמן
        /// </summary>
        public Jalterel sug {get;set;}
        /// <summary>
        /// יוצר משתנה חדש
        /// </summary>
        /// <param name="days">שברי יממה=שעה</param>
        /// <param name="sug">מדדי הזמן</param>
        public hour(double days, Jalterel sug=Jalterel.none) : base(((days % 1d) + 1d) % 1d) 
        { this.sug = sug; }

        /// <summary>
        /// מחזיר את השעה כטיים ספן
        /// </summary>
        /// <param name="h">השעה</param>
        /// <returns>משך הזמן מתחילת היממה</returns>
        public static implicit operator TimeSpan(hour h)
        { return TimeSpan.FromDays(h.Value); }
        /// <summary>
        /// ממיר שבר יממה לשעה כללית
        /// </summary>
        /// <param name="d">שבר היממה</param>
        /// <returns>השעה</returns>
        public static implicit operator hour(double d) { return new hour(d); }
        /// <summary>
        /// הצגת השעה
        /// </summary>
        /// <returns>השעה כטקסט</returns>
        public override string ToString()
        {
            // The constructor reduces any day count to its fraction in [0,1), so -0.25 becomes
            // 0.75 and 1.25 becomes 0.25.
            double h = Value * 24;
            // In 12-hour form hour 0 shows as 12 and hour 13 as 1.
            if (sug.HasFlag(Jalterel.h12))
                h = (h + 11) % 12 + 1;
            int hour = (int)h;
            double Minutes = (h - hour) * 60;
            bool sfarotLoKfulotHour = sug.HasFlag(Jalterel.sfarotLoKfulotHour);
            // round5 is checked before seconds here, the reverse of fromJalterel. Math.Round
            // rounds halves to even, so 12.5 minutes gives 10 and 17.5 gives 20.
            if (sug.HasFlag(Jalterel.round5))
                return stringhourMinutes(0, Math.Round(Minutes / 5d) * 5d, hour, sfarotLoKfulotHour);
            else
                if (sug.HasFlag(Jalterel.seconds))
                {
                    // Rounding can produce 60 seconds, and more readily after quarter-minute
                    // rounding; the check below carries that into the minute.
                    double seconds = (int)Math.Round((Minutes - (int)Minutes) * 60);
                    if (sug.HasFlag(Jalterel.revaDaka))
                        seconds = 15 * Math.Round(seconds / 15);
                    if (seconds > 59)
                    {
                        seconds = 0;
                        Minutes++;
                    }
                    // igul -1 floors the minutes so the seconds shown are not counted in the
                    // minute as well.
                    return stringhourMinutes(-1, Minutes, hour, sfarotLoKfulotHour) + ":" + seconds.ToString("00");
                }
                else
                    if (sug.HasFlag(Jalterel.plusMinus))
                        return stringhourMinutes(0, Minutes, hour, sfarotLoKfulotHour) + plusMinus(Minutes);
                    else
                        return stringhourMinutes(sug.HasFlag(Jalterel.roundUp) ? 1 : (sug.HasFlag(Jalterel.roundDown) ? -1 : 0), Minutes, hour, sfarotLoKfulotHour);
        }
        string plusMinus(double minutes)
        {
            // "+" means the minute was rounded down, so the time is after the displayed minute;
            // "-" means it was rounded up or was exact.
            if (minutes > Math.Round(minutes))
                return "+";
            else
                return "-";

        }
        string stringhourMinutes(int igul, double Minutes, int Hours, bool sfarotLoKfulotHour)
        {
            switch (igul)
            {
                case 1:
                    // Under roundUp an exact minute also moves up one.
                    Minutes = Math.Floor(Minutes) + 1;
                    break;
                case -1:
                    Minutes = Math.Floor(Minutes);
                    break;
                case 0:
                    Minutes = Math.Round(Minutes);
                    break;
            }
            // A minute rounded to 60 carries into the hour, but the hour itself is not wrapped.
            if (Minutes > 59)
            {
                Minutes = 0;
                Hours++;
            }
            // The empty format drops the hour's leading zero.
            return Hours.ToString(sfarotLoKfulotHour ? "" : "00") + ":" + Minutes.ToString("00");
        }
    }
    /// <summary>
    /// לחישוב המולד , עושה עיגול קצת שונה מהרגיל כולל חלקים ורגעים
    /// </summary>
    public class hourMolad : hour
    {
        /// <summary>
        /// יוצר משתנה חדש
        /// </summary>
        /// <param name="days">שברי יממה=שעה</param>
        /// <param name="sug">מדדי הזמן</param>
        public hourMolad(double days, Jalterel sug = Jalterel.none) : base(days + 1e-9, sug | Jalterel.roundDown) {
            // The 1e-9 of a day added in the constructor lets values lying just below a minute
            // boundary, through floating error, floor onto it. Subtracting 1 clears the seconds
            // bit, which is valid only because the check shows the bit is set.
            if (this.sug.HasFlag(Jalterel.seconds))
                this.sug = this.sug - 1;
        }
        /// <summary>
        /// מחזיר את המולד כחלקים ורגעים
        /// </summary>
        /// <param name="value">הערך</param>
        /// <returns>החלקים והרגעים כטקסט</returns>
        protected string sheerit(double value)
        {
            // value holds parts with a fraction; the fraction times 76 gives moments, which are
            // shown only above half a moment.
            int halakim = (int)value;
            string ret = ", " + halakim + " חלקים";
            double regaim = (value - halakim) * 76;
            if (regaim > 0.5)
                ret += ", " + (int)(regaim) + " רגעים";
            return ret;
        }
        /// <summary>
        /// הצגת השעה של המולד כחלקים ורגעים
        /// </summary>
        /// <returns>השעה כטקסט</returns>
        public override string ToString()
        {
            // Because roundDown is forced, base.ToString shows floored minutes, and the minute's
            // remaining fraction times 18 gives the parts after them.
            return base.ToString() + sheerit((Value * 1440 - (int)(Value * 1440)) * 18);
        }
    }
    class simpleHourMolad : hourMolad
    {
        public simpleHourMolad(double days) : base(days) { }
        public override string ToString()
        {
            // Shows whole hours, then the parts within the hour at 1080 per hour, with no minutes.
            return ((int)(Value * 24)).ToString() + " שעות" + sheerit((Value * 24 * 1080) % 1080);
        }
    }
}
