/*
 * A degrees type whose text form uses 15 as its divisor and h, m, s plus subscript labels as
 * separators. Any double converts to it implicitly.
 */
namespace Degrees
{
    public class degreesRA:degrees
    {
        public degreesRA(double old)
            : base(old)
        {
        }

        public static implicit operator degreesRA(double d)
        {
            return new degreesRA(d);
        }

        protected override int DiviseValueForString
        {
            get { return 15; }
        }

        protected override string[] separartors
        {
            get { return new string[] { "h", "m", "s", "₃", "₄", "₅", "₆" }; }
        }
    }
}
