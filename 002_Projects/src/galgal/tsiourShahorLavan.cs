/*
 * A black-and-white version of the drawing: its own grey gradient brushes are created through the
 * base class's protected constructor, labels are switched off, and the hooks mark circle centres
 * with small black dots. mirvah stays 0 because the protected constructor never sets it and the
 * Bmirvah setter is overridden to do nothing. It can be built fresh or from an existing picture,
 * copying that picture's size, scale and star choices.
 */
using Astronomy;
using yashan = Astronomy.yashan;
using PlaceAstronomy;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace galgal
{
    class tsiourShahorLavan : tsiour
    {
        public override bool Bmirvah { set { } }
        
        /// <summary>
        /// Scales the dot sizes and the dash pen width; field initialisers run before the base
        /// constructor, so the value is already 1 when initialiseBrushes reads it, and later
        /// changes affect only the dots.
        /// </summary>
        public float oviKav = 1;

        public tsiourShahorLavan(int width, int height, double ERETS)
            : base(width, height, ERETS)
        {
        }

        /// <summary>
        /// Copies only the size, ERETS, starCenter and starMetsuyar; tossefetMerkaz and brushes are
        /// not carried over.
        /// </summary>
        public tsiourShahorLavan(tsiour old)
            : base(old.width, old.height, old.ERETS)
        {
            this.starCenter = old.starCenter;
            this.starMetsuyar = old.starMetsuyar;
        }

        protected override void drawString(PointF place, String text, float radIgoul)
        {

        }

        protected Color Gray(int behirut) { return Color.FromArgb(behirut, behirut, behirut); }

        /// <summary>
        /// Returns true, so initialise sets triangular blends on the five LinearGradientBrush
        /// fields created here; the transparent more pen hides the radial lines.
        /// </summary>
        protected override bool initialiseBrushes()
        {
            this.Brum = new LinearGradientBrush(rectangleBrush, Color.DimGray, Color.DarkGray, LinearGradientMode.Vertical);
            this.Bmazalot = new LinearGradientBrush(rectangleBrush, Gray(50), Gray(100), LinearGradientMode.ForwardDiagonal);
            this.Bhakafa = new LinearGradientBrush(new Rectangle(0, 0, 20, 20), Gray(150), Gray(100), LinearGradientMode.ForwardDiagonal);
            this.Bgadol = new LinearGradientBrush(rectangleBrush, Gray(150), Gray(200), LinearGradientMode.ForwardDiagonal);
            this.BrumPnimi = new LinearGradientBrush(rectangleBrush, Gray(12), Gray(70), LinearGradientMode.ForwardDiagonal);
            this.Bempty = Brushes.White;
            this.Bstar = this.Berets = Brushes.Black;
            this.BmazalotKavoua = Brushes.Gray;
            this.more = new Pen(Brushes.Transparent);
            this.dash = new Pen(Brushes.Black, 2 * oviKav);
            return true;
        }

        /// <summary>
        /// Dots are added only when the equant flag is set; Mgadol is marked only when rakHakafa is
        /// off.
        /// </summary>
        protected override void endtsiour(PointF Mgadol, PointF Mhakafa, yashan.kohavYashan star, float yetsiat_merkaz, bool yahid)
        {
            if (!yahid) return;
            if (!rakHakafa) ellipsePoint(Mgadol, star);
            if (yahid) ellipsePoint(Pequant(star), star);
            ellipsePoint(merkaz, star);
        }
        protected override void endMerkury(PointF MGadol, PointF MigulKatan, PointF Mhakafa, yashan.kohavYashan star, float yehida, float gadol, float hakafa)
        {
            ellipsePoint(merkaz, star);
            ellipsePoint(Pequant(star), star);
            if (!rakHakafa)
            {
                ellipsePoint(MigulKatan, star);
                canvas.DrawEllipse(dash, MigulKatan.X - yehida, MigulKatan.Y - yehida, yehida * 2, yehida * 2);
                ellipsePoint(MGadol, star);
            }
            tossefetMerkury(star, yehida, gadol, hakafa);
        }
        /// <summary>
        /// Marks a point at yetsiatMerkaz plus gadol plus hakafa from merkaz along kivunMerkaz,
        /// using the same direction convention as size, and joins it to merkaz with the dashed pen.
        /// </summary>
        protected virtual void tossefetMerkury(yashan.kohavYashan star, float yehida, float gadol, float hakafa)
        {
            if (rakHakafa) return;
            var Rminimally = star.yetsiatMerkaz * ERETS + gadol + hakafa;
            PointF minimaly = new PointF((float)(merkaz.X - Rminimally * cos(star.kivunMerkaz)), (float)(merkaz.Y - Rminimally * sin(star.kivunMerkaz)));
            canvas.DrawLine(dash, merkaz, minimaly);
            ellipsePoint(minimaly, star);
        }

        protected void ellipsePoint(PointF point, double yehida)
        {
            // Dot radius is proportional to yehida, multiplied by a fixed factor and by oviKav.
            ellipse((float)yehida * 0.1608036f * oviKav, Brushes.Black, point);
        }
        /// <summary>
        /// Dot size is based on the eccentricity: half of it for the Moon, half of
        /// meanYetsiatMerkaz for Mercury (which requires the star to be a mercuryYashan), and the
        /// full value otherwise. For example, a yetsiatMerkaz of 5 at ERETS 2 gives a dot radius of
        /// about 1.6 pixels.
        /// </summary>
        protected void ellipsePoint(PointF point, yashan.kohavYashan star)
        {
            switch (star.sug)
            {
                case planets.Moon: ellipsePoint(point, star.yetsiatMerkaz * ERETS / 2); break;
                case planets.Merkury: ellipsePoint(point, ((star as yashan.mercuryYashan).meanYetsiatMerkaz) * ERETS / 2); break;
                default: ellipsePoint(point, star.yetsiatMerkaz * ERETS); break;
            }
        }
    }
}
