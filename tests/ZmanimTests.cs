/*
 * These xUnit tests check the zmanim items against fixed expectations for places taken from
 * place.places by name. Clock times come back either as hour values or as day numbers with a
 * fractional time of day. The helpers turn these into minutes or degrees so they can be compared.
 * zman keeps static state: the Clear, Add, save and load calls and the zmanimLaehatsig list are
 * all shared between tests. For that reason most tests call zman.Clear() before building their
 * items. The tests cover sun-based times, derived times, moon and tkufa texts, prayer direction,
 * day texts, user events, display conditions, saving and loading, and parent cycles.
 */
using System;
using System.IO;
using System.Linq;
using Astronomy;
using Hour;
using PlaceAstronomy;
using Xunit;
using zmanim;
using B = zmanim.zmanBanuy;

namespace tests
{
    public class ZmanimTests : LibraryTest
    {
        static place jerusalem { get { return place.places["ירושלים"]; } }

        /// <summary>
        /// Unboxes the result as hour and converts it to TimeSpan. Any other result type throws,
        /// which fails the test.
        /// </summary>
        static double minutes(object result)
        {
            return ((TimeSpan)(hour)result).TotalMinutes;
        }

        /// <summary>
        /// Parses "hh:mm:ss"; for example "05:34:04" gives 334.07 minutes.
        /// </summary>
        static double minutes(string hhmmss)
        {
            return TimeSpan.Parse(hhmmss).TotalMinutes;
        }

        /// <summary>
        /// hishuv returns a nullable day value whose fraction is the time of day. Reading Value
        /// throws if the item has no time on that day.
        /// </summary>
        static double at(zman z, int day, place Place)
        {
            return ((zmanHour)z).hishuv(day, Place).Value;
        }

        static double height(double time)
        {
            // heightT is converted through Degrees.degreesMinus, so heights below the horizon come
            // back negative, as the ranges below expect.
            return (double)(Degrees.degreesMinus)new Astronomy.Pashut.sun(time, jerusalem).heightT;
        }

        // @hebcal/core 5 at sea level: sunrise, chatzot, plag (GRA), sunset; daylight-saving changes on 28.3 and 2.11
        [Theory]
        [InlineData("ירושלים", 21, 6, "05:34:04", "12:40:54", "18:18:49", "19:47:44")]
        [InlineData("ירושלים", 21, 12, "06:34:59", "11:37:12", "15:36:27", "16:39:25")]
        [InlineData("ירושלים", 28, 3, "06:32:36", "12:44:17", "17:38:33", "18:55:59")]
        [InlineData("ניו יורק", 21, 6, "05:25:03", "12:57:56", "18:56:27", "20:30:48")]
        [InlineData("ניו יורק", 21, 12, "07:16:42", "11:54:19", "15:34:06", "16:31:56")]
        [InlineData("ניו יורק", 2, 11, "06:27:50", "11:39:16", "15:45:49", "16:50:42")]
        public void SunZmanimAgreeWithAPublishedCalendar(string name, int day, int month, string sunrise, string chatzot, string plag, string sunset)
        {
            // Each case compares minutes after midnight and allows up to 2 minutes either way, to
            // absorb model differences.
            zman.Clear();
            place Place = place.places[name];
            int days = civil(day, month, 2025);
            var items = new[] { B.nets(sugOfek.astronomy), B.hatsot(), B.plagHaminha(B.ShotHayom.GRA), B.shkia(sugOfek.astronomy) };
            var expected = new[] { sunrise, chatzot, plag, sunset };
            for (int i = 0; i < items.Length; i++)
                Assert.InRange(minutes(items[i].Result(days, Place)) - minutes(expected[i]), -2, 2);
        }

        [Fact]
        public void ItemsFollowTheirDefinitions()
        {
            zman.Clear();
            int summer = civil(21, 6, 2025), winter = civil(21, 12, 2025);
            double sunrise = at(B.nets(sugOfek.astronomy), summer, jerusalem), sunset = at(B.shkia(sugOfek.astronomy), summer, jerusalem);
            // shaa is one seasonal hour, a twelfth of the daylight, in days; second is one second
            // in days, so 20 * second is the tolerance for each assertion.
            double shaa = (sunset - sunrise) / 12, second = 1 / 86400.0;
            // 72 / 1440.0 is 72 fixed minutes as a fraction of a day, 0.05.
            Assert.Equal(sunrise - 72 / 1440.0, at(B.amudHashahar(B.sugDakot.shavot, B.mil._18), summer, jerusalem), 20 * second);
            // 72 seasonal minutes are 1.2 seasonal hours, since a seasonal hour is 60 seasonal
            // minutes.
            Assert.Equal(sunrise - 1.2 * shaa, at(B.amudHashahar(B.sugDakot.zmaniyot, B.mil._18), summer, jerusalem), 20 * second);
            Assert.Equal(sunset + 72 / 1440.0, at(B.RabenuTam(B.sugDakot.shavot, B.mil._18), summer, jerusalem), 20 * second);
            Assert.Equal(sunrise + 3 * shaa, at(B.KriatShma(B.ShotHayom.GRA), summer, jerusalem), 20 * second);
            Assert.Equal(sunrise + 4 * shaa, at(B.tfila(B.ShotHayom.GRA), summer, jerusalem), 20 * second);
            Assert.Equal(sunrise + 7 * shaa, at(B.musaf(), summer, jerusalem), 20 * second);
            double dawn = at(B.amudHashahar(B.sugDakot.maalot, B.mil._18), summer, jerusalem);
            double rt = at(B.RabenuTam(B.sugDakot.maalot, B.mil._18), summer, jerusalem);
            // The MA count runs from dawn to Rabenu Tam. Its third hour of twelve is therefore a
            // quarter of that span after dawn.
            Assert.Equal(dawn + (rt - dawn) / 4, at(B.KriatShma(B.ShotHayom.MA), summer, jerusalem), 20 * second);
            // the sun is 16.04° under the horizon at dawn and 11.5° at the time of tefillin
            Assert.InRange(height(dawn), -16.1, -16);
            // Dawn and tefillin time are checked by the sun's height at the returned time, not by
            // clock time.
            Assert.InRange(height(at(B.hanahatTfilin(), summer, jerusalem)), -11.55, -11.45);
            // mincha gedola: the later of 6.5 seasonal hours and half an hour after chatzot
            Assert.Equal(sunrise + 6.5 * shaa, at(B.thilatMinha(), summer, jerusalem), 20 * second);
            // In summer a seasonal hour is over 60 minutes, so half of one after chatzot exceeds
            // 30 minutes. In winter it is under 60, so chatzot plus 30 minutes is the later time.
            Assert.Equal(at(B.hatsot(), winter, jerusalem) + 30 / 1440.0, at(B.thilatMinha(), winter, jerusalem), 20 * second);
            // With h12 the result prints to whole minutes, so chatzot at 12:40:54 shows as 12:41.
            Assert.Equal("12:41", B.hatsot(h: hour.Jalterel.h12).Result(summer, jerusalem).ToString());
        }

        [Fact]
        public void MoladKiddushLevanaAndTkufotOfTheWeek()
        {
            zman.Clear();
            var week = B.zmanYareah(moladot.tirgum.Ezrahi);
            // molad Tammuz 5785, Wednesday 25.6.2025 21:58 Jerusalem mean time; Rav Ada's tkufat Tammuz on Thursday
            Assert.Equal("מולד - יום רביעי 22:37:17, תקופת רב אדא - יום חמישי 17:00:12", week.Result(civil(21, 6, 2025), jerusalem));
            // The regex accepts the moonset time in either the 22:2x or the 22:3x minutes, leaving
            // room for small changes in the moon model.
            Assert.Matches("^ג' ימים מהמולד  - יום שבת 22:37:17. הירח שוקע ב-22:[23]", (string)week.Result(civil(28, 6, 2025), jerusalem));
            Assert.Contains("סוף זמן קידוש לבנה ב' - יום חמישי 22:37:17. הירח שוקע מחר ב-05:", (string)week.Result(civil(10, 7, 2025), jerusalem));
            var levana = new zmanLevana(zmanLevana.delay.yamim3, false, false, moladot.tirgum.Ezrahi, "", hour.Jalterel.none, null, zman.tnaeyJalterel.allways);
            // With the three-day delay, the item shows "-" before the third day after the molad
            // and the time of day from that day on.
            Assert.Equal("-", levana.Result(civil(27, 6, 2025), jerusalem));
            Assert.Equal("ג' ימים מהמולד  - 22:37", levana.Result(civil(28, 6, 2025), jerusalem));
        }

        [Fact]
        public void TrueMoladAndTkufaInThePlaceClock()
        {
            zman.Clear();
            var molad = new zmanAstronomy(zmanAstronomy.erouim.molad, "", hour.Jalterel.none, null, zman.tnaeyJalterel.allways);
            var tkufa = new zmanAstronomy(zmanAstronomy.erouim.tkufa, "", hour.Jalterel.none, null, zman.tnaeyJalterel.allways);
            // new moon 25.6.2025 10:31 UT; solstice 21.6.2025 02:42 UT, 20.6 in New York
            Assert.InRange(molad.hishuv(civil(25, 6, 2025), jerusalem).Value % 1 * 1440, 13 * 60 + 29, 13 * 60 + 33);
            // hishuv returns null on a day without the event, so the molad appears only on its own
            // day.
            Assert.Null(molad.hishuv(civil(24, 6, 2025), jerusalem));
            Assert.InRange(tkufa.hishuv(civil(21, 6, 2025), jerusalem).Value % 1 * 1440, 5 * 60 + 40, 5 * 60 + 44);
            // The tkufa can fall on a different civil day by place: New York gets "-" on the
            // Jerusalem day and the text on the day before.
            Assert.Equal("-", tkufa.Result(civil(21, 6, 2025), place.places["ניו יורק"]));
            Assert.StartsWith("התקופה האמיתית ב22:4", (string)tkufa.Result(civil(20, 6, 2025), place.places["ניו יורק"]));
        }

        [Fact]
        public void PrayerDirectionFollowsTheDayAndThePlace()
        {
            zman.Clear();
            place newYork = place.places["ניו יורק"];
            var direction = new zmanKivunTfila(false, "", hour.Jalterel.none, null, zman.tnaeyJalterel.allways);
            foreach (int day in new[] { civil(21, 6, 2025), civil(21, 12, 2025) })
            {
                // New York faces north-east; the sun is never there by day, so the shadow points to Jerusalem
                Assert.StartsWith("הצל לכיוון ירושלים", (string)direction.Result(day, newYork));
                // Rebuilds the sun at the time the item returned, adding the fraction of the
                // hishuv value to the whole day number.
                var sun = new Astronomy.Pashut.sun(day + direction.hishuv(day, newYork).Value % 1, newYork);
                // The sun's azimuth must be opposite the prayer direction, 180 degrees away within
                // 1 degree. For example, direction 50 with azimuth 230 gives (230 - 50 + 360) %
                // 360 = 180.
                Assert.InRange(((double)sun.azimutT - (double)newYork.kivuTfila + 360) % 360, 179, 181);
            }
            Assert.NotEqual(direction.Result(civil(21, 6, 2025), newYork), direction.Result(civil(21, 12, 2025), newYork));
            // in London in December neither the sun nor its shadow comes to the direction: no time
            Assert.Equal("--:--", direction.Result(civil(21, 12, 2025), place.places["לונדון"]));
        }

        [Fact]
        public void TextsOfTheDay()
        {
            zman.Clear();
            int shabat = civil(21, 6, 2025), holHamoed = civil(9, 10, 2025);
            Assert.Equal("כ\"ה סיון ה'-תשפ\"ה", B.dateIvri().Result(shabat, jerusalem).ToString());
            Assert.Equal("21/6/2025", B.dateLoazi().Result(shabat, jerusalem).ToString());
            Assert.Equal("שבת", B.dayOfWeek().Result(shabat, jerusalem).ToString());
            Assert.Equal("שלח לך", B.parashatShavoua().Result(shabat, jerusalem));
            Assert.Equal("יהושע ב:א-כד", B.haftara(false).Result(shabat, jerusalem));
            Assert.Equal("עבודה זרה ג", B.dafYomi().Result(shabat, jerusalem).ToString());
            Assert.Equal("ב' דחול המועד סוכות", B.prateyHayom().Result(holHamoed, jerusalem).ToString());
            Assert.Equal("מוריד הטל", new zmanGshamim(true, "", zman.tnaeyJalterel.allways).Result(shabat, jerusalem));
            Assert.Equal("טקסט", new zmanTextKavoua("טקסט", "", zman.tnaeyJalterel.allways).Result(shabat, jerusalem));
            Assert.Equal("אין אומרים תחנון", new zmanTahanun("", zman.tnaeyJalterel.allways).Result(holHamoed, jerusalem).ToString());
            Assert.Contains("יעלה ויבוא", new zmanHazkaratTfila("", zman.tnaeyJalterel.allways).Result(holHamoed, jerusalem).ToString());
            // The sun data list is searched by display name. First throws if no entry has that
            // name.
            var sunset = B.netuneySun().First(n => n.name == "שקיעה שמש");
            Assert.Equal(new Astronomy.Pashut.sun(shabat, jerusalem).shkia.ToString(), sunset.Result(shabat, jerusalem).ToString());
        }

        [Fact]
        public void UserEventsAppearOnTheirDay()
        {
            // The events are written to a temporary file and read back, so the test goes through
            // the XML save and load. The loaded list is assigned to the static listErouim that
            // ZmanErouaMishtamesh uses.
            string file = Path.Combine(Path.GetTempPath(), "erouim.kal");
            new NetunimXML.XMLNetunim<erouaMishtamesh>(new[] { new erouaMishtamesh(3, 4, true, "יום הולדת"), new erouaMishtamesh(14, 12, false, "פורים") }).Save(file);
            ZmanErouaMishtamesh.listErouim = new NetunimXML.XMLNetunim<erouaMishtamesh>(file).list;
            var events = new ZmanErouaMishtamesh("אירועים", zman.tnaeyJalterel.allways);
            Assert.Equal("יום הולדת", events.Result(civil(3, 4, 2025), jerusalem));
            // The event built with false and 14, 12 is expected on civil(14, 3, 2025), so with
            // false that pair is not read as a civil date.
            Assert.Equal("פורים", events.Result(civil(14, 3, 2025), jerusalem));
            // A day with no event yields an empty string, not "-".
            Assert.Equal("", events.Result(civil(4, 4, 2025), jerusalem));
        }

        [Fact]
        public void DisplayConditionsNameTheirDays()
        {
            // Monday, Friday (Rosh Hodesh), Shabbat, 10 Tevet, hol hamoed, erev Sukkot, Sukkot, Hanukkah (Monday)
            int[] days = { civil(17, 11, 2025), civil(21, 11, 2025), civil(22, 11, 2025), civil(30, 12, 2025),
                civil(9, 10, 2025), civil(6, 10, 2025), civil(7, 10, 2025), civil(15, 12, 2025) };
            var shown = new[] { zman.tnaeyJalterel.hol, zman.tnaeyJalterel.shishi, zman.tnaeyJalterel.shabat, zman.tnaeyJalterel.tsom,
                zman.tnaeyJalterel.holHamoed, zman.tnaeyJalterel.erevYomTov, zman.tnaeyJalterel.yomTov, zman.tnaeyJalterel.eroua }
                .Select(t => new zmanTextKavoua("x", "", t))
                .Select(z => string.Concat(days.Select(day => z.Result(day, jerusalem).ToString() == "x" ? "x" : ".")));
            Assert.Equal(new[] { "x.......", ".x......", "..x.....", "...x....", "....x...", ".....x..", "......x.", ".x.....x" }, shown);
            // Condition 0 shows the text on every day.
            Assert.Equal("xxxxxxxx", string.Concat(days.Select(day => new zmanTextKavoua("x", "", zman.fromInt(0)).Result(day, jerusalem))));
            // Condition 1 shows it on none of the days, so every result is empty and the joined
            // string is "".
            Assert.Equal("", string.Concat(days.Select(day => new zmanTextKavoua("x", "", zman.fromInt(1)).Result(day, jerusalem))));
            // weekdays, hol hamoed, erev yom tov, yom tov and events
            Assert.Equal("x...xxxx", string.Concat(days.Select(day => new zmanTextKavoua("x", "", zman.fromInt(8)).Result(day, jerusalem).ToString() == "x" ? "x" : ".")));
        }

        [Fact]
        public void SavedListLoadsWithTheSameResults()
        {
            zman.Clear();
            foreach (zman z in new[] { B.dateIvri(), B.parashatShavoua(), B.mishnaYomit(), B.amudHashahar(B.sugDakot.zmaniyot, B.mil._22),
                B.KriatShma(B.ShotHayom.MA_lehumra), B.thilatMinha(), B.Geonim(B.sugDakot.shavot, B.mil._24), B.zmanYareah(moladot.tirgum.Ezrahi),
                new zmanAstronomy(zmanAstronomy.erouim.tkufa, "תקופה", hour.Jalterel.seconds, null, zman.tnaeyJalterel.allways),
                new zmanKivunTfila(false, "כיוון", hour.Jalterel.seconds, place.places["ניו יורק"], zman.tnaeyJalterel.shabat),
                new zmanString<HebrewDate.Holiday.holiday>(0, "מחרוזת", zman.tnaeyJalterel.allways), new zmanHag(true, "היום", zman.tnaeyJalterel.allways) })
                z.Add();
            int[] days = { civil(21, 6, 2025), civil(9, 10, 2025) };
            // Each entry is the item's text followed by ": " and its result for one day. Equal
            // arrays before and after reload therefore mean the same items, order and results.
            Func<string[]> results = () => zman.zmanimLaehatsig.SelectMany(z => days.Select(day => z + ": " + z.Result(day, jerusalem))).ToArray();
            string[] before = results();
            string file = Path.Combine(Path.GetTempPath(), "test.zmn");
            // save and load report success as bool. Clear between them ensures the second results
            // come only from the file.
            Assert.True(zman.save(file));
            zman.Clear();
            Assert.True(zman.load(file));
            Assert.Equal(before, results());
            Assert.Contains(before, r => r.StartsWith("תחילת זמן מנחה: 13:16:2"));
            // An item whose display condition fails on a day contributes its name with an empty
            // result, as the New York direction item limited to Shabbat does.
            Assert.Contains("כיוון: ", before);
            Assert.Contains(before, r => r.StartsWith("תקופה: התקופה האמיתית ב05:"));
            Assert.Contains(before, r => r.StartsWith("זמני הלבנה: מולד - יום רביעי"));
        }

        [Fact]
        public void AParentCycleRaisesZmanException()
        {
            zman.Clear();
            var sunrise = (zmanHour)B.nets(sugOfek.astronomy);
            // Add returns the added item, which is cast back to zmanHour so its ID can serve as
            // the parent of the next item.
            var first = (zmanHour)new zmanShavot(sunrise.ID, 0.01, false, "first", hour.Jalterel.none, null, zman.tnaeyJalterel.allways).Add();
            var second = (zmanHour)new zmanShavot(first.ID, 0.01, false, "second", hour.Jalterel.none, null, zman.tnaeyJalterel.allways).Add();
            // "first" may not be changed to count from "second", which counts from it
            var changed = new zmanShavot(second.ID, 0.01, false, "first", hour.Jalterel.none, null, zman.tnaeyJalterel.allways);
            // CheckParent follows the chain from the new parent. Because second already counts
            // from first, making first count from second would close a loop. The exception carries
            // the new parent as New and the item being changed as old.
            var e = Assert.Throws<zmanException>(() => changed.CheckParent(first));
            Assert.Same(second, e.New);
            Assert.Same(first, e.old);
        }
    }
}
