/*
 * Abstract base for times that are computed as an hour of a given day. Each instance registers
 * itself under an integer ID in a shared static dictionary, so other times can look it up and
 * compute from it. Both constructors that set fields end in register(), which also raises lastID.
 * Subclasses implement hishuv. result wraps its value as an hour, or "-" when there is none.
 * ToElement writes the ID, sugJalterel and, when set, the time's own place. Apes empties the
 * registry and resets the ID counter.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Astronomy;
using Hour;
using PlaceAstronomy;

namespace zmanim
{
    /// <summary>
    /// זמן שמחושב לשעה ביום, רשום לפי מספר כדי שזמנים אחרים יחושבו ממנו
    /// </summary>
    public abstract class zmanHour : zman
    {
        #region static
        /// <summary>
        /// Shared by every subclass and keyed by ID; registering a second time with an ID that is
        /// already present replaces the earlier entry.
        /// </summary>
        public static Dictionary<int, zmanHour> ZmanimHour = new Dictionary<int, zmanHour>();
        /// <summary>
        /// Highest ID registered so far; an instance constructed with ID 0 takes lastID + 1.
        /// </summary>
        static int lastID;

        /// <summary>
        /// השמש והירח שמהם מחושבים הזמנים
        /// </summary>
        public static Isun StheSun = new Astronomy.Meduyak.sunMeduyak();
        public static kohavLehet StheMoon = new Astronomy.Meduyak.moonMeduyak();

        /// <summary>
        /// מאפס את רשימת הזמנים
        /// </summary>
        public static void Apes()
        {
            // Clearing both together means the next instance built with ID 0 gets ID 1 again.
            ZmanimHour.Clear();
            lastID = 0;
        }
        #endregion

        #region fields
        public int ID { get; private set; }
        public hour.Jalterel sugJalterel;
        public place PlaceMeyuhadLazman;

        /// <summary>
        /// The default is the shared static StheMoon, so replacing the static changes every time
        /// whose subclass does not override this property.
        /// </summary>
        protected virtual kohavLehet theMoon
        {
            get { return StheMoon; }
        }
        protected virtual Isun theSun
        {
            get { return StheSun; }
        }
        #endregion

        #region ctor
        protected zmanHour()
        {
        }

        protected zmanHour(string n, hour.Jalterel h, place p, int ID, tnaeyJalterel t)
            : base(n, t)
        {
            sugJalterel = h;
            PlaceMeyuhadLazman = p;
            // ID 0 asks for an automatic number: if lastID is 7, this time gets 8.
            this.ID = ID == 0 ? lastID + 1 : ID;
            register();
        }

        protected zmanHour(XElement element)
            : base(element)
        {
            // Read before register() below, which files the instance under this ID.
            ID = (int)element.Element("ID");
            sugJalterel = (hour.Jalterel)Enum.Parse(typeof(hour.Jalterel), element.Element("sugJalterel").Value);
            XElement p = element.Element("place");
            // When there is no place element, PlaceMeyuhadLazman stays null and takePlace falls
            // back to the caller's place.
            if (p != null)
                PlaceMeyuhadLazman = (place)place.fix_place.FromElement(p);
            register();
        }

        void register()
        {
            // The indexer is used rather than Add, so registering again (as Add() does after a
            // constructor has already registered) overwrites the entry instead of throwing.
            ZmanimHour[ID] = this;
            lastID = Math.Max(lastID, ID);
        }
        #endregion

        /// <summary>
        /// Re-registers before base.Add, so the time can be found by ID again even after Apes has
        /// emptied the dictionary.
        /// </summary>
        public override zman Add()
        {
            register();
            return base.Add();
        }

        protected place takePlace(place Place)
        {
            // Order of precedence: the time's own place first, then the caller's place, then
            // place.fix_place.
            return PlaceMeyuhadLazman ?? Place ?? place.fix_place;
        }

        /// <summary>
        /// הזמן ביום המבוקש, כשזמן אחר מחושב ממנו
        /// </summary>
        public double? Hishuv(double time, place Place, bool iteratsia)
        {
            // Public entry point that other times use to compute from this one, for example
            // zmanLehoumra for its parents.
            return hishuv(time, Place, iteratsia);
        }

        /// <summary>
        /// הזמן ביום המבוקש
        /// </summary>
        /// <param name="time">היום בימים</param>
        /// <param name="Place">המקום</param>
        /// <param name="iteratsia">לחשב באיטרציות</param>
        /// <returns>הזמן בימים, ריק אם אין</returns>
        public abstract double? hishuv(double time, place Place, bool iteratsia = true);

        protected override object result(double time, place place)
        {
            // Uses hishuv's default iteratsia of true.
            double? h = hishuv(time, place);
            return h.HasValue ? (object)new hour(h.Value, sugJalterel) : "-";
        }

        public override XElement ToElement(string name = null)
        {
            XElement element = base.ToElement(name);
            // sugJalterel is written by its enum name, which the XML constructor reads back with
            // Enum.Parse.
            element.Add(new XElement("ID", ID), new XElement("sugJalterel", sugJalterel));
            if (PlaceMeyuhadLazman != null)
                element.Add(PlaceMeyuhadLazman.ToElement());
            return element;
        }
    }
}
