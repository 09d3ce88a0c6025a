using System;
using System.Drawing;
using System.Linq;
using HebrewDate;
using HebrewDate.Jalterel.Calendar;
using Xunit;

namespace tests
{
    public class CalendarTests : LibraryTest
    {
        [Fact]
        public void MonthGridAndYearSteps()
        {
            // Tishri 5786 begins on Tuesday, the third cell of the first row
            var cal = new HebrewCalendar(new date(1, 1, 5786));
            // Column 1 falls before the first day, so it is hidden; column 2 holds 23 September
            // 2025.
            Assert.False(cal.yamim[1, 0].visible);
            Assert.Equal(civil(23, 9, 2025), cal.yamim[2, 0].theDate.days);
            // Adar I of a leap year has 30 days, Adar of a common year 29
            cal.time = new date(1, 6, 5784);
            Assert.Equal(30, cal.maxcount);
            // One year on from Adar I 5784 is 5785, a common year, so its Adar has 29 days.
            cal.changeYear(1);
            Assert.Equal(29, cal.maxcount);
            // a year step from Adar II or Nisan keeps the month
            cal.time = new date(1, 7, 5784);
            cal.changeYear(1);
            Assert.Equal("אדר תשפ\"ה", cal.NameIvri);
            cal.changeYear(-1);
            Assert.Equal("אדר ב' תשפ\"ד", cal.NameIvri);
            cal.time = new date(1, 8, 5784);
            cal.changeYear(1);
            Assert.Equal("ניסן תשפ\"ה", cal.NameIvri);
        }

        [Fact]
        public void ErevYomTovCellsHaveOneColour()
        {
            // ערב פסח 5786 whether Nisan is shown first or after Iyar
            var calendar = new JaltereltHebrewCalendar(new date(1, 7, 5786));
            // A function, so the cells are read again after each month change.
            Func<Color> erevPesach = () => calendar.Controls.OfType<JalterelMishbetsetDate>().Select(cell => cell.Controls["panel1"])
                .Single(panel => panel.Visible && panel.Controls["Lholiday"].Text.Contains("ערב פסח")).BackColor;
            Assert.Equal(Color.PaleGoldenrod, erevPesach());
            // Forward and back again redraws Nisan after Iyar has been shown.
            calendar.changeMonth(1);
            calendar.changeMonth(-1);
            Assert.Equal(Color.PaleGoldenrod, erevPesach());
        }
    }
}
