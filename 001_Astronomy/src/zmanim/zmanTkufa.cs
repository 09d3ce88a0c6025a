/*
 * Reports a tkufa computed by either tkufatShmuel or tkufatRavAda, chosen by the shmuel flag.
 * hishuv builds that model for the Hebrew year of the given day and looks for a tkufa on that day,
 * or, when week is set, on that day or the following six. It records the gap in days in delayWeek
 * and returns the tkufa's time. shmuel is saved and loaded as an XML child alongside the base
 * fields.
 */
using System.Linq;
using System.Xml.Linq;
using Astronomy.Meduyak;
using HebrewDate;
using NetunimXML;
using Hour;
using moladot;
using PlaceAstronomy;
using tkufot;

namespace zmanim
{
    public class zmanTkufa : zmanLouah
    {
        #region static
        public readonly bool shmuel;
        #endregion

        #region NetunimXML

        private zmanTkufa(XElement element)
            : base(element)
        {
            // The explicit bool conversion throws ArgumentNullException when the shmuel child is
            // missing.
            shmuel = (bool)element.Element("shmuel");
        }

        public override Isaveble FromElement(XElement element)
        {
            return new zmanTkufa(element);
        }

        public override XElement ToElement(string name = null)
        {
            XElement result = base.ToElement(name);
            result.Add(new XElement("shmuel", shmuel));
            return result;
        }
        public zmanTkufa() { }
        #endregion
        public zmanTkufa(bool shmuel, tirgum Tirgum, bool week, string n, hour.Jalterel h, place p,
            tnaeyJalterel t, int ID = 0)
            : base(Tirgum, week, n, h, p, t, ID)
        {
            this.shmuel = shmuel;
        }
        
        #region logic
        public override double? hishuv(double time, place Place, bool iteratsia = true)
        {
            Place = takePlace(Place);
            int Itime = (int)time;
            int shana = new date(Itime).shana;
            tkufa tkufa = shmuel ? (tkufa)new tkufatShmuel(shana, Tirgum, time, Place,theSun) : new tkufatRavAda(shana, Tirgum, time, Place, theSun);
            // The first match wins. For example, Itime 1000 with week set and days 990, 1004, 1095
            // gives index 1 and delayWeek 4; without week, only a day of exactly 1000 would match.
            int index = tkufa.day.ToList().FindIndex(i => i >= Itime && i <= Itime + (week ? 6 : 0));
            if (index == -1) return default(double?);
            else
            {
                delayWeek = tkufa.day[index] - Itime;
                return tkufa.time[index];
            }
        }

        /// <summary>
        /// Builds the label prefix that names which of the two models produced the tkufa.
        /// </summary>
        protected override string stringHahthala()
        {
            return "תקופת " + (shmuel ? "שמואל" : "רב אדא") + " - ";
        }

      
        #endregion
    }
}
