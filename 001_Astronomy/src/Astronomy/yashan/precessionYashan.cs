/*
 * Precession grows linearly from a fixed start, adding 1 for every 36500 days; 36500 days raise
 * Value by exactly 1.
 */
using Degrees;
using PlaceAstronomy;

namespace Astronomy.yashan
{
    public class precessionYashan
    {
        public precessionYashan(double days_grinich_ephemric)
            :base()
        {
            Value = 321.0322222 + days_grinich_ephemric / 36500;
        }

        public readonly double Value;

        /// <summary> just to enable put in double.
        /// </summary>
        public static implicit operator double(precessionYashan This) { return This.Value; }
    }
}
