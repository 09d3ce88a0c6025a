/*
 * Edits the shared place.places dictionary through a form with text boxes for oreh, rohav, ezor
 * and govah, the CBshaon clock list and the CBhoul check box. ItemsChangerPlace, created in
 * InitializeChanger, copies a place into these controls and builds a new place from them after
 * numeric and duplicate-name checks. It applies adds, changes and deletes to place.places and
 * refreshes takePlace's list after each. Bsave_Click writes the list out through place.Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetunimXML;
using PlaceAstronomy.Shaon;

namespace PlaceAstronomy.Jalterel
{
    /// <summary>
    /// עריכת רשימת המקומות: שם, אורך, רוחב, אזור זמן, גובה, שעון קיץ, א"י או חו"ל
    /// </summary>
    public partial class FChangePlace : NetunimXML.Jalterel.FChangeItemSaveble
    {
        /// <summary>
        /// CBshaon is filled before InitializeChanger because the changer may show the start place
        /// at once, and the clock is then chosen by object from Items: Empty, allways, then every
        /// value of shaonKaits.sheonim.
        /// </summary>
        public FChangePlace(place start)
        {
            InitializeComponent();
            CBshaon.Items.Add(shaonKaits.Empty);
            CBshaon.Items.Add(shaonKaits.allways);
            CBshaon.Items.AddRange(shaonKaits.sheonim.Values.ToArray());
            InitializeChanger(start);
        }
        protected override void InitializeChanger(object StartSelectedItem)
        {
            Changer = new ItemsChangerPlace(this, StartSelectedItem as place);
        }

        protected class ItemsChangerPlace : NetunimXML.Jalterel.FChangeItemSaveble.changerSaveble<place>
        {
            public ItemsChangerPlace(FChangePlace parent, place StartSelectedItem)
                : base(parent, StartSelectedItem)
            { }

            /// <summary>
            /// Casts the inherited form reference back; this gives null if the changer was built
            /// for another form type.
            /// </summary>
            FChangePlace parent { get { return ba as FChangePlace; } }

            protected override ListControl sourceItems
            {
                get { return parent.CBplace; }
            }

            protected override void ClearItemFromForm()
            {
                // The chained assignment empties the name box and all four number boxes at once.
                parent.TBname.Text = parent.TBoreh.Text = parent.TBrohav.Text = parent.TBezor.Text = parent.TBgovah.Text = "";
                parent.CBshaon.SelectedItem = shaonKaits.Empty;
                parent.CBhoul.Checked = false;
            }
            protected override void ItemToForm(place item)
            {
                parent.TBname.Text = item.name;
                parent.TBoreh.Text = item.oreh.ToString();
                parent.TBrohav.Text = item.rohav.ToString();
                parent.TBezor.Text = item.Ezor.ToString();
                parent.TBgovah.Text = item.govah.ToString();
                parent.CBshaon.SelectedItem = item.shaon;
                parent.CBhoul.Checked = item.houl;
            }
            public override string nameItemToShow { get { return "מקום"; } }

            /// <summary>
            /// Parses with the current culture. "32.5" gives 32.5f; "abc" throws, naming the field
            /// and pointing at its box for focus.
            /// </summary>
            float number(TextBox box, string name)
            {
                float value;
                if (!float.TryParse(box.Text, out value))
                    throw new ChangeItemException("לא נכתב מספר ב" + name, box);
                return value;
            }

            protected override place ItemFromForm(place oldItem)
            {
                string name = parent.TBname.Text;
                // The boxes are parsed in this order, so only the first bad one is reported.
                float oreh = number(parent.TBoreh, "אורך"), rohav = number(parent.TBrohav, "רוחב"),
                    ezor = number(parent.TBezor, "אזור הזמן"), govah = number(parent.TBgovah, "גובה");
                if (parent.CBshaon.SelectedItem == null) throw new ChangeItemException("לא נבחר שעון", parent.CBshaon);

                // Adding with any existing name fails. Changing fails only when the name differs
                // from the old item's. Renaming "A" to an existing "B" throws; keeping "A" passes.
                if (place.places.ContainsKey(name) && (!modeChange || oldItem.name != name))
                    throw new ChangeItemException("השם הזה כבר קיים ברשימת המקומות. בחר שם אחר", parent.TBname);

                // A change keeps the old item's OfekNire, while a new place gets null. The last
                // argument is true only when adding.
                return new place(oreh, rohav, ezor, modeChange ? oldItem.OfekNire : null, parent.CBshaon.SelectedItem as shaonKaits, govah, name, !modeChange)
                {
                    houl = parent.CBhoul.Checked
                };
            }

            protected override bool InsertToList(place newItem)
            {
                // Only refreshes takePlace's list and reports success.
                takePlace.refreshList(false);
                return true;
            }

            protected override bool ChangeItem(place newItem, place oldItem)
            {
                // The entry is removed under the old name and re-added under whatever name oldItem
                // has after changeToAnother. The same object stays in the dictionary, so
                // references to it stay valid.
                place.places.Remove(oldItem.name);
                oldItem.changeToAnother(newItem);
                place.places.Add(oldItem.name, oldItem);
                takePlace.refreshList(false);
                return true;
            }

            protected override bool DeleteFromList(place Item)
            {
                // An unknown name returns false, and takePlace is then not refreshed.
                if (!place.places.Remove(Item.name))
                    return false;
                takePlace.refreshList(false);
                return true;
            }

            public override void Bsave_Click(object sender, EventArgs e)
            {
                // Writes to the path held in AXMLNetunim<place>.LastPath.
                place.Save(NetunimXML.AXMLNetunim<place>.LastPath);
            }

            protected override string nameListItemToCheckLoad
            {
                get { return "רשימת המקומות"; }
            }

            protected override ICollection<place> list
            {
                // The getter exposes the live dictionary values. The setter passes the collection
                // to place.AddRange.
                get { return place.places.Values; }
                set { place.AddRange(value); }
            }
        }
    }
}
