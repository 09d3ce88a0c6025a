/*
 * Marks epicycle and deferent-center positions as dots instead of drawing circles. In the sun's
 * hakafa mode these points are larger and numbered with a running counter. tsayer_galgal sets the
 * shared gadol flag and then calls endtsiour, which reads it to size and label the deferent-center
 * dot.
 */
using System;
using System.Drawing;
using Astronomy;
using Astronomy.yashan;
using Degrees;

namespace galgal
{
    class tsiourBetsa : tsiourKav
    {
        
        public tsiourBetsa(tsiour old) : base(old)
        {
        }//constructor for others' fields

        /// <summary>
        /// Set by tsayer_galgal before endtsiour reads it.
        /// </summary>
        bool gadol;
        /// <summary>
        /// Starts at -1 so the first numbered point shows 0. In this class it is only incremented.
        /// </summary>
        int t = -1;

        protected override bool mehak
        {
            get
            {
                return mirvah>0;
            }
        }



        protected override void tsayer_galgal(float radius, float ovi, kohavYashan star, float yetsiat_merkaz, bool yahid, double lonkatan, double maslulnahon)
        {
            PointF Mgadol = this.Mgadol(star);
            PointF Mhakafa = merkaz + pointHakafa(star);
            gadol = sunYashan.mode == sunYashan.tsura.hakafa;

            if (gadol)
            {
                t++;
                FixeddrawString(Mhakafa, t.ToString(), 10, Brushes.Black);
            }
            // Dot diameter 20 in hakafa mode, 10 otherwise.
            ellipsePoint(Mhakafa, gadol ? 20 : 10);
            if (yahid && !rakHakafa && star.sug == planets.Moon)
                drawEllipse(yetsiat_merkaz, Phakafa, merkaz, star.govah);
            endtsiour(Mgadol, Mhakafa, star, yetsiat_merkaz, yahid);
        }
        protected override void endtsiour(PointF Mgadol, PointF Mhakafa, kohavYashan star, float yetsiat_merkaz, bool yahid)
        {
            if (yahid)
                if (gadol)
                {
                    FixeddrawString(Mgadol, t.ToString(), 10, Brushes.Black);
                    ellipsePoint(Mgadol, 20);
                }
                else ellipsePoint(Mgadol, 10);
        }
        protected override void tsayer_galgal(planets planet, Boolean equant = false)
        {
            if (planet == planets.Merkury)//mercury special
                tsayerMercury(equant);
            else
            {
                kohavYashan star = stars[planet];
                // The epicycle diameter includes the body radius: (godelHakafa + radGuf / ERETS) *
                // 2 * ERETS. The Moon's maslulnahon is negated.
                tsayer_galgal((float)(star.godelGalgal * ERETS), (float)((star.godelHakafa + star.radGuf / star.ERETS) * 2 * ERETS),
                    star, (float)(star.yetsiatMerkaz * ERETS),
                  equant,
                   star.katanLongitude, planet == planets.Moon ? -1 * star.mMaslulnahon : star.mMaslulnahon);
            }
        }
        /// <summary>
        /// Empty, so Mercury's final equant drawing is skipped in this view.
        /// </summary>
        protected override void endMerkury(PointF MGadol, PointF MigulKatan, PointF Mhakafa, kohavYashan star, float yehida, float gadol, float hakafa)
        {
        }
    }
}
