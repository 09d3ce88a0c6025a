/*
 * Edits the horizon data of a place: a list of dates, and the azimuth/height points that come from
 * them for the north (T lists) or south (D lists) set chosen by RBtsafon. Dates come from the time
 * picker, a file, the clipboard or a web page, and go into netunim. targemAll rebuilds theQfek as
 * a fresh clone of baseOfek plus the points converted from netunim. gridAzimutSetData fills the
 * table and calls refreshDaf, which draws the profile into the daf bitmap that pictureBox1_Paint
 * copies to the screen. The place's shaonEnabled flag may be toggled while the form is open and is
 * put back on closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using HebrewDate.DateWithHour;
using PlaceAstronomy.Ofek;
using dateAstronomy;
using HebrewDate;
using NetunimXML;
using HebrewDate.Jalterel.DatePicker;
using HebrewDate.Loasi;
using PlaceAstronomy;
using System.IO;


namespace PlaceAstronomy.Jalterel
{
    public partial class FOfek : Form
    {
        /// <summary>
        /// Top margin in pixels; it also offsets every horizontal position the profile plots.
        /// </summary>
        private const float marginH = 15;
        /// <summary>
        /// Left margin in pixels; refreshDaf also uses it as the vertical space held back when
        /// scaling heights.
        /// </summary>
        private const float marginW = 30;
        /// <summary>
        /// Smallest height range in degrees, so a flat horizon still gets a nonzero vertical scale.
        /// </summary>
        private const float minTvahH = 1;
        /// <summary>
        /// Spacing in degrees between the vertical azimuth grid lines.
        /// </summary>
        private const int delayGridW = 10;
        
        static Brush gridColor = Brushes.Gray;

        Pen penGrid = new Pen(gridColor);
        public ofek theQfek { get; private set; }
        public netuneyOfek netunim { get; private set; }
        /// <summary>
        /// Set by every call to gridDatesSetData and cleared by button4_Click; FormClosing only
        /// asks to save while it is true.
        /// </summary>
        bool changed = false;
        /// <summary>
        /// The horizon as it was passed in; targemAll restarts from a clone of it each time, so
        /// dates can be re-added without piling up points.
        /// </summary>
        ofek baseOfek;

        Bitmap daf;
        Graphics canvas;
        dateAstronomy.Jalterel.webForm WF;
        bool shaonEnabledStored;


        /// <summary>
        /// Map each date to the azimuth ToOfek produced for it, split by side; button5_Click uses
        /// them to find the point to remove.
        /// </summary>
        SortedDictionary<dateEzrahi, float> dateNekudotT, dateNekudotD;

        /// <summary>
        /// Address the next Button8_Click navigates to; set by changePathWeb and cleared after use,
        /// so later opens keep the page already loaded.
        /// </summary>
        string pathWeb = null;

        public FOfek()
        {
            InitializeComponent();
            // The web dialog gets an extra button wired to end_Click; that button is how
            // Button8_Click tells a confirmed copy from a closed window.
            this.WF = new dateAstronomy.Jalterel.webForm();
            Button copyButton = new Button();
            copyButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            copyButton.Location = new Point(10, 1);
            copyButton.Size = new Size(82, 23);
            copyButton.Text = "העתק נתונים";
            copyButton.Click += new EventHandler(this.end_Click);
            WF.Controls.Add(copyButton);
            copyButton.BringToFront();
            this.changePathWeb();
            penGrid.DashStyle = DashStyle.Dash;
            // The bitmap matches the picture box size once, so every scale in refreshDaf comes
            // from this fixed size.
            daf = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            canvas = Graphics.FromImage(daf);
            this.gridOfek.BackColor = this.gridDates.BackColor = Brushes.BlanchedAlmond as SolidBrush;
        }


        public FOfek(place thePlace, ofek theOfek) : this()
        {
            // Two clones: edits to theQfek never reach the passed object, and baseOfek stays the
            // untouched base for rebuilds.
            this.baseOfek = theOfek.Clone();
            this.theQfek = this.baseOfek.Clone();
            // Saved so FormClosing can undo changes that checkBox1 makes to the place.
            this.shaonEnabledStored = thePlace.shaonEnabled;
            this.netunim = new netuneyOfek(new LinkedList<dateEzrahi>(), thePlace);
            this.gridAzimutSetData();
        }

        /// <summary>
        /// Plots azimuth across and height up, with azimuths up to 180 in the left half and the
        /// rest in the right half, each half on the same degrees-to-pixels scale.
        /// </summary>
        private void refreshDaf(bool tsafon)
        {
            if (theQfek == null)
                return;
            canvas.FillRectangle(Brushes.White, 0, 0, daf.Width, daf.Height);
            List<float> azimut = tsafon ? theQfek.azimutT : theQfek.azimutD;
            List<float> height = tsafon ? theQfek.heightT : theQfek.heightD;
            if (azimut.Count == 0)
                pictureBox1.Refresh();
            else
            {
                // Position of the first azimuth above 180, found by indexFirstSorted; the code
                // treats -1 as none, and then both spans end at start2.
                int i = index(azimut);
                float center = daf.Width / 2;

                // Left span runs from start1 to end1 and right span from end2 to start2, each
                // padded by one degree. E.g. azimuths 60..120 and 240..300 give 59..121 and
                // 239..301.
                float start1 = azimut[0] - 1, start2 = azimut[azimut.Count - 1] + 1;
                float end2 = i == -1 ? start2 : azimut[i] - 1;
                float end1 = i == -1 ? start2 : i == 0 ? start1 : azimut[i - 1] + 1;
                float minH = height.Min(), maxH = height.Max();


                // The wider span is doubled so it fills one half. In the example both spans are
                // 62, deltaW is 124 and yehidaW = (711 - 60) / 124 ≈ 5.25 pixels per degree.
                float deltaW = Math.Max(end1 - start1, start2 - end2) * 2;
                float deltaH = maxH - minH;
                if (deltaH < minTvahH) { deltaH = minTvahH; maxH = minH + minTvahH; }
                // Height grid step: 0.25 degree, or 1 degree when the range is over 3.
                float yehidaH = 0.25f * (deltaH > 3 ? 4 : 1);
                float yehidaW = (daf.Width - marginW * 2) / deltaW;
                // Pixels per degree of height.
                float yehidaH2 = (daf.Height - marginW) / deltaH;

                // First multiple of 10 degrees above start1; lines are drawn up to end1 in the
                // left half.
                int k = (int)(start1 / delayGridW) + 1;
                for (; k * delayGridW < end1; k++)
                    drawGridH(marginW + (k * delayGridW - start1) * yehidaW, k);

                // The same for the right half, measured from end2 and shifted by center.
                k = (int)(end2 / delayGridW) + 1;
                for (; k * delayGridW < start2; k++)
                    drawGridH(marginW + center + (k * delayGridW - end2) * yehidaW, k);

                // Starts below minH by the margin turned into degrees, so the gridlines also reach
                // the lower band of the picture.
                k = (int)((minH - marginW / yehidaH2) / yehidaH) + 1;
                for (; k * yehidaH < maxH; k++)
                {
                    float top = (maxH - k * yehidaH) * yehidaH2;
                    drawGridW(marginH + top, k, yehidaH, marginW, true);
                    drawGridW(marginH + top, k, yehidaH, marginW, false);
                }
                using (var pen = new Pen(Brushes.Black, 3)) canvas.DrawLine(pen, center, 0, center, daf.Height);
                PointF a; a = new PointF();
                for (k = 0; k < azimut.Count; k++)
                {
                    // y grows downward, so maxH maps to marginH and lower heights go further down.
                    PointF b = new PointF(marginW + Pwidth(yehidaW, azimut, start1, end2, center, k), marginH + (maxH - height[k]) * yehidaH2);
                    canvas.FillEllipse(Brushes.Aqua, b.X - 2, b.Y - 2, 4, 4);
                }
                for (k = 0; k < azimut.Count; k++)
                {
                    PointF b = new PointF(marginW + Pwidth(yehidaW, azimut, start1, end2, center, k), marginH + (maxH - height[k]) * yehidaH2);
                    // No line joins the last left-half point to the first right-half point,
                    // because the two halves do not meet in azimuth.
                    if (k != 0)
                        if (!(a.X < center && b.X >= center))
                            canvas.DrawLine(Pens.Black, a, b);
                    a = b;
                }
                pictureBox1.Refresh();
            }
        }
        private void drawGridH(float left, int i)
        {
            canvas.DrawLine(penGrid, left, marginH, left, daf.Height);
            string num = (i * delayGridW).ToString();
            SizeF t = TextRenderer.MeasureText(num, this.Font);
            canvas.DrawString(num, this.Font, gridColor, left - t.Width / 2, 0);
        }
        /// <summary>
        /// Draws a height line over one half of the picture, with its label at that half's left
        /// edge.
        /// </summary>
        private void drawGridW(float top, int i, float delayH, float marginW, bool zriha)
        {
            string num = (i * delayH).ToString();
            SizeF t = TextRenderer.MeasureText(num, this.Font);
            float left = zriha ? 0 : daf.Width / 2;
            float right = left + daf.Width / 2;
            canvas.DrawLine(penGrid, left + marginW, top, right, top);
            canvas.DrawString(num, this.Font, gridColor, left, top - t.Height / 2);
        }
        private int index(List<float> azimut)
        {
            return azimut.indexFirstSorted((float f) => f > 180);
        }
        /// <summary>
        /// start2W receives end2: azimuths beyond it are placed right of center from end2, the
        /// others from start1.
        /// </summary>
        private float Pwidth(float yehidaW, List<float> azimut, float start1W, float start2W, float centerW, int i)
        {
            return azimut[i] > start2W ? centerW + (azimut[i] - start2W) * yehidaW : (azimut[i] - start1W) * yehidaW;
        }
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImageUnscaled(daf, 0, 0);
        }
        /// <summary>
        /// Column 0 holds the headers and column i + 1 holds point i; height must have as many
        /// entries as azimut.
        /// </summary>
        private void gridAzimutSetData()
        {
            bool tsafon = this.RBtsafon.Checked;
            if (theQfek == null) return;
            List<float> azimut = tsafon ? theQfek.azimutT : theQfek.azimutD;
            List<float> height = tsafon ? theQfek.heightT : theQfek.heightD;
            object[,] data = new object[2, azimut.Count + 1];
            data[0, 0] = "אזימוט";
            data[1, 0] = "רום";
            for (int i = 0; i < azimut.Count; i++)
            {
                data[0, i + 1] = azimut[i];
                data[1, i + 1] = height[i];
            }
            this.gridOfek.setdata(data);
            this.refreshDaf(tsafon);
        }
        /// <summary>
        /// With all set, the points are rebuilt from the dates; otherwise only the tables and
        /// drawing are refreshed, for example after a change of calendar display.
        /// </summary>
        private void gridDatesSetData(bool all)
        {
            // Set before the null check, so any call counts as a change for the closing prompt.
            changed = true;
            if (this.netunim == null) return;
            bool loasi = this.RBloasi.Checked;
            object[,] data = new object[2, this.netunim.list.Count + 1];
            data[0, 0] = "יום";
            data[1, 0] = "שעה";
            for (int i = 0; i < this.netunim.list.Count; i++)
            {
                dateEzrahi t = this.netunim.list[i];
                data[0, i + 1] = loasi ? (object)new dateLoasi(t.days) : (object)new date(t.days);
                data[1, i + 1] = t.Dshaa;
            }
            this.gridDates.setdata(data);
            if (all)
                targemAll(); //מאפס ומכניס מחדש הכל
            else
                gridAzimutSetData();
        }
        /// <summary>
        /// Dropping back to baseOfek first means removed dates leave no points behind.
        /// </summary>
        private void targemAll()
        {
            if (this.netunim == null) return;
            if (baseOfek != null)
                theQfek = baseOfek.Clone();
            // Also refills dateNekudotT and dateNekudotD, which button5_Click relies on.
            theQfek.addAnother(this.netunim.ToOfek(out dateNekudotT, out dateNekudotD));
            this.gridAzimutSetData();
        }
        private void RBtsafon_CheckedChanged(object sender, EventArgs e)
        {
            gridAzimutSetData();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            this.netunim.Add(this.timePicker1.Time);
            this.gridDatesSetData(true);
        }
        private void RBloasi_CheckedChanged(object sender, EventArgs e)
        {
            this.gridDatesSetData(false);
        }
        /// <summary>
        /// Takes from the file only the entry whose parent equals the current place; if none
        /// matches, an empty list for this place is used.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Unchecking triggers checkBox1_CheckedChanged and so sets shaonEnabled back to true
            // before the file is read.
            this.checkBox1.Checked = false;
            XMLNetunim<netuneyOfek> ofakim = new XMLNetunim<netuneyOfek>() { compress = true, extension = "קובץ של כל העולם|*.kal|קובץ נתונים של מקום אחד|*.nnr|כל הקבצים|*.*" };
            if (!ofakim.Load())
                return;
            this.netunim = ofakim.list.FirstOrDefault(no => no.parent == netunim.parent);
            if (netunim == null) this.netunim = new netuneyOfek(new LinkedList<dateEzrahi>(), theQfek.parent);
            this.gridDatesSetData(true);
        }
        /// <summary>
        /// Stores the edited horizon on the place and returns Retry to the caller of the dialog;
        /// clearing changed keeps FormClosing from asking again.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.theQfek.parent.OfekNire = theQfek;
            changed = false;
            this.DialogResult = System.Windows.Forms.DialogResult.Retry;
        }
        /// <summary>
        /// Checked means the place's shaonEnabled is off; FormClosing puts back the stored value.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            theQfek.parent.shaonEnabled = !checkBox1.Checked;
        }

        /// <summary>
        /// Cancel keeps the form open, and Yes commits as button4 does. In all other cases the
        /// shaonEnabled value from opening is put back.
        /// </summary>
        private void FOfek_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changed && e.CloseReason == CloseReason.UserClosing)
                switch (AXMLNetunim<netuneyOfek>.warning("האם תרצה לשמור את השינויים?"))
                {
                    case DialogResult.Cancel: e.Cancel = true; return;
                    case DialogResult.Yes: button4_Click(sender, e); break;
                    default: break;
                }
            theQfek.parent.shaonEnabled = this.shaonEnabledStored;

        }
        private void button6_Click(object sender, EventArgs e)
        {
            this.netunim.list.Clear();
            this.gridDatesSetData(true);
        }

        /// <summary>
        /// Removes the selected date and its point without a full rebuild.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (gridDates.selected.IsEmpty)
            {
                NetunimXML.XMLExtension.ShowMessage(new Exception("לא נבחר תאריך למחיקה"));
                return;
            }
            // The -1 skips the header entry at index 0 of the grid data.
            dateEzrahi de = netunim.list[gridDates.selected.Y - 1];
            netunim.list.Remove(de);
            // The side is taken from which map holds the date; IndexOf finds the first point with
            // that azimuth, and the height at the same index goes with it.
            bool darom = dateNekudotD.ContainsKey(de);
            float azimut = darom ? dateNekudotD[de] : dateNekudotT[de];
            int i = darom ? theQfek.azimutD.IndexOf(azimut) : theQfek.azimutT.IndexOf(azimut);
            if (darom)
            {
                theQfek.azimutD.RemoveAt(i);
                theQfek.heightD.RemoveAt(i);
            }
            else
            {
                theQfek.azimutT.RemoveAt(i);
                theQfek.heightT.RemoveAt(i);
            }
            this.gridDatesSetData(false);
        }

        /// <summary>
        /// Also empties baseOfek, so the rebuild starts from no points at all.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.netunim.list.Clear();
            this.baseOfek.Clear();
            this.gridDatesSetData(true);
        }

        /// <summary>
        /// If the text throws InvalidCastException, netunim keeps its former list and the rebuild
        /// still runs.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            try
            {
                // 0 for the sunrise site, 1 for the sunset site, 2 for the internal file.
                int sug = RBzriha.Checked ? 0 : RBshkia.Checked ? 1 : 2;
                netunim = netuneyOfek.fromCopy(Clipboard.GetText(), theQfek.parent, sug);
            }
            catch (InvalidCastException ex)
            {
                XMLExtension.ShowMessage(ex);
            }
            this.gridDatesSetData(true);
        }

        private void Button8_Click(object sender, EventArgs e)
        {
            // Checking turns the place's shaonEnabled off before the page data is read.
            checkBox1.Checked = true;
            if (this.pathWeb != null)
                WF.Navigate(this.pathWeb);
            this.pathWeb = null;
            WF.Tag = null;
            WF.ShowDialog();
            // Only end_Click sets Tag to a DialogResult, so closing the window any other way ends
            // here without reading the page.
            if (!(WF.Tag is DialogResult))
                return;

            try
            {
                int sug = RBzriha.Checked ? 0 : RBshkia.Checked ? 1 : 2;
                netunim = netuneyOfek.fromHtml(WF.Document.Body.OuterText, theQfek.parent, sug);
            }
            catch (InvalidCastException ex)
            {
                XMLExtension.ShowMessage(ex);
            }
            this.gridDatesSetData(true);
        }

        /// <summary>
        /// Hiding the form ends its ShowDialog; the Tag marks that the page should be read.
        /// </summary>
        private void end_Click(object sender, EventArgs e)
        {
            (sender as Control).FindForm().Hide();
            (sender as Control).FindForm().Tag = DialogResult.OK;
        }

        private void RBpnimi_CheckedChanged(object sender, EventArgs e)
        {
            changePathWeb();
        }
        /// <summary>
        /// For the internal file, drives F to J are tried first, then the data folder under the
        /// current directory, then a blank page.
        /// </summary>
        private void changePathWeb()
        {

            string[] disk = { "F", "G", "H", "I", "J" };
            if (!RBpnimi.Checked)
                pathWeb = "http://www.chaitables.com/chai_heb.php";
            else
            {
                // The assignment inside the condition leaves pathWeb at the first path that
                // exists.
                for (int i = 0; i < disk.Length; i++)
                    if (File.Exists(pathWeb = $@"{disk[i]}:\pdf\Hindex.html"))
                        return;
                if (!File.Exists(pathWeb = Environment.CurrentDirectory + "/data/LouhotHay/index.html"))
                    pathWeb = "about:blank";
            }
        }

        /// <summary>
        /// Removes the selected date and rebuilds all points from the remaining dates.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (gridDates.selected.IsEmpty)
                XMLExtension.ShowMessage(new Exception("לא נבחר תאריך למחיקה"));
            else
            {
                netunim.list.RemoveAt(gridDates.selected.Y - 1);
                this.gridDatesSetData(true);
            }

        }
    }
}
