/*
 * These xUnit tests drive the two viewer forms, FormAstronomyMeduyak and FormAstronomy, through
 * their own controls instead of calling the models directly. A test selects an entry in comboBox1
 * or sets the time on timePicker1. It then reads back the kohav object that the form placed in a
 * PropertyGrid. The checks cover which concrete type and name each list index yields, the body and
 * time shown when a form first opens, and that a time change rebuilds the body. On the precise
 * form, propertyGrid2 must agree with propertyGrid1.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Astronomy;
using Astronomy.Jalterel;
using Astronomy.Meduyak;
using Astronomy.Meduyak.jalterel;
using HebrewDate.Jalterel.DatePicker;
using Xunit;

namespace tests
{
    public class ViewerTests : LibraryTest
    {
        /// <summary>
        /// Setting SelectedIndex fires the form's selection handler. The object read back from
        /// propertyGrid1 is therefore the body built for that index, not the previous one.
        /// </summary>
        static kohav choose(Form f, int index)
        {
            ((ComboBox)f.Controls["comboBox1"]).SelectedIndex = index;
            return grid(f, "propertyGrid1");
        }

        /// <summary>
        /// Casts the grid's SelectedObject straight to kohav, so a grid that is empty or holds
        /// another type makes the test fail with a cast exception.
        /// </summary>
        static kohav grid(Form f, string name)
        {
            return (kohav)((PropertyGrid)f.Controls[name]).SelectedObject;
        }

        [Fact]
        public void EachIndexGivesItsBody()
        {
            using (var precise = new FormAstronomyMeduyak())
            using (var plain = new FormAstronomy())
            {
                // The precise list is expected to have at least 42 entries. Indices 0–6 are
                // KohavLehetMeduyak, 7–10 are single named types, 11–14 are astroidYadoua, 15–28
                // are KohavShevetYadoua and 29–41 are gvulMazalotAstronomy.
                for (int i = 0; i < 42; i++)
                {
                    kohav k = choose(precise, i);
                    string text = (string)((ComboBox)precise.Controls["comboBox1"]).Items[i];
                    // For the single named types the index is shifted by 7 into the array. For
                    // example, i = 9 gives array index 2, so "moonMeduyak" is expected.
                    string kind = i <= 6 ? "KohavLehetMeduyak" : i <= 10 ? new[] { "pluto", "sunMeduyak", "moonMeduyak", "TselMeduyak" }[i - 7]
                        : i <= 14 ? "astroidYadoua" : i <= 28 ? "KohavShevetYadoua" : "gvulMazalotAstronomy";
                    Assert.Equal(kind, k.GetType().Name);
                    // Names up to index 9 must match the combo text, index 10 has a fixed name,
                    // and later bodies take their name from an enum indexed from the start of
                    // their group. For example, i = 16 expects KohavShevetYadoua.stars value 1,
                    // and i = 30 expects (gvul)1 followed by "'s stars".
                    Assert.Equal(i <= 9 ? text : i == 10 ? "צל" : i <= 14 ? ((astroidYadoua.astroids)(i - 11)).ToString()
                        : i <= 28 ? ((KohavShevetYadoua.stars)(i - 15)).ToString() : (gvul)(i - 29) + "'s stars", k.name);
                }
                // the plain window lists only the bodies it has a model for: the ancient planets, the sun and the moon
                var items = ((ComboBox)plain.Controls["comboBox1"]).Items;
                Assert.Equal(new[] { "כוכב", "נוגה", "מאדים", "צדק", "שבתאי", "שמש", "ירח" }, items.Cast<string>());
                for (int i = 0; i < items.Count; i++)
                {
                    kohav p = choose(plain, i);
                    // The first five plain entries come from the Astronomy.yashan namespace and
                    // the last two from Astronomy.Pashut.
                    Assert.Equal(i <= 4 ? "Astronomy.yashan" : "Astronomy.Pashut", p.GetType().Namespace);
                    Assert.Equal(items[i], p.name);
                }
            }
        }

        [Fact]
        public void OpeningShowsTheFirstBodyAtThePickersTime()
        {
            using (var precise = new FormAstronomyMeduyak())
            using (var plain = new FormAstronomy())
            {
                // Show raises the forms' load handling, which is what fills the grids before
                // anything has been chosen.
                precise.Show();
                plain.Show();
                double now = ((TimePicker)precise.Controls["timePicker1"]).time;
                // propertyGrid2 holds a second object for the same body; its longitude must round
                // to the same value as propertyGrid1's at 4 decimal places.
                kohav k = grid(precise, "propertyGrid1"), inter = grid(precise, "propertyGrid2"), p = grid(plain, "propertyGrid1");
                Assert.Equal("KohavLehetMeduyak", k.GetType().Name);
                // The opening body is computed at the picker's current time, checked to 6 decimal
                // places of a day.
                Assert.Equal(now, k.Days, 6);
                Assert.Equal(k.longitude, inter.longitude, 4);
                Assert.Equal("Astronomy.yashan", p.GetType().Namespace);
                Assert.Equal("כוכב", p.name);
                Assert.Equal(((TimePicker)plain.Controls["timePicker1"]).time, p.Days, 6);
            }
        }

        [Fact]
        public void ATimeStepRecomputesTheBody()
        {
            // Indices 9, 3 and 15 cover one of the single named types, a KohavLehetMeduyak and the
            // first KohavShevetYadoua.
            using (var f = new FormAstronomyMeduyak())
                foreach (int i in new[] { 9, 3, 15 })
                {
                    kohav k = choose(f, i);
                    ((TimePicker)f.Controls["timePicker1"]).time = k.Days + 1;
                    // Both grids are read again after the time change, because the form replaces
                    // the selected objects rather than updating the old ones.
                    kohav next = grid(f, "propertyGrid1"), inter = grid(f, "propertyGrid2");
                    Assert.Equal(k.Days + 1, next.Days, 6);
                    // One day later the longitude must differ, which shows the body was recomputed
                    // and not merely given a new Days value.
                    Assert.NotEqual((double)k.longitude, (double)next.longitude);
                    Assert.Equal(next.longitude, inter.longitude, 4);
                    Assert.Equal(next.heightT, inter.heightT, 2);
                    Assert.Equal(next.DeclinationN, inter.DeclinationN, 2);
                }
        }
    }
}
