namespace Astronomy.Jalterel
{
    partial class FormAstronomy
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.timePicker1 = new HebrewDate.Jalterel.DatePicker.TimePicker();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "כוכב",
            "נוגה",
            "מאדים",
            "צדק",
            "שבתאי",
            "אורנוס",
            "נפטון",
            "פלוטו",
            "שמש",
            "ירח",
            "צל הארץ",
            "קרס",
            "פלס",
            "יונו",
            "וסטה",
            "סיריוס",
            "קנופוס",
            "ארקטורוס",
            "וגה",
            "קפלה",
            "ריגל",
            "פרוקיון",
            "בטלגז",
            "אלטאיר",
            "אלדבראן",
            "אנטארס",
            "ספיקה",
            "פולוקס",
            "רגולוס",
            "גבול טלה",
            "גבול שור",
            "גבול תאומים",
            "גבול סרטן",
            "גבול אריה",
            "גבול בתולה",
            "גבול מאזניים",
            "גבול עקרב",
            "גבול קשת",
            "גבול גדי",
            "גבול דלי",
            "גבול דגים",
            "גבול נחש"});
            this.comboBox1.Location = new System.Drawing.Point(207, 12);
            this.comboBox1.MaxDropDownItems = 20;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(150, 26);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.propertyGrid1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.propertyGrid1.Location = new System.Drawing.Point(0, 74);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(369, 668);
            this.propertyGrid1.TabIndex = 2;
            // 
            // timePicker1
            // 
            this.timePicker1.Location = new System.Drawing.Point(3, 0);
            this.timePicker1.Name = "timePicker1";
            this.timePicker1.Size = new System.Drawing.Size(191, 74);
            this.timePicker1.sug = ((byte)(3));
            this.timePicker1.TabIndex = 1;
            this.timePicker1.timeChanged += new HebrewDate.Jalterel.DatePicker.timeEventHandler(this.timePicker1_dateChanged);
            // 
            // FormAstronomy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 742);
            this.Controls.Add(this.timePicker1);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.comboBox1);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Name = "FormAstronomy";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "אסטרונומיה";
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.ComboBox comboBox1;
        protected System.Windows.Forms.PropertyGrid propertyGrid1;
        protected HebrewDate.Jalterel.DatePicker.TimePicker timePicker1;
    }
}
