/*
 * Specialises AXMLNetunim so that compression, single-item layout, dialog title, file filter and
 * extra directory are set through properties rather than subclass overrides, with unset title and
 * filter falling back to the base defaults.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace NetunimXML
{
    public class XMLNetunim<T> : AXMLNetunim<T> where T : Isaveble, new()
    {
        /// <summary>
        /// Setters are public but getters are protected, so outside code can assign these values
        /// and only this class and subclasses can read them.
        /// </summary>
        public bool compress { protected get; set; }
        public bool single { protected get; set; }
        public string Title { protected get; set; }
        public string extension { protected get; set; }
        public string addDirectory { protected get; set; }

        /// <summary>
        /// compress and single are assigned before Load, so the compressed and singleElement
        /// overrides already see them while the file is read.
        /// </summary>
        public XMLNetunim(string path, bool compress = false, bool single = false)
        {
            this.compress = compress;
            this.single = single;
            Load(path);
        }
        public XMLNetunim()
            : base()
        {
        }
        public XMLNetunim(IEnumerable<T> list) : base(list)
        {
        }
        public XMLNetunim(XElement element)
            : base(element)
        {
        }
        public XMLNetunim(Container c): base(c)
        {
        }

        protected override void bneEmpty()
        {
            // For reference types a new T() is built as the prototype; for value types the default
            // value serves.
            empty = default(T) == null ? new T() : default(T);
        }
        protected override bool compressed
        {
            get
            {
                return compress;
            }
        }
        protected override bool singleElement
        {
            get
            {
                return single;
            }
        }
        protected override string nameExtension
        {
            get { return extension ?? base.nameExtension; }
        }
        protected override string title
        {
            get { return Title??base.title; }
        }
        protected override string defaultDirectory
        {
            get
            {
                // Plain string concatenation inserts no separator, so addDirectory must begin with
                // one; a null addDirectory leaves the base directory unchanged.
                return base.defaultDirectory + addDirectory;
            }
        }
    }
}
