/*
 * Runs the libraries from the command line. Main first pulls the --zmanim and --save options out
 * of args, then picks a command by the first argument and its guards. "day" prints a
 * Hebrew-calendar and astronomy report for a date and place, followed by the zmanim list. "sky"
 * prints planet and precise body positions at a moment, and "show" opens one of the library's
 * WinForms windows. Bad dates, times, places or window names throw FormatException, which Main
 * prints before returning 1. A finished command returns 0, and an unmatched one prints the usage
 * line and returns 1.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Astronomy;
using Astronomy.Meduyak;
using Astronomy.yashan;
using HebrewDate;
using HebrewDate.DateWithHour;
using HebrewDate.Holiday;
using HebrewDate.Jalterel;
using HebrewDate.Jalterel.DatePicker;
using HebrewDate.Loasi;
using moladot;
using PlaceAstronomy;
using tkufot;
using zmanim;

namespace example
{
    /// <summary>
    /// A short console program that plays the library's caller.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The WinForms windows opened through Application.Run and ShowDialog need the main thread
        /// in a single-threaded apartment, which this attribute sets.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // UTF-8 output lets the Hebrew names and dates returned by the library print to the
            // console.
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            // Both options are pulled out before the command is matched. option rewrites args, so
            // the positional indexes used below count only what remains.
            string zmanimFile = option(ref args, "--zmanim"), saveFile = option(ref args, "--save");
            // The switch to the program's folder comes after option, whose Path.GetFullPath has
            // already resolved the file paths against the directory the user started in.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                // With no arguments the empty string matches no case, so control falls through to
                // the usage line.
                switch (args.Length > 0 ? args[0] : "")
                {
                    // Cases are tried top to bottom, and each when guard checks the argument
                    // count, so too few arguments end at the usage line.
                    case "day" when args.Length >= 2:
                        day(args[1], placeOf(args, 2));
                        zmanimOf(daysOf(args[1]), placeOf(args, 2), zmanimFile, saveFile);
                        return 0;
                    case "sky" when args.Length >= 3:
                        int index;
                        // A last argument that parses as an integer counts as the body index only
                        // when there are more than three arguments; it is then cut off before the
                        // place name is joined. For example, sky 2024-03-05 18:00 X 9 gives index
                        // 9 and place X, while without the 9 the index is -1.
                        if (args.Length > 3 && int.TryParse(args[args.Length - 1], out index))
                            sky(args[1], args[2], placeOf(args.Take(args.Length - 1).ToArray(), 3), index);
                        else
                            sky(args[1], args[2], placeOf(args, 3), -1);
                        return 0;
                    // The named show subcommands must stay above the general show case below,
                    // which would otherwise take every second argument as a window name.
                    case "show" when args.Length >= 2 && args[1] == "ofek":
                        showOfek(placeOf(args, 2));
                        return 0;
                    case "show" when args.Length >= 2 && args[1] == "places":
                        showPlaces(args.Length > 2 && args[2] == "ofek");
                        return 0;
                    case "show" when args.Length >= 2 && args[1] == "shaon":
                        Application.Run(new PlaceAstronomy.Jalterel.FChangeShaon(null));
                        return 0;
                    case "show" when args.Length >= 2 && args[1] == "erouim":
                        Application.Run(new zmanim.Jalterel.TakeEroua());
                        return 0;
                    case "show" when args.Length >= 2:
                        // A third argument gives the window's date; without it the date is today.
                        show(args[1], args.Length > 2 ? new date(daysOf(args[2])) : date.today);
                        return 0;
                }
                Console.WriteLine("usage: example day YYYY-MM-DD [place name] [--zmanim FILE.zmn] [--save FILE.zmn] | sky YYYY-MM-DD HH:MM [place name] [precise body 0-41] | show pickers|calendar|astronomy|meduyak [YYYY-MM-DD] | show ofek [place name] | show places [ofek] | show shaon | show erouim");
            }
            catch (FormatException e)
            {
                // Only FormatException is caught; any other exception propagates out of Main.
                Console.WriteLine(e.Message);
            }
            // Reached after the usage line or a caught error, so both exit with code 1.
            return 1;
        }

        /// <summary>
        /// Returns the full path following the first occurrence of name and removes both from args.
        /// When name is absent or is the last argument, it returns null and args stays as it is.
        /// FindAll drops every element equal to either string, not only the matched pair.
        /// </summary>
        static string option(ref string[] args, string name)
        {
            int i = Array.IndexOf(args, name);
            if (i < 0 || i + 1 >= args.Length) return null;
            string value = args[i + 1];
            args = Array.FindAll(args, a => a != name && a != value);
            return Path.GetFullPath(value);
        }

        /// <summary>
        /// Joins all arguments from index from with single spaces, so a place name of several words
        /// needs no quoting. With nothing left it returns place.fix_place, and a name missing from
        /// place.places throws FormatException.
        /// </summary>
        static place placeOf(string[] args, int from)
        {
            if (args.Length <= from) return place.fix_place;
            string name = string.Join(" ", args, from, args.Length - from);
            if (!place.places.ContainsKey(name)) throw new FormatException("unknown place: " + name);
            return place.places[name];
        }

        /// <summary>
        /// Accepts only the exact yyyy-MM-dd form in the invariant culture, so 2024-3-5 is rejected
        /// while 2024-03-05 passes. The civil date is then turned into the library's day count
        /// through dateLoasi.
        /// </summary>
        static int daysOf(string yyyyMMdd)
        {
            DateTime d;
            if (!DateTime.TryParseExact(yyyyMMdd, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                throw new FormatException("wrong date: " + yyyyMMdd + " (YYYY-MM-DD)");
            return new dateLoasi(d.Day, d.Month, d.Year).days;
        }

        /// <summary>
        /// Formats a day count with a fraction as a clock time through Hour.hour, using the
        /// Jalterel seconds setting.
        /// </summary>
        static string hourOf(double days)
        {
            return new Hour.hour(days, Hour.hour.Jalterel.seconds).ToString();
        }

        /// <summary>
        /// Prints one day's report: date and place, the month's molad in three steps, the four
        /// tkufot by both reckonings, sunrise and sunset, then holidays, parasha, prayer inserts,
        /// rain and the daily study units.
        /// </summary>
        static void day(string yyyyMMdd, place Place)
        {
            date d = new date(daysOf(yyyyMMdd));
            Console.WriteLine("date: " + d + " (" + new dateLoasi(d) + ")");
            Console.WriteLine("place: " + Place.name + " (" + Place.oreh + ", " + Place.rohav + ")");

            // Day count of the first day of the Hebrew month: with yom 15 it is d.days - 14.
            int roshHodesh = d.days - d.yom + 1;
            // Each molad step feeds the next. First comes the raw time with no translation. That
            // raw time is then converted to the place's clock with tirgum.Ezrahi, and the true
            // molad is found from the converted time with the simple sun and moon models.
            double raw = new molad(roshHodesh + 2, tirgum.None, 0).time;
            // The integer part of a time is its day count and the fraction its hour, so the cast
            // picks the date and hourMolad prints the remainder.
            Console.WriteLine("molad: " + new date((int)raw) + ", " + new Hour.hourMolad(raw) + " from 18:00 (Jerusalem mean time)");
            double ezrahi = new molad(roshHodesh + 2, tirgum.Ezrahi, raw, Place).time;
            Console.WriteLine("molad, place clock: " + new date((int)ezrahi) + " " + hourOf(ezrahi));
            double amiti = new moladAstronomy(ezrahi, new Astronomy.Pashut.sun(), new Astronomy.Pashut.moon(), Place, false).time;
            Console.WriteLine("true molad, place clock: " + new date((int)amiti) + " " + hourOf(amiti));

            // names is indexed by the same i as the tkufa arrays; the loop order 2, 3, 0, 1 prints
            // Tishri, Tevet, Nisan and then Tammuz.
            string[] names = { "Nisan", "Tammuz", "Tishri", "Tevet" };
            // The year's raw tkufot are computed once. Each loop pass converts one of their times
            // to the place's clock and reads only index i of the new objects.
            tkufa rawShmuel = new tkufatShmuel(d.shana, tirgum.None), rawRavAda = new tkufatRavAda(d.shana, tirgum.None);
            foreach (int i in new[] { 2, 3, 0, 1 })
            {
                tkufa shmuel = new tkufatShmuel(d.shana, tirgum.Ezrahi, rawShmuel.time[i], Place), ravAda = new tkufatRavAda(d.shana, tirgum.Ezrahi, rawRavAda.time[i], Place);
                Console.WriteLine("tkufat " + names[i] + ": Shmuel " + new date(shmuel.day[i]) + " " + hourOf(shmuel.time[i])
                    + " | Rav Ada " + new date(ravAda.day[i]) + " " + hourOf(ravAda.time[i]));
            }

            // Both suns are built half a day past the day count; the first uses the simple model
            // and the second sunMeduyak with every mode flag.
            kohav sun = new Astronomy.Pashut.sun(d.days + 0.5, Place), precise = new sunMeduyak(d.days + 0.5, mode.All, Place);
            Console.WriteLine("sunrise: " + sun.zriha + "  sunset: " + sun.shkia + "  (precise: " + precise.zriha + "  " + precise.shkia + ")");

            // tsioni is static, so setting it here holds for every holiday computed afterwards in
            // the process.
            holiday.tsioni = true;
            holiday hag = new holiday(d, Place, true);
            Console.WriteLine("holidays: " + hag + " (" + hag.SugYom + ", " + (Place.houl ? "abroad" : "Israel") + ")");
            // Moves forward to the parasha's Shabbat by (7 - yom_shavoua) % 7 days: 4 days when
            // yom_shavoua is 3, none when it is 7.
            date shabat = d + (7 - d.yom_shavoua) % 7;
            shabatParasha p = new parasha(shabat, Place, true).value;
            // A null value means no parasha for that Shabbat, and the line is skipped.
            if (p != null)
                Console.WriteLine("parasha " + shabat + ": " + p.Parasha + " | haftara Ashkenaz: " + p.haftara(0) + " | Sefarad: " + p.haftara(1) + (p.special == "" ? "" : " | " + p.special));
            string tahanun = new tahanoun(d).ToString();
            // An empty tahanoun text is shown as said.
            Console.WriteLine("tahanun: " + (tahanun == "" ? "said" : tahanun));
            Console.WriteLine("prayer: " + new hazkaratTfila(new dateEzrahi(d.days, 0, Place)));
            gshamim rain = new gshamim(d, Place);
            Console.WriteLine("rain: " + rain.stringhazkara + " | " + rain.stringSheela);
            Console.WriteLine("daf yomi: " + new dafYomiBavli(d.days) + " | Yerushalmi: " + new dafYomiYerushalmi(d.days));
            Console.WriteLine("mishna yomit: " + new MishnaYomit(d.days));
        }

        /// <summary>
        /// Loads the zmanim file or builds the default list, saves the list when --save was given,
        /// then prints each zman in zmanimLaehatsig for the day, skipping empty results. A failed
        /// load or save throws FormatException after the day report has already been printed.
        /// </summary>
        static void zmanimOf(int days, place Place, string zmanimFile, string saveFile)
        {
            if (zmanimFile == null) defaultZmanim();
            else if (!zman.load(zmanimFile)) throw new FormatException("cannot load " + zmanimFile);
            if (saveFile != null && !zman.save(saveFile)) throw new FormatException("cannot save " + saveFile);
            foreach (zman z in zman.zmanimLaehatsig)
            {
                string result = z.Result(days, Place).ToString();
                if (result != "") Console.WriteLine(z + ": " + result);
            }
        }

        /// <summary>
        /// Clears the global list first, so a second call does not duplicate entries. Each zman is
        /// then added, and hahlefMikoum receives AllZmanim.Count as read after that add.
        /// </summary>
        static void defaultZmanim()
        {
            // Flags for Shabbat and Yom Tov, shared by musaf, which adds hol hamoed, and by the
            // Shabbat tset hakohavim.
            const zman.tnaeyJalterel shabatHag = zman.tnaeyJalterel.shabat | zman.tnaeyJalterel.yomTov;
            zman.Clear();
            foreach (zman z in new[] { zmanBanuy.dateIvri(), zmanBanuy.prateyHayom(), zmanBanuy.parashatShavoua(), zmanBanuy.haftara(true),
                zmanBanuy.amudHashahar(zmanBanuy.sugDakot.maalot, zmanBanuy.mil._18), zmanBanuy.hanahatTfilin(), zmanBanuy.nets(sugOfek.astronomy),
                named(zmanBanuy.KriatShma(zmanBanuy.ShotHayom.MA), "מג\"א"), named(zmanBanuy.KriatShma(zmanBanuy.ShotHayom.GRA), "גר\"א"),
                named(zmanBanuy.tfila(zmanBanuy.ShotHayom.MA), "מג\"א"), named(zmanBanuy.tfila(zmanBanuy.ShotHayom.GRA), "גר\"א"),
                zmanBanuy.musaf(t: shabatHag | zman.tnaeyJalterel.holHamoed), zmanBanuy.hatsot(), zmanBanuy.thilatMinha(),
                zmanBanuy.plagHaminha(zmanBanuy.ShotHayom.GRA), zmanBanuy.shkia(sugOfek.astronomy),
                zmanBanuy.Geonim(zmanBanuy.sugDakot.maalot, zmanBanuy.mil._18), named(zmanBanuy.tsetHakohavim(zmanBanuy.sihtaTsetKohavim.Shabat, t: shabatHag), "שבת"),
                zmanBanuy.RabenuTam(zmanBanuy.sugDakot.shavot, zmanBanuy.mil._18), zmanBanuy.zmanYareah(tirgum.Ezrahi),
                zmanBanuy.dafYomi(), new ZmanErouaMishtamesh("אירועים", zman.tnaeyJalterel.allways) })
                z.Add().hahlefMikoum(zman.AllZmanim.Count);
        }

        /// <summary>
        /// Appends the label to the zman's own name and returns the same object, so the MA and GRA
        /// versions can be told apart inside the array initializer.
        /// </summary>
        static zman named(zman z, string shita)
        {
            z.name += " (" + shita + ")";
            return z;
        }

        /// <summary>
        /// Only an index above 41 is rejected; a negative one, as passed when none was given,
        /// prints all bodies 0 to 41.
        /// </summary>
        static void sky(string yyyyMMdd, string hhmm, place Place, int index)
        {
            if (index > 41) throw new FormatException("precise body index: 0-41");
            TimeSpan t;
            // The time is parsed in hours:minutes form with the invariant culture.
            if (!TimeSpan.TryParseExact(hhmm, "h\\:mm", CultureInfo.InvariantCulture, out t))
                throw new FormatException("wrong time: " + hhmm + " (HH:MM)");
            // The time of day is added as a fraction, so 18:00 adds 0.75 to the date's day count.
            double time = daysOf(yyyyMMdd) + t.TotalDays;
            // The seven classic bodies come from kohavYashan.newStar; the precise list below comes
            // from Diyuk.new_kohav.
            foreach (planets p in new[] { planets.sun, planets.Moon, planets.Merkury, planets.Venus, planets.Mars, planets.Jupiter, planets.Saturn })
            {
                kohavYashan star = kohavYashan.newStar(p, time, Place);
                Console.WriteLine(star.name + ": longitude " + star.longitude + ", latitude " + star.latitude);
            }
            Console.WriteLine("precise (index name: longitude, latitude, distance in AU, right ascension, declination, magnitude):");
            // With index -1 the loop runs from 0 to 41; with a given index it runs once.
            for (int i = index < 0 ? 0 : index; i <= (index < 0 ? 41 : index); i++)
            {
                kohav star = Diyuk.new_kohav(time, i, mode.All, Place);
                Console.WriteLine(i + " " + star.name + ": " + star.longitude + ", " + star.latitude + ", " + star.distance.ToString("F6")
                    + ", " + star.RA + ", " + star.Declination + ", " + star.magnitude.ToString("F2"));
            }
        }

        /// <summary>
        /// Builds a plain form for pickers and calendar, while astronomy and meduyak replace it
        /// with the library's own form. An unknown name throws FormatException before any window
        /// opens.
        /// </summary>
        static void show(string window, date d)
        {
            Form form = new Form();
            form.Text = window;
            switch (window)
            {
                case "pickers":
                    var picker = new TimePicker { sug = 2, Location = new System.Drawing.Point(10, 10) };
                    var take = new TakeDate { Location = new System.Drawing.Point(10, 130) };
                    // timeChanged prints the picked time as a Hebrew date, a civil date and a
                    // clock time; the cast takes the whole day count.
                    picker.timeChanged += (child, parent, e) => Console.WriteLine("time: " + picker.time + " = " + new date((int)picker.time)
                        + " (" + new dateLoasi((int)picker.time) + ") " + hourOf(picker.time));
                    form.ClientSize = new System.Drawing.Size(220, 250);
                    form.Controls.Add(picker);
                    form.Controls.Add(take);
                    // TakeDate's day, month, weekday and civil flag are read once, when the window
                    // closes.
                    form.FormClosed += (s, e) => Console.WriteLine("TakeDate: day " + take.day + ", month " + take.month + ", weekday " + take.dayOfWeek + (take.loasi ? " (civil)" : " (Hebrew)"));
                    break;
                case "calendar":
                    var calendar = new HebrewDate.Jalterel.Calendar.JaltereltHebrewCalendar(d);
                    form.ClientSize = calendar.Size;
                    form.Controls.Add(calendar);
                    break;
                case "astronomy":
                    form = new Astronomy.Jalterel.FormAstronomy();
                    break;
                case "meduyak":
                    form = new Astronomy.Meduyak.jalterel.FormAstronomyMeduyak();
                    break;
                default:
                    throw new FormatException("unknown window: " + window);
            }
            // Application.Run blocks until the form is closed.
            Application.Run(form);
        }

        static void showPlaces(bool ofek)
        {
            // The ofek argument sets ChangeOfek. Selection changes print the chosen place or none,
            // and editor clicks print the event's result.
            var take = new PlaceAstronomy.Jalterel.takePlace { ChangeOfek = ofek, Location = new System.Drawing.Point(10, 10) };
            take.SelectedIndexChanged += (s, e) => Console.WriteLine("place: " + (take.place == null ? "none" : take.place.name + " (" + take.place.oreh
                + ", " + take.place.rohav + ", zone " + take.place.Ezor + ", clock " + take.place.shaon + ")"));
            take.buttonChangeClick += (s, e) => Console.WriteLine("editor: " + e.result);
            // The control sits at 10,10, so adding 10 to its Right and Bottom gives the same
            // margin on every side.
            var form = new Form { Text = "places", ClientSize = new System.Drawing.Size(take.Right + 10, take.Bottom + 10) };
            form.Controls.Add(take);
            Application.Run(form);
        }

        static void showOfek(place Place)
        {
            // using var disposes the dialog when the method ends. ShowDialog blocks, and OfekNire
            // is printed after it returns so an edit shows.
            using var form = new PlaceAstronomy.Jalterel.FOfek(Place, Place.OfekNire);
            Console.WriteLine("FOfek: " + form.ShowDialog() + ", " + Place.OfekNire);
            // Today's civil date goes through dateLoasi to a day count, plus half a day as in the
            // day report. Both the plain and the visible-horizon rise and set are printed.
            kohav sun = new sunMeduyak(new dateLoasi(DateTime.Today.Day, DateTime.Today.Month, DateTime.Today.Year).days + 0.5, mode.All, Place);
            Console.WriteLine("today: sunrise " + sun.zriha + ", over the visible horizon " + sun.zrihaNire + "; sunset " + sun.shkia + ", " + sun.shkiaNire);

            // the horizon's points in the library's grid, printed through a print preview
            var o = Place.OfekNire;
            // Column 0 holds the three row headers and each later column one horizon point, the T
            // points first and the D points after. With 3 T and 2 D points the array has 6
            // columns, and i = 3 reads azimutD[0].
            var data = new object[3, o.azimutT.Count + o.azimutD.Count + 1];
            data[0, 0] = "אזימוט"; data[1, 0] = "רום"; data[2, 0] = "השמש הולכת";
            for (int i = 0; i < o.azimutT.Count + o.azimutD.Count; i++)
            {
                bool t = i < o.azimutT.Count;
                data[0, i + 1] = t ? o.azimutT[i] : o.azimutD[i - o.azimutT.Count];
                data[1, i + 1] = t ? o.heightT[i] : o.heightD[i - o.azimutT.Count];
                // T points are labelled as going north and D points as going south.
                data[2, i + 1] = t ? "לצפון" : "לדרום";
            }
            var grid = new dateAstronomy.Jalterel.simpleGridText();
            grid.setdata(data);
            var document = new System.Drawing.Printing.PrintDocument { DocumentName = o.ToString() };
            // BeginPrint lets the grid restart before each print run, and PrintPage draws each
            // page through the grid; the preview dialog drives both.
            document.BeginPrint += (s, e) => grid.BeginPrint();
            document.PrintPage += (s, e) => grid.PrintPage(e);
            new PrintPreviewDialog { Document = document }.ShowDialog();
        }
    }
}
