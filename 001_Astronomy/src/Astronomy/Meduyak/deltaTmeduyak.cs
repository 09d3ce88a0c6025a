/*
 * Fits Delta T as a piecewise polynomial in centuries counted from a fixed day number. Branches
 * are tested by descending lower bound, so the first bound the value reaches wins. Each branch
 * yields seconds, and the constructor stores the result in days through the inherited Value.
 */
using System;
using System.Windows.Forms;

namespace Astronomy.Meduyak
{
	/// <summary>
	/// Calculate the value of Delta T of the time.
	/// </summary>
	public class deltaTmeduyak:deltaT
	{
        /// <summary>
        /// Alias so the long polynomials below read as powI(x, n).
        /// </summary>
        static Func<double, int, double> powI = math.powI;
        /// <summary>
        /// Computes the value of Delta T.
        /// </summary>
        /// <param name="time">Days of <see cref="time"/> object.</param>
        public deltaTmeduyak(double time)
		{
			double d2;
			// Divides by 36525 days per Julian century, so a day number 36525 above the offset
			// gives exactly 1.
			double centuries = (time - 2067023.5) / 36525.0;
			if (centuries >= 2)
			{
				// Both top branches share this quadratic in centuries minus one; centuries 2.5
				// gives d2 = 1.5 and 102 + 153 + 56.925 = 311.925 seconds.
				d2 = centuries - 1;
				Value = 102 + 102 * d2 + 25.3 * d2 * d2;
			}
			else if (centuries >= 1.1)
			{
				d2 = centuries - 1;
				// Below 2 centuries, (centuries - 2) * 37 - 12 is added to the same quadratic.
				Value = 102 + 102 * d2 + 25.3 * d2 * d2 + (centuries - 2) * 37 - 12;
			}
			else if (centuries >= 0.82)
				Value = 139183.199944506 * powI(centuries, 5) - 660270.182746068 * powI(centuries, 4) + 1248934.93930389 * powI(centuries, 3) - 1177556.05793389 * powI(centuries, 2) + 553511.620606216 * centuries - 103739.667083123;
			else if (centuries >= 0.43)
				Value = -2471.44286072227 * powI(centuries, 4) + 6338.64428929479 * powI(centuries, 3) - 5872.90479501082 * powI(centuries, 2) + 2388.59795448913 * centuries - 334.799057449768;
			else if (centuries >= -0.02)
				Value = 4364.17396105303 * powI(centuries, 4) - 3481.53483330031 * powI(centuries, 3) + 602.014725483644 * powI(centuries, 2) + 104.319205699746 * centuries - 2.641692871556;
			else if (centuries >= -0.24)
				Value = 22814.4617532164 * powI(centuries, 4) + 11869.499273324 * powI(centuries, 3) + 2151.14309402878 * powI(centuries, 2) + 149.90384728263 * centuries - 2.915408976975;
			else if (centuries >= -0.68)
				Value = 1528.00241731471 * powI(centuries, 4) + 2177.09570714948 * powI(centuries, 3) + 855.268968496234 * powI(centuries, 2) + 4.827451533838 * centuries - 27.342884095808;
			else if (centuries >= -1.08)
				Value = -580.266277194271 * powI(centuries, 3) - 1562.9755428317 * powI(centuries, 2) - 1406.55505287696 * centuries - 410.274624543972;
			else if (centuries >= -2.08)
				Value = -14.187033203044 * powI(centuries, 3) - 64.659854002307 * powI(centuries, 2) - 86.251151181873 * centuries - 18.144236748383;
			else if (centuries >= -2.8)
				Value = 1273.36925759475 * math.powI(centuries, 4) + 12027.5779683182 * powI(centuries, 3) + 42589.2124371857 * powI(centuries, 2) + 66897.2206914842 * centuries + 39298.4582922041;
			else if (centuries >= -14)
			{
				d2 = centuries + 9;
				Value = 1574.2 - 556.01 * d2 + 71.23472 * powI(d2, 2) + 0.319781 * powI(d2, 3) - 0.8503463 * powI(d2, 4) - 0.005050998 * powI(d2, 5) + 0.0083572073 * powI(d2, 6);
				// Floors this branch at 124 seconds, so the polynomial cannot dip below that
				// anywhere in its range.
				if (Value < 124) 
                    Value = 124;
			}
			else if (centuries >= -22.91)
			{
				d2 = centuries + 19;
				Value = 10583.6 - 1014.41 * d2 + 33.78311 * powI(d2, 2) - 5.952053 * powI(d2, 3) - 0.1798452 * powI(d2, 4) + 0.022174792 * powI(d2, 5) + 0.0090316521 * powI(d2, 6);
			}
			else
			{
				// Fallback for anything below -22.91 centuries: a plain parabola centred at -0.8.
				d2 = centuries + 0.8;
				Value = 32 * powI(d2, 2) - 20;
			}
			// 1440 minutes times 60 seconds is 86400, so 311.925 seconds becomes about 0.00361
			// days.
			Value = Value / 1440.0 / 60.0;
		}
	}
}
