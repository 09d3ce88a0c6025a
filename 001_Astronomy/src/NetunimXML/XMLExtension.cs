/*
 * Extension helpers that read and write XElement trees to files, optionally GZip compressed, with
 * a Windows file dialog in front. Load and Save pick a path through chooseFile and pass it to
 * TryLoad or TrySave. Those two catch every exception, show it in a right-to-left message box
 * through ShowMessage, and return false. The ref path is both the dialog's starting location and
 * where the chosen file is returned. ToElement wraps saveable items in a list element whose name
 * the item type supplies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;

namespace NetunimXML
{
    /// <summary>
    /// טעינה ושמירה של קבצי XML, דחוסים או לא
    /// </summary>
    public static class XMLExtension
    {
        public static void ShowMessage(this Exception e)
        {
            // RightAlign together with RtlReading lays the Hebrew caption and message out right to
            // left.
            MessageBox.Show(e.Message, "שגיאה", MessageBoxButtons.OK, MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }

        /// <summary>
        /// טוען את הקובץ ומוסיף את שורשו לאלמנט
        /// </summary>
        public static bool TryLoad(this XElement element, string path, bool compressed)
        {
            try
            {
                // The loaded root is added as a child of element and does not replace it, so
                // loading a file whose root is <list> into <root/> gives
                // <root><list>…</list></root>.
                if (compressed)
                    using (var source = new GZipStream(File.OpenRead(path), CompressionMode.Decompress))
                        element.Add(XElement.Load(source));
                else element.Add(XElement.Load(path));
                return true;
            }
            catch (Exception e)
            {
                e.ShowMessage();
                return false;
            }
        }

        public static bool TrySave(this XElement element, string path, bool compressed)
        {
            try
            {
                if (compressed) element.SaveCompressed(path);
                else element.Save(path);
                return true;
            }
            catch (Exception e)
            {
                e.ShowMessage();
                return false;
            }
        }

        public static void SaveCompressed(this XElement element, string path)
        {
            // File.Create overwrites an existing file. Closing the GZipStream writes the
            // compressed trailer, so the file is complete only after this using block ends.
            // Exceptions reach the caller, which TrySave catches.
            using (var destination = new GZipStream(File.Create(path), CompressionMode.Compress))
                element.Save(destination);
        }

        /// <summary>
        /// בוחר קובץ בחלון וטוען אותו
        /// </summary>
        public static bool Load(this XElement element, string filter, string title, bool compressed, string dir, ref string path)
        {
            using (var dialog = new OpenFileDialog())
            {
                // On cancel this returns false without touching path or element. On OK, path
                // already holds the chosen file before loading starts.
                if (!chooseFile(dialog, filter, title, dir, ref path)) return false;
            }
            return element.TryLoad(path, compressed);
        }

        /// <summary>
        /// בוחר קובץ בחלון ושומר אליו
        /// </summary>
        public static bool Save(this XElement element, string filter, string title, bool compressed, string dir, ref string path)
        {
            using (var dialog = new SaveFileDialog())
            {
                if (!chooseFile(dialog, filter, title, dir, ref path)) return false;
            }
            return element.TrySave(path, compressed);
        }

        /// <summary>
        /// A null or empty filter keeps the dialog's own filter. A null path opens in dir with no
        /// file name; otherwise the dialog starts at the folder and name of the previous path. path
        /// is written only when the user confirms.
        /// </summary>
        static bool chooseFile(FileDialog dialog, string filter, string title, string dir, ref string path)
        {
            if (!string.IsNullOrEmpty(filter)) dialog.Filter = filter;
            dialog.Title = title;
            dialog.InitialDirectory = path == null ? dir : Path.GetDirectoryName(path);
            dialog.FileName = path == null ? "" : Path.GetFileName(path);
            if (dialog.ShowDialog() != DialogResult.OK) return false;
            path = dialog.FileName;
            return true;
        }

        /// <summary>
        /// אלמנט רשימה בשם NameListElement של הפריטים
        /// </summary>
        public static XElement ToElement<T>(this IEnumerable<T> list) where T : Isaveble
        {
            // GetUninitializedObject makes a T without running any constructor, only to read
            // NameListElement. This works for an empty list and for types with no parameterless
            // constructor, but NameListElement must not rely on constructor-set state.
            var empty = (T)FormatterServices.GetUninitializedObject(typeof(T));
            return new XElement(empty.NameListElement, list.Select(item => item.ToElement()));
        }
    }
}
