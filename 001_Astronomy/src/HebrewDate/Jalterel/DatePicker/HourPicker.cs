/*
 * Shows a time of day in three read-only DomainUpDown lists and converts between them and a
 * fraction of a day. Each list runs in descending order with one extra entry above its top value
 * and one wrapped entry below zero, so stepping off either end lands on 24/60 or -1, which the
 * change handlers turn into a carry or borrow into the next larger unit. The hour wrap asks
 * ValueMin or ValueMax subscribers whether to roll over or clamp. The button toggles realTime,
 * which disables the lists and lets a one-second timer push in the clock time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace HebrewDate.Jalterel.DatePicker
{
    /// <summary>
    /// UserControl that picks the hour, minute, second
    /// ניתן לבחור השעה
    /// </summary>
    public class HourPicker : System.Windows.Forms.UserControl
    {
        #region Field
        private System.Windows.Forms.Timer timer1;
        private Panel panel1;
        private System.Windows.Forms.DomainUpDown Thour;
        private System.Windows.Forms.DomainUpDown Tminute;
        private System.Windows.Forms.DomainUpDown Tsecond;
        private System.Windows.Forms.Button BrealTime;

        private System.ComponentModel.IContainer components = null;

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.BrealTime = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Thour = new System.Windows.Forms.DomainUpDown();
            this.Tminute = new System.Windows.Forms.DomainUpDown();
            this.Tsecond = new System.Windows.Forms.DomainUpDown();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // BrealTime
            //
            this.BrealTime.Location = new System.Drawing.Point(3, 3);
            this.BrealTime.Name = "BrealTime";
            this.BrealTime.Size = new System.Drawing.Size(48, 21);
            this.BrealTime.TabIndex = 22;
            this.BrealTime.Text = "שעון";
            this.BrealTime.UseVisualStyleBackColor = true;
            this.BrealTime.Click += new System.EventHandler(this.BrealTime_Click);
            //
            // panel1
            // 
            this.panel1.Controls.Add(this.Thour);
            this.panel1.Controls.Add(this.Tminute);
            this.panel1.Controls.Add(this.Tsecond);
            this.panel1.Location = new System.Drawing.Point(55, 1);
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.panel1.Size = new System.Drawing.Size(107, 26);
            this.panel1.TabIndex = 23;
            // 
            // hour
            // 
            this.Thour.Items.Add("24");
            this.Thour.Items.Add("23");
            this.Thour.Items.Add("22");
            this.Thour.Items.Add("21");
            this.Thour.Items.Add("20");
            this.Thour.Items.Add("19");
            this.Thour.Items.Add("18");
            this.Thour.Items.Add("17");
            this.Thour.Items.Add("16");
            this.Thour.Items.Add("15");
            this.Thour.Items.Add("14");
            this.Thour.Items.Add("13");
            this.Thour.Items.Add("12");
            this.Thour.Items.Add("11");
            this.Thour.Items.Add("10");
            this.Thour.Items.Add("09");
            this.Thour.Items.Add("08");
            this.Thour.Items.Add("07");
            this.Thour.Items.Add("06");
            this.Thour.Items.Add("05");
            this.Thour.Items.Add("04");
            this.Thour.Items.Add("03");
            this.Thour.Items.Add("02");
            this.Thour.Items.Add("01");
            this.Thour.Items.Add("00");
            this.Thour.Items.Add("23");
            this.Thour.Location = new System.Drawing.Point(1, 3);
            this.Thour.Margin = new System.Windows.Forms.Padding(0);
            this.Thour.Name = "Thour";
            this.Thour.ReadOnly = true;
            this.Thour.Size = new System.Drawing.Size(35, 20);
            this.Thour.TabIndex = 24;
            this.Thour.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Thour.SelectedItemChanged += new System.EventHandler(this.hour_SelectedIndexChanged);
            // 
            // minute
            // 
            this.Tminute.Items.Add("60");
            this.Tminute.Items.Add("59");
            this.Tminute.Items.Add("58");
            this.Tminute.Items.Add("57");
            this.Tminute.Items.Add("56");
            this.Tminute.Items.Add("55");
            this.Tminute.Items.Add("54");
            this.Tminute.Items.Add("53");
            this.Tminute.Items.Add("52");
            this.Tminute.Items.Add("51");
            this.Tminute.Items.Add("50");
            this.Tminute.Items.Add("49");
            this.Tminute.Items.Add("48");
            this.Tminute.Items.Add("47");
            this.Tminute.Items.Add("46");
            this.Tminute.Items.Add("45");
            this.Tminute.Items.Add("44");
            this.Tminute.Items.Add("43");
            this.Tminute.Items.Add("42");
            this.Tminute.Items.Add("41");
            this.Tminute.Items.Add("40");
            this.Tminute.Items.Add("39");
            this.Tminute.Items.Add("38");
            this.Tminute.Items.Add("37");
            this.Tminute.Items.Add("36");
            this.Tminute.Items.Add("35");
            this.Tminute.Items.Add("34");
            this.Tminute.Items.Add("33");
            this.Tminute.Items.Add("32");
            this.Tminute.Items.Add("31");
            this.Tminute.Items.Add("30");
            this.Tminute.Items.Add("29");
            this.Tminute.Items.Add("28");
            this.Tminute.Items.Add("27");
            this.Tminute.Items.Add("26");
            this.Tminute.Items.Add("25");
            this.Tminute.Items.Add("24");
            this.Tminute.Items.Add("23");
            this.Tminute.Items.Add("22");
            this.Tminute.Items.Add("21");
            this.Tminute.Items.Add("20");
            this.Tminute.Items.Add("19");
            this.Tminute.Items.Add("18");
            this.Tminute.Items.Add("17");
            this.Tminute.Items.Add("16");
            this.Tminute.Items.Add("15");
            this.Tminute.Items.Add("14");
            this.Tminute.Items.Add("13");
            this.Tminute.Items.Add("12");
            this.Tminute.Items.Add("11");
            this.Tminute.Items.Add("10");
            this.Tminute.Items.Add("09");
            this.Tminute.Items.Add("08");
            this.Tminute.Items.Add("07");
            this.Tminute.Items.Add("06");
            this.Tminute.Items.Add("05");
            this.Tminute.Items.Add("04");
            this.Tminute.Items.Add("03");
            this.Tminute.Items.Add("02");
            this.Tminute.Items.Add("01");
            this.Tminute.Items.Add("00");
            this.Tminute.Items.Add("59");
            this.Tminute.Location = new System.Drawing.Point(36, 3);
            this.Tminute.Name = "Tminute";
            this.Tminute.ReadOnly = true;
            this.Tminute.Size = new System.Drawing.Size(35, 20);
            this.Tminute.TabIndex = 23;
            this.Tminute.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Tminute.SelectedItemChanged += new System.EventHandler(this.minute_SelectedIndexChanged);
            // 
            // second
            // 
            this.Tsecond.Items.Add("60");
            this.Tsecond.Items.Add("59");
            this.Tsecond.Items.Add("58");
            this.Tsecond.Items.Add("57");
            this.Tsecond.Items.Add("56");
            this.Tsecond.Items.Add("55");
            this.Tsecond.Items.Add("54");
            this.Tsecond.Items.Add("53");
            this.Tsecond.Items.Add("52");
            this.Tsecond.Items.Add("51");
            this.Tsecond.Items.Add("50");
            this.Tsecond.Items.Add("49");
            this.Tsecond.Items.Add("48");
            this.Tsecond.Items.Add("47");
            this.Tsecond.Items.Add("46");
            this.Tsecond.Items.Add("45");
            this.Tsecond.Items.Add("44");
            this.Tsecond.Items.Add("43");
            this.Tsecond.Items.Add("42");
            this.Tsecond.Items.Add("41");
            this.Tsecond.Items.Add("40");
            this.Tsecond.Items.Add("39");
            this.Tsecond.Items.Add("38");
            this.Tsecond.Items.Add("37");
            this.Tsecond.Items.Add("36");
            this.Tsecond.Items.Add("35");
            this.Tsecond.Items.Add("34");
            this.Tsecond.Items.Add("33");
            this.Tsecond.Items.Add("32");
            this.Tsecond.Items.Add("31");
            this.Tsecond.Items.Add("30");
            this.Tsecond.Items.Add("29");
            this.Tsecond.Items.Add("28");
            this.Tsecond.Items.Add("27");
            this.Tsecond.Items.Add("26");
            this.Tsecond.Items.Add("25");
            this.Tsecond.Items.Add("24");
            this.Tsecond.Items.Add("23");
            this.Tsecond.Items.Add("22");
            this.Tsecond.Items.Add("21");
            this.Tsecond.Items.Add("20");
            this.Tsecond.Items.Add("19");
            this.Tsecond.Items.Add("18");
            this.Tsecond.Items.Add("17");
            this.Tsecond.Items.Add("16");
            this.Tsecond.Items.Add("15");
            this.Tsecond.Items.Add("14");
            this.Tsecond.Items.Add("13");
            this.Tsecond.Items.Add("12");
            this.Tsecond.Items.Add("11");
            this.Tsecond.Items.Add("10");
            this.Tsecond.Items.Add("09");
            this.Tsecond.Items.Add("08");
            this.Tsecond.Items.Add("07");
            this.Tsecond.Items.Add("06");
            this.Tsecond.Items.Add("05");
            this.Tsecond.Items.Add("04");
            this.Tsecond.Items.Add("03");
            this.Tsecond.Items.Add("02");
            this.Tsecond.Items.Add("01");
            this.Tsecond.Items.Add("00");
            this.Tsecond.Items.Add("59");
            this.Tsecond.Location = new System.Drawing.Point(71, 3);
            this.Tsecond.Name = "Tsecond";
            this.Tsecond.ReadOnly = true;
            this.Tsecond.Size = new System.Drawing.Size(35, 20);
            this.Tsecond.TabIndex = 22;
            this.Tsecond.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Tsecond.SelectedItemChanged += new System.EventHandler(this.second_SelectedIndexChanged);
            // 
            // HourPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.BrealTime);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HourPicker";
            this.Size = new System.Drawing.Size(165, 30);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Prop
        /// <summary>
        /// אתחול השעון הנוכחי בתחילת המחלקה
        /// </summary>
        public HourPicker()
            : this(DateTime.Now.TimeOfDay.TotalDays)
        {
        }
        public HourPicker(double time)
        {
            InitializeComponent();
            // Index 1 is the entry just below the top sentinel (23 or 59), a valid start that the
            // time setter below then replaces.
            this.Tsecond.SelectedIndex = this.Tminute.SelectedIndex = this.Thour.SelectedIndex = 1;
            this.time = time;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Tsecond.Visible = !hideSecond;
            BrealTime.Visible = showButtonRealTime;
            // Self-assignment reruns the setter so the lists' enabled state, the timer and the
            // button text match the stored flag once the control loads.
            realTime = realTime;
        }

        /// <summary>
        /// האם יראו שניות
        /// </summary>
        [System.ComponentModel.Category("time"),RefreshProperties(RefreshProperties.All),
        System.ComponentModel.Description("האם יראו שניות")]
        public bool hideSecond
        {
            get { return !Tsecond.Visible; }
            set
            {
                Tsecond.Visible = !value;
                Control maxControl=value?Tminute:Tsecond;
                // The panel ends at the right edge of the last visible list: 36+35=71 when seconds
                // are hidden, 71+35=106 otherwise.
                panel1.Width = maxControl.Left + maxControl.Width;
            }
        }

        /// <summary>
        /// האם יוצג הכפתור של שעה נוכחית
        /// </summary>
        [System.ComponentModel.Category("time"),
        System.ComponentModel.Description("האם יוצג הכפתור של שעה נוכחית")]
        public bool showButtonRealTime
        {
            get { return BrealTime.Visible; }
            set
            {
                BrealTime.Visible = value;
                // With the button shown, the panel starts at 3+48=51, just right of it; otherwise
                // it moves to the left edge.
                panel1.Left = value ? BrealTime.Width + BrealTime.Left : 0;
            }
        }

        private bool PrealTime;
        /// <summary>
        /// האם מראה את השעה נוכחית
        /// </summary>
        [System.ComponentModel.Description("האם מראה את השעה נוכחית"),
        System.ComponentModel.Category("time")]
        public bool realTime
        {
            get { return PrealTime; }
            set
            {
                // Stores the flag inside the chained assignment and disables all three lists while
                // the clock runs, so the user cannot step values that the timer overwrites.
                this.Tsecond.Enabled =  this.Tminute.Enabled = this.Thour.Enabled = !(PrealTime= value);
                if (PrealTime)
                {
                    timer1.Start();
                    BrealTime.Text = "עצור";
                }
                else
                {
                    timer1.Stop();
                    BrealTime.Text = "שעון";
                }
            }
        }

        /// <summary>
        /// השעה
        /// </summary>
        [System.ComponentModel.Description("השעה"),
        System.ComponentModel.Category("time")]
        public virtual double time
        {
            set
            {
                // Only the fractional part is split into units. For 1.5, f is 12, so hour=12,
                // minute=0, second=0, and Milisecond takes the remaining 1.0, so whole days
                // survive and the getter returns 1.5 again. Each unit assignment moves its list
                // and runs that list's change handler.
                double f = (value % 1) * 24;
                hour = (int)f;
                f = (f - hour) * 60;
                minute =(int)f;
                second = (int)((f - minute) * 60);
                Milisecond = value - hour / 24.0 - minute / (24d * 60) - second / (24d * 3600);
            }
            get { return hour / 24.0 + minute / (24d * 60) + second / (24d * 3600) + Milisecond; }
        }

        protected double Milisecond
        {
            get;
            set;
        }

        protected int second
        {
            // Maps list index to value as Count-2-index. For hours (26 items), index 0 is 24,
            // index 24 is 0 and the trailing index 25 is -1. Minutes and seconds (62 items)
            // likewise give 60 down to -1.
            get { return Tsecond.Items.Count - 2 - Tsecond.SelectedIndex; }
            set { Tsecond.SelectedIndex=(Tsecond.Items.Count - 2 - value); }
        }
        protected int minute
        {
            get { return Tminute.Items.Count - 2 - Tminute.SelectedIndex; }
            set {Tminute.SelectedIndex=(Tminute.Items.Count - 2 - value); }
        }
        protected int hour
        {
            get { return Thour.Items.Count - 2 - Thour.SelectedIndex; }
            set { Thour.SelectedIndex=(Thour.Items.Count - 2 - value); }
        }
        #endregion
        #region Event
        private void second_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting second below re-enters this handler; the flag makes that nested call return
            // at once.
            if (al_tiga_second)
                return;
            al_tiga_second = true;
            // -1 comes from stepping down past 00 and borrows a minute; 60 comes from stepping up
            // past 59 and carries one. Changing minute runs its own handler, which may in turn
            // carry into the hour.
            if (second == -1)
            {
                minute -= 1;
                second = 59;
            }
            else if (second > 59)
            {
                minute += 1;
                second = 0;
            }
            al_tiga_second = false;
            // onChangeTime stays silent while any flag is set, so a cascade started by one step
            // raises hourChanged only from this outermost call.
            onChangeTime(sender, this,e);
        }

        private void hour_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (al_tiga_hour)
                return;
            al_tiga_hour = true;
            // An out-of-range hour rolls over (-1 to 23, 24 to 0) only when a ValueMin/ValueMax
            // subscriber sets initialiseHour. With no subscriber or a false answer, it clamps back
            // to the same end (0 or 23).
            if (hour == -1)
                if (onMinValue(sender))
                    hour = 23;
                else
                    hour = 0;
            else if (hour == 24)
                if (onMaxValue(sender))
                    hour = 0;
                else
                    hour = 23;
            al_tiga_hour = false;
            onChangeTime(sender, this,e);
        }

        private void minute_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (al_tiga_minute)
                return;
            al_tiga_minute = true;

            if (minute == -1)
            {
                hour -= 1;
                minute = 59;
            }
            else if (minute > 59)
            {
                hour += 1;
                minute = 0;
            }
            al_tiga_minute = false;
            onChangeTime(sender, this,e);
        }

        private bool al_tiga_second;
        private bool al_tiga_minute;
        private bool al_tiga_hour;

        #region Event handler implement

        //השינוי בטקסט בתיבת השעה
        protected virtual void onChangeTime(object sender,HourPicker parent, EventArgs e)
        {
            if (hourChanged != null && !al_tiga_hour && !al_tiga_minute && !al_tiga_second)
                hourChanged(sender, parent, e);
        }

        //הגעה לנקודה מינימלית
        protected virtual bool  onMinValue(object parent)
        {
            // The subscriber answers through initialiseHour on the args it receives; with no
            // subscriber the method returns false, which means clamp.
            if (ValueMin != null)
            {
                endDateEventArgs e = new endDateEventArgs();
                ValueMin(parent, e);
                return e.initialiseHour;
            }
            return false;
        }

        //הגעה לנקודה מקסימלית
        protected virtual bool onMaxValue(object parent)
        {
            if (ValueMax != null)
            {
                endDateEventArgs e = new endDateEventArgs();
                ValueMax(parent, e);
                return e.initialiseHour;
            }
            return false;
        }
        #endregion

        #region handler
        //השינוי בתיבת השעה
        [System.ComponentModel.Category("time")]
        public event timeEventHandler hourChanged;


        //הגעה לנקודה מקסימלית
        [System.ComponentModel.Category("time")]
        public event MinMaxEventHandler ValueMax;

        //הגעה לנקודה מינימלית
        [System.ComponentModel.Category("time")]
        public event MinMaxEventHandler ValueMin;

        [System.ComponentModel.Category("time")]
        public event EventHandler ButtonRealTimeClicked;

        #endregion
        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Ticks every 1000 ms while realTime has started the timer; setting time moves the
            // lists and so can raise hourChanged.
            this.time = newTimeInTimer();
        }

        /// <summary>
        /// A subclass can override this to feed the timer another clock; the default is the current
        /// time of day as a fraction of a day.
        /// </summary>
        protected virtual double newTimeInTimer()
        {
            return DateTime.Now.TimeOfDay.TotalDays;
        }

        protected void changeTextRealButton(string newText)
        {
            BrealTime.Text = newText;
        }


        private void BrealTime_Click(object sender, EventArgs e)
        {
            // Toggles first, so ButtonRealTimeClicked subscribers see the new realTime state.
            realTime = !realTime;
            if(ButtonRealTimeClicked!=null)
                ButtonRealTimeClicked(sender, e);

        }

    }
}
