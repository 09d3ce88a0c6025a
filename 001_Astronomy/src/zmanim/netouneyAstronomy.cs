/*
 * A zman whose result is one property of the sun or moon at a given time and place. The property
 * is chosen by index from a reflection-built list of kohav properties: the public ones with no
 * Browsable attribute, sorted by display name. result builds a new kohav and formats what the
 * property returns. The moon flag and the index are saved to and restored from XML.
 */
using System.Collections.Generic;
using NetunimXML;
using System.Xml.Linq;
using Astronomy;
using System.Linq;
using PlaceAstronomy;
using System.ComponentModel;
using System.Reflection;
using Degrees;

namespace zmanim
{
    public class netouneyAstronomy : zman
    {
        public readonly byte index;
        public readonly bool moon;
        private kohav star { get { return moon?zmanHour.StheMoon:zmanHour.StheSun as kohavLehet; } }

        public static string nampPropertie(PropertyInfo PropertyKohav)
        {
            // Uses the first DisplayName attribute and falls back to the property name.
            object[] attributes = PropertyKohav.GetCustomAttributes(typeof(DisplayNameAttribute), true);
            if (attributes.Length == 0)
                return PropertyKohav.Name;
            else
                return (attributes[0] as DisplayNameAttribute).DisplayName;
        }

        public static IEnumerable<string> NameProperties
        {
            get
            {
                return properties.Select(p => nampPropertie(p));
            }
        }

        public netouneyAstronomy(string name, zman.tnaeyJalterel tnayJalterel, bool moon, byte index)
            : base(name, tnayJalterel)
        {
            this.moon = moon;
            this.index = index;
        }

        public netouneyAstronomy()
        {
        }

        private netouneyAstronomy(XElement element)
			:base(element)
        {
            index = (byte)(int)element.Element("index");
            moon = (bool)element.Element("moon");
        }

        protected override object result(double time, place place)
        {
            if (place == null)
                place = place.fix_place;
            kohav curStar = star.new_kohav(time, place);
            // index is a position in the sorted properties array, so adding, removing or renaming
            // properties changes which property a saved index reads.
            object value = properties[index].GetValue(curStar, null);
            // Degrees print through ToString(2, 2) and doubles with six decimals; anything else is
            // returned unchanged.
            if (value is degrees)
                return (value as degrees).ToString(2, 2);
            else if(value is double)
                return ((double)value).ToString("F6");
            else
                return value;
        }

        public override Isaveble FromElement(XElement element)
        {
            return new netouneyAstronomy(element);
        }

        public override XElement ToElement(string name = null)
        {
            XElement res = base.ToElement(name);
            res.Add(new XElement("moon", moon), new XElement("index", index));
            return res;
        }

       /// <summary>
       /// Any Browsable attribute excludes a property, whether its value is true or false.
       /// </summary>
       public static  PropertyInfo[] properties = typeof(kohav).GetProperties().Where(p=>!p.GetCustomAttributes(typeof(BrowsableAttribute),true).Any()).OrderBy(p=>nampPropertie(p)).ToArray();
    }
}
