/*
 * Shows one month as a grid of day cells with the month's Hebrew and foreign names above it, over
 * a HebrewCalendar object that holds the displayed month. The constructor builds a 7-by-6 grid of
 * cells, one per entry of luah.yamim, and lays it out right to left under a row of weekday labels.
 * The buttons and the checkbox call changeMonth, changeYear or changeStyle. Each of these first
 * moves luah and then calls refresh, which rewrites both names and asks every cell to redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HebrewDate.Jalterel.Calendar
{
    /// <summary>
    /// לוח חודש: ימי החודש בתאים, שם החודש העברי והלועזי, ומעבר בין חודשים ושנים
    /// </summary>
    public class JaltereltHebrewCalendar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Top1 is the y where the first row of cells starts; the weekday labels take the 20 pixels
        /// above it.
        /// </summary>
        private const int RowCount = 6, ColumnCount = 7, Top1 = 64;
        protected HebrewCalendar luah;
        protected JalterelMishbetsetDate[,] taim;
        protected System.Windows.Forms.Label LnameIvri;
        protected System.Windows.Forms.Label LnameLoasi;
        protected System.Windows.Forms.Button BprevYear;
        protected System.Windows.Forms.Button BprevMonth;
        protected System.Windows.Forms.Button BnextMonth;
        protected System.Windows.Forms.Button BnextYear;
        protected System.Windows.Forms.CheckBox Cloasi;

        public JaltereltHebrewCalendar()
            : this(date.today)
        {
        }

        public JaltereltHebrewCalendar(date theDate)
        {
            InitializeComponent();
            luah = new HebrewCalendar(theDate);
            // Indexed [column, row], matching luah.yamim, so the cell at [i, j] is bound to day
            // [i, j].
            taim = new JalterelMishbetsetDate[ColumnCount, RowCount];
            for (int i = 0; i < ColumnCount; i++)
                for (int j = 0; j < RowCount; j++)
                {
                    taim[i, j] = new JalterelMishbetsetDate(luah.yamim[i, j], this);
                    // Column 0 goes at the right edge: with 100-pixel cells, column 0 sits at x
                    // 600 and column 6 at x 0, which suits a right-to-left week.
                    taim[i, j].Location = new Point((ColumnCount - 1 - i) * taim[i, j].Width, Top1 + j * taim[i, j].Height);
                    Controls.Add(taim[i, j]);
                }
            Size taSize = taim[0, 0].Size;
            for (int i = 0; i < ColumnCount; i++)
            {
                Label yom = new Label();
                // Column i shows Sshabat[(i + 1) % 7], so column 0 shows entry 1 and column 6
                // wraps to entry 0.
                yom.Text = date.Sshabat[(i + 1) % 7];
                yom.TextAlign = ContentAlignment.MiddleCenter;
                yom.SetBounds((ColumnCount - 1 - i) * taSize.Width, Top1 - 20, taSize.Width, 20);
                Controls.Add(yom);
            }
            // Replaces the designer size so the control fits exactly the 7 columns and 6 rows
            // below Top1.
            Size = new Size(ColumnCount * taSize.Width, Top1 + RowCount * taSize.Height);
            // InitializeComponent leaves both name labels empty; this first refresh fills them and
            // the cells.
            refresh();
        }

        /// <summary>
        /// התאים והשמות לפי החודש המוצג
        /// </summary>
        public virtual void refresh()
        {
            LnameIvri.Text = luah.NameIvri;
            LnameLoasi.Text = luah.NameLoasi;
            // Cells are created once in the constructor and never rebuilt; a change of month only
            // redraws them.
            foreach (JalterelMishbetsetDate ta in taim)
                ta.refresh();
        }

        public void changeMonth(int shinuy)
        {
            luah.changeMonth(shinuy);
            refresh();
        }

        public void changeYear(int shinuy)
        {
            luah.changeYear(shinuy);
            refresh();
        }

        public void changeStyle(bool ivri)
        {
            luah.changeStyle(ivri);
            refresh();
        }

        private void BprevYear_Click(object sender, EventArgs e) { changeYear(-1); }
        private void BprevMonth_Click(object sender, EventArgs e) { changeMonth(-1); }
        private void BnextMonth_Click(object sender, EventArgs e) { changeMonth(1); }
        private void BnextYear_Click(object sender, EventArgs e) { changeYear(1); }
        /// <summary>
        /// A checked box passes false, so the foreign style is used while it is ticked.
        /// </summary>
        private void Cloasi_CheckedChanged(object sender, EventArgs e) { changeStyle(!Cloasi.Checked); }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LnameIvri = new System.Windows.Forms.Label();
            this.LnameLoasi = new System.Windows.Forms.Label();
            this.BprevYear = new System.Windows.Forms.Button();
            this.BprevMonth = new System.Windows.Forms.Button();
            this.BnextMonth = new System.Windows.Forms.Button();
            this.BnextYear = new System.Windows.Forms.Button();
            this.Cloasi = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // BprevYear
            // 
            this.BprevYear.Location = new System.Drawing.Point(697, 3);
            this.BprevYear.Name = "BprevYear";
            this.BprevYear.Size = new System.Drawing.Size(80, 36);
            this.BprevYear.Text = "שנה קודמת";
            this.BprevYear.Click += new System.EventHandler(this.BprevYear_Click);
            // 
            // BprevMonth
            // 
            this.BprevMonth.Location = new System.Drawing.Point(611, 3);
            this.BprevMonth.Name = "BprevMonth";
            this.BprevMonth.Size = new System.Drawing.Size(80, 36);
            this.BprevMonth.Text = "חודש קודם";
            this.BprevMonth.Click += new System.EventHandler(this.BprevMonth_Click);
            // 
            // LnameIvri
            // 
            this.LnameIvri.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.LnameIvri.Location = new System.Drawing.Point(266, 0);
            this.LnameIvri.Name = "LnameIvri";
            this.LnameIvri.Size = new System.Drawing.Size(339, 24);
            this.LnameIvri.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LnameLoasi
            // 
            this.LnameLoasi.Location = new System.Drawing.Point(266, 24);
            this.LnameLoasi.Name = "LnameLoasi";
            this.LnameLoasi.Size = new System.Drawing.Size(339, 18);
            this.LnameLoasi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BnextMonth
            // 
            this.BnextMonth.Location = new System.Drawing.Point(180, 3);
            this.BnextMonth.Name = "BnextMonth";
            this.BnextMonth.Size = new System.Drawing.Size(80, 36);
            this.BnextMonth.Text = "חודש הבא";
            this.BnextMonth.Click += new System.EventHandler(this.BnextMonth_Click);
            // 
            // BnextYear
            // 
            this.BnextYear.Location = new System.Drawing.Point(94, 3);
            this.BnextYear.Name = "BnextYear";
            this.BnextYear.Size = new System.Drawing.Size(80, 36);
            this.BnextYear.Text = "שנה הבאה";
            this.BnextYear.Click += new System.EventHandler(this.BnextYear_Click);
            // 
            // Cloasi
            // 
            this.Cloasi.Location = new System.Drawing.Point(3, 3);
            this.Cloasi.Name = "Cloasi";
            this.Cloasi.Size = new System.Drawing.Size(85, 36);
            this.Cloasi.Text = "לועזי";
            this.Cloasi.CheckedChanged += new System.EventHandler(this.Cloasi_CheckedChanged);
            // 
            // JaltereltHebrewCalendar
            // 
            this.Controls.Add(this.LnameIvri);
            this.Controls.Add(this.LnameLoasi);
            this.Controls.Add(this.BprevYear);
            this.Controls.Add(this.BprevMonth);
            this.Controls.Add(this.BnextMonth);
            this.Controls.Add(this.BnextYear);
            this.Controls.Add(this.Cloasi);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.Name = "JaltereltHebrewCalendar";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(777, 544);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
