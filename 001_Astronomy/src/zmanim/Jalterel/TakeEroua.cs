/*
 * A form for editing the user event list held in ZmanErouaMishtamesh.listErouim. The nested
 * ItemChangerTakeEroua links each erouaMishtamesh to the form. It copies the date picker and name
 * box into and out of an item and checks that a day and month were chosen. It replaces the edited
 * entry at the combo box's selected index. The form builds its changer right after its controls
 * exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NetunimXML;
using NetunimXML.Jalterel;
using HebrewDate;

namespace zmanim.Jalterel
{
    public class TakeEroua : FChangeItemSaveble
    {
        private HebrewDate.Jalterel.TakeDate takeDate1;
        private ComboBox comboBox1;

        protected override void Dispose(Boolean disposing)
        {
            // components stays null unless something assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            takeDate1 = new HebrewDate.Jalterel.TakeDate();
            comboBox1 = new ComboBox();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            //
            //panel1
            //
            panel1.Controls.Add(comboBox1);
            panel1.Controls.SetChildIndex(comboBox1, 0);
            panel1.Controls.SetChildIndex(RBmodify, 0);
            panel1.Controls.SetChildIndex(label1, 0);
            panel1.Controls.SetChildIndex(RBnew, 0);
            panel1.Controls.SetChildIndex(TBname, 0);
            //
            //takeDate1
            //
            takeDate1.adarA = true;
            takeDate1.day = 0;
            takeDate1.dayOfWeek = 0;
            takeDate1.loasi = false;
            takeDate1.Location = new System.Drawing.Point(153, 146);
            takeDate1.month = 0;
            takeDate1.Name = "takeDate1";
            takeDate1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            takeDate1.Size = new System.Drawing.Size(133, 109);
            takeDate1.TabIndex = 49;
            takeDate1.weekVisible = false;

            //
            //comboBox1
            //
            comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(21, 65);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(179, 21);
            comboBox1.TabIndex = 50;
            comboBox1.Visible = false;
            //
            //TakeEroua
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(takeDate1);
            extension = "קבצי kal|*.kal";
            Name = "TakeEroua";
            Controls.SetChildIndex(takeDate1, 0);
            Controls.SetChildIndex(panel2, 0);
            Controls.SetChildIndex(panel1, 0);
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion InitializeComponent

        private IContainer components = null;

        public TakeEroua()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the changer reads takeDate1, TBname and
            // comboBox1 through parent.
            InitializeChanger(null);
        }

        protected override void InitializeChanger(Object StartSelectedItem)
        {
            // StartSelectedItem is not passed on; the changer always starts with default.
            Changer = new ItemChangerTakeEroua(this);
        }
        private class ItemChangerTakeEroua : changerSaveble<erouaMishtamesh>
        {
            /// <summary>
            /// ba is cast back to TakeEroua; this gives null if it holds another type.
            /// </summary>
            private TakeEroua parent { get { return ba as TakeEroua; } }

            public ItemChangerTakeEroua (TakeEroua parent) : base(parent, default) { }

            protected override ICollection<erouaMishtamesh> list
            {
                get { return ZmanErouaMishtamesh.listErouim; }
                // Clears and refills the same static list in place, so other code that holds a
                // reference to listErouim sees the new items.
                set
                {
                    ZmanErouaMishtamesh.listErouim.Clear();
                    ZmanErouaMishtamesh.listErouim.AddRange(value);
                }
            }
            private List<erouaMishtamesh> theList { get { return ZmanErouaMishtamesh.listErouim; } }
            protected override void ClearItemFromForm()
            {
                parent.takeDate1.Clear();
                parent.TBname.Text = "";
            }
            protected override void ItemToForm(erouaMishtamesh item)
            {
                // Only loasi, month and day are copied into the picker; adarA and dayOfWeek keep
                // their current values.
                parent.takeDate1.loasi = item.loasi;
                parent.takeDate1.month = item.hodesh;
                parent.takeDate1.day = item.yom;
                parent.TBname.Text = item.text;
            }
            public override String nameItemToShow { get { return "ארוע"; } }
            /// <summary>
            /// The hidden comboBox1 acts as the item list, and its SelectedIndex chooses the entry
            /// that ChangeItem replaces.
            /// </summary>
            protected override ListControl sourceItems { get { return parent.comboBox1; } }
            protected override erouaMishtamesh ItemFromForm(erouaMishtamesh oldItem)
            {
                // Day is checked before month, so if both are missing only the day error is
                // raised, and it points at takeDate1.
                if (parent.takeDate1.day < 1) throw new dateAstronomy.Jalterel.FChangeItem.ItemsChanger<erouaMishtamesh>.ChangeItemException("לא נבחר יום", parent.takeDate1);
                if (parent.takeDate1.month < 1) throw new dateAstronomy.Jalterel.FChangeItem.ItemsChanger<erouaMishtamesh>.ChangeItemException("לא נבחר חודש", parent.takeDate1.CBmonth);
                return new erouaMishtamesh(parent.takeDate1.day, parent.takeDate1.month, parent.takeDate1.loasi, parent.TBname.Text);
            }
            protected override bool ChangeItem(erouaMishtamesh newItem, erouaMishtamesh oldItem)
            {
                try
                {
                    // A SelectedIndex of −1 or one past the list end throws. The exception is
                    // shown to the user and false is returned. oldItem is not used.
                    theList[parent.comboBox1.SelectedIndex] = newItem;
                    return true;
                }
                catch (Exception e)
                {
                    e.ShowMessage();
                    return false;
                }
            }

            protected override string nameListItemToCheckLoad
            {
                get
                {
                    return "רשימת הארועים";
                }
            }
        }


    }


}
