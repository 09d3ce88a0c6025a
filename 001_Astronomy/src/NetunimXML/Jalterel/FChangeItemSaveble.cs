/*
 * List-editing form derived from FChangeItem with added save and load buttons. The nested
 * changerSaveble hooks those buttons and the form's closing event to a list of T. Every edit sets
 * the static AXMLNetunim<T>.changed flag. Saving writes the list as XML, to
 * AXMLNetunim<T>.LastPath or to a file picked through a dialog. Loading asks about unsaved changes
 * first and then replaces the list from a file. The flag and the last path are shared by every
 * changer of the same T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;

namespace NetunimXML.Jalterel
{
    /// <summary>
    /// טופס לעריכת רשימה שנשמרת לקובץ
    /// </summary>
    public class FChangeItemSaveble : dateAstronomy.Jalterel.FChangeItem
    {
        /// <summary>
        /// The form attaches no click handlers to these buttons; changerSaveble adds them.
        /// </summary>
        private System.Windows.Forms.Button Bsave;
        private System.Windows.Forms.Button Bload;

        /// <summary>
        /// נכונה אם הקובץ דחוס
        /// </summary>
        public bool Compress { get; set; }
        /// <summary>
        /// סוגי הקבצים לחלון בחירת הקובץ
        /// </summary>
        public string extension { get; set; }

        public FChangeItemSaveble()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Bsave = new System.Windows.Forms.Button();
            this.Bload = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Bsave);
            this.panel2.Controls.Add(this.Bload);
            // 
            // Bsave
            // 
            this.Bsave.Location = new System.Drawing.Point(170, 10);
            this.Bsave.Name = "Bsave";
            this.Bsave.Size = new System.Drawing.Size(75, 23);
            this.Bsave.TabIndex = 2;
            this.Bsave.Text = "שמור";
            this.Bsave.UseVisualStyleBackColor = true;
            // 
            // Bload
            // 
            this.Bload.Location = new System.Drawing.Point(95, 10);
            this.Bload.Name = "Bload";
            this.Bload.Size = new System.Drawing.Size(65, 23);
            this.Bload.TabIndex = 4;
            this.Bload.Text = "טען";
            this.Bload.UseVisualStyleBackColor = true;
            // 
            // FChangeItemSaveble
            // 
            this.Name = "FChangeItemSaveble";
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// משנה רשימה שנשמרת לקובץ: מסמן אותה כמשתנה, שומר וטוען אותה, ושואל לפני שהשינויים הולכים לאיבוד
        /// </summary>
        public abstract class changerSaveble<T> : ItemsChanger<T> where T : Isaveble
        {
            FChangeItemSaveble parent;

            protected changerSaveble(FChangeItemSaveble parent, T StartSelectedItem)
                : base(parent, StartSelectedItem)
            {
                this.parent = parent;
                parent.Bsave.Click += Bsave_Click;
                parent.Bload.Click += Bload_Click;
                // Closing is cancelled when bdokChanged reports that the user cancelled or the
                // save failed.
                parent.FormClosing += (sender, e) => e.Cancel = bdokChanged();
            }

            protected abstract ICollection<T> list { get; set; }
            /// <summary>
            /// שם הרשימה בשאלה על שמירת השינויים
            /// </summary>
            protected abstract string nameListItemToCheckLoad { get; }

            protected override IEnumerable<T> items
            {
                get { return list; }
            }
            protected override bool InsertToList(T newItem)
            {
                list.Add(newItem);
                return true;
            }
            protected override bool DeleteFromList(T Item)
            {
                return list.Remove(Item);
            }
            protected override void listChanged(T select)
            {
                // Marks the list as unsaved before the base class handles the change.
                AXMLNetunim<T>.changed = true;
                base.listChanged(select);
            }

            /// <summary>
            /// שומר את הרשימה לקובץ האחרון, או לקובץ שייבחר
            /// </summary>
            public virtual void Bsave_Click(object sender, EventArgs e)
            {
                string path = AXMLNetunim<T>.LastPath;
                XElement element = list.ToElement();
                // With no earlier path, Save gets the filter, the form's title, compression and
                // the current directory, and sets path to the chosen file. Otherwise the list is
                // written straight to the last path. On failure the changed flag stays set.
                if (path == null ? !element.Save(parent.extension, parent.Text, parent.Compress, Environment.CurrentDirectory, ref path)
                        : !element.TrySave(path, parent.Compress))
                    return;
                AXMLNetunim<T>.LastPath = path;
                AXMLNetunim<T>.changed = false;
            }

            void Bload_Click(object sender, EventArgs e)
            {
                // Stops the load when the user cancels or a requested save fails.
                if (bdokChanged()) return;
                string path = AXMLNetunim<T>.LastPath;
                XElement c = new XElement("temp");
                if (!c.Load(parent.extension, parent.Text, parent.Compress, Environment.CurrentDirectory, ref path)) return;
                // Creates a T without running its constructor, used only for the element names and
                // for FromElement.
                T empty = (T)FormatterServices.GetUninitializedObject(typeof(T));
                c = c.DescendantsAndSelf(empty.NameListElement).FirstOrDefault();
                // If the loaded XML has no list element, the list becomes empty instead of
                // failing.
                list = c == null ? new List<T>() : c.Elements(empty.NameElement).Select(x => (T)empty.FromElement(x)).ToList();
                AXMLNetunim<T>.LastPath = path;
                listChanged(default(T));
                // listChanged marks the list as changed, so the flag is cleared again after it.
                AXMLNetunim<T>.changed = false;
            }

            /// <summary>
            /// שואל אם לשמור שינויים; נכונה אם המשתמש ביטל או שהשינויים לא נשמרו
            /// </summary>
            bool bdokChanged()
            {
                if (!AXMLNetunim<T>.changed) return false;
                switch (AXMLNetunim<T>.warning("נעשו שינוים ב" + nameListItemToCheckLoad + ".\nהאם תרצה לשמור את השינויים?"))
                {
                    // Yes saves, and returns true if the list is still unsaved afterwards. Cancel
                    // returns true. Any other answer returns false, and the unsaved changes are
                    // dropped.
                    case DialogResult.Yes: Bsave_Click(null, EventArgs.Empty); return AXMLNetunim<T>.changed;
                    case DialogResult.Cancel: return true;
                }
                return false;
            }
        }
    }
}
