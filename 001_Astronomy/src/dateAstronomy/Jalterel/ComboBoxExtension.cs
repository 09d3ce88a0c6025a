/*
 * Replaces a ComboBox's items with the given array; BeginUpdate and EndUpdate around the clear and
 * add make it repaint once.
 */
using System.Windows.Forms;

namespace dateAstronomy.Jalterel
{
    public static class ComboBoxExtension
    {
        /// <summary>
        /// מחליף את פריטי הקלפוס בפריטים הנתונים
        /// </summary>
        public static void SetItems(this ComboBox comboBox, object[] items)
        {
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items);
            comboBox.EndUpdate();
        }
    }
}
