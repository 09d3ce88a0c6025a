/*
 * Lets the user pick a day and a month, without a year, from either the Hebrew or the Gregorian
 * calendar, plus an optional weekday. Each of the three values is 1-based, and 0 means nothing is
 * picked. The checkbox and adarA rebuild the day and month lists through items(), which keeps the
 * earlier picks and cuts them down to fit the new lists.
 */
using System;
using System.Windows.Forms;

namespace HebrewDate.Jalterel
{
    /// <summary>
    /// UserControl that picks a day and a month of every year, and a day of the week after it
    /// בחירת יום וחודש בשנה עברית או לועזית, ויום בשבוע שמהם והלאה. 0 - לא נבחר
    /// </summary>
    public class TakeDate : System.Windows.Forms.UserControl
    {
        #region Field
        private System.Windows.Forms.CheckBox CBloasi;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ComboBox CBday;
        internal System.Windows.Forms.ComboBox CBmonth;
        private System.Windows.Forms.ComboBox CBweek;
        private bool PadarA;
        private bool PweekVisible;

        /// <summary>
        /// The weekday list starts with an empty item at index 0; items 1 to 6 take Sshabat[1] to
        /// Sshabat[6], and item 7 takes Sshabat[0].
        /// </summary>
        private void InitializeComponent()
        {
            this.CBloasi = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CBday = new System.Windows.Forms.ComboBox();
            this.CBmonth = new System.Windows.Forms.ComboBox();
            this.CBweek = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // CBloasi
            // 
            this.CBloasi.AutoSize = true;
            this.CBloasi.Location = new System.Drawing.Point(3, 3);
            this.CBloasi.Name = "CBloasi";
            this.CBloasi.TabIndex = 0;
            this.CBloasi.Text = "לועזי";
            this.CBloasi.CheckedChanged += new System.EventHandler(this.CBloasi_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(82, 32);
            this.label1.Name = "label1";
            this.label1.Text = "יום";
            // 
            // CBday
            // 
            this.CBday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBday.Location = new System.Drawing.Point(3, 28);
            this.CBday.Name = "CBday";
            this.CBday.Size = new System.Drawing.Size(75, 21);
            this.CBday.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(82, 59);
            this.label2.Name = "label2";
            this.label2.Text = "חודש";
            // 
            // CBmonth
            // 
            this.CBmonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBmonth.Location = new System.Drawing.Point(3, 55);
            this.CBmonth.Name = "CBmonth";
            this.CBmonth.Size = new System.Drawing.Size(75, 21);
            this.CBmonth.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(82, 86);
            this.label3.Name = "label3";
            this.label3.Text = "מיום";
            // 
            // CBweek
            // 
            this.CBweek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBweek.Location = new System.Drawing.Point(3, 82);
            this.CBweek.Name = "CBweek";
            this.CBweek.Size = new System.Drawing.Size(75, 21);
            this.CBweek.TabIndex = 3;
            this.CBweek.Items.Add("");
            for (int i = 1; i <= 7; i++)
                this.CBweek.Items.Add(date.Sshabat[i % 7]);
            // 
            // TakeDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CBloasi);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CBday);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CBmonth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CBweek);
            this.Name = "TakeDate";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(133, 109);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Prop
        public TakeDate()
        {
            InitializeComponent();
            // The lists must be filled before Clear sets their indexes.
            items();
            weekVisible = true;
            Clear();
        }

        /// <summary>
        /// היום בחודש, 0 - לא נבחר
        /// </summary>
        [System.ComponentModel.Category("date")]
        public int day
        {
            // No selection is index -1, which reads as 0.
            get { return CBday.SelectedIndex + 1; }
            // Setting 0 gives index -1 and clears the selection.
            set { CBday.SelectedIndex = value - 1; }
        }

        /// <summary>
        /// החודש: לועזי מינואר, עברי מניסן ו-13 אדר א'. 0 - לא נבחר
        /// </summary>
        [System.ComponentModel.Category("date")]
        public int month
        {
            get { return CBmonth.SelectedIndex + 1; }
            set { CBmonth.SelectedIndex = value - 1; }
        }

        /// <summary>
        /// היום בשבוע שמהתאריך והלאה: 1 ראשון עד 7 שבת, 0 - ללא
        /// </summary>
        [System.ComponentModel.Category("date")]
        public int dayOfWeek
        {
            // The empty item at index 0 and no selection both read as 0.
            get { return Math.Max(CBweek.SelectedIndex, 0); }
            set { CBweek.SelectedIndex = value; }
        }

        /// <summary>
        /// האם התאריך לועזי
        /// </summary>
        [System.ComponentModel.Category("date")]
        public bool loasi
        {
            get { return CBloasi.Checked; }
            set { CBloasi.Checked = value; }
        }

        /// <summary>
        /// האם אדר א' ברשימת החודשים העבריים
        /// </summary>
        [System.ComponentModel.Category("date")]
        public bool adarA
        {
            get { return PadarA; }
            set
            {
                PadarA = value;
                items();
            }
        }

        /// <summary>
        /// האם ייראה היום בשבוע
        /// </summary>
        [System.ComponentModel.Category("date")]
        public bool weekVisible
        {
            get { return PweekVisible; }
            // label3 is shown or hidden together with the weekday list.
            set { CBweek.Visible = label3.Visible = PweekVisible = value; }
        }

        public void Clear()
        {
            CBday.SelectedIndex = CBmonth.SelectedIndex = -1;
            CBweek.SelectedIndex = 0;
        }
        #endregion

        private void items()
        {
            // Read before clearing, since clearing the items resets each selection.
            int oldDay = day, oldMonth = month;
            CBday.Items.Clear();
            // Gregorian days go up to 31 and are shown as numbers; Hebrew days go up to 30 and are
            // shown with date.gimatria.
            for (int i = 1; i <= (loasi ? 31 : 30); i++)
                CBday.Items.Add(loasi ? i.ToString() : date.gimatria(i));
            CBmonth.Items.Clear();
            // 13 Hebrew months appear only when adarA is set and the calendar is Hebrew.
            for (int i = 1; i <= (loasi || !adarA ? 12 : 13); i++)
                CBmonth.Items.Add(loasi ? date.ShodeshLoasi[i] : date.mShodesh[i == 13 ? 13 : (i + 5) % 12 + 1]);
            // Example: day 31 becomes 30 when switching to Hebrew; 0 stays 0 and leaves nothing
            // picked.
            day = Math.Min(oldDay, CBday.Items.Count);
            month = Math.Min(oldMonth, CBmonth.Items.Count);
        }

        private void CBloasi_CheckedChanged(object sender, EventArgs e)
        {
            // Switching calendars only rebuilds the lists; the numbers picked are kept where they
            // fit.
            items();
        }
    }
}
