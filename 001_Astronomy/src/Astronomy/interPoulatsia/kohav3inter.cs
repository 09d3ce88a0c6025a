/*
 * Widens the five-sample interpolation by keeping three five-sample blocks whose centers lie two
 * intervals apart: before, at and after the source time. Before each interpolation, the block
 * nearest the requested time is copied into the inherited Base, and the inherited formula computes
 * the result. A drift of three intervals or more from the middle block moves all three blocks.
 */
using System;
using System.Collections.Generic;

using Degrees;
namespace Astronomy.interPoulatsia
{
    public class kohav3inter : KohavInter 
    {
        const int numInter = 3;
        const int centerInter = 1;
        KohavInter[] Bases = new KohavInter[numInter];

        public kohav3inter(kohavLehet sug)
            : base(sug, true)
        {
            for (int i = 0; i < Bases.Length; i++)
                Bases[i] = pNew(sug.new_kohav(sug.DaysEG + (i - 1) * 2 * sug.intervalInterpoulatsia));
            Bases[0].Base.CopyTo(Base, 0);
        }
        public kohav3inter(kohav3inter makor, double timeEG, PlaceAstronomy.place newPlace)
            : base(makor, timeEG, newPlace)
        {
            // Copies share the same three blocks with their source.
            Bases = makor.Bases;
        }


        public new void bneBase(double time)
        {
            for (int i = 0; i < Bases.Length; i++)
            {
                Bases[i] = (KohavInter)Bases[i].new_kohav((time + (i - 1) * 2 * intervalInterpoulatsia));
                if (i == 0) Bases[i].bneBase(Bases[i].DaysEG);
                else hatemBaseLeaher(Bases[i - 1], Bases[i]);
            }
            DaysEG = time;
        }
        
        /// <summary>
        /// Because blocks sit two intervals apart, the new block's first three samples are the old
        /// block's last three, and only two samples are computed.
        /// </summary>
        public void hatemBaseLeaher(KohavInter old, KohavInter New)
        {
            for (int i = 0; i < New.Base.Length; i++)
                if (i < Base.Length - 2) New.Base[i] = old.Base[i + 2];
                else New.Base[i] = New.Base[i].new_kohav(New.Base[i - 1].DaysEG + intervalInterpoulatsia, New.Base[i].cur_place);
        }

        public override double interPoulatsia(IEnumerable<double> parameters)
        {
            var x = (DaysEG - Bases[centerInter].Base[2].DaysEG) / intervalInterpoulatsia;
            if (Math.Abs(x) >= 3) { bneBase(DaysEG); x = 0; }
            // The expression (int)(x + 3) / 2 maps offsets in [-3, -1) to block 0, [-1, 1) to
            // block 1 and [1, 3) to block 2; for example, x = 1.4 gives 4 / 2 = 2. The chosen
            // block's center then lies within one interval of the requested time, so the base call
            // does not rebuild.
            Bases[(int)(x + 3) / 2].Base.CopyTo(Base, 0);
            return base.interPoulatsia( parameters);
        }
        public override kohav new_kohav(double timeEG, PlaceAstronomy.place cur_place = null)
        {
            return new kohav3inter(this, timeEG, cur_place ?? this.cur_place);
        }
    }
}
