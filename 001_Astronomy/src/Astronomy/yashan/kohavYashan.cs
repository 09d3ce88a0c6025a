/*
 * Models a planet with nested circles whose sizes, offsets, tilts and base angles come from static
 * per-planet arrays indexed by numStar. The constructor computes pThis at once through
 * days_longitude_latitude. That method sets govah, calls hashevOreh, sets mahalr and rosh, then
 * derives the carrier circle's state and latitude before combining them into a geocentric
 * coordinate. Results are kept in protected-set properties that later getters read. The static
 * ShitaM and hashpaatOrehRohav switch constants and branches for every instance at once.
 */
using System;
using PlaceAstronomy;

namespace Astronomy.yashan
{
    public class kohavYashan : kohavLehet
    {
        #region עולם
        /// <summary>
        /// Static, so a change alters ERETS, base_sun and mahal_sun for every instance and every
        /// later computation.
        /// </summary>
        public static shitaM ShitaM;
        /// <summary>
        /// base_sun adds this day count times mahal_sun to its base angle.
        /// </summary>
        public static double timeRambam = -1803405.6689194443;
        /// <summary>
        /// Any value not listed falls to the default, 3665.28, the same as YesodOlam. ERETS also
        /// scales UA: with the 1210 factor, 3665.28 × 1210 = 4434988.8.
        /// </summary>
        public override double ERETS { get { switch (ShitaM) { case shitaM.YesodOlam: default: return 3665.28; case shitaM.raabah: return 3120; } } }
        /// <summary> מרחק הארץ השמש ביחידות של גובה הקטן</summary>
        public override double UA { get { return ERETS * (sunYashan.godelMatimLaaherim ? 1241 : 1210); } }
        public static shitaG ShitaG;

        /// <summary>
        /// These arrays hold five entries, so sug's integer value must be below 5 for any lookup
        /// through numStar.
        /// </summary>
        protected static double[] radgufs = new double[] { 1 / 27.0, 16 / 53.0, 10 / 9.0, 13 / 3.0, 4.3 };
        /// <summary>גודל גלגל ההקפה במונחי מרכז העולם</summary>
        protected static double[] star_katan = new double[] { 0.375106, 0.71964488, 0.655, 0.191666667, 0.1083333333 };
        /// <summary> מרחק מרכז המנוע ממרכז העולם במונחי מרכז העולם</summary>
        protected static double[] star_fizi = new double[] { 0.099500264, 0.021302783, 0.1, 0.045833333, 0.056944444 };
        /// <summary>מרחק מרכז המשוה ממרכז העולם במונחי מרכז העולם</summary>
        protected static double[] star_equant = new double[] { 0.04973389, 0.041486421, 0.2, 0.091666666, 0.113888888 };
        /// <summary>גודל גלגל המניע במונחי מרכז העולם</summary>
        protected static double[] star_gadol = new double[] { 116.5, 683.8, 5277.9, 12147.8, 18009.5 };
        /// <summary>
        /// govah starts from this value and grows by mahal_govah per day.
        /// </summary>
        private static double[] base_govah = new double[] { 151.012135037458, 16.0121350374576, 76.5121350374576, 121.995468370791, 194.012135037458 };
        /// <summary>
        /// The default for base_rosh; subclasses may override the property.
        /// </summary>
        private static double[] Sbase_rosh = new double[] { 61.012135037457995, -73.9878649625424, -13.487864962542403, 11.995468370791002, 54.012135037458 };
        /// <summary>הטיית גלגל הקפה בגובה</summary>
        protected static double[] inclination_katan = new double[] { 6.25, 2.4689, 2.25, 2.5, 4.5 };
        /// <summary> הטיית גלגל המניע בגובה</summary>
        protected static double[] inclination_gadol = new double[] { 0.75, 0.16666, 1, 1.5, 2.5 };
        #endregion
        /// <summary>
        /// Static switch between two ways of finding katanLongitude and mMenatmaslulnahon in
        /// days_longitude_latitude.
        /// </summary>
        public static bool hashpaatOrehRohav { get; set; }
        /// <summary>
        /// The position is computed inside the constructor, so subclass overrides run before the
        /// subclass's own constructor body.
        /// </summary>
        public kohavYashan(double time, planets sug, place cur_place)
            : base(time, sug, cur_place)
        { pThis = days_longitude_latitude(DaysEG); }

        /// <summary>
        /// A null place becomes place.fix_place. The sun, Moon, Merkury and Venus get their own
        /// classes; every other sug gets the generic class.
        /// </summary>
        public static kohavYashan newStar(planets sug, double time, place cur_place = null)
        {
            if (cur_place == null) cur_place = place.fix_place;
            switch (sug)
            {
                case planets.sun: return new sunYashan(time, cur_place);
                case planets.Moon: return new moonYashan(time, cur_place);
                case planets.Merkury: return new mercuryYashan(time, cur_place);
                case planets.Venus: return new venusYashan(time, cur_place);
            }
            return new kohavYashan(time, sug, cur_place);
        }

        [System.ComponentModel.Browsable(false)]
        public override double magnitude { get { throw new NotSupportedException(); } }

        /// <summary>
        /// The tilt is a constant 23.5 at every time, and deltaT is always 0.
        /// </summary>
        protected override Degrees.degreesMinus newNetiyatMazal(double timeEG) { return (Degrees.degreesMinus)(23.5); }
        protected override double new_deltaT(double time) { return 0; }
        /// <summary>
        /// The day fraction times 360, minus 180, plus the sun's base and its daily rate times the
        /// whole time. For time 10.25 the first part is 90 − 180 = −90.
        /// </summary>
        public override double ZmanSiderali(double time) { return (time - (int)time) * 360 - 180 + base_sun + time * mahal_sun; }

        public override coordinate3D helioCentricPosition(double days_grinich_ephemric)
        {
            // The day argument is not read; the result depends only on the current coordinate and
            // theSun.
            return coordinate3D.transformeView(this, theSun as coordinate3D);
        }

        public override kohav new_kohav(double timeEG, place cur_place = null) { return new kohavYashan(timeEG, sug, cur_place ?? this.cur_place); }

        /// <summary>משהב את מיקום הכוכב במועד נתון</summary>
        /// <param name="days_grinich_ephemric">ימי גריניץ אפמריס נוכחי</param>
        /// <returns>מיקום הכוכב</returns>
        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            // Order matters here. hashevOreh reads govah, so govah is set first, and maslulRohav
            // subtracts mahalr, so mahalr is set before malro.
            govah = (Degrees.degrees)(base_govah[numStar] + mahal_govah * days_grinich_ephemric);
            hashevOreh();
            mahalr = days_grinich_ephemric * mahal_rosh;
            rosh = (Degrees.degrees)(base_rosh + mahalr);

            Degrees.degrees malro = maslulRohav(katanLongitude);
            coordinate3D hakafa = matsavHakafa(malro);

            // matsavHakafa returns a longitude relative to the carrier circle's centre; adding
            // katanLongitude makes it absolute.
            hakafa.longitude = (Degrees.degrees)(hakafa.longitude + katanLongitude);
            katanLatitude = hashevRohavHakafa(malro);
            // katanLatitude is already computed from the old malro. The longitude is then
            // re-projected through inclinationGadol: atan(cos i·tan malro), plus 180 when malro
            // lies strictly between 90 and 270, with base_rosh + mahalr added back.
            if (hashpaatOrehRohav) katanLongitude = (Degrees.degrees)(base_rosh + math.atan(math.cos((Degrees.degrees)inclinationGadol) * math.tan(malro)) + (!(malro > 90 && malro < 270) ? 0 : 180) + mahalr);

            // Reverses the centre's direction (longitude + 180, negated latitude) at distance
            // katanDitance and passes it with hakafa through transformeView.
            coordinate3D pGeo = new coordinate3D((Degrees.degrees)(katanLongitude + 180), (Degrees.degreesMinus)(-katanLatitude), katanDitance).transformeView(hakafa);

            if (hashpaatOrehRohav) mMenatmaslulnahon = (Degrees.degreesMinus)(pGeo.longitude - katanLongitude);
            else
            {
                // In the plane, the shift is atan(sin a/(D/r + cos a)), where a is mMaslulnahon, D
                // is katanDitance and r is star_katan. The distance follows from the law of sines.
                // With a = 90 and D = r, the shift is 45 and the distance is r·√2.
                mMenatmaslulnahon = (Degrees.degreesMinus)math.atan(math.sin(mMaslulnahon) / (katanDitance / star_katan[numStar] + math.cos(mMaslulnahon)));
                pGeo.longitude = (Degrees.degrees)(katanLongitude + mMenatmaslulnahon);
                pGeo.distance = math.sin(mMaslulnahon) * star_katan[numStar] / math.sin(mMenatmaslulnahon);
            }
            // Converts both distances from carrier-circle units by star_gadol × ERETS / UA, which
            // reduces to star_gadol/1241 or /1210. For 683.8 with 1210 that gives about 0.5651.
            // katanDitance is overwritten with the scaled value, so it must not be used unscaled
            // after this.
            pGeo.distance = pGeo.distance * star_gadol[numStar] * ERETS / UA;
            katanDitance = katanDitance * star_gadol[numStar] * ERETS / UA;

            return pGeo;
        }

        /// <summary>
        /// ha is the mean's distance from govah. orefmerkaz corrects it by the gap between the
        /// equant and the mover's centre, and mashv adds the off-centre view. With ha = 90, fizi
        /// 0.1 and equant 0.2: orefmerkaz ≈ 5.739, mashv = atan(0.99499/10.1) ≈ 5.626,
        /// katanLongitude = mean − 11.365, and katanDitance ≈ 1.015.
        /// </summary>
        protected virtual void hashevOreh()
        {
            double ha = mean - govah;
            double starHazreot = star_equant[numStar] - star_fizi[numStar];
            double orefmerkaz = math.asin(math.sin(ha) * starHazreot);
            double ha2 = ha - orefmerkaz;
            double mashv = math.atan(math.sin(ha2) / (math.cos(ha2) + 1 / star_fizi[numStar]));
            mMaslulnahon = (Degrees.degrees)(mEmtsamaslul + orefmerkaz + mashv);
            katanLongitude = (Degrees.degrees)(mean - orefmerkaz - mashv);
            katanDitance = math.sin(ha2) / math.sin(mashv) * star_fizi[numStar];
            lonkatanMemerkazo = (Degrees.degrees)(mean - orefmerkaz);
        }

        /// <summary> רוחב מרכז גלגל ההקפה </summary>
        /// <param name="malro">מסלול הרוחב של מרכז גלגל ההקפה</param>
        /// <returns>רוחב ההקפה</returns>
        protected virtual Degrees.degreesMinus hashevRohavHakafa(double malro) {
            // The result peaks at inclinationGadol when malro is 90 and is zero when malro is 0 or
            // 180.
            return (Degrees.degreesMinus)(math.asin(math.sin((Degrees.degrees)inclinationGadol) * math.sin(malro)));
        }

        /// <summary> מצב גלגל ההקפה ביחס לגלגל המניע </summary>
        protected virtual coordinate3D matsavHakafa(Degrees.degrees malro)
        {
            // Uses one tilt, negated, and measures from mMaslulnahon + 90. The same quadrant
            // correction applies, and the result is shifted back by 90.
            double netiatHatoarim = -netiatHakafa(malro, inclination_katan[numStar]);
            Degrees.degrees baderech = (Degrees.degrees)(mMaslulnahon + 90);
            return new coordinate3D(
                (Degrees.degrees)(math.atan(math.cos(netiatHatoarim) * math.tan(baderech)) + (!(baderech > 90 && baderech < 270) ? 0 : 180) - 90),
            (Degrees.degreesMinus)math.asin(math.sin(netiatHatoarim) * math.sin(baderech)),
            star_katan[numStar]
            );
        }

        /// <summary> נטית גלגל ההקפה לפי מסלול הרוחב </summary>
        /// <param name="mas_rohav">מסלול הרוחב</param>
        /// <param name="inclination">נטיית הגלגל</param>
        /// <returns>נטית ההקפה</returns>
        protected double netiatHakafa(double mas_rohav, double inclination)
        {
            // star_katan cancels in the ratio, leaving atan(sin m/(cos m + cot i)). At m = 90 this
            // is atan(tan i), so it returns the inclination itself.
            double gmdrosro = math.tan(inclination) * star_katan[numStar];
            return math.atan(math.sin(mas_rohav) / (math.cos(mas_rohav) + star_katan[numStar] / gmdrosro));
        }

        protected int numStar { get { return (int)sug; } }
        /// <summary> מרחק מרכז המשוה מהעולם ברדיוסי ארץ </summary>
        [System.ComponentModel.Description("מרחק מרכז המשוה מהעולם ברדיוסי ארץ")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("מרכז המשוה")]
        public virtual double equant { get { return star_equant[numStar] * godelGalgal; } }
        /// <summary> מרחק מרכז המנוע ממרכז העולם במונחי רדיוס ארץ </summary> 
        [System.ComponentModel.DisplayName("יציאת מרכז")]
        [System.ComponentModel.Description("מרחק מרכז המניע מהעולם בריוסי ארץ")]
        [System.ComponentModel.Category("גלגלים")]
        public virtual double yetsiatMerkaz { get { return star_fizi[numStar] * godelGalgal; } }
        /// <summary>גודל גלגל ההקפה בנתונות רדיוס ארץ </summary>
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("גודל הקפה")]
        [System.ComponentModel.Description("רדיוס גלגל ההקפה ברדיסי ארץ")]
        public virtual double godelHakafa { get { return star_katan[numStar] * godelGalgal; } }
        /// <summary>גודל  גלגל המניע בנתונות רדיוס ארץ </summary>
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("גודל מניע")]
        [System.ComponentModel.Description("רדיוס גלגל המניע ברדיסי ארץ")]
        public virtual double godelGalgal { get { return star_gadol[numStar]; } }

        /// <summary>
        /// The body radius is the per-planet ratio scaled by ERETS.
        /// </summary>
        public override double radGuf { get { return radgufs[numStar] * ERETS; } }

        /// <summary>
        /// Only Mars, Jupiter and Saturn have values here; other planets throw unless a subclass
        /// overrides Base, as kohavPnimiYashan does with base_sun.
        /// </summary>
        protected virtual double Base { get { switch (sug) { case planets.Mars: return 282.240662664544; case planets.Jupiter: return 136.771353421539; case planets.Saturn: return 157.87624943333; default: throw new NotSupportedException(); } } }
        protected virtual double mahalah
        {
            get
            {
                switch (sug)
                {
                    case planets.Mars: return 0.524059711355453;
                    case planets.Jupiter: return 0.0831224363640261;
                    case planets.Saturn: return 0.0334885401877572;
                    default: throw new NotSupportedException();
                }
            }
        }

        protected virtual double base_rosh { get { return Sbase_rosh[numStar]; } }
        /// <summary>
        /// One degree per 36500 days; rosh advances at the same rate unless overridden.
        /// </summary>
        protected virtual double mahal_govah { get { return 1 / 36500.0; } }
        protected virtual double mahal_rosh { get { return mahal_govah; } }

        /// <summary>
        /// Set in days_longitude_latitude and read by maslulRohav, so rohavMerkaz and later
        /// maslulRohav calls use the time of the last position computation.
        /// </summary>
        protected double mahalr;
        /// <summary>
        /// A linear angle: Base plus the daily rate times DaysEG.
        /// </summary>
        public override Degrees.degrees mean { get { return (Degrees.degrees)(Base + DaysEG * mahalah); } }

        [System.ComponentModel.Description("מסלול הכוכב בגלגל ההקפה, מחושב מנקודת רום גלגל ההקפה הממוצע")]
        [System.ComponentModel.DisplayName("אמצע המסלול")]
        [System.ComponentModel.Category("אורך ורוחב")]
        public virtual Degrees.degrees mEmtsamaslul { get { return (Degrees.degrees)(theSun.mean - mean); } }
        [System.ComponentModel.Description("מסלול הכוכב בגלגל ההקפה, מחושב מנקודת רום גלגל ההקפה האמיתי")]
        [System.ComponentModel.DisplayName("המסלול הנכון")]
        [System.ComponentModel.Category("אורך ורוחב")]
        public virtual Degrees.degrees mMaslulnahon { get; protected set; }

        [System.ComponentModel.Description("ההפרש במעלות בין אורך הכוכב הממוצע לאמיתי")]
        [System.ComponentModel.Category("אורך ורוחב")]
        [System.ComponentModel.DisplayName("מנה")]
        public Degrees.degreesMinus mMenatmaslulnahon { get; protected set; }

        [System.ComponentModel.Description("אורך הנקודה בגלגל המניע שכשהכוכב נמצא שם הוא הכי רחוק מהארץ")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("גובה")]
        public virtual Degrees.degrees govah { get; protected set; }

        /// <summary> אורך מרכז גלגל ההקפה לכוכב נוכחי</summary>
        [System.ComponentModel.Description("אורך גלגל ההקפה במבט מהארץ")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("אורך הקפה")]
        public virtual Degrees.degrees katanLongitude { get; protected set; }

        /// <summary> אורך מניע ההקפה של הכוכב </summary>
        [System.ComponentModel.Description("אורך גלגל ההקפה במבט ממרכז המניע")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("אורך הקפה ממרכזו")]
        public virtual Degrees.degrees lonkatanMemerkazo { get; protected set; }

        /// <summary> אורך כיוון מרכז </summary>
        [System.ComponentModel.Description("אורך מרכז המניע")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("כיוון מרכז")]
        public virtual Degrees.degrees kivunMerkaz { get { return govah; } }
        /// <summary> אורך הראש גלגל ההקפה לכוכב נוכחי</summary>
        [System.ComponentModel.Description("אורך נקודת הראש")]
        [System.ComponentModel.Category("אורך ורוחב")]
        [System.ComponentModel.DisplayName("ראש")]
        public virtual Degrees.degrees rosh { get; protected set; }

        [System.ComponentModel.Description("רוחב מרכז המניע")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("רוחב מרכז")]
        public virtual Degrees.degreesMinus rohavMerkaz { get { return (Degrees.degreesMinus)math.atan(math.tan((Degrees.degrees)inclinationGadol) * math.sin(maslulRohav(kivunMerkaz))); } }
        /// <summary> נתוני מרכז גלגל ההקפה - אורך; רוחב; מרחק </summary>
        [System.ComponentModel.Description("נתוני מרכז גלגל ההקפה - אורך; רוחב; מרחק")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("הקפה")]
        public virtual coordinate3D Hakafa { get { return new coordinate3D(katanLongitude, katanLatitude, katanDitance); } }


        [System.ComponentModel.Description("רוחב מרכז גלגל ההקפה")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("רוחב ההקפה")]
        public virtual Degrees.degreesMinus katanLatitude { get; protected set; }

        [System.ComponentModel.Description("ההטיה של הגלגל המניע במעלות")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("נטית מניע ההקפה")]
        public virtual Degrees.degreesMinus inclinationGadol { get { return (Degrees.degreesMinus)inclination_gadol[numStar]; } }

        /// <summary>
        /// Measures the longitude from rosh, whose base and motion are both subtracted.
        /// </summary>
        protected virtual Degrees.degrees maslulRohav(double longitude) { return (Degrees.degrees)(longitude - base_rosh - mahalr); }
        [System.ComponentModel.Description("מרחק מרכז גלגל ההקפה ברדיוסי ארץ")]
        [System.ComponentModel.Category("גלגלים")]
        [System.ComponentModel.DisplayName("מרחק ההקפה")]
        public virtual double katanDitance { get; protected set; }

        /// <summary>
        /// Every unlisted ShitaM uses the default branch, the same as the rambam and raabah cases.
        /// That base is 7 + 3/60 + 32/3600 ≈ 7.058889, plus timeRambam × mahal_sun.
        /// </summary>
        protected double base_sun { get { var mahalTimeRambam = timeRambam * mahal_sun; switch (ShitaM) { case shitaM.rambam100: case shitaM.rambam354: case shitaM.raabah: default: return 7 + 3 / 60.0 + 32 / 3600.0 + mahalTimeRambam; case shitaM.albatani: return 7.062389781 + mahalTimeRambam; case shitaM.YesodOlam: return 5.44153090593653 + mahalTimeRambam; case shitaM.talmay: return 0.98710615598975 + mahalTimeRambam; } } }
        /// <summary>
        /// raabah and talmay share one daily rate; unlisted values fall to the rambam100 rate.
        /// </summary>
        protected double mahal_sun { get { switch (ShitaM) { case shitaM.rambam100: default: return 0.9856472222222222; case shitaM.albatani: return 0.9856517698473937; case shitaM.rambam354: return 0.985652071563089; case shitaM.YesodOlam: return 0.985634858712011; case shitaM.raabah: return 0.9856352784419662; case shitaM.talmay: return 0.9856352784419662; } } }
        /// <summary>
        /// The sun is built from Days and the current place.
        /// </summary>
        public override Isun newSun() { return new sunYashan(Days, cur_place); }
    }
}
