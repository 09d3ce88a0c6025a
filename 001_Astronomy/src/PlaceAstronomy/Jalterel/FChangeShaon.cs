/*
 * Form for creating, editing, deleting and saving shaonKaits entries. Each entry has a name plus a
 * start and an end, given as day, month and weekday with a loasi flag. The nested
 * ItemsChangerShaon plugs into the generic changerSaveble base. It copies items between the
 * controls and shaonKaits, validates input, and keeps the static dictionary shaonKaits.sheonim,
 * keyed by name, in step. Deleting an entry also resets each place using it, and fix_place, to
 * shaonKaits.Empty. Build the form with the shaonKaits constructor so InitializeChanger runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetunimXML;
using HebrewDate.Jalterel;
using System.Xml.Linq;
using System.ComponentModel;
using PlaceAstronomy.Shaon;

namespace PlaceAstronomy.Jalterel
{
    public class FChangeShaon : NetunimXML.Jalterel.FChangeItemSaveble
    {
        Label label10;

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox CBshaon;
        private TakeDate start;
        private System.Windows.Forms.Label label7;
        private TakeDate end;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label10 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.start = new HebrewDate.Jalterel.TakeDate();
            this.CBshaon = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.end = new HebrewDate.Jalterel.TakeDate();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CBshaon);
            this.panel1.Controls.SetChildIndex(this.CBshaon, 0);
            this.panel1.Controls.SetChildIndex(this.RBmodify, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.RBnew, 0);
            this.panel1.Controls.SetChildIndex(this.TBname, 0);

            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(64, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 47;
            this.label10.Text = "התחלה";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.start);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Location = new System.Drawing.Point(231, 118);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(164, 179);
            this.panel3.TabIndex = 49;
            // 
            // start
            // 
            this.start.adarA = false;
            this.start.day = 0;
            this.start.dayOfWeek = 0;
            this.start.loasi = true;
            this.start.Location = new System.Drawing.Point(11, 33);
            this.start.month = 0;
            this.start.Name = "start";
            this.start.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.start.Size = new System.Drawing.Size(147, 135);
            this.start.TabIndex = 53;
            this.start.weekVisible = true;
            // 
            // CBshaon
            // 
            this.CBshaon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CBshaon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBshaon.FormattingEnabled = true;
            this.CBshaon.Location = new System.Drawing.Point(12, 65);
            this.CBshaon.Name = "CBshaon";
            this.CBshaon.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CBshaon.Size = new System.Drawing.Size(194, 21);

            this.CBshaon.TabIndex = 51;
            this.CBshaon.Visible = false;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.end);
            this.panel4.Location = new System.Drawing.Point(12, 118);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(179, 179);
            this.panel4.TabIndex = 50;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(78, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 47;
            this.label7.Text = "סוף";
            // 
            // end
            // 
            this.end.adarA = false;
            this.end.day = 0;
            this.end.dayOfWeek = 0;
            this.end.loasi = true;
            this.end.Location = new System.Drawing.Point(22, 32);
            this.end.month = 0;
            this.end.Name = "end";
            this.end.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.end.Size = new System.Drawing.Size(152, 136);
            this.end.TabIndex = 53;
            this.end.weekVisible = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Compress = true;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);

            this.extension = "קבצי kal|*.kal";
            this.Name = "FChangeShaon";
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }



        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The true flag makes any call from code a compile error.
        /// </summary>
        [Obsolete("to design only", true)]
        public FChangeShaon()
        {
            InitializeComponent();
        }

        #region ItemsChanger<shaonKaits>
        
        public FChangeShaon(shaonKaits StartSelectedItem)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls the changer uses (CBshaon, start,
            // end, TBname) already exist.
            InitializeChanger(StartSelectedItem);
        }
        protected override void InitializeChanger(object StartSelectedItem)
        {
                // An argument that is not a shaonKaits becomes null through as.
                Changer = new ItemsChangerShaon(this, StartSelectedItem as shaonKaits);
        }

        protected class ItemsChangerShaon : NetunimXML.Jalterel.FChangeItemSaveble.changerSaveble<shaonKaits>
        {
            



            public ItemsChangerShaon(FChangeShaon parent, shaonKaits StartSelectedItem)
                : base(parent, StartSelectedItem)
            { }

            FChangeShaon parent { get { return ba as FChangeShaon; } }

            /// <summary>
            /// The source list is CBshaon, which the layout code keeps hidden.
            /// </summary>
            protected override ListControl sourceItems
            {
                get { return parent.CBshaon; }
            }

            protected override void ClearItemFromForm()
            {
                parent.start.Clear();
                parent.end.Clear();
                parent.TBname.Text = "";
            }
            protected override void ItemToForm(shaonKaits item)
            {
                parent.TBname.Text = item.name;
                parent.start.loasi = item.start_loasi;
                parent.end.loasi = item.end_loasi;
                // The Kaits arrays hold day, month and weekday in that order, the same order
                // ItemFromForm builds.
                parent.start.day = item.start_Kaits[0];
                parent.start.month = item.start_Kaits[1];
                parent.start.dayOfWeek = item.start_Kaits[2];
                parent.end.day = item.end_Kaits[0];
                parent.end.month = item.end_Kaits[1];
                parent.end.dayOfWeek = item.end_Kaits[2];
            }
            public override string nameItemToShow { get { return "שעון"; } }

            protected override shaonKaits ItemFromForm(shaonKaits oldItem)
            {
                string name = parent.TBname.Text;

                // Day and month must be at least 1, while the weekday is not checked. Each error
                // carries the control it refers to.
                if (parent.start.day < 1) throw new ChangeItemException("לא נבחר יום שבו מתחיל השעון", parent.start.CBday);
                if (parent.start.month < 1) throw new ChangeItemException("לא נבחר חודש שבו מתחיל השעון", parent.start.CBmonth);
                if (parent.end.day < 1) throw new ChangeItemException("לא נבחר יום שבו נגמר השעון", parent.end.CBday);
                if (parent.end.month < 1) throw new ChangeItemException("לא נבחר חודש שבו נגמר השעון", parent.end.CBmonth);

                // Adding under an existing name fails, as does renaming an edited entry to another
                // entry's name. Example: editing "A" and keeping "A" passes, but renaming it to an
                // existing "B" throws.
                if (shaonKaits.sheonim.ContainsKey(name) && (!modeChange || oldItem.name != name))
                    throw new ChangeItemException("השם הזה כבר קיים ברשימת השעונים. בחר שם אחר", parent.TBname);
                int[] kaitS = new int[] { parent.start.day, parent.start.month, parent.start.dayOfWeek }, kaitE = new int[] { parent.end.day, parent.end.month, parent.end.dayOfWeek };

                return new shaonKaits(kaitS, parent.start.loasi, kaitE, parent.end.loasi, name, !modeChange);
       
            }

            /// <summary>
            /// Reports success without touching sheonim; ChangeItem and DeleteFromList are the ones
            /// that edit it.
            /// </summary>
            protected override bool InsertToList(shaonKaits newItem) { return true; }

            protected override bool ChangeItem(shaonKaits newItem, shaonKaits oldItem)
            {
                // Removes the key under the old name, updates oldItem itself, then re-adds it
                // under its possibly new name. The key stays equal to the name, and anything
                // holding oldItem sees the new values.
                shaonKaits.sheonim.Remove(oldItem.name);
                oldItem.changeToAnother(newItem);
                shaonKaits.sheonim.Add(oldItem.name, oldItem);
                return true;
            }

            protected override bool DeleteFromList(shaonKaits Item)
            {
                // The key is looked up through ToString, so this needs ToString to equal the name
                // used as key.
                string name = Item.ToString();
                if (shaonKaits.sheonim.Remove(name))
                {
                    // Runs only if the name was in sheonim; otherwise nothing changes and false is
                    // returned.
                    foreach (var p in place.places.Values)
                        if (p.shaon.name == name)
                            p.changeShaon(shaonKaits.Empty);
                    if (place.fix_place.shaon.name == name)
                        place.fix_place.changeShaon(shaonKaits.Empty);
                    
                    return true;
                }
                return false;
            }

            public override void Bsave_Click(object sender, EventArgs e)
            {
                // Writes to AXMLNetunim<shaonKaits>.LastPath, the last path stored for this type.
                shaonKaits.Save(NetunimXML.AXMLNetunim<shaonKaits>.LastPath);
            }

            protected override string nameListItemToCheckLoad
            {
                get { return "רשימת השעונים"; }
            }

            protected override ICollection<shaonKaits> list
            {
                get { return shaonKaits.sheonim.Values; }
                set
                {
                    
                    // Adds the given items through AddRange; entries already in sheonim are not
                    // cleared first.
                    shaonKaits.AddRange(value);
                }
            }
        }//class
        #endregion

    }
}
