/*
 * Models a star whose catalogue values come from a netuneKohavshevetkatan record. Its position is
 * moved along by the record's daily rates and then precessed, while magnitude and name are read
 * straight from the record.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Astronomy;
using NetunimXML;
using PlaceAstronomy;

namespace Astronomy.Meduyak
{	
	/// <summary>
	/// A kohavshevet that is defined from outside data.
	/// </summary>
	public class Kohavshevetkatan:KohavShevetYadoua
	{
		/// <summary>
		/// Static, so one list is shared across the whole program.
		/// </summary>
		public static List<netuneKohavshevetkatan> listNetunim =
		    new List<netuneKohavshevetkatan>();

		netuneKohavshevetkatan netunim;

		public Kohavshevetkatan(double time, netuneKohavshevetkatan netunim)
			: base(time)
		{
			this.netunim = netunim;
		}

		public override double magnitude
		{
			get { return netunim.magnitude; }
		}

		protected override void RADeclination(out Degrees.degreesRA RA, out Degrees.degreesMinus declination)
		{
			// Uses the same offset as the century count in netiatMazal, so z counts days from that
			// epoch; a daily rate of 0.001 over z = 2000 moves the coordinate by 2.
			double z = DaysEG + 347997.5 - 2451545.0;

			precession.precesion_2000_mean_alia(
                DaysEG, netunim.alia + (netunim.mahalahYomaliya * z), netunim.netiya + (netunim.mahalahYomnetiya * z),
				out RA,out  declination);

		}
		public override kohav new_kohav(double timeEG, place cur_place=null)
		{
			return new Kohavshevetkatan(timeEG, netunim);
		}
		public override string ToString()
		{
			return netunim.name;
		}
	}
}
