/*
 * Holds a list of Isaveble items and moves it to and from XML files, using Windows Forms dialogs
 * to pick files and to ask whether unsaved changes should be kept. Every constructor first calls
 * bneEmpty so that the prototype empty exists; it supplies element names and builds items through
 * FromElement. LastPath and changed are static, so they are shared by all instances with the same
 * T. Subclasses adjust file filter, dialog title, compression, directory and single-item layout by
 * overriding the virtual properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

namespace NetunimXML
{
    public abstract class AXMLNetunim<T> where T : Isaveble
    {
        /// <summary>
        /// Must set empty. It is called from the base constructor, before any subclass constructor
        /// body has run.
        /// </summary>
        protected abstract void bneEmpty();
        public static string LastPath = null;
        public static bool changed;
        protected static T empty = default(T);

        List<T> items;

        /// <summary>
        /// Runs once for each constructed T, before its first use.
        /// </summary>
        static AXMLNetunim() { dateAstronomy.BdikatKod.bdikatKod(); }

        protected virtual string defaultDirectory
        {
            get
            {
                return Environment.CurrentDirectory;
            }
        }
        protected virtual T bneMishmira(XElement sub)
        {
            return (T)empty.FromElement(sub);
        }
        protected virtual string nameExtension
        {
            get { return "all files *.*|*.*"; }
        }
        protected virtual string title
        {
            get { return ""; }
        }
        protected virtual string NameListElement
        {
            get { return empty.NameListElement; }
        }
        protected virtual string nameElement
        {
            get { return empty.NameElement; }
        }
        protected virtual bool singleElement
        {
            get { return false; }
        }
        protected virtual bool compressed
        {
            get { return false; }
        }
        protected AXMLNetunim()
        {
            bneEmpty();
        }
        protected AXMLNetunim(IEnumerable<T> list) : this()
        {
            takeElements(list);
        }
        protected AXMLNetunim(string path)
            : this()
        {
            Load(path);
        }
        /// <summary>
        /// Loads from the container's element, then records the container's path as LastPath.
        /// </summary>
        protected AXMLNetunim(Container c): this(c.element)
        {
            LastPath = c.path;
        }

        protected AXMLNetunim(XElement element): this()
        {
            load(element);
        }
        public List<T> list
        {
            get { return items; }
            set { items = value; }
        }
        public void takeElements(IEnumerable<T> list)
        {
            this.list = list.ToList();
        }

        /// <summary>
        /// Returns true when the caller should abort: on Cancel, or on Yes followed by a failed
        /// save. Returns false when nothing changed or on No. mysave defaults to Save, and
        /// saveLastPath chooses between saving to LastPath and opening a dialog.
        /// </summary>
        public virtual bool bdokChanged(string nameElement, bool saveLastPath = true, Func<string, bool> mysave = null)
        {
            if (mysave == null) mysave = Save;
            if (!changed) return false;
            switch (warning("נעשו שינוים ב" + nameElement + ".\nהאם תרצה לשמור את השינויים?"))
            {
                case DialogResult.Yes: return !mysave(saveLastPath ? LastPath : null);
                case DialogResult.No: break;
                case DialogResult.Cancel: return true;
            }
            return false;
        }

        public virtual bool Save(string path = null)
        {
            // A null path opens a save dialog starting from LastPath; an explicit path is written
            // directly. Only success updates LastPath and clears changed.
            if (path == null)
            {
                path = LastPath;
                if (!XMLExtension.Save(outputElements(), nameExtension, title, compressed, defaultDirectory, ref path))
                    return false;
            }
            else if (!XMLExtension.TrySave(outputElements(), path, compressed))
                return false;
            LastPath = path;
            changed = false;
            return true;
        }

        public static DialogResult warning(string text)
        {
            // Cancel (Button3) is the default button, and the box reads right to left.
            return MessageBox.Show(text, "אזהרה", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button3, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }

        public virtual XElement outputElements()
        {
            // Single mode writes the first item's element alone, without a wrapper; with an empty
            // list it falls through to an empty wrapper.
            if (singleElement && list.Count > 0) return list[0].ToElement();
            var res = new XElement(NameListElement);
            foreach (var u in list)
                res.Add(u.ToElement());
            return res;
        }

        /// <summary>
        /// Passing nameElement first offers to save pending changes and stops if that check returns
        /// true. The file is read into a temporary element. The existing list is cleared before
        /// parsing, so a parse failure leaves an empty list rather than the old one.
        /// </summary>
        public bool Load(string path = null, string nameElement = null, bool saveLastPath = true)
        {
            if (nameElement != null && bdokChanged(nameElement, saveLastPath)) return false;
            XElement c = new XElement("temp");
            if (path == null)
            {
                path = LastPath;
                if (!XMLExtension.Load(c, nameExtension, title, compressed, defaultDirectory, ref path))
                    return false;
            }
            else if (!XMLExtension.TryLoad(c, path, compressed)) return false;
            if (list != null) list.Clear();
            if (!load(c)) return false;
            changed = false;
            LastPath = path;
            return true;
        }
        /// <summary>
        /// Any exception while parsing is shown to the user, leaves an empty list and returns
        /// false.
        /// </summary>
        public bool load(XElement element)
        {
            try
            {
                return Load(element);
            }
            catch (Exception e)
            {
                list = new List<T>();
                XMLExtension.ShowMessage(e);
                return false;

            }
        }
        protected virtual bool Load(XElement element)
        {
            // Looks for the first element, itself or below, named NameListElement; if there is
            // none, the list becomes empty. Otherwise that element becomes the single item, or
            // every element named nameElement under it becomes one item.
            element = element.DescendantsAndSelf(NameListElement).FirstOrDefault();
            if (element == null) list = new List<T>();
            else if (singleElement) list = new List<T>(){bneMishmira(element)};
            else list = element.DescendantsAndSelf(nameElement).Select(sub => bneMishmira(sub)).ToList();
            return true;
        }
    }
}
