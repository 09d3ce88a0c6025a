/*
 * Represents a point on a zodiac constellation boundary as a pseudo-star. The declination is fixed
 * at construction, and the right ascension is looked up from a per-boundary threshold table. That
 * position is turned back into ecliptic longitude and latitude through the obliquity, at infinite
 * distance, so the kohav machinery can treat it like a star. Diyuk.new_kohav creates these with
 * declination 0 for type codes 29 to 41.
 */
using System;
using System.ComponentModel;
using PlaceAstronomy;

namespace Astronomy.Meduyak
{
	/// <summary>
	/// The boundary of a zodiac constellation at a given declination.
	/// </summary>
	internal class gvulMazalotAstronomy : KohavShevetMeduyak
	{
		double netia_dest;
		public readonly gvul sug;

		public gvulMazalotAstronomy(double time, double netia_dest, gvul sug)
			: base(time, null)
		{
			this.sug = sug;
			this.netia_dest = netia_dest;
		}

		protected override coordinate3D days_longitude_latitude(double days_grinich_ephemric)
		{
			coordinate3D result = new coordinate3D();
			result.distance = double.PositiveInfinity;
			// Works backwards from the equatorial RA and Declination below, instead of deriving
			// equatorial values from ecliptic ones.
			coordinate.transform_coordinateReverse(RA, Declination, netiat_mazal, result);
			return result;
		}

		public override Degrees.degreesMinus Declination
		{
			get { return netia_dest; }
		}

		public override Degrees.degreesRA RA
		{
			get
			{
				// Each boundary picks a right ascension by comparing the declination with its
				// thresholds in descending order; for TALE a declination of 12 exceeds 10.5432396
				// and gives 26.6557335, while 5 gives 55.
				switch (sug)
				{
					case gvul.TALE:
						return netia_dest > 10.5432396 ? 26.6557335 : 55d;
					case gvul.SHOR:
						return netia_dest > 19.4402237 ? 52.2906225 : 51.0372345;
					case gvul.TEOMIM:
						return netia_dest > 27.8913116 ? 99.965658 : netia_dest > 21.4795246 ? 90.1251555 : netia_dest > 17.44118595 ? 95.0968515 : 96.4439175;
					case gvul.SARTAN:
						return netia_dest > 27.65109825 ? 121.9159695 : netia_dest > 19.66681385 ? 120.0701235 : 118.9475445;
					case gvul.ARIE:
						return netia_dest > 6.4700689 ? 140.5251218 : 162.8760195;
					case gvul.BETULA:
						return netia_dest > 10.3044081 ? 179.6037345 : netia_dest > -6.6916924 ? 174.3539933 : 179.0986065;
					case gvul.MOZNAIM:
						return netia_dest > -8.5499096 ? 221.667108 : 215.4710985;
					case gvul.AKRAV:
						return netia_dest > -20.3709097 ? 240.571776 : netia_dest > -29.889616 ? 236.813064 : 241.947699;
					case gvul.NAHASH:
						return netia_dest > -18.5362301 ? 245.8106805 : netia_dest > -19.53616045 ? 247.4444528 : netia_dest > -24.83710765 ? 245.857215 : netia_dest > -30.13648605 ? 253.1556705 : 230d;
					case gvul.KASHAT:
						return netia_dest > -15.94734715 ? 284.79372 : netia_dest > -30.0394354 ? 265.901013 : 269.5028115;
					case gvul.GDI:
						return netia_dest > -27.6419144 ? 301.8211695 : 320d;
					case gvul.DLI:
						return netia_dest > -8.4323473 ? 309.684648 : 329.7132255;
					case gvul.DAGIM:
						return netia_dest > 8.17898275 ? 359.0980335 : netia_dest > -3.3209766 ? 342.8647035 : netia_dest > -6.3042021 ? 359.102211 : 25d;
					default:
						// Reached for any gvul value that has no case above.
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		public override Isun newSun()
		{
			return new sunMeduyak();
		}

		/// <summary>
		/// Browsable(false) hides these fixed values from property grids; the point has zero radius
		/// and a magnitude of negative infinity.
		/// </summary>
		[Browsable(false)]
		public override Degrees.degrees mean
		{
			get { return longitude; }
		}

		[Browsable(false)]
		public override double radGuf
		{
			get { return 0d; }
		}

		[Browsable(false)]
		public override Degrees.degreesMinus SDT
		{
			get { return 0d; }
		}

		[Browsable(false)]
		public override double magnitude
		{
			get { return double.NegativeInfinity; }
		}

		public override int max_iteration()
		{
			return 6;
		}

		public override string name
		{
			get { return sug.ToString() + "'s stars"; }
		}

		public override string ToString()
		{
			return sug.ToString() + "'s stars";
		}

		public override double intervalInterpoulatsia
		{
			get { return 1000d; }
		}

		public override kohav new_kohav(double timeEG, place cur_place = null)
		{
			// Keeps the same declination and boundary, and shifts the time by transferTime.
			return new gvulMazalotAstronomy(timeEG + transferTime, netia_dest, sug);
		}
	}
}
