/*
 * A degrees type whose normalization is shifted by 180 so that values are kept in the -180..180
 * range.
 */
namespace Degrees
{
    /// <summary> -180 : 180
    /// </summary>
    public class degreesMinus : degrees
    {
        public degreesMinus(double old) : base(old) { }

        public static implicit operator degreesMinus(double d)
        {
            return (new degreesMinus(d));
        }
        protected override double transform(double old)
        {
            // If base.transform maps into 0..360, then 190 becomes 370, then 10, and 10 − 180 =
            // −170.
            return base.transform(old + 180) - 180;
        }
    }
}
