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
            return (days + 1013) % 2711;
        }

        public override string result(date d, int options)
        {
            return new dafYomiBavli(d.days).result(options);
        }
    }
}
