/*
 * Shows the data of one body, picked in a combo box, at the time set in a time picker, in a
 * property grid. The constructor copies the combo items into an array so each body keeps its
 * original position as its number, then removes items that star cannot build. Each change of
 * selection or time rebuilds the body through star and puts it in the grid.
 */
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
        /// <summary>
        /// כל הגופים שברשימה, כל אחד במספרו
        /// </summary>
        private object[] bodies;

        public FormAstronomy()
        {
            InitializeComponent();
            time = timePicker1.time;
            bodies = new object[comboBox1.Items.Count];
            comboBox1.Items.CopyTo(bodies, 0);
            // Removing items from the combo box leaves the bodies array unchanged, so later
            // lookups still give each item its original number.
            for (int i = 0; i < bodies.Length; i++)
                if (star(i) == null) comboBox1.Items.Remove(bodies[i]);
            propertyGrid1.SelectedObject = kohavSelected = new Astronomy.Pashut.sun(time);
        }

        /// <summary>
        /// הכוכב לפי מספרו ברשימה: כוכבי הלכת הישנים, השמש והירח הפשוטים
        /// </summary>
        protected virtual kohav star(int index)
        {
            switch (index)
            {
                // The sun and moon are matched before the planet range test, so their numbers win
                // even if they fall inside that range.
                case (int)Astronomy.Meduyak.other.shemesh: return new Astronomy.Pashut.sun(time);
                case (int)Astronomy.Meduyak.other.yareah: return new Astronomy.Pashut.moon(time);
            }
            // Any other number above Saturn's gives null, which makes the constructor drop that
            // item from the list.
            if (index <= (int)planets.Saturn) return Astronomy.yashan.kohavYashan.newStar((planets)index, time);
            return null;
        }

        /// <summary>
        /// מספר הגוף הנבחר
        /// </summary>
        private int index { get { return Array.IndexOf(bodies, comboBox1.SelectedItem); } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Setting the selection raises SelectedIndexChanged, which replaces the constructor's
            // sun with the first listed body.
            comboBox1.SelectedIndex = 0;
        }

        protected virtual void refresh()
        {
            if (comboBox1.SelectedIndex != -1) propertyGrid1.SelectedObject = kohavSelected = star(index);
        }

        protected virtual void timePicker1_dateChanged(object sender, object parent, EventArgs e)
        {
            time = timePicker1.time;
            // With nothing selected, the sun is shown, as in the constructor.
            propertyGrid1.SelectedObject = kohavSelected =
                comboBox1.SelectedIndex == -1 ? new Astronomy.Pashut.sun(time) : star(index);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            refresh();
        }
    }
}
