/*
 * Finds the parasha for a date. The static constructor indexes every dayShabat rule by month and
 * then by day, and a lookup picks the first rule whose conditions match the date and place. result
 * wraps this lookup for Iholiday and always uses place.fix_place.
 */
using System.Collections.Generic;
using NetunimXML;
using HebrewDate.Louah;
using PlaceAstronomy;

namespace HebrewDate.Holiday
{
    public class parasha: Iholiday
    {
        static SortedList<int, SortedList<int, dayParashaAll>> dayParshot=new SortedList<int,SortedList<int,dayParashaAll>>();
        public shabatParasha value { get; private set; }
        static parasha()
        {
            foreach (dayShabat cur in new XMLNetunim<dayShabat>(holiday.pLoadHoliday).list)
            {
                SortedList<int, dayParashaAll> monthDay;
                dayParashaAll d;
                // Rules that share a month and day are kept together, in load order, in one
                // dayParashaAll.
                if (dayParshot.ContainsKey(cur.month))
                    monthDay = dayParshot[cur.month];
                else dayParshot.Add(cur.month, monthDay = new SortedList<int, dayParashaAll>());

                if (monthDay.ContainsKey(cur.yom))
                    d = monthDay[cur.yom];
                else monthDay.Add(cur.yom, d = new dayParashaAll());
                d.Add(cur);
            }
        }

        public parasha() { }

        public parasha(date d, place place, bool ashkenaz)
        {
            // The month key is d.hodeshNisan. When no entry or rule matches, value stays null.
            if(dayParshot.ContainsKey(d.hodeshNisan) && dayParshot[d.hodeshNisan].ContainsKey(d.yom))
               value= dayParshot[d.hodeshNisan][d.yom].matim(d, place)?.shabat;
        }

        public override string ToString()
        {
            return value == null ? "" : value.Parasha;
        }

        public string result(date d, int options)
        {
            shabatParasha shabat = new parasha(d, place.fix_place, options == 1).value;
            // No parasha gives an empty string, while an option outside 0 to 4 gives null.
            if (shabat == null)
                return "";

            switch (options)
            {
                case 0: //שם הפרשה
                    return shabat.Parasha;
                case 1: // הפטרת אשכנז
                    return shabat.haftara(0);
                case 2://הפטרת ספרד
                    return shabat.haftara(1);
                case 3://הארות
                    return shabat.special;
                case 4://שם הפרשה והארות
                    // With an empty special, only the name is returned, with no separator.
                    return shabat.Parasha + (shabat.special == "" ? "" : " , " + shabat.special);
            }

            return null;
        }
    }
}
