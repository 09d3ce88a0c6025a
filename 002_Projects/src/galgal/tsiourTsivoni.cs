/*
 * Color drawing mode. initialiseBrushes fills the inherited brushes with gradients and solid
 * colors, and the ending hooks add the equant. For Mercury, a brown circle is added around merkaz.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace galgal
{
    class tsiourTsivoni : tsiour
    {
        Pen PgvoulMerkury;
        public tsiourTsivoni(int width, int height, double ERETS) : base(width, height, ERETS)
        {
            // mirvah = 1 is set only by this constructor. The copy constructor leaves it at its
            // inherited value.
            mirvah = 1;
        }
        public tsiourTsivoni(tsiour old) : base(old.width, old.height, old.ERETS)
        {
            starCenter = old.starCenter;
            starMetsuyar = old.starMetsuyar;
        }
        protected override bool initialiseBrushes()
        {
            Brum = new LinearGradientBrush(rectangleBrush, Color.DimGray, Color.DarkGray, LinearGradientMode.Vertical);
            Bmazalot = new LinearGradientBrush(rectangleBrush, Color.Blue, Color.DeepSkyBlue, LinearGradientMode.ForwardDiagonal);
            LinearGradientBrush hakafaBrush = new LinearGradientBrush(new Rectangle(0, 0, 20, 20),Color.Red, Color.DarkRed, LinearGradientMode.ForwardDiagonal);
            // A two-point linear blend from the start color to the end color.
            hakafaBrush.Blend = new Blend { Factors = new float[] { 0, 1 }, Positions = new float[] { 0, 1 } };
            Bhakafa = hakafaBrush;
            Bgadol = new LinearGradientBrush(rectangleBrush, Color.Green, Color.LimeGreen, LinearGradientMode.ForwardDiagonal);
            BrumPnimi = new LinearGradientBrush(rectangleBrush, Color.Purple, Color.MediumPurple, LinearGradientMode.ForwardDiagonal);
            Bempty = Brushes.Aqua;
            Bstar =  Brushes.Plum;
            Berets = Brushes.Maroon;
            BmazalotKavoua = Brushes.Peru;
            more = new Pen(Color.DarkSalmon, 3);
            dash = new Pen( Brushes.Blue);
            dash.DashPattern = new float[] { 5F, 5F };
            PgvoulMerkury = new Pen(Color.Brown, 2);
            // Returns true, unlike the other drawing modes shown.
            return true;
        }

        protected override void endtsiour(PointF Mgadol, PointF Mhakafa, Astronomy.yashan.kohavYashan star, float yetsiat_merkaz, bool yahid)
        {
            // The equant is drawn only when a single planet is shown.
            if (yahid) drawEquant(star);
        }

        protected override void endMerkury(PointF Mgadol, PointF MigulKatan, PointF Mhakafa, Astronomy.yashan.kohavYashan star, float yehida, float gadol, float hakafa)
        {
            // The circle's size is the deferent size scaled by 55.5666…/60, less the epicycle
            // size. For gadol = 60 it is 55.5667 - hakafa.
            drawEllipse(gadol * 55.56666666666667 / 60 - hakafa, PgvoulMerkury, merkaz);
            drawEquant(star);
        }
    }
}
