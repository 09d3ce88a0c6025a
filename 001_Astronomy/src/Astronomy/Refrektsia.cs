/*
 * Maps an angle rumT to a correction. The result is zero below −1.84429; above that, rumT is
 * clamped and fed to a piecewise degree-six polynomial up to 81.5, with a linear tail up to 90,
 * and the result is scaled by the air's pressure and temperature.
 */
using Astronomy;

namespace Astronomy
{
    class Refrektsia
    {
        public double Value { get; private set; }
        public Refrektsia(double rumT, mezegAvir tahazit)
        {
            double refraktsiaDakot = 0;
            // Below this cutoff the result is zero and the weather values are not read.
            if (rumT < -1.84429)
            {
                Value = 0;
                return;
            }

            #region לא עובר מחלקה ולכן לא צירחך להפוך למערך (כל ההיטלים)
            // Inputs between −1.84429 and −0.84429 are held at −0.84429, so that whole range gets
            // the polynomial's value at its lower end.
            if (rumT < -0.84429) rumT = -0.84429;
            if (rumT < 4.25)
                refraktsiaDakot = -0.000665592214104227 * math.powI(rumT, 6) + 0.00816794976332551 * math.powI(rumT, 5)
                    - 0.0265459710441285 * math.powI(rumT, 4) - 0.125459085427851 * math.powI(rumT, 3)
                    + 1.6423402150611 * math.powI(rumT, 2) - 8.67135680102827 * rumT + 28.9333515708768;
            else if (rumT < 18.3)
                refraktsiaDakot = 0.00000207103472461 * math.powI(rumT, 6) - 0.00016097706076478 * math.powI(rumT, 5)
                    + 0.00525538034244715 * math.powI(rumT, 4) - 0.0939533542251417 * math.powI(rumT, 3)
                    + 1.00665342403741 * math.powI(rumT, 2) - 6.65834860979082 * rumT + 26.6920688523313;
            else if (rumT < 81.5)
                refraktsiaDakot = 0.0000000002873335 * math.powI(rumT, 6) - 0.00000009899258693 * math.powI(rumT, 5)
                    + 0.00001389362210874 * math.powI(rumT, 4) - 0.00102273059274621 * math.powI(rumT, 3)
                    + 0.04231609698868319 * math.powI(rumT, 2) - 0.9844158205289339 * rumT + 11.7133604823261;
            else
                refraktsiaDakot = 1.0 / 60 * (90 - rumT);
            #endregion

            // The factor 283·pressure/1010/(273+temperature) equals 1 at pressure 1010 and
            // temperature 10, and the result is then divided by 60. For example, rumT = 0 gives
            // 28.9333 from the first polynomial, so Value ≈ 0.4822 under those conditions.
            Value = refraktsiaDakot * 283 * tahazit.pressure / 1010 / (273 + tahazit.temperature) / 60;
        }

    }
}
