using System;
using System.ComponentModel;
using Degrees;
using Hour;
using PlaceAstronomy;
using PlaceAstronomy.Ofek;

namespace Astronomy
{
    /// <summary>
    /// כוכב
    /// </summary>
    public abstract class kohav : coordinate3D
    {
        /// <summary>
        /// שניה אחת בימים, מרווח הגזירה
        /// </summary>
        private const double shniya = 1.1574074074074075E-05;

        /// <summary>
        /// סוגים של מצבי מבט
        /// geo-מבט ממרכז כדור הארץ
        /// topo-מבט מעל פני כדור הארץ
        /// nire-מבט של הנראה לעין
        /// </summary>
        public enum view
        {
            geo,
            topo,
            nire
        }

        /// <summary>
        /// זמן רגיל (בלי זמן אפימרי)
        /// </summary>
        private double? pDays;

        /// <summary>
        /// זמן אפימרי
        /// </summary>
        private double? pDaysEG;

        /// <summary>
        /// הפרש הזמן בין הזמן הרגיל לזמן האפימרי
        /// </summary>
        private double? pdeltaT;

        /// <summary>
        /// Lazily filled caches, where null means not yet computed. One call fills related fields
        /// together (RA with Declination; height, azimut and ZavitShaa).
        /// </summary>
        protected coordinate3D pThis;
        protected degreesMinus pParallax;
        protected degreesMinus PDeclination;
        protected degreesRA PRA;
        protected degreesMinus Pnetiat_mazal;
        protected degrees Pazimut;
        protected degreesMinus PHeight;
        protected degreesMinus pZavitShaa;
        protected degreesMinus pshinuyMare;
        private double PdistanceT;
        protected degreesMinus PDeclinationT;
        protected degreesMinus pZavitShaaT;
        protected degreesRA PRAT;
        protected degreesMinus pshinuyMareN;
        protected degreesMinus PDeclinationN;
        protected degreesMinus pZavitShaaN;
        protected degreesRA PRAN;
        protected degrees PlongitudeT;
        protected degreesMinus PlatitudeT;

        /// <summary>
        /// ניצור השמש בהתאם ליום המבוקש
        /// </summary>
        /// <returns></returns>
        public abstract Isun newSun();

        /// <summary>
        /// בהיקות הכוכב
        /// </summary>
        [DisplayName("בהיקות")]
        public abstract double magnitude { get; }

        /// <summary>
        /// אינטרוולי האינטרפולציה לחישוב האורך והרוחב של הכוכב בזמנים לא ששווים מיום גריניץ'
        /// </summary>
        [Browsable(false)]
        public abstract double intervalInterpoulatsia { get; }

        /// <summary>
        /// רדיוס הכוכב בק"מ
        /// </summary>
        [DisplayName("גודל הכוכב")]
        [Category("גודל")]
        [Description("גודל הכוכב בק\"מ")]
        public abstract double radGuf { get; }

        /// <summary>
        /// ניצור הכוכב בהתאם לזמן האפימרי
        /// </summary>
        /// <param name="days_grinich_ephemric">ימים אפימריים מיום בריאת העולם</param>
        /// <returns></returns>
        protected abstract coordinate3D days_longitude_latitude(double days_grinich_ephemric);

        /// <summary>
        /// חישוב נטית המאזן
        /// </summary>
        /// <param name="timeEG">ימים אפימריים מיום בריאת העולם</param>
        /// <returns>נטית המאזן</returns>
        protected abstract degreesMinus newNetiyatMazal(double timeEG);

        /// <summary>
        /// אורך הכוכב במבט ממרכז הארץ
        /// </summary>
        [DisplayName("אורך ממוצע")]
        [Category("אורך ורוחב")]
        public abstract degrees mean { get; }

        /// <summary>
        /// ניצור הכוכב
        /// </summary>
        /// <param name="timeEG">ימים מבריאת העולם</param>
        /// <param name="cur_place">המקום</param>
        /// <returns>אובייקט הכוכב</returns>
        public abstract kohav new_kohav(double timeEG, place cur_place = null);

        /// <summary>
        /// מספר האיטרציות המקסימלי
        /// </summary>
        /// <returns></returns>
        public abstract int max_iteration();

        /// <summary>
        /// שם הכוכב
        /// </summary>
        public abstract String name { get; }

        /// <summary>
        /// חישוב זמן המפגש באופן אבסולוטי
        /// </summary>
        /// <param name="thunatStar">הפונקציה</param>
        /// <param name="timeEG">זמן אפימרי התחלתי</param>
        /// <param name="mevukash">הערך המבוקש</param>
        /// <param name="epsilon">שגיאה משוערת</param>
        /// <param name="epsilonYeush">שגיאת חוסר שינוי</param>
        /// <returns>זמן המפגש</returns>
        public virtual double metsaMifgash(Func<kohav, double> thunatStar, double timeEG, double mevukash, double epsilon = 5E-323,
            double epsilonYeush = 5E-324)
        {
            // Newton iteration whose slope is a one-second forward difference (shniya = 1/86400
            // day). last starts at 180 so the loop is entered. It stops when the residual is
            // within epsilon, when it changes by less than epsilonYeush, or after 1000 steps. With
            // the default 5E-324, the stall test fires only on an exactly repeated residual.
            const int maxIteration = 1000;

            /*בשביל חישוב מצב התמדה*/
            degreesMinus last = 180;
            degreesMinus current = 180;
            /*-*/


            for (int i = 0; i < maxIteration && Math.Abs(last) > epsilon; i++)
            {
                double yChek = thunatStar(new_kohav(timeEG));

                last = mevukash - yChek;
                if (epsilonYeush > Math.Abs(last - current))
                {
                    break;
                }
                current = last;

                double y = thunatStar(new_kohav(timeEG + shniya));

                // The difference is taken as degreesMinus so that an angle crossing the 0/360 seam
                // gives a small slope rather than a jump.
                double shipua = new degreesMinus(y - yChek) / shniya;

                timeEG += last / shipua;
            }

            // The root is an ephemeris time. The return converts it to local days: subtract
            // DeltaT, then add the zone in hours over 24, e.g. zone 2 adds 0.0833.
            timeEG -= new_deltaT(timeEG);
            return timeEG + cur_place.ezor(timeEG) / 24d;
        }

        /// <summary>
        /// מציאת הזמן שבו ההפרש בין שני הכוכבים שווה להפרש המבוקש
        /// </summary>
        /// <param name="iti">הכוכב השני</param>
        /// <param name="thunatStar">פונקציה שלפי הכוכב מחזירה את המידע המבוקש</param>
        /// <param name="timeEG">זמן אפימרי התחלתי</param>
        /// <param name="deltaMevukash">ההפרש המבוקש</param>
        /// <param name="epsilon">שגיאה משוערת</param>
        /// <param name="epsilonYeush">שגיאת חוסר שינוי</param>
        /// <returns>זמן המפגש</returns>
        public double metsaMifgashBen2(kohav iti, Func<kohav, double> thunatStar, double timeEG, double deltaMevukash, double epsilon,
            double epsilonYeush)
        {
            // Same stopping rules as metsaMifgash, but epsilon and epsilonYeush have no defaults
            // here.
            const int maxIteration = 1000;
            degreesMinus last = 180;
            degreesMinus current = 180;
            for (int i = 0; i < maxIteration && Math.Abs(last) > epsilon; i++)
            {
                degreesMinus deltaCur = thunatStar(new_kohav(timeEG)) - thunatStar(iti.new_kohav(timeEG));
                last = Math.Abs(deltaCur) - deltaMevukash;
                if (epsilonYeush > Math.Abs(last - current))
                {
                    break;
                }
                current = last;
                degreesMinus deltaNext = thunatStar(new_kohav(timeEG + shniya)) - thunatStar(iti.new_kohav(timeEG + shniya));

                double shipua = new degreesMinus(deltaNext - deltaCur) / shniya;

                // The residual is |Δ| - deltaMevukash, whose slope is sign(Δ) times the slope of
                // Δ. The step is therefore negated when Δ is positive.
                timeEG += last / shipua * (deltaCur > 0 ? -1 : 1);
            }

            timeEG -= new_deltaT(timeEG);
            return timeEG + cur_place.ezor(timeEG) / 24d;
        }

        /// <summary>
        /// ההפרש בימים בין הזמן המקומי לזמן האפימרי בגריניץ'
        /// </summary>
        [Browsable(false)]
        public double transferTime
        {
            // Days minus DaysEG: the zone offset in days less DeltaT. Zone 2 h with DeltaT 0.0008
            // gives 0.0825.
            get { return cur_place.ezor(DaysEG) / 24d - DeltaT; }
        }

        /// <summary>
        /// ימים מבריאת העולם
        /// </summary>
        [Category("זמן")]
        [Description("ימים מבריאת העולם")]
        public virtual double Days
        {
            get
            {
                // Days and DaysEG are each derived from the other on demand, so at least one must
                // be set; the constructors with arguments set one. With neither set, the getters
                // recurse without end.
                if (!pDays.HasValue) pDays = DaysEG + transferTime;
                // ReSharper disable once PossibleInvalidOperationException
                return pDays.Value;
            }
            protected set { pDays = value; }
        }

        /// <summary>
        /// השעה
        /// </summary>
        [Category("זמן")]
        [Description("שעה")]
        public hour hour
        {
            get { return new hour(Days, hour.Jalterel.seconds); }
        }

        /// <summary>
        /// ימים אפימריים מבריאת העולם בגריניץ'
        /// </summary>
        [Description("ימים אפימריים מבריאת העולם בגריניץ'")]
        [Category("זמן")]
        public virtual double DaysEG
        {
            get
            {
                if (!pDaysEG.HasValue)
                {
                    // pDaysEG is stored without DeltaT first, so that DeltaT, which reads DaysEG,
                    // is evaluated at this approximate time instead of recursing.
                    pDaysEG = Days - cur_place.ezor(Days) / 24d;
                    if (pDaysEG != null) pDaysEG = pDaysEG + DeltaT;
                }

                // ReSharper disable once PossibleInvalidOperationException
                return pDaysEG.Value;
            }
            protected set { pDaysEG = value; }
        }

        /// <summary>
        /// השעה האפימרית
        /// </summary>
        [Category("זמן")]
        [Description("שעה אפימרית")]
        public hour hourEG
        {
            get
            {
                //לא להשתמש בשעה הרגילה!
                //היא מחושבת לפי זמן רגיל
                return new hour(DaysEG, hour.Jalterel.seconds);
            }
        }

        /// <summary>
        /// הפרש הזמן בין הזמן הרגיל לזמן האפימרי
        /// </summary>
        [Category("זמן")]
        [Description("הפרש הזמן בין הזמן הרגיל לזמן האפימרי")]
        public double DeltaT
        {
            get
            {
                // Computed once, at the DaysEG in effect on first use.
                if (!pdeltaT.HasValue) pdeltaT = new_deltaT(DaysEG);
                return pdeltaT.Value;
            }
        }

        /// <summary>
        /// זמן רגיל 
        /// </summary>
        [Browsable(false)]
        public double DaysG
        {
            get { return DaysEG - DeltaT; }
        }

        /// <summary>
        /// זמן אפימרי ביום יוליאני
        /// </summary>
        [Category("זמן")]
        [DisplayName("יום יוליאני אפימרי")]
        public double JDE
        {
            // A fixed shift from this day count to Julian days, e.g. DaysEG 0 is JDE 347997.5.
            get { return DaysEG + 347997.5; }
        }

        /// <summary>
        /// הפרש הזמן בין הזמן הרגיל לזמן האפימרי
        /// </summary>
        /// <param name="time">הזמן</param>
        /// <returns></returns>
        protected virtual double new_deltaT(double time)
        {
            // DeltaT is looked up per whole day. The cast truncates toward zero.
            return new deltaT((int)time).Value;
        }

        private place pcur_place;

        /// <summary>
        /// המקום הנוכחי
        /// </summary>
        public place cur_place
        {
            get => pcur_place;
            private set => pcur_place = value;
        }

        private Isun ptheSun;

        /// <summary>
        /// השמש
        /// </summary>
        [Browsable(false)]
        public Isun theSun
        {
            get
            {
                if (ptheSun == null) ptheSun = newSun();
                return ptheSun;
            }
        }

        /// <summary>
        /// ממוצע מרחק כדור הארץ מהשמש
        /// </summary>
        [Browsable(false)]
        public virtual double UA
        {
            get { return 149597870.69; }
        }

        /// <summary>
        /// רדיוס כדור הארץ בק"מ
        /// </summary>
        [Browsable(false)]
        public virtual double ERETS
        {
            get { return 6378.14; }
        }

        /// <summary>
        /// רדיוס הכוכב במבט ממרכז הארץ במעלות
        /// </summary>
        [Description("רדיוס הכוכב במבט ממרכז הארץ במעלות")]
        [DisplayName("רדיוס הכוכב")]
        [Category("גודל")]
        public virtual degreesMinus SD
        {
            // radGuf in km over UA in km and distance in AU gives the sine of the angular radius.
            // A 696000 km radius at 1 AU gives asin(0.004652) ≈ 0.2666°.
            get { return math.asin(radGuf / UA / distance); }
        }

        /// <summary>
        /// רדיוס הכוכב במבט מפני הארץ במעלות
        /// </summary>
        [DisplayName("רדיוס הכוכב טופוצנטרי")]
        [Description("רדיוס הכוכב במבט מפני הארץ במעלות")]
        [Category("גודל")]
        public virtual degreesMinus SDT
        {
            // Scales the sine by distance/distanceT, so a body nearer the observer than the
            // Earth's center looks larger.
            get { return math.asin(math.sin(SD) * distance / distanceT); }
        }

        /// <summary>
        /// אין לקרוא!
        /// </summary>
        public kohav()
        {
        }

        /// <summary>
        /// בניי
        /// </summary>
        /// <param name="time">הזמן הדירקתי מיום בריאת העולם</param>
        /// <param name="cur_place"></param>
        public kohav(double time, place cur_place = null)
        {
            initialise(time, cur_place);
        }

        /// <summary>
        /// בניי
        /// </summary>
        /// <param name="cur_place">המקום</param>
        /// <param name="timeEG">ימים אפימריים מבריאת העולם</param>
        public kohav(place cur_place, double timeEG)
        {
            initialise(cur_place, timeEG);
        }

        ///<summary>
        /// מאתחל את הכוכב לפי זמן דירתי
        ///</summary>
        ///<param name="time">זמן דירתי</param>
        ///<param name="cur_place">המקום</param>
        public void initialise(double time, place cur_place = null)
        {
            // A null place falls back to place.fix_place.
            if (cur_place != null)
                this.cur_place = cur_place;
            else
                this.cur_place = place.fix_place;
            // Only Days is set here; DaysEG and DeltaT follow from it on first use.
            Days = time;
        }

        ///<summary>
        /// מאתחל את הכוכב לפי זמן אפימרי
        ///</summary>
        ///<param name="timeEG">זמן אפימרי</param>
        ///<param name="cur_place">המקום</param>
        public void initialise(place cur_place, double timeEG)
        {
            if (cur_place != null)
                this.cur_place = cur_place;
            else
                this.cur_place = place.fix_place;
            // Only DaysEG is set here; Days follows from it on first use.
            DaysEG = timeEG;
        }

        /// <summary>
        /// מחזיר את הזמן הסידרלי
        /// </summary>
        public virtual double ZmanSiderali(double time)
        {
            return new zmanSiderali(time).Value;
        }

        /// <summary>
        /// אורך הכוכב במבט ממרכז הארץ
        /// </summary>
        [Description("אורך הכוכב במבט ממרכז הארץ")]
        [Category("אורך ורוחב")]
        [DisplayName("אורך")]
        public override degrees longitude
        {
            get
            {
                if (pThis == null) pThis = days_longitude_latitude(DaysEG);
                return pThis.longitude;
            }
            set { throw new MethodAccessException(); }
        }

        /// <summary>
        /// רוחב הכוכב במבט ממרכז הארץ
        /// </summary>
        [Category("אורך ורוחב")]
        [Description("רוחב הכוכב במבט ממרכז הארץ")]
        [DisplayName("רוחב")]
        public override degreesMinus latitude
        {
            get
            {
                if (pThis == null) pThis = days_longitude_latitude(DaysEG);
                return pThis.latitude;
            }
            set { throw new MethodAccessException(); }
        }

        /// <summary>
        /// המרחק שנמצא הכוכב מהמרכז של כדור הארץ באמת
        /// </summary>
        [Description("מרחק הכוכב ביחידות אסטרונומיות ממרכז הארץ")]
        [Category("מרחק")]
        [DisplayName("מרחק")]
        public override double distance
        {
            get
            {
                if (pThis == null) pThis = days_longitude_latitude(DaysEG);
                return pThis.distance;
            }
            set { throw new MethodAccessException(); }
        }

        /// <summary>
        /// גודל הזוית של רדיוס כדור הארץ במבט מהכוכב
        /// </summary>
        [Category("מרחק")]
        [DisplayName("פרלקס")]
        [Description("גודל הזוית של רדיוס כדור הארץ במבט מהכוכב")]
        public degreesMinus parallax
        {
            get
            {
                // Earth's radius over the body's distance. At 1 AU, 6378.14/149597870.69 gives
                // about 0.00244°.
                if (pParallax == null)
                    pParallax = math.asin(ERETS / UA / distance);
                return pParallax;
            }
        }

        /// <summary>
        /// נטית המאזן
        /// </summary>
        [Browsable(false)]
        public virtual degreesMinus netiat_mazal
        {
            get
            {
                if (Pnetiat_mazal == null) Pnetiat_mazal = newNetiyatMazal(DaysEG);
                return Pnetiat_mazal;
            }
        }

        /// <summary>
        /// מחשב את העליה ישרה של הכוכב
        /// </summary>
        [Description("העליה הישרה של הכוכב במבט ממרכז הארץ")]
        [Category("עליה ישרה ונטיה")]
        [DisplayName("עליה ישרה")]
        public virtual degreesRA RA
        {
            get
            {
                // One call fills both PRA and PDeclination. Declination also tests PRA, so the two
                // stay in step.
                if (PRA == null)
                    coordinate.transform_coordinate(longitude, latitude, netiat_mazal, out PRA, out PDeclination);
                return PRA;
            }
        }


        /// <summary>
        /// מחשב את נטית הכוכב
        /// </summary>
        [Description("נטית הכוכב במבט ממרכז הארץ")]
        [DisplayName("נטיה")]
        [Category("עליה ישרה ונטיה")]
        public virtual degreesMinus Declination
        {
            get
            {
                if (PRA == null)
                    coordinate.transform_coordinate(longitude, latitude, netiat_mazal, out PRA, out PDeclination);
                return PDeclination;
            }
        }

        /// <summary>
        /// חישוב תוספת הזווית שעה
        /// </summary>
        [Browsable(false)]
        public virtual double tossefetZavitShaa
        {
            get { return 0; }
        }

        /// <summary>
        /// חישוב הרום, האזימוט וזוית השעה של הכוכב
        /// </summary>
        /// <returns></returns>
        public virtual void RA_azimut(double days_grinich, double cRA, double cdeclination, out degreesMinus cheight,
            out degrees azimout, out degreesMinus czavitShaa)
        {
            // Hour angle is sidereal time minus RA, plus the place's oreh and tossefetZavitShaa.
            czavitShaa = ZmanSiderali(days_grinich) - cRA + cur_place.oreh + tossefetZavitShaa;
            // acos yields only the size of the azimuth, 0..180. The sign of the hour angle picks
            // the side: a positive hour angle gives the negative value.
            cheight = math.asin(math.cos(czavitShaa) * math.cos(cur_place.rohav) * math.cos(cdeclination) +
                                math.sin(cur_place.rohav) * math.sin(cdeclination));

            // לחשב את הפתרונות המתאימים
            azimout = math.acos(math.sin(cdeclination)/
                                (math.cos(cur_place.rohav)*math.cos(cheight))-math.tan(cur_place.rohav)*math.tan(cheight))* (czavitShaa > 0 ? -1 : 1);
        }

        /// <summary>
        /// רום הכוכב במבט ממרכז הארץ
        /// </summary>
        [Description("רום הכוכב במבט ממרכז הארץ")]
        [DisplayName("רום")]
        [Category("אזימוט ורום")]
        public virtual degreesMinus height
        {
            get
            {
                // All three outputs come from one call. Each property tests only its own field,
                // and the call rewrites the other two with the same values.
                if (PHeight == null)
                    RA_azimut(DaysG, RA, Declination, out PHeight, out Pazimut, out pZavitShaa);

                return PHeight;
            }
        }

        /// <summary>
        /// אזימוט הכוכב במבט ממרכז הארץ
        /// </summary>
        [Category("אזימוט ורום")]
        [Description("אזימוט הכוכב במבט ממרכז הארץ")]
        [DisplayName("אזימוט")]
        public virtual degrees azimut
        {
            get
            {
                if (Pazimut == null)
                    RA_azimut(DaysG, RA, Declination, out PHeight, out Pazimut, out pZavitShaa);
                return Pazimut;
            }
        }

        ///<summary>
        ///זוית השעה של הכוכב 
        ///</summary>
        [Description("זוית השעה של הכוכב באותו רגע במבט ממרכז הארץ")]
        [Category("עליה ישרה ונטיה")]
        [DisplayName("זוית שעה")]
        public virtual degreesMinus ZavitShaa
        {
            get
            {
                if (pZavitShaa == null)
                    RA_azimut(DaysG, RA, Declination, out PHeight, out Pazimut, out pZavitShaa);
                return pZavitShaa;
            }
        }

        /// <summary>
        /// מחשב את שינוי המראה ברום ואת המרחק הטופוצנטרי
        /// </summary>
        /// <param name="cheight">הרום שחושב</param>
        /// <param name="cdistance">המרחק שחושב</param>
        /// <param name="cshinuyMare">שינוי המראה</param>
        /// <param name="cdistanceT">המרחק הטופוצנטרי</param>
        protected virtual void shinuy_mare(double cheight, double cdistance, out degreesMinus cshinuyMare, out double cdistanceT)
        {
            // Altitude parallax is atan(cos h / (d·UA/ERETS - sin h)), with d in AU. For
            // d·UA/ERETS = 60 and h = 0 this is atan(1/60) ≈ 0.955°. The topocentric distance then
            // follows by the law of sines, kept positive by Math.Abs.
            cshinuyMare =
                math.atan(math.cos(cheight) / (cdistance * UA / ERETS - math.sin(cheight)));
            cdistanceT =
                Math.Abs(math.cos(cheight) * ERETS / UA / math.sin(cshinuyMare));
        }

        /// <summary>
        /// רום הכוכב במבט מפני הארץ
        /// </summary>
        [Category("אזימוט ורום")]
        [Description("רום הכוכב במבט מפני הארץ")]
        [DisplayName("רום טופוצנטרי")]
        public virtual degreesMinus heightT
        {
            get
            {
                if (pshinuyMare == null) shinuy_mare(height, distance, out pshinuyMare, out PdistanceT);
                // The topocentric altitude is lower than the geocentric one by the parallax shift.
                return height - pshinuyMare;
            }
        }

        /// <summary>
        /// אזימוט הכוכב במבט מפני הארץ
        /// </summary>
        [Category("אזימוט ורום")]
        [DisplayName("אזימוט טופוצנטרי")]
        [Description("אזימוט הכוכב במבט מפני הארץ")]
        public virtual degrees azimutT
        {
            // Parallax is applied to altitude only, so the azimuth is the geocentric one.
            get { return azimut; }
        }

        /// <summary>
        /// המרחק הטופוצנטרי של הכוכב
        /// </summary>
        [DisplayName("מרחק טופוצנטרי")]
        [Description("מרחק הכוכב מפני הארץ ביחידות אסטרונומיות")]
        [Category("מרחק")]
        public virtual double distanceT
        {
            get
            {
                // distanceT has no null state, so 0 marks it as not computed.
                if (PdistanceT == 0)
                    shinuy_mare(height, distance, out pshinuyMare, out PdistanceT);
                return PdistanceT;
            }
        }

        /// <summary>
        /// חישוב העליה הישרה, הנטיה וזוית השעה מתוך האזימוט והרום
        /// </summary>
        /// <param name="cazimutT"></param>
        /// <param name="cheightT"></param>
        /// <param name="cRAT"></param>
        /// <param name="cdeclinationT"></param>
        /// <param name="czavitShaaT"></param>
        protected virtual void azimut_RA(double daysGrinich, double cazimutT, double cheightT, out degreesRA cRAT,
            out degreesMinus cdeclinationT, out degreesMinus czavitShaaT)
        {
            // Inverse of RA_azimut. acos gives only the size of the hour angle, so its sign is
            // taken from the geocentric ZavitShaa.
            cdeclinationT = math.asin(math.cos(cazimutT) * math.cos(cheightT) * math.cos(cur_place.rohav) +
                                      math.sin(cur_place.rohav) * math.sin(cheightT));


            czavitShaaT =
                math.acos(math.sin(cheightT) / (math.cos(cur_place.rohav) * math.cos(cdeclinationT)) -
                          math.tan(cur_place.rohav) * math.tan(cdeclinationT)) *
                (ZavitShaa > 0 ? 1 : -1);

            // The relation used in RA_azimut, solved for RA.
            cRAT = ZmanSiderali(daysGrinich) - czavitShaaT + cur_place.oreh + tossefetZavitShaa;
        }

        /// <summary>
        /// העליה הישרה במבט מפני הארץ
        /// </summary>
        [Category("עליה ישרה ונטיה")]
        [Description("העליה הישרה של הכוכב במבט מפני הארץ")]
        [DisplayName("עליה ישרה טופוצנטרו")]
        public virtual degreesRA RAT
        {
            get
            {
                if (PRAT == null) azimut_RA(DaysG, azimutT, heightT, out PRAT, out PDeclinationT, out pZavitShaaT);
                return PRAT;
            }
        }

        /// <summary>
        /// מחשב את הנטייה
        /// </summary>
        [Description("נטית הכוכב במבט מפני הארץ")]
        [Category("עליה ישרה ונטיה")]
        [DisplayName("נטיה טופוצנטרי")]
        public virtual degreesMinus DeclinationT
        {
            get
            {
                if (PRAT == null) azimut_RA(DaysG, azimutT, heightT, out PRAT, out PDeclinationT, out pZavitShaaT);
                return PDeclinationT;
            }
        }

        /// <summary>
        /// זוית השעה במבט מפני הארץ
        /// </summary>
        [DisplayName("עליה ישרה טופוצנטרי")]
        [Description((@"עליה ישרה של הכוכב במבט מפני הארץ"))]
        [Category("עליה ישרה ונטיה")]
        public virtual degreesMinus ZavitShaaT
        {
            get
            {
                if (pZavitShaaT == null) azimut_RA(DaysG, azimutT, heightT, out PRAT, out PDeclinationT, out pZavitShaaT);
                return pZavitShaaT;
            }
        }

        /// <summary>
        /// רום נראה עם התחשבות ברפרקציה
        /// </summary>
        [DisplayName("רום נראה")]
        [Description(@"רום הכוכב במבט מפני הארץ עם התחשבות ברפרקציה")]
        [Category("אזימוט ורום")]
        public virtual degreesMinus heightN
        {
            get
            {
                if (pshinuyMareN == null)
                {
                    if (pshinuyMare == null) shinuy_mare(height, distance, out pshinuyMare, out PdistanceT);
                    // pshinuyMareN is the parallax shift less refraction. Refraction is evaluated
                    // at the topocentric altitude with air conditions from theSun, so heightN =
                    // heightT + refraction.
                    pshinuyMareN = pshinuyMare - new Refrektsia(height - pshinuyMare, new mezegAvir(theSun)).Value;
                }
                return height - pshinuyMareN;
            }
        }

        /// <summary>
        /// אזימוט נראה
        /// </summary>
        [Category("אזימוט ורום")]
        [DisplayName("אזימוט נראה")]
        [Description(@"אזימוט הכוכב במבט מפני הארץ עם התחשבות ברפרקציה")]
        public virtual degrees azimutN
        {
            // Refraction changes altitude only, so the azimuth is unchanged.
            get { return azimut; }
        }

        /// <summary>
        /// העליה ישרה נראה לעין
        /// </summary>
        [DisplayName("עליה ישרה נראה")]
        [Description(@"העליה הישרה של הכוכב במבט מפני הארץ עם התחשבות ברפרקציה")]
        [Category("עליה ישרה ונטיה")]
        public virtual degreesRA RAN
        {
            get
            {
                if (PRAN == null) azimut_RA(DaysG, azimutN, heightN, out PRAN, out PDeclinationN, out pZavitShaaN);
                return PRAN;
            }
        }

        /// <summary>
        /// נטייתו של הכוכב במבט מפני הארץ
        /// </summary>
        [Description(@"נטית הכוכב במבט מפני הארץ עם התחשבות ברפרקציה")]
        [DisplayName("נטיה נראה")]
        [Category("עליה ישרה ונטיה")]
        public virtual degreesMinus DeclinationN
        {
            get
            {
                if (PRAN == null) azimut_RA(DaysG, azimutN, heightN, out PRAN, out PDeclinationN, out pZavitShaaN);
                return PDeclinationN;
            }
        }

        /// <summary>
        /// זוית השעה הנראית
        /// </summary>
        [DisplayName("עליה ישרה נראה")]
        [Description(@"עליה ישרה של הכוכב במבט מפני הארץ עם התחשבות ברפרקציה")]
        [Category("עליה ישרה ונטיה")]
        public virtual degreesMinus ZavitShaaN
        {
            get
            {
                if (pZavitShaaN == null) azimut_RA(DaysG, azimutN, heightN, out PRAN, out PDeclinationN, out pZavitShaaN);
                return pZavitShaaN;
            }
        }

        /// <summary>
        /// אורך טופוצנטרי
        /// </summary>
        [DisplayName("אורך טופוצנטרי")]
        [Description(@"אורך הכוכב במבט מפני הארץ")]
        [Category("אורך ורוחב")]
        public virtual degrees longitudeT
        {
            get
            {
                // Converts topocentric RA and declination back to longitude and latitude with the
                // same netiat_mazal as the forward conversion. One call fills both fields.
                if (PlongitudeT == null)
                    coordinate.transform_coordinateReverse(RAT, DeclinationT, netiat_mazal, out PlongitudeT,
                        out PlatitudeT);
                return PlongitudeT;
            }
        }

        /// <summary>
        /// רוחב טופוצנטרי
        /// </summary>
        [Category("אורך ורוחב")]
        [Description(@"רוחב הכוכב במבט מפני הארץ")]
        [DisplayName("רוחב טופוצנטרי")]
        public virtual degreesMinus latitudeT
        {
            get
            {
                if (PlatitudeT == null)
                    coordinate.transform_coordinateReverse(RAT, DeclinationT, netiat_mazal, out PlongitudeT,
                        out PlatitudeT);
                return PlatitudeT;
            }
        }

        /// <summary>
        /// זמן החצות האפימרי של הכוכב בגריניץ' (חלק היום)
        /// </summary>
        /// <param name="View"></param>
        /// <returns></returns>
        private hour hatsot_grinich_ephemeric(view View)
        {
            // Fraction of the Greenwich ephemeris day at which the hour angle is zero, taking 360°
            // per day. A day fraction of 0.25 with hour angle 30° gives 0.25 - 0.0833 = 0.1667.
            // The result can fall below 0 or above 1.
            switch (View)
            {
                case view.geo:
                    return (hour)(-ZavitShaa / 360 + DaysEG - (int)DaysEG);
                case view.topo:
                    return (hour)(-ZavitShaaT / 360 + DaysEG - (int)DaysEG);
                case view.nire:
                    return (hour)(-ZavitShaaN / 360 + DaysEG - (int)DaysEG);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// מחשב את זווית השעה של הכוכב
        /// לפי נטייתו והמרחק הזניתי של האופק
        /// </summary>
        /// <param name="declination"></param>
        /// <param name="merhakZenithalyOfek">המרחק הזניתי של האופק</param>
        /// <returns></returns>
        private double zavit_shaa(double declination, double merhakZenithalyOfek)
        {
            return math.acos(math.cos(merhakZenithalyOfek) / math.cos(declination) / math.cos(cur_place.rohav) -
                             math.tan(declination) * math.tan(cur_place.rohav));
        }

        /// <summary>
        /// מחשב את הזמן שהכוכב מגיע לגובה המבוקש ביום מסוים במקום הנוכחי
        /// </summary>
        /// <param name="shkia">1-שקיעה -1-זריחה 0-חצות</param>
        /// <param name="time">ימים מבריאת העולם</param>
        /// <param name="merhakOfek">המרחק מתחת לאופק</param>
        /// <param name="mode"></param>
        /// <param name="SD">האם להתחשב ברדיוס הכוכב</param>
        /// <param name="View">המבט של הרצוי</param>
        /// <param name="ksheenKahHatsot">whether to ignore the hatsot He asked to</param>
        /// <param name="iteratsia"></param>
        /// <returns>הזמן מתחילת היום</returns>
        public virtual double? zman(int shkia, double time, double merhakOfek = 0, bool SD = false, view View = view.geo,
            bool ksheenKahHatsot = true, sugOfek mode = sugOfek.astronomy, bool iteratsia = true)
        {
            // Converts local time to ephemeris time using this object's DeltaT and the zone at
            // time.
            return zman(time + DeltaT - cur_place.ezor(time) / 24d, shkia, merhakOfek, SD, View, ksheenKahHatsot, mode,
                iteratsia);
        }

        /// <summary>
        /// הזמן האפימרי של תחילת היום המקומי
        /// </summary>
        /// <param name="timeEG"></param>
        /// <returns></returns>
        public double thilatYom(double timeEG)
        {
            // Ephemeris instant at which the local day containing timeEG began. The time without
            // DeltaT is shifted by the zone to local time, floored, then shifted back. With zone 2
            // h, local 100.13 floors to 100, giving 100 - 0.0833 + DeltaT.
            double days = timeEG - DeltaT;
            double myEzor = cur_place.ezor(days) / 24;

            //תחילת היום האפימרית בגריניץ
            double res = Math.Floor(days + myEzor) + DeltaT - myEzor;

            /*  אם זה לא מצליח להיות בזמן שהתחיל
             *  הייום באותו יום
             */
            if (res < timeEG - 1 + 1e-08)
                res++;
            return res;
        }


        /// <summary>
        /// מחזיר את הזמן לתחום היום
        /// ומחזיר אמת אם יש לוותר
        /// </summary>
        /// <returns></returns>
        public bool hatemYom(ref double  timeEG, double GvulDayEG, ref int startDayEG, int i, int max)
        {
            // Brings timeEG back into [GvulDayEG, GvulDayEG+1] by whole days and moves startDayEG
            // by the same count. GvulDayEG+1.3 becomes +0.3, and GvulDayEG-0.2 becomes +0.8. On
            // the last pass of a search with more than one pass, it returns true instead, telling
            // the caller to give up.
            if (timeEG < GvulDayEG || timeEG > GvulDayEG + 1)
            {
                if (i + 1 == max && max != 1)
                {
                    if (i == 0)
                        max += 1;
                    else
                        return true;
                }

                double gap = Math.Floor(timeEG - GvulDayEG);
                timeEG = timeEG - gap;
                startDayEG -= (int)gap;
            }
            return false;
        }


        /// <summary>
        /// </summary>
        /// <param name="shkia">1-שקיעה -1-זריחה 0-חצות</param>
        /// <param name="timeEG">ימים אפמימריים מבריאת העולם בגריניץ</param>
        /// <param name="merhakOfek">המרחק מתחת לאופק</param>
        /// <param name="mode"></param>
        /// <param name="SD">האם להתחשב ברדיוס הכוכב</param>
        /// <param name="View">המבט</param>
        /// <param name="ksheenKahHatsot">whether to ignore the hatsot He asked to</param>
        /// <param name="iteratsia"></param>
        /// <returns></returns>
        public virtual double? zman(double timeEG, int shkia, double merhakOfek = 0, bool SD = false, view View = view.geo, 
            bool ksheenKahHatsot = true, sugOfek mode = sugOfek.astronomy, bool iteratsia = true)
        {
            double thilatYom = this.thilatYom(timeEG);

            int tries;
            // With iteration, the search starts from local noon and runs max_iteration passes.
            // Without it, one pass runs from the given time.
            if (iteratsia)
            {
                timeEG = thilatYom + 0.5;
                tries = max_iteration();
            }
            else
            {
                tries = 1;
            }

            // ReSharper disable once SuggestVarOrType_BuiltInTypes
            var startDayEG = (int)timeEG;

            for (int i = 0; i < tries; i++)
            {
                kohav kohav1 = new_kohav(timeEG);
                // The first pass is flagged as not iterating, so the visible-horizon mode uses the
                // declination form there and the azimuth form on later passes.
                double? zavitShaa = kohav1.zavitShaaMevukash(shkia, merhakOfek, View, mode, SD, ksheenKahHatsot, i > 0);

                if (!zavitShaa.HasValue)
                    return null; // The physical phenomena won't happen because of the specific merhakOfek and ksheenHatsot

                // Whole day plus transit fraction plus required hour angle over 360. Each pass
                // recomputes the body at the new estimate.
                timeEG = startDayEG + kohav1.hatsot_grinich_ephemeric(View).Value + zavitShaa.Value / 360;
                if (hatemYom(ref timeEG, thilatYom, ref startDayEG, i, tries))
                {
                    return null; 
                }
            }


            // Offset from the start of the local day, in ephemeris days, e.g. 0.75 for 18:00.
            return timeEG - thilatYom;
        }

        /// <summary>
        /// הזמן שהכוכב מגיע לגובה מסויים
        /// </summary>
        /// <param name="shkia">1-שקיעה -1-זריחה 0-חצות</param>
        /// <param name="merhakOfek">המרחק מתחת לאופק</param>
        /// <returns></returns>
        public double? zman(int shkia, double merhakOfek)
        {
            return zman(shkia, Days, merhakOfek, false, view.geo, true, sugOfek.astronomy);
        }

        /// <summary>
        /// חצות
        /// </summary>
        [Category("זמנים")]
        [DisplayName("חצות")]
        [Description("הזמן שהכוכב מגיע למיצהר")]
        public hour hatsot
        {
            get
            {
                // shkia 0 makes the required hour angle 0, so this is the transit time.
                double? h = zman(0, 0);
                return h.HasValue ? new hour(h.Value, hour.Jalterel.seconds) : null;
            }
        }

        [Description("הזמן שתחילת הכוכב עולה מעל לאופק האסטרונומי בניכוי הרפרקציה")]
        [Category("זמנים")]
        [DisplayName("זריחה")]
        public hour zriha
        {
            get
            {
                // Upper limb at altitude -0.5667°. With SD 0.2666, the zenith distance sought is
                // 90 + 0.5667 + 0.2666 = 90.8333°.
                var h = zman(-1, Days, -0.5667, true);
                return h.HasValue ? (hour)h.Value : null;
            }
        }

        [DisplayName("שקיעה")]
        [Description("הזמן שתחילת הכוכב יורד מתחת לאופק האסטרונומי בניכוי הרפרקציה")]
        [Category("זמנים")]
        public hour shkia
        {
            get
            {
                var h = zman(1, Days, -0.5667, true);
                return h.HasValue ? (hour)h.Value : null;
            }
        }

        /// <summary>
        /// כיוון תפילה 
        /// </summary>
        [Category("זמנים")]
        [DisplayName("כיוון תפילה")]
        [Description("הזמן שהכוכב נמצא לכיוון ירושלים")]
        public hour hourTfila
        {
            get { return matayMagiaLeazimut(cur_place.kivuTfila); }
        }

        /// <summary>
        /// כיוון תפילה בהפוך
        /// </summary>
        [Description("הזמן שהכוכב נמצא לכיוון ההפוך מירושלים")]
        [Category("זמנים")]
        [DisplayName("כיוון תפילה הפוך")]
        public hour hourTselTfila
        {
            get { return matayMagiaLeazimut(cur_place.kivuTfila + 180); }
        }

        /// <summary>
        /// מחשב את השעה שהכוכב יגיע לכיוון מבקש מסויים ביום מסויים
        /// </summary>
        /// <param name="azimutMevukash">האזימוט המבוקש</param>
        /// <returns></returns>
        public hour matayMagiaLeazimut(degrees azimutMevukash)
        {
            // a and b depend only on the requested azimuth and the latitude. c is the zenith
            // distance limit, 90.566666 plus SD. Below, zavitShaa holds a zenith distance and h
            // the hour angle derived from it.
            double a = math.atan(math.cos(-azimutMevukash) / math.tan(cur_place.rohav));

            double b = math.asin(math.sin(-azimutMevukash) * math.cos(cur_place.rohav));


            double c = 90.566666 + SD;
            kohav kohav;

            double zavitShaa = 0;
            double h;
            double days = DaysEG;
            var startDayEG = thilatYom(days);
            days = startDayEG + 0.5;
            var startDaySpace = (int)days;
            
            
            double d;

            int max = 5;
            for (int i = 0; i < max; i++)
            {
                kohav = new_kohav(days);
                double zavitAzimut = kohav.azimut;
                double declination; 
                // At southern latitudes, the root search uses the declination with its sign
                // flipped.
                if(cur_place.rohav < 0)
                    declination = -kohav.Declination;
                else
                    declination = kohav.Declination;
                d = math.acos(math.sin(declination) / math.cos(b));
                // Of the two roots a ± d, a - d is taken when it lies in (0, c) and a + d exceeds
                // c.
                if ( d + a > c && (-d) + a < c && (-d) + a > 0)
                    zavitShaa = -d + a;
                else
                    zavitShaa = d + a;
                h = math.acos((math.cos(zavitShaa) - math.sin(cur_place.rohav) * math.sin(kohav.Declination)) / math.cos(cur_place.rohav) / math.cos(kohav.Declination));
                
                

                // The hour angle is added after transit for azimuths above 180, and before transit
                // otherwise.
                days = startDaySpace + kohav.hatsot_grinich_ephemeric(view.geo).Value + (azimutMevukash > 180 ? h : -h) / 360;


                // Five passes refine the time. Leaving the day on the last pass gives null.
                if (hatemYom(ref days, startDayEG, ref startDaySpace, i, max))
                {
                    return null;
                }
                   

                
            }
            
            // A zenith distance beyond c means the body is below the horizon at that azimuth, so
            // there is no time.
            if (zavitShaa > c || zavitShaa < 0)
                return null;
            return (hour)(days - startDayEG);
        }

        public override string ToString()
        {
            return DaysEG.ToString("F4") + " " + base.ToString();
        }

        /// <summary>
        /// המרחק הזניתי של האופק לפי סוג האופק
        /// </summary>
        /// <param name="mode">סוג האופק</param>
        /// <param name="merhakOfek">המרחק מתחת לאופק</param>
        /// <param name="SD"></param>
        /// <param name="kohav1"></param>
        /// <param name="iteratsia"></param>
        /// <param name="Shkia"></param>
        /// <returns></returns>
        [Obsolete]
        private double merhakZenithalyOfek(sugOfek mode, double merhakOfek, bool SD, kohav kohav1, bool iteratsia, int Shkia)
        {
            // This version throws for horizon modes it does not list.
            double res = 90 - merhakOfek + (SD ? this.SD : 0);
            switch (mode)
            {
                case sugOfek.astronomy:
                    break;
                case sugOfek.harCos:
                    res += ofek.govaHar(cur_place, mode, newSun());
                    break;
                case sugOfek.harhofman1:
                    res += ofek.govaHar(cur_place, mode, newSun());
                    break;
                case sugOfek.harhofman2:
                    res += ofek.govaHar(cur_place, mode, newSun());
                    break;
                case sugOfek.nire:
                    bool east = kohav1.RA < 90 || kohav1.RA > 270;
                    if (iteratsia) res -= cur_place.OfekNire.height(kohav1.Declination, SD ? this.SD : 0, Shkia, east);
                    else res -= cur_place.OfekNire.height(kohav1.azimut, east);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return res;
        }

        /// <summary>
        /// זווית השעה שיש צורך להשיג
        /// </summary>
        /// <param name="shkia">1-שקיעה -1-זריחה 0-חצות</param>
        /// <param name="heightMevukash">הרום המבוקש</param>
        /// <param name="View">סוג המבט</param>
        /// <param name="mode">סוג האופק</param>
        /// <param name="SD"></param>
        /// <param name="ksheenKahHatsot"></param>
        /// <param name="iteratsia"></param>
        private double? zavitShaaMevukash(int shkia, double heightMevukash, view View, sugOfek mode, bool SD, bool ksheenKahHatsot, bool iteratsia)
        {
            // Transit needs hour angle 0 for every view and horizon.
            if (shkia == 0) return 0;
            degreesMinus cur_declination;
            switch (View)
            {
                case view.geo:
                    cur_declination = Declination;
                    break;
                case view.topo:
                    cur_declination = DeclinationT;
                    break;
                case view.nire:
                    cur_declination = DeclinationN;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // geo uses SD; topo and nire use the topocentric SDT.
            double SDSud = SD ? View == view.geo ? this.SD : SDT : 0;

            // From here on, merhakOfek is the zenith distance to reach.
            double merhakOfek = 90 - heightMevukash + SDSud;

            // Modes not listed add nothing, as with astronomy.
            switch (mode)
            {
                case sugOfek.astronomy:
                    break;
                case sugOfek.harCos:
                    // Dip for an observer govah metres up: acos(1/(1 + govah/1000/raderets)). 1000
                    // with raderets 6378 gives about 1.015°.
                    merhakOfek += math.acos(1 / (1 + cur_place.govah / 1000 / cur_place.raderets));
                    break;
                case sugOfek.harPashut:
                    // In the nire view, each mountain mode falls back to the harCos dip.
                    if (View == view.nire) goto case sugOfek.harCos;
                    // 0.0348·√govah, e.g. 1000 gives about 1.10°.
                    merhakOfek += 0.0348 * math.sqrt(cur_place.govah);
                    break;
                case sugOfek.harhofman1:
                    if (View == view.nire) goto case sugOfek.harCos;
                    mezegAvir mezegAvir = new mezegAvir(theSun);
                    // At pressure 1010 and temperature 10, this is 162.521406404/283 ≈ 0.5743°,
                    // the same constant harhofman2 starts from.
                    merhakOfek += 162.521406404 * mezegAvir.pressure / 1010 / (273 + mezegAvir.temperature);
                    break;
                case sugOfek.harhofman2:
                    if (View == view.nire) goto case sugOfek.harCos;
                    mezegAvir mezegAvir1 = new mezegAvir(theSun);
                    // The fixed 0.574280588 plus the simple dip, scaled by a pressure ratio and
                    // divided by a temperature ratio, both of which depend on govah.
                    merhakOfek += 0.574280588 + 0.0348 * Math.Sqrt(cur_place.govah) *
                    (mezegAvir1.pressure * Math.Exp(cur_place.govah / 7143f) / 1013.25) /
                    ((mezegAvir1.temperature + 0.005688 * cur_place.govah + 273.15) / 273.15);
                    break;
                case sugOfek.nire:
                    // Bodies with RA below 90 or above 270 count as east.
                    bool east = RA < 90 || RA > 270;
                    if(!iteratsia) merhakOfek -= cur_place.OfekNire.height(Declination, SDSud, shkia, east);
                    else merhakOfek -= cur_place.OfekNire.height(azimut, east);
                    break;
            }
            // A magnitude above 1 means the body never reaches that zenith distance on this day.
            double cos = math.cos(merhakOfek) / math.cos(cur_declination) / math.cos(cur_place.rohav) -
                         math.tan(cur_declination) * math.tan(cur_place.rohav);
            // Calculate the zavitShaa

            if (!ksheenKahHatsot && Math.Abs(cos) > 1 && Math.Abs(heightMevukash) < 90) return null;
            // Rising (-1) gives a negative hour angle, before transit; setting (1) gives a
            // positive one.
            return shkia * math.acos(cos);
        }

        /// <summary>
        /// זמן זריחת הכוכב מגובה ההר
        /// </summary>
        [Category("זמנים")]
        [DisplayName("זריחה מגובה ההר")]
        [Description("הזמן שתחילת הכוכב עולה מעל לאופק הנראה מגובה ההר בניכוי ההרים באוק עד פני הים")]
        public hour zrihaGovahHar
        {
            get
            {
                // Target altitude 0 with the harhofman2 dip and the body's radius.
                var h = zman(-1, Days, 0, true, view.geo, true, sugOfek.harhofman2);
                return h.HasValue ? (hour)h.Value : null;
            }
        }
        
        /// <summary>
        /// זמן שקיעת הכוכב מגובה ההר
        /// </summary>
        [DisplayName("שקיעה מגובה ההר")]
        [Description("הזמן שסוף הכוכב יורד מתחת לאופק הנראה מגובה ההר בניכוי ההרים באופק עד פני הים")]
        [Category("זמנים")]
        public hour shkiaGovahHar
        {
            get
            {
                var h = zman(1, Days, 0, true, view.geo, true, sugOfek.harhofman2);
                return h.HasValue ? (hour)h.Value : null;
            }
        }

        /// <summary>
        /// זמן זריחת הכוכב הנראית
        /// </summary>
        [DisplayName("זריחה נראית")]
        [Category("זמנים")]
        public hour zrihaNire
        {
            get
            {
                var h = zman(-1, Days, 0, true, view.geo, true, sugOfek.nire);
                return h.HasValue ? (hour)h.Value : null;
            }
        }

        [Category("זמנים")]
        [DisplayName("שקיעה נראית")]
        public hour shkiaNire
        {
            get
            {
                var h = zman(1, Days, 0, true, view.geo, true, sugOfek.nire);
                return h.HasValue ? (hour)h.Value : null;
            }
        }
    }
}
