/*
 * Base class for the inner planets in the older geometric model. It makes mean advance with the
 * sun's base_sun and mahal_sun, and replaces matsavHakafa with a two-tilt version. One tilt uses
 * inclination_katan and the other uses the subclass's inclinationSlant, with the argument offset
 * by tossefetMSRhakafa in opposite ways for each.
 */
using PlaceAstronomy;

namespace Astronomy.yashan
{
    public abstract class kohavPnimiYashan : kohavYashan
    {
        protected kohavPnimiYashan(double time, planets sug, place cur_place) : base(time, sug, cur_place) { }
        protected override double Base { get { return base_sun; } }
        protected override double mahalah { get { return mahal_sun; } }

        protected abstract int tossefetMSRhakafa { get; }
        protected abstract double inclinationSlant { get; }

        protected override coordinate3D matsavHakafa(Degrees.degrees malro)
        {
            double netiatHatoarimAkbar = netiatHakafa(malro + 90 - tossefetMSRhakafa, inclination_katan[numStar]);
            double netiatHatoarimKatan = netiatHakafa(malro + tossefetMSRhakafa, inclinationSlant);
            double totsaa = math.acos(math.sin(netiatHatoarimAkbar) * math.sin(netiatHatoarimKatan));
            double mishlim = math.asin(math.cos(netiatHatoarimAkbar) / math.sin(totsaa));
            Degrees.degrees baderech = (Degrees.degrees)(-math.atan(math.tan(180 - mishlim) * math.sin(netiatHatoarimKatan)));
            // A negative first tilt reflects baderech to 180 − baderech, placing it in the other
            // half-turn.
            if (netiatHatoarimAkbar < 0) baderech = (Degrees.degrees)(180 - baderech);
            Degrees.degrees dederech = (Degrees.degrees)(90 - baderech);
            double netiyatAyin = math.atan(math.tan(netiatHatoarimKatan) / math.sin(baderech));
            // atan(tan x) returns one half-turn only; adding 180 when dederech lies strictly
            // between 90 and 270 restores the right quadrant. The same test is repeated on the
            // final baderech below.
            baderech = (Degrees.degrees)(mMaslulnahon + 45 - totsaa / 2 - ((math.atan(math.cos(netiyatAyin) * math.tan(dederech)) + (!(dederech > 90 && dederech < 270) ? 0 : 180))));
            return new coordinate3D(
                (Degrees.degrees)(math.atan(math.cos(netiyatAyin) * math.tan(baderech)) + (!(baderech > 90 && baderech < 270) ? 0 : 180) + dederech),
            (Degrees.degreesMinus)math.asin(math.sin(netiyatAyin) * math.sin(baderech)),
            star_katan[numStar]
            );
        }
    }
}
