/*
 * Reads a mapping from values of enum T to strings out of XML: under an element named after T plus
 * "All", each child named after T has its "enum" attribute parsed into T and its text kept as the
 * string. The file and dialog Load overloads only fetch an element and pass it to Load(XElement),
 * so every path ends in the same parse and reports failure as false.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;


namespace NetunimXML
{
    internal class XMLenum<T> where T : struct, IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// Only the path constructor sets this; the other constructors leave it false for later
        /// Load calls.
        /// </summary>
        private bool compressed;
        public string defaultDirectory { private get; set; }

        public Dictionary<T, string> listName { get; set; }


        private string nameEnum { get { return typeof(T).Name; } }

        public XMLenum()
        {
        }

        public XMLenum(string path, bool compressed)
        {
            this.compressed = compressed;
            Load(path);
        }

        public XMLenum(Container c): this(c.element)
        {
        }
        public XMLenum(XElement element)
        {
            Load(element);
        }

        public bool Load()
        {
            string loadPath = "";
            XElement tmp = new XElement(typeof(T).ToString());
            if (!tmp.Load("", "בחירת רשימה", compressed, defaultDirectory, ref loadPath))
                return false;

            return Load(tmp);
        }

        public bool Load(string path)
        {
            XElement tmp = new XElement(typeof(T).Name + "All");
            if (!tmp.TryLoad(path, compressed))
                return false;

            return Load(tmp);

        }

        public virtual bool Load(XElement element)
        {
            try
            {
                // Replaced before parsing, so a failure partway leaves only the entries added so
                // far. A repeated enum value, an unparsable name or a missing attribute throws,
                // and the catch turns that into false.
                listName = new Dictionary<T, string>();
                // DescendantsAndSelf accepts either the All element itself or any element that
                // contains it.
                foreach (var p in element.DescendantsAndSelf(typeof(T).Name + "All").Descendants(nameEnum))
                    listName.Add((T)Enum.Parse(typeof(T), p.Attribute("enum").Value), p.Value);
                return true;
            }
            catch (Exception e)
            {
                e.ShowMessage();
                return false;
            }
        }
    }
}
