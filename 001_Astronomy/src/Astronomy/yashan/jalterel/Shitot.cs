/*
 * A settings dialog that shows and edits three static settings on kohavYashan: ShitaM, ShitaG and
 * hashpaatOrehRohav. Button names encode their enum value: the text after the first letter is the
 * value plus one. The constructor checks the matching button in each group, and the OK button
 * reverses that mapping, writes all three settings back and closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Astronomy.yashan.jalterel
{
    public partial class Shitot : Form
    {
        public Shitot()
        {
            InitializeComponent();
            int i;
            // ShitaM with value 2 gives i = 3, so M3 is checked and every other button in
            // groupBox1 is set to false.
            i = (int)kohavYashan.ShitaM + 1;
            foreach (RadioButton rb in groupBox1.Controls)
                rb.Checked = rb.Name.Substring(1) == i.ToString();
            i = (int)kohavYashan.ShitaG + 1;
            foreach (RadioButton rb in groupBox2.Controls)
                rb.Checked = rb.Name.Substring(1) == i.ToString();
            checkBox1.Checked = kohavYashan.hashpaatOrehRohav;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The checked button's number minus one becomes the value, so G4 becomes shitaG 3;
            // First throws if no button in the group is checked.
            kohavYashan.ShitaM = (shitaM)(int.Parse(((from rb in groupBox1.Controls.OfType<RadioButton>()
                                                      where rb.Checked
                                                      select rb).First()).Name.Substring(1)) - 1);
            kohavYashan.ShitaG = (shitaG)(int.Parse(((from rb in groupBox2.Controls.OfType<RadioButton>()
                                                      where rb.Checked
                                                      select rb).First()).Name.Substring(1)) - 1);
            kohavYashan.hashpaatOrehRohav = checkBox1.Checked;
            Close();
        }
    }
}
