using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HebrewDate;
using HebrewDate.DateWithHour;
using HebrewDate.Holiday;
using PlaceAstronomy;
using Xunit;

namespace tests
{
    public class HolidayTests : LibraryTest
    {
        /// <summary>
        /// The two places differ in houl; the assertions below expect the diaspora rules only from
        /// the one that sets it.
        /// </summary>
        static readonly place israel = new place(35.234f, 31.776f, 2, null, null, 0, "", false);
        static readonly place abroad = new place(-74f, 40.7f, -5, null, null, 0, "", false) { houl = true };

        /// <summary>
        /// Returns every holiday of the civil day as an array, so Assert.Equal compares them in
        /// order and a day without any gives an empty array.
        /// </summary>
        static hagim[] hagimOf(int day, int month, int year, place p)
        {
            return new holiday(new date(civil(day, month, year)), p).Hagim.ToArray();
        }

        /// <summary>
        /// Every caller passes a Saturday, so the result is that Shabbat's reading.
        /// </summary>
        static shabatParasha parashaOf(int day, int month, int year, place p)
        {
            return new parasha(new date(civil(day, month, year)), p, true).value;
        }

        [Fact]
        public void HolHamoedInIsraelAndAbroad()
        {
            // 16-20 Tishri 5786: Israel has five days of hol hamoed, abroad the second day is yom tov
            Assert.Equal(new[] { hagim.holHamoedSukot1 }, hagimOf(8, 10, 2025, israel));
            Assert.Equal(new[] { hagim.holHamoedSukot2 }, hagimOf(9, 10, 2025, israel));
            Assert.Equal(new[] { hagim.holHamoedSukot5 }, hagimOf(12, 10, 2025, israel));
            Assert.Equal(new[] { hagim.sukot2 }, hagimOf(8, 10, 2025, abroad));
            Assert.Equal(new[] { hagim.holHamoedSukot1 }, hagimOf(9, 10, 2025, abroad));
            // 7 April 2026 is 20 Nisan, and abroad hol hamoed starts on 17 Nisan, so this is its
            // fourth day.
            Assert.Equal(new[] { hagim.holHamoedPesah4 }, hagimOf(7, 4, 2026, abroad));
            // 9 April 2026 is 22 Nisan, yom tov only abroad.
            Assert.Equal(sugDay.yomTov, new holiday(new date(civil(9, 4, 2026)), abroad).SugYom);
            Assert.Equal(sugDay.hol, new holiday(new date(civil(9, 4, 2026)), israel).SugYom);
        }

        [Fact]
        public void MemorialDaysMoveOffFridayAndShabbat()
        {
            // This is static and is never reset here, so it stays on for every test that runs
            // after this one.
            holiday.tsioni = true;
            // 27 Nisan 5785 was a Friday: Yom HaShoah on Thursday 26 Nisan
            Assert.Contains(hagim.yomHashoa, hagimOf(24, 4, 2025, israel));
            // 25 April 2025 is 27 Nisan itself, the Friday that gives up the day.
            Assert.DoesNotContain(hagim.yomHashoa, hagimOf(25, 4, 2025, israel));
            // 5 Iyar 5785 was a Shabbat: Yom HaAtzmaut on Thursday 3 Iyar, Yom HaZikaron the day before
            Assert.Contains(hagim.yomAtsamot, hagimOf(1, 5, 2025, israel));
            // Wednesday 30 April 2025 is 2 Iyar.
            Assert.Contains(hagim.yomZikaron, hagimOf(30, 4, 2025, israel));
            // 17 Tammuz 5785 was a Shabbat: the fast on Sunday 18 Tammuz
            Assert.Equal(new[] { hagim.tamuz17 }, hagimOf(13, 7, 2025, israel));
            // Shabbat 17 Tammuz lists no fast at all.
            Assert.Empty(hagimOf(12, 7, 2025, israel));
        }

        [Fact]
        public void LeapYearAdar()
        {
            // 5787 is a leap year: Purim Katan in Adar I, the fast and Purim in Adar II
            Assert.Equal(new[] { hagim.pourimKatan14 }, hagimOf(21, 2, 2027, israel));
            Assert.Equal(new[] { hagim.taanitEster }, hagimOf(22, 3, 2027, israel));
            Assert.Equal(new[] { hagim.pourim14 }, hagimOf(23, 3, 2027, israel));
            // In the common year 5786, 14 Adar gives the same pourim14 as 14 Adar II does in a
            // leap year.
            Assert.Equal(new[] { hagim.pourim14 }, hagimOf(3, 3, 2026, israel));
        }

        [Fact]
        public void ParashaAndHaftaraOfAShabbat()
        {
            // 30 Kislev 5786: Mikets, read with Hanukkah's haftara
            shabatParasha mikets = parashaOf(20, 12, 2025, israel);
            Assert.Equal("מקץ", mikets.Parasha);
            Assert.Equal("זכריה ב:יד-ד:ז", mikets.haftara(0));
            Assert.Equal("שבת חנוכה, שבת ראש חודש", mikets.special);
            // Shabbat Zachor: Ashkenaz and Sefarad end the haftara differently
            shabatParasha zachor = parashaOf(28, 2, 2026, israel);
            // The index picks the custom, and the two give different opening verses.
            Assert.Equal("שמואל א טו:ב-לד", zachor.haftara(0));
            Assert.Equal("שמואל א טו:א-לד", zachor.haftara(1));
        }

        [Fact]
        public void ParashiyotJoinedAbroadButNotInIsrael()
        {
            // 7 Sivan 5786 is Shavuot's second day abroad, so Hukat and Balak are joined there in Tammuz
            Assert.Equal("שבועות יום ב' (בשבת)", parashaOf(23, 5, 2026, abroad).Parasha);
            // In Israel the same Shabbat already reads the next parasha, so Balak stands alone in
            // Tammuz.
            Assert.Equal("נשא", parashaOf(23, 5, 2026, israel).Parasha);
            Assert.Equal("חוקת-בלק", parashaOf(27, 6, 2026, abroad).Parasha);
            Assert.Equal("בלק", parashaOf(27, 6, 2026, israel).Parasha);
        }

        [Fact]
        public void PrayerTextsOfADay()
        {
            // 18 Nisan 5786 abroad: hol hamoed, the omer's third day, summer wording
            date d = new date(civil(5, 4, 2026));
            Assert.Equal(hazkarotTfila.yaaleVeyavo, new hazkaratTfila(new dateEzrahi(d.days, 0, abroad)).Value);
            // tahanoun takes only the date, with no place.
            Assert.Equal("אין אומרים תחנון", new tahanoun(d).ToString());
            // 18 Nisan is the third day from 16 Nisan.
            Assert.EndsWith("ג לעומר", new holiday(d, abroad, true).ToString());
            var rain = new gshamim(d, abroad);
            Assert.Equal("מוריד הטל", rain.stringhazkara);
            Assert.Equal("ברכנו - ותן ברכה", rain.stringSheela);
            // rain is asked for from 7 Heshvan in Israel, from early December abroad
            Assert.True(new gshamim(new date(civil(29, 10, 2025)), israel).shelatGeshem);
            Assert.False(new gshamim(new date(civil(29, 10, 2025)), abroad).shelatGeshem);
            // Abroad the switch falls between 4 and 5 December in this year.
            Assert.False(new gshamim(new date(civil(4, 12, 2025)), abroad).shelatGeshem);
            Assert.True(new gshamim(new date(civil(5, 12, 2025)), abroad).shelatGeshem);
        }

        [Fact]
        public void HanukkahEndsByKislevLength()
        {
            // Kislev 5786 is full: Hanukkah ends on 2 Tevet, tahanun is said on 3 Tevet
            date full = new date(civil(23, 12, 2025));
            Assert.Equal(new[] { hagim.hanuka8 }, hagimOf(22, 12, 2025, israel));
            Assert.Empty(hagimOf(23, 12, 2025, israel));
            // An empty string is what tahanoun gives on a day when tahanun is said.
            Assert.Equal("", new tahanoun(full).ToString());
            Assert.Equal(hazkarotTfila.None, new hazkaratTfila(full).Value);
            // Kislev 5784 was deficient: 3 Tevet was Hanukkah's eighth day
            date deficient = new date(civil(15, 12, 2023));
            Assert.Equal(new[] { hagim.hanuka8 }, hagimOf(15, 12, 2023, israel));
            Assert.Equal("אין אומרים תחנון", new tahanoun(deficient).ToString());
            Assert.Equal(hazkarotTfila.alAnisim, new hazkaratTfila(deficient).Value);
        }

        [Fact]
        public void DafYomiAndMishnaYomit()
        {
            int roshHashana = civil(23, 9, 2025);
            Assert.Equal("זבחים ט'", new dafYomiBavli(roshHashana).ToString());
            Assert.Equal("סוטה ט\"ז", new dafYomiYerushalmi(roshHashana).ToString());
            Assert.Equal("מנחות ו' ז' - ז' א'", new MishnaYomit(roshHashana).ToString());
            // With these arguments the result is a span of dapim ending at ט"ו instead of the
            // single daf.
            Assert.Equal("זבחים ט - טו", new dafYomiBavli(roshHashana).Tostring(true, false));
            // no Yerushalmi on Yom Kippur: the next day goes on
            Assert.Equal("", new dafYomiYerushalmi(civil(2, 10, 2025)).ToString());
            // ט"ז on 23 September plus the nine days other than Yom Kippur gives כ"ה.
            Assert.Equal("סוטה כ\"ה", new dafYomiYerushalmi(civil(3, 10, 2025)).ToString());
        }

        [Fact]
        public void DafYomiAtTheEndOfATractate()
        {
            Assert.Equal("מעילה כ\"ב", new dafYomiBavli(civil(12, 3, 2027)).ToString());
            // Kinim's dapim go on from Meila's numbering, so the day after כ"ב is כ"ג, not ב'.
            Assert.Equal("קינים כ\"ג", new dafYomiBavli(civil(13, 3, 2027)).ToString());
            Assert.Equal("סוטה מ\"ז", new dafYomiYerushalmi(civil(25, 10, 2025)).ToString());
            // A Yerushalmi tractate starts at א', not at ב'.
            Assert.Equal("נדרים א'", new dafYomiYerushalmi(civil(26, 10, 2025)).ToString());
            // the cycles before 24 June 1975 had 2702 dapim, Shekalim with 13
            Assert.Equal("נדה ע\"ג", new dafYomiBavli(civil(23, 6, 1975)).ToString());
            // The new cycle starts again at Berakhot ב'.
            Assert.Equal("ברכות ב'", new dafYomiBavli(civil(24, 6, 1975)).ToString());
            Assert.Equal("בבא קמא קט\"ו", new dafYomiBavli(civil(1, 1, 1950)).ToString());
            // A day before the first cycle gives an empty string.
            Assert.Equal("", new dafYomiBavli(civil(10, 9, 1923)).ToString());
        }
    }

    [CollectionDefinition("no data", DisableParallelization = true)]
    public class NoDataCollection { }

    [Collection("no data")]
    public class MissingDataTests : LibraryTest
    {
        [Fact]
        public void MissingPrateyYomShowsItsMessage()
        {
            // A new unique name, so the directory is empty and holds no data file; the Delete
            // below is not recursive and needs it to stay empty.
            string dir = Path.Combine(Path.GetTempPath(), "noPrateyYom" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // A fresh domain loads the library anew, so its statics and its data reading start
            // over there.
            AppDomain domain = AppDomain.CreateDomain("no data", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("dir", dir);
                domain.DoCallBack(holidayWithoutData);
                Assert.Contains("PrateyYom.kal", (string)domain.GetData("messages"));
                Assert.Equal("", domain.GetData("holiday"));
            }
            finally
            {
                // Unloaded first, so nothing in that domain still uses the directory.
                AppDomain.Unload(domain);
                // The current directory belongs to the whole process, and the other domain moved
                // it into dir; on Windows a current directory cannot be deleted.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                Directory.Delete(dir);
            }
        }

        // runs in its own AppDomain, where holiday's static constructor has not run yet; the message boxes
        // it shows are read and closed from the modal loop's idle event
        static void holidayWithoutData()
        {
            AppDomain me = AppDomain.CurrentDomain;
            // The library reads its data from here, where the file is missing.
            Environment.CurrentDirectory = (string)me.GetData("dir");
            me.SetData("messages", "");
            Application.Idle += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // The text is read by reflection, and ?. leaves it null for a form without
                    // that field.
                    object text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
                    me.SetData("messages", me.GetData("messages") + box.Text + ": " + text + "\n");
                    // Closing the box ends its modal loop, so the constructor below can go on.
                    box.Close();
                }
            };
            // Empty unless the holiday can still be computed without its data.
            me.SetData("holiday", new holiday(new date(civil(23, 9, 2025)), null).ToString());
        }
    }
}
