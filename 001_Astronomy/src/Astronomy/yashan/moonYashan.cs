/*
 * Computes the moon's longitude, latitude and distance from a model of nested circles: an
 * eccentric circle offset by rad_note, a small circle of radius rad_katan, and an inclined circle
 * tilted by inclinationGadol. The ShitaG setting chooses the radii and the ShitaM setting chooses
 * the starting values and daily motions. days_longitude_latitude runs the whole chain from the
 * mean positions. As it runs, it stores mMerhakkaful, govah, mahalr, rosh and katanDitance.
 * katanLongitude, lonkatanMemerkazo and maslulRohavAlGal read those values, so they depend on that
 * method having run.
 */
using Astronomy;
using Degrees;
using System;
namespace Astronomy.yashan
{
    /// <summary>
    /// מחקה של מודל הירח
    /// </summary>
    public class moonYashan : kohavYashan
    {
        /// <summary>
        /// יוצר מופע חדש של הירח לפי זמן ומקום
        /// </summary>
        /// <param name="time">הזמן בימימונים</param>
        /// <param name="cur_place">המקום הנוכחי לחישוב הירח</param>
        public moonYashan(double time, PlaceAstronomy.place cur_place = null) : base(time, planets.Moon, cur_place) { }
        /// <summary>
        /// יוצר מופע חדש של הירח
        /// </summary>
        /// <param name="timeEG">הזמן באפמריות\נוצרים</param>
        /// <param name="cur_place">המקום הנוכחי</param>
        /// <returns>הירח בזמן המבוקש</returns>
        public override kohav new_kohav(double timeEG, PlaceAstronomy.place cur_place = null) { return new moonYashan(timeEG, cur_place ?? this.cur_place); }
        /// <summary>
        /// ימימון ,אורך ורוחב
        /// </summary>
        /// <param name="days_grinich_ephemric">הימים האפמריים</param>
        /// <returns>המיקום</returns>
        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            coordinate3D ret = new coordinate3D();
            // Shifts the incoming day count by timeRambam, so that mahalr below is measured from
            // the same starting point as Base and mEmtsamaslul.
            days_grinich_ephemric += timeRambam;
            // Twice the gap between the moon's mean and the sun's mean; for example, a moon mean
            // of 100 and a sun mean of 70 give 60.
            mMerhakkaful = (degrees)((mean - theSun.mean) * 2);
            govah = (degrees)(mean - mMerhakkaful);
            // Node motion since the start. mahal_rosh is negative in every ShitaM case, so this
            // moves backwards; with the default rate, 100 days give about -5.295.
            mahalr = days_grinich_ephemric * mahal_rosh;
            rosh = (degrees)(base_rosh + mahalr);
            // Distance from the centre to the small circle's centre, in units where the eccentric
            // circle's radius is 1, found from the triangle with the offset rad_note. When
            // mMerhakkaful is 0 it gives 1 + rad_note; when it is 180 it gives 1 - rad_note.
            katanDitance = rad_note * math.cos(mMerhakkaful) + Math.Sqrt(1 - math.powI(math.sin(mMerhakkaful) * rad_note, 2));
            // Corrects the mean orbit position by the angle the eccentric offset makes at this
            // distance; the correction is zero when sin(mMerhakkaful) is zero.
            mMaslulnahon = (degrees)(mEmtsamaslul + math.atan(math.sin(mMerhakkaful) / (katanDitance / rad_note + math.cos(mMerhakkaful))));
            // Angle at the centre between the small circle's centre and the moon, found from the
            // corrected orbit position and the ratio of katanDitance to rad_katan.
            mMenatmaslulnahon = (degreesMinus)math.atan(math.sin(mMaslulnahon) / (katanDitance / rad_katan + math.cos(mMaslulnahon)));
            // Rescales katanDitance by rad_gadol and by ERETS/UA, so it uses the same unit as
            // ret.distance below.
            katanDitance = katanDitance / rad_gadol * ERETS / UA;
            // Moon distance by the law of sines in the triangle formed by the centre, the small
            // circle's centre and the moon, then rescaled like katanDitance.
            ret.distance = math.sin(mMaslulnahon) * rad_katan / math.sin((degrees)mMenatmaslulnahon) / rad_gadol * ERETS / UA;
            ret.longitude = (degrees)(mean - (degrees)mMenatmaslulnahon);
            // Angular distance of the moon from the node, measured along the inclined circle.
            double maslulGal = (double)maslulRohavAlGal(ret.longitude);
            // Overwrites the rosh value set above with one taken from the corrected longitude.
            rosh = (degrees)(ret.longitude - maslulGal);
            // Latitude from the inclined circle; at maslulGal = 90 it equals the full inclination
            // of 5.
            ret.latitude = (degreesMinus)math.asin(math.sin((degrees)inclinationGadol) * math.sin(maslulGal));
            if (hashpaatOrehRohav)
            {
                // Projects the position from the inclined circle onto the ecliptic. atan only
                // returns values between -90 and 90, so 180 is added for positions between 90 and
                // 270. For example, with maslulGal = 120 the atan gives about -60, and adding 180
                // gives about 120. govah is projected in the same way below.
                ret.longitude = (degrees)(base_rosh + math.atan(math.cos((degrees)inclinationGadol) * math.tan(maslulGal)) + (maslulGal > 90 && maslulGal < 270 ? 180 : 0) + mahalr);
                double govahGal = (double)maslulRohavAlGal(govah);
                govah = (degrees)(base_rosh + math.atan(math.cos((degrees)inclinationGadol) * math.tan(govahGal)) + (govahGal > 90 && govahGal < 270 ? 180 : 0) + mahalr);
            }
            return ret;
        }
        /// <summary>
        /// רדיוס גוף הירח
        /// </summary>
        public override double radGuf
        {
            get
            {
                // Multiplies the sine of a fixed angle by the largest distance in the model (1 +
                // rad_note + rad_katan). It divides by rad_gadol and converts by ERETS and UA, the
                // reverse of the scaling used for distance.
                return math.sin(0.2611111111111) * (1 + rad_note + rad_katan) / rad_gadol / ERETS * UA;
            }
        }
        /// <summary>
        /// רדיוס הגלגל הקטן
        /// </summary>
        protected double rad_note
        {
            get
            {
                // ShitaG values not listed, including Sheli and Magih, fall to the default radius.
                switch (ShitaG)
                {
                    case shitaG.hazoI: return 0.218582782;
                    case shitaG.mefaresh: return 0.208155047;
                    default: return 0.20766;
                }
            }
        }
        /// <summary>
        /// רדיוס מעגל שהירח נוסע עליו
        /// </summary>
        protected double rad_katan
        {
            get
            {
                // Sheli and Magih share one value here, unlike in rad_note.
                switch (ShitaG)
                {
                    case shitaG.Sheli:
                    case shitaG.Magih: return 0.105471543;
                    case shitaG.hazoI: return 0.106094465;
                    case shitaG.mefaresh: return 0.105713567;
                    default: return 0.10576;
                }
            }
        }
        /// <summary>
        /// רדיוס הגלגל הגדול
        /// </summary>
        protected double rad_gadol
        {
            get
            {
                switch (ShitaG)
                {
                    case shitaG.Magih: return 0.020298934;
                    case shitaG.navaKodesh: return 0.020127667;
                    case shitaG.hazoI: return 0.020309713;
                    default: return 0.020469;
                }
            }
        }
        /// <summary>
        /// יציאת המרכז של המודל
        /// </summary>
        public override double yetsiatMerkaz
        {
            get
            {
                // Because godelGalgal is 1 / rad_gadol, this equals rad_note / rad_gadol; with the
                // default values it is about 10.15.
                return rad_note * godelGalgal;
            }
        }
        /// <summary>
        /// גודל ההקפה
        /// </summary>
        public override double godelHakafa
        {
            get
            {
                return rad_katan * godelGalgal;
            }
        }
        /// <summary>
        /// גודל הגלגל
        /// </summary>
        public override double godelGalgal
        {
            get
            {
                // The property chosen for rad_gadol sets the scale of both yetsiatMerkaz and
                // godelHakafa.
                return 1 / rad_gadol;
            }
        }
        /// <summary>
        /// לא בשימוש
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override double equant { get { return 0; } }
        /// <summary>
        /// האמצע הממוצע לזמן הנוכחי
        /// </summary>
        protected override double Base
        {
            get
            {
                // Mean position at the current time: a starting value for the ShitaM setting plus
                // timeRambam days at the daily rate mahalah; rambam354 uses the default starting
                // value.
                double mahalTimeRambam = timeRambam * mahalah;
                switch (ShitaM)
                {
                    case shitaM.albatani: return 31.2751822487161 + mahalTimeRambam;
                    case shitaM.YesodOlam: return 29.9764626373878 + mahalTimeRambam;
                    case shitaM.talmay: return 25.098596446478 + mahalTimeRambam;
                    default: return 31.245277777777776 + mahalTimeRambam;
                }
            }
        }
        /// <summary>
        /// מהלך ממוצע יומי - אמצע
        /// </summary>
        protected override double mahalah
        {
            get
            {
                // The daily rate used by Base; only rambam354, albatani, talmay and YesodOlam have
                // their own value.
                switch (ShitaM)
                {
                    case shitaM.rambam354: return 13.1763990897677;
                    case shitaM.albatani: return 13.17639870664009;
                    case shitaM.talmay: return 13.1763822151492;
                    case shitaM.YesodOlam: return 13.176381795413198;
                    default: return 13.176397222222223;
                }
            }
        }
        /// <summary>
        /// ערך התחלתי - מסלול
        /// </summary>
        protected double base_maslul
        {
            get
            {
                switch (ShitaM)
                {
                    case shitaM.albatani: return 84.5075918332053;
                    case shitaM.talmay: return 84.9513582031068;
                    default: return 84.47833333333334;
                }
            }
        }
        /// <summary>
        /// מהלך ממוצע יומי - מסלול
        /// </summary>
        protected double mahal_maslul
        {
            get
            {
                // The daily rate of the orbit position that mEmtsamaslul multiplies by DaysEG plus
                // timeRambam.
                switch (ShitaM)
                {
                    case shitaM.rambam354: return 13.0649819522913;
                    case shitaM.albatani: return 13.064982860060871;
                    case shitaM.talmay: return 13.0649828600609;
                    case shitaM.YesodOlam: return 13.064982782921;
                    default: return 13.064980555555556;
                }
            }
        }
        /// <summary>
        /// ערך התחלתי - הראש
        /// </summary>
        protected  override double base_rosh
        {
            get
            {
                switch (ShitaM)
                {
                    case shitaM.albatani: return -181.155638626205;
                    case shitaM.talmay: return -187.504537943605;
                    default: return -180.95777777777778;
                }
            }
        }
        /// <summary>
        /// מהלך ממוצע יומי - הראש
        /// </summary>
        protected override double mahal_rosh
        {
            get
            {
                // Negative in every case, so the node value decreases as the days grow.
                switch (ShitaM)
                {
                    case shitaM.rambam354: return -0.0529519774011299;
                    case shitaM.talmay: return -0.0529687835862482;
                    case shitaM.YesodOlam: return -0.053014274691358;
                    default: return -0.05295277777777778;
                }
            }
        }
        /// <summary>
        /// המרחק הכפול של הירח מהשמש
        /// </summary>
        public degrees mMerhakkaful { get; private set; }
        /// <summary>
        /// אורך האמצע של הירח
        /// </summary>
        public override degrees katanLongitude
        {
            get
            {
                // Applies the same projection onto the ecliptic as days_longitude_latitude, but to
                // the mean. It reads mahalr, which that method stores.
                if (hashpaatOrehRohav)
                {
                    double meanGal = (double)maslulRohavAlGal(mean);
                    return (degrees)(base_rosh + math.atan(math.cos((degrees)inclinationGadol) * math.tan(meanGal)) + (meanGal > 90 && meanGal < 270 ? 180 : 0) + mahalr);
                }
                return mean;
            }
        }
        /// <summary>
        /// אמצע הגלגל הקטן
        /// </summary>
        public override degrees lonkatanMemerkazo { get { return mean + (degrees)math.asin(math.sin(mMerhakkaful) * rad_note); } }
        /// <summary>
        /// מצב ממוצע במסלול
        /// </summary>
        public override degrees mEmtsamaslul { get { return base_maslul + (DaysEG + timeRambam) * mahal_maslul; } }
        /// <summary>
        /// מרחק האורך מהראש על הגלגל הנוטה
        /// </summary>
        /// <param name="longitude">האורך</param>
        /// <returns>המרחק מהראש</returns>
        protected degrees maslulRohavAlGal(double longitude)
        {
            // Converts base_rosh to its angle on the inclined circle by dividing its tangent by
            // the cosine of the inclination. The result is subtracted from the longitude, 180 is
            // added, and mahalr is removed, giving the distance from the node along that circle.
            return (degrees)(longitude - math.atan(math.tan(base_rosh) / math.cos((degrees)inclinationGadol)) + 180 - mahalr);
        }
 
        /// <summary>
        /// נטיית הגלגל הגדול
        /// </summary>
        public override degreesMinus inclinationGadol { get { return 5; } }
        /// <summary>
        /// רוחב הירח
        /// </summary>
        public override degreesMinus katanLatitude { get { return latitude; } }
    }
}
