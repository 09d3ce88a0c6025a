using System;

namespace PlaceAstronomy.Jalterel
{
    partial class FChangePlaceOfek
    {
     

         

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button2 = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // RBmodify
            // 
            this.RBmodify.CheckedChanged += new System.EventHandler(this.RBmodify_CheckedChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(37, 259);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(45, 23);
            this.button2.TabIndex = 50;
            this.button2.Text = "אופק";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // FChangePlaceOfek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(436, 370);
            this.Controls.Add(this.button2);
            this.Name = "FChangePlaceOfek";
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button2;
         
    }
}
