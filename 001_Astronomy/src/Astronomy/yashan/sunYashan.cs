using Degrees;
using PlaceAstronomy;

namespace Astronomy.yashan
{
    public class sunYashan : kohavYashan,Isun
    {
	    public sunYashan(double time, place cur_place = null)
            : base(time,planets.sun, cur_place)
	    {}

	    public enum tsura{yotseMerkaz,hakafa}
	    public static bool godelMatimLaaherim { get; set; }

        /// <summary> to choose to godelHakafa or yetsiatMerkaz, for 10 parract ellipsis.
        /// </summary>
        public static tsura mode { get; set; }

	    /* Parameters for computing the position of the SUN, around earth.
         */
        protected virtual double base_govah
        {
		    get
		    {
			    switch(ShitaM)
			    {
				    case shitaM.albatani:  return  86.74938863;
				    case shitaM.raabah:    return  76.6185606995885;
				    // With mahal_govah 0 under talmay, govah stays fixed at this value.
				    case shitaM.talmay:    return  65.5;		// Andaluzi astrology, a'usa
				    default:               return  86.75222222222222;
			    }
		    }
	    }
        protected override double mahal_govah
        {
		    get
			    {
				    switch(ShitaM)
				    {
					    case shitaM.albatani:  return 4.14825876838199e-05;
					    case shitaM.YesodOlam: return 0.00000977812359833344;// Yesod Olam
					    case shitaM.raabah:    return 0.00002737875773449906;
                        case shitaM.talmay:    return 0.0;		// Andaluzi astrology, a'usa
					    default:               return 0.0000416666666666666667;
				    }
			    }
	    }

        protected override double Base { get { return base_sun; } }

        protected override double mahalah { get { return mahal_sun; } }

	    /// <summary>_raddSun = radius -- area of the orbit, area of 12 roushy mazalot, all around the earth-- in air Guf
        /// </summary>
        public double rad_sun
	    {
		    get
        {
			    switch(ShitaG)
			    {
				    case shitaG.navaKodesh:return 28.8577574898998;  //= 9.02 earth radius+distance to surface
				    case shitaG.hazoI:		return 28.8770888384719;
				    case shitaG.YesodOlam:	return 28.815695102282753; // Yesod Olam
				    case shitaG.raabah:		return 29.636;
                    case shitaG.mefaresh:   return 28.53486169;
				    case shitaG.talmay:		return 24.0;               // before Copernicus
				    default:		        return 28.825;
			    }
		    }
	    }

	    /// <summary> radGuf = בחלקי קרקע רדיוס המקיף הגדול a'erets
        /// </summary>
        public override double radGuf
	    {// next like in rad_sun = 28.8577574898998
            // radius of the Deferent 
		    get {return 5.5142517217571765*ERETS;}
	    }
	    /// <summary> yetsiatMerkaz	המרחק מהמרכז
        /// </summary>
        public override double yetsiatMerkaz { get { return (1 - (int)mode) * UA / ERETS / rad_sun; } }
        /// <summary>
        /// The int value of mode is 0 or 1, so exactly one of yetsiatMerkaz and godelHakafa is
        /// nonzero. Mode 0 gives yetsiatMerkaz and mode 1 gives godelHakafa.
        /// </summary>
        public override double godelHakafa { get { return ((int)mode) * UA / ERETS / rad_sun; } }

        /// <summary> equant is that in the sun nesog = yetsiatMerkaz
        /// </summary>
        public override double equant { get { return yetsiatMerkaz; } }

        public override double godelGalgal { get { return UA / ERETS; } }

        /// <summary>
        /// The sun gets no anomaly correction, so the true and mean values are the same.
        /// </summary>
        public override degrees mMaslulnahon { get { return mEmtsamaslul; } }

        /// <summary>
        /// Sign is reversed: govah minus mean, not mean minus govah.
        /// </summary>
        public override degrees mEmtsamaslul { get { return -mean + govah; } }

        public override degrees lonkatanMemerkazo { get { return mean; } }
        /// <summary> mean, same to yashan[0] when mode=0
        /// </summary>
        public override degrees katanLongitude { get { return mode == 0 ? longitude : mean; } }
        /// <summary> we put the planets on the elliptic. spherical model of Ptolemy. no latitude.
        /// </summary>
        public override degreesMinus rohavMerkaz { get { return (degreesMinus)0; } }
        public override degreesMinus katanLatitude { get { return (degreesMinus)0; } }
        /// <summary> no katanLatitude for the sun.
        /// </summary>
        public override degreesMinus latitude { get { return (degreesMinus)0; } }

        public override degreesMinus inclinationGadol { get { return (degreesMinus)0; } }
        /// <summary>
        /// Only mode 0 uses the computed distance; mode 1 always reports 1.
        /// </summary>
        public override double katanDitance { get { return mode == 0 ? distance : 1; } }

        public override coordinate3D helioCentricPosition(double days_grinich_ephemric)
        {
            // Heliocentric is the geocentric position seen from the other side: longitude + 180,
            // latitude negated, same distance.
            return new coordinate3D(longitude + 180, -latitude, distance);
        }

        public override kohav new_kohav(double timeEG, place cur_place = null)
	    {
		    return new sunYashan(timeEG,cur_place ?? this.cur_place);
	    }

	    protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
	    {
	        // Same timeRambam shift as the moon, so govah and mean share one epoch.
	        days_grinich_ephemric += timeRambam;
		    //-- 177- מרכז השמש ויומא דכפורים  --מרכז השמש והשצילים
		    govah = base_govah + days_grinich_ephemric * mahal_govah;

            // The sun has no latitude here, so its node is pinned at 0.
            rosh = (degrees)0;
		    double varM = mean - govah;
		    // rad_sun is in units of the eccentricity. With the default 28.825 and varM 90,
		    // longitude is mean − atan(1/28.825) ≈ mean − 1.99. Distance is sqrt(1 + 830.88) /
		    // 28.825 ≈ 1.0006, so the mean distance normalizes to 1.
		    return new coordinate3D(mean - math.atan(math.sin(varM) / (math.cos(varM) + rad_sun)),(degreesMinus)0
                    ,(math.sqrt(1 + rad_sun * rad_sun - 2 * rad_sun * math.cos(varM + 180)) / rad_sun));
	    }
	}
}
