namespace PlaceAstronomy.Jalterel
{
    partial class FOfek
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
            HebrewDate.date date1 = new HebrewDate.date();
            this.RBtsafon = new System.Windows.Forms.RadioButton();
            this.RBdarom = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RBloasi = new System.Windows.Forms.RadioButton();
            this.RBivri = new System.Windows.Forms.RadioButton();
            this.gridDates = new dateAstronomy.Jalterel.simpleGridText();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridOfek = new dateAstronomy.Jalterel.simpleGridText();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button8 = new System.Windows.Forms.Button();
            this.RBshkia = new System.Windows.Forms.RadioButton();
            this.RBzriha = new System.Windows.Forms.RadioButton();
            this.RBpnimi = new System.Windows.Forms.RadioButton();
            this.timePicker1 = new HebrewDate.Jalterel.DatePicker.TimePicker();
            this.button9 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // RBtsafon
            // 
            this.RBtsafon.AutoSize = true;
            this.RBtsafon.Checked = true;
            this.RBtsafon.Location = new System.Drawing.Point(35, 19);
            this.RBtsafon.Name = "RBtsafon";
            this.RBtsafon.Size = new System.Drawing.Size(127, 17);
            this.RBtsafon.TabIndex = 1;
            this.RBtsafon.TabStop = true;
            this.RBtsafon.Text = "השמש הולכת לצפון";
            this.RBtsafon.UseVisualStyleBackColor = true;
            this.RBtsafon.CheckedChanged += new System.EventHandler(this.RBtsafon_CheckedChanged);
            // 
            // RBdarom
            // 
            this.RBdarom.AutoSize = true;
            this.RBdarom.Location = new System.Drawing.Point(35, 42);
            this.RBdarom.Name = "RBdarom";
            this.RBdarom.Size = new System.Drawing.Size(128, 17);
            this.RBdarom.TabIndex = 2;
            this.RBdarom.Text = "השמש הולכת לדרום";
            this.RBdarom.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(135, 138);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(82, 21);
            this.button1.TabIndex = 5;
            this.button1.Text = "הוסף ";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RBloasi);
            this.groupBox1.Controls.Add(this.RBivri);
            this.groupBox1.Controls.Add(this.gridDates);
            this.groupBox1.Location = new System.Drawing.Point(239, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 398);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "תאריך";
            // 
            // RBloasi
            // 
            this.RBloasi.AutoSize = true;
            this.RBloasi.Checked = true;
            this.RBloasi.Location = new System.Drawing.Point(186, 19);
            this.RBloasi.Name = "RBloasi";
            this.RBloasi.Size = new System.Drawing.Size(90, 17);
            this.RBloasi.TabIndex = 4;
            this.RBloasi.TabStop = true;
            this.RBloasi.Text = "תאריך לועזי";
            this.RBloasi.UseVisualStyleBackColor = true;
            this.RBloasi.CheckedChanged += new System.EventHandler(this.RBloasi_CheckedChanged);
            // 
            // RBivri
            // 
            this.RBivri.AutoSize = true;
            this.RBivri.Location = new System.Drawing.Point(190, 42);
            this.RBivri.Name = "RBivri";
            this.RBivri.Size = new System.Drawing.Size(86, 17);
            this.RBivri.TabIndex = 5;
            this.RBivri.Text = "תאריך עברי";
            this.RBivri.UseVisualStyleBackColor = true;
            // 
            // gridDates
            // 
            this.gridDates.DefaultHeightRow = 25F;
            this.gridDates.DefaultWidthColumn = 50F;
            this.gridDates.dontRefresh = false;
            this.gridDates.Font = new System.Drawing.Font("Arial", 10F);
            this.gridDates.HeaderColumnFix = false;
            this.gridDates.HeaderColumnWidth = 50F;
            this.gridDates.HeaderRowHeight = 25F;
            this.gridDates.Location = new System.Drawing.Point(6, 65);
            this.gridDates.Name = "gridDates";
            this.gridDates.notAllowMiddleCell = false;
            this.gridDates.selected = System.Drawing.Point.Empty;
            this.gridDates.Size = new System.Drawing.Size(270, 327);
            this.gridDates.TabIndex = 3;
            this.gridDates.Text = "simpleGridText1";
            this.gridDates.ValueMember = null;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridOfek);
            this.groupBox2.Controls.Add(this.RBtsafon);
            this.groupBox2.Controls.Add(this.RBdarom);
            this.groupBox2.Location = new System.Drawing.Point(575, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(172, 398);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "אזימוט ורום";
            // 
            // gridOfek
            // 
            this.gridOfek.DefaultHeightRow = 25F;
            this.gridOfek.DefaultWidthColumn = 50F;
            this.gridOfek.dontRefresh = false;
            this.gridOfek.Font = new System.Drawing.Font("Arial", 10F);
            this.gridOfek.HeaderColumnFix = false;
            this.gridOfek.HeaderColumnWidth = 50F;
            this.gridOfek.HeaderRowHeight = 25F;
            this.gridOfek.Location = new System.Drawing.Point(6, 65);
            this.gridOfek.Name = "gridOfek";
            this.gridOfek.notAllowMiddleCell = false;
            this.gridOfek.selected = System.Drawing.Point.Empty;
            this.gridOfek.Size = new System.Drawing.Size(156, 327);
            this.gridOfek.TabIndex = 0;
            this.gridOfek.Text = "simpleGridText1";
            this.gridOfek.ValueMember = null;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(135, 171);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(82, 23);
            this.button2.TabIndex = 7;
            this.button2.Text = "פתח קובץ";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(31, 400);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(82, 22);
            this.button4.TabIndex = 9;
            this.button4.Text = "קבל שינויים";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(71, 24);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(100, 17);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "ללא שעון קיץ";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(49, 449);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(711, 146);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(551, 433);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "האופק המערבי";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(205, 433);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "האופק המזרחי";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(43, 138);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(82, 21);
            this.button5.TabIndex = 14;
            this.button5.Text = "מחק";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(43, 173);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(81, 21);
            this.button6.TabIndex = 15;
            this.button6.Text = "מחק הכל";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(135, 382);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(82, 40);
            this.button3.TabIndex = 16;
            this.button3.Text = "מחק נתונים ישנים";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button7
            // 
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.button7.Location = new System.Drawing.Point(20, 100);
            this.button7.Margin = new System.Windows.Forms.Padding(0);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(29, 28);
            this.button7.TabIndex = 6;
            this.button7.Text = "הדבק נתונים";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button8);
            this.groupBox3.Controls.Add(this.RBshkia);
            this.groupBox3.Controls.Add(this.RBzriha);
            this.groupBox3.Controls.Add(this.RBpnimi);
            this.groupBox3.Controls.Add(this.button7);
            this.groupBox3.Location = new System.Drawing.Point(23, 222);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 134);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "לוחות חי";
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(66, 97);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(82, 28);
            this.button8.TabIndex = 9;
            this.button8.Text = "פתח";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.Button8_Click);
            // 
            // RBshkia
            // 
            this.RBshkia.AutoSize = true;
            this.RBshkia.Location = new System.Drawing.Point(44, 42);
            this.RBshkia.Name = "RBshkia";
            this.RBshkia.Size = new System.Drawing.Size(150, 17);
            this.RBshkia.TabIndex = 8;
            this.RBshkia.Text = "האתר באינטרנט - שקיעה";
            this.RBshkia.UseVisualStyleBackColor = true;
            // 
            // RBzriha
            // 
            this.RBzriha.AutoSize = true;
            this.RBzriha.Location = new System.Drawing.Point(55, 19);
            this.RBzriha.Name = "RBzriha";
            this.RBzriha.Size = new System.Drawing.Size(139, 17);
            this.RBzriha.TabIndex = 7;
            this.RBzriha.Text = "האתר האינטרנט-זריחה";
            this.RBzriha.UseVisualStyleBackColor = true;
            // 
            // RBpnimi
            // 
            this.RBpnimi.AutoSize = true;
            this.RBpnimi.Checked = true;
            this.RBpnimi.Location = new System.Drawing.Point(110, 65);
            this.RBpnimi.Name = "RBpnimi";
            this.RBpnimi.Size = new System.Drawing.Size(84, 17);
            this.RBpnimi.TabIndex = 6;
            this.RBpnimi.TabStop = true;
            this.RBpnimi.Text = "קובץ פנימי";
            this.RBpnimi.UseVisualStyleBackColor = true;
            this.RBpnimi.CheckedChanged += new System.EventHandler(this.RBpnimi_CheckedChanged);
            // 
            // timePicker1
            // 
            this.timePicker1.Date = date1;
            this.timePicker1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.timePicker1.hideSecond = false;
            this.timePicker1.Location = new System.Drawing.Point(31, 43);
            this.timePicker1.marginComponents = 0;
            this.timePicker1.Name = "timePicker1";
            this.timePicker1.realTime = false;
            this.timePicker1.showAlfeyShanim = true;
            this.timePicker1.showButtonRealTime = false;
            this.timePicker1.showHour = true;
            this.timePicker1.Size = new System.Drawing.Size(192, 89);
            this.timePicker1.sug = 2;
            this.timePicker1.TabIndex = 4;
            this.timePicker1.time = 2108341.498017783D;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(43, 200);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 23);
            this.button9.TabIndex = 6;
            this.button9.Text = "button9";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // FOfek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 607);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.timePicker1);
            this.Name = "FOfek";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FOfek";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FOfek_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private dateAstronomy.Jalterel.simpleGridText gridOfek;
        private System.Windows.Forms.RadioButton RBtsafon;
        private System.Windows.Forms.RadioButton RBdarom;
        private dateAstronomy.Jalterel.simpleGridText gridDates;
        private HebrewDate.Jalterel.DatePicker.TimePicker timePicker1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton RBloasi;
        private System.Windows.Forms.RadioButton RBivri;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton RBshkia;
        private System.Windows.Forms.RadioButton RBzriha;
        private System.Windows.Forms.RadioButton RBpnimi;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
    }
}
