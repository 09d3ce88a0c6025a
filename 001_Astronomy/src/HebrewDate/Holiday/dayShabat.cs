/*
 * Holds one calendar-day rule that chooses a shabatParasha, read from XML. dayParashaAll groups
 * the rules that share a month and day and returns the first one, in insertion order, whose every
 * set condition holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NetunimXML;
using PlaceAstronomy;
using HebrewDate;
using HebrewDate.Louah;

namespace HebrewDate.Holiday
{
    public class dayShabat : Isaveble
    {
        public int yom { get; private set; }
        public int month { get; private set; }
        public shabatParasha shabat;
        /// <summary>
        /// Null means the condition is not checked.
        /// </summary>
        bool? houl, shlema, meuberet;

        public bool matim(date d, place thePlace)
        {
            // A null condition passes. Set conditions compare with place.houl, with the leap test
            // on d.shana, and with the negated result of date.haser.
            return (houl == null || thePlace.houl == houl.Value) &&
            (meuberet == null || dateBsisi.meuberet(d.shana) == meuberet.Value) && (shlema == null || date.haser(d.num_hodesh - d.hodesh + 3) != shlema.Value);
        }

        public XElement ToElement(string name = null)
        {
            throw new NotSupportedException();
        }

        public Isaveble FromElement(XElement element)
        {
            // month comes from the parent element's num attribute. The element's own value indexes
            // shabatParasha.list, so that entry must already exist.
            dayShabat res = new dayShabat()
            {
                yom = (int)element.Attribute("num"),
                month = (int)element.Parent.Attribute("num"),
                shabat = shabatParasha.list[(int)element]
            };

            XAttribute attr;
            if ((attr = element.Attribute("houl")) != null) res.houl = (bool)attr;
            if ((attr = element.Attribute("shlema")) != null) res.shlema = (bool)attr;
            if ((attr = element.Attribute("meuberet")) != null) res.meuberet = (bool)attr;
            return res;
        }

        public string NameElement
        {
            get { return "yom"; }
        }

        public string NameListElement
        {
            get { return "parashot"; }
        }
    }

    public class dayParashaAll
    {
        List<dayShabat> days = new List<dayShabat>();

        public dayShabat matim(date d, place thePlace)
        {
            // Returns null when no rule matches, so rules added earlier take precedence.
            return days.FirstOrDefault(dp => dp.matim(d, thePlace));
        }

        public void Add(dayShabat d)
        {
            days.Add(d);
        }
    }
}
