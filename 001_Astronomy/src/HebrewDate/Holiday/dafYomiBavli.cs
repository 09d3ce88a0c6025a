/*
 * Maps a day number to a position in the Babylonian Talmud daf yomi cycle. It returns null before
 * the first cycle.
 */
namespace HebrewDate.Holiday
{
    public class dafYomiBavli : dafYomi<masehetGmaraB>
    {
        public dafYomiBavli(int days)
            : base(days)
        {
        }
        protected override int startMassehet
        {
            get { return 2; }
        }
        protected override int? metsaDays(int days)
        {
            if (days < 2075676) return null; // 11.9.1923, first cycle
            // An offset at or above 455 jumps by 9, so 455 maps to 464.
            if (days < 2094590) { int i = (days - 2075676) % 2702; return i < 455 ? i : i + 9; } // to 24.6.1975: Shekalim 13 dapim
            return (days + 1013) % 2711;
        }

        public override string result(date d, int options)
        {
            return new dafYomiBavli(d.days).result(options);
        }
    }
}
