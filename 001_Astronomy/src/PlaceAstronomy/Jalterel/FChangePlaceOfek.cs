/*
 * Adds a button to the place-editing form that opens FOfek for the selected place. The button is
 * visible only while RBmodify is checked, and a Retry result from FOfek becomes this form's
 * result.
 */
using System;
using System.Windows.Forms;
using HebrewDate;

namespace PlaceAstronomy.Jalterel
{
    partial class FChangePlaceOfek : FChangePlace
    {
        public FChangePlaceOfek(place startSelectedItem) : base(startSelectedItem)
        {
            InitializeComponent();
        }


        private void button2_Click(object sender, EventArgs e)
        {
            place p = (Changer as dateAstronomy.Jalterel.FChangeItem.ItemsChanger<place>).ItemFromSource();
            FOfek f;
            // With no place selected, a message is shown and no dialog opens.
            if (p == null)
            {
                NetunimXML.XMLExtension.ShowMessage(new Exception("לא נבחר מקום"));
                return;
            }
            else
                f = new FOfek(p, p.OfekNire);
            if (f.ShowDialog() == DialogResult.Retry)
                DialogResult = DialogResult.Retry;
            f.Dispose();
        }

        private void RBmodify_CheckedChanged(object sender, EventArgs e)
        {
            button2.Visible = RBmodify.Checked;
        }
    }
}
