/*
 * Drives the Hebrew date pickers. It steps TimePicker's Hebrew month and year across a leap year's
 * two Adars and its civil day and year across 29 February. It counts timeChanged events, and it
 * checks that switching calendars keeps the day. TakeDate's combo boxes must return the chosen
 * day, month and weekday in Hebrew and civil modes. Child controls are found by name at any depth.
 */
using System.Windows.Forms;
using HebrewDate;
using HebrewDate.Jalterel;
using HebrewDate.Jalterel.DatePicker;
using Xunit;

namespace tests
{
    public class PickerTests : LibraryTest
    {
        static T find<T>(Control parent, string name) where T : Control
        {
            // Find with true searches all descendants; a missing name throws on the [0] index.
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void HebrewMonthStepsAcrossAdarOfALeapYear()
        {
            var picker = new TimePicker();
            // Month 5 of the leap year 5784 is Shvat, so months 6, 7 and 8 below are Adar I, Adar
            // II and Nisan.
            picker.time = new date(30, 5, 5784).days + 0.5; // 30 Shvat 5784, a leap year
            int changes = 0;
            picker.timeChanged += (child, parent, e) => changes++;
            var hebrew = find<HebrewDatePicker>(picker, "hebrewDatePicker1");
            var month = find<DomainUpDown>(hebrew, "Thodesh");
            month.UpButton();
            Assert.Equal(new date(30, 6, 5784).days + 0.5, picker.time); // 30 Adar I
            month.UpButton();
            // Day 30 does not exist in Adar II, so the day becomes 29.
            Assert.Equal(new date(29, 7, 5784).days + 0.5, picker.time); // Adar II has 29 days
            month.UpButton();
            // The day stays at 29 in Nisan instead of going back to 30.
            Assert.Equal(new date(29, 8, 5784).days + 0.5, picker.time); // Nisan
            // Each of the three steps raises timeChanged once.
            Assert.Equal(3, changes);
            Assert.Equal(picker.Date.days, find<loasiDatePicker>(picker, "loasiDatePicker1").time.days);
            picker.showAlfeyShanim = true;
            Assert.Equal(new date(29, 8, 5784).days, picker.Date.days);
            // In the common year 5785 there is no Adar II, so Nisan is month 7 and the step keeps
            // the month and day.
            find<DomainUpDown>(hebrew, "Tshana").UpButton();
            Assert.Equal(new date(29, 7, 5785).days, picker.Date.days); // Nisan of a common year
        }

        [Fact]
        public void CivilStepsAndTheSwitchKeepTheDay()
        {
            var picker = new TimePicker { sug = 3 };
            picker.time = civil(28, 2, 2024) + 0.25;
            int changes = 0;
            picker.timeChanged += (child, parent, e) => changes++;
            // Assigning the same date raises no timeChanged.
            picker.Date = picker.Date;
            Assert.Equal(0, changes);
            // Switching to the civil picker keeps the time, including its quarter-day fraction.
            find<RadioButton>(picker, "rbLoasi").Checked = true;
            Assert.Equal(civil(28, 2, 2024) + 0.25, picker.time);
            var loasi = find<loasiDatePicker>(picker, "loasiDatePicker1");
            // 2024 is a leap year: 28 February steps to 29 February, then to 1 March.
            find<DomainUpDown>(loasi, "Tyom").UpButton();
            Assert.Equal(civil(29, 2, 2024), picker.Date.days);
            find<DomainUpDown>(loasi, "Tyom").UpButton();
            Assert.Equal(civil(1, 3, 2024), picker.Date.days);
            find<DomainUpDown>(loasi, "Tyom").DownButton();
            // After stepping back to 29 February 2024, the next year has no 29 February, so the
            // day becomes 28 February 2025.
            find<DomainUpDown>(loasi, "Tshana").UpButton();
            Assert.Equal(civil(28, 2, 2025), picker.Date.days);
            // Three day steps and one year step; the switch to the civil picker added none.
            Assert.Equal(4, changes);
            picker.realTime = true;
            // realTime sets the date to today.
            Assert.Equal(date.today.days, picker.Date.days);
        }

        [Fact]
        public void TakeDateGivesTheChosenDayMonthAndWeekday()
        {
            var take = new TakeDate { adarA = true };
            // Before anything is chosen, all three values are 0.
            Assert.Equal((0, 0, 0), (take.day, take.month, take.dayOfWeek));
            var months = find<ComboBox>(take, "CBmonth");
            Assert.Equal(13, months.Items.Count);
            Assert.Equal("ניסן", months.Items[0]);
            Assert.Equal("אדר א'", months.Items[12]);
            find<ComboBox>(take, "CBday").SelectedIndex = 22;
            months.SelectedIndex = 2;
            find<ComboBox>(take, "CBweek").SelectedIndex = 6;
            // Each combo's value is its zero-based index plus one: day index 22 gives 23, month
            // index 2 gives 3 and weekday index 6 gives 6.
            Assert.Equal((23, 3, 6), (take.day, take.month, take.dayOfWeek));
            Assert.Equal("שישי", find<ComboBox>(take, "CBweek").Text);
            take.loasi = true;
            // In civil mode the list has 12 civil months, month 3 shows as מרס, and the chosen day
            // is kept.
            Assert.Equal(("מרס", 12, 23), (months.Text, months.Items.Count, take.day));
            take.Clear();
            Assert.Equal((0, 0, 0), (take.day, take.month, take.dayOfWeek));
        }
    }
}
