/*
 * Abstract picker made of three read-only DomainUpDown lists for year, month and day; subclasses
 * supply the strings, month lengths and widths. Each list holds its values from last to first, so
 * the value is Items.Count - 1 - SelectedIndex. Every list also carries an extra item at each end.
 * Stepping onto an end item rolls the date over into the next or previous month or year. The flag
 * al_tiga_bedate stops the list handlers from re-entering while the code refills or reselects
 * lists. dateChanged is raised only while that flag is clear.
 */
using System;
using System.Windows.Forms;

namespace HebrewDate.Jalterel.DatePicker
{
    /// <summary>
    /// UserControl that picks the day, month and year
    /// בחירת תאריך: יום, חודש ושנה. בכל רשימה פריט בכל קצה שמעביר לחודש או לשנה הסמוכים
    /// </summary>
    public abstract class datePicker : System.Windows.Forms.UserControl
    {
        #region Field
        private System.Windows.Forms.DomainUpDown Tyom;
        protected System.Windows.Forms.DomainUpDown Thodesh;
        private System.Windows.Forms.DomainUpDown Tshana;

        /// <summary>
        /// השנה
        /// </summary>
        protected int shana;
        /// <summary>
        /// מספר החודשים בשנה
        /// </summary>
        protected int oreh_shana;
        /// <summary>
        /// לא לטפל בשינוי ברשימות
        /// </summary>
        protected bool al_tiga_bedate;
        /// <summary>
        /// Backing field for LongDate; items_shana runs again whenever it is set.
        /// </summary>
        private bool PLongDate;

        private void InitializeComponent()
        {
            this.Tyom = new System.Windows.Forms.DomainUpDown();
            this.Thodesh = new System.Windows.Forms.DomainUpDown();
            this.Tshana = new System.Windows.Forms.DomainUpDown();
            this.SuspendLayout();
            // 
            // Tshana
            // 
            this.Tshana.Location = new System.Drawing.Point(0, 3);
            this.Tshana.Name = "Tshana";
            this.Tshana.ReadOnly = true;
            this.Tshana.Size = new System.Drawing.Size(widthShana, 20);
            this.Tshana.TabIndex = 2;
            this.Tshana.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Tshana.SelectedItemChanged += new System.EventHandler(this.shana_SelectedItemChanged);
            // 
            // Thodesh
            // 
            this.Thodesh.Location = new System.Drawing.Point(widthShana, 3);
            this.Thodesh.Name = "Thodesh";
            this.Thodesh.ReadOnly = true;
            this.Thodesh.Size = new System.Drawing.Size(widthHodesh, 20);
            this.Thodesh.TabIndex = 1;
            this.Thodesh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Thodesh.SelectedItemChanged += new System.EventHandler(this.hodesh_SelectedItemChanged);
            // 
            // Tyom
            // 
            this.Tyom.Location = new System.Drawing.Point(widthShana + widthHodesh, 3);
            this.Tyom.Name = "Tyom";
            this.Tyom.ReadOnly = true;
            this.Tyom.Size = new System.Drawing.Size(44, 20);
            this.Tyom.TabIndex = 0;
            this.Tyom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Tyom.SelectedItemChanged += new System.EventHandler(this.yom_SelectedItemChanged);
            // 
            // datePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tyom);
            this.Controls.Add(this.Thodesh);
            this.Controls.Add(this.Tshana);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "datePicker";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(widthShana + widthHodesh + 44, 26);
            this.ResumeLayout(false);
        }
        #endregion

        #region Prop
        protected datePicker()
            : this(date.today)
        {
        }

        protected datePicker(date d)
        {
            InitializeComponent();
            // Goes through the abstract time setter, which fills all three lists for the first
            // date.
            time = d;
        }

        /// <summary>
        /// האם יוצג מספר שנים ארוך
        /// </summary>
        [System.ComponentModel.Category("time"),
        System.ComponentModel.Description("האם יוצג מספר שנים ארוך")]
        public bool LongDate
        {
            get { return PLongDate; }
            set
            {
                PLongDate = value;
                items_shana();
            }
        }

        /// <summary>
        /// מספר הימים של התאריך
        /// </summary>
        [System.ComponentModel.Category("time")]
        public int numDays
        {
            get { return time.days; }
            // Builds a date from a day count and sends it through the time setter, so the lists
            // and the event are handled there.
            set { time = new date(value); }
        }

        /// <summary>
        /// התאריך
        /// </summary>
        [System.ComponentModel.Category("time")]
        public abstract date time { get; set; }

        protected int yom
        {
            // Day list for a 30-day month has 32 items: index 1 reads 30, index 30 reads 1, index
            // 0 reads 31 and index 31 reads 0. The last two are the roll-over cases.
            get { return Tyom.Items.Count - 1 - Tyom.SelectedIndex; }
            set { Tyom.SelectedIndex = Tyom.Items.Count - 1 - value; }
        }

        protected int hodesh
        {
            get { return Thodesh.Items.Count - 1 - Thodesh.SelectedIndex; }
            set
            {
                Thodesh.SelectedIndex = Thodesh.Items.Count - 1 - value;
                // Changing the month refills the day list, because month length depends on it.
                items_yom();
            }
        }

        protected abstract string stringShana(int i);
        /// <summary>
        /// שמות החודשים של השנה מהאחרון לראשון, במקומות 1 עד oreh_shana
        /// </summary>
        /// <param name="newHodesh">החודש הנבחר, מותאם לשנה החדשה</param>
        protected abstract string[] stringsHodesh(ref int newHodesh);
        protected abstract string StringYom(int i);
        protected abstract int Oreh_hodeh(int hodesh, int shana);
        protected abstract int widthShana { get; }
        protected abstract int widthHodesh { get; }
        #endregion

        #region Items
        /// <summary>
        /// בונה את רשימת השנים סביב השנה ואת רשימת החודשים שלה
        /// </summary>
        protected void items_shana()
        {
            bool al_tiga = al_tiga_bedate;
            // Saves the caller's flag and restores it at the end, since this also runs inside
            // handlers that have already set it.
            al_tiga_bedate = true;
            Tshana.SelectedIndex = -1;
            Tshana.Items.Clear();
            // Items are shana + 1, shana and shana - 1, with the middle one selected; the year
            // handler reads an index of 0 or 2 as a step of one year.
            for (int i = 1; i >= -1; i--)
                Tshana.Items.Add(stringShana(shana + i));
            Tshana.SelectedIndex = 1;
            // The month is read before the month list is cleared, because clearing resets
            // SelectedIndex.
            int newHodesh = hodesh;
            string[] hodashim = stringsHodesh(ref newHodesh);
            // The array's end slots copy the names from the far ends, so each end shows the month
            // it rolls into. A subclass may change oreh_shana in stringsHodesh, and these lines
            // use the new value.
            hodashim[0] = hodashim[oreh_shana];
            hodashim[oreh_shana + 1] = hodashim[1];
            Thodesh.SelectedIndex = -1;
            Thodesh.Items.Clear();
            foreach (string s in hodashim)
                Thodesh.Items.Add(s);
            hodesh = newHodesh;
            al_tiga_bedate = al_tiga;
        }

        private void items_yom()
        {
            // Example: moving from a 31-day month to a 28-day month, oldYom 31 becomes 28.
            int oldYom = yom, orehHodesh = Oreh_hodeh(hodesh, shana);
            Tyom.SelectedIndex = -1;
            Tyom.Items.Clear();
            // List order is the roll-over item showing 1, then orehHodesh down to 1, then the
            // roll-over item showing orehHodesh.
            Tyom.Items.Add(StringYom(1));
            for (int i = orehHodesh; i >= 1; i--)
                Tyom.Items.Add(StringYom(i));
            Tyom.Items.Add(StringYom(orehHodesh));
            yom = Math.Min(oldYom, orehHodesh);
        }

        private void changeHodesh(int newHodesh)
        {
            // Month 0 or oreh_shana + 1 comes from the list's end items. It moves the year by one,
            // refills the lists for that year, and then picks the last or first month.
            if (newHodesh < 1 || newHodesh > oreh_shana)
            {
                shana += newHodesh < 1 ? -1 : 1;
                items_shana();
                newHodesh = newHodesh < 1 ? oreh_shana : 1;
            }
            hodesh = newHodesh;
        }
        #endregion

        #region Event
        private void yom_SelectedItemChanged(object sender, EventArgs e)
        {
            if (al_tiga_bedate)
                return;
            al_tiga_bedate = true;
            // Index 0 stands for one past the last day, so the picker moves to day 1 of the next
            // month.
            if (Tyom.SelectedIndex == 0)
            {
                changeHodesh(hodesh + 1);
                yom = 1;
            }
            else if (Tyom.SelectedIndex == Tyom.Items.Count - 1)
            {
                changeHodesh(hodesh - 1);
                // After changeHodesh the day list belongs to the new month, so Count - 2 is its
                // last day.
                yom = Tyom.Items.Count - 2;
            }
            al_tiga_bedate = false;
            onChangedate(sender, this, e);
        }

        private void hodesh_SelectedItemChanged(object sender, EventArgs e)
        {
            if (al_tiga_bedate)
                return;
            al_tiga_bedate = true;
            // Re-setting the same month wraps the year when an end item was picked; otherwise it
            // just refills the days.
            changeHodesh(hodesh);
            al_tiga_bedate = false;
            onChangedate(sender, this, e);
        }

        private void shana_SelectedItemChanged(object sender, EventArgs e)
        {
            if (al_tiga_bedate)
                return;
            al_tiga_bedate = true;
            // Index 0 adds one year and index 2 subtracts one; items_shana then recentres the list
            // on the new year.
            shana += 1 - Tshana.SelectedIndex;
            items_shana();
            al_tiga_bedate = false;
            onChangedate(sender, this, e);
        }

        protected virtual void onChangedate(object sender, object parent, EventArgs e)
        {
            // Passes this as parent so listeners can tell which picker changed.
            if (dateChanged != null && !al_tiga_bedate)
                dateChanged(sender, parent, e);
        }

        /// <summary>
        /// התאריך השתנה
        /// </summary>
        [System.ComponentModel.Category("time")]
        public event timeEventHandler dateChanged;
        #endregion
    }
}
