using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using NetunimXML;
using PlaceAstronomy;
using PlaceAstronomy.Jalterel;
using Xunit;

namespace tests
{
    /// <summary>
    /// The editors driven through their controls as a user does, each saving to a temporary file.
    /// </summary>
    public class EditorTests : LibraryTest
    {
        static T find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static void fill(Form form, params string[] namesAndTexts)
        {
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                find<Control>(form, namesAndTexts[i]).Text = namesAndTexts[i + 1];
        }

        static void click(Form form, string button)
        {
            find<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs the action and closes the message box it opens, returning its text.
        /// </summary>
        static string message(Action action)
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    text = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        static XElement readBack(string file, bool compressed)
        {
            var element = new XElement("temp");
            Assert.True(element.TryLoad(file, compressed));
            return element;
        }

        [Fact]
        public void PlaceEditorAddsChangesDeletesAndSaves()
        {
            string file = Path.GetTempFileName();
            AXMLNetunim<place>.LastPath = file;
            using (var form = new FChangePlace(null))
            {
                form.Show();
                foreach (string name in new[] { "בדיקה א", "בדיקה ב" })
                {
                    find<RadioButton>(form, "RBnew").Checked = true;
                    fill(form, "TBname", name, "TBoreh", "35", "TBrohav", "31", "TBezor", "2", "TBgovah", "0");
                    click(form, "Bok");
                }
                find<ComboBox>(form, "CBplace").SelectedItem = place.places["בדיקה א"];
                fill(form, "TBrohav", "32.5");
                click(form, "Bok");
                find<ComboBox>(form, "CBplace").SelectedItem = place.places["בדיקה ב"];
                click(form, "Bdelete");
                click(form, "Bsave");
                place.places.Remove("בדיקה א");
            }
            var saved = readBack(file, true).Descendants("place").ToDictionary(p => p.Attribute("name").Value);
            Assert.Equal(32.5f, (float)saved["בדיקה א"].Element("rohav"));
            Assert.False(saved.ContainsKey("בדיקה ב"));
            Assert.True(saved.ContainsKey("ירושלים"));
        }

        [Fact]
        public void EditorShowsWhatIsMissingAndFocusesIt()
        {
            using (var form = new FChangePlace(null))
            {
                form.Show();
                find<RadioButton>(form, "RBnew").Checked = true;
                fill(form, "TBname", "בדיקה ג", "TBoreh", "35", "TBrohav", "צפון", "TBezor", "2", "TBgovah", "0");
                Assert.Equal("לא נכתב מספר ברוחב", message(() => click(form, "Bok")));
                Assert.True(find<TextBox>(form, "TBrohav").Focused);
                Assert.False(place.places.ContainsKey("בדיקה ג"));
            }
        }
    }
}
