using System;

namespace PlaceAstronomy.Jalterel
{
    partial class FChangePlace
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CBplace = new System.Windows.Forms.ComboBox();
            this.TBoreh = new System.Windows.Forms.TextBox();
            this.Loreh = new System.Windows.Forms.Label();
            this.TBrohav = new System.Windows.Forms.TextBox();
            this.Lrohav = new System.Windows.Forms.Label();
            this.TBezor = new System.Windows.Forms.TextBox();
            this.Lezor = new System.Windows.Forms.Label();
            this.TBgovah = new System.Windows.Forms.TextBox();
            this.Lgovah = new System.Windows.Forms.Label();
            this.CBshaon = new System.Windows.Forms.ComboBox();
            this.Lshaon = new System.Windows.Forms.Label();
            this.CBhoul = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CBplace);
            this.panel1.Controls.SetChildIndex(this.CBplace, 0);
            // 
            // CBplace
            // 
            this.CBplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CBplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBplace.FormattingEnabled = true;
            this.CBplace.Location = new System.Drawing.Point(12, 65);
            this.CBplace.Name = "CBplace";
            this.CBplace.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CBplace.Size = new System.Drawing.Size(194, 21);
            this.CBplace.TabIndex = 51;
            this.CBplace.Visible = false;
            // 
            // TBoreh
            // 
            this.TBoreh.Location = new System.Drawing.Point(200, 112);
            this.TBoreh.Name = "TBoreh";
            this.TBoreh.Size = new System.Drawing.Size(120, 20);
            this.TBoreh.TabIndex = 60;
            // 
            // Loreh
            // 
            this.Loreh.AutoSize = true;
            this.Loreh.Location = new System.Drawing.Point(330, 115);
            this.Loreh.Name = "Loreh";
            this.Loreh.Size = new System.Drawing.Size(80, 13);
            this.Loreh.TabIndex = 61;
            this.Loreh.Text = "אורך (מזרח +)";
            // 
            // TBrohav
            // 
            this.TBrohav.Location = new System.Drawing.Point(200, 142);
            this.TBrohav.Name = "TBrohav";
            this.TBrohav.Size = new System.Drawing.Size(120, 20);
            this.TBrohav.TabIndex = 62;
            // 
            // Lrohav
            // 
            this.Lrohav.AutoSize = true;
            this.Lrohav.Location = new System.Drawing.Point(330, 145);
            this.Lrohav.Name = "Lrohav";
            this.Lrohav.Size = new System.Drawing.Size(80, 13);
            this.Lrohav.TabIndex = 63;
            this.Lrohav.Text = "רוחב (צפון +)";
            // 
            // TBezor
            // 
            this.TBezor.Location = new System.Drawing.Point(200, 172);
            this.TBezor.Name = "TBezor";
            this.TBezor.Size = new System.Drawing.Size(120, 20);
            this.TBezor.TabIndex = 64;
            // 
            // Lezor
            // 
            this.Lezor.AutoSize = true;
            this.Lezor.Location = new System.Drawing.Point(330, 175);
            this.Lezor.Name = "Lezor";
            this.Lezor.Size = new System.Drawing.Size(80, 13);
            this.Lezor.TabIndex = 65;
            this.Lezor.Text = "אזור זמן";
            // 
            // TBgovah
            // 
            this.TBgovah.Location = new System.Drawing.Point(200, 202);
            this.TBgovah.Name = "TBgovah";
            this.TBgovah.Size = new System.Drawing.Size(120, 20);
            this.TBgovah.TabIndex = 66;
            // 
            // Lgovah
            // 
            this.Lgovah.AutoSize = true;
            this.Lgovah.Location = new System.Drawing.Point(330, 205);
            this.Lgovah.Name = "Lgovah";
            this.Lgovah.Size = new System.Drawing.Size(80, 13);
            this.Lgovah.TabIndex = 67;
            this.Lgovah.Text = "גובה (מטר)";
            // 
            // CBshaon
            // 
            this.CBshaon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBshaon.FormattingEnabled = true;
            this.CBshaon.Location = new System.Drawing.Point(200, 232);
            this.CBshaon.Name = "CBshaon";
            this.CBshaon.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CBshaon.Size = new System.Drawing.Size(120, 21);
            this.CBshaon.TabIndex = 68;
            // 
            // Lshaon
            // 
            this.Lshaon.AutoSize = true;
            this.Lshaon.Location = new System.Drawing.Point(330, 235);
            this.Lshaon.Name = "Lshaon";
            this.Lshaon.Size = new System.Drawing.Size(80, 13);
            this.Lshaon.TabIndex = 69;
            this.Lshaon.Text = "שעון קיץ";
            // 
            // CBhoul
            // 
            this.CBhoul.AutoSize = true;
            this.CBhoul.Location = new System.Drawing.Point(200, 262);
            this.CBhoul.Name = "CBhoul";
            this.CBhoul.Size = new System.Drawing.Size(50, 17);
            this.CBhoul.TabIndex = 70;
            this.CBhoul.Text = "חו\"ל";
            this.CBhoul.UseVisualStyleBackColor = true;
            // 
            // FChangePlace
            // 
            base.Compress = true;
            this.Controls.Add(this.TBoreh);
            this.Controls.Add(this.Loreh);
            this.Controls.Add(this.TBrohav);
            this.Controls.Add(this.Lrohav);
            this.Controls.Add(this.TBezor);
            this.Controls.Add(this.Lezor);
            this.Controls.Add(this.TBgovah);
            this.Controls.Add(this.Lgovah);
            this.Controls.Add(this.CBshaon);
            this.Controls.Add(this.Lshaon);
            this.Controls.Add(this.CBhoul);
            this.extension = "קבצי kal|*.kal";
            this.Name = "FChangePlace";
            this.Controls.SetChildIndex(this.TBoreh, 0);
            this.Controls.SetChildIndex(this.Loreh, 0);
            this.Controls.SetChildIndex(this.TBrohav, 0);
            this.Controls.SetChildIndex(this.Lrohav, 0);
            this.Controls.SetChildIndex(this.TBezor, 0);
            this.Controls.SetChildIndex(this.Lezor, 0);
            this.Controls.SetChildIndex(this.TBgovah, 0);
            this.Controls.SetChildIndex(this.Lgovah, 0);
            this.Controls.SetChildIndex(this.CBshaon, 0);
            this.Controls.SetChildIndex(this.Lshaon, 0);
            this.Controls.SetChildIndex(this.CBhoul, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox CBplace;
        private System.Windows.Forms.TextBox TBoreh;
        private System.Windows.Forms.Label Loreh;
        private System.Windows.Forms.TextBox TBrohav;
        private System.Windows.Forms.Label Lrohav;
        private System.Windows.Forms.TextBox TBezor;
        private System.Windows.Forms.Label Lezor;
        private System.Windows.Forms.TextBox TBgovah;
        private System.Windows.Forms.Label Lgovah;
        private System.Windows.Forms.ComboBox CBshaon;
        private System.Windows.Forms.Label Lshaon;
        private System.Windows.Forms.CheckBox CBhoul;
    }
}
