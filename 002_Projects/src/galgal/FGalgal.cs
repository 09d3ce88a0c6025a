/*
 * Main window: a left panel of controls beside a PictureBox that shows the bitmap of a tsiour
 * object. Every control handler changes a setting, either on the current picture or in a static of
 * tsiour or sunYashan, and then calls redraw. redraw refreshes the picture for the picker's time
 * and shows its daf bitmap. changeSug replaces the picture with another tsiour subclass built from
 * the old one. Dragging with the left button shifts the drawing centre.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Astronomy.yashan;
using HebrewDate.Jalterel.DatePicker;

namespace galgal
{
    /// <summary>
    /// the main window: the picture of the spheres and what it shows
    /// </summary>
    class FGalgal : Form
    {
        /// <summary>
        /// Replaced as a whole by changeSug; the handlers read this field on every call, so they
        /// always reach the current picture.
        /// </summary>
        internal tsiour picture;
        internal TimePicker timePicker1 = new TimePicker { sug = 2 };
        /// <summary>
        /// The item order must match the cases 0 to 5 in changeSug, which go by index.
        /// </summary>
        internal ComboBox CBsug = combo("צבעוני", "שחור לבן", "קווים", "נקודות", "צורה", "תלת ממד");
        /// <summary>
        /// The selected index is turned into a star by tsiour.intToStar; CBcenter below works the
        /// same way.
        /// </summary>
        internal ComboBox CBmetsuyar = combo("כל הגלגלים", "ירח", "כוכב", "נוגה", "שמש", "מאדים", "צדק", "שבתאי");
        internal ComboBox CBcenter = combo("הארץ במרכז", "ירח", "כוכב", "נוגה", "שמש", "מאדים", "צדק", "שבתאי");
        internal TrackBar TBrange = new TrackBar { Maximum = 200, TickFrequency = 10, Value = 10, Width = 190 };
        internal CheckBox CBrakHakafa = new CheckBox { Text = "רק הקפה", AutoSize = true };
        internal CheckBox CBhakafaKtana = new CheckBox { Text = "הקפה קטנה", AutoSize = true };
        internal CheckBox CBmirvah = new CheckBox { Text = "מרווח", AutoSize = true, Checked = true };
        internal CheckBox CBsunHakafa = new CheckBox { Text = "שמש בהקפה", AutoSize = true };
        PictureBox pictureBox1 = new PictureBox { Dock = DockStyle.Fill };
        /// <summary>
        /// Last mouse position. Each MouseMove adds only the movement since the previous event and
        /// then stores the new position.
        /// </summary>
        Point mouse;

        public FGalgal()
        {
            Text = "גלגל";
            ClientSize = new Size(960, 720);
            var panel1 = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 205, FlowDirection = FlowDirection.TopDown, RightToLeft = RightToLeft.Yes };
            var Bsave = new Button { Text = "שמירת התמונה", AutoSize = true };
            var Bshitot = new Button { Text = "שיטות", AutoSize = true };
            panel1.Controls.AddRange(new Control[] { timePicker1, CBsug, CBmetsuyar, CBcenter, new Label { Text = "גודל", AutoSize = true }, TBrange,
                CBrakHakafa, CBhakafaKtana, CBmirvah, CBsunHakafa, Bsave, Bshitot, new Label { Text = "גרירה בעכבר מזיזה את המרכז", AutoSize = true } });
            Controls.Add(pictureBox1);
            Controls.Add(panel1);
            // Built with the PictureBox's size before the form is shown; the Resize handler below
            // keeps the size up to date through changeSize.
            picture = new tsiourTsivoni(pictureBox1.Width, pictureBox1.Height, 1);
            picture.changeRange(TBrange.Value, timePicker1.time);

            timePicker1.timeChanged += (child, parent, e) => redraw();
            CBsug.SelectedIndexChanged += (s, e) => changeSug();
            CBmetsuyar.SelectedIndexChanged += (s, e) => { picture.starMetsuyar = tsiour.intToStar(CBmetsuyar.SelectedIndex); redraw(); };
            CBcenter.SelectedIndexChanged += (s, e) => { picture.starCenter = tsiour.intToStar(CBcenter.SelectedIndex); redraw(); };
            TBrange.ValueChanged += (s, e) => { picture.changeRange(TBrange.Value, timePicker1.time); redraw(); };
            // These two handlers, like the sunYashan one, set statics rather than fields of
            // picture, so they also apply to pictures that changeSug creates later.
            CBrakHakafa.CheckedChanged += (s, e) => { tsiour.rakHakafa = CBrakHakafa.Checked; redraw(); };
            CBhakafaKtana.CheckedChanged += (s, e) => { tsiour.hakafaKtana = CBhakafaKtana.Checked; redraw(); };
            CBmirvah.CheckedChanged += (s, e) => { picture.Bmirvah = CBmirvah.Checked; redraw(); };
            CBsunHakafa.CheckedChanged += (s, e) => { sunYashan.mode = CBsunHakafa.Checked ? sunYashan.tsura.hakafa : sunYashan.tsura.yotseMerkaz; redraw(); };
            Bsave.Click += (s, e) => picture.save();
            // The dialog is modal, so the redraw runs only after it has closed.
            Bshitot.Click += (s, e) => { new Astronomy.yashan.jalterel.Shitot().ShowDialog(this); redraw(); };
            pictureBox1.Resize += (s, e) => { picture.changeSize(pictureBox1.ClientSize); redraw(); };
            pictureBox1.MouseDown += (s, e) => mouse = e.Location;
            pictureBox1.MouseMove += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                // Pressing at (100,100) and moving to (110,95) adds (10,-5) to the offset.
                picture.tossefetMerkaz += new Size(e.X - mouse.X, e.Y - mouse.Y);
                mouse = e.Location;
                redraw();
            };
            // Draws once, before the window first appears.
            redraw();
        }

        static ComboBox combo(params string[] items)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 190 };
            comboBox.Items.AddRange(items);
            // Set before any handler is attached, so it does not trigger a redraw.
            comboBox.SelectedIndex = 0;
            return comboBox;
        }

        void changeSug()
        {
            // The old picture is passed to the new constructor, and its offset is copied below.
            var old = picture;
            switch (CBsug.SelectedIndex)
            {
                case 0: picture = new tsiourTsivoni(old); break;
                case 1: picture = new tsiourShahorLavan(old); break;
                case 2: picture = new tsiourKav(old); break;
                case 3: picture = new tsiourBetsa(old); break;
                case 4: picture = new tsiourshape(old); break;
                case 5: picture = new tsiour3D(old); break;
            }
            // An index outside 0 to 5 leaves picture unchanged, and these lines then copy its
            // values onto itself.
            picture.tossefetMerkaz = old.tossefetMerkaz;
            picture.Bmirvah = CBmirvah.Checked;
            redraw();
        }

        internal void redraw()
        {
            // Refresh first, then hand the new bitmap to the box; Invalidate makes it repaint.
            picture.refresh(timePicker1.time);
            pictureBox1.Image = picture.daf;
            pictureBox1.Invalidate();
        }
    }
}
