using HebrewDate.DateWithHour;
using Hour;

namespace HebrewDate.Jalterel.DatePicker
{
    partial class TimePicker
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            date date1 = new date();
            date date2 = new date();
            this.rbIvri = new System.Windows.Forms.RadioButton();
            this.rbLoasi = new System.Windows.Forms.RadioButton();
            this.hourPicker1 = new HourPicker();
            this.loasiDatePicker1 = new loasiDatePicker();
            this.hebrewDatePicker1 = new HebrewDatePicker();
            this.SuspendLayout();
            // 
            // rbIvri
            // 
            this.rbIvri.AutoSize = true;
            this.rbIvri.Checked = true;
            this.rbIvri.Location = new System.Drawing.Point(140, 3);
            this.rbIvri.Name = "rbIvri";
            this.rbIvri.Size = new System.Drawing.Size(46, 18);
            this.rbIvri.TabIndex = 25;
            this.rbIvri.TabStop = true;
            this.rbIvri.Text = "עברי";
            this.rbIvri.UseVisualStyleBackColor = true;
            this.rbIvri.CheckedChanged += new System.EventHandler(this.rbIvri_CheckedChanged);
            // 
            // rbLoasi
            // 
            this.rbLoasi.AutoSize = true;
            this.rbLoasi.Location = new System.Drawing.Point(89, 3);
            this.rbLoasi.Name = "rbLoasi";
            this.rbLoasi.Size = new System.Drawing.Size(45, 18);
            this.rbLoasi.TabIndex = 24;
            this.rbLoasi.Text = "לועזי";
            this.rbLoasi.UseVisualStyleBackColor = true;
            this.rbLoasi.CheckedChanged += new System.EventHandler(this.rbIvri_CheckedChanged);
            // 
            // hourPicker1
            // 
            this.hourPicker1.AutoSize = true;
            this.hourPicker1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.hourPicker1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.hourPicker1.hideSecond = false;
            this.hourPicker1.Location = new System.Drawing.Point(6, 76);
            this.hourPicker1.Margin = new System.Windows.Forms.Padding(0);
            this.hourPicker1.Name = "hourPicker1";
            this.hourPicker1.realTime = false;
            this.hourPicker1.showButtonRealTime = true;
            this.hourPicker1.Size = new System.Drawing.Size(125, 30);
            this.hourPicker1.TabIndex = 28;
            this.hourPicker1.time = 0.498017782943287D;
            this.hourPicker1.hourChanged += new timeEventHandler(this.hebrewPicker1_dateChanged);
            this.hourPicker1.ValueMax += new MinMaxEventHandler(this.hourPicker1_ValueMinMax);
            this.hourPicker1.ValueMin += new MinMaxEventHandler(this.hourPicker1_ValueMinMax);
            this.hourPicker1.ButtonRealTimeClicked += new System.EventHandler(this.hourPicker1_ButtonRealTimeClicked);
            // 
            // loasiDatePicker1
            // 
            this.loasiDatePicker1.AutoSize = true;
            this.loasiDatePicker1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.loasiDatePicker1.Location = new System.Drawing.Point(6, 50);
            this.loasiDatePicker1.LongDate = false;
            this.loasiDatePicker1.Margin = new System.Windows.Forms.Padding(0);
            this.loasiDatePicker1.Name = "loasiDatePicker1";
            this.loasiDatePicker1.numDays = 2108342;
            this.loasiDatePicker1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.loasiDatePicker1.Size = new System.Drawing.Size(180, 26);
            this.loasiDatePicker1.TabIndex = 27;
            this.loasiDatePicker1.time = date1;
            this.loasiDatePicker1.dateChanged += new timeEventHandler(this.hebrewPicker1_dateChanged);
            // 
            // hebrewDatePicker1
            // 
            this.hebrewDatePicker1.AutoSize = true;
            this.hebrewDatePicker1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.hebrewDatePicker1.Location = new System.Drawing.Point(6, 24);
            this.hebrewDatePicker1.LongDate = false;
            this.hebrewDatePicker1.Margin = new System.Windows.Forms.Padding(0);
            this.hebrewDatePicker1.Name = "hebrewDatePicker1";
            this.hebrewDatePicker1.numDays = 2108342;
            this.hebrewDatePicker1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hebrewDatePicker1.Size = new System.Drawing.Size(180, 26);
            this.hebrewDatePicker1.TabIndex = 26;
            this.hebrewDatePicker1.time = date2;
            this.hebrewDatePicker1.dateChanged += new timeEventHandler(this.hebrewPicker1_dateChanged);
            // 
            // TimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hourPicker1);
            this.Controls.Add(this.loasiDatePicker1);
            this.Controls.Add(this.hebrewDatePicker1);
            this.Controls.Add(this.rbIvri);
            this.Controls.Add(this.rbLoasi);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Name = "TimePicker";
            this.Size = new System.Drawing.Size(191, 110);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.RadioButton rbIvri;
        protected System.Windows.Forms.RadioButton rbLoasi;
        private HebrewDatePicker hebrewDatePicker1;
        private loasiDatePicker loasiDatePicker1;
        private HourPicker hourPicker1;
    }
}
