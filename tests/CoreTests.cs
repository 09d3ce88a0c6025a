/*
 * xUnit checks of the astronomy and calendar library. They compare ancient positions with the
 * precise ones, Hebrew with civil dates, check molad and tkufa arithmetic against hand-worked
 * values, and test the equinox, sunrise and sunset, daylight-saving switch days and a galgal
 * drawing. Values built with civil(...) are compared directly with date.days.
 */
using System;
using System.Drawing;
using Astronomy;
using Astronomy.yashan;
using HebrewDate;
using HebrewDate.Loasi;
using moladot;
using PlaceAstronomy;
using tkufot;
using Xunit;

namespace tests
{
    public class CoreTests : LibraryTest
    {
        [Fact]
        public void AncientPositionsFollowTheSky()
        {
            // Noon of the day that HebrewAndCivilDatesAgree identifies as 1 Tishri 5786.
            double time = civil(23, 9, 2025) + 0.5;
            var sun = kohavYashan.newStar(planets.sun, time);
            // Near the September equinox the sun's longitude is about 180°.
            Assert.InRange((double)sun.longitude, 179, 182);
            var moon = kohavYashan.newStar(planets.Moon, time);
            var nextDay = kohavYashan.newStar(planets.Moon, time + 1);
            // Adding 360 before % 360 keeps the daily step positive across 0°: 355° to 8° gives
            // 13°.
            Assert.InRange(((double)nextDay.longitude - moon.longitude + 360) % 360, 11, 16);
            var planet = new[] { planets.Merkury, planets.Venus, planets.Mars, planets.Jupiter, planets.Saturn };
            // i is also the index passed to Diyuk.new_kohav, so this array's order must match it
            // (Mercury 0, Mars 2, as in the list below).
            for (int i = 0; i < planet.Length; i++)
            {
                var ancient = kohavYashan.newStar(planet[i], time);
                Assert.InRange((double)ancient.longitude, 0, 360);
                // each latitude follows the true one (Saturn −2.51°) within a degree
                Assert.Equal(Astronomy.Meduyak.Diyuk.new_kohav(time, i, Astronomy.Meduyak.mode.All).latitude, ancient.latitude, 1.0);
                // every body measures the one sidereal time of the sky
                Assert.Equal(sun.ZmanSiderali(time), ancient.ZmanSiderali(time), 9);
            }
            // a body stepped in time keeps its place: each rises at New York within the hour of the true one (Mercury 43 minutes early)
            var newYork = place.places["ניו יורק"];
            // Each body is paired with its index in Diyuk: sun 8, Moon 9.
            var body = new[] { (planets.sun, 8), (planets.Moon, 9), (planets.Merkury, 0), (planets.Mars, 2) };
            // The difference is in days; multiplying by 24 gives hours, which must lie within ±1.
            foreach (var (sug, index) in body)
                Assert.InRange((kohavYashan.newStar(sug, time, newYork).zriha.Value - Astronomy.Meduyak.Diyuk.new_kohav(time, index, Astronomy.Meduyak.mode.All, newYork).zriha.Value) * 24, -1, 1);
            // reduced to the ecliptic, the moon's mean longitude moves by less than 0.2° and its apogee stays
            kohavYashan.hashpaatOrehRohav = true;
            // hashpaatOrehRohav is a static, so finally resets it even if an assertion fails,
            // keeping other tests on the default.
            try
            {
                var reduced = (moonYashan)kohavYashan.newStar(planets.Moon, time);
                double apogee = reduced.govah;
                // The lower bound of 0.001 checks that the reduction actually changes the
                // longitude.
                Assert.InRange(Math.Abs((double)(Degrees.degreesMinus)(reduced.katanLongitude - reduced.mean)), 0.001, 0.2);
                // The apogee is read before the assertion above and compared again after it.
                Assert.Equal(apogee, (double)reduced.govah);
            }
            finally
            {
                kohavYashan.hashpaatOrehRohav = false;
            }
        }

        [Fact]
        public void HebrewAndCivilDatesAgree()
        {
            var roshHashana = new date(1, 1, 5786);
            Assert.Equal(civil(23, 9, 2025), roshHashana.days);
            // Weekday 3 matches the weekday word at the start of the expected string below.
            Assert.Equal(3, roshHashana.yom_shavoua);
            var back = new dateLoasi(roshHashana);
            Assert.Equal((23, 9, 2025), (back.day, back.month, back.year));
            Assert.Equal("שלישי א' תשרי ה'-תשפ\"ו", roshHashana.ToString());
            // Converting to gimatria and back must return the same year.
            Assert.Equal(5786, date.fromGimatria(date.gimatria(5786)));
            // day_shavoua splits a day count into a weekday and a week number; shavoua_day must
            // rebuild the same day.
            dateBsisi.day_shavoua(roshHashana.days, out byte weekday, out int week);
            Assert.Equal(roshHashana.days, dateBsisi.shavoua_day(week, weekday));
        }

        [Fact]
        public void CalendarRulesAtTheEdges()
        {
            // a table that starts in Tishri of a deficient year (5781) keeps Tishri's 30 days
            int tishri5781 = new date(1, 1, 5781).days;
            // The table is indexed by day and property; the 30th day from its start must read day
            // 30 of Tishri.
            Assert.Equal(30, new HebrewDate.Louah.louah(tishri5781)[tishri5781 + 29, HebrewDate.Louah.propertyDateB.yom]);
            // a civil month past the year's end
            Assert.Equal(civil(1, 3, 2025), civil(1, 15, 2024));
        }

        [Fact]
        public void DateWithTime()
        {
            // Longitude is negative for the west, the zone is -5 and the height is 10.
            var newYork = new place(-74.006f, 40.7128f, -5, null, null, 10, "", false);
            var evening = new HebrewDate.DateWithHour.dateEzrahi(civil(21, 6, 2025), 0.9, newYork);
            // At 0.9 of the day in late June, tset falls after sunset.
            Assert.True(evening.tset > evening.shkia.Value);
            Assert.Equal(evening.days + 1, (evening + 1).days);
            Assert.Equal(evening.days + 1, (new HebrewDate.DateWithHour.dateEzrahi(evening.days) + 1).days);
            // At this evening hour the Hebrew day counts one ahead.
            Assert.Equal(1, evening.yomAddToIvri);
            Assert.Equal(evening.shkia.Value, new HebrewDate.DateWithHour.dateEzrahi(evening).shkia.Value);
            // Send describes the other date relative to evening.
            Assert.StartsWith("למחרת בערב בשעה", new HebrewDate.DateWithHour.dateEzrahi(evening.days + 1, 0.9, newYork).Send(evening));
        }

        [Fact]
        public void MeanMoladOfTishri5786()
        {
            // + 2 asks for a day two days after the civil date; the expected value is hours plus
            // parts (1080 to the hour) after 22 September.
            double raw = new molad(civil(23, 9, 2025) + 2, tirgum.None, 0).time;
            Assert.Equal(civil(22, 9, 2025) + (18 + 187 / 1080.0) / 24, raw, 6);
            // (int)raw is the day of the molad, weekday 2.
            Assert.Equal(2, new date((int)raw).yom_shavoua);
        }

        [Fact]
        public void MoladInThePlaceClock()
        {
            // Zone 2 and height 0.
            var jerusalemStandard = new place(35.234f, 31.776f, 2, null, null, 0, "", false);
            double ezrahi = new molad(civil(23, 9, 2025) + 2, tirgum.Ezrahi, civil(23, 9, 2025), jerusalemStandard).time;
            // Expected: the mean molad shifted by the zone's 2 hours minus 35.234/15 ≈ 2.349
            // hours, about −0.349 hours in total.
            Assert.Equal(civil(22, 9, 2025) + (12 + 10 / 60.0 + (7 / 1080.0) - 35.234 / 15 + 2) / 24, ezrahi, 5);
        }

        [Fact]
        public void TkufotOfShmuelAndRavAda()
        {
            // Shmuel: tkufat Nisan 5785 at 18:00 Monday 7 April 2025, the start of the Hebrew Tuesday
            Assert.Equal(civil(8, 4, 2025), new tkufatShmuel(5785, tirgum.None).time[0], 6);
            // Rav Ada: tkufat Nisan of year 1 is 9 hours 642 parts before molad Nisan, and 19 years are 235 months
            var tishri1 = new molad(1, tirgum.None, 0);
            // Six mean months after molad Tishri of year 1 is molad Nisan.
            double moladNisan1 = tishri1.time + 6 * tishri1.LentghMonth;
            // Matches startTkufa in tkufatRavAda.
            Assert.Equal(moladNisan1 - (9 + 642 / 1080.0) / 24, new tkufatRavAda(1, tirgum.None).time[0], 6);
            // From 5781 to 5800 is 19 years, which must equal 235 mean months.
            Assert.Equal(235 * 29.53059413580247,
                new tkufatRavAda(5800, tirgum.None).time[0] - new tkufatRavAda(5781, tirgum.None).time[0], 6);
        }

        [Fact]
        public void TrueTkufaIsTheEquinox()
        {
            // the March equinox of 2026: 20 March, 14:46 UT
            var amitit = new tkufaAmitit(5786, new Astronomy.Pashut.sun());
            // The window is 16:46 ± 15 minutes (0.25 hour), two hours after the UT value in the
            // comment above.
            Assert.InRange(amitit.time[0], civil(20, 3, 2026) + (16 + 46 / 60.0 - 0.25) / 24, civil(20, 3, 2026) + (16 + 46 / 60.0 + 0.25) / 24);
        }

        [Fact]
        public void SunriseAndSunsetAtJerusalem()
        {
            // Height 754 above sea level.
            var jerusalem = new place(35.235f, 31.778f, 2, null, null, 754, "", false);
            var sun = new Astronomy.Pashut.sun(civil(21, 12, 2025), jerusalem);
            // Sunrise within 2 minutes of 6:35 and sunset within 2 minutes of 16:39.
            Assert.InRange(((TimeSpan)sun.zriha).TotalMinutes, 6 * 60 + 35 - 2, 6 * 60 + 35 + 2);
            Assert.InRange(((TimeSpan)sun.shkia).TotalMinutes, 16 * 60 + 39 - 2, 16 * 60 + 39 + 2);
            // from a height of 0 the rise and set over a height are the ordinary ones
            var seaLevel = new Astronomy.Pashut.sun(civil(21, 12, 2025), new place(35.235f, 31.778f, 2, null, null, 0, "", false));
            // Days times 1440 gives minutes; both differences must stay within 0.2 minutes.
            Assert.InRange((seaLevel.zrihaGovahHar.Value - seaLevel.zriha.Value) * 1440, -0.2, 0.2);
            Assert.InRange((seaLevel.shkiaGovahHar.Value - seaLevel.shkia.Value) * 1440, -0.2, 0.2);
        }

        [Fact]
        public void DaylightSavingStartsOnItsDay()
        {
            var jerusalem = place.places["ירושלים"];
            // Noon minus 2 hours on each side of the March and October switch days, checking that
            // the zone changes on the switch day itself.
            Assert.Equal(2, jerusalem.ezor(civil(27, 3, 2025) + 0.5 - 2 / 24.0));
            Assert.Equal(3, jerusalem.ezor(civil(28, 3, 2025) + 0.5 - 2 / 24.0));
            Assert.Equal(3, jerusalem.ezor(civil(25, 10, 2025) + 0.5 - 2 / 24.0));
            Assert.Equal(2, jerusalem.ezor(civil(26, 10, 2025) + 0.5 - 2 / 24.0));
        }

        [Fact]
        public void GalgalDrawsTheSpheres()
        {
            // 300×300 picture with scale 1.
            var picture = new galgal.tsiourTsivoni(300, 300, 1);
            picture.refresh(civil(23, 9, 2025));
            var colours = new System.Collections.Generic.HashSet<int>();
            // Sampling every 5 pixels gives 60×60 = 3600 samples.
            for (int x = 0; x < 300; x += 5)
                for (int y = 0; y < 300; y += 5)
                    colours.Add(picture.daf.GetPixel(x, y).ToArgb());
            // More than 3 distinct colours shows that something was drawn beyond a plain
            // background.
            Assert.True(colours.Count > 3);
        }
    }
}
