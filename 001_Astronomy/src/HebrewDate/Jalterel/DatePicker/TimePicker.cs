/*
 * A UserControl that joins a Hebrew date picker, a civil date picker and an hour picker into one
 * day count: the Hebrew picker's days plus the hour picker's fraction of a day. The two date
 * pickers are kept equal by copying one to the other on change. The al_tiga flag is raised during
 * internal updates, so the echoed change events are ignored and timeChanged is not raised
 * mid-update. sug chooses which pickers and radio buttons appear and stacks them with
 * marginComponents spacing.
 */
using System;
using System.Windows.Forms;
using HebrewDate.DateWithHour;
using Hour;

namespace HebrewDate.Jalterel.DatePicker
{
    public partial class TimePicker : UserControl
    {
        public TimePicker()
        {
            InitializeComponent();
        }

        [System.ComponentModel.Description("האם יהיה מוצג מספר שנים ארוך או לא")]
        [System.ComponentModel.Category("time")]
        public bool showAlfeyShanim
        {
            get { return hebrewDatePicker1.LongDate; }
            set { hebrewDatePicker1.LongDate =loasiDatePicker1.LongDate= value; }
        }
        [System.ComponentModel.Description("האם תיראה השעה")]
        [System.ComponentModel.Category("time")]
        public bool showHour
        {
            get { return hourPicker1.Visible; }
            set { hourPicker1.Visible = value; }
        }
        [System.ComponentModel.Category("time")]
        [System.ComponentModel.Description("האם יראה תאריך עברי או לועזי. 0 - רק עברי. 1 - רק לועזי. 2 - גם עברי וגם לועזי.3 - עברי עם בחירה. 4 - לועזי עם בחירה")]
        public byte sug
        {
            get
            {
                // Rebuilds the mode from visibility. Visible radio buttons mean mode 3 or 4,
                // depending on which picker shows. Otherwise both pickers mean 2, Hebrew only
                // means 0, and anything else means 1.
                if (rbIvri.Visible) return (byte)(hebrewDatePicker1.Visible ? 3 : 4);
                if (hebrewDatePicker1.Visible) return (byte)(loasiDatePicker1.Visible ? 2 : 0);
                return 1;
            }
            set
            {
                // bottomRelativeToTop collects the bottom of the lowest date picker so the hour
                // picker can be placed under it.
                rbLoasi.Visible = rbIvri.Visible = value >= 3;
                int bottomRelativeToTop=0;
                switch (value)
                {
                    case 0:
                        hebrewDatePicker1.Visible = true;
                        loasiDatePicker1.Visible = false;
                        hebrewDatePicker1.Top =Margin.Top;
                        bottomRelativeToTop = hebrewDatePicker1.Bottom ;
                        break;
                    case 1:
                        hebrewDatePicker1.Visible = false;
                        loasiDatePicker1.Visible = true;
                        loasiDatePicker1.Top =Margin.Top ;
                        bottomRelativeToTop = loasiDatePicker1.Bottom ;
                        break;
                    case 2:
                        loasiDatePicker1.Visible = hebrewDatePicker1.Visible = true;
                        hebrewDatePicker1.Top =Margin.Top  ;
                        loasiDatePicker1.Top = hebrewDatePicker1.Bottom + marginComponents;
                        bottomRelativeToTop = loasiDatePicker1.Bottom ;
                        break;
                    case 3:
                    case 4:
                        // Visibility here follows rbIvri before the next line sets it; if that
                        // line changes the check, the CheckedChanged handler updates visibility
                        // again.
                        loasiDatePicker1.Visible = !(hebrewDatePicker1.Visible = rbIvri.Checked);
                        rbLoasi.Checked = !(rbIvri.Checked = value == 3);
                        hebrewDatePicker1.Top = rbIvri.Bottom + marginComponents;
                        loasiDatePicker1.Top = hebrewDatePicker1.Top ;
                        bottomRelativeToTop =loasiDatePicker1.Bottom ;
                        break;
                    default:
                        // Any value above 4 only shows a message, and the hour picker is then
                        // placed relative to 0.
                        MessageBox.Show("index out of range");
                        break;
                }
                hourPicker1.Top = bottomRelativeToTop + marginComponents;
            }
        }

        /// <summary> מרווח בין הרכיבים
        /// </summary>
        [System.ComponentModel.Category("time")]
        public int marginComponents { get; set; }

        private void arrangeLeftHourPicker()
        {
            // Right-aligns the hour picker with the Hebrew picker; called after settings that can
            // change the hour picker's width.
            hourPicker1.Left = hebrewDatePicker1.Right - hourPicker1.Width;
        }
        /// <summary> האם יראו שניות
        /// </summary>
        [System.ComponentModel.Category("time")]
        [System.ComponentModel.Description("האם יראו שניות")]
        public bool hideSecond
        {
            get
            {
                return hourPicker1.hideSecond;
            }
            set
            {
                hourPicker1.hideSecond = value;
                arrangeLeftHourPicker();
            }
        }

        [System.ComponentModel.Description("האם יוצג הכפתור של שעה נוכחית")]
        [System.ComponentModel.Category("time")]
        public bool showButtonRealTime
        {
            get { return hourPicker1.showButtonRealTime; }
            set { hourPicker1.showButtonRealTime = value; arrangeLeftHourPicker(); }
        }
        /// <summary> האם מראה את השעה נוכחית
        /// </summary>
        [System.ComponentModel.Description("האם מראה את השעה נוכחית")]
        [System.ComponentModel.Category("time")]
        public bool realTime
        {
            get
            {
                return hourPicker1.realTime;
            }
            set
            {
                // Turning real time on disables both date pickers and sets them to today; turning
                // it off only re-enables them.
                hebrewDatePicker1.Enabled = loasiDatePicker1.Enabled = !(hourPicker1.realTime = value);
                if (value) hebrewDatePicker1.time = loasiDatePicker1.time = date.today;
            }
        }
        [System.ComponentModel.Category("time")]
        [System.ComponentModel.Description("התאריך המתאים")]
        public date Date
        {
            get
            {
                // Reads come from the Hebrew picker; the setter writes both pickers so they stay
                // equal.
                return hebrewDatePicker1.time;
            }
            set
            {
                hebrewDatePicker1.time = loasiDatePicker1.time = value;
            }
        }

        [System.ComponentModel.Description("התאריך המתאים עם שעה")]
        [System.ComponentModel.Category("time")]
        public dateEzrahi Time
        {
            get
            {
                // (int)time gives the day number; the hour part includes seconds unless hideSecond
                // is set.
                return new dateEzrahi((int)time, time, hideSecond ? hour.Jalterel.none : hour.Jalterel.seconds);
            }
        }
        /// <summary> מספר הימים מבריאת העולם
        /// </summary>
        [System.ComponentModel.Description("מספר הימים מבריאת העולם")]
        [System.ComponentModel.Category("time")]
        public virtual double time
        {
            get
            {
                // A Hebrew date of 2108342 days with hour 0.5 gives 2108342.5.
                return hebrewDatePicker1.time.days + hourPicker1.time;
            }
            set
            {
                al_tiga = true;
                // The whole part goes to the date pickers and the rest to the hour picker,
                // measured against the date actually stored; 2108342.75 gives day 2108342 and hour
                // 0.75.
                hebrewDatePicker1.time = loasiDatePicker1.time = new date((int)value);
                hourPicker1.time = value - hebrewDatePicker1.time.days;
                al_tiga = false;
                // Runs after al_tiga is cleared, so timeChanged fires once, with null arguments.
                onChangeTime(null,null,null);
            }
        }
        private bool al_tiga;

        /// <summary> זמן שהשתנה
        /// אירוע הנקרא כשהזמן משתנה
        /// </summary>
        [System.ComponentModel.Category("time")]
        public event timeEventHandler timeChanged;

        /// <summary> אירוע שנקרא כשלוחצים על כפתור השעה הנוכחית
        /// </summary>
        [System.ComponentModel.Category("time")]
        public event EventHandler ButtonRealTimeClicked;

        protected virtual void onChangeTime(object sender,object parent, EventArgs e){if (timeChanged != null && !al_tiga)timeChanged(sender,parent,e);}

        private void hebrewPicker1_dateChanged(object child, object parent, EventArgs e)
        {
            // Skips the event raised by the copy below, which would otherwise bounce between the
            // two pickers.
            if (al_tiga) return;
            al_tiga = true;
            // Any parent other than the Hebrew picker copies the civil date into the Hebrew one.
            if (parent == hebrewDatePicker1)
                loasiDatePicker1.time = hebrewDatePicker1.time;
            else hebrewDatePicker1.time = loasiDatePicker1.time;
            al_tiga = false;
            onChangeTime(child,parent,e);
        }

        private void hourPicker1_ValueMinMax(object parent, endDateEventArgs e)
        {
            al_tiga = true;
            // Asks the hour picker to reset its hour, and reassigning time splits the combined
            // value again; if the hour picker held 1.25 on day 100, time would be 101.25 and
            // become day 101, hour 0.25.
            e.initialiseHour = true;
            time = time;
            al_tiga = false;
        }

        private void hourPicker1_ButtonRealTimeClicked(object sender, EventArgs e)
        {
            // Reassigning realTime runs its setter again, so the date pickers are disabled and
            // reset to today while real time is on; then the click is passed on.
            realTime = realTime;
            if (ButtonRealTimeClicked!=null)ButtonRealTimeClicked(sender,e);
        }

        private void rbIvri_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; exactly one date picker shows, following
            // rbIvri.
            loasiDatePicker1.Visible= !(hebrewDatePicker1.Visible = rbIvri.Checked);
        }

    }
}
