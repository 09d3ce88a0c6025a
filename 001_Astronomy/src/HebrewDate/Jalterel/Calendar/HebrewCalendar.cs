/*
 * Lays out one month of either the Hebrew or the civil calendar in a grid of MishbetsetDate cells
 * and builds display names for it. Setting time snaps to the first of the month, fills cells in
 * order from that day's weekday, and records the filled cells in yemeyHahodesh. month, Shana,
 * changeMonth, changeYear and changeStyle all go through that setter. ivri picks the calendar that
 * firstDate, month and year are read in. The cells must exist, which InitializeComponent ensures,
 * before time is set.
 */
using System.Windows.Forms;
using Loasi = HebrewDate.Loasi;
namespace HebrewDate.Jalterel.Calendar
{
    public class HebrewCalendar
    {



        /// <summary>
        /// 6 rows of 7 give 42 cells, enough for 31 days that start after six blank cells (6 + 31 =
        /// 37).
        /// </summary>
        private const int RowCount = 6, ColumnCount = 7;
        /// <summary>
        /// Filled cells in day order, where index k is day k + 1. Only the first maxcount entries
        /// belong to the month shown.
        /// </summary>
        protected MishbetsetDate[] yemeyHahodesh;
        /// <summary>
        /// Indexed [column, row], meaning [weekday position, week].
        /// </summary>
        private MishbetsetDate[,] pyamim; public MishbetsetDate[,] yamim { get { return pyamim; } protected set { pyamim = value; } }
        private bool pivri; public bool ivri { get { return pivri; } protected set { pivri = value; } }
        /// <summary>
        /// Number of days in the month shown; lastDate reads index maxcount - 1.
        /// </summary>
        private int pmaxcount; public int maxcount { get { return pmaxcount; } protected set { pmaxcount = value; } }
        /// <summary>
        /// This constructor is to design mode
        /// </summary>
        public HebrewCalendar( )
        {
            InitializeComponent();
        }

        /// <summary>
        /// The normal constructor
        /// </summary>
        /// <param name="theDate">the date form we take the month and the year to show</param>
        public HebrewCalendar(date theDate):this()
        {
            firstDate = theDate;
            // A shift of zero re-sets time to the first of the same month, which fills the grid.
            changeMonth(0);
      
        }

        /// <summary>
        /// Cells come from the virtual newMishbetsetDate, so a subclass can supply its own cell
        /// type.
        /// </summary>
        private void InitializeComponent()
        {
            ivri = true;
            this.yamim = new MishbetsetDate[ColumnCount, RowCount];
          
            yemeyHahodesh = new MishbetsetDate[31];
            for (int i = 0; i < RowCount; i++)
            {
                for (int j = 0; j < ColumnCount; j++)
                    yamim[j, i] = newMishbetsetDate();

            }
        }

        protected virtual MishbetsetDate newMishbetsetDate()
        { return new MishbetsetDate(); }

        /// <summary>
        /// change the date to show
        /// </summary>
        public date time
        {
            get { return firstDate; }
            set
            {
                #region set firstDate

                if (ivri)
                {
                    firstDate = new date(1, value.hodesh, value.shana);
                    // Hebrew months have 29 or 30 days, chosen by date.haser on the running month
                    // number.
                    maxcount = date.haser(value.num_hodesh) ? 29 : 30;
                }
                else
                {
                    // In civil mode the setter needs value to be a dateLoasi, or the cast throws.
                    var d = (Loasi.dateLoasi)value;
                    d = new Loasi.dateLoasi(1, d.month, d.year);
                    firstDate = d;
                    maxcount = Loasi.dateLoasi.daysInMonth(d.month, d.year);
                }
                #endregion
                // value becomes a cursor one day before the first, so each += 1 below lands on the
                // next day. Day 1 goes in the column equal to the preceding day's yom_shavoua. For
                // example, 3 clears columns 0 to 2 of row 0.
                value = firstDate + -1;
                int FirstDayOfWeek = value.yom_shavoua;

                int k = 0;

                for (int j = 0; j < RowCount; j++)
                {
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        // Cells before day 1 in the first row, and all cells after maxcount days,
                        // are cleared.
                        if (k >= maxcount || (j == 0 && i < FirstDayOfWeek))
                            yamim[i, j].batelDate();
                        else
                        {
                            // Example: a 30-day month starting in column 3 puts day 30 at linear
                            // cell 32, which is row 4, column 4. The rest of the grid is cleared.
                            yemeyHahodesh[k++] = yamim[i, j];
                            yamim[i, j].shayehDate(value += 1);
                        }
                    }
                }
            }
        }

        public byte month
        {
            get { return ivri ? firstDate.hodesh : ((Loasi.dateLoasi)firstDate).month; }
            // The setter passes the difference, so changeMonth moves relative to the current
            // month; Shana does the same through changeYear.
            set { changeMonth(value - month); }

        }

        public int Shana
        {
            get { return ivri ? firstDate.shana : ((Loasi.dateLoasi)firstDate).year; }
            set { changeYear(value - Shana); }
        }

        public virtual void changeMonth(int shinuy)
        {
            // Hebrew shifts the running month number num_hodesh. Civil passes month + shinuy with
            // the current year straight to the dateLoasi constructor.
            if (ivri)
                time = new date(1, time.num_hodesh + shinuy);
            else
                time = new Loasi.dateLoasi(1, month + shinuy, Shana);
        }

        public virtual void changeYear(int shinuy)
        {
            if (ivri)
            {
                int hodesh = firstDate.hodesh;
                if (hodesh > (date.meuberet(firstDate.shana) ? 6 : 5)) // from Adar II (Adar in a common year) on, Adar I is kept as Adar
                    hodesh += (date.meuberet(firstDate.shana + shinuy) ? 1 : 0) - (date.meuberet(firstDate.shana) ? 1 : 0);
                // Example: month 8 of a leap year moved to a common year becomes 8 + 0 - 1 = 7,
                // while month 5 stays 5.
                time = new date(1, hodesh, firstDate.shana + shinuy);
            }
            else
                time = new Loasi.dateLoasi(1,month, Shana + shinuy);
        }



        private date pfirstDate; protected date firstDate { get { return pfirstDate; } set { pfirstDate = value; } }
        protected date lastDate
        {
            get
            {
                // Valid only after time has filled yemeyHahodesh.
                return yemeyHahodesh[maxcount - 1].theDate;

            }
        }

        private int numMonth(bool ivri, date d)
        {
            if (ivri)
                return d.num_hodesh;
            else return ((Loasi.dateLoasi)d).month;
        }

        private int num_shana(bool ivri, date d)
        {
    
            // Drops the thousands before gimatria, so 5784 becomes 784.
            if (ivri)
                return d.shana%1000;
            else return ((Loasi.dateLoasi)d).year;
        }

        private string nameMonth(bool ivri, date d)
        {
            if (ivri)
                return date.Shodesh(numMonth(ivri, d));
            else return date.ShodeshLoasi[numMonth(ivri, d)];
         
        }

        private string nameYear(bool ivri, date d)
        {
            if (ivri)
                return date.gimatria(num_shana(ivri, d), true);
            else return num_shana(ivri, d).ToString();

        }

        private string name(bool IvriNow)
        {
            string m = nameMonth(IvriNow,firstDate) + " ";
            string s = nameYear(IvriNow, firstDate);
            // When names are asked for in the other calendar, the grid can span two of its months.
            // The result is then "M1 - M2 Y1" within one year, or "M1 Y1 - M2 Y2" across years.
            if (IvriNow!=ivri && numMonth(IvriNow, firstDate)!=numMonth(IvriNow,lastDate))
            {
                string m2 = "- "+nameMonth(IvriNow, lastDate) + " ";
               
                if (num_shana(IvriNow, firstDate) == num_shana(IvriNow, lastDate))
                {
                    m += m2;
                }
                else
                    s += " " + m2 + nameYear(IvriNow, lastDate);
            }
            return m + s;
        }

        public string NameLoasi { get { return name(false); } }

        public string NameIvri { get { return name(true); } }

        public void changeStyle(bool ivri)
        {
            // Rebuilds the grid in the newly chosen calendar.
            this.ivri = ivri;
            changeMonth(0);
        }
    }
}
