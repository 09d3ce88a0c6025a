/*
 * Converts a day count into a sidereal angle: it shifts the count to days since J2000 (JD
 * 2451545), forms Julian centuries T, and evaluates a cubic polynomial in T.
 */
namespace Astronomy
{
   class zmanSiderali
   {
      Degrees.degreesRA pValue;
      public zmanSiderali(double days_grinich)
      {
         decimal T=((decimal)days_grinich + 347997.5m - 2451545M)/36525;
         decimal GMST = 280.46061837m + 360.98564736629m * ((decimal)days_grinich + 347997.5m - 2451545M) + 0.000387933m * T * T - T * T * T / 38710000m;
         Value = (Degrees.degreesRA)(double)GMST;
      }

      public Degrees.degreesRA Value { get => pValue; set => pValue=value; }
   }
}
