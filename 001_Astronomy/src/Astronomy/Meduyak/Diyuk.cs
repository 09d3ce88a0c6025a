using System;
using Astronomy.Meduyak.Netunim;
using zmanim;
using PlaceAstronomy;
using System.Runtime.CompilerServices;

namespace Astronomy.Meduyak
{
	/// <summary>
	/// Provide precisition in elevations and declination.
	/// </summary>
	public class Diyuk
	{
		//מצביע לאובייקט המחשבון
		private kohav parent;
		// מצביעים פנימיים לחישובים פנימיים
		private double PtossefetZavitShaa;
		private Degrees.degrees PazimutT;
		private Degrees.degreesMinus PHeightT;
		private Degrees.degreesMinus pZavitShaaT;
			

		/// <summary>
		/// Calculates the obliquity of the ecliptic, in degrees, at a specified Dynamical time. 
		/// </summary>
		/// <param name="timeEG">Days at time for TDT </param>
		/// <returns>The obliquity of the ecliptic</returns>
		public Degrees.degreesMinus netiat_mazal(double timeEG)
		{
			return new netiatMazal(timeEG,Nutation).Value;
		}
		
        public double new_deltaT(double time)
		{
			return new deltaTmeduyak(time).Value;
		}
		
		/// <summary>
		/// The part of nutation
		/// </summary>
		public double tossefetZavitShaa
		{
			// The cache uses 0 to mean "not computed", so a true zero is recomputed on every read.
			// With nutation off, 0 is returned and nothing is cached.
			get
			{
				if (!Nutation)
					return 0;
                if (PtossefetZavitShaa == 0)
                    PtossefetZavitShaa = math.cos(parent.netiat_mazal) * new nutation(parent.DaysEG).Value;
				return PtossefetZavitShaa;
			}
		}
   
		/// <summary>
		/// Calculates the aberation.
		/// </summary>
		/// <param name="days_grinich_ephemric">Days at time for TDT</param>
		/// <param name="old">Old value of elevation</param>
		/// <param name="sun">The true longitude of the sun.</param>
		public static void aberation(double days_grinich_ephemric,coordinate3D old, double sun)
		{
			// T is in Julian centuries of 36525 days from 2451545.0, after the day count is
			// shifted by 347997.5.
			double T = (days_grinich_ephemric + 347997.5 - 2451545.0) / 36525.0;


			double euA = 0.016708617 - 0.000042037 * T - 0.0000001236 * T * T;
			double Pi = 102.93735 + 1.71953 * T + 0.00046 * T * T;

			// The constant is in arcseconds; dividing by 3600 gives degrees.
			double b = 20.49552 / 3600.0;

			// Changes old in place. Latitude is updated first, so the longitude line divides by
			// the corrected latitude.
			old.latitude -= b * math.sin(old.latitude) * (math.sin(sun - old.longitude) - euA * math.sin(Pi - old.longitude));
			old.longitude +=  (- b * math.cos(sun - old.longitude) + euA * b* math.cos(Pi - old.longitude)) / math.cos(old.latitude);
		}
		
        /// <summary>
        /// Converts the coordinate of the star from geocentric to topocentric.
        /// Use the parallax
        /// </summary>
        /// <param name="RA">Ascension right in hours.</param>
        /// <param name="declination">The declination in degrees.</param>
        /// <param name="zavitShaa">The angle of hour in degrees</param>
        /// <param name="distance">The distance from star in meters.</param>
        /// <param name="RAT">[out] Ascension right at hours</param>
        /// <param name="declinationT">[out] The declination</param>
        private void RAtoRAT(double RA, double declination, double zavitShaa, double distance,out Degrees.degreesRA RAT, out Degrees.degreesMinus declinationT)
		{
            double cosfi = 0.996647141643175;
			double u, rcosf, rsinf;
			u = math.atan(math.tan(parent.cur_place.rohav) * cosfi);
			rsinf = cosfi * math.sin(u) + parent.cur_place.govah / 1000.0f / parent.ERETS * math.sin(parent.cur_place.rohav);
			// ERETS/UA/distance is the Earth radius as a fraction of the body's distance, so
			// distance must be in UA. govah/1000 puts the height in ERETS units.
			rsinf = rsinf * parent.ERETS / parent.UA / distance;
			rcosf = (math.cos(u) + parent.cur_place.govah / 1000.0f / parent.ERETS * math.cos(parent.cur_place.rohav)) * parent.ERETS / parent.UA / distance;

            double xx = math.cos(declination) - rcosf * math.cos(zavitShaa);
            double x = math.atan(-rcosf * math.sin(zavitShaa) / xx);
            // atan loses the quadrant, so 180 degrees is added when the denominator is negative.
            RAT = RA + x + (xx < 0 ? 180 : 0);
            declinationT = math.atan((math.sin(declination) - rsinf) * math.cos(x) / xx);
        }
        /// <summary>
        /// Provides the Ascension in hours for topocentric coordination.
        /// </summary>
        /// <seealso cref="RAtoRAT"/>
        public Degrees.degreesRA RAT(ref Degrees.degreesRA PRAT, ref Degrees.degreesMinus PdeclinationT)
		{
            // The caches belong to the caller and are passed by ref. One call fills both, so
            // whichever value is asked first computes the pair.
            if (PRAT==null)
                RAtoRAT(parent.RA, parent.Declination, parent.ZavitShaa, parent.distance, out PRAT, out PdeclinationT);
			return PRAT;
		}

        /// <summary>
        /// Provides the declination in degrees for topocentric coordination.
        /// </summary>
        /// <seealso cref="RAtoRAT"/>
        public Degrees.degreesMinus declinationT(ref Degrees.degreesRA PRAT, ref Degrees.degreesMinus PdeclinationT)
		{
            if (PdeclinationT==null)
                RAtoRAT(parent.RA, parent.Declination, parent.ZavitShaa, parent.distance, out PRAT, out PdeclinationT);
            return PdeclinationT;
		}

        /// <summary>
        /// Provides the elevation in degrees.
        /// </summary>
        public Degrees.degreesMinus heightT
        {
            get
            {
                // A single RA_azimut call fills height, azimuth and hour angle together. Each
                // getter only tests its own cache.
                if (PHeightT == null)
                    parent.RA_azimut(parent.DaysG, parent.RAT, parent.DeclinationT, out PHeightT, out PazimutT, out pZavitShaaT);
				return PHeightT;

			}
		}

        /// <summary>
        /// Provides the azimut in degrees.
        /// </summary>
        public Degrees.degrees azimutT
		{
            get
            {
                if (PazimutT == null)
                    parent.RA_azimut(parent.DaysG, parent.RAT, parent.DeclinationT, out PHeightT, out PazimutT, out pZavitShaaT);
				return PazimutT;
			}
		}
        /// <summary>
        /// Provides the hour angle in degrees.
        /// </summary>
        public Degrees.degreesMinus ZavitShaaT
		{
            get
            {
                if (pZavitShaaT==null)
                    parent.RA_azimut(parent.DaysG, parent.RAT, parent.DeclinationT, out PHeightT, out PazimutT, out pZavitShaaT);
				return pZavitShaaT;
			}
		}
		
        /// <summary>
        /// Receives coordinates of star based on magda angle.
        /// </summary>
		public Diyuk(kohav parent,bool Nutation=true)
		{
			this.parent=parent;
			this.Nutation=Nutation;
		}
		
		bool pNutation;
		public bool Nutation {
			get { return pNutation; }
			set { pNutation = value; }
		}
		
		public static kohav new_kohav (double time, int sug, mode Mode,place cur_place=null)
		{
			kohav result;			
			// Index map: 0 up to Neptune are planets; then Pluto, sun, moon and lunar node by
			// their enum values; 11-14 asteroids; 15-28 fixed stars; 29-41 sign boundaries.
			// Anything above 41 throws.
			if (sug <= (int)planets.Neptune)
				result= new KohavLehetMeduyak(time, (planets)sug,Mode, cur_place);
			else
				switch (sug) {
					case (int)other.pluto:
						result= new pluto(time,Mode, cur_place);
						break;
					case (int)other.shemesh:
						result= new sunMeduyak(time,Mode, cur_place);
						break;
					case (int)other.yareah:
						result= new moonMeduyak(time,Mode, cur_place);
						break;
					case (int)other.lunarNode:
						result=new TselMeduyak(time,Mode,cur_place,false);
						break;					
					default:
                        if (sug <= 14)
                            result= new astroidYadoua(time, (astroidYadoua.astroids)(sug - 11),Mode,null);
                        else if (sug <= 28)
                            result= new KohavShevetYadoua(time, (KohavShevetYadoua.stars)(sug - 15),Mode);
						else
							if (sug <= 41) {
								result = new gvulMazalotAstronomy(time, 0, (gvul)(sug - 29));
							} else
								throw new ArgumentOutOfRangeException ();
						break;
				}
			return result;
		}
	}
}
