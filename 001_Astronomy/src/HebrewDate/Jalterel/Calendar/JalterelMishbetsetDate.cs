/*
 * A calendar cell control that shows one day's Hebrew and civil date, its holiday text and a
 * background colour for the kind of day. refresh reads all of this from the MishbetsetDate given
 * to the constructor. The Enter and Leave handlers set the border as focus moves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HebrewDate;
using HebrewDate.Holiday;
using PlaceAstronomy;

namespace HebrewDate.Jalterel.Calendar
{
	/// <summary>
	/// Summary description for JalterelMishbatsetDate.
	/// </summary>
	public class JalterelMishbetsetDate : System.Windows.Forms.UserControl
	{
		protected MishbetsetDate makor;
		protected JaltereltHebrewCalendar container;
		protected System.Windows.Forms.Label HD;
		protected System.Windows.Forms.Label GD;
		protected System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Label Lholiday;
			/// <summary> 
			/// Required designer variable.
			/// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Leaves makor unset and hides the day panel; refresh reads makor.visible, so it needs
        /// makor to be set.
        /// </summary>
        protected JalterelMishbetsetDate()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            panel1.Visible = false;
        }

        public JalterelMishbetsetDate(MishbetsetDate makor, JaltereltHebrewCalendar container)
        {
            InitializeComponent();
            this.makor = makor;
            this.container = container;
            refresh();
        }

        /// <summary>
        /// An invisible source hides the whole panel and returns early, so the label texts and
        /// colour stay as they were.
        /// </summary>
        public virtual void refresh()
        {
            if (!makor.visible)
            {
                panel1.Visible = false;
                return;
            }
            // Sets the border from the focus state at the moment of refresh.
            BorderStyle = Focused ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
            StringDate d = new StringDate(makor.theDate);
            HD.Text = d.ToString(Thuna.yom);
            GD.Text = d.ToString(Thuna.day);
            // The holiday text is computed for place.fix_place, whatever place the source date
            // has.
            Lholiday.Text = new HebrewDate.Holiday.holiday(makor.theDate, place.fix_place).ToString();

            // Both labels size themselves to their text, so HD is right-aligned and the holiday
            // label centred again after the texts change.
            HD.Left = ClientSize.Width - HD.Width;
            Lholiday.Left = (this.ClientSize.Width - Lholiday.Width) / 2;

            // A kind of day not listed here keeps whatever colour the panel had before.
            switch (makor.sug)
			{
                case sugDay.hol: panel1.BackColor = Color.MistyRose; break;
                case sugDay.shabat: panel1.BackColor = Color.Aqua; break;
                case sugDay.yomTov: panel1.BackColor = Color.PaleTurquoise; break;
                case sugDay.tsom: panel1.BackColor = Color.PaleGreen; break;
                case sugDay.holHamoed: case sugDay.erevYomTov: panel1.BackColor = Color.PaleGoldenrod; break;
                case sugDay.eroua: panel1.BackColor = Color.Bisque; break;
            }
            panel1.Visible = true;
		}

        private void JalterelMishbatsetDate_Enter(object sender, System.EventArgs e)
        {
            BorderStyle = BorderStyle.Fixed3D;
        }

        private void JalterelMishbatsetDate_Leave(object sender, System.EventArgs e)
        {
            BorderStyle = panel1.Visible ? BorderStyle.FixedSingle : BorderStyle.FixedSingle;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.HD = new System.Windows.Forms.Label();
			this.GD = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.Lholiday = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// HD
			// 
			this.HD.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.HD.AutoSize = true;
			this.HD.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.HD.Location = new System.Drawing.Point(70, -1);
			this.HD.Name = "HD";
			this.HD.Size = new System.Drawing.Size(36, 26);
			this.HD.TabIndex = 0;
			this.HD.Text = "כא";
			// 
			// GD
			// 
			this.GD.AutoSize = true;
			this.GD.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.GD.Location = new System.Drawing.Point(0, 0);
			this.GD.Name = "GD";
			this.GD.Size = new System.Drawing.Size(36, 26);
			this.GD.TabIndex = 1;
			this.GD.Text = "12";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.MistyRose;
			this.panel1.Controls.Add(this.Lholiday);
			this.panel1.Controls.Add(this.HD);
			this.panel1.Controls.Add(this.GD);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(1, 1);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(109, 78);
			this.panel1.TabIndex = 2;
			// 
			// Lholiday
			// 
			this.Lholiday.AutoSize = true;
			this.Lholiday.Location = new System.Drawing.Point(36, 51);
			this.Lholiday.Name = "Lholiday";
			this.Lholiday.Size = new System.Drawing.Size(41, 14);
			this.Lholiday.TabIndex = 2;
			this.Lholiday.Text = "holiday";
			// 
			// JalterelMishbetsetDate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "JalterelMishbetsetDate";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Size = new System.Drawing.Size(111, 80);
			this.Enter += new System.EventHandler(this.JalterelMishbatsetDate_Enter);
			this.Leave += new System.EventHandler(this.JalterelMishbatsetDate_Leave);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
