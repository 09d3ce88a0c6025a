namespace Astronomy.yashan.jalterel
{
    partial class Shitot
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.M6 = new System.Windows.Forms.RadioButton();
			this.M5 = new System.Windows.Forms.RadioButton();
			this.M4 = new System.Windows.Forms.RadioButton();
			this.M3 = new System.Windows.Forms.RadioButton();
			this.M2 = new System.Windows.Forms.RadioButton();
			this.M1 = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.G8 = new System.Windows.Forms.RadioButton();
			this.G7 = new System.Windows.Forms.RadioButton();
			this.G1 = new System.Windows.Forms.RadioButton();
			this.G2 = new System.Windows.Forms.RadioButton();
			this.G3 = new System.Windows.Forms.RadioButton();
			this.G4 = new System.Windows.Forms.RadioButton();
			this.G5 = new System.Windows.Forms.RadioButton();
			this.G6 = new System.Windows.Forms.RadioButton();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.M6);
			this.groupBox1.Controls.Add(this.M5);
			this.groupBox1.Controls.Add(this.M4);
			this.groupBox1.Controls.Add(this.M3);
			this.groupBox1.Controls.Add(this.M2);
			this.groupBox1.Controls.Add(this.M1);
			this.groupBox1.Location = new System.Drawing.Point(188, 25);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(129, 215);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "מהירות";
			// 
			// M6
			// 
			this.M6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.M6.AutoSize = true;
			this.M6.Location = new System.Drawing.Point(72, 158);
			this.M6.Name = "M6";
			this.M6.Size = new System.Drawing.Size(51, 17);
			this.M6.TabIndex = 11;
			this.M6.Text = "תלמי";
			this.M6.UseVisualStyleBackColor = true;
			// 
			// M5
			// 
			this.M5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.M5.AutoSize = true;
			this.M5.Location = new System.Drawing.Point(65, 134);
			this.M5.Name = "M5";
			this.M5.Size = new System.Drawing.Size(58, 17);
			this.M5.TabIndex = 10;
			this.M5.Text = "ראב\"ח";
			this.M5.UseVisualStyleBackColor = true;
			// 
			// M4
			// 
			this.M4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.M4.AutoSize = true;
			this.M4.Location = new System.Drawing.Point(45, 109);
			this.M4.Name = "M4";
			this.M4.Size = new System.Drawing.Size(78, 17);
			this.M4.TabIndex = 9;
			this.M4.Text = "יסוד עולם";
			this.M4.UseVisualStyleBackColor = true;
			// 
			// M3
			// 
			this.M3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.M3.AutoSize = true;
			this.M3.Location = new System.Drawing.Point(59, 84);
			this.M3.Name = "M3";
			this.M3.Size = new System.Drawing.Size(64, 17);
			this.M3.TabIndex = 8;
			this.M3.Text = "אלבתני";
			this.M3.UseVisualStyleBackColor = true;
			// 
			// M2
			// 
			this.M2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.M2.AutoSize = true;
			this.M2.Location = new System.Drawing.Point(29, 59);
			this.M2.Name = "M2";
			this.M2.Size = new System.Drawing.Size(94, 17);
			this.M2.TabIndex = 7;
			this.M2.Text = "מהלך 354 יום";
			this.M2.UseVisualStyleBackColor = true;
			// 
			// M1
			// 
			this.M1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.M1.AutoSize = true;
			this.M1.Location = new System.Drawing.Point(29, 34);
			this.M1.Name = "M1";
			this.M1.Size = new System.Drawing.Size(94, 17);
			this.M1.TabIndex = 6;
			this.M1.TabStop = true;
			this.M1.Text = "מהלך 100 יום";
			this.M1.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.G8);
			this.groupBox2.Controls.Add(this.G7);
			this.groupBox2.Controls.Add(this.G1);
			this.groupBox2.Controls.Add(this.G2);
			this.groupBox2.Controls.Add(this.G3);
			this.groupBox2.Controls.Add(this.G4);
			this.groupBox2.Controls.Add(this.G5);
			this.groupBox2.Controls.Add(this.G6);
			this.groupBox2.Location = new System.Drawing.Point(43, 25);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(123, 236);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "גודל הגלגלים";
			// 
			// G8
			// 
			this.G8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G8.AutoSize = true;
			this.G8.Location = new System.Drawing.Point(46, 208);
			this.G8.Name = "G8";
			this.G8.Size = new System.Drawing.Size(73, 17);
			this.G8.TabIndex = 15;
			this.G8.Text = "לפי תלמי";
			this.G8.UseVisualStyleBackColor = true;
			// 
			// G7
			// 
			this.G7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G7.AutoSize = true;
			this.G7.Location = new System.Drawing.Point(36, 183);
			this.G7.Name = "G7";
			this.G7.Size = new System.Drawing.Size(83, 17);
			this.G7.TabIndex = 14;
			this.G7.Text = "לפי המפרש";
			this.G7.UseVisualStyleBackColor = true;
			// 
			// G1
			// 
			this.G1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G1.AutoSize = true;
			this.G1.Location = new System.Drawing.Point(3, 34);
			this.G1.Name = "G1";
			this.G1.Size = new System.Drawing.Size(116, 17);
			this.G1.TabIndex = 13;
			this.G1.TabStop = true;
			this.G1.Text = "לפי החישוב שלנו";
			this.G1.UseVisualStyleBackColor = true;
			// 
			// G2
			// 
			this.G2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G2.AutoSize = true;
			this.G2.Location = new System.Drawing.Point(12, 59);
			this.G2.Name = "G2";
			this.G2.Size = new System.Drawing.Size(107, 17);
			this.G2.TabIndex = 12;
			this.G2.Text = "לפי מגיד הרקיע";
			this.G2.UseVisualStyleBackColor = true;
			// 
			// G3
			// 
			this.G3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G3.AutoSize = true;
			this.G3.Location = new System.Drawing.Point(21, 84);
			this.G3.Name = "G3";
			this.G3.Size = new System.Drawing.Size(98, 17);
			this.G3.TabIndex = 11;
			this.G3.Text = "לפי נאוה קדש";
			this.G3.UseVisualStyleBackColor = true;
			// 
			// G4
			// 
			this.G4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G4.AutoSize = true;
			this.G4.Location = new System.Drawing.Point(25, 109);
			this.G4.Name = "G4";
			this.G4.Size = new System.Drawing.Size(94, 17);
			this.G4.TabIndex = 10;
			this.G4.Text = "לפי חזון איש";
			this.G4.UseVisualStyleBackColor = true;
			// 
			// G5
			// 
			this.G5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G5.AutoSize = true;
			this.G5.Location = new System.Drawing.Point(43, 134);
			this.G5.Name = "G5";
			this.G5.Size = new System.Drawing.Size(76, 17);
			this.G5.TabIndex = 9;
			this.G5.Text = "לפי יסו\"ע";
			this.G5.UseVisualStyleBackColor = true;
			// 
			// G6
			// 
			this.G6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G6.AutoSize = true;
			this.G6.Location = new System.Drawing.Point(39, 158);
			this.G6.Name = "G6";
			this.G6.Size = new System.Drawing.Size(80, 17);
			this.G6.TabIndex = 8;
			this.G6.Text = "לפי ראב\"ח";
			this.G6.UseVisualStyleBackColor = true;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(114, 267);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(142, 19);
			this.checkBox1.TabIndex = 4;
			this.checkBox1.Text = "השפעת הרוחב על האורך";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(147, 299);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "אישור";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Shitot
			// 
			this.AcceptButton = this.button1;
			this.AutoSize = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(331, 334);
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Shitot";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.RightToLeftLayout = true;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "בחירת שיטה";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton M6;
        private System.Windows.Forms.RadioButton M5;
        private System.Windows.Forms.RadioButton M4;
        private System.Windows.Forms.RadioButton M3;
        private System.Windows.Forms.RadioButton M2;
        private System.Windows.Forms.RadioButton M1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton G8;
        private System.Windows.Forms.RadioButton G7;
        private System.Windows.Forms.RadioButton G1;
        private System.Windows.Forms.RadioButton G2;
        private System.Windows.Forms.RadioButton G3;
        private System.Windows.Forms.RadioButton G4;
        private System.Windows.Forms.RadioButton G5;
        private System.Windows.Forms.RadioButton G6;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button1;
    }
}
