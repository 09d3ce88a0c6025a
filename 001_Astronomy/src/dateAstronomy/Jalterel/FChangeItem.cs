/*
 * A right-to-left form for editing a named list: the user adds a new item, or picks an existing
 * one to change or delete. The form holds only the shared controls. A nested ItemsChanger<T>
 * subclass, stored in Changer, binds the list control, copies item fields to and from the form and
 * updates the list. Its constructor wires the radio button, list selection and OK and Delete
 * buttons, so it must run after InitializeComponent. Field errors travel as ChangeItemException,
 * and Bok_Click turns them into a message and focus on the faulty control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetunimXML;

namespace dateAstronomy.Jalterel
{
    /// <summary>
    /// טופס לעריכת רשימה: בחירת פריט חדש או קיים לפי שמו, הצגתו, הוספתו, שינויו ומחיקתו
    /// </summary>
    public partial class FChangeItem : Form
    {
        /// <summary>
        /// המשנה (ItemsChanger) של הטופס
        /// </summary>
        protected object Changer;

        public FChangeItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A subclass overrides this to create its changer once the controls exist.
        /// </summary>
        protected virtual void InitializeChanger(object StartSelectedItem)
        { }

        /// <summary>
        /// הטופס להצגה
        /// </summary>
        public Form inForm()
        {
            return this;
        }

        /// <summary>
        /// Only Close is wired in the designer; Bok and Bdelete get their handlers from the
        /// changer.
        /// </summary>
        private void Bclose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// מחבר את פקדי הטופס לרשימת פריטים מסוג T
        /// </summary>
        public abstract class ItemsChanger<T>
        {
            /// <summary>
            /// הטופס
            /// </summary>
            protected FChangeItem ba { get; private set; }
            /// <summary>
            /// נכונה כאשר משנים פריט קיים, לא כשמוסיפים חדש
            /// </summary>
            protected bool modeChange { get { return ba.RBmodify.Checked; } }

            /// <summary>
            /// nameItemToShow and sourceItems are called here, before a derived constructor body
            /// runs, so their overrides must not depend on fields that body sets.
            /// </summary>
            protected ItemsChanger(FChangeItem parent, T start)
            {
                ba = parent;
                ba.Text = nameItemToShow;
                ba.label1.Text = "שם ה" + nameItemToShow;
                refresh(start);
                // refresh selects index 0 when start is missing, so a selection alone is not
                // enough. A default start with three items still leaves the form in new mode.
                if (sourceItems.SelectedIndex >= 0 && !EqualityComparer<T>.Default.Equals(start, default(T)))
                    ba.RBmodify.Checked = true;
                // Run once by hand to set visibility, button text and fields for the starting
                // mode. The handlers are attached afterwards, so the selection made in refresh
                // does not fire them.
                RBnew_CheckedChanged(null, EventArgs.Empty);
                ba.RBnew.CheckedChanged += RBnew_CheckedChanged;
                sourceItems.SelectedValueChanged += sourceItems_SelectedValueChanged;
                ba.Bok.Click += Bok_Click;
                ba.Bdelete.Click += Bdelete_Click;
            }

            /// <summary>
            /// הפריט הנבחר ברשימה, או ברירת המחדל כשאין
            /// </summary>
            public T ItemFromSource()
            {
                // Reads the bound list by index. A null DataSource or no selection gives
                // default(T).
                IList source = sourceItems.DataSource as IList;
                return source == null || sourceItems.SelectedIndex < 0 ? default(T) : (T)source[sourceItems.SelectedIndex];
            }

            protected abstract ListControl sourceItems { get; }
            protected abstract IEnumerable<T> items { get; }
            protected abstract void ClearItemFromForm();
            protected abstract void ItemToForm(T item);
            public abstract string nameItemToShow { get; }
            /// <summary>
            /// בונה את הפריט מהטופס; זורק ChangeItemException כשחסר או שגוי
            /// </summary>
            protected abstract T ItemFromForm(T oldItem);
            protected abstract bool ChangeItem(T newItem, T oldItem);
            protected virtual bool InsertToList(T newItem) { return true; }
            protected virtual bool DeleteFromList(T Item) { return false; }

            /// <summary>
            /// נקרא אחרי שהרשימה השתנתה
            /// </summary>
            protected virtual void listChanged(T select)
            {
                refresh(select);
            }

            void refresh(T select)
            {
                // DataSource is cleared before binding the fresh snapshot so the control rebinds.
                // IndexOf uses Equals.
                List<T> list = items.ToList();
                int index = list.IndexOf(select);
                sourceItems.DataSource = null;
                sourceItems.DataSource = list;
                // select found at 3 gives 3. Not found in a 5-item list gives 0. An empty list
                // gives -1.
                sourceItems.SelectedIndex = index < 0 && list.Count > 0 ? 0 : index;
            }

            void RBnew_CheckedChanged(object sender, EventArgs e)
            {
                // The list and Delete are usable only in modify mode.
                sourceItems.Visible = ba.Bdelete.Enabled = modeChange;
                ba.Bok.Text = modeChange ? "שנה" : "הוסף";
                sourceItems_SelectedValueChanged(sender, e);
            }

            void sourceItems_SelectedValueChanged(object sender, EventArgs e)
            {
                // New mode clears the fields on every change. Modify mode with no selection leaves
                // them as they are.
                if (!modeChange)
                    ClearItemFromForm();
                else if (sourceItems.SelectedIndex >= 0)
                    ItemToForm(ItemFromSource());
            }

            void Bok_Click(object sender, EventArgs e)
            {
                try
                {
                    // Checks run in order: selection, non-blank name, then ItemFromForm, which may
                    // throw for its own fields.
                    if (modeChange && sourceItems.SelectedIndex < 0)
                        throw new ChangeItemException("לא נבחר " + nameItemToShow, sourceItems);
                    if (ba.TBname.Text.Trim() == "")
                        throw new ChangeItemException("לא נכתב שם ל" + nameItemToShow, ba.TBname);
                    T oldItem = modeChange ? ItemFromSource() : default(T);
                    T newItem = ItemFromForm(oldItem);
                    // A false result returns quietly, with no message and no refresh.
                    if (!(modeChange ? ChangeItem(newItem, oldItem) : InsertToList(newItem)))
                        return;
                    // Reselects newItem if the list holds it, or else oldItem, which covers a
                    // change made in place on the old object. Switching to modify mode then fires
                    // RBnew_CheckedChanged if the mode changed, loading the selection.
                    listChanged(items.Contains(newItem) ? newItem : oldItem);
                    ba.RBmodify.Checked = true;
                }
                catch (ChangeItemException ex)
                {
                    ex.ShowMessage();
                    ex.focus.Focus();
                }
            }

            void Bdelete_Click(object sender, EventArgs e)
            {
                // Refreshing with default(T) selects the first remaining item, or none.
                if (sourceItems.SelectedIndex >= 0 && DeleteFromList(ItemFromSource()))
                    listChanged(default(T));
            }

            /// <summary>
            /// פריט חסר או שגוי בטופס
            /// </summary>
            public class ChangeItemException : Exception
            {
                /// <summary>
                /// הפקד שבו השגיאה
                /// </summary>
                public Control focus { get; private set; }

                /// <summary>
                /// focus is the control that Bok_Click focuses after showing the message.
                /// </summary>
                public ChangeItemException(string message, Control focus)
                    : base(message)
                {
                    this.focus = focus;
                }
            }
        }
    }
}
