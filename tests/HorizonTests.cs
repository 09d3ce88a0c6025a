/*
 * Tests the horizon data of PlaceAstronomy.Ofek and the grid used by its editor. A horizon fitted
 * from observed sunrise and sunset times must give those times back on days it was not fitted on.
 * A pasted table of sunsets must parse into one entry per day of a Hebrew year. A compressed file
 * saved under a German culture must read back to the same place and times. simpleGridText must map
 * mouse heights to rows from its header height and scroll down to its last row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Astronomy.Meduyak;
using HebrewDate;
using HebrewDate.DateWithHour;
using Hour;
using NetunimXML;
using PlaceAstronomy;
using PlaceAstronomy.Ofek;
using dateAstronomy.Jalterel;
using Xunit;

namespace tests
{
    public class HorizonTests : LibraryTest
    {
        [Fact]
        public void ObservedTimesGiveAHorizonThatGivesThemBack()
        {
            var hill = new place(35.2f, 31.78f, 2, null, null, 754, "", false);
            int start = civil(1, 1, 2025);
            // Ten minutes as a fraction of a day, which has 1440 minutes.
            double late = 10 / 1440.0;
            var seen = new List<dateEzrahi>();
            // Samples every 14 days over the year, 27 days in all, giving 54 observed times.
            for (int d = start; d < start + 365; d += 14)
            {
                var sun = new sunMeduyak(d + 0.5, mode.All, hill);
                // Each sunrise is seen ten minutes after the computed one and each sunset ten
                // minutes before it, as a horizon raised above the flat one would cause.
                seen.Add(new dateEzrahi(d, sun.zriha.Value + late, hour.Jalterel.seconds));
                seen.Add(new dateEzrahi(d, sun.shkia.Value - late, hour.Jalterel.seconds));
            }
            hill.OfekNire = new netuneyOfek(seen, hill).ToOfek(out _, out _);
            // Every delayed observation must come out as a horizon height above zero.
            Assert.True(hill.OfekNire.heightT.Min() > 0);
            // Offsets 15, 170 and 300 fall between the 14-day samples, so the fit is checked where
            // it must interpolate.
            foreach (int d in new[] { start + 15, start + 170, start + 300 })
            {
                var sun = new sunMeduyak(d + 0.5, mode.All, hill);
                // Multiplying by 1440 turns days into minutes; the visible sunrise must be within
                // half a minute of the computed sunrise plus ten minutes.
                Assert.InRange((sun.zrihaNire.Value - sun.zriha.Value - late) * 1440, -0.5, 0.5);
                Assert.InRange((sun.shkia.Value - late - sun.shkiaNire.Value) * 1440, -0.5, 0.5);
            }
        }

        [Fact]
        public void PastedTableOfSunsets()
        {
            // לוחות חי: a line per cell, the months of a day and three more lines; afternoon hours
            int year = 5785;
            // A header line naming the year, then a line of blanks.
            var text = new StringBuilder("שקיעה תשפ\"ה\n  \n");
            for (int day = 1; day <= 30; day++)
            {
                for (int month = 1; month <= 12; month++)
                    text.Append(new date(day, month, year).yom == day ? " 4:" + (10 + month) + ":0" + day % 10 + "\n" : "\n");
                // The row ends with a blank line, the day in gimatria and another blank line.
                text.Append("\n" + date.gimatria(day) + "\n\n");
            }
            var pasted = netuneyOfek.fromCopy(text.ToString(), place.fix_place, 1);
            // One entry is expected for every day from 1 Tishri of this year to 1 Tishri of the
            // next.
            Assert.Equal(new date(1, 1, year + 1).days - new date(1, 1, year).days, pasted.list.Count);
            dateEzrahi first = pasted.list[0];
            Assert.Equal(new date(1, 1, year).days, first.days);
            // The first cell, 4:11:01, is read as an afternoon time: half a day plus 4 hours, 11
            // minutes and 1 second, which is 16:11:01.
            Assert.Equal(new hour(0.5 + 4 / 24.0 + 11 / 1440.0 + 1 / 86400.0, hour.Jalterel.seconds).ToString(), first.Dshaa.ToString());
        }

        [Fact]
        public void SavedFileReadBack()
        {
            var jerusalem = place.places["ירושלים"];
            var times = new[] { new dateEzrahi(civil(21, 6, 2025), 0.2345, hour.Jalterel.seconds), new dateEzrahi(civil(21, 12, 2025), 0.7, hour.Jalterel.seconds) };
            string path = Path.Combine(Path.GetTempPath(), "ofek.nnr");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimal commas, so the file is written under a different culture from
            // the one it is read back in.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { Assert.True(new XMLNetunim<netuneyOfek>(new[] { new netuneyOfek(times, jerusalem) }) { compress = true }.Save(path)); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            var back = new XMLNetunim<netuneyOfek>(path, true).list.Single();
            // The place read back must resolve to the very instance in place.places.
            Assert.Same(jerusalem, back.parent);
            Assert.Equal(times.Select(t => Math.Round((double)t, 5)), back.list.Select(t => Math.Round((double)t, 5)));
        }

        /// <summary>
        /// Calls Control's protected OnMouseDown by reflection with a left click at x 10 and the
        /// given y, then returns the row the grid selected.
        /// </summary>
        static int rowClicked(simpleGridText grid, int y)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0) });
            return grid.selected.Y;
        }

        [Fact]
        public void TheEditorsGridPlacesItsRowsAndScrollsToTheLast()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(400, 300) })
            {
                // as the horizon editor's grids: a 25-pixel header row, set before the data comes
                var grid = new simpleGridText { HeaderRowHeight = 25, Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.setdata(new object[2, 40]);
                grid.setCell(1, 39, "last");
                Assert.Equal("last", grid.columns(1)[39]);
                Assert.Equal("last", grid.getCell(1, 39));
                Assert.Equal(2, rowClicked(grid, 57)); // rows 1 and 2 start at 25 and 55
                grid.HeaderRowHeight = 20;
                // With a 20-pixel header, row 2 starts at 50, so y 52 still falls in row 2.
                Assert.Equal(2, rowClicked(grid, 52));
                // scrolled to the end, the bottom line is the last row's
                var bar = grid.Controls.OfType<VScrollBar>().Single();
                // Maximum - LargeChange + 1 is the largest value a WinForms scroll bar reaches by
                // user scrolling.
                bar.Value = bar.Maximum - bar.LargeChange + 1;
                Assert.Equal(39, rowClicked(grid, grid.ClientSize.Height - 3));
            }
        }
    }
}
