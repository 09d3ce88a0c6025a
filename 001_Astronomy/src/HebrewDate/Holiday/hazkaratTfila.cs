/*
 * Picks one hazkarotTfila value for a date. The choice uses the month counted from Nisan, the day,
 * the weekday number, whether the place is houl and whether the year is meuberet. Month-specific
 * rules run first, and a last rule covers day 1 and day 30 of any month where nothing else
 * matched. The value is shown through a name table loaded once from XML.
 */
using NetunimXML;
using System.Collections.Generic;

namespace HebrewDate.Holiday
{
    public class hazkaratTfila : Iholiday
    {
        static Dictionary<hazkarotTfila, string> listName;
        public hazkarotTfila Value { get; private set; }

        public hazkaratTfila(date d)
        {
            // isru shifts the start of the ranges in months 1 and 7 by one day; in month 1, for
            // example, 16–20 becomes 17–20 when the place is houl.
            int isru = d.the_place.houl ? 1 : 0;//1 חול +   0 ארץ
            int meb = dateBsisi.meuberet(d.shana) ? 1 : 0; //1 מעוברת +   0 שנה פשוטה
            
            int cHodesh = d.hodeshNisan;
            int cYom = d.yom;
            int Yom_shavoua = d.yom_shavoua;
            switch (cHodesh)
            {
                case 1: //אביב
                    if (cYom >= 16 + isru && cYom <= 20)
                        Value = hazkarotTfila.yaaleVeyavo;
                    break;

                case 4: //תמוז
                    // A 17th whose yom_shavoua is 0 gets nothing. The 18th gets Anenu only when
                    // its yom_shavoua is 1, which is the day after such a 17th.
                    if ((cYom == 17 && Yom_shavoua > 0) || (cYom == 18 && Yom_shavoua == 1))
                        Value = hazkarotTfila.Anenu;
                    break;

                case 5: //av
                    if ((cYom == 9 && Yom_shavoua > 0) || (cYom == 10 && Yom_shavoua == 1))
                        Value = hazkarotTfila.Anenu;
                    break;

                case 7: //tishrey
                    if (cYom >= 16 + isru && cYom <= 21)
                        Value = hazkarotTfila.yaaleVeyavo;
                    else if ((cYom == 3 && Yom_shavoua > 0) || (cYom == 4 && Yom_shavoua == 1))
                        Value = hazkarotTfila.Anenu;
                    break;

                case 9: //kislev
                    if (cYom == 30)
                        Value = hazkarotTfila.alAnisimRH;
                    else if (cYom >= 25)
                        Value = hazkarotTfila.alAnisim;
                    break;

                case 10: //tevet
                    if (cYom == 10)
                        Value = hazkarotTfila.Anenu;
                    else if (cYom == 1)
                        Value = hazkarotTfila.alAnisimRH;
                    else if (cYom == 2 || (cYom == 3 && date.haser(d.num_hodesh - 1)))
                        Value = hazkarotTfila.alAnisim;
                    break;

                case 12: //אדר
                case 13:
                    // Only one of months 12 and 13 passes this test. In a meuberet year meb is 1,
                    // so month 13 gives 13 − 1 = 12; in a plain year month 12 passes.
                    if (cHodesh - meb == 12)
                    {
                        // Day 13 counts unless its yom_shavoua is 0; in that case the 11th, whose
                        // yom_shavoua is then 5, takes its place.
                        if ((cYom == 13 && d.yom_shavoua > 0) || (cYom == 11 && d.yom_shavoua == 5))
                            Value = hazkarotTfila.Anenu;
                        else if (cYom == 14)
                            Value = hazkarotTfila.alAnisimPrazim;
                        else if (cYom == 15)
                            Value = hazkarotTfila.alAnisimMukafim;
                    }
                    break;
            }
            // && binds tighter than ||, so the condition reads (day 1 and not month 7) or day 30.
            // Days that already have a value, such as Kislev 30 or Tevet 1, keep it.
            if (Value == hazkarotTfila.None && (cYom == 1 && cHodesh != 7 || cYom == 30))
                Value = hazkarotTfila.yaaleVeyavo;
        }

        public override string ToString()
        {
            return listName[Value];
        }

        /// <summary>
        /// options is ignored, and a new instance is built for d.
        /// </summary>
        public string result(date d, int options)
        {
            return new hazkaratTfila(d).ToString();
        }

        /// <summary>
        /// If loading the XML table throws, the error is shown and listName stays null, so ToString
        /// would then throw.
        /// </summary>
        static hazkaratTfila()
        {
            try {
                listName = new XMLenum<hazkarotTfila>(holiday.pLoadHoliday).listName;
            } catch (System.Exception e) {
                e.ShowMessage();
            }
        }
    }
}
