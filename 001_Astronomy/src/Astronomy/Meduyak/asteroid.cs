/*
 * Computes the position and brightness of a body from fixed orbital elements. initialise turns the
 * angular elements into three amplitude-phase pairs and a daily rate. xyz uses those pairs with
 * Kepler to place the body at a given time. days_longitude_latitude and helioCentricPositionLP
 * then turn that vector into precessed longitude, latitude and distance. days_longitude_latitude
 * also stores the heliocentric result in HelioImAberation and keeps thesun, and magnitude reads
 * both to get the phase angle. Angles are in degrees throughout, as the 180-degree quadrant
 * corrections after each atan show.
 */
using Degrees;
using PlaceAstronomy;
using System;
using System.ComponentModel;

namespace Astronomy.Meduyak
{
    public class astroid : KohavLehetMeduyak
    {
        #region shuralYisod
        /// <summary>
        /// Fixed sine and cosine pair that initialise mixes into its z, u, w and r terms.
        /// </summary>
        const double sinE = 0.39777716;
        const double cosE = 0.91748206;
        /// <summary>
        /// Lower-case names hold amplitudes and upper-case names hold phases for the x, y and z
        /// axes. initialise writes them and xyz reads them.
        /// </summary>
        double asteroida, asteroidb, asteroidc, asteroidA, asteroidB, asteroidC;
        /// <summary>
        /// Daily rate of the mean anomaly in degrees per day, derived from SM in initialise.
        /// </summary>
        double speed;
        #endregion
        double mYradGuf;
        string myName;
        /// <summary>
        /// Created the first time it is needed and then kept for the life of the object.
        /// </summary>
        RectSun2000 thesun;
        #region bank
        /// <summary>
        /// These elements are virtual so a subclass can supply them itself; the public constructors
        /// set them before calling initialise.
        /// </summary>
        protected virtual double eccen { get; set; }
        protected virtual double www { get; set; }
        protected virtual double SM { get; set; }
        protected virtual double mmm { get; set; }
        protected virtual double GGG { get; set; }
        protected virtual double HHH { get; set; }
        protected virtual double rosh { get; set; }
        protected virtual double iii { get; set; }
        protected virtual double dateStart { get; set; }
        #endregion

        /// <summary>
        /// The protected constructors set no elements and skip initialise, so a subclass that uses
        /// them must provide the elements and call initialise itself before any position is
        /// computed; otherwise speed stays 0.
        /// </summary>
        protected astroid(double days, mode Mode, place cur_place) : base(days, planets.None, Mode, cur_place) { }
        protected astroid(place cur_place,mode Mode,double daysEG) : base(cur_place,planets.None,Mode,daysEG) { }

        public astroid(double days, mode Mode, double eccen, double GGG, double HHH, double iii, double rosh, double SM, double mmm, double www, double dateStart,double radGuf, string name, place cur_place = null) : base(days, planets.None, Mode, cur_place)
        {
            this.eccen = eccen;
            this.GGG = GGG;
            this.HHH = HHH;
            this.iii = iii;
            this.rosh = rosh;
            this.SM = SM;
            this.mmm = mmm;
            this.www = www;
            this.dateStart = dateStart;
            mYradGuf = radGuf;
            myName = name;
            // initialise must run after every element is stored, because it reads rosh, iii and
            // SM.
            initialise();
        }
        public astroid(place cur_place,mode Mode, double eccen, double GGG, double HHH, double iii, double rosh, double SM, double mmm, double www, double dateStart, double radGuf, string name,double daysEG) : base(cur_place,planets.None,Mode,daysEG)
        {
            this.eccen = eccen;
            this.GGG = GGG;
            this.HHH = HHH;
            this.iii = iii;
            this.rosh = rosh;
            this.SM = SM;
            this.mmm = mmm;
            this.www = www;
            this.dateStart = dateStart;
            mYradGuf = radGuf;
            myName = name;
            initialise();
        }

        /// <summary>
        /// Each term pair (y,x), (z,w) and (u,r) becomes an amplitude sqrt(a²+b²) and a phase
        /// atan(a/b), with 180 added when the denominator is negative. Then amplitude·sin(phase+θ)
        /// equals a·cos θ + b·sin θ, which is the form xyz evaluates.
        /// </summary>
        protected void initialise()
        {
            double x = -math.sin(rosh) * math.cos(iii);
            double y = math.cos(rosh);
            double z = math.sin(rosh) * cosE;
            double u = math.sin(rosh) * sinE;
            double w = math.cos(rosh) * math.cos(iii) * cosE - math.sin(iii) * sinE;
            double r = math.cos(rosh) * math.cos(iii) * sinE + math.sin(iii) * cosE;
            // Example: SM = 1 gives 0.9856076686 degrees per day; SM = 4 gives 0.9856076686 / 4 /
            // 2 ≈ 0.1232.
            speed = 0.9856076686 / SM / Math.Sqrt(SM);

            asteroidA = math.atan(y / x) + (x < 0 ? 180 : 0);
            asteroidB = math.atan(z / w) + (w < 0 ? 180 : 0);
            asteroidC = math.atan(u / r) + (r < 0 ? 180 : 0);
            asteroida = Math.Sqrt(y * y + x * x);
            asteroidb = Math.Sqrt(z * z + w * w);
            asteroidc = Math.Sqrt(u * u + r * r);
        }
        public override double radGuf
        {
            get
            {
                return mYradGuf;
            }
        }
        public override double magnitude
        {
            get
            {
                double alpha;
                if (HelioImAberation == null)
                    alpha = (double)this.longitude;
                else if (thesun == null)
                    thesun = new RectSun2000(DaysEG);
                // Law of cosines on the triangle whose sides are the heliocentric distance,
                // this.distance and the length of thesun's vector, giving the angle at the body.
                double angle2 = math.acos((HelioImAberation.distance * HelioImAberation.distance + this.distance * this.distance - (thesun.X * thesun.X + thesun.Y * thesun.Y + thesun.Z * thesun.Z)) / (2 * HelioImAberation.distance * this.distance));

                // HHH sets the base brightness, and 5·log10 of the product of the two distances
                // adds dimming by distance. GGG weights two exponential terms in tan(angle2/2).
                // With angle2 = 0 both exponentials are 1 and the last term is 0, leaving HHH +
                // 5·log10(r·Δ).
                return HHH + 5 * Math.Log10(HelioImAberation.distance * this.distance) - 2.5 * Math.Log10((1 - GGG) * Math.Exp(-3.33 * Math.Pow(math.tan(angle2 / 2), 0.63)) + GGG * Math.Exp(-1.87 * Math.Pow(math.tan(angle2 / 2), 1.22)));
            }
        }

        [Browsable(false)]
        public override degrees mean
        {
            get { return null; }
        }
        /// <summary>
        /// Fills two results: HelioImAberation gets the heliocentric longitude, latitude and
        /// distance, and the returned cor gets the body's vector minus thesun's vector. Both are
        /// precessed to the requested day.
        /// </summary>
        protected sealed override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            double X = 0, Y = 0, Z = 0;
            double Sx = 0, Sy = 0, Sz = 0;
            double XIm;
            coordinate3D cor = new coordinate3D();
            if (thesun == null)
                thesun = new RectSun2000(days_grinich_ephemric);
            double EG_diff = 0; //dimui pinui hazman l'or
            HelioImAberation = new coordinate3D();
            // Makes at most two passes. The second pass runs only when the Aberration mode flag is
            // set, and it recomputes at a time moved back by EG_diff, which is proportional to the
            // XIm found on the first pass.
            for (int times = 0; times < 2; times++)
            {
                if (times > 0 && !Mode.HasFlag(mode.Aberration))
                    break;
                HelioImAberation.distance = xyz(days_grinich_ephemric - EG_diff - dateStart, out X, out Y, out Z);
                Sx = X - thesun.X; Sy = Y - thesun.Y; Sz = Z - thesun.Z;
                XIm = Math.Sqrt(Sx * Sx + Sy * Sy + Sz * Sz);
                // cor.distance is kept from the first pass only.
                if (times == 0)
                    cor.distance = XIm;
                EG_diff = 0.0057755183 * XIm;
            }
            // X, Y and Z here come from the last pass that ran.
            double Yg = math.atan(Y / X) + (X < 0 ? 180 : 0);
            double Zg = math.atan(Z / Math.Sqrt(X * X + Y * Y));
            coordinate.transform_coordinateReverse(Yg, Zg, netiatMazal.fixNetia2000, HelioImAberation);
            // 2103547.5 plus the 347997.5 offset inside precesion_longitude is 2451545, so the T0
            // term there becomes 0.
            precession.precesion_longitude(2103547.5, days_grinich_ephemric, HelioImAberation);

            Yg = math.atan(Sy / Sx) + (Sx < 0 ? 180 : 0);
            Zg = math.asin(Sz / cor.distance);
            coordinate.transform_coordinateReverse(Yg, Zg, netiatMazal.fixNetia2000, cor);
            precession.precesion_longitude(2103547.5, days_grinich_ephemric, cor);
            if (Aberation)
                Diyuk.aberation(days_grinich_ephemric - EG_diff, cor, thesun.LongitudeEarth + 180);
            if (Nutation)
            {
                // One nutation value is added to both longitudes, so HelioImAberation and cor get
                // the same shift.
                nutation nut = new nutation(days_grinich_ephemric);
                cor.longitude = (degrees)((double)cor.longitude + nut.Value);
                HelioImAberation.longitude = (degrees)((double)HelioImAberation.longitude + nut.Value);
            }
            return cor;
        }
        /// <summary>
        /// מקבל זמן מתאריך ההתחלה וממיר לקואורדינטות
        /// </summary>
        /// <param name="time"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns>המרחק, מוחזרות גם קואורדינטות x,y,z</returns>
        double xyz(double time, out double x, out double y, out double z)
        {
            // M advances from mmm at the daily rate, and Kepler turns it into the eccentric
            // anomaly E0. r is the distance derived from E0, and anomalia is the true anomaly from
            // the half-angle tangent. With eccen = 0, E0 = M and r = SM, and anomalia equals M
            // within ±180.
            double M = mmm + time * speed;
            double E0 = Kepler(M, eccen);
            double r = SM * (1 - eccen * math.cos(E0));
            double anomalia = 2 * math.atan(Math.Sqrt((1 + eccen) / (1 - eccen)) * math.tan(E0 / 2));

            x = r * asteroida * math.sin(asteroidA + anomalia + www);
            y = r * asteroidb * math.sin(asteroidB + anomalia + www);
            z = r * asteroidc * math.sin(asteroidC + anomalia + www);
            return r;
        }

        /// <summary>
        /// מחשבה לחיפוש אנומליה אקסצנטרית
        /// </summary>
        /// <param name="M">אנומליה ממוצעת</param>
        /// <param name="eccent">אקסצנטריות</param>
        /// <returns></returns>
        public static double Kepler(double M, double eccent)
        {
            int i;

            // Starts from E = M and runs a fixed 8 rounds of E = M + eccent·sin E, with eccent
            // turned into degrees by dividing by math.RAD. There is no convergence test.
            double E = M;
            double E0 = E;
            double E00 = E0;
            for (i = 0; i < 8; i++)
            {
                E = M + eccent / math.RAD * math.sin(E);
                // When the last two steps moved in the same direction, the estimate jumps ahead
                // using the ratio of those steps. On the first round E00 equals E0, so the product
                // is 0 and no jump is made.
                if ((E00 - E0) * (E0 - E) > 0)
                    E = E + (E - E0) * (E0 - E) / (E00 - E0);
                E00 = E0;
                E0 = E;
            }

            return E;
        }

        /// <summary>
        /// Builds a copy with the same elements at timeEG through the daysEG constructor, keeping
        /// this object's place unless another is given.
        /// </summary>
        public override kohav new_kohav(double timeEG,place cur_place = null)
        {
            return new astroid(cur_place == null ? this.cur_place : cur_place, this.Mode, eccen, GGG, HHH, iii, rosh, SM, mmm, www, dateStart, radGuf,name,timeEG);
        }

        public sealed override int max_iteration()
        {
            return 2;
        }

        /// <summary>
        /// Uses the same heliocentric conversion as the first step of days_longitude_latitude. It
        /// skips thesun, the time shift, aberration and nutation, and leaves HelioImAberation
        /// untouched.
        /// </summary>
        protected sealed override coordinate3D helioCentricPositionLP(double days_grinich_ephemric)
        {
            coordinate3D cor = new coordinate3D();
            double X, Y, Z;
            cor.distance = xyz(days_grinich_ephemric - dateStart, out X, out Y, out Z);
            double Yg = math.atan(Y / X) + (X < 0 ? 180 : 0);
            double Zg = math.atan(Z / Math.Sqrt(X * X + Y * Y));
            coordinate.transform_coordinateReverse(Yg, Zg, netiatMazal.fixNetia2000, cor);
            precession.precesion_longitude(2103547.5, days_grinich_ephemric, cor);
            return cor;
        }

        protected sealed override void transformeLP(double days_grinich_ephemric, coordinate3D old)
        {
        }

        public override double intervalInterpoulatsia
        {
            get
            {
                return 2;
            }
        }

        public override string name
        {
            get
            {
                return myName;
            }
        }
    }
}
