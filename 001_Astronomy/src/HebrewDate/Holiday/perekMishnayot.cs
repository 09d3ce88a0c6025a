using System;
using System.Xml.Linq;
using NetunimXML;

namespace HebrewDate.Holiday
{
    /// <summary>
    /// פרק משניות לחישוב לוח המשניות היומי
    /// </summary>
    public struct perekMishnayot : NetunimXML.Isaveble
    {
        /// <summary>
        /// Running total of mishnayot, shared by all calls and never reset, so chapters must be
        /// read once and in document order.
        /// </summary>
        static int SnumMehathala;
        static int SnumPerek;
        /// <summary>
        /// לא נתמך
        /// </summary>
        public XElement ToElement(string name = null) { throw new NotSupportedException(); }
        /// <summary>
        /// קורא פרק מתוך אלמנט XML
        /// </summary>
        /// <param name="element">אלמנט הפרק</param>
        /// <returns>הפרק</returns>
        public Isaveble FromElement(XElement element)
        {
            // Chapter numbering restarts at 1 on the first child of each tractate.
            if (element == element.Parent.FirstNode)
                SnumPerek = 1;
            perekMishnayot ret = new perekMishnayot
            {
                massehet = element.Parent.Attribute("name").Value,
                numPerek = SnumPerek++,
                mishnayotMehathalatHashas = SnumMehathala
            };
            // The offset is taken before this chapter's count is added, so chapters of 5 and 8 get
            // offsets 0 and 5.
            SnumMehathala += (int)element;
            return ret;
        }
        /// <summary>
        /// מחזיר את שם האלמנט
        /// </summary>
        public string NameElement { get { return "משניות"; } }
        /// <summary>
        /// שם רשימת האלמנטים
        /// </summary>
        public string NameListElement { get { return "mishnayot"; } }
        /// <summary>
        /// המרחק מתחילת הש"ס
        /// </summary>
        public int mishnayotMehathalatHashas { get; set; }
        /// <summary>
        /// שם המסכת לועזית
        /// </summary>
        public string massehet { get; set; }
        /// <summary>
        /// מספר הפרק
        /// </summary>
        public int numPerek { get; set; }
    }
}
