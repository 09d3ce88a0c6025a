/*
 * Defines the base day entry. Every instance is kept in the static AllZmanim list, and
 * hahlefMikoum and Change keep that list in order. Each entry has a tnaeyJalterel flag set that
 * decides on which kinds of day it gives a value. Result first calls jalterel, which builds a date
 * and a holiday lookup from the whole part of the time to find the day type. Only when the flags
 * match does Result call the virtual result that subclasses override. The XML pair
 * ToElement/FromElement rebuilds concrete subclasses by type name, and the static load and save
 * pass the whole list to NetunimZman.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetunimXML;
using PlaceAstronomy;
using Astronomy;
using Hour;
using HebrewDate;
using HebrewDate.Holiday;
using System.Xml.Linq;
using zmanim.Netunim;

namespace zmanim
{
    public class zman : IDisposable , Isaveble
    {
        public  string name;

        /// <summary>
        /// The flags combine. allways is the union of every flag, and jalterel compares with it by
        /// equality, so a set missing even one flag goes through the per-day checks.
        /// </summary>
        [Flags]
        public enum tnaeyJalterel
        {
            Never = 0,
            hol = 1,
            shishi = 2,
            shabat = 4,
            ragil = 8,
            tsom = 16,
            holHamoed = 32,
            erevYomTov = 64,
            yomTov =128,
            eroua = 256,
            allways = hol | shishi | shabat | ragil | tsom | holHamoed | erevYomTov | yomTov | eroua
        }

        private tnaeyJalterel pTnayJalterel;

        public tnaeyJalterel tnayJalterel
        {
            get { return pTnayJalterel; }
            set { pTnayJalterel = value; }
        }

        /// <summary>
        /// Shared registry of entries. Add keeps each reference at most once, and Dispose only
        /// removes the entry from this list.
        /// </summary>
        public static List<zman> AllZmanim = new List<zman>();
        public static zman[] zmanimLaehatsig
        {
            get
            {
                // Entries whose flags are exactly Never stay registered but are left out here; the
                // order of AllZmanim is kept.
                return AllZmanim.Where(z => z.tnayJalterel != tnaeyJalterel.Never).ToArray();
            }
        }

        public static void addRange(IEnumerable<zman> list)
        {
            foreach (var item in list)
            {
                item.Add();
            }
        }
        public static void Clear()
        {
            // Emptying the list is paired with zmanHour.Apes, so addNewRange always calls both
            // before adding the new entries.
            AllZmanim.Clear();
            zmanHour.Apes();
        }

        public static void addNewRange(IEnumerable<zman> list)
        {
            Clear();
            addRange(list);
        }

        public virtual void Dispose()
        {
            AllZmanim.Remove(this);
        }

        public virtual zman Add()
        {
            if (!AllZmanim.Contains(this))
                AllZmanim.Add(this);
            return this;
        }

        /// <summary>
        /// Removal comes first, so the clamp uses the shortened count. With three entries and
        /// destination 10, the entry lands at index 2, the end; a negative destination gives 0. An
        /// entry that was not registered is inserted anyway.
        /// </summary>
        public void hahlefMikoum(int destination)
        {
            AllZmanim.Remove(this);
            AllZmanim.Insert(Math.Max(0, Math.Min(destination, AllZmanim.Count)), this);
        }

        /// <summary>
        /// The old index is read before Dispose removes this entry. another is then appended, or
        /// left in place if it is already registered, and moved to that index. If this entry was
        /// not registered, i is -1 and another stays where Add put it.
        /// </summary>
        public virtual void Change(zman another)
        {
            int i = AllZmanim.IndexOf(this);
            Dispose();
            another.Add();
            if (i != -1)
                another.hahlefMikoum(i);
        }

        public zman()
        {
        }

        protected zman(string name, tnaeyJalterel tnayJalterel)
        {
            this.tnayJalterel = tnayJalterel;
            this.name = name;
        }

        private sugDay sugyom(double time, place thePlace)
        {
            return new holiday(new date((int)time), thePlace, false).SugYom;
        }
        private byte yomShavoua(double time)
        {
            return new date((int)time).yom_shavoua;
        }

        /// <summary>
        /// Returns an empty string on days the flags exclude; otherwise returns whatever result
        /// gives, which is null in this base class.
        /// </summary>
        public object Result(double time, place place = null)
        {
            return (jalterel(time, place) ? result(time, place) : "");
        }
        /// <summary>
        /// Never and allways are settled before any date work. Otherwise, a week-day value of 6
        /// with the shishi flag, or 0 with the shabat flag, answers true at once. If neither
        /// matches, the day type comes from a holiday built for the given place, or for
        /// place.fix_place when none is given.
        /// </summary>
        private bool jalterel(double time, place thePlace)
        {
            if (tnayJalterel == tnaeyJalterel.Never)
                return false;
            if (tnayJalterel == tnaeyJalterel.allways)
                return true;

            bool t = false;
            date d = new date((int)time);
            switch (d.yom_shavoua)
            {
                case 6:
                    t = tnayJalterel.HasFlag(tnaeyJalterel.shishi);
                    break;
                case 0:
                    t = tnayJalterel.HasFlag(tnaeyJalterel.shabat);
                    break;
            }
            if (t) 
                return t;
            holiday h = new holiday(d, (thePlace == null ? place.fix_place : thePlace), false);
            // && binds tighter than ||, so an entry flagged hol is rejected on week-day values 0
            // and 6, and on a yomTov day unless yomTov is also set. Example: hol alone on a yomTov
            // day returns false here, while hol | yomTov falls through to the switch.
            if (tnayJalterel.HasFlag(tnaeyJalterel.hol) &&
                (d.yom_shavoua == 0 || d.yom_shavoua == 6 || h.SugYom == sugDay.yomTov && !tnayJalterel.HasFlag(tnaeyJalterel.yomTov)))
                return false;
            switch (h.SugYom)
            {
                case sugDay.hol:
                    // Either ragil or hol accepts an ordinary day.
                    return tnayJalterel.HasFlag(tnaeyJalterel.ragil) || tnayJalterel.HasFlag(tnaeyJalterel.hol);

                case sugDay.eroua:
                    return tnayJalterel.HasFlag(tnaeyJalterel.eroua);

                case sugDay.holHamoed:
                    return tnayJalterel.HasFlag(tnaeyJalterel.holHamoed);

                case sugDay.erevYomTov:
                    return tnayJalterel.HasFlag(tnaeyJalterel.erevYomTov);

                case sugDay.yomTov:
                    return tnayJalterel.HasFlag(tnaeyJalterel.yomTov);

                case sugDay.tsom:
                    return tnayJalterel.HasFlag(tnaeyJalterel.tsom);

                default:
                    // Any day type without a case above throws, so a new sugDay value needs its
                    // own case.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Codes 0 to 8 have their own mapping, which differs from the raw flag values: fromInt(0)
        /// is allways, fromInt(1) is Never, and fromInt(2) is shabat (4), not shishi (2). Any other
        /// number is cast straight to flags, so 16 becomes tsom.
        /// </summary>
        public static tnaeyJalterel fromInt(int num)
        {
            switch (num)
            {
                case 0:
                    return tnaeyJalterel.allways;
                case 1:
                    return tnaeyJalterel.Never;
                case 2:
                    return tnaeyJalterel.shabat;
                case 3:
                    return tnaeyJalterel.shabat | tnaeyJalterel.yomTov;
                case 4:
                    return tnaeyJalterel.shishi;
                case 5:
                    return tnaeyJalterel.shishi | tnaeyJalterel.erevYomTov;
                case 6:
                    return tnaeyJalterel.tsom;
                case 7:
                    return tnaeyJalterel.hol;
                case 8:
                    return tnaeyJalterel.hol | tnaeyJalterel.holHamoed | tnaeyJalterel.erevYomTov | tnaeyJalterel.yomTov | tnaeyJalterel.eroua;
                default:
                    return (tnaeyJalterel)num;
            }
        }

        protected virtual object result(double time, place place)
        {
            return null;
        }

        public override string ToString()
        {
            return name;
        }

        public virtual XElement ToElement(string name = null)
        {
            // The sug attribute holds the full type name with the leading "zmanim." cut off, and
            // FromElement adds it back. The flags are written as enum text, such as "hol, shishi"
            // for a combined set.
            return new XElement("zman", new XAttribute("sug", GetType().FullName.Remove(0, "zmanim.".Length)), new XAttribute("name", this.name) , new XElement("tnayJalterel" , tnayJalterel));
        }
        /// <summary>
        /// Acts as a dispatcher: it creates the type named by sug through its public parameterless
        /// constructor and returns that object's own FromElement result.
        /// </summary>
        public virtual Isaveble FromElement(XElement element)
        {
            Type type = Type.GetType(@"zmanim."+element.Attribute("sug").Value);
            var cons = type.GetConstructor(Type.EmptyTypes);
            return (cons.Invoke(new object[] { }) as Isaveble).FromElement(element);
        }
        public string NameElement
        {
            get { return "zman"; }
        }

        public string NameListElement
        {
            get { return "zmanim"; }
        }
        protected zman(XElement element)
        {
            this.name = element.Attribute("name").Value;
            // Enum.Parse accepts the comma-separated flag names that ToElement writes for combined
            // sets.
            this.tnayJalterel = (tnaeyJalterel)Enum.Parse(typeof(tnaeyJalterel) , element.Element("tnayJalterel").Value);
        }

        /// <summary>
        /// load and save both work on the live AllZmanim list through NetunimZman and return its
        /// boolean result.
        /// </summary>
        public static bool load(string path = null, string name = null, bool saveLastPath = true)
        {
            return new NetunimZman(AllZmanim).Load(path, name, saveLastPath);
        }

        public static bool save(string path = null)
        {
            return new NetunimZman(AllZmanim).Save(path);
        }
    }
}
