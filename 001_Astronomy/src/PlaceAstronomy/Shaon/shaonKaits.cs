/*
 * Named daylight-saving rules built on shaonKaitsBsisi. Their boundary dates are worked out
 * through the Hebrew date and dateLoasi types, through overrides of the .NET-calendar versions.
 * Each rule gets a running ID and, unless addList is false, is registered by name in the static
 * sheonim dictionary. Static setup first makes the Empty and allways rules, then Load fills
 * sheonim from the container that place also uses. Save writes the rules through place.Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using HebrewDate;
using HebrewDate.Loasi;
using NetunimXML;
using dateAstronomy;

namespace PlaceAstronomy.Shaon
{
    public class shaonKaits : shaonKaitsBsisi, NetunimXML.Isaveble
    {
        public int ID { get; protected set; }
        static int IDs = 0;
        public string name { get; private set; }
        public static SortedDictionary <string, shaonKaits> sheonim = new SortedDictionary<string, shaonKaits>();
        public static shaonKaits Empty { get; private set; }
        public static shaonKaits allways { get; private set;}

        static shaonKaits()
        {
            Empty = new shaonKaitsKavoua("ללא", 0);
            allways = new shaonKaitsKavoua("תמיד", 1);
            

            // Load calls place.Init first, so the shared container exists before the rules are
            // read from it.
            Load();
        }

        [Obsolete("רק לשמירה", true)]
        public shaonKaits()
        { }
        public shaonKaits(int[] start_kaits, bool start_loasi, int[] end_kaits, bool end_loasi, string name, bool addList = true)
            : base(start_kaits, start_loasi, end_kaits, end_loasi)
        {
            this.name = name;
            string Aname = this.Aname;
            // IDs is a static counter, so IDs follow creation order. A duplicate name makes
            // sheonim.Add throw.
            ID = IDs++;
            if (addList)
                sheonim.Add(this.name, this);
        }
        /// <summary>
        /// The name is copied here; the base copies the boundary arrays and rebuilds the cached
        /// dates.
        /// </summary>
        public override void changeToAnother(shaonKaits old)
        {
            name = old.name;
            base.changeToAnother(old);
        }

        private string Aname
        {
            get
            {
                return Sdate(startKaits, start_loasi).ToString() + ' ' + Sdate(endKaits, end_loasi);
            }
        }
        private object Sdate(int Idate, bool loasi)
        {
            if (loasi)
                return new dateLoasi(Idate);
            else
                return new date(Idate);
        }
        public override string ToString()
        {
            return name;
        }

        public static void Load()
        {
            place.Init();
            sheonim.Clear();
            AddRange(new XMLNetunim<shaonKaits>(place.pLoadPlace).list);
        }
        /// <summary>
        /// When names repeat, the first rule seen is kept.
        /// </summary>
        public static void AddRange(IEnumerable<shaonKaits> list)
        {
            sheonim.Clear();
            foreach (shaonKaits item in list)
                if (!sheonim.ContainsKey(item.name))
                    sheonim.Add(item.name, item);
        }

        public static void Save(string path)
        {
            place.Save(path);
        }
        public XElement ToElement(string name = null)
        {
            XElement element = new XElement("shaonKaits",
                            new XElement("ID", ID),
                            new XAttribute("name", this.name));
            element.Add(gvul(start_Kaits, start_loasi, "start"));
            element.Add(gvul(end_Kaits, end_loasi, "end"));
            return element;
        }
        /// <summary>
        /// Each rule value becomes a parameter element, and the calendar choice becomes the loasi
        /// attribute.
        /// </summary>
        private XElement gvul(int[] parameters, bool loasi, string name)
        {
            XElement element = new XElement(name);
            foreach (int p in parameters)
                element.Add(new XElement("parameter", p));
            element.Add(new XAttribute("loasi", loasi));
            return element;
        }
        /// <summary>
        /// Built with addList false, so reading does not register the rule. The stored ID replaces
        /// the counter value.
        /// </summary>
        public NetunimXML.Isaveble FromElement(XElement Xshaon)
        {
            return new shaonKaits(Xshaon.Element("start").Elements().Select(x => (int)x).ToArray(), (bool)Xshaon.Element("start").Attribute("loasi"),
                Xshaon.Element("end").Elements("parameter").Select(x => (int)x).ToArray(), (bool)Xshaon.Element("end").Attribute("loasi"), Xshaon.Attribute("name").Value,
                 false) { ID = (int)Xshaon.Element("ID") };
        }
        public string NameListElement
        {
            get { return "sheonim"; }
        }
        public string NameElement
        {
            get { return "shaonKaits"; }
        }
        /// <summary>
        /// Finds the boundary in the year of days. If it lands more than 180 days away, the year
        /// one step toward days is used instead (days.CompareTo(ret) is 1 when days is later). A
        /// non-zero parameters[2] then moves forward to that weekday: with parameters[2] = 1 and
        /// yom_shavoua 5 the shift is (1 + 7 - 5) % 7 = 3 days.
        /// </summary>
        protected override int newDateGvul(int days, int[] parameters, bool loasi)
        {
            int ret;

            int year = goremYear(days, loasi);
            ret = newDateGvul(parameters, loasi, year);

            if (Math.Abs(ret - days) > 180)
                ret = newDateGvul(parameters, loasi, year + days.CompareTo(ret));

            if (parameters [2] != 0)
                ret += ((parameters[2]) + 7 - new date(ret).yom_shavoua) % 7;
            return ret;
        }

        /// <summary>
        /// For the Hebrew calendar, the month number goes with the year through
        /// dateBsisi.hodeshNisan_shana_num_hodesh before the date is built.
        /// </summary>
        private int newDateGvul(int[] parameters, bool loasi, int year)
        {
            if (loasi)
                return dateLoasi.dateDays(parameters[0], parameters[1], year);
            else
                return new date(parameters[0], dateBsisi.hodeshNisan_shana_num_hodesh(parameters[1], year)).days;
        }
        protected override int goremYear(int d, bool loasi)
        {
            if (loasi)
                return new dateLoasi(d).year;
            else
                return new date(d).shana;
        }
    }
}
