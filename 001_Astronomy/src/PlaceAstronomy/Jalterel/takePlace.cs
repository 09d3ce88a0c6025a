/*
 * A Windows Forms control for choosing a place. A combo box lists entries from place.places,
 * filtered by the two radio buttons according to each place's houl flag, and a button opens a
 * place-editing dialog. Every live control is kept in a static list, so refreshList can refill
 * every control after places are added or deleted. When changeFixPlace is set, a new selection is
 * written back to place.fix_place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PlaceAstronomy;
using dateAstronomy.Jalterel;

namespace PlaceAstronomy.Jalterel
{
    /// <summary>
    /// בקרה לבחירת מקום ע"י המשתמש
    /// </summary>
    public class takePlace : UserControl
    {
        /// <summary>
        /// Each control is added here by its constructor and removed in Dispose; refreshList walks
        /// this list.
        /// </summary>
        static List<takePlace> instances = new List<takePlace>();
        private System.ComponentModel.IContainer components = null;
        private ComboBox CBplace;
        private Button ChangePlace;
        private RadioButton RBivri;
        private RadioButton RBloasi;
        /// <summary>
        /// יוצר בקרה חדשה
        /// </summary>
        public takePlace()
        {
            InitializeComponent();
            // The list is filled before selecting fix_place, and fix_place is selected only when
            // it is among the filtered items.
            refreshItems(false);
            if (CBplace.Items.Contains(place.fix_place))
                this.place = place.fix_place;
            instances.Add(this);
        }
        /// <summary>
        /// מתרחש כאשר המקום הנבחר משתנה
        /// </summary>
        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// נכונה אם כפתורי הבחירה יופיעו
        /// </summary>
        bool pRadioButtonVisible = true;
        /// <summary>
        /// נכונה אם יופיע הכפתור לבחירת מקום
        /// </summary>
        bool pChangePlaceVisible = true;
        /// <summary>
        /// נכונה אם כפתורי הבחירה יופיעו
        /// </summary>
        public bool RadioButtonVisible
        {
            get
            {
                return pRadioButtonVisible;
            }
            set
            {
                RBloasi.Visible = RBivri.Visible = pRadioButtonVisible = value;
                // Moves the combo box up when the radio buttons are hidden, and the button follows
                // 5 pixels below the combo box.
                CBplace.Top = value ? 23 : 0;
                ChangePlace.Top = CBplace.Bottom + 5;
                // Refills the list, because the filter by houl applies only while the radio
                // buttons are visible.
                refreshItems(false);
            }
        }
        /// <summary>
        /// נכונה אם יופיע הכפתור לבחירת מקום
        /// </summary>
        public bool ChangePlaceVisible
        {
            get
            {
                return pChangePlaceVisible;
            }
            set
            {
                ChangePlace.Visible = pChangePlaceVisible = value;
            }
        }
        /// <summary>
        /// נכונה אם טופס בחירת המקום יכלול גם הגדרות אופק
        /// </summary>
        public bool ChangeOfek { get; set; }
        /// <summary>
        /// נכונה אם בחירת מקום תשנה את מקום ברירת המחדל
        /// </summary>
        public bool changeFixPlace { get; set; }
        /// <summary>
        /// המקום הנבחר ע"י המשתמש, אפשר גם לקבוע
        /// </summary>
        public place place
        {
            get
            {
                // Looks the item up by its text in place.places, so the result is the place stored
                // under that key, or null when nothing is selected or the key is absent.
                if (CBplace.SelectedItem != null && place.places.ContainsKey(CBplace.SelectedItem.ToString()))
                    return place.places[CBplace.SelectedItem.ToString()];
                else
                    return null;
            }
            set
            {
                if (RadioButtonVisible&&value!=null)
                    RBivri.Checked = !(RBloasi.Checked = value.houl);
                CBplace.SelectedItem = value;
            }
        }
        /// <summary>
        /// נתוני האירוע של טופס בחירת המקומות
        /// </summary>
        public class placeEventargs : EventArgs
        {
            /// <summary>
            /// הערך שהוחזר מטופס בחירת המקומות
            /// </summary>
            public DialogResult result { get; set; }
        }
        /// <summary>
        /// תיאור אירוע של טופס בחירת המקומות
        /// </summary>
        public delegate void EventHandlerPlace(object sender, placeEventargs e);
        /// <summary>
        /// מתרחש כאשר נלחץ הכפתור לשינוי מקום
        /// </summary>
        public event EventHandlerPlace buttonChangeClick;
        /// <summary>
        /// משחרר את המשאבים
        /// </summary>
        /// <param name="disposing">אמת אם יש לשחרר משאבים מנוהלים; אחרת שקר</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Removes the control from the static list, so refreshList no longer touches a
            // disposed control.
            instances.Remove(this);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CBplace = new System.Windows.Forms.ComboBox();
            this.ChangePlace = new System.Windows.Forms.Button();
            this.RBivri = new System.Windows.Forms.RadioButton();
            this.RBloasi = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // CBplace
            // 
            this.CBplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBplace.FormattingEnabled = true;
            this.CBplace.Location = new System.Drawing.Point(0, 23);
            this.CBplace.Name = "CBplace";
            this.CBplace.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CBplace.Size = new System.Drawing.Size(178, 21);
            this.CBplace.TabIndex = 49;
            this.CBplace.SelectedIndexChanged += new System.EventHandler(this.CBplace_SelectedIndexChanged);
            // 
            // ChangePlace
            // 
            this.ChangePlace.Location = new System.Drawing.Point(44, 50);
            this.ChangePlace.Name = "ChangePlace";
            this.ChangePlace.Size = new System.Drawing.Size(83, 26);
            this.ChangePlace.TabIndex = 50;
            this.ChangePlace.Text = "בחירת מקום";
            this.ChangePlace.UseVisualStyleBackColor = true;
            this.ChangePlace.Click += new System.EventHandler(this.ChangePlace_Click);
            // 
            // RBivri
            // 
            this.RBivri.AutoSize = true;
            this.RBivri.Checked = true;
            this.RBivri.Location = new System.Drawing.Point(133, 3);
            this.RBivri.Name = "RBivri";
            this.RBivri.Size = new System.Drawing.Size(43, 17);
            this.RBivri.TabIndex = 51;
            this.RBivri.TabStop = true;
            this.RBivri.Text = "א\"י";
            this.RBivri.UseVisualStyleBackColor = true;
            this.RBivri.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // RBloasi
            // 
            this.RBloasi.AutoSize = true;
            this.RBloasi.Location = new System.Drawing.Point(78, 3);
            this.RBloasi.Name = "RBloasi";
            this.RBloasi.Size = new System.Drawing.Size(49, 17);
            this.RBloasi.TabIndex = 52;
            this.RBloasi.Text = "חו\"ל";
            this.RBloasi.UseVisualStyleBackColor = true;
            // 
            // takePlace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RBloasi);
            this.Controls.Add(this.RBivri);
            this.Controls.Add(this.ChangePlace);
            this.Controls.Add(this.CBplace);
            this.Name = "takePlace";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(179, 79);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void CBplace_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes to fix_place only when the setting is on and the name actually differs.
            if (changeFixPlace && this.place != null && place.fix_place.name != this.place.name)
                place.fix_place = this.place;
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(sender, e);
        }

        private void ChangePlace_Click(object sender, EventArgs e)
        {
            // ChangeOfek picks the dialog that also includes horizon settings. ShowDialog blocks
            // until the dialog closes, and its result is then passed to buttonChangeClick.
            FChangePlace fc = ChangeOfek ? new FChangePlaceOfek(place) : new FChangePlace(place);
            DialogResult res = fc.inForm().ShowDialog();
            if (buttonChangeClick != null)
                buttonChangeClick(sender, new placeEventargs() { result = res });
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            refreshItems(false);
        }
        /// <summary>
        /// מרענן את הרשימה כאשר מקום נמחק או נוצר
        /// </summary>
        public static void refreshList(bool New)
        {
            place select = null;
            // When New is true, every control is moved to fix_place, found by its text; otherwise
            // each control keeps its own current selection.
            if (New)
                place.places.TryGetValue(place.fix_place.ToString(), out select);
            place currentSelect;
            foreach (takePlace instance in instances)
            {
                currentSelect = select == null ? instance.place : select;
                instance.refreshItems(true);
                // Restores the selection only when the place is still among this control's
                // filtered items.
                if (currentSelect != null && instance.CBplace.Items.Contains(currentSelect))
                    instance.place = currentSelect;
            }
        }

        private void refreshItems(bool Reindex)
        {
            CBplace.RightToLeft = RBivri.Checked ? RightToLeft.Yes : RightToLeft.No;
            // Keeps the current selection, or fix_place when nothing is selected, so it can be
            // reselected after the refill.
            place cur = place == null ? place.fix_place : place;
            place[] items;
            if (RadioButtonVisible)
            {
                // When both radio buttons have the same state, there is no filter to apply, so the
                // list is left unchanged.
                if (RBivri.Checked == RBloasi.Checked)
                    return;
                // With RBivri checked, only places whose houl is false are kept; with RBloasi
                // checked, only places whose houl is true are kept.
                items = (from p in place.places.Values
                        where RBivri.Checked != p.houl
                        select p).ToArray();
            }
            else items = (from p in place.places.Values
                         select p).ToArray();
            if (Reindex)
            {
                // The refill for refreshList: the items go through SetItems, and then the earlier
                // place is reselected when it is present.
                CBplace.SetItems(items);
                if (CBplace.Items.Contains(cur))
                    place = cur;
            }
            else
            {
                // Replaces the items directly and leaves the selection to the caller.
                CBplace.Items.Clear();
                CBplace.Items.AddRange(items);
            }
        }
        /// <summary>
        /// מחזיר את קלפוס המקומות
        /// </summary>
        /// <param name="t">הבקרה</param>
        /// <returns>קלפוס המקומות שבבקרה</returns>
        public static implicit operator ComboBox(takePlace t)
        {
            // Lets callers use the control wherever a ComboBox is expected, by exposing the inner
            // combo box.
            return t.CBplace;
        }
    }
}
