/*
 * Color drawing mode that paints epicycles with a shape-based gradient brush. It keeps the
 * inherited setup and swaps only Bhakafa.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace galgal
{
    class tsiourshape : tsiourTsivoni
    {
        /// <summary>
        /// Shape for the epicycle brush: a circle plus a zigzag of lines in a 20×20 box. Each call
        /// to initialiseBrushes appends to it.
        /// </summary>
        GraphicsPath path = new GraphicsPath();
        public tsiourshape(tsiour old) : base(old)
        {
        }
        protected override bool initialiseBrushes()
        {
            // Runs first so Bhakafa exists before it is disposed and replaced.
            base.initialiseBrushes();
            path.AddEllipse(5,5,15,15);
            path.AddLines(new[] { new Point(0, 0), new Point(20, 20), new Point(0, 20), new Point(20, 0) });
            PathGradientBrush pathBrush = new PathGradientBrush(path);
            pathBrush.SurroundColors = new Color[] {Color.Black ,Color.Red ,Color.Black ,Color.Black ,Color.Black ,Color.Black ,Color.Black ,Color.Black ,Color.Black ,Color.Black};
            // Tiling repeats the shape across the filled area.
            pathBrush.WrapMode = WrapMode.Tile;
            pathBrush.CenterColor = Color.Blue;
            Bhakafa.Dispose();
            Bhakafa = pathBrush;
            return false;
        }
    
        protected override void tsayer_galgal(float radius, float ovi, Astronomy.yashan.kohavYashan star, float yetsiat_merkaz, bool yahid, double lonkatan, double maslulnahon)
        {
            // Forwards unchanged, so drawing matches the base color mode except for the brush.
            base.tsayer_galgal(radius, ovi, star, yetsiat_merkaz, yahid, lonkatan, maslulnahon);
        }
    }
}
