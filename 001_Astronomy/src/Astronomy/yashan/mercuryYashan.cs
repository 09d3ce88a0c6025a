/*
 * Computes the Mercury-specific parts of a planet model built on kohavPnimiYashan: the constructor
 * passes planets.Merkury to the base, and the overrides supply an eccentricity and its direction
 * from the star_fizi and star_equant tables, a linear mean motion, and constants for the base's
 * hooks. hashevOreh chains trig steps that turn mean and govah into mMaslulnahon, katanLongitude,
 * katanDitance and lonkatanMemerkazo, so it relies on mEmtsamaslul and those tables.
 */
using System;
using Astronomy.yashan;
using System.ComponentModel;
using Degrees;

namespace Astronomy.yashan
{
    public class mercuryYashan:kohavPnimiYashan
    {
        public mercuryYashan(double time, PlaceAstronomy.place cur_place)
            : base(time, planets.Merkury, cur_place)
        {
        }

        public override kohav new_kohav(double timeEG, PlaceAstronomy.place cur_place = null)
        {
            // Makes a model of the same planet at another time; a null place falls back to this
            // instance's place.
            return new mercuryYashan(timeEG, cur_place ?? this.cur_place);
        }

        public override double yetsiatMerkaz
        {
            get 
            {
                // Law-of-sines ratio scaled by the gap between the two table entries and by
                // godelGalgal; it reads index 0 whatever numStar is.
                return math.sin(180d - (govah - mean)) / math.sin(kivunMerkaz - govah) * (kohavYashan.star_fizi[0] - kohavYashan.star_equant[0]) * godelGalgal;
            }
        }

        public override degrees kivunMerkaz
        {
            get
            {
                return math.atan(math.sin(govah - mean) / (((kohavYashan.star_fizi[0] / kohavYashan.star_equant[0])) + math.cos(govah - mean))) + govah;
            }
        }

        public override degrees mEmtsamaslul
        {
            // Linear in DaysEG: 303.425 at day 0, rising about 3.1067 per day, so 10 days gives
            // about 334.49.
            get { return 303.425429513591+(DaysEG)*3.10669904299554; }
        }
        [DisplayName("יציאת  מרכז ממוצעת")]
        [Description("מרחק מרכז המניע הממוצע, מרחק מרכז העיגול הקטן")]
        [Category("גלגלים")]
        public virtual double meanYetsiatMerkaz
        {
            get
            {
                return kohavYashan.star_fizi[numStar] * godelGalgal;
            }
        }

        protected override void hashevOreh()
        {
            double F = mean - govah;
            double D = kohavYashan.star_fizi[numStar] - kohavYashan.star_equant[numStar];
            // H, C, I, O, P and Q each use values from the lines before them, so these steps must
            // stay in this order.
            double H = math.atan(math.sin(-F) / (D / kohavYashan.star_equant[0] + math.cos(-F)));
            double C = math.sin(F + 180d) * kohavYashan.star_equant[0] / math.sin(H);
            double I = F - H;
            double O = math.asin(math.sin(I) * C);
            double P = math.sin(180 - I - O) / math.sin(I);
            double Q = math.atan(math.sin(F) / (math.cos(F) + P / kohavYashan.star_equant[numStar]));
            mMaslulnahon = mEmtsamaslul + Q;
            katanLongitude = mean - Q;
            katanDitance = math.sin(F) / math.sin(Q) * kohavYashan.star_equant[numStar];
            lonkatanMemerkazo = mean + O;
        }
        
        protected override int tossefetMSRhakafa
        {
            get
            {
                return 180;
            }
        }

        protected override double inclinationSlant
        {
            get
            {
                return 7;
            }
        }

        protected override degreesMinus hashevRohavHakafa(double malro)
        {
            // Negates the absolute value, so this hook never returns a positive value, whatever
            // sign the base gives.
            return -Math.Abs(base.hashevRohavHakafa(malro));
        }
    }
}
