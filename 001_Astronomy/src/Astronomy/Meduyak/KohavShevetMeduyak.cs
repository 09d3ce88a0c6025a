/*
 * Computes fixed stars precisely. KohavShevetMeduyak is the base that takes the zodiac tilt from
 * netiatMazal, and KohavShevetYadoua places one of fourteen listed stars. Its catalog position is
 * moved by proper motion to the given time and precessed to mean right ascension and declination.
 * That position is then turned into ecliptic longitude and latitude at infinite distance and, by
 * the flags in Mode, corrected for aberration and nutation.
 */
using System;
using System.ComponentModel;
using Degrees;
using PlaceAstronomy;

namespace Astronomy.Meduyak
{
    /// <summary>
    /// כוכב שבת - כוכב קבוע, מחושב במדויק
    /// </summary>
    public abstract class KohavShevetMeduyak : kohav
    {
        public KohavShevetMeduyak(double time, place cur_place = null)
            : base(time, cur_place)
        {
        }

        protected override degreesMinus newNetiyatMazal(double timeEG)
        {
            return new netiatMazal(timeEG).Value;
        }
    }

    /// <summary>
    /// כוכב שבת ידוע: מקומו בשנת 2000, תנועתו העצמית ובהיקותו
    /// </summary>
    public class KohavShevetYadoua : KohavShevetMeduyak
    {
        /// <summary>
        /// Each member's number is its row in netunim, so the enum and the table must keep the same
        /// order.
        /// </summary>
        public enum stars { SIRIUS, CANOPUS, ARCTURUS, VEGA, CAPELLA, RIGEL, PROCYON, BETELGEUSE, ALTAIR, ALDEBARAN, ANTARES, SPICA, POLLUX, REGULUS }

        /// <summary>עליה ישרה ונטיה בשנת 2000 במעלות, תנועה עצמית באלפיות שניה לשנה, בהיקות</summary>
        static readonly double[,] netunim =
        {
            { 101.28715, -16.71612, -546.01, -1223.07, -1.46 },
            { 95.98796, -52.69566, 19.93, 23.24, -0.74 },
            { 213.91530, 19.18241, -1093.39, -2000.06, -0.05 },
            { 279.23473, 38.78369, 200.94, 286.23, 0.03 },
            { 79.17233, 45.99799, 75.52, -427.11, 0.08 },
            { 78.63446, -8.20164, 1.31, 0.50, 0.13 },
            { 114.82549, 5.22499, -714.59, -1036.80, 0.34 },
            { 88.79294, 7.40706, 27.54, 11.30, 0.42 },
            { 297.69583, 8.86832, 536.23, 385.29, 0.76 },
            { 68.98016, 16.50930, 63.45, -188.94, 0.86 },
            { 247.35192, -26.43200, -12.11, -23.30, 0.96 },
            { 201.29825, -11.16132, -42.35, -30.67, 0.97 },
            { 116.32896, 28.02620, -626.55, -45.80, 1.14 },
            { 152.09296, 11.96721, -248.73, 5.59, 1.40 }
        };

        protected readonly stars star;
        protected readonly mode Mode;

        /// <summary>
        /// With this constructor star stays at SIRIUS and Mode at 0.
        /// </summary>
        public KohavShevetYadoua(double time)
            : base(time)
        {
        }

        public KohavShevetYadoua(double time, stars star, mode Mode)
            : base(time)
        {
            this.star = star;
            this.Mode = Mode;
        }

        /// <summary>
        /// העליה הישרה והנטיה הממוצעות בתאריך
        /// </summary>
        protected virtual void RADeclination(out degreesRA RA, out degreesMinus declination)
        {
            int i = (int)star;
            // Elapsed time in 365.25-day years that the proper motion is multiplied by; it is
            // negative for times before the table's epoch.
            double years = (DaysEG + 347997.5 - 2451545.0) / 365.25;
            // Proper motion in thousandths of an arcsecond per year becomes degrees after division
            // by 3600000, and the right-ascension rate is also divided by the cosine of the
            // declination. For Sirius over 100 years the declination moves by -1223.07 × 100 /
            // 3600000 ≈ -0.034 degrees.
            precession.precesion_2000_mean_alia(DaysEG,
                netunim[i, 0] + netunim[i, 2] / math.cos(netunim[i, 1]) / 3600000 * years,
                netunim[i, 1] + netunim[i, 3] / 3600000 * years,
                out RA, out declination);
        }

        /// <summary>
        /// The distance is set to infinity. Aberration uses the longitude of a sun computed with no
        /// mode flags.
        /// </summary>
        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            degreesRA ra;
            degreesMinus dec;
            RADeclination(out ra, out dec);
            coordinate3D result = new coordinate3D();
            result.distance = double.PositiveInfinity;
            // The conversion uses netiatMazal without the nutation flag; nutation is added to the
            // longitude afterwards, and only when Mode has it.
            coordinate.transform_coordinateReverse(ra, dec, new netiatMazal(days_grinich_ephemric).Value, result);
            if (Mode.HasFlag(mode.Aberration))
                Diyuk.aberation(days_grinich_ephemric, result, new sunMeduyak(cur_place, mode.None, days_grinich_ephemric).longitude);
            if (Mode.HasFlag(mode.Nutation))
                result.longitude = (degrees)(result.longitude + new nutation(days_grinich_ephemric).Value);
            return result;
        }

        /// <summary>
        /// Unlike the base class, passes whether Mode includes nutation.
        /// </summary>
        protected override degreesMinus newNetiyatMazal(double timeEG)
        {
            return new netiatMazal(timeEG, Mode.HasFlag(mode.Nutation)).Value;
        }

        /// <summary>
        /// The sun paired with this star gets the same mode flags.
        /// </summary>
        public override Isun newSun()
        {
            return new sunMeduyak(cur_place, Mode, DaysEG);
        }

        /// <summary>
        /// Read from the table's last column for this star's row.
        /// </summary>
        public override double magnitude
        {
            get { return netunim[(int)star, 4]; }
        }

        [Browsable(false)]
        public override degrees mean
        {
            get { return longitude; }
        }

        [Browsable(false)]
        public override double radGuf
        {
            get { return 0d; }
        }

        [Browsable(false)]
        public override degreesMinus SDT
        {
            get { return 0d; }
        }

        public override int max_iteration()
        {
            return 6;
        }

        public override double intervalInterpoulatsia
        {
            get { return 1d; }
        }

        /// <summary>
        /// Builds the star for another time, shifted by transferTime and keeping star and Mode.
        /// </summary>
        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            return new KohavShevetYadoua(timeEG + transferTime, star, Mode);
        }

        public override string name
        {
            get { return ToString(); }
        }

        public override string ToString()
        {
            return star.ToString();
        }
    }
}
