/*
 * Draws a schematic of the seven planets' circles onto an off-screen bitmap, scaling every model
 * length to pixels by ERETS. Construction fills the stars dictionary with one star object per
 * planet at time 0, creates the bitmap and its Graphics, and may reshape the gradient brushes.
 * Each refresh replaces every star for the given time, optionally clears the bitmap, recomputes
 * the centre point, then draws either only starMetsuyar's circles or the two zodiac rings plus
 * every planet, and finally the earth dot. Circles are built from filled disks painted from
 * largest to smallest, each rotated through canvas transforms that are reset straight afterwards.
 * The two static switches are shared by every instance and change where the circle centres are
 * placed.
 */
using Astronomy;
using yashan = Astronomy.yashan;
using PlaceAstronomy;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace galgal
{
    class tsiour
    {
        #region external parameters

        /// <summary>
        /// Static, so setting it changes the next refresh of every instance; pointHakafa,
        /// MmerkuryIgulKatan, Pequant, drawEquant and both drawing routines read it.
        /// </summary>
        private static bool _rakHakafa = false;
        // if false, the graphic shape shows rahok hakafa and gadol.
        // else, the graphic shows goel, mahalach meubatz and "beuka". 
        public static bool rakHakafa
        {
            get { return _rakHakafa; }
            set { _rakHakafa = value; }
        }

        /// <summary>
        /// Static and shared by all instances; every check that reads it also excludes the Moon,
        /// and the drawing routines only test it when rakHakafa is true.
        /// </summary>
        private static bool _hakafaKtana = false;
        // determines the deferent for  the moon and mercury
        public static bool hakafaKtana
        {
            get { return _hakafaKtana; }
            set { _hakafaKtana = value; }
        }

        #endregion external parameters
        #region class representation

        /// <summary>
        /// All drawing goes to this bitmap through canvas; changeSize disposes it and creates a new
        /// one, so callers should read it again after a resize.
        /// </summary>
        public Bitmap daf { get; protected set; }
        /// <summary>
        /// When not None, refresh draws only this star's circles with the equant flag set, skipping
        /// the zodiac rings and the other planets.
        /// </summary>
        public planets starMetsuyar { get; set; } // the star in the center of the picture

        public int width { get; protected set; }
        public int height { get; protected set; }
        /// <summary>
        /// Pixels per model unit: every model distance is multiplied by it, and it also sets the
        /// earth dot radius and the label font size; changeRange recomputes it.
        /// </summary>
        public double ERETS { get; protected set; }
        /// <summary>
        /// mirvah is the width in pixels of the Bempty border that the six-argument ellipse paints
        /// around each ring before filling it smaller by that amount.
        /// </summary>
        public virtual bool Bmirvah { set { mirvah = value ? 1 : 0; } }

        /// <summary>
        /// When not None, checkCenter moves merkaz so that this star, rather than the earth, sits
        /// in the middle of the bitmap.
        /// </summary>
        public planets starCenter { get; set; }
        /// <summary>
        /// Pixel position of the earth and the origin for every offset computed by pointStar,
        /// pointHakafa, size and the rest; checkCenter rebuilds it on each refresh.
        /// </summary>
        public PointF merkaz;
        public PointF merkazOmed;
        public Size tossefetMerkaz { get; set; }

        public Brush Bempty { get; set; } // Brush of the Far possibility
        public Brush Berets { get; set; } // Earth Brush
        public Brush Brum { get; set; } // Brush of the Rahok deferent
        public Brush BrumPnimi { get; set; } // Brush of the internal Rahok deferent
        public Brush Bhakafa { get; set; } // Brush of the Hakafa
        public Brush Bgadol { get; set; } // Brush of the Gadol
        public Brush Bmazalot { get; set; } // Brush of the Mazalot
        public Brush BmazalotKavoua { get; set; } // Brush of the still Mazalot
        public Brush Bstar { get; set; } // Brush of stars

        #endregion class representation
        #region class members

        protected Graphics canvas;
        protected Pen more;
        protected Pen dash;

        protected static double RAD = Math.PI / 180;

        static tsiour()
        {
            yashan.kohavYashan.hashpaatOrehRohav = false;
            yashan.sunYashan.godelMatimLaaherim = true;
        }

        protected double cos(double x) { return Math.Cos(x * RAD); }
        protected double sin(double x) { return Math.Sin(x * RAD); }

        /// <summary>
        /// Example: an 800 by 600 bitmap, starCenter None and tossefetMerkaz (10, -5) give
        /// merkazOmed (400, 300) and merkaz (410, 295); with a star centred, its position is added
        /// in reverse (longitude plus 180) so the star lands on the middle.
        /// </summary>
        private void checkCenter()
        {
            if (starCenter != planets.None) merkazOmed = new PointF(width / 2, height / 2) + pointStar(stars[starCenter], 180);
            else merkazOmed = new PointF(width / 2, height / 2);
            merkaz = merkazOmed + tossefetMerkaz;
        }
        /// <summary>
        /// Replaces every value with a star computed for time while leaving the keys unchanged, so
        /// the planet set and order stay as initialise made them.
        /// </summary>
        private void takePlaceOfStars(double time)
        {
            for (int i = 0; i < stars.Count; i++)
            {
                var planet = stars.Keys.ElementAt(i);
                stars[planet] = yashan.kohavYashan.newStar(planet, time);
            }
        }

        /// <summary>
        /// initialise adds Saturn first and the Moon last and never adds None; refresh paints the
        /// stars in enumeration order, so later ones are drawn over earlier ones.
        /// </summary>
        protected Dictionary<planets, yashan.kohavYashan> stars = new Dictionary<planets, yashan.kohavYashan>();
        protected int mirvah = 0;

        /// <summary>
        /// Maps 0 to None and 1 to 7 to the planets in the order shown; any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static planets intToStar(int i)
        {
            switch (i)
            {
                case 0: return planets.None;
                case 1: return planets.Moon;
                case 2: return planets.Merkury;
                case 3: return planets.Venus;
                case 4: return planets.sun;
                case 5: return planets.Mars;
                case 6: return planets.Jupiter;
                case 7: return planets.Saturn;
                default: throw new IndexOutOfRangeException();
            }
        }

        #endregion class members
        #region default c-tors

        /// <summary>
        /// For subclasses: the virtual initialiseBrushes must create all brushes and pens, and its
        /// result is passed on as linearGradient, so returning true requires all five
        /// gradient-shaped brushes to be LinearGradientBrush. mirvah stays 0 here, unlike the
        /// public constructors.
        /// </summary>
        protected tsiour(int width, int height, double ERETS)
        {
            this.initialise(initialiseBrushes(), width, height, ERETS);
        }

        #endregion default c-tors
        #region c-tors

        /// <summary>
        /// Plain-brush overload: sets mirvah to 1 so rings get a border, and leaves the brushes
        /// unchanged.
        /// </summary>
        public tsiour(int width, int height, double ERETS,
            Brush Bempty, Brush Berets, Brush Brum, Brush BrumPnimi,
            Brush Bhakafa, Brush Bgadol, Brush Bmazalot, Brush BmazalotKavoua, Brush Bstar,
            Pen more, Pen dash
            )
        {
            this.Bempty = Bempty;
            this.Berets = Berets;
            this.Brum = Brum;
            this.BrumPnimi = BrumPnimi;
            this.Bhakafa = Bhakafa;
            this.Bgadol = Bgadol;
            this.Bmazalot = Bmazalot;
            this.BmazalotKavoua = BmazalotKavoua;
            this.Bstar = Bstar;
            this.more = more;
            this.dash = dash;
            mirvah = 1;
            this.initialise(false, width, height, ERETS);
        }
        /// <summary>
        /// Gradient overload: the brushes are kept as given, and initialise then reshapes the five
        /// LinearGradientBrush blends.
        /// </summary>
        public tsiour(int width, int height, double ERETS,
            Brush Bempty, Brush Berets, LinearGradientBrush Brum, LinearGradientBrush BrumPnimi,
            LinearGradientBrush Bhakafa, LinearGradientBrush Bgadol, LinearGradientBrush Bmazalot, Brush BmazalotKavoua, Brush Bstar,
            Pen more, Pen dash
            )
        {
            this.Bempty = Bempty;
            this.Berets = Berets;
            this.Brum = Brum;
            this.BrumPnimi = BrumPnimi;
            this.Bhakafa = Bhakafa;
            this.Bgadol = Bgadol;
            this.Bmazalot = Bmazalot;
            this.BmazalotKavoua = BmazalotKavoua;
            this.Bstar = Bstar;
            this.more = more;
            this.dash = dash;
            mirvah = 1;
            this.initialise(true, width, height, ERETS);
        }

        #endregion c-tors

        /// <summary>
        /// Only the constructors call this; a second call would throw because the planet keys
        /// already exist in stars.
        /// </summary>
        private void initialise(bool linearGradient, int width, int height, double ERETS)
        {
            for (int i = 7; i > 0; i--)
            {
                var planet = intToStar(i);
                stars.Add(planet, yashan.kohavYashan.newStar(planet, 0));
            }
            starMetsuyar = starCenter = planets.None;
            this.width = width;
            this.height = height;
            this.ERETS = ERETS;

            this.daf = new Bitmap(width, height);
            this.canvas = Graphics.FromImage(daf);
            // A triangular blend with focus 0.5 puts the end colour in the middle of each gradient
            // band, with the start colour at both edges; the second argument scales the peak, so
            // Brum's 0.6 comes out stronger than the rest.
            if (linearGradient)
            {
                (Bgadol as LinearGradientBrush).SetBlendTriangularShape(0.5f, 0.5f);
                (Bmazalot as LinearGradientBrush).SetBlendTriangularShape(0.5f, 0.5f);
                (Bhakafa as LinearGradientBrush).SetBlendTriangularShape(0.5f, 0.5f);
                (Brum as LinearGradientBrush).SetBlendTriangularShape(0.5f, 0.6f);
                (BrumPnimi as LinearGradientBrush).SetBlendTriangularShape(0.5f, 0.5f);
            }
        }


        #region functions

        protected Font myFixFont = new Font("Arial", 9, FontStyle.Regular);

        protected Rectangle rectangleBrush = new Rectangle(0, 0, 50, 50);
        /// <summary>
        /// Base version always throws, so the protected constructor works only for subclasses that
        /// override it.
        /// </summary>
        protected virtual bool initialiseBrushes() { throw new ArgumentNullException(); }

        #region refresh

        /// <summary>
        /// The order matters: stars must be updated before checkCenter uses their positions, and
        /// the earth dot is drawn last so nothing covers it.
        /// </summary>
        internal void refresh(double time)
        {
            takePlaceOfStars(time);
            // Subclasses can return false from mehak to draw over the previous frame without
            // clearing.
            if (mehak) canvas.FillRectangle(Bempty, 0, 0, width, height);
            checkCenter();
            if (starMetsuyar != planets.None) tsayer_galgal(starMetsuyar, true);
            else
            {
                // The fixed ring (start 0, band index 2) is drawn first and is larger; the ring
                // turned by the precession value (band index 1) is drawn inside and over it. The
                // precession object is passed where a double is expected, so it converts
                // implicitly.
                tsayer_Mazalot(0, BmazalotKavoua, 2);
                tsayer_Mazalot(new yashan.precessionYashan(time), Bmazalot, 1);
                foreach (var star in stars.Keys) tsayer_galgal(star);
            }
            // Earth dot radius equals ERETS but is never under 2 pixels.
            var dotRadius = Math.Max(2, (float)ERETS);
            ellipse(dotRadius, Berets, merkaz);
            drawString(merkaz, "ארץ", dotRadius);
        }

        /// <summary>
        /// Ring radii come from Saturn's sizes. Example: godelGalgal 10, godelHakafa 1,
        /// yetsiatMerkaz 0.5, ERETS 2 and godel 1 give an outer radius (10+2+0.5)×2 = 25, labels at
        /// y = −25 + 1 = −24 and a border circle at (10+1+0.5)×2+1 = 24.
        /// </summary>
        protected virtual void tsayer_Mazalot(double start, Brush brush, int godel)
        {
            var star = stars[planets.Saturn];
            float Rmazalot = (float)((star.godelGalgal + star.godelHakafa * (godel + 1) + star.yetsiatMerkaz) * ERETS);
            RectangleF rect = new RectangleF(-Rmazalot, -Rmazalot, Rmazalot * 2, Rmazalot * 2);
            Point point = new Point(0, (int)(-Rmazalot + star.godelHakafa * ERETS / 2.0));
            // Filled through the rotating overload so a gradient brush turns with start.
            ellipse(Rmazalot, brush, merkaz, start);
            canvas.TranslateTransform(merkaz.X, merkaz.Y);
            // Rotations add up: with the extra 30° at the top of each pass, pie i is drawn at 255
            // + start + 30×(i+1) degrees, so the 12 sectors cover the full circle.
            canvas.RotateTransform((float)(255.0 + start));
            using var pen = new Pen(Brushes.Black, 2);
            for (int i = 0; i < 12; i++)
            {
                canvas.RotateTransform(30);
                canvas.DrawPie(pen, rect, 105, 30);
                var mazal = gvulMazalot.name((gvul)i);
                var size = TextRenderer.MeasureText(mazal, myFixFont);
                canvas.DrawString(mazal, myFixFont, Brushes.White, point.X - size.Width / 2, point.Y - size.Height / 2);
            }
            // The border goes one pixel outside the inner edge of the band, which is one
            // godelHakafa thinner than the filled disk.
            Rmazalot = (float)((star.godelGalgal + star.godelHakafa * godel + star.yetsiatMerkaz) * ERETS) + 1;
            rect = new RectangleF(-Rmazalot, -Rmazalot, Rmazalot * 2, Rmazalot * 2);
            canvas.DrawEllipse(pen, rect);
            canvas.ResetTransform();
        }

        /// <summary>
        /// Mercury has its own routine; for the other planets the band width ovi is twice
        /// godelHakafa plus the body radius, all in pixels, and the Moon's mMaslulnahon is negated.
        /// The planet disk and its name are drawn afterwards for every planet.
        /// </summary>
        protected virtual void tsayer_galgal(planets planet, bool equant = false)
        {
            if (planet == planets.Merkury) tsayerMercury(equant);
            else
            {
                var star = stars[planet];
                tsayer_galgal((float)(star.godelGalgal * ERETS), (float)((star.godelHakafa + star.radGuf / star.ERETS) * 2 * ERETS), star,
                    (float)(star.yetsiatMerkaz * ERETS), equant, star.katanLongitude, (planet == planets.Moon ? -1 : 1) * star.mMaslulnahon);
            }
            // Body radius converted to pixels as in ovi, but never under 2.
            var starRadius = (float)Math.Max(stars[planet].radGuf / stars[planet].ERETS * ERETS, 2);
            ellipse(starRadius, Bstar, merkaz + pointStar(stars[planet]));
            drawString(merkaz + pointStar(stars[planet]), stars[planet].name, starRadius);
        }

        /// <summary>
        /// Called for every planet except Mercury. The layers depend on rakHakafa: when it is
        /// false, an outer disk around merkaz, a disk around the eccentric centre Mgadol, the small
        /// disk around Mhakafa, and an inner ring are painted in that order. When it is true, the
        /// large disk stays on merkaz and the Brum ring moves to MigulKatan.
        /// </summary>
        protected virtual void tsayer_galgal(float radius, float ovi, yashan.kohavYashan star, float yetsiat_merkaz, bool yahid, double lonkatan, double maslulnahon) // for Sun, Saturn, Jupiter, Mars
        {
            PointF Mgadol = this.Mgadol(star), Mhakafa = merkaz + pointHakafa(star), MigulKatan;
            if (rakHakafa)
            {
                ellipse(radius + yetsiat_merkaz + ovi / 2, Bgadol, merkaz, star.lonkatanMemerkazo, merkaz);
                MigulKatan = merkaz + pointHakafa2(star);
                if (hakafaKtana && star.sug != planets.Moon)
                {
                    ellipse(yetsiat_merkaz + ovi / 2, Bhakafa, Mhakafa, maslulnahon + lonkatan, Mhakafa);
                    ellipse(yetsiat_merkaz + (float)(star.radGuf / star.ERETS * ERETS), Brum, MigulKatan, star.govah, MigulKatan);
                }
                else
                {
                    ellipse(yetsiat_merkaz + ovi / 2, Brum, MigulKatan, star.govah + (star.sug != planets.Moon ? 180 : 0), MigulKatan);
                    ellipse(ovi / 2, Bhakafa, Mhakafa, maslulnahon + lonkatan, Mhakafa);
                }
            }
            else
            {
                ellipse(radius + yetsiat_merkaz + ovi / 2, Brum, merkaz, star.govah, merkaz);
                ellipse(radius + ovi / 2, Bgadol, Mgadol, star.lonkatanMemerkazo, Mgadol);
                ellipse(ovi / 2, Bhakafa, Mhakafa, maslulnahon + lonkatan, Mhakafa);
                ellipse(radius - ovi / 2, Brum, Mgadol, star.govah, merkaz, yetsiat_merkaz);
            }
            // Clears the middle so that only the bands remain. Example with rakHakafa false,
            // radius 100, ovi 20 and yetsiat_merkaz 5: disks of 115, 110 and 90, then this hole of
            // 85.
            ellipse(radius - ovi / 2 - yetsiat_merkaz, Bempty, merkaz);
            endtsiour(Mgadol, Mhakafa, star, yetsiat_merkaz, yahid);
        }

        /// <summary>
        /// Empty hook, called after the bands are painted with the centres used, so overrides can
        /// mark them.
        /// </summary>
        protected virtual void endtsiour(PointF Mgadol, PointF Mhakafa, yashan.kohavYashan star, float yetsiat_merkaz, bool yahid)
        {
        }

        /// <summary>
        /// Same layering as for the other planets, with two extra rings for Mercury's equant
        /// distance yehida. Example: gadol 100, hakafa 20 and yehida 5 give radii 135, 125, 120,
        /// 20, 80 and 75 when rakHakafa is false, and a hole of 65; endMerkury runs only when
        /// equant is true.
        /// </summary>
        protected virtual void tsayerMercury(bool equant)
        {
            var star = stars[planets.Merkury];
            float
                hakafa = (float)((star.godelHakafa) * ERETS),
                yehida = (float)((star.equant * ERETS)),
                gadol = (float)((star.godelGalgal) * ERETS);
            // מרכז  המשוה המרכזי:
            double maslulEqant = star.govah * 2 - star.mean;
            // מרכז המשוה המורכב:
            var Mgadol = this.Mgadol(star);
            // מרכז  הגלגל הקטן:
            var MigulKatan = MmerkuryIgulKatan(star);
            // מרכז גלגל המזלות של השמש:
            var Mhakafa = merkaz + pointHakafa(star);
            PointF MigulKatan2;
            if (rakHakafa)
            {
                MigulKatan2 = merkaz + pointHakafa2(star);
                ellipse(gadol + hakafa + yehida * 3, Bgadol, merkaz, star.lonkatanMemerkazo, merkaz);
                if (hakafaKtana && star.sug != planets.Moon)
                {
                    ellipse(hakafa + yehida * 3, Bhakafa, Mhakafa, star.mMaslulnahon + star.katanLongitude, Mhakafa);
                    ellipse(yehida * 3, BrumPnimi, MigulKatan2, star.govah, MigulKatan2);
                    ellipse(yehida, Brum, MigulKatan, maslulEqant, MigulKatan);
                }
                else
                {
                    ellipse(hakafa + yehida * 3, Brum, MigulKatan2, star.govah + 180, MigulKatan2);
                    ellipse(hakafa + yehida * 1, BrumPnimi, MigulKatan, maslulEqant + 180, MigulKatan);
                    ellipse(hakafa, Bhakafa, Mhakafa, star.mMaslulnahon + star.katanLongitude, Mhakafa);
                }
            }
            else
            {
                ellipse(gadol + hakafa + yehida * 3, Brum, merkaz, star.govah, merkaz);
                ellipse(gadol + hakafa + yehida, BrumPnimi, MigulKatan, maslulEqant, MigulKatan);
                ellipse(gadol + hakafa, Bgadol, Mgadol, star.lonkatanMemerkazo, Mgadol);
                ellipse(hakafa, Bhakafa, Mhakafa, star.mMaslulnahon + star.katanLongitude, Mhakafa);
                ellipse(gadol - hakafa, BrumPnimi, Mgadol, maslulEqant, MigulKatan, yehida);
                ellipse(gadol - hakafa - yehida, Brum, MigulKatan, star.govah, merkaz, yehida * 2);
            }
            ellipse(gadol-hakafa-yehida*3, Bempty, merkaz);
            if (equant) endMerkury(Mgadol, MigulKatan, Mhakafa, star, yehida, gadol, hakafa);
        }

        protected virtual void endMerkury(PointF Mgadol, PointF MigulKatan, PointF Mhakafa, yashan.kohavYashan star, float yehida, float gadol, float hakafa)
        {

        }

        #endregion refresh

        #region ellipse

        /// <summary>
        /// If mirvah is 1, a full-size Bempty disk goes down first and the brush disk is one pixel
        /// smaller, which leaves a border line. The radial line from centerLine points in the same
        /// start direction as the fill rotation and is lengthened by yetsiatMerkaz.
        /// </summary>
        protected void ellipse(float radius, Brush brush, PointF center, double start, PointF centerLine, double yetsiatMerkaz = 0)
        {
            if (mirvah > 0) ellipse(radius, Bempty, center);
            ellipse(radius - mirvah, brush, center, start);
            LinesEllipse(centerLine, radius - mirvah, start, yetsiatMerkaz);
        }

        /// <summary>
        /// Translates and rotates so a gradient brush turns with the disk; ResetTransform clears
        /// the whole transform, so this must not be called while another transform is still needed.
        /// </summary>
        protected void ellipse(float radius, Brush brush, PointF center, double start)
        {
            canvas.TranslateTransform(center.X, center.Y);
            canvas.RotateTransform((float)start);
            ellipse(radius, brush, new PointF());
            canvas.ResetTransform();
        }

        protected virtual void ellipse(float radius, Brush brush, PointF center)
        {
            canvas.FillEllipse(brush, center.X - radius, center.Y - radius, radius * 2, radius * 2);
        }

        /// <summary>
        /// Coordinates and diameter are truncated to integers and shifted by one pixel.
        /// </summary>
        protected void drawEllipse(double radius, Pen pen, PointF center)
        {
            canvas.DrawEllipse(pen, (int)(center.X - radius) + 1, (int)(center.Y - radius) + 1, (int)radius * 2, (int)radius * 2);
        }
        protected void drawEllipse(double radius, Pen pen, PointF center, double kivun)
        {
            canvas.TranslateTransform(center.X, center.Y);
            canvas.RotateTransform((float)kivun);
            drawEllipse(radius, pen, new PointF());
            canvas.ResetTransform();
        }
        /// <summary>
        /// radius2 is the horizontal half-axis and radius1 the vertical one, before rotation by
        /// kivun.
        /// </summary>
        protected void drawEllipse(double radius1, double radius2, Pen pen, PointF center, double kivun)
        {
            canvas.TranslateTransform(center.X, center.Y);
            canvas.RotateTransform((float)kivun);
            canvas.DrawEllipse(pen, (int)(-radius2) + 1, (int)(-radius1) + 1, (int)(radius2 * 2), (int)(radius1 * 2));
            canvas.ResetTransform();
        }
        /// <summary>
        /// Uses the same direction convention as size: start 0 points left, and 90 points up
        /// because y decreases.
        /// </summary>
        private void LinesEllipse(PointF center, float radius, double start, double yetsiatMerkaz = 0)
        {
            var X = yetsiatMerkaz + radius;
            canvas.DrawLine(more, center, new PointF((float)(center.X - X * cos(start)), (float)(center.Y - X * sin(start))));
        }

        #endregion ellipse

        /// <summary>
        /// Converts the star's distance to pixels through its own units and places it along its
        /// longitude; passing 180 gives the opposite direction, which checkCenter uses.
        /// </summary>
        protected SizeF pointStar(yashan.kohavYashan cur_star, int _180 = 0)
        {
            return size(cur_star.distance * cur_star.UA / cur_star.ERETS * ERETS, cur_star.longitude + _180);
        }
        /// <summary>
        /// Epicycle centre: normally taken from the star's own distance and longitude; when both
        /// switches are on (and not for the Moon), it is instead placed at godelGalgal along
        /// lonkatanMemerkazo.
        /// </summary>
        protected SizeF pointHakafa(yashan.kohavYashan cur_star)
        {
            if (rakHakafa && hakafaKtana & cur_star.sug != planets.Moon) return size((cur_star.godelGalgal + cur_star.yetsiatMerkaz * 0) * ERETS, cur_star.lonkatanMemerkazo);
            else return size((cur_star.katanDitance * cur_star.UA) / cur_star.ERETS * ERETS, cur_star.katanLongitude);
        }
        /// <summary>
        /// When hakafaKtana applies, this is the point godelHakafa further out from pointHakafa,
        /// along mMaslulnahon plus katanLongitude; otherwise it is godelGalgal along
        /// lonkatanMemerkazo from merkaz.
        /// </summary>
        protected SizeF pointHakafa2(yashan.kohavYashan star)
        {
            if (hakafaKtana && star.sug != planets.Moon) return pointHakafa(star) + size(star.godelHakafa * ERETS, star.mMaslulnahon + star.katanLongitude);
            return size(star.godelGalgal * ERETS, star.lonkatanMemerkazo);
        }

        /// <summary>
        /// Mercury's small circle centre lies twice the equant distance from merkaz along govah;
        /// with rakHakafa, it is measured from the pointHakafa2 point instead.
        /// </summary>
        protected PointF MmerkuryIgulKatan(yashan.kohavYashan cur_star)
        {
            if (rakHakafa) return merkaz + pointHakafa2(cur_star) + size(cur_star.equant * 2 * ERETS, cur_star.govah);
            return merkaz + size(cur_star.equant * ERETS * 2, cur_star.govah);
        }
        /// <summary>
        /// Turns a length and a direction in degrees into a pixel offset. Example: radius 10 gives
        /// (−10, 0) at kivun 0 and about (0, −10) at 90.
        /// </summary>
        protected SizeF size(double radius, double kivun)
        {
            return new SizeF((float)(-radius * cos(kivun)), (float)(-radius * sin(kivun)));
        }

        /// <summary>
        /// Equant point at equant distance along govah; with rakHakafa it also moves by
        /// yetsiatMerkaz in the direction opposite to kivunMerkaz.
        /// </summary>
        protected PointF Pequant(yashan.kohavYashan star)
        {
            PointF Mequant = merkaz + size(star.equant * ERETS, star.govah);
            if (rakHakafa) Mequant += size(star.yetsiatMerkaz * ERETS, star.kivunMerkaz + 180);
            return Mequant;
        }

        protected PointF Mgadol(yashan.kohavYashan star)
        {
            return merkaz + size(star.yetsiatMerkaz * ERETS, star.kivunMerkaz);
        }

        protected virtual void drawString(PointF place, string text, float radIgoul)
        {
            FixeddrawString(place, text, radIgoul, Brushes.White);
        }
        protected void FixeddrawString(PointF place, string text, float radIgoul, Brush color)
        {
            // Font size is min(ERETS×200, 9) truncated, plus 3. For example, ERETS 0.02 gives 7
            // points, and any ERETS of 0.045 or more gives 12. The text is centred horizontally
            // and placed radIgoul pixels below the point.
            using var Efont = new Font("Arial", (int)Math.Min(ERETS * 200, 9) + 3, FontStyle.Regular);
            var size = (SizeF)TextRenderer.MeasureText(text, Efont);
            canvas.DrawString(text, Efont, color, place + new SizeF(-size.Width / 2, radIgoul));
        }

        protected void drawEquant(yashan.kohavYashan star)
        {
            var Peq = Pequant(star);
            // Dashed line from the equant point to the epicycle centre, choosing the same centre
            // the drawing routines use for the current switch settings.
            canvas.DrawLine(dash, Peq, merkaz + (rakHakafa && (!hakafaKtana || star.sug == planets.Moon) ? pointHakafa2(star) : pointHakafa(star)));
            // The label is skipped when the equant point falls exactly on merkaz.
            if (Peq != merkaz) drawString(Peq, "משוה", 2);
        }

        /// <summary>
        /// Piecewise scale curve. Range 100 gives 0.66^3.5 ≈ 0.234, range 87.5 about 0.112, and
        /// range 87.4 gives 1/8.6 ≈ 0.116; values of 96 and up take the first branch, so the
        /// denominator never reaches zero.
        /// </summary>
        internal void changeRange(double range, double time)
        {
            if (range >= 87.5) ERETS = Math.Pow(range / 100 - .34, 3.5) / 1;
            else ERETS = 1 / (96 - range);
        }

        internal void changeSize(Size size)
        {
            // A zero dimension is ignored, since Bitmap cannot have one.
            if (size.Height == 0 || size.Width == 0) return;
            this.canvas.Dispose();
            this.daf.Dispose();
            // width and height are updated inside the constructor call, and the old Graphics and
            // bitmap are disposed beforehand.
            this.daf = new Bitmap(this.width = size.Width, this.height = size.Height);
            this.canvas = Graphics.FromImage(daf);
        }

        public void save()
        {
            using var file = new SaveFileDialog();
            // Nothing is saved if the dialog is cancelled.
            if (file.ShowDialog() == DialogResult.OK) this.daf.Save(file.FileName);
        }

        protected virtual bool mehak { get { return true; } }
        #endregion functions
    }
}
