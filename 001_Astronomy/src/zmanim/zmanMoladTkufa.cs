/*
 * Defines a combined time whose child times are joined into one text, and a concrete version with
 * seven children. These are a zmanLevana with no delay, four with delays of 3, 7, 14 and 15 days,
 * and two zmanTkufa. The concrete class is built either from parameters or from an XML element,
 * and both paths set Tirgum and week before InitialiseChild builds the children that read them.
 * ToElement writes back the three values that the XML constructor reads, taking BshkiaMoon from
 * the second child.
 */
using PlaceAstronomy;
using HebrewDate;
using System.Linq;
using NetunimXML;
using System.Xml.Linq;
using Degrees;
using System;
using Astronomy;
namespace zmanim
{
    public abstract class zmanMulti : zmanHour
    {
        protected zmanHour[] childs;

        /// <summary>
        /// יצירת זמן קיים
        /// </summary>
        /// <param name="element">אלמנט לבניית הזמן</param>
        protected zmanMulti(XElement element) : base(element) { }

        public zmanMulti() { }

       protected  abstract void InitialiseChild(bool parameter);


        protected zmanMulti(string n, Hour.hour.Jalterel h, place p, zman.tnaeyJalterel t, int ID = 0)
            : base(n, h, p, ID,  t)
        { }



        /// <summary>
        /// The combined time has no numeric value of its own, so the computation returns null.
        /// </summary>
        public override double? hishuv(double time, place Place, bool iteratsia)
        {
            return default(double?);
        }


        /// <summary>
        /// Keeps only the children whose result text is not "-" and joins them with ", ".
        /// InitialiseChild must have built childs first, or Select throws on the null array.
        /// </summary>
        protected override dynamic result(double time, place place)
        {
            return String.Join(", ", childs.Select(zl => new { r = zl.Result(time, place), zl }).Where(a => a.r.ToString() != "-").Select(a => a.r).ToArray());
        }
    }

    /// <summary>
    /// זמן משולב: מולד הלבנה, מולד אחרי 3, 7, 14 ו-15 ימים, ושתי תקופות
    /// </summary>
    public class zmanMoladTkufa : zmanMulti
    {
        #region Zman Variables

        public readonly moladot.tirgum Tirgum;
        public readonly bool week;

        #region Properties

        /// <summary>
        /// Read from the second child because the first child is always built with BshkiaMoon
        /// false.
        /// </summary>
        public bool BshkiaMoon { get { return ((zmanLevana)childs[1]).BshkiaMoon; } }

        #endregion Properties

        private zmanMoladTkufa(XElement element)
            : base(element)
        { Tirgum = (moladot.tirgum)System.Enum.Parse(typeof(moladot.tirgum), element.Element("tirgum").Value);
            week = (bool)element.Element("week");
            InitialiseChild((bool)element.Element("BshkiaMoon"));
        }

        public override Isaveble FromElement(XElement element)
        {
            return new zmanMoladTkufa(element);
        }

        public override XElement ToElement(string name = null)
        {
            XElement retVal = base.ToElement(name);
            retVal.Add(new XElement("BshkiaMoon", ((zmanLevana)childs[1]).BshkiaMoon));
            retVal.Add(new XElement("tirgum", Tirgum));
            retVal.Add(new XElement("week", week));
            return retVal;
        }



        #endregion Zman Variables

        #region initializators

        /// <summary>
        /// Used as a prototype for FromElement; its childs stay null.
        /// </summary>
        public zmanMoladTkufa() { }
        public zmanMoladTkufa(bool BshkiaMoon, moladot.tirgum Tirgum, bool week, string n, Hour.hour.Jalterel h, place p, zman.tnaeyJalterel t, int ID = 0)
            :base(n,h,p,t,ID)
        {
            this.Tirgum = Tirgum;
            this.week = week;
            InitialiseChild( BshkiaMoon );
        }
        #endregion initializators

        /// <summary>
        /// יצירת מערכות הזמנים שעומד בבסיס הזמן יצוא , כל אחת מהמערכות מחזירה טקסט לזמן אחד שנבחר
        /// </summary>
        protected override  void InitialiseChild(bool BshkiaMoon)
        {
            // Every child takes this time's ID text as its name, shares its kind and place, and
            // gets the allways condition.
            childs = new zmanHour[] 
                        {
                        new zmanLevana(zmanLevana.delay.None, week,false,Tirgum,ID.ToString(), this.sugJalterel, PlaceMeyuhadLazman,zman.tnaeyJalterel.allways),
                        new zmanLevana(zmanLevana.delay.yamim3, week,BshkiaMoon,Tirgum,ID.ToString(), this.sugJalterel, PlaceMeyuhadLazman,zman.tnaeyJalterel.allways),
                        new zmanLevana(zmanLevana.delay.yamim7, week,BshkiaMoon,Tirgum,ID.ToString(), this.sugJalterel, PlaceMeyuhadLazman,zman.tnaeyJalterel.allways),
                        new zmanLevana(zmanLevana.delay.yamim14, week,BshkiaMoon,Tirgum,ID.ToString(), this.sugJalterel, PlaceMeyuhadLazman,zman.tnaeyJalterel.allways),
                        new zmanLevana(zmanLevana.delay.yamim15, week,BshkiaMoon,Tirgum,ID.ToString(), this.sugJalterel, PlaceMeyuhadLazman,zman.tnaeyJalterel.allways),
                        new zmanTkufa(true,Tirgum,week,ID.ToString(), this.sugJalterel, PlaceMeyuhadLazman,zman.tnaeyJalterel.allways),
                        new zmanTkufa(false,Tirgum,week,ID.ToString(), this.sugJalterel, PlaceMeyuhadLazman,zman.tnaeyJalterel.allways)
                        };
        }
    }
}
