using System;
using System.Windows.Forms;

namespace Astronomy.Jalterel
{
    /// <summary>
    /// חלון המראה את נתוני הכוכב הנבחר בזמן הנבחר
    /// </summary>
    public partial class FormAstronomy : Form
    {
        protected kohav kohavSelected;
        protected double time;

        public FormAstronomy()
        {
            InitializeComponent();
            time = timePicker1.time;
            propertyGrid1.SelectedObject = kohavSelected = new Astronomy.Pashut.sun(time);
        }

        /// <summary>
        /// הכוכב לפי מספרו ברשימה: כוכבי הלכת הישנים, השמש והירח הפשוטים
        /// </summary>
        protected virtual kohav star(int index)
        {
            switch (index)
            {
                case (int)Astronomy.Meduyak.other.shemesh: return new Astronomy.Pashut.sun(time);
                case (int)Astronomy.Meduyak.other.yareah: return new Astronomy.Pashut.moon(time);
            }
            if (index <= (int)planets.Saturn) return Astronomy.yashan.kohavYashan.newStar((planets)index, time);
            return null;
        }

        protected virtual void refresh()
        {
            if (comboBox1.SelectedIndex != -1) propertyGrid1.SelectedObject = kohavSelected = star(comboBox1.SelectedIndex);
        }

        protected virtual void timePicker1_dateChanged(object sender, object parent, EventArgs e)
        {
            time = timePicker1.time;
            propertyGrid1.SelectedObject = kohavSelected =
                comboBox1.SelectedIndex == -1 ? new Astronomy.Pashut.sun(time) : star(comboBox1.SelectedIndex);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            refresh();
        }
    }
}
