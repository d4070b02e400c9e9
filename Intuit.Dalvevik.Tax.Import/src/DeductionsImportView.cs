/*
 * Lets the user find valuation items by text search or by browsing categories, collect them as
 * rows in a grid, enter quantities and hand the rows back. A presenter subscribes to Search,
 * ItemSelected and Done, and answers by calling SearchResults and ListOfItems to fill the two list
 * boxes. Clicking a category in the browse list raises ItemSelected with its id, while clicking a
 * non-category item or a search match adds a grid row. Each cell change recomputes that row's
 * total, and Back or Continue raises Done, carrying the rows only for Continue.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Media;
using System.Collections.Generic;

using Infragistics.Win;

using Intuit.Dalvevik.Wte.IDImport;
using Intuit.Dalvevik.Wte.IDImport.Logic;

namespace Intuit.Dalvevik.Tax.Import
{
    /// <summary>
    /// A Single Item Valuation control allows the user to find a single
    /// itsdeductible valuation or just browse the itsdeductible valuation
    /// database
    /// </summary>
    public partial class DeductionsImportView : UserControl, IDeductionsValuationView
    {
        /// <summary>
        /// Initializes a new instance of the DeductionsImportView class
        /// </summary>
        public DeductionsImportView()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it changes header2, which only exists once
            // the designer code has built the controls.
            customInitialize();
        }

        #region Event Handlers
        /// <summary>
        /// Handler for search button clicks
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void searchButton_Click(object sender, EventArgs e)
        {
            // Collapses the category panel, then raises Search with the text box contents; the
            // Return key handler below repeats the same two steps.
            ultraExpandableGroupBoxCategories.Expanded = false;
            fireSearchEvent();
        }

        /// <summary>
        /// Handler for pressing the return key.  This emulates a click of the
        /// search button if return is pressed while the searchTextBox has input focus.
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void searchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ultraExpandableGroupBoxCategories.Expanded = false;
                fireSearchEvent();
            }
        }
        #endregion

        #region IDeductionsValuationView Members

        /// <summary>
        /// See IDeductionsValuationView Interface
        /// </summary>
        /// <param name="items">A collection of search results</param>
        public void SearchResults(System.Collections.Generic.ICollection<DeductionValuationData> items)
        {
            // A null collection returns before anything changes, so the search list keeps its
            // previous contents and visibility.
            if (items == null)
            {
                return;
            }

            searchListBox.Visible = true;
            searchListBox.Items.Clear();

            if (items.Count > 0)
            {
                foreach (DeductionValuationData dataRow in items)
                {
                    searchListBox.Items.Add(dataRow);
                    // The flag records that the list holds DeductionValuationData rows, which lets
                    // searchListBox_SelectedIndexChanged cast the selected item safely.
                    mySearchMatch = true;
                }
            }
            else
            {
                // The placeholder is a plain string, so the flag is cleared and selecting this
                // entry adds no row.
                searchListBox.Items.Add("sorry, no matches found");
                mySearchMatch = false;
            }
        }

        /// <summary>
        /// Ignores the collection; grid rows come only from AddItemToUserList.
        /// </summary>
        public void ListOfUserItems(ICollection<DeductionsUserData> items)
        {
        }

        public void ListOfItems(System.Collections.Generic.ICollection<DeductionValuationData> items)
        {
            if (items == null)
            {
                return;
            }

            // The list is cleared only when new items arrive, so an empty collection leaves the
            // previous browse level on screen.
            if (items.Count > 0)
            {
                browseListBox.Items.Clear();
            }

            foreach (DeductionValuationData dataRow in items)
            {
                browseListBox.Items.Add(dataRow);
            }
        }

        /// <summary>
        /// See IDeductionsValuationView Interface
        /// </summary>
        /// <param name="name">user name</param>
        /// <param name="date">completion date</param>
        public void SetHeaderText(string name, string date)
        {
            //no additional header required for tax
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        public void Start()
        {
        }


        /// <summary>
        /// See IDeductionsValuationView Interface
        /// </summary>
        public event EventHandler<SearchEventArgs> Search
        {
            // The public events forward subscriptions to the private backing events declared at
            // the end of the class, which the fire methods raise.
            add
            {
                m_Search += value;
            }
            remove
            {
                m_Search -= value;
            }
        }

        public event EventHandler<SearchEventArgs> ItemAdded
        {
            add
            {
                m_ItemAdded += value;
            }
            remove
            {
                m_ItemAdded -= value;
            }
        }

        /// <summary>
        /// See IDeductionsValuationView Interface
        /// </summary>
        public event EventHandler<ItemSelectedEventArgs> ItemSelected
        {
            add
            {
                m_ItemSelected += value;
            }
            remove
            {
                m_ItemSelected -= value;
            }
        }

        public event EventHandler<ClosingEventArgs> Done
        {
            add
            {
                m_Close += value;
            }
            remove
            {
                m_Close -= value;
            }
        }
        #endregion

        #region Private Methods

        private void customInitialize()
        {
            header2.Visible = false; //we don't need the charity name on TAX
        }

        /// <summary>
        /// Fires the Search Event
        /// </summary>
        private void fireSearchEvent()
        {
            // The backing event is null until something subscribes, so the event is raised only
            // when a handler exists.
            if (m_Search != null)
            {
                m_Search(this, new SearchEventArgs(searchTextBox.Text));
            }
        }

        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // RowIndex is -1 for header changes, which have no row to total. Setting the total raises
            // this event again (under Mono even for an equal value), so the total's own column is skipped.
            if (e.RowIndex >= 0 && dataGridView.Columns[e.ColumnIndex].Name != kTotal)
            {
                double amount = 0;
                int quantity = 0;

                DataGridViewRow row = dataGridView.Rows[e.RowIndex];
                // CellValue strips leading '$' signs, so currency text written by
                // AddItemToUserList parses back as a number.
                string tHighValue = CellValue(row, kHighValue);
                string tHighQty = CellValue(row, kHighQty);
                string tMediumValue = CellValue(row, kMediumValue);
                string tMediumQty = CellValue(row, kMediumQty);

                //at least a high value quantity exists. compute it.
                if (int.TryParse(tHighQty, out quantity) && tHighValue.Length > 0)
                {
                    double highValue = Convert.ToDouble(tHighValue);
                    double highQty = Convert.ToDouble(tHighQty);
                    //high value _item_ quantity
                    amount = highValue * highQty;
                }

                //add the medium value * quanitity.
                if (int.TryParse(tMediumQty, out quantity) && tMediumValue.Length > 0)
                {
                    double mediumValue = Convert.ToDouble(tMediumValue);
                    double mediumQty = Convert.ToDouble(tMediumQty);
                    //medium value _item_ quantity
                    amount += mediumValue * mediumQty;
                }

                // The total is stored as formatted text rather than a number, and is not read back
                // by fireCloseEvent.
                dataGridView.Rows[e.RowIndex].Cells[kTotal].Value = string.Format("{0:C}", amount);
            }
        }

        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Indexes 2 and 4 are HighQty and MediumQty, going by the column order in the
            // designer's AddRange; reordering the columns changes which cells are checked.
            if (e.ColumnIndex != 2 && e.ColumnIndex != 4)
            {
                return;
            }

            // The placeholder row at the bottom of the grid is not checked.
            if (dataGridView.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }// ignore this edit box until the EditEnd()


            //quantities must be whole numbers bigger than zero
            int qty = 0;
            // The old error is cleared first so a corrected entry loses its mark. Empty text
            // passes, and text that is not an int only sets the error and beeps: e.Cancel is never
            // set, so the text is still committed.
            dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
            if (e.FormattedValue.ToString().Length > 0 && !int.TryParse(e.FormattedValue.ToString(), out qty))
            {
                dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "please enter a number larger than zero";
                SystemSounds.Asterisk.Play();

            }
        }

        private void browseListBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click on the browse list hides the search results, even a click that selects
            // nothing.
            searchListBox.Visible = false;

            if (browseListBox.SelectedItem == null)
            {
                return;
            }

            // The cast relies on ListOfItems filling this list only with DeductionValuationData
            // rows.
            DeductionValuationData data = (DeductionValuationData)browseListBox.SelectedItem;
            if (data.IsCategory)
            {
                fireBrowseRequestEvent(data.Id);
            }
            else
            {
                AddItemToUserList(data);
            }
        }

        private void fireBrowseRequestEvent(int id)
        {
            if (m_ItemSelected != null)
            {
                m_ItemSelected(this, new ItemSelectedEventArgs(id));
            }
        }

        private void searchListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when SearchResults clears the items, which sets the
            // index to -1; the index check skips that case, and the flag skips the no-match
            // string.
            if (mySearchMatch && searchListBox.SelectedIndex >= 0)
            {
                DeductionValuationData dataRow = (DeductionValuationData)searchListBox.SelectedItem;
                AddItemToUserList(dataRow);
            }
        }

        private void AddItemToUserList(DeductionValuationData dataRow)
        {
            // Empty value strings stay empty. Non-empty ones are parsed and reformatted as
            // currency, e.g. "25" becomes "$25.00" under a US culture.
            string HighValue = dataRow.HighValue;
            string MediumValue = dataRow.MedValue;
            if (HighValue.Length > 0)
            {
                HighValue = string.Format("{0:C}", Convert.ToDouble(HighValue));
            }
            if (MediumValue.Length > 0)
            {
                MediumValue = string.Format("{0:C}", Convert.ToDouble(MediumValue));
            }

            // Supplies only the first four cells: description, high value, an empty high quantity
            // and medium value. MediumQty and the total start null.
            int idx = dataGridView.Rows.Add(dataRow.Description, HighValue, "", MediumValue);

            // Selects the new row and scrolls it to the top so the user sees the added item.
            dataGridView.Rows[idx].Selected = true;
            dataGridView.FirstDisplayedScrollingRowIndex = idx;

        }

        private void backButton_Click(object sender, EventArgs e)
        {
            fireCloseEvent(false);
        }

        private void continueButton_Click(object sender, EventArgs e)
        {
            fireCloseEvent(true);
        }

        private void fireCloseEvent(bool persist)
        {

            // With persist false this stays empty, so Back reports no rows.
            Collection<DeductionsUserData> userData = new Collection<DeductionsUserData>();

            //convert the data here.
            if (persist)
            {
                // Rows are copied as text in grid order, one DeductionsUserData per row; the total
                // column is not copied.
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    // Skips the grid's trailing new-row placeholder, which holds no entered data.
                    if (!row.IsNewRow)
                    {
                        DeductionsUserData data = new DeductionsUserData();
                        data.Description = CellValue(row, kDescription);
                        data.HighValue = CellValue(row, kHighValue);
                        data.HighQuantity = CellValue(row, kHighQty);
                        data.MedValue = CellValue(row, kMediumValue);
                        data.MediumQuantity = CellValue(row, kMediumQty);

                        userData.Add(data);
                    }
                }
            }

            if (m_Close != null)
            {
                m_Close(this, new ClosingEventArgs(userData, persist));
            }
        }

        /// <summary>
        /// Returns an empty string for a null cell, so callers can test Length without null checks.
        /// Otherwise it returns the cell text with leading '$' characters removed.
        /// </summary>
        private string CellValue(DataGridViewRow row, string columnID)
        {
            string value = "";

            if (row.Cells[columnID].Value != null)
            {
                value = row.Cells[columnID].Value.ToString().TrimStart(kDollarSign);
            }

            return value;
        }

        private void ultraExpandableGroupBoxCategories_ExpandedStateChanging(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ExpandedStateChanging runs before the change, so Expanded being false means the
            // panel is about to open. The root category list is then requested to fill the browse
            // list.
            if (!ultraExpandableGroupBoxCategories.Expanded)
            {
                fireBrowseRequestEvent(kRootID);
            }
        }

        private void linkLabel_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            fireBrowseRequestEvent(kRootID);
        }
        #endregion

        /// <summary>
        /// Default handler for item added requests
        /// </summary>
        private static void ignoreItemAdded(object sender, SearchEventArgs e) { }
        /// <summary>
        /// Event for search requests
        /// </summary>
        private event EventHandler<SearchEventArgs> m_Search;
        /// <summary>
        /// Starts with a no-op handler, so this backing event is never null, unlike the other
        /// three.
        /// </summary>
        private event EventHandler<SearchEventArgs> m_ItemAdded = ignoreItemAdded;

        private event EventHandler<ItemSelectedEventArgs> m_ItemSelected;
        /// <summary>
        /// Event for ending the view
        /// </summary>
        private event EventHandler<ClosingEventArgs> m_Close;
        /// <summary>
        /// True only while the search list holds real matches rather than the no-match string.
        /// </summary>
        private bool mySearchMatch = false;

        /// <summary>
        /// These names must equal the Name values the designer gives the grid columns, because
        /// cells are looked up by name.
        /// </summary>
        readonly string kDescription = "ItemDescription";
        readonly string kHighValue = "HighValue";
        readonly string kHighQty = "HighQty";
        readonly string kMediumValue = "MediumValue";
        readonly string kMediumQty = "MediumQty";
        readonly string kTotal = "Value";
        /// <summary>
        /// Id sent with ItemSelected to ask for the top level of categories, both from the
        /// breadcrumb link and when the category panel opens.
        /// </summary>
        readonly int kRootID = -1;
        /// <summary>
        /// The only character CellValue trims from the start of cell text before numbers are
        /// parsed.
        /// </summary>
        readonly char kDollarSign = '$';
    }
}
