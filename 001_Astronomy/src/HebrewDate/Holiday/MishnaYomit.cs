/*
 * Gives the daily mishnayot of a cycle of two per day. The day's offset from hathala picks a
 * position in the cycle, and the chapter list loaded from XML turns positions into tractate,
 * chapter and mishna.
 */
using System.Collections.Generic;
using System.Linq;
using NetunimXML;

namespace HebrewDate.Holiday
{
    /// <summary>
    /// משנה יומית: שתי משניות ליום, מחזור שהתחיל בא' בסיון תש"ז
    /// </summary>
    public class MishnaYomit
    {
        /// <summary>
        /// hathala is the day count where the cycle starts and kolHamishnayot is its length in
        /// mishnayot; positions wrap modulo that length.
        /// </summary>
        const int hathala = 2084328, kolHamishnayot = 4192;
        static readonly List<perekMishnayot> prakim = new XMLNetunim<perekMishnayot>(holiday.pLoadHoliday).list;
        readonly int days;

        public MishnaYomit(int days)
        {
            this.days = days;
        }

        mishna mishnaOf(int mehathala)
        {
            // Takes the last chapter starting at or before the position, so the list must be in
            // ascending order; the mishna number counts from 1.
            perekMishnayot perek = prakim.Last(p => p.mishnayotMehathalatHashas <= mehathala);
            return new mishna(perek, mehathala - perek.mishnayotMehathalatHashas + 1);
        }

        /// <summary>
        /// המשניות של היום, או של השבוע מהיום
        /// </summary>
        public string Tostring(bool week, bool gershayim)
        {
            if (days < hathala || prakim.Count == 0) return "";
            // Day hathala + 10 gives position 20, ending at 21, or at 33 for a week. A week
            // starting at 4190 ends at (4190 + 13) % 4192 = 11, in the next round.
            int i = (days - hathala) * 2 % kolHamishnayot;
            mishna first = mishnaOf(i), last = mishnaOf((i + (week ? 13 : 1)) % kolHamishnayot);
            string s = first.perek.massehet + " " + date.gimatria(first.perek.numPerek, gershayim) + " " + date.gimatria(first.numMishna, gershayim);
            // The range shows only what changes: full names across tractates, chapter and mishna
            // across chapters, and otherwise just the last mishna after a hyphen.
            if (last.perek.massehet != first.perek.massehet)
                return s + " - " + last.perek.massehet + " " + date.gimatria(last.perek.numPerek, gershayim) + " " + date.gimatria(last.numMishna, gershayim);
            if (last.perek.numPerek != first.perek.numPerek)
                return s + " - " + date.gimatria(last.perek.numPerek, gershayim) + " " + date.gimatria(last.numMishna, gershayim);
            return s + "-" + date.gimatria(last.numMishna, gershayim);
        }

        public override string ToString()
        {
            return Tostring(false, true);
        }
    }
}
