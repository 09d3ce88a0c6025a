/*
 * A zman whose result lists, comma-separated, each erouaMishtamesh whose Matim accepts the date
 * from the whole-day part of the time. The static constructor loads the entries once from
 * erouim.kal under the current directory. If that file is missing, the list starts empty and the
 * path is stored as LastPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NetunimXML;
using HebrewDate;


namespace zmanim
{
    public class ZmanErouaMishtamesh : zman
    {

        public const string path = "/data/erouim.kal";

        public static List<erouaMishtamesh> listErouim;



        public override Isaveble FromElement(XElement element)
        {

            return new ZmanErouaMishtamesh(element);
        }

        private ZmanErouaMishtamesh(XElement element)
            : base(element)
        { }


        /// <summary>
        /// to design only
        /// </summary>
        public ZmanErouaMishtamesh()
        { }

        public ZmanErouaMishtamesh(string name, tnaeyJalterel tnayJalterel)
            : base(name, tnayJalterel)
        { }

     
       


        protected override object result(double time, PlaceAstronomy.place place)
        {
            // string.Join prints each entry through its ToString; no match gives an empty string.
            return string.Join<erouaMishtamesh>(", ",
                    listErouim.Where(e => e.Matim(new date((int)time))).ToArray());
            
        }

        static ZmanErouaMishtamesh()
        {
            LoadErouim();
        }

        private static void LoadErouim()
        {
            // path begins with "/", so plain concatenation supplies the separator.
            string fullPath = System.Environment.CurrentDirectory + path;
            if (System.IO.File.Exists(fullPath))
                listErouim = new XMLNetunim<erouaMishtamesh>(fullPath, false, false).list;
            else
            {
                NetunimXML.AXMLNetunim<erouaMishtamesh>.LastPath = fullPath;
                listErouim = new List<erouaMishtamesh>();
            }
        }
    }
}
