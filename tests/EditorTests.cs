/*
 * Drives the place, clock-rule and event editors through their named controls, saves each to a
 * temporary file and reads the file back. find searches child controls recursively. fill sets
 * texts from name-and-text pairs. click presses a button. message runs an action while a timer
 * answers every message box it opens. Statics changed along the way, such as place.places and
 * listErouim, are restored before each form closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using NetunimXML;
using PlaceAstronomy;
using PlaceAstronomy.Jalterel;
using PlaceAstronomy.Shaon;
using HebrewDate.Jalterel;
using zmanim;
using zmanim.Jalterel;
using Xunit;

namespace tests
{
    /// <summary>
    /// The editors driven through their controls as a user does, each saving to a temporary file.
    /// </summary>
    public class EditorTests : LibraryTest
    {
        /// <summary>
        /// Searches all child controls; [0] throws when no control has that name.
        /// </summary>
        static T find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static void fill(Form form, params string[] namesAndTexts)
        {
            // Arguments come in pairs; an odd count throws at i + 1.
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                find<Control>(form, namesAndTexts[i]).Text = namesAndTexts[i + 1];
        }

        static void click(Form form, string button)
        {
            find<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs the action and closes the message boxes it opens with the answer given, returning the last one's text.
        /// </summary>
        static string message(Action action, DialogResult answer = DialogResult.Cancel)
        {
            string text = null;
            // A Windows Forms timer ticks on the UI thread while a modal message box runs its
            // loop, so it can close boxes that action is blocked on.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // ToArray copies the list first, because closing a box changes OpenForms during
                // the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    text = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                    // Setting DialogResult on a modal form closes it with that answer.
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            action();
            // text stays null if the action opened no box.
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
            using (var form = new FChangePlace(null))
            {
                form.Show();
                foreach (string name in new[] { "בדיקה א", "בדיקה ב" })
                {
                    // Selecting RBnew before each fill makes Bok add a new place instead of
                    // changing the selected one.
                    find<RadioButton>(form, "RBnew").Checked = true;
                    fill(form, "TBname", name, "TBoreh", "35", "TBrohav", "31", "TBezor", "2", "TBgovah", "0");
                    click(form, "Bok");
                }
                // Selecting an existing place and changing only its latitude edits it in place.
                find<ComboBox>(form, "CBplace").SelectedItem = place.places["בדיקה א"];
                fill(form, "TBrohav", "32.5");
                click(form, "Bok");
                find<ComboBox>(form, "CBplace").SelectedItem = place.places["בדיקה ב"];
                click(form, "Bdelete");
                // LastPath decides where Bsave writes.
                AXMLNetunim<place>.LastPath = file;
                click(form, "Bsave");
                // Removes the added place from the shared static list; Jerusalem still appearing
                // in the file shows that the whole list was saved.
                place.places.Remove("בדיקה א");
            }
            // Keyed by the name attribute; duplicate names would make ToDictionary throw.
            var saved = readBack(file, true).Descendants("place").ToDictionary(p => p.Attribute("name").Value);
            Assert.Equal(32.5f, (float)saved["בדיקה א"].Element("rohav"));
            Assert.False(saved.ContainsKey("בדיקה ב"));
            Assert.True(saved.ContainsKey("ירושלים"));
        }

        [Fact]
        public void ClockEditorAddsRenamesAndDeletesARuleAPlaceFollows()
        {
            string file = Path.GetTempFileName();
            using (var form = new FChangeShaon(null))
            {
                form.Show();
                TakeDate start = find<TakeDate>(form, "start"), end = find<TakeDate>(form, "end");
                fill(form, "TBname", "שעון בדיקה");
                // Gregorian dates: summer time from 15 March to 1 October.
                start.loasi = end.loasi = true;
                start.day = 15; start.month = 3; end.day = 1; end.month = 10;
                click(form, "Bok");
                var test = new place(35, 31, 2, null, shaonKaits.sheonim["שעון בדיקה"], 0, "מקום שעון", false);
                // 10 March falls before the rule starts, so zone 2; 20 March falls after it, so
                // zone 3.
                Assert.Equal(new double[] { 2, 3 }, new[] { test.ezor(civil(10, 3, 2025)), test.ezor(civil(20, 3, 2025)) });
                fill(form, "TBname", "שעון בדיקה 2");
                start.day = 5;
                click(form, "Bok");
                // The place holds the rule object itself, so the rename and the new start of 5
                // March show through it: 10 March is now summer time.
                Assert.Equal("שעון בדיקה 2", test.shaon.name);
                Assert.Equal(3, test.ezor(civil(10, 3, 2025)));
                AXMLNetunim<shaonKaits>.LastPath = file;
                click(form, "Bsave");
                var saved = readBack(file, true).Descendants("shaonKaits").Single(c => c.Attribute("name").Value == "שעון בדיקה 2");
                Assert.Equal(5, (int)saved.Element("start").Element("parameter"));
                // Deletes the rule and saves again; the file is checked after the form is
                // disposed.
                click(form, "Bdelete");
                click(form, "Bsave");
            }
            Assert.DoesNotContain(readBack(file, true).Descendants("shaonKaits"), c => c.Attribute("name").Value.StartsWith("שעון בדיקה"));
        }

        [Fact]
        public void EventEditorAddsChangesDeletesSavesAndNamesAMissingMonth()
        {
            string file = Path.GetTempFileName();
            using (var form = new TakeEroua())
            {
                form.Show();
                var when = find<TakeDate>(form, "takeDate1");
                fill(form, "TBname", "אזכרה");
                when.day = 10;
                // Bok without a month shows this message and moves focus to CBmonth.
                Assert.Equal("לא נבחר חודש", message(() => click(form, "Bok")));
                Assert.True(find<ComboBox>(form, "CBmonth").Focused);
                when.month = 10;
                click(form, "Bok");
                find<RadioButton>(form, "RBnew").Checked = true;
                fill(form, "TBname", "יום הולדת");
                when.loasi = true;
                when.day = 23; when.month = 9;
                click(form, "Bok");
                // Deletes the current selection, the birthday just added.
                click(form, "Bdelete");
                // Selects the earlier event by its index in listErouim so that Bok changes its day
                // to 11.
                find<ComboBox>(form, "comboBox1").SelectedIndex = ZmanErouaMishtamesh.listErouim.FindIndex(e => e.text == "אזכרה");
                when.day = 11;
                click(form, "Bok");
                AXMLNetunim<erouaMishtamesh>.LastPath = file;
                click(form, "Bsave");
                // Removes the event from the static list; the saved file still holds it.
                ZmanErouaMishtamesh.listErouim.RemoveAll(e => e.text == "אזכרה");
            }
            var saved = new XMLNetunim<erouaMishtamesh>(file).list.Select(e => e.text + " " + e.yom + " " + e.hodesh + " " + e.loasi).ToList();
            Assert.Contains("אזכרה 11 10 False", saved);
            Assert.DoesNotContain("יום הולדת 23 9 True", saved);
        }

        [Fact]
        public void AFailedSaveOrLoadKeepsTheList()
        {
            // A folder that does not exist makes saving there fail.
            string missing = Path.Combine(Path.GetTempPath(), "no such folder", "list.kal");
            // "save the changes?" yes, and the save fails: the editor stays open
            using (var form = new TakeEroua())
            {
                form.Show();
                AXMLNetunim<erouaMishtamesh>.LastPath = missing;
                AXMLNetunim<erouaMishtamesh>.changed = true;
                // Closing asks whether to save; answering Yes leads to a failed save, so the form
                // must stay open.
                message(form.Close, DialogResult.Yes);
                Assert.True(form.Visible);
                // Reset so that disposing the form does not ask again.
                AXMLNetunim<erouaMishtamesh>.changed = false;
            }
            // The file saved here holds one time; a second is then added only in memory.
            zman.Clear();
            new zmanHag(true, "היום", zman.tnaeyJalterel.allways).Add();
            string file = Path.GetTempFileName();
            Assert.True(zman.save(file));
            new zmanHag(false, "חדש", zman.tnaeyJalterel.allways).Add();
            // nor does a table, before loading another
            AXMLNetunim<zman>.LastPath = missing;
            AXMLNetunim<zman>.changed = true;
            // Loading first offers to save the changed list; with Yes the save fails, so load
            // returns false.
            message(() => Assert.False(zman.load(file, "לוח")), DialogResult.Yes);
            AXMLNetunim<zman>.changed = false;
            // a file that is missing leaves the list as it was
            var list = new zmanim.Netunim.NetunimZman(zman.AllZmanim.ToList());
            // Loading from a missing file returns false and keeps the 2 times.
            message(() => Assert.False(list.Load(missing)));
            Assert.Equal(2, list.list.Count);
            // one element saved from an empty list, and a shorter list saved over a longer one
            Assert.True(new zmanim.Netunim.NetunimZman(new zman[0].ToList()) { single = true }.Save(file));
            // Writing 1000 lines and then one line over them must leave only "line", under 100
            // bytes, so the shorter write replaces the longer file.
            Enumerable.Range(0, 1000).Select(i => "line " + i).saveCompressed(file);
            new[] { "line" }.saveCompressed(file);
            Assert.Equal(new[] { "line" }, Compress.loadCompressed(file));
            Assert.True(new FileInfo(file).Length < 100);
        }
    }
}
