/*
 * Shows one body from the Meduyak algorithm in the inherited astronomy form, with every correction
 * switched on through mode.All. Beside the base property grid it adds a second grid. That grid
 * shows a KohavInter built from the currently selected body. The KohavInter is rebuilt whenever
 * the base form refreshes with a selection, and it is moved forward whenever the date picker
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Astronomy.Meduyak.jalterel
{
    public class FormAstronomyMeduyak : Astronomy.Jalterel.FormAstronomy
    {
        private Astronomy.interPoulatsia.KohavInter kohavSelected2;
        private System.Windows.Forms.PropertyGrid propertyGrid2;
        public FormAstronomyMeduyak()
        {
            InitializeComponent();
            // Builds the KohavInter from whatever kohavSelected holds once the base constructor
            // has run.
            kohavSelected2 = Astronomy.interPoulatsia.KohavInter.New(kohavSelected);
        }

        protected override Astronomy.kohav star(int index)
        {
            return Astronomy.Meduyak.Diyuk.new_kohav(time, index, Astronomy.Meduyak.mode.All);
        }

        protected override void refresh()
        {
            base.refresh();
            // The grid is rebuilt only when the combo box has a selection, since SelectedIndex -1
            // means nothing is chosen.
            if (comboBox1.SelectedIndex != -1) propertyGrid2.SelectedObject = kohavSelected2 =
                    Astronomy.interPoulatsia.KohavInter.New(kohavSelected);
        }
        protected override void timePicker1_dateChanged(object sender, object parent, EventArgs e)
        {
            base.timePicker1_dateChanged(sender, parent, e);
            // The null check skips the update while propertyGrid2 does not exist yet, for example
            // if the base constructor raises this handler before InitializeComponent here runs.
            // The new time is passed relative to transferTime.
            if (propertyGrid2 != null) propertyGrid2.SelectedObject =
                    kohavSelected2 = kohavSelected2.new_kohav(timePicker1.time - kohavSelected2.transferTime) as Astronomy.interPoulatsia.KohavInter;
        }

        private void InitializeComponent()
        {
            this.propertyGrid2 = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();

            //
            //propertyGrid1
            //
            propertyGrid1.Dock = System.Windows.Forms.DockStyle.None;
            propertyGrid1.SelectedObject = new Astronomy.Pashut.sun();
            propertyGrid1.Size = new System.Drawing.Size(369, 668);

            //
            //propertyGrid2
            //
            this.propertyGrid2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.propertyGrid2.Location = new System.Drawing.Point(376, 74);
            this.propertyGrid2.Name = "propertyGrid2";
            this.propertyGrid2.Size = new System.Drawing.Size(334, 668);
            this.propertyGrid2.TabIndex = 5;
            //
            //FormAstronomyMeduyak
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.ClientSize = new System.Drawing.Size(711, 742);
            this.Controls.Add(this.propertyGrid2);
            this.Name = "FormAstronomyMeduyak";
            this.Controls.SetChildIndex(this.propertyGrid2, 0);
            this.Controls.SetChildIndex(this.propertyGrid1, 0);
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.timePicker1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
