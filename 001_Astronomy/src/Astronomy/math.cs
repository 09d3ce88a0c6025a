using System;

namespace Astronomy
{
	/// <summary>
	/// Defines and implements Math functions in degrees, e.g., sin, cos, tan, asin, acos, atan.
	/// Also define some new functions, e.g., hav
	/// </summary>
	public static class math
	{
        /// <summary> all Math function are in terms of degrees. formula to pass the Math functions, to convert double pass degrees to RAD
        /// </summary>
        public static double sin(double x){return Math.Sin(RAD*x);}
		public static double cos(double x){return Math.Cos(RAD*x);}
		public static double tan(double x){return Math.Tan(RAD*x);}
		public static double asin(double x)
		{
			// Out-of-range input clamps to -90 or 90 degrees instead of NaN.
			if(x<-1) return -90;
			if(x>1) return 90;
			return (Math.Asin(x)/RAD);
		}
		public static double acos(double x)
		{	
		    // Inputs at or beyond ±1 clamp instead of giving NaN; x >= 1 yields 1.0E-14 degrees,
		    // not exactly 0.
		    if(x>= 1.000)return 1.0E-14;
		    if(x<=-1)return 180.00;
		    return Math.Acos(x)/RAD;
		}
		public static double atan(double x){return (Math.Atan(x)/RAD);}
		/// <summary>
		/// Negative input returns 0, not NaN.
		/// </summary>
		public static double sqrt(double x){if(x<0) return 0; return Math.Sqrt(x);}
		public const double RAD = Math.PI/180;
        /// <summary> haversinus = half of versinus. 0.5-0.5cos
        /// </summary>
        public static double hav(double x){return 0.5-0.5*Math.Cos(RAD*x);}

        /// <summary> powI = power int: we can use the root functions in classes.Math(uses real doubles) exept Power(-8,1/3), so we define powI
        /// </summary>
        public static double powI(double x, int y)
        {
            double Pow=1;
            // Repeated multiplication keeps a negative base's sign: powI(-2, 3) = -8.
            for (int i = 0; i < y; i++)Pow *= x;
            return Pow;
        }
    }
}
