/*
 * Describes a named location by longitude oreh, latitude rohav, time zone Ezor, height govah, a
 * daylight-saving rule shaon and a horizon OfekNire. From these it derives the local Earth radius,
 * the prayer direction toward JM, and the time zone offset on a given day. Places are kept in the
 * static places dictionary keyed by name. They are filled from the compressed container at
 * PathData, and Save writes them back together with every shaonKaits rule. Reading a place looks
 * up its rule by name in shaonKaits.sheonim.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Astronomy;
using Degrees;
using System.Windows.Forms;
using System.Xml.Linq;
using PlaceAstronomy.Ofek;
using PlaceAstronomy.Shaon;
using dateAstronomy;
using HebrewDate;
using NetunimXML;

namespace PlaceAstronomy
{
    public class place : NetunimXML.Isaveble
    {
        static place()
        {
            BdikatKod.bdikatKod();
            // places must exist before any constructor that registers a place. Building fix_place
            // without a shaon reads shaonKaits.Empty, which runs shaonKaits' static setup and its
            // Load; that calls Init to open the container. The three built-in places pass addList
            // false, so they stay out of places.
            places = new SortedDictionary<string, place>();
            fix_place = new place(35, 32, 2,null, null, 0, "", false);
            grinich = new place(0, 0.000000000001f, 0, null, null, 0, "גריניץ'", false);
            JM = new place(35.234f, 31.776f, 2, null, null, 0, "בית המקדש", false);
            Load();
        }
        internal static int findIndex(place cur_place)
        {
            // Returns the name's position among the sorted keys. null gives 0, and an unregistered
            // name gives -1.
            return cur_place == null ? 0 : places.Keys.ToList().IndexOf(cur_place.name);
        }
        const string PathData = "/data/Arim.kal";

        public static SortedDictionary<string, place> places;
        /// <summary>
        /// שמור מיקומי מקומות
        /// </summary>
        public static Container pLoadPlace;

        public double raderets
        {
            get
            {
                double tan_rohav = math.tan(rohav);
                // With tan(rohav) zero the second term would divide by zero, so 6378.14 is
                // returned. That matches the first term alone: sqrt(40408334.130025 /
                // 0.993305524945511) is about 6378.14.
                if (tan_rohav == 0)
                    return 6378.14;
                return math.sqrt(40408334.130025 / (0.993305524945511 + tan_rohav * tan_rohav) + 1 / (1 / (40680669.8596 * tan_rohav * tan_rohav) + 0.0000000247473701039549));
            }
        }

        /// <summary>
        /// כיוון התפילה לבית המקדש
        /// </summary>
        public Degrees.degrees kivuTfila
        {
            get
            {
                Degrees.degreesMinus dm = (Degrees.degreesMinus)(oreh - JM.oreh);
                // dm is the longitude difference from JM. x is the angle whose cosine is (cos
                // rohav * sin JM.rohav - sin rohav * cos JM.rohav * cos dm) divided by the sine of
                // the elongation between the two points. Its sign is then chosen from dm after
                // conversion to degrees.
                double x = math.acos((-math.sin(rohav) * math.cos((double)(Degrees.degrees)dm) * math.cos(JM.rohav) + math.cos(rohav) * math.sin(JM.rohav)) / math.sin(coordinate.elongation(oreh, rohav, JM.oreh, JM.rohav)));
                return (degrees)(((double)(Degrees.degrees)dm < 0 ? x : -x));
            }
        }
        public float oreh { get; private set; }
        public float rohav { get; private set; }
        public float Ezor { get; private set; }
        public bool houl { get; set; }
        public string name { get; set; }
        //גבהים
        public float govah { get; set; }
        public static place fix_place { get;set;}
        public static place grinich { get; private set; }
        public static place JM { get; private set; }

        public override string ToString()
        {
            return name;
        }

        public static void Init()
        {
            if (pLoadPlace== null)
                pLoadPlace = new Container(PathData,true);
        }
        /// <summary>
        /// טוען את המקומות מהקובץ
        /// </summary>
        public static bool Load()
        {
            // Always opens a fresh container, then replaces the registry with its contents.
            pLoadPlace = new Container(PathData,true);
            places.Clear();
            AddRange(new XMLNetunim<place>( pLoadPlace).list);
            return true;
        }

        public static void AddRange(IEnumerable<place> list)
        {
            places.Clear();
            foreach (place item in list)
                if (!places.ContainsKey(item.name))
                    places.Add(item.name, item);
        }
        /// <summary>
        /// שומר את המקומות ואת שעוני הקיץ לקובץ
        /// </summary>
        public static bool Save(string path)
        {
            XElement toSave =
                new XElement("placeShaon",
                    shaonKaits.sheonim.Values.ToElement(),
                    places.Values.ToElement()
                );
            // With path null, the file goes to the current directory plus PathData. Afterwards
            // both lists are marked unchanged.
            toSave.SaveCompressed(path ?? Environment.CurrentDirectory + PathData);
            AXMLNetunim<place>.changed = AXMLNetunim<shaonKaits>.changed = false;
            return true;
        }

        public XElement ToElement(string name = null)
        {
            XElement element = 
                new XElement("place", new XAttribute("name", this.name),
                    new XElement("oreh", this.oreh),
                    new XElement("rohav", this.rohav),
                    new XElement("Ezor", this.Ezor),
                    new XElement("govah", this.govah),
                    new XElement("houl", this.houl)
                );
            // The rule is stored by its name. A name argument replaces the name attribute.
            element.Add(new XElement("shaon", shaon.name));
            if (name != null)
                element.SetAttributeValue("name", name);
            if (OfekNire != null)
                element.Add(OfekNire.ToElement());
            return element;
        }

        public NetunimXML.Isaveble FromElement(XElement element)
        {

            XElement Xshaon = element.Element("shaon");
            // No shaon element gives null, which the constructor turns into Empty. A registered
            // name gives that rule, and Empty's own name gives Empty. Any other name falls back to
            // allways.
            shaonKaits shaon = Xshaon == null ? null :                    
                    shaonKaits.sheonim.ContainsKey(Xshaon.Value) ? shaonKaits.sheonim[Xshaon.Value] :
                    shaonKaits.Empty.name == Xshaon.Value ? shaonKaits.Empty :
                    shaonKaits.allways;

            XElement xOfek = element.Element("ofek");
            // Built with addList false, so reading does not register the place. The empty horizon
            // the constructor creates is replaced below when an ofek element exists, and its
            // parent is pointed at the new place.
            place res = new place((float)element.Element("oreh"), (float)element.Element("rohav"), (float)element.Element("Ezor"), null, shaon, (float)element.Element("govah"), element.Attribute("name").Value, false)
            {
                houl = (bool)element.Element("houl")
            };
            if (xOfek != null)
            {
                res.OfekNire = (new ofek().FromElement(element.Element("ofek"))) as ofek;
                res.OfekNire.parent = res;
            }
            return res;
        }
        public string  NameElement
        {
            get { return "place"; }
        }
        public string NameListElement
        {
            get { return "places"; }
        }
        public PlaceAstronomy.Shaon.shaonKaits shaon{get;private set;}
        /// <summary>
        /// מחזיר את אזור הזמן + תוספת זמן קיץ אם זה במקום שקיים בו שעון קיץ
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public double ezor(double days)
        {
            // Adds the hours from shaon.tossefetKaits only when shaonEnabled is set. The day count
            // is shifted by Ezor/24, so with Ezor 2 the rule is asked about days + 0.0833.
            return Ezor + (shaonEnabled ? shaon.tossefetKaits(days + Ezor / 24f, true) : 0);
        }
        /// <summary>
        /// מחזיר את סטיית המקום מקו האורך של אזור הזמן
        /// </summary>
        /// <param name="days">התאריך כולל השעות</param>
        /// <returns></returns>
        public double stiyatEzor(double days)
        {
            // Longitude minus 15 degrees per hour of offset: oreh 35 with an offset of 3 gives 35
            // - 45 = -10.
            return oreh - ezor(days) * 15;
        }


        public ofek OfekNire
        {
            get;
            set;
        }
        public bool shaonEnabled = true;
        [Obsolete("רק לשמירה", true)]
        public place()
        { }
        public place(float oreh, float rohav, float ezor,ofek OfekNire=null,shaonKaits shaon= null, float govah=0, string name = "", bool addList = true)
        {
            this.oreh = oreh;
            this.rohav = rohav;
            this.Ezor = ezor;
            this.govah = govah;
            this.name = name;
            // A missing horizon becomes an empty profile owned by this place, whose height is then
            // the fixed -0.51666. A missing rule becomes shaonKaits.Empty.
            if (OfekNire == null)
                this.OfekNire = new ofek(this,null,null);
            else
                this.OfekNire = OfekNire;
            if (shaon == null)
                this.shaon = shaonKaits.Empty;
            else
                this.shaon = shaon;   
            // A name already in places stays registered to the earlier place.
            if (addList && !places.ContainsKey(name))
                places.Add(name, this);

        }

        public place(place old)
        {
            // Nothing is registered. The horizon object is shared, so its parent still points at
            // old, and shaonEnabled keeps its default of true.
            oreh = old.oreh;
            rohav = old.rohav;
            Ezor = old.Ezor;
            name = old.name;
            govah = old.govah;
            shaon = old.shaon;
            houl = old.houl;
            OfekNire = old.OfekNire;
        }

        public void changeToAnother(place New)
        {
            oreh = New.oreh;
            rohav = New.rohav;
            Ezor = New.Ezor;
            name = New.name;
            govah = New.govah;
            shaon = New.shaon;
            houl = New.houl;
            OfekNire =New.OfekNire;
        }

        internal void changeShaon(shaonKaits New)
        {
            shaon=New;
        }
    }
}
