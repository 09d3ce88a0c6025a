/*
 * Drives the galgal window and its drawing classes. Switching the picture kind through six types
 * must keep the chosen body, the centre, the offset, the scale and the time. A time change must
 * move the body's Plum pixel. A resize must give a new bitmap and dispose the old one. The methods
 * dialog must set kohavYashan's two static methods, and a saved PNG must read back the same.
 * Window tests show the form before setting its controls, and the dialog test puts back the
 * statics it changes in finally.
 */
using System;
using System.Drawing;
using System.IO;
using Astronomy;
using Astronomy.yashan;
using galgal;
using Xunit;

namespace tests
{
    public class GalgalTests : LibraryTest
    {
        [Fact]
        public void SwitchingKindsKeepsTimeBodyAndCentre()
        {
            using (var window = new FGalgal())
            {
                window.Show();
                // Half a day past the start of the civil day 23.9.2025, so the check in the loop
                // also proves the fraction of the day survives each switch.
                window.timePicker1.time = civil(23, 9, 2025) + 0.5;
                // The loop expects CBmetsuyar index 5 to be Mars and CBcenter index 4 to be the
                // sun.
                window.CBmetsuyar.SelectedIndex = 5;
                window.CBcenter.SelectedIndex = 4;
                window.picture.tossefetMerkaz = new Size(30, 20);
                // Selecting CBsug index i+1 is expected to build kinds[i], so the combo's order is
                // this array shifted by one. Index 1 gives tsiourShahorLavan, and index 0, reached
                // when i is 5, gives tsiourTsivoni.
                var kinds = new[] { typeof(tsiourShahorLavan), typeof(tsiourKav), typeof(tsiourBetsa), typeof(tsiourshape), typeof(tsiour3D), typeof(tsiourTsivoni) };
                for (int i = 0; i < kinds.Length; i++)
                {
                    // Kept so the new picture's ERETS and bitmap size can be compared with the
                    // picture it replaces.
                    var old = window.picture;
                    window.CBsug.SelectedIndex = (i + 1) % kinds.Length;
                    Assert.IsType(kinds[i], window.picture);
                    Assert.Equal((planets.Mars, planets.sun), (window.picture.starMetsuyar, window.picture.starCenter));
                    Assert.Equal((new Size(30, 20), old.ERETS, old.daf.Size), (window.picture.tossefetMerkaz, window.picture.ERETS, window.picture.daf.Size));
                    Assert.Equal(civil(23, 9, 2025) + 0.5, window.timePicker1.time);
                }
            }
        }

        /// <summary>
        /// Predicts the pixel where a body is drawn. The distance in UA units becomes ERETS units
        /// and then pixels through the picture's ERETS, and the ecliptic longitude becomes radians.
        /// The point sits at -r·cos, -r·sin from merkaz, so longitude 0 lies r pixels left of the
        /// centre and 90° lies r pixels above it.
        /// </summary>
        static Point drawnAt(tsiour picture, planets body, double time)
        {
            var star = kohavYashan.newStar(body, time);
            double r = star.distance * star.UA / star.ERETS * picture.ERETS, angle = star.longitude * Math.PI / 180;
            return Point.Round(picture.merkaz + new SizeF((float)(-r * Math.Cos(angle)), (float)(-r * Math.Sin(angle))));
        }

        [Fact]
        public void ATimeChangeMovesTheBody()
        {
            using (var window = new FGalgal())
            {
                window.Show();
                window.CBmetsuyar.SelectedIndex = 5;
                double time = civil(23, 9, 2025);
                window.timePicker1.time = time;
                var before = drawnAt(window.picture, planets.Mars, time);
                // Mars is expected to be drawn in Plum exactly at the predicted point.
                Assert.Equal(Color.Plum.ToArgb(), window.picture.daf.GetPixel(before.X, before.Y).ToArgb());
                window.timePicker1.time = time + 60;
                var after = drawnAt(window.picture, planets.Mars, time + 60);
                // A move of more than 10 pixels (summing x and y) ensures the before and after
                // checks look at different pixels.
                Assert.True(Math.Abs(after.X - before.X) + Math.Abs(after.Y - before.Y) > 10);
                Assert.Equal(Color.Plum.ToArgb(), window.picture.daf.GetPixel(after.X, after.Y).ToArgb());
                // The old spot must lose its colour, so the picture is redrawn from scratch rather
                // than drawn over.
                Assert.NotEqual(Color.Plum.ToArgb(), window.picture.daf.GetPixel(before.X, before.Y).ToArgb());
                // a new size draws on a new picture, and the old one is let go
                var shown = window.picture.daf;
                window.Width += 40;
                Assert.NotSame(shown, window.picture.daf);
                // A disposed Bitmap throws ArgumentException when Width is read, so this proves
                // the old bitmap was disposed.
                Assert.Throws<ArgumentException>(() => shown.Width);
            }
        }

        [Fact]
        public void TheMethodsDialogSetsTheMethods()
        {
            // ShitaM and ShitaG are statics shared by every test, so they are saved here and put
            // back in finally.
            var before = (kohavYashan.ShitaM, kohavYashan.ShitaG);
            try
            {
                using (var dialog = new Astronomy.yashan.jalterel.Shitot())
                {
                    dialog.Show();
                    var ok = (System.Windows.Forms.Button)dialog.Controls["button1"];
                    Assert.InRange(ok.Bottom, 0, dialog.ClientSize.Height); // the whole button shows
                    ((System.Windows.Forms.RadioButton)dialog.Controls["groupBox1"].Controls["M6"]).Checked = true;
                    ((System.Windows.Forms.RadioButton)dialog.Controls["groupBox2"].Controls["G2"]).Checked = true;
                    ok.PerformClick();
                }
                // M6 is expected to map to talmay and G2 to Magih.
                Assert.Equal((shitaM.talmay, shitaG.Magih), (kohavYashan.ShitaM, kohavYashan.ShitaG));
            }
            finally
            {
                (kohavYashan.ShitaM, kohavYashan.ShitaG) = before;
            }
        }

        [Fact]
        public void SavingWritesThePicture()
        {
            var picture = new tsiourKav(200, 150, 0.01);
            picture.refresh(civil(23, 9, 2025));
            string path = Path.Combine(Path.GetTempPath(), "galgal-test.png");
            picture.daf.Save(path);
            using (var saved = new Bitmap(path))
            {
                Assert.Equal(picture.daf.Size, saved.Size);
                // Compares the pixel at the centre of the 200×150 picture.
                Assert.Equal(picture.daf.GetPixel(100, 75).ToArgb(), saved.GetPixel(100, 75).ToArgb());
            }
            File.Delete(path);
        }
    }
}
