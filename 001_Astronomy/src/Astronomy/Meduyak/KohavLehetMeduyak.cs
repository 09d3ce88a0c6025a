/*
 * Computes precise planet positions from periodic series held in static tables, which the static
 * constructor loads once. helioCentricPositionLP sums those series into heliocentric longitude,
 * latitude and distance. days_longitude_latitude builds an Erets for the same moment and views the
 * planet from it, with a second pass if aberration is on. It then applies transformeLP, aberration
 * and nutation according to Mode. That method also leaves theEarth and HelioImAberation set, and
 * magnitude reads them, so magnitude depends on a position having been computed first. Mode is
 * tested two ways: by equality against Short and LP, and by HasFlag for Aberration and Nutation.
 */
using System;
using Astronomy.Meduyak.Netunim;
using System.Linq;
using PlaceAstronomy;

namespace Astronomy.Meduyak
{
    public class KohavLehetMeduyak : kohavLehet
    {
        /// <summary>
        /// Assigned in days_longitude_latitude and read by magnitude; it stays null until that
        /// method runs.
        /// </summary>
        protected Erets theEarth;
        protected mode Mode;
        /// <summary>
        /// Heliocentric position from the last pass of the loop in days_longitude_latitude.
        /// transformeLP and nutation correct it exactly as they correct the returned geocentric
        /// coordinate.
        /// </summary>
        protected coordinate3D HelioImAberation;
		protected Diyuk diyuk;
        /// <summary>
        /// Each table is indexed by [numStar, power]. Each entry holds rows of three numbers. Per
        /// hishuvmiparameter, column 2 multiplies the cosine, column 1 is added inside it, and
        /// column 0 multiplies the time variable. The tables are static, so every instance shares
        /// them.
        /// </summary>
        static double[,][,] L_par, B_par, R_par;
        [System.ComponentModel.Browsable(false)]
        protected bool Nutation { get { return diyuk.Nutation; } }

        [System.ComponentModel.Browsable(false)]
        protected bool Aberation { get { return Mode.HasFlag(mode.Aberration); } }

        static KohavLehetMeduyak()
        {
            netunimAstronomy.haaverParametersStars(out L_par, out B_par, out R_par);
        }
        /// <summary>
        /// Both constructors create diyuk with this instance and copy the Nutation flag out of
        /// Mode. The overrides at the end of the class read every topocentric value through diyuk.
        /// </summary>
        public KohavLehetMeduyak(double time, planets sug, mode Mode, place cur_place = null) : base(time, sug, cur_place) { this.Mode = Mode;diyuk=new Diyuk(this,true); diyuk.Nutation = Mode.HasFlag(mode.Nutation); }
        public KohavLehetMeduyak(place cur_place, planets sug, mode Mode, double days_grinichEphemeric) : base(cur_place, sug, days_grinichEphemeric) { this.Mode = Mode; diyuk=new Diyuk(this,true); diyuk.Nutation = Mode.HasFlag(mode.Nutation); }


        /// <summary>
        /// mTv[i] holds the i-th power of the scaled time t, computed by repeated multiplication.
        /// For example, t = 0.2 gives 1, 0.2, 0.04, 0.008, 0.0016, 0.00032. The three sums are
        /// divided by 100000000; the two angles are also divided by math.RAD.
        /// </summary>
        protected virtual coordinate3D helioCentricPositionLP(double days_grinich_ephemric)
        {
            double[] mTv = new double[6];
            mTv[0] = 1;
            mTv[1] = (days_grinich_ephemric + 347997.5 - 2451545) / 365250.0;
            for (int i = 2; i < 6; i++) mTv[i] = mTv[1] * mTv[i - 1];
            return new coordinate3D(
                (Degrees.degrees)(hishuvmiparameter(L_par, mTv) / 100000000/math.RAD),
                (Degrees.degreesMinus)(hishuvmiparameter(B_par, mTv) / 100000000/ math.RAD),
                hishuvmiparameter(R_par, mTv) / 100000000
                );
        }

        /// <summary>
        /// For each power i, this sums A·cos(B + C·t) over the rows of that block and weights the
        /// sum by t^i. The i-th sums go in t[i], which starts at zero. In Short mode, a block of 30
        /// rows contributes only its first 5 rows, and a block of 3 rows contributes all 3. The cap
        /// applies only when Mode equals mode.Short exactly.
        /// </summary>
        private double hishuvmiparameter(double[,][,] makor, double[] mTv)
        {
            int numstar = numStar;
            double[] t = new double[6];
            double L = 0;
            for (int i = 0; i < 6; i++)
            {
                int length = makor[numstar, i].GetLength(0);
                if (Mode == mode.Short) length = Math.Min(5, length);
                for (int j = 0; j < length; j++)
                    t[i] += makor[numstar, i][j, 2] * Math.Cos(makor[numstar, i][j, 1] + mTv[1] * makor[numstar, i][j, 0]);
                L += t[i] * mTv[i];
            }
            return L;
        }


        /// <summary>
        /// Mutates the coordinate passed in. natat is the longitude minus 13.97t and minus 3.1t².
        /// Longitude then gains (−0.09033 + 0.03916(cos natat + sin natat)·tan latitude)/3600.
        /// Latitude gains 0.03916(cos natat − sin natat)/3600. The latitude step reads the
        /// longitude already updated on the line before it.
        /// </summary>
        protected virtual void transformeLP(double days_grinich_ephemric, coordinate3D old)
        {
            double t = (days_grinich_ephemric + 347997.5 - 2451545) / 365250.0;
            double natat = old.longitude - 13.97 * t - 3.1 * t * t;
            old.longitude = (Degrees.degrees)(old.longitude + (-0.09033 + 0.03916 * (math.cos(natat) + math.sin(natat)) * math.tan((Degrees.degrees)old.latitude)) / 3600);
            old.latitude = (Degrees.degreesMinus)((Degrees.degrees)old.latitude + 0.03916 * (math.cos(natat) - math.sin(natat)) / 3600);
        }

        public override coordinate3D helioCentricPosition(double days_grinich_ephemric)
        {
            coordinate3D temp = helioCentricPositionLP(days_grinich_ephemric);
            // transformeLP is skipped only when Mode is exactly LP or Short; nutation then shifts
            // the longitude alone.
            if (Mode != mode.LP && Mode != mode.Short) transformeLP(days_grinich_ephemric, temp);
            if (Nutation) temp.longitude = (Degrees.degrees)(temp.longitude + new Astronomy.Meduyak.nutation(days_grinich_ephemric).Value);
            return temp;
        }

        /// <summary>
        /// Uses the integer value of sug as the table row; Erets overrides it with 7.
        /// </summary>
        protected virtual int numStar { get { return (int)sug; } }
        public override double radGuf { get { switch (sug) { case planets.Merkury: return 2439.5; case planets.Venus: return 6051.661; case planets.Mars: return 1698.1 * 2; case planets.Jupiter: return (double)71492; case planets.Saturn: return 60267.83963; case planets.Uranus: return 25558.98316; case planets.Neptune: return 24764; default: throw new ArgumentOutOfRangeException(); } } }

        /// <summary>
        /// AE comes from the law of cosines in the triangle of sun, planet and observer. The sides
        /// are the heliocentric distance r, the distance Δ, and the earth's heliocentric distance
        /// R, and AE is the angle between r and Δ. With r = Δ = R = 1 the acos argument is 0.5.
        /// Each case adds 5·log10(rΔ) and a polynomial in AE to a base constant. For Jupiter with r
        /// = 5, Δ = 4 and AE = 10, that is −9.40 + 6.505 + 0.05 = −2.845. Saturn also uses F, built
        /// from latitude, longitude and the time-dependent SE and ME.
        /// </summary>
        public override double magnitude
        {//from formulas by wikipedia 3 jun 19 & https://www.cosmos.esa.int/web/gaia-users/article/colour-calibration-gi-em-conversions-g (12 jun 19)
            get
            {
                double LE1;
                if (theEarth == null)
                {
                    LE1 = longitude;
                }
                double t = (DaysEG + 347997.5 - 2451545) / 365250.0;
                double SE = 28.075216 - 0.12998 * t + 0.0004 * t * t;
                double ME = 169.50847 + 13.94681 * t + 0.0412 * t * t;
                double AE = math.acos((HelioImAberation.distance * HelioImAberation.distance + distance * distance - theEarth.distanceHelioCentric * theEarth.distanceHelioCentric) / (2 * HelioImAberation.distance * distance));
                switch (sug)
                {
                    case planets.Merkury: return -0.42 + 5 * Math.Log10(HelioImAberation.distance * distance) + 0.038 * AE - 0.000273 * AE * AE + 0.000002 * AE * AE * AE;
                    case planets.Venus: return -4.40 + 5 * Math.Log10(HelioImAberation.distance * distance) + 0.0009 * AE + 0.000239 * AE * AE - 0.00000065 * AE * AE * AE;
                    case planets.Mars: return -1.52 + 5 * Math.Log10(HelioImAberation.distance * distance) + 0.016 * AE;
                    case planets.Jupiter: return -9.40 + 5 * Math.Log10(HelioImAberation.distance * distance) + 0.005 * AE;
                    case planets.Saturn:
                        double F = Math.Abs(math.sin(SE) * math.cos((Degrees.degrees)latitude) * math.sin(longitude - ME) - math.cos(SE) * math.sin((Degrees.degrees)latitude));
                        return -8.88 + 5 * Math.Log10(HelioImAberation.distance * distance) + 0.044 * AE - 2.6 * F + 1.25 * F * F;
                    case planets.Uranus: return -7.19 + 5 * Math.Log10(HelioImAberation.distance * distance);
                    case planets.Neptune: return -6.87 + 5 * Math.Log10(HelioImAberation.distance * distance);
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }
        protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
        {
            double lightTime = 0;
            double timeEG = days_grinich_ephemric;
            // The earth is evaluated in Short or LP only, so transformeLP is not applied to its
            // position.
            theEarth = new Erets(cur_place, Mode == mode.Short ? mode.Short : mode.LP, timeEG);
            double distanceEarthFromSun = theEarth.distanceHelioCentric;
            coordinate3D ans = new coordinate3D();
            // The first pass evaluates the planet at the requested time. A second pass runs only
            // when Aberation is set: it re-evaluates the planet lightTime earlier and replaces the
            // longitude and latitude. For example, a first-pass distance of 2 gives lightTime =
            // 0.0115510366 days.
            for (int iteration = 0; iteration < 2; iteration++)
            {
                if (iteration > 0)
                    if (Aberation) timeEG = days_grinich_ephemric - lightTime; else break;
                HelioImAberation = helioCentricPositionLP(timeEG);
                coordinate3D cd2 = coordinate3D.transformeView(HelioImAberation, theEarth.HelioCentric);
                ans.longitude = cd2.longitude;
                ans.latitude = cd2.latitude;
                // The distance is kept from the first pass only, so the second pass changes
                // direction but not distance.
                if (iteration == 0)
                    ans.distance = cd2.distance;
                lightTime = 0.0057755183 * ans.distance;

            }
            if (Mode != mode.Short && Mode != mode.LP)
            {
                transformeLP(days_grinich_ephemric, ans);
                transformeLP(days_grinich_ephemric, HelioImAberation);
            }
            if (Aberation)
            {
               // The earth's heliocentric longitude plus 180 is the sun's direction as seen from
               // the earth. timeEG is the light-time-shifted time if the second pass ran.
               Diyuk.aberation(timeEG, ans, theEarth.longitdeHelioCentric +180);
            }
			if (Nutation)
			{
				var nut = new nutation(days_grinich_ephemric);
				ans.longitude = (Degrees.degrees)(ans.longitude + nut.Value);
				HelioImAberation.longitude = (Degrees.degrees)(HelioImAberation.longitude + nut.Value);
			}
            return ans;
        }

        /// <summary>
        /// Fixed per-planet values; Mercury and Venus both return 1, the sun returns 1e-12, and any
        /// other sug throws.
        /// </summary>
        private double MeanDistance
        {
            get
            {
                //from: http://nssdc.gsfc.nasa.gov/planetary/factsheet/
                switch (sug)
                {
                    case planets.Merkury:case planets.Venus: return 1;
                    case planets.Mars: return 1.53033488276;
                    case planets.Jupiter: return 5.2088742947;
                    case planets.Saturn: return 9.55758135801;
                    case planets.Uranus: return 19.21264847881;
                    case planets.Neptune: return 30.07013206102;
                    case planets.Pluto: return 40.7247248;
                    case planets.sun: return 1e-12;// relativ to earth
                    default: throw new ArgumentOutOfRangeException();
                }

            }
        }
        [System.ComponentModel.Browsable(false)]
        public override Degrees.degrees mean { get { throw new NotSupportedException(); } }

        /// <summary>
        /// A null place falls back to the current one; sug and Mode carry over to the copy.
        /// </summary>
        public override kohav new_kohav(double timeEG, place cur_place = null) { return new KohavLehetMeduyak(cur_place == null ? this.cur_place : cur_place, sug, Mode, timeEG); }
        public override Isun newSun() { return new sunMeduyak(cur_place, Mode, DaysEG); }

		public override Degrees.degrees azimutT { get { return diyuk.azimutT; } }
		public override Degrees.degreesMinus heightT { get { return diyuk.heightT; } }
		public override Degrees.degreesMinus ZavitShaaT { get { return  diyuk.ZavitShaaT; } }
		/// <summary>
		/// PRAT and PDeclinationT are passed by ref to both getters, so diyuk can read and update
		/// the pair of fields they share.
		/// </summary>
		public override Degrees.degreesRA RAT { get { return diyuk.RAT(ref PRAT, ref PDeclinationT); } }
		public override Degrees.degreesMinus DeclinationT { get { return diyuk.declinationT(ref PRAT, ref PDeclinationT); } }
		protected override Degrees.degreesMinus newNetiyatMazal(double timeEG) { return diyuk.netiat_mazal(timeEG); }
		public override double tossefetZavitShaa { get { return diyuk.tossefetZavitShaa; } }
		/// <summary>
		/// Sealed, so every subclass, Erets included, takes deltaT from diyuk.
		/// </summary>
		protected sealed override double new_deltaT(double time) { return diyuk.new_deltaT(time); }
    }
}
