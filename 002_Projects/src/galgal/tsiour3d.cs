/*
 * Renders the planetary spheres as a perspective view. gCoordinate does the projection and ellipse
 * geometry, and tsiour3D does the drawing. tsayer_galgal hands each planet to galgalGadol3D. That
 * method finds the pole of the planet's circle as seen from the point opposite pointView. galgal3D
 * then samples points on that circle and draws them as gray dots and ellipses through
 * gCoordinate.point and gCoordinate.ellipse. pointView is set in initialiseBrushes, and every
 * projection scales by ERETS * 10000, so this setup must run before any drawing.
 */
using System.Drawing;
using Astronomy;
using Astronomy.yashan;
using Degrees;

namespace galgal
{
    public class gCoordinate : coordinate3D
    {
        public static implicit operator gCoordinate(kohav star) { return new gCoordinate(star.longitude, star.latitude, star.distance); }
        public gCoordinate() { }
        /// <summary>
        /// Near-zero coordinate used as the default projection center by the two-argument point
        /// overload.
        /// </summary>
        public static gCoordinate mazalot = new gCoordinate(0.000000000001, 0.000000000001, 0.000000000001);
        public gCoordinate(degrees longitude, degreesMinus latitude, double distance)//constructor
            : base(longitude, latitude, distance) { }
        public SizeF point(gCoordinate star, double ERETS)
        {
            return point(star, mazalot, ERETS);
        }
        /// <summary>
        /// Views star from the opposite side of this viewpoint: longitude + 180, latitude negated,
        /// same distance.
        /// </summary>
        public gCoordinate transformeViewReverse(gCoordinate star) { var view = new coordinate3D(this.longitude + 180, -this.latitude, distance).transformeView(star); return new gCoordinate(view.longitude, view.latitude, view.distance); }
        public static gCoordinate transformeEquinox(coordinate newEquinox, coordinate3D old, double sivuvPole=0)
        {
            var toadGafeshMishni = math.atan(math.tan(-sivuvPole) / math.sin(-newEquinox.latitude));
            var pol = new coordinate(newEquinox.longitude - toadGafeshMishni, 90 - math.asin(math.sin(-sivuvPole) / math.sin(toadGafeshMishni)));
            return null;
        }


        /// <summary>
        /// Gnomonic-style projection. Star and center are moved into this view's frame, and the
        /// star is rotated about the center's offset. The tangents of the resulting angles, scaled
        /// by ERETS * 10000, become screen offsets, so a 45° angle maps to ERETS * 10000 pixels.
        /// </summary>
        public SizeF point(coordinate3D star, coordinate3D center, double ERETS)
        {
            var starTransformed = base.transformeView(star);
            var center2 = base.transformeView(center);
            var a = new coordinate3D();
            transform_coordinateReverse(starTransformed.longitude - center2.longitude-90, starTransformed.latitude, -center2.latitude, a);
            var x = (float)(math.tan(a.longitude + 90) * ERETS * 10000);
            var y = (float)(math.tan(a.latitude) * ERETS * 10000);
            return new SizeF(x, y);
        }
        /// <summary>
        /// Returns the projected sphere center, the direction toward pointMashv and a minor radius.
        /// With a distance of 0.6·radius1 between the two projected points, ab = acos(0.6) and
        /// radius2 = sin(ab)·radius1 = 0.8·radius1. The distance must not exceed radius1, or the
        /// acos argument leaves [-1, 1].
        /// </summary>
        internal void ellipse(gCoordinate CenterKadur, ref double radius1, gCoordinate pointMashv,gCoordinate center,double ERETS, out double radius2, out double angle, out SizeF PcenterKadur)
        {
            PcenterKadur = point(CenterKadur, center, ERETS); 
            var PpointMashv = (PointF)point(pointMashv, center, ERETS);
            var subtract = PpointMashv - PcenterKadur;
            angle = math.atan(subtract.Y/subtract.X);
            // atan only covers -90..90, so a negative X is turned to the other half-plane. For
            // subtract = (-1, 1), atan gives -45 and the angle becomes 135.
            if(subtract.X<0)angle += 180;
            var ab = math.acos((math.sqrt(math.powI(subtract.X, 2) + math.powI(subtract.Y, 2)) / radius1));
            radius2 = math.sin(ab) * radius1;
        }
        internal float merhak(gCoordinate star)
        {
            return (float) base.transformeView(star).distance;
        }
    }
    class tsiour3D:tsiour
    {
        gCoordinate _pointView;
        public tsiour3D(int width, int height, double ERETS) : base(width, height, ERETS)
        {
            
        }
        /// <summary>
        /// Takes size and scale from another drawing and carries over its chosen center and
        /// highlighted star.
        /// </summary>
        public tsiour3D(tsiour old) : base(old.width, old.height, old.ERETS)
        {
            starCenter = old.starCenter;
            starMetsuyar = old.starMetsuyar;
        }
        public gCoordinate pointView { get { return _pointView; } set { _pointView = value; } }
        /// <summary>
        /// With no center star, projections are centered on mazalot. Otherwise the star is
        /// converted through the implicit operator from kohav.
        /// </summary>
        private gCoordinate CcenterTsiour
        {
            get
            {
                return starCenter== planets.None
                    ? gCoordinate.mazalot 
                    : (gCoordinate)stars[starCenter];
            }
        }

        protected override bool initialiseBrushes()
        {
            Bempty = Brushes.White;
            Bstar = Berets = Brushes.Black;
            // Viewpoint almost over the pole at distance 15. galgal3D divides the circle radius by
            // this distance.
            pointView = new gCoordinate(90, 89.9999, 15);
            return false;
        }

        /// <summary>
        /// Ignores the flat-drawing arguments and draws only the 3D circle.
        /// </summary>
        protected override void tsayer_galgal(float radius, float ovi, Astronomy.yashan.kohavYashan star, float yetsiat_merkaz, bool yahid, double lonkatan, double maslulnahon)
        {
            galgalGadol3D(star);
        }
        protected void galgalGadol3D(Astronomy.yashan.kohavYashan star)
        {
            double time = star.DaysEG - ((int)star.DaysEG);

            // Unit-distance viewpoint opposite pointView, used as the frame for the planet's
            // circle.
            var reverseView = new gCoordinate(pointView.longitude + 180, -pointView.latitude, 1);
            var visitor = new gCoordinate(star.katanLongitude, star.katanLatitude, star.katanDitance);
            // Pole of the deferent: 90° past rosh, tilted by the inclination, at the deferent size
            // scaled by ERETS / UA.
            var pol = reverseView.transformeViewReverse(new gCoordinate(star.rosh + 90, 90 - star.inclinationGadol,( star.godelGalgal * star.ERETS )/ star.UA));
            galgal3D(reverseView, visitor, pol, Pens.Black);
        }
        protected void galgal3D(gCoordinate center, gCoordinate star, gCoordinate Npole, Pen pen)
        {
            var centerTransforme = center.transformeView(Npole);
            var star3 = center.transformeView(star);
            // Colatitude of the pole in the center's frame. The tiny offset keeps sin(man) from
            // being zero in the division below.
            var man = (90 - centerTransforme.latitude + 0.00000001);
            var toad = star3.longitude - math.asin(math.sin(star3.latitude) / math.sin(man));
            Degrees.degreesRA lon;
            degreesMinus lat;
            // Screen radius shrinks as the viewpoint distance grows. At distance 15 it is
            // star3.distance * ERETS * 10000 / 15.
            var radius = star3.distance * ERETS * 10000 / pointView.distance;
            Astronomy.coordinate.transform_coordinate(star3.longitude - toad, star3.latitude, man, out lon, out lat);
            var list = new gCoordinate[12];
            // Twelve points every 30° along the circle. The integer division is exact: i = 3 gives
            // lon + 90.
            for (int i = 0; i < 12; i++)
            {
                list[i] = new gCoordinate();
                Astronomy.coordinate.transform_coordinateReverse((lon + i * 360 / 12), 0, man, list[i]);
                list[i].longitude += toad;
                list[i].distance = star3.distance;
            }
            // Only the first six samples are drawn, covering half the circle. Each gets a gray dot
            // and an ellipse through the point as seen from pointView.
            for (int j = 0; j < 6; j++)
            {
                var radius2 = radius;
                double kivun;
                double minorRadius;
                SizeF Pmerkaz2;
                pointView.ellipse(center, ref radius2, center.transformeViewReverse(list[j]),
                    CcenterTsiour, ERETS, out minorRadius, out kivun, out Pmerkaz2);
                ellipse(3, Brushes.Gray, merkaz + pointView.point(center.transformeViewReverse(list[j]), ERETS));
                var angle = Astronomy.coordinate.elongation(pointView.transformeView(center.transformeViewReverse(list[j])).longitude, pointView.transformeView(center.transformeViewReverse(list[j])).latitude, pointView.transformeView(center).longitude, pointView.transformeView(center).latitude);
                drawEllipse(radius2, minorRadius, pen, merkaz + Pmerkaz2, kivun);
            }
                var centerPoint = merkaz + pointView.point(center, ERETS);
            // Green square of side 2·radius around the projected center.
            canvas.DrawRectangle(Pens.Green, (int)(centerPoint.X-radius), (int)(centerPoint.Y - radius), (int)(radius*2), (int)(radius*2));
        }
        /// <summary>
        /// Empty, so this view draws no zodiac ring.
        /// </summary>
        protected override void tsayer_Mazalot(double start, Brush brush, int godel)
        {
        }
        /// <summary>
        /// Empty, so Mercury gets no special drawing here.
        /// </summary>
        protected override void tsayerMercury(bool equant)
        {
        }
    }
}
