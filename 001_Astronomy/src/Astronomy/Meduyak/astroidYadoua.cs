/*
 * Supplies the orbital elements of four asteroids to the astroid base class. The enum value sug
 * becomes an index (numStar), and each overridden element property reads that index from static
 * parallel arrays filled once in the static constructor. Constructors store sug and only then call
 * initialise.
 */
using System;
using PlaceAstronomy;

namespace Astronomy.Meduyak
{
    /// <summary>find the path of the known asteroids - Meduyak part on Netunim.
    /// </summary>
    public class astroidYadoua : astroid
    {
        public astroidYadoua(double days, astroids sug,mode Mode,place cur_place=null)
            : base(days,Mode,cur_place)
        {
            // sug holds its default value CERES until this line, so initialise must run after it,
            // once numStar points at the chosen asteroid.
            this.sug = sug;
            initialise();
        }
        /// <summary>
        /// Same as the first constructor, but place comes first and the time is passed as daysEG,
        /// matching the base overload with that order.
        /// </summary>
        public astroidYadoua(place cur_place, double daysEG, astroids sug, mode Mode)
            : base(cur_place, Mode,daysEG)
        {
            this.sug = sug;
            initialise();
        }
        public enum astroids{CERES,PALLAS,JUNO,VESTA}
        public astroids sug { get; private set; }
        static double[] Siii;
        static double[] Srosh;
        static double[] Seccen;
        static double[] Swww;
        static double[] SSM;
        static double[] Smmm;
        static double[] SGGG;
        static double[] SHHH;
        static int[] SdateStart;

        /// <summary>
        /// Every array is indexed by (int)sug, with CERES=0, PALLAS=1, JUNO=2 and VESTA=3, so
        /// position i in each array belongs to the same asteroid.
        /// </summary>
        static astroidYadoua()
        {
            SSM   = new double[]{2.766412,2.773483,2.667458,2.3617075,2.572864   };
            Siii = new double[]{ 10.5835,  34.8425, 12.9711, 7.1346 , 5.3695       };
            Swww = new double[]{ 73.9844, 310.3944, 247.9936, 149.4585, 357.7118 };
            Seccen =new double[]{ 0.079116,  0.229937, 0.258898,0.089753, 0.193003     };
            Srosh = new double[]{ 80.4863,  173.1716,170.1326,103.951, 141.6928};
            Smmm = new double[]{ 189.2752, 175.4143, 73.8333, 213.2343481, 243.8043};
            SGGG = new double[]{ 0.12, 0.11, 0.32, 0.32,0.15 }; // diameter in eretsehot radii
            SHHH = new double[]{ 3.34,  4.13, 5.33, 3.2, 6.85 };
            SdateStart = new int[]{ 2104403, 2104403, 2104403, 2104403 };
        }

        /// <summary>
        /// Each override reads its array at numStar; for JUNO numStar is 2, so eccen returns
        /// 0.258898 and SM returns 2.667458.
        /// </summary>
        protected override double eccen { get { return Seccen[numStar]; } }
        protected override double www { get { return Swww[numStar]; } }
        protected override double SM { get { return SSM[numStar]; } }
        protected override double mmm { get { return Smmm[numStar]; } }
        protected override double GGG { get { return SGGG[numStar]; } }
        protected override double HHH { get { return SHHH[numStar]; } }
        protected override double rosh { get { return Srosh[numStar]; } }
        protected override double iii { get { return Siii[numStar]; } }
        protected override double dateStart { get { return SdateStart[numStar]; } }
        /// <summary>
        /// Chosen straight from sug rather than through the arrays; a sug outside the four enum
        /// values throws ArgumentOutOfRangeException.
        /// </summary>
        public override double radGuf
        {
            get {
                switch (sug)
                {
                    case astroids.CERES: return 487.5;
                    case astroids.PALLAS: return 291;
                    case astroids.JUNO: return 145;
                    case astroids.VESTA: return 279;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        protected override int numStar { get { return (int)sug; } }
        /// <summary>
        /// Builds a new asteroid of the same kind and Mode at timeEG, keeping this instance's place
        /// when none is given.
        /// </summary>
        public override kohav new_kohav(double timeEG, place cur_place = null)
        {
            return new astroidYadoua(cur_place ?? this.cur_place, timeEG, sug, Mode);
        }
        public override string name { get { return sug.ToString(); } }

    }
}
