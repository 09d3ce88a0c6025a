namespace dateAstronomy.Jalterel
{
    partial class FChangeItem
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.RBnew = new System.Windows.Forms.RadioButton();
            this.RBmodify = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.TBname = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Bok = new System.Windows.Forms.Button();
            this.Bdelete = new System.Windows.Forms.Button();
            this.Bclose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RBnew);
            this.panel1.Controls.Add(this.RBmodify);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.TBname);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(436, 100);
            this.panel1.TabIndex = 0;
            // 
            // RBnew
            // 
            this.RBnew.AutoSize = true;
            this.RBnew.Checked = true;
            this.RBnew.Location = new System.Drawing.Point(340, 10);
            this.RBnew.Name = "RBnew";
            this.RBnew.Size = new System.Drawing.Size(47, 17);
            this.RBnew.TabIndex = 0;
            this.RBnew.TabStop = true;
            this.RBnew.Text = "חדש";
            this.RBnew.UseVisualStyleBackColor = true;
            // 
            // RBmodify
            // 
            this.RBmodify.AutoSize = true;
            this.RBmodify.Location = new System.Drawing.Point(250, 10);
            this.RBmodify.Name = "RBmodify";
            this.RBmodify.Size = new System.Drawing.Size(52, 17);
            this.RBmodify.TabIndex = 1;
            this.RBmodify.Text = "שינוי";
            this.RBmodify.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(220, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "שם";
            // 
            // TBname
            // 
            this.TBname.Location = new System.Drawing.Point(12, 38);
            this.TBname.Name = "TBname";
            this.TBname.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.TBname.Size = new System.Drawing.Size(194, 20);
            this.TBname.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Bok);
            this.panel2.Controls.Add(this.Bdelete);
            this.panel2.Controls.Add(this.Bclose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 325);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(436, 45);
            this.panel2.TabIndex = 1;
            // 
            // Bok
            // 
            this.Bok.Location = new System.Drawing.Point(340, 10);
            this.Bok.Name = "Bok";
            this.Bok.Size = new System.Drawing.Size(75, 23);
            this.Bok.TabIndex = 0;
            this.Bok.Text = "הוסף";
            this.Bok.UseVisualStyleBackColor = true;
            // 
            // Bdelete
            // 
            this.Bdelete.Location = new System.Drawing.Point(255, 10);
            this.Bdelete.Name = "Bdelete";
            this.Bdelete.Size = new System.Drawing.Size(75, 23);
            this.Bdelete.TabIndex = 1;
            this.Bdelete.Text = "מחק";
            this.Bdelete.UseVisualStyleBackColor = true;
            // 
            // Bclose
            // 
            this.Bclose.Location = new System.Drawing.Point(12, 10);
            this.Bclose.Name = "Bclose";
            this.Bclose.Size = new System.Drawing.Size(75, 23);
            this.Bclose.TabIndex = 3;
            this.Bclose.Text = "סגור";
            this.Bclose.UseVisualStyleBackColor = true;
            this.Bclose.Click += new System.EventHandler(this.Bclose_Click);
            // 
            // FChangeItem
            // 
            this.ClientSize = new System.Drawing.Size(436, 370);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FChangeItem";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.RadioButton RBnew;
        protected System.Windows.Forms.RadioButton RBmodify;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.TextBox TBname;
        protected System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button Bok;
        private System.Windows.Forms.Button Bdelete;
        private System.Windows.Forms.Button Bclose;
    }
}
