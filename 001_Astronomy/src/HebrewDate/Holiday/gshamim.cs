/*
 * Works out, for a date and place, which of two seasonal prayer wordings apply. It decides from
 * the month counted from Nisan and the day, then maps each flag to a name in holiday.listName.
 * Whether the place is houl changes the rule for the second flag.
 */
using PlaceAstronomy;

namespace HebrewDate.Holiday
{
    public class gshamim : Iholiday
    {

        public bool hazkaratGeshem, shelatGeshem;
        
        public gshamim()
        { }

        public gshamim(date d, place the_place)
        {
            byte hodeshNisan = d.hodeshNisan;
            // This reduces to: month after 7, or month 1 before day 15, or month 7 after day 21.
            // For example, month 7 day 22 gives true and month 1 day 15 gives false.
            hazkaratGeshem = !(hodeshNisan <= 7 && !(hodeshNisan == 1 && d.yom < 15)) || hodeshNisan == 7 && d.yom > 21;
            // Outside houl, the else branch reduces to month after 8 or month 8 after day 6, plus
            // month 1 before day 15.
            if (the_place.houl)
            {
                // The start day is the third entry of tkufatShmuel's day array for the year, plus
                // 59, compared against d.days.
                int tkufatNisan = new tkufot.tkufatShmuel(d.shana, moladot.tirgum.None, 0).day[2] + 59;
                shelatGeshem = hodeshNisan > 7 && tkufatNisan <= d.days || hodeshNisan == 1 && d.yom < 15;
            }
            else
                shelatGeshem = !(hodeshNisan <= 8 && !(hodeshNisan == 8 && d.yom > 6)) || hodeshNisan == 1 && d.yom < 15;
        }


        public string stringhazkara
        {
            get { return hazkaratGeshem ? holiday.listName[hagim.mashivHaroua] : holiday.listName[hagim.MoridHatal]; }

        }

        public string stringSheela
        {
            get { return shelatGeshem ? holiday.listName[hagim.BarehAlenu] : holiday.listName[hagim.barhenu]; }
        }

        public string result(date d, int options)
        {
            // The fields of this instance are ignored; a new gshamim is built for place.fix_place.
            // Options 0 gives the hazkara name and any other value gives the sheela name.
            gshamim Gshamim = new gshamim(d, place.fix_place);
            return options == 0 ? Gshamim.stringhazkara : Gshamim.stringSheela;
        }
    }
}
