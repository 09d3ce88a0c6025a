using System;
using Astronomy;
using PlaceAstronomy;

namespace moladot
{
    /// <summary>
    /// מתרגם זמן מולד או תקופה (ימים משעה 18:00, בזמן ממוצע של ירושלים) לשעון המבוקש
    /// </summary>
    public class MetargemMoladot
    {
        /// <summary>
        /// ההפרש בימים שיש להוסיף לזמן הגולמי
        /// </summary>
        public double hamaraShaonRagil(double time, tirgum Tirgum, double timeShaonezor, place cur_place, Isun theSun)
        {
            // Result is in days. -0.25 is six hours, and every 15° of longitude from JM adds 1/24
            // day. Ezrahi takes the zone times 15°, e.g. zone 2 gives 30°. A null place falls back
            // to fix_place.
            if (Tirgum == tirgum.None) return 0;
            if (cur_place == null) cur_place = place.fix_place;
            double oreh = Tirgum == tirgum.Ezrahi ? cur_place.ezor(timeShaonezor) * 15 : cur_place.oreh;
            double hamara = -0.25 + (oreh - place.JM.oreh) / 360;
            if (Tirgum != tirgum.HatsotAmiti) return hamara;
            double days = time + hamara - cur_place.oreh / 360;
            kohav sun = (theSun ?? new Astronomy.Pashut.sun()).new_kohav(days, cur_place);
            // Adds the sun's mean minus RA, wrapped into [-180, 180) degrees, then turned into
            // days.
            return hamara + ((sun.mean - (double)sun.RA + 540) % 360 - 180) / 360;
        }
    }
}
