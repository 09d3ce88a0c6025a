/*
 * Loads and saves the list of zman objects as uncompressed XML files with the .zmn extension.
 * Files are read from a zmanim subfolder. After a successful load, the static zman collection is
 * replaced with the loaded list. A save aimed at the default file path passes null to the base
 * class instead of that path.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace zmanim.Netunim
{
    public class NetunimZman : NetunimXML.XMLNetunim<zman>
    {
        #region XMLnezarim

        /// <summary>
        /// The default file is under the current working directory, so it changes if that directory
        /// changes.
        /// </summary>
        public static String startPath { get { return Environment.CurrentDirectory + "/zmanim/default.zmn"; } }

        public override bool bdokChanged(String name, bool saveLastPath = true, Func<String, bool> mysave = null)
        {
            // All three arguments are ignored; the base is always called with "לוח", true and
            // null.
            return base.bdokChanged("לוח", true, null);
        }
        #endregion XMLnezarim
        public NetunimZman(string path) : base(path) { }
        public NetunimZman() : base() { }
        public NetunimZman(List<zman> list) : base(list) { }




        protected override string nameExtension
        {
            get
            {
                return "קבצי זמן|*.zmn";
            }
        }

        protected override bool compressed
        {
            get
            {
                return false;
            }
        }
        protected override string defaultDirectory
        {
            get
            {
                return base.defaultDirectory + "/zmanim";
            }
        }

        protected override bool Load(XElement element)
        {
            if (!base.Load(element)) return false;
            // The static zman collection is emptied before the loaded list is added, so that only
            // the file's items remain.
            zman.Clear();
            zman.addNewRange(list);
            return true;
        }

        public override bool Save(string path = null)
        {
            // Only an exact string match with startPath is replaced by null.
            return base.Save(path == startPath ? null : path);
        }
    }

}
