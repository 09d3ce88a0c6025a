/*
 * Generic base for daf yomi cycles. The subclass maps a day to a place in the cycle, and the
 * tractate list of T turns that place into a tractate and daf. The output covers one day or is a
 * range over seven days.
 */
using System.Linq;

namespace HebrewDate.Holiday
{
    /// <summary>
    /// הדף היומי: מחזור קבוע של דפי הש"ס, דף ליום
    /// </summary>
    public abstract class dafYomi<T> : Iholiday where T : masehetGmara, new()
    {
        /// <summary>
        /// new T() serves only to read shas, which is why the masehetGmara types have public
        /// parameterless constructors; each closed generic type keeps its own list.
        /// </summary>
        static readonly masehetGmara[] shas = new T().shas;
        readonly int days;

        protected dafYomi(int days)
        {
            this.days = days;
        }

        /// <summary>
        /// מספר הדף הראשון במסכת
        /// </summary>
        protected abstract int startMassehet { get; }

        /// <summary>
        /// מקום היום במחזור, null כשאין לימוד
        /// </summary>
        protected abstract int? metsaDays(int days);

        public abstract string result(date d, int options);

        dafGmara daf(int days)
        {
            int? makom = metsaDays(days);
            if (makom == null) return null;
            int i = makom.Value;
            // Walks the tractates, subtracting each one's dapim. Place 70 in the Bavli list passes
            // Berakhot's 63 and lands on Shabbat with i = 7, giving daf startMassehet + 7. A place
            // past every tractate gives null.
            foreach (masehetGmara massehet in shas)
            {
                if (i < massehet.dapim)
                    return new dafGmara(massehet, (massehet.rishon == 0 ? startMassehet : massehet.rishon) + i);
                i -= massehet.dapim;
            }
            return null;
        }

        /// <summary>
        /// הדף של היום; 1 = דפי השבוע מהיום, 2 = בלי גרשיים
        /// </summary>
        public string result(int options)
        {
            // Bit 1 turns off gershayim and bit 0 covers seven days from days. Days without
            // learning are dropped, and if none remain the result is an empty string.
            bool gershayim = (options & 2) == 0;
            var dapim = Enumerable.Range(days, (options & 1) == 0 ? 1 : 7).Select(daf).Where(d => d != null).ToArray();
            if (dapim.Length == 0) return "";
            dafGmara first = dapim[0], last = dapim[dapim.Length - 1];
            string s = first.massehet + " " + date.gimatria(first.numDaf, gershayim);
            // When first and last compare equal, as with a single daf, only one is shown; a range
            // names the second tractate only when it differs.
            if (last == first) return s;
            return s + " - " + (last.massehet == first.massehet ? "" : last.massehet + " ") + date.gimatria(last.numDaf, gershayim);
        }

        public string Tostring(bool week, bool gershayim)
        {
            // Maps the two flags to option bits: week sets 1, and no gershayim sets 2.
            return result((week ? 1 : 0) | (gershayim ? 0 : 2));
        }

        public override string ToString()
        {
            return result(0);
        }
    }
}
