using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Astronomy;
using HebrewDate;
using Astronomy.Meduyak;
using Hour;
using moladot;
using NetunimXML;
using PlaceAstronomy;
using PlaceAstronomy.Ofek;

namespace PlaceAstronomy.Ofek
{
    public class netuneyOfek : Isaveble
    {
        private kohav theSun;

        #region NetunimXML

        /// <summary>
        /// Each date is written as a day number with six decimals in invariant culture, so the
        /// decimal point survives any locale. Six decimals of a day is about 0.09 seconds.
        /// </summary>
        public XElement ToElement(string name = null)
        {
            var result = new XElement(NameElement, new XAttribute("place", parent.name));
            foreach (var d in list)
            {
                result.Add(new XElement("date", ((double)d).ToString("F6", System.Globalization.CultureInfo.InvariantCulture)));

            }
            return result;
        }

        /// <summary>
        /// The place is looked up by the name ToElement wrote, so it must already be in
        /// place.places when loading.
        /// </summary>
        public Isaveble FromElement(XElement element)
        {
            var thePlace = place.places[element.Attribute("place").Value];
            var result = element.Elements("date").Select(d => new HebrewDate.DateWithHour.dateEzrahi((int)(double)d, (double)d, hour.Jalterel.seconds)).ToList();
            return new netuneyOfek(result, thePlace);
        }

        public string NameElement
        {
            get
            {
                return "ofekNetunim";
            }
        }

        public string NameListElement { get { return "netuneyOfek"; } }
        #endregion

        #region getter and setter

        /// <summary>
        /// רשימת תאריכים שהיינו מחפשים
        /// </summary>
        public List<HebrewDate.DateWithHour.dateEzrahi> list { get; private set; }
        public place parent { get; private set; }
        #endregion

        #region ctor

        /// <summary>רק שמירה</summary>
        [Obsolete("רק שמירה", true)] public netuneyOfek() { }
        /// <summary>
        /// Works on a sorted copy of the input. Duplicates are kept here, unlike in Add.
        /// </summary>
        public netuneyOfek(IEnumerable<HebrewDate.DateWithHour.dateEzrahi> list, place parent)
        {
            this.list = new List<HebrewDate.DateWithHour.dateEzrahi>(list.OrderBy(d => d));
            this.parent = parent;
        }

        #endregion

        #region logic
        /// <summary>
        /// Each date goes to the T or D group according to isTsafon. Both groups are keyed by
        /// azimuth rounded to five decimals, so two dates in one group with the same rounded
        /// azimuth make SortedDictionary.Add throw.
        /// </summary>
        public ofek ToOfek(out SortedDictionary<HebrewDate.DateWithHour.dateEzrahi, float> dateNekudotT,
            out SortedDictionary<HebrewDate.DateWithHour.dateEzrahi, float> dateNekudotD)
        {
            dateNekudotD = new SortedDictionary<HebrewDate.DateWithHour.dateEzrahi, float>();
            dateNekudotT = new SortedDictionary<HebrewDate.DateWithHour.dateEzrahi, float>();
            var Nekudot = new SortedDictionary<float, float>();
            var NekudotD = new SortedDictionary<float, float>();
            KeyValuePair<float, float> NekudaTemp;
            foreach (var d in list)
            {
                if (isTsafon(d, out NekudaTemp))
                {
                    dateNekudotT.Add(d, NekudaTemp.Key);
                    Nekudot.Add(NekudaTemp.Key, NekudaTemp.Value);
                }
                else
                {
                    dateNekudotD.Add(d, NekudaTemp.Key);
                    NekudotD.Add(NekudaTemp.Key, NekudaTemp.Value);
                }

            }
            return
                new ofek(parent, Nekudot, NekudotD);
        }


        private static List<HebrewDate.DateWithHour.dateEzrahi> fromHtml(List<string> text, int mShana, int meuberet, bool shkia,
            bool hafouh, ref int indexStart)
        {
            // The table starts at the first line from indexStart whose second character is a
            // digit. Thirty lines, one per day of the month, must follow it.
            indexStart = text.FindIndex(indexStart, s => s.Length > 1 && int.TryParse(s[1].ToString(), out int temp));
            if (indexStart == -1 || text.Count - indexStart < 30)
                throw new InvalidCastException("אירעה טעות בהעתקה");
            var list = new List<HebrewDate.DateWithHour.dateEzrahi>();
            int start, dir;
            // When hafouh is set, the columns run from the last month back to the first.
            if (hafouh)
            {
                start = 11 + meuberet;
                dir = -1;
            }
            else
            {
                start = 0;
                dir = 1;
            }
            for (int i = 0; i < 30; i++)
            {
                int indexChar;
                string S = text[indexStart + i];

                // Every row except day 30 needs at least five characters per month, for example 60
                // in a plain year and 65 in a leap year.
                if (i != 29 && S.Length < (12 + meuberet) * 5) throw new InvalidCastException("אירעה טעות בהעתקה");
                indexChar = S.ToList().FindIndex(c => int.TryParse(c.ToString(), out int temp));
                for (int j = 0, m = start; j < 12 + meuberet; m += dir, j++)
                {
                    var d = new date(i + 1, m + 1, mShana);
                    // Cells are 7 characters apart. On day 30, a month without that day or an
                    // unreadable cell is skipped without moving the column offset. On any other
                    // day it aborts the parse.
                    if (d.yom == i + 1 && addList(S, d, list, shkia, indexChar)) indexChar += 7;
                    else if (i != 29) throw new InvalidCastException("אירעה טעות בהעתקה");
                }
            }
            // Moves past this table so that a second call reads the next one.
            indexStart = indexStart + 30;
            return list;


        }

        private static bool addList(string S, date d, List<HebrewDate.DateWithHour.dateEzrahi> list, bool shkia, int indexChar)
        {
            // A cell reads as H:MM:SS with a single-digit hour at indexChar. For example, 5:43:12
            // adds 5/24 + 43/1440 + 12/86400 ≈ 0.23833 day. With shkia another 0.5 is added,
            // giving ≈ 0.73833.
            if (int.TryParse(S.Substring(indexChar, 1), out int hours)
                && int.TryParse(S.Substring(indexChar + 2, 2), out int min)
                && int.TryParse(S.Substring(indexChar + 5, 2), out int sec))
            {
                list.Add(new HebrewDate.DateWithHour.dateEzrahi(d.days + (shkia ? .5 : 0) + hours / 24.0 + min / 1440.0 + sec / 86400.0, hour.Jalterel.seconds));
                return true;
            }
            return false;
        }
        public static netuneyOfek fromHtml(string Text, place thePlace, int sug)
        {
            var text = Text.Split('\n').ToList();
            // The last word of the first line is the year in letters, counted from 5000.
            int mShana = 5000 + date.fromGimatria(text[0].Split(' ').Last()), meuberet = dateBsisi.meuberet(mShana) ? 1 : 0;
            List<HebrewDate.DateWithHour.dateEzrahi> list = null;
            int index = 0;
            // Sug 2 reads two reversed tables, the first without shkia and the second with it. Any
            // other value leaves list null, and the constructor's OrderBy then throws.
            switch (sug)
            {
                case 0:
                    list = fromHtml(text, mShana, meuberet, false, false, ref index);
                    break;
                case 1:
                    list = fromHtml(text, mShana, meuberet, true, false, ref index);
                    break;
                case 2:
                    list = fromHtml(text, mShana, meuberet, false, true, ref index);
                    list.AddRange(fromHtml(text, mShana, meuberet, true, true, ref index));
                    break;
            }
            return new netuneyOfek(list, thePlace);
        }

        public static netuneyOfek fromCopy(string Text, place thePlace, int sug)
        {
            var text = Text.Split('\n').ToList();
            int mShana = 5000 + date.fromGimatria(text[0].Split(' ').Last()), meuberet = dateBsisi.meuberet(mShana) ? 1 : 0;
            int temp;
            // Here each cell is its own line: day i of month j sits at index + i·(15 + meuberet) +
            // j.
            int index = text.FindIndex(s => s.TrimStart(' ') != "" && int.TryParse(s.TrimStart(' ')[0].ToString(), out temp));
            // The last cell of day 30 is at 29·(15 + m) + 11 + m, so one table needs 447 + 30m
            // lines. With sug 2 the second table starts 482 + 31m lines later.
            if (index == -1 || text.Count - index < 447 + meuberet * 30 + (sug == 2 ? 482 + meuberet * 31 : 0))
                throw new InvalidCastException("אירעה טעות בהעקתה");
            var list = new List<HebrewDate.DateWithHour.dateEzrahi>();
            for (int q = 0; q < (sug == 2 ? 2 : 1); q++)
            {
                bool shkia = false;
                int start = 0, dir = 0;
                switch (sug)
                {
                    case 0:
                        dir = 1;
                        break;
                    case 1:
                        shkia = true;
                        goto case 0;
                    case 2:
                        shkia = q == 1;
                        dir = -1;
                        start = 11 + meuberet;
                        break;
                }
                for (int i = 0; i < 30; i++)
                    for (int j = 0, m = start; j < 12 + meuberet; m += dir, j++)
                    {
                        string S = text[index + i * (15 + meuberet) + j];
                        // Lines shorter than 7 characters are empty cells and add no date.
                        if (S.Length >= 7)
                            if (!addList(S, new date(i + 1, m + 1, mShana), list, shkia, 1)) continue;
                    }
                index += 30 * 15 + 32 + meuberet * 31;
            }
            return new netuneyOfek(list, thePlace);
        }

        /// <summary>מוצא האם זוהי נקודת גג או תחתית
        /// </summary>
        private bool isTsafon(HebrewDate.DateWithHour.dateEzrahi d, out KeyValuePair<float, float> result)
        {
            // Overwrites theSun as a side effect. The height is taken at the sun's upper limb, as
            // height plus semidiameter.
            theSun = new sunMeduyak((double)d, mode.All, parent);
            result = new KeyValuePair<float, float>((float)Math.Round(theSun.azimutT, 5),
                (float)Math.Round((Degrees.degrees)theSun.heightT + (Degrees.degrees)theSun.SDT, 5));
            // True while right ascension is below 90° or above 270°, that is, between the December
            // and June solstices.
            return (Degrees.degrees)theSun.RA < 90 || (Degrees.degrees)theSun.RA > 270;
        }
        public void Add(HebrewDate.DateWithHour.dateEzrahi d)
        {
            // Dates that compare equal are added only once. The list is re-sorted either way.
            if (!list.Any(old => old.CompareTo(d) == 0)) list.Add(d);
            list.Sort();
        }
        #endregion

    }
}
