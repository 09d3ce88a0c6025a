/*
 * Represents one shabbat's readings as indexes into three shared string lists: parashiyot,
 * haftarot and specials, read from the parashot element of the holiday data. The static
 * constructor fills those lists and then loads every shabat entry into list, which dayShabat
 * indexes by number. An instance turns its indexes into text only when a property is read.
 */
using System;
using System.Collections.Generic;
using NetunimXML;
using System.Xml.Linq;
using HebrewDate.Louah;
using System.Linq;

namespace HebrewDate.Holiday
{
    public class shabatParasha : Isaveble
    {
        public static List<shabatParasha> list = new List<shabatParasha>();
        static List<string> parashiyot = new List<string>();
        static List<string> haftarot = new List<string>();
        static List<string> specials = new List<string>();
        int iParasha;
        int? iSpecial;
        int[] iHaftara;

        static shabatParasha()
        {
            XElement shabatot=holiday.pLoadHoliday.element.Element("parashot");
            foreach (XElement cur in shabatot.Element("parashiyot").Elements())
                parashiyot.Add(cur.Value);

            foreach (XElement cur in shabatot.Element("haftarot").Elements())
                haftarot.Add(cur.Value);

            foreach (XElement cur in shabatot.Element("specials").Elements())
               specials.Add(cur.Value);

           // Replaces the empty list from the field initializer with the loaded entries.
           list=new XMLNetunim<shabatParasha>( holiday.pLoadHoliday).list; 
        }

        public XElement ToElement(string name = null)
        {
            throw new NotSupportedException();
        }

        public Isaveble FromElement(XElement element)
        {
            shabatParasha res = new shabatParasha()
            {
                iParasha = (int)element.Element("parasha"),
                iHaftara=element.Elements("haftara").Select(x=>(int)x).ToArray()
            };
            XElement tmp;
            // Without a special element, iSpecial stays null and special returns an empty string.
            if ((tmp = element.Element("special")) != null) res.iSpecial = (int)tmp;
            return res;
        }

        public string NameElement
        {
            get { return "shabat"; }
        }

        public string NameListElement
        {
            get { return "shabatot"; }
        }

        public string special
        {
            get { return iSpecial == null ? "" : specials[iSpecial.Value]; }
        }

        public string Parasha
        {
            get { return parashiyot[iParasha]; }
        }

        public string haftara(int num)
        {
            // A number past the end falls back to the last haftara; with one entry, haftara(1)
            // returns entry 0. An empty array makes the index -1, which throws.
            if (!(num < iHaftara.Length))
                num = iHaftara.Length - 1;
            return haftarot[iHaftara[num]];
        }

        public override string ToString()
        {
            // The format is the name, then the haftarot joined by commas, then the special,
            // separated by slashes.
            return Parasha + "/" + String.Join(",", iHaftara.Select(i=>haftarot[i]).ToArray()) + "/" + special;
        }
    }
}
