/*
 * Holds a place's horizon as two sets of azimuth-to-height points, one read when matspin is true
 * and the other when it is false, and interpolates the horizon height at any azimuth. Each set is
 * a pair of parallel lists. The constructor and the merge keep each pair in ascending azimuth
 * order, and the interpolation relies on that order. Profiles can be merged, cloned and stored as
 * XML. After reading from XML, the owning place must set parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Astronomy;
using System.Windows.Forms;
using System.Xml.Linq;
using Degrees;
using NetunimXML;
using dateAstronomy;

namespace PlaceAstronomy.Ofek
{
    public class ofek : ICloneable<ofek>, NetunimXML.Isaveble
    {
        /// <summary>
        /// זווית האופק כלפי מטה
        /// </summary>
        /// <param name="cur_place">המקום</param>
        /// <param name="har">סוג ההר או האופק</param>
        [Obsolete]
        public static double govaHar(place cur_place, sugOfek har, Isun theSun)
        {
            // The cases are tried in order. harCos is pure geometry, acos(1 / (1 +
            // govah/1000/6378.14)), which is 0 at govah 0. With no sun the result is 0.0348 *
            // sqrt(govah), so govah 100 gives 0.348. Otherwise the air state built from theSun is
            // used.
            if (har == sugOfek.harCos)
                return math.acos(1 / (1 + cur_place.govah / 1000f / 6378.14));
            else if (theSun == null)
                return 0.0348 * math.sqrt(cur_place.govah);
            else
            {
                mezegAvir mezeg = new mezegAvir(theSun);
                if (har == sugOfek.harhofman2)
                {
                    // At govah 0 the pressure and temperature factors still apply, but the height
                    // term vanishes and 0.574280588 is left.
                    double pressure = mezeg.pressure * Math.Exp(cur_place.govah / 7143f) / 1013.25;
                    double temperature = (mezeg.temperature + 0.005688 * cur_place.govah + 273.15) / 273.15;
                    return 0.574280588 + 0.0348 * math.sqrt(cur_place.govah) * pressure / temperature;
                }
                // Any other kind depends only on pressure and temperature, not on govah.
                return 162.521406404 * mezeg.pressure / 1010 / (273 + mezeg.temperature); ;
            }
        }

        /// <summary>
        /// Starts from horizon height 0 and runs three passes. Each pass finds the azimuth at which
        /// a body of this declination stands at altitude govahOfek - SD, then reads the horizon
        /// height at that azimuth. The third reading is returned with no convergence test.
        /// </summary>
        public double height(double declination, double SD, int shkia, bool matspin)
        {
            double govahOfek = 0;
            for (int i = 0; i < 3; i++)
            {
                // The sign of shkia sets the sign of the azimuth. rohav is read from parent, which
                // must be set.
                Degrees.degrees azimut = (Degrees.degrees)(-shkia * math.acos((math.sin(declination) - math.sin(parent.rohav) * math.sin(govahOfek - SD)) / math.cos(parent.rohav) / math.cos(govahOfek - SD)));
                govahOfek = height((double)azimut, matspin);
            }
            return govahOfek;
        }
       
        private place parentPlace;
        public place parent
        {
            get { return parentPlace; }
            set { parentPlace = value; }
        }

        /// <summary>
        /// azimutT[i] pairs with heightT[i], and azimutD[i] pairs with heightD[i]. The T pair is
        /// read when matspin is true.
        /// </summary>
        public List<float> azimutT = new List<float>();
        public List<float> azimutD = new List<float>();
        public List<float> heightT = new List<float>();
        public List<float> heightD = new List<float>();
        public ofek()
        { }

        public ofek(place parent, SortedDictionary<float, float> nekudotT = null, SortedDictionary<float, float> nekudotD = null)
        {
            this.parent = parent;
            // With nekudotD null nothing is loaded, even if nekudotT was given. With nekudotD
            // present, nekudotT must be non-null, because it is enumerated first.
            if (nekudotD == null)
                return;
            foreach (KeyValuePair<float, float> item in nekudotT)
            {
                azimutT.Add(item.Key);
                heightT.Add(item.Value);
            }
            foreach (KeyValuePair<float, float> item in nekudotD)
            {
                azimutD.Add(item.Key);
                heightD.Add(item.Value);
            }
        }
        /// <summary>
        /// The copy gets its own lists, filled by merging into them while they are empty. parent is
        /// shared with other.
        /// </summary>
        public ofek(ofek other)
        {
            parent = other.parent;
            addAnother(other);
        }

        public ofek Clone()
        {
            return new ofek(this);
        }

        public void addAnother(ofek New)
        {
            addAnother(New.azimutT, New.heightT, azimutT, heightT);
            addAnother(New.azimutD, New.heightD, azimutD, heightD);
        }

        /// <summary>
        /// Rebuilds one pair as the sorted union of the old and new points, refilling the lists in
        /// place. On an azimuth present in both, the existing height is kept: own {10:1, 20:2} plus
        /// {15:3, 20:5} gives {10:1, 15:3, 20:2}.
        /// </summary>
        private void addAnother(List<float> Nazimut, List<float> Nheight, List<float> azimut, List<float> height)
        {
            SortedDictionary<float, float> nekudot = new SortedDictionary<float, float>();
            for (int i = 0; i < azimut.Count; i++)
                nekudot.Add(azimut[i], height[i]);
            for (int i = 0; i < Nazimut.Count; i++)
                if (!nekudot.ContainsKey(Nazimut[i]))
                    nekudot.Add(Nazimut[i], Nheight[i]);
            azimut.Clear();
            azimut.AddRange(nekudot.Keys);
            height.Clear();
            height.AddRange(nekudot.Values);
        }
        public void Clear()
        {
            azimutT.Clear();
            azimutD.Clear();
            heightT.Clear();
            heightD.Clear();
        }
        public double height(double azimut, bool matspin)
        {
            List<float> Lazimut = matspin ? azimutT : azimutD;
            List<float> Lheight = matspin ? heightT : heightD;
            // An empty set gives the fixed value -0.51666.
            if (Lazimut.Count == 0)
                return -0.51666;
            // x is used as the first index whose azimuth is at least azimut, with -1 meaning every
            // point is smaller.
            int x = Lazimut.indexFirstSorted(d => d >= azimut);
            if (x == 0)
                return Lheight[0];
            if (x == -1)
                return Lheight[Lazimut.Count - 1];
            double x1 = Lazimut[x];
            double x0 = Lazimut[x - 1];

            // With points (10, 1) and (20, 3), azimut 15 gives x = 1 and 1 + 5/10 * 2 = 2. Azimut
            // 5 clamps to 1, and azimut 25 clamps to 3.
            return Lheight[x - 1] + (azimut - x0) / (x1 - x0) * (Lheight[x] - Lheight[x - 1]);
        }

        public bool above(double height, double azimut, bool matspin)
        {
            return height > this.height(azimut, matspin);
        }

        public override string ToString()
        {
            return "אופק " + parent.name + '{' + (azimutT.Count + azimutD.Count) + '}';
        }

        public XElement ToElement(string name = null)
        {
            return new XElement("ofek",                
                listElement(azimutT, heightT, "nekudotT"),
                listElement(azimutD, heightD, "nekudotD")
            );
        }
        /// <summary>
        /// Values are written with four decimals in invariant culture. An azimuth whose text
        /// repeats an earlier one is skipped, so the first is kept.
        /// </summary>
        private XElement listElement(List<float> Lazimut, List<float> Lheight, XName name)
        {
            XElement element = new XElement(name);
            List<string> keep = new List<string>();
            for (int i = 0; i < Lazimut.Count; i++)
            {
                string str = Lazimut[i].ToString("F4", System.Globalization.CultureInfo.InvariantCulture);
                if (keep.Contains(str))
                    continue;
                else
                    keep.Add(str);
                element.Add(
                    new XElement("nekuda",
                            new XElement("azimut", str),
                            new XElement("height", Lheight[i].ToString("F4", System.Globalization.CultureInfo.InvariantCulture))
                ));
            }
            return element;
        }
        

        /// <summary>
        /// Both point lists must be present in the element. The new profile has a null parent for
        /// the caller to set, as place.FromElement does.
        /// </summary>
        public NetunimXML.Isaveble FromElement(XElement element)
        {
            SortedDictionary<float, float> nekudotT = new SortedDictionary<float, float>();
            foreach (var n in element.Element("nekudotT").Elements("nekuda"))
                nekudotT.Add((float)n.Element("azimut"), (float)n.Element("height"));
            SortedDictionary<float, float> nekudotD = new SortedDictionary<float, float>();
            foreach (var n in element.Element("nekudotD").Elements("nekuda"))
                nekudotD.Add((float)n.Element("azimut"), (float)n.Element("height"));
            return new ofek(null, nekudotT, nekudotD);
        }
        
        public string NameElement
        {
            get { return "nekuda"; }
        }
        public string NameListElement
        {
            get { return "ofek"; }
        }
    }
}
