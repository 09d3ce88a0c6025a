/*
 * Black-and-white line drawing of each planet's deferent, epicycle and, for Mercury, the extra
 * small circles, using dashed colored pens. tsayer_galgal picks one of two layouts. In rakHakafa
 * mode the deferent is drawn around merkaz with the small eccentric circles. Otherwise it is drawn
 * at the planet's deferent center. The epicycle and equant follow through endtsiour.
 * initialiseBrushes must create the pens before any drawing call.
 */
using System;
using System.Drawing;
using Astronomy;
using Astronomy.yashan;
using Degrees;
using System.Windows.Forms;

namespace galgal
{
    class tsiourKav : tsiourShahorLavan
    {
        protected Pen Phakafa;
        protected Pen Phakafa2;
        protected Pen Pgadol;
        protected Pen Pmazalot1;
        protected Pen Pmazalot2;

        public tsiourKav(int width, int height, double ERETS) : base(width, height, ERETS)
        {
        }
        /// <summary>
        /// Copies size, scale, center star and highlighted star from another drawing.
        /// </summary>
        public tsiourKav(tsiour old) : base(old.width, old.height, old.ERETS)
        {
            starCenter = old.starCenter;
            starMetsuyar = old.starMetsuyar;
        }//constructor for others' fields
        protected override bool initialiseBrushes()
        {
            Bempty = Brushes.White;
            Bstar = Berets = Brushes.Black;
            Phakafa = new Pen(Color.Blue);
            Pgadol = new Pen(Color.Red);
            dash = new Pen(Brushes.Orange);
            Phakafa2 = new Pen(Color.Purple);
            Pmazalot1 = new Pen(Brushes.Purple);
            Pmazalot2 = new Pen(Brushes.DimGray, 3);
            // Four pens share one 5-on, 2-off dash pattern. Pmazalot1 and Pmazalot2 stay solid.
            Phakafa2.DashPattern = Pgadol.DashPattern = Phakafa.DashPattern = dash.DashPattern = new float[] { 5F, 2F };
            return false;
        }
        protected override void tsayer_galgal(float radius, float ovi, kohavYashan star, float yetsiat_merkaz, bool yahid, double lonkatan, double maslulnahon)
        {
            PointF Mgadol = this.Mgadol(star);
            PointF Mhakafa = merkaz + pointHakafa(star);
            if (rakHakafa)
            {
                drawEllipse(radius, Pgadol, merkaz, star.lonkatanMemerkazo);
                PointF MigulKatan = merkaz + pointHakafa2(star);
                ellipsePoint(MigulKatan, 10);
                if (star.sug == planets.Merkury)
                {
                    PointF MigulKatan2 = MmerkuryIgulKatan(star);
                    // The angle govah - 180 + 360 equals govah + 180.
                    drawEllipse(star.equant * ERETS * 2, Phakafa2, MigulKatan, star.govah - 180 + 360);
                    ellipsePoint(MigulKatan2, 10);
                    drawEllipse(star.equant * ERETS, Phakafa2, MigulKatan2, star.govah * 2 - star.mean - 180 + 360);
                }
                else drawEllipse(yetsiat_merkaz, Phakafa2, MigulKatan, star.govah - 180 + 360);
            }
            else drawEllipse(radius, Pgadol, Mgadol, star.lonkatanMemerkazo);
            ellipsePoint(Mhakafa, 10);
            // The sun's epicycle is drawn only when sunYashan is in hakafa mode. Every other
            // planet always gets one.
            if (star.sug != planets.sun || sunYashan.mode == sunYashan.tsura.hakafa)
                drawEllipse(ovi / 2, Phakafa, Mhakafa, maslulnahon);
            // For the Moon alone, the eccentric circle is drawn around merkaz.
            if (yahid && !rakHakafa && star.sug == planets.Moon)
                drawEllipse(yetsiat_merkaz, Phakafa, merkaz, star.govah);
            endtsiour(Mgadol, Mhakafa, star, yetsiat_merkaz, yahid);
        }
        protected override void tsayer_Mazalot(double start, Brush brush, int godel)
        {
            Astronomy.yashan.kohavYashan shabtai = stars[planets.Saturn];
            // The zodiac ring lies beyond Saturn: deferent + eccentricity + (godel + 1) epicycle
            // sizes, scaled by ERETS. With godel = 0 that is (godelGalgal + godelHakafa +
            // yetsiatMerkaz) * ERETS.
            float r = (float)((shabtai.godelGalgal + shabtai.godelHakafa * (godel+1) + shabtai.yetsiatMerkaz) * ERETS);
            RectangleF rect = new RectangleF(-r, -r, r * 2, r * 2);
            // The label anchor sits straight above the origin, half an epicycle inside the ring.
            Point point = new Point(0, (int)(-r + shabtai.godelHakafa * ERETS / 2));
            canvas.TranslateTransform(merkaz.X, merkaz.Y);
            // The start offset rotates the whole ring. The loop then adds 30° before each sign, so
            // sign 0 is drawn at 285 + start.
            canvas.RotateTransform((float)(255+start));
            for (int i = 0; i < 12; i++)
            {
                canvas.RotateTransform(30);
                // Signs alternate between the thin purple pen and the thick gray pen.
                canvas.DrawArc(i % 2 == 0 ? Pmazalot1 : Pmazalot2, rect, 105, 30);
                String text = gvulMazalot.name((gvul)i);
                Size s = TextRenderer.MeasureText(text, myFixFont);
                canvas.DrawString(text, myFixFont, Brushes.Black, point.X - s.Width / 2, (point.Y - s.Height/2));
            }
            // Clears the translation and rotation so later drawing is not affected.
            canvas.ResetTransform();
        }
        protected override void tsayerMercury(bool equant)
        {
            Astronomy.yashan.kohavYashan mercury = stars[planets.Merkury];
            // Draws Mercury like any planet first. Its equant-related extras are added only when
            // equant is set.
            tsayer_galgal((float)(mercury.godelGalgal * ERETS), (float)((mercury.godelHakafa + mercury.radGuf / mercury.ERETS) * 2 * ERETS), mercury, (float)(mercury.yetsiatMerkaz * ERETS), equant, mercury.katanLongitude, mercury.mMaslulnahon);
            float hakafa = (float)(mercury.godelHakafa * ERETS);
            float yehida = (float)(mercury.equant * ERETS);
            float gadol = (float)(mercury.godelGalgal * ERETS);
            if (equant)
                endMerkury(Mgadol(mercury), MmerkuryIgulKatan(mercury), merkaz + pointHakafa(mercury), mercury, yehida, gadol, hakafa);
        }
        protected override void tossefetMerkury(kohavYashan star, float yehida, float gadol, float hakafa)
        {
            drawEquant(star);
        }
        protected override void endtsiour(PointF Mgadol, PointF Mhakafa, kohavYashan star, float yetsiat_merkaz, bool yahid)
        {
            // The base ending and the equant are drawn only for a single-planet view.
            if (yahid)
            {
                base.endtsiour(Mgadol, Mhakafa, star, yetsiat_merkaz, yahid);
                drawEquant(star);
            }
        }
        protected override void drawString(PointF place, String text, float radIgoul)
        {
            FixeddrawString(place, text,radIgoul,Brushes.Black);
        }
    }
}
