using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.IDImport;
using Infragistics.Win.Misc;
using Intuit.Dalvevik.Wte.IDImport.Logic;

namespace Intuit.Dalvevik.Tax.Import
{
    public partial class DeductionsImportDialog : Form, IDeductionsValuationView
    {
        #region Private Members
        private readonly string kDoneButtonText = "Done with this Donation";
        private readonly string kAddButtonText = "Add Items to My Donation";
        private readonly string kCustomButtonText = "Add Item to My Donation";
        private readonly string kItemEntryTitle = "Enter Items";
        private readonly string kBrowseTitle = "Browse";
        private readonly string kCustomTitle = "Enter your custom item";

        private readonly char kDollarSign = '$';

        private Collection<DeductionsUserData> myItemCartList = new Collection<DeductionsUserData>();
        private bool myUserDataChanged = false;

        // column header constants (for results datagridview)
        private readonly string kDescription = "Description";
        private readonly string kHighValue = "HiValue";
        private readonly string kHighQty = "HiAmount";
        private readonly string kMediumValue = "MedValue";
        private readonly string kMediumQty = "MedAmount";
        /// <summary>
        /// These indices must follow the designer's column order (Description, HiValue, HiAmount,
        /// MedValue, MedAmount). The name constants above must equal the column Name values.
        /// </summary>
        private readonly int kDescCol = 0;
        private readonly int kHiValCol = 1;
        private readonly int kMedValCol = 3; 
        private readonly int kHiQtyCol = 2;
        private readonly int kMedQtyCol = 4;
        private readonly int kRootID = -1;
        private readonly double kMaxItemValue = 5000.00;

        private EditDeleteControl edc = new EditDeleteControl();
        private CustomItemControl cic = new CustomItemControl();
        private Stack<string> myHistory = new Stack<string>();

        private readonly string kSearchID = "search";
        private readonly string kCustomID = "customitem";

        private Size myResultsGridSize;
        private Size myResultsGridExpandedSize;

        private bool mySaveButtonClicked;

        #endregion

        /// <summary>
        /// Default contstructor; intializes the Donation Entry UI
        /// </summary>
        public DeductionsImportDialog()
        {
            InitializeComponent();

            // init dialog to be in browse state w/ no links
            ToggleControls(false);
            dynamicLinkPanel.Hide();

            InitializeAdditionalControls();
            myResultsGridSize = resultsDataGridView.Size;
            myResultsGridExpandedSize.Width = myResultsGridSize.Width;
            // With the designer sizes this is 326 - 6 = 320 high, against 265 normally. The taller
            // size is used whenever the breadcrumb panel is hidden.
            myResultsGridExpandedSize.Height = mainLayoutPanel.Size.Height - 6;
        }

        #region IDeductionValuationView Members

        #region Public Methods

        /// <summary>
        /// Displays the deduction search results
        /// </summary>
        /// <param name="items">List of Deduction items.</param>
        public void SearchResults(ICollection<DeductionValuationData> items)
        {
            if (items == null) return;
            
            subTitleLabel.Text = kItemEntryTitle;

            // do we have search results to display?
            if (items.Count > 0)
            {
                dynamicLinkPanel.Hide();
                // Search results have no breadcrumb trail, so the grid takes the panel's room.
                resultsDataGridView.Size = myResultsGridExpandedSize;
                FillResultsControl(items);
            }
            else
            {
                // else declare our intentions to create a custom item based on user entry
                CreateCustomItemLink();
                backToBrowseLinkLabel.Visible = true;
                browseSubTitleLabel.Visible = false;
                browseListBox.Visible = false;
                resultsDataGridView.Visible = false;
                // After an empty search the history is dropped, so Back falls through to the
                // initial state.
                myHistory.Clear();
            }
        }

        /// <summary>
        /// Setup the deduction user item cart.
        /// </summary>
        /// <param name="items">List of user entered Deduction items to begin with.</param>
        public void ListOfUserItems(ICollection<DeductionsUserData> items)
        {
            if (items == null) return;

            foreach (DeductionsUserData item in items)
            {
                ItemCartList.Add(item);
            }
            UpdateCart();
        }

        /// <summary>
        /// Displays the first list of items (categories) to the user.
        /// Clicking on any category will result in a subsequent list of categories or deductions.
        /// </summary>
        /// <param name="items">List of Deduction items.</param>
        public void ListOfItems(ICollection<DeductionValuationData> items)
        {
            if (items == null) return;

            if (items.Count > 0)
            {
                // This clears the results grid and shows the list box before either branch fills
                // its control.
                ToggleControls(false); // no grid results to display
                browseListBox.Items.Clear();

                // if we have a mix of categories and deductions (ie custom items etc.), we default the grid
                bool containsDeductions = false;
                foreach (DeductionValuationData item in items)
                {
                    // Stops at the first non-category. One deduction anywhere sends the whole list
                    // to the grid, where FillResultsControl skips the category entries.
                    containsDeductions = !item.IsCategory;
                    if (containsDeductions) break;
                }

                // if all categories show them, else showcase the deductions
                if (!containsDeductions)
                {
                    foreach (DeductionValuationData item in items)
                    {
                        browseListBox.Items.Add(item);
                    }
                }
                else
                {
                    FillResultsControl(items);
                }
            }
        }

        /// <summary>
        /// Sets the header data.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="date">The date.</param>
        public void SetHeaderText(string name, string date)
        {
            itemCartName.Text = name;
            itemCartDate.Text = date;

            // The edit view shows the same name and date as the cart header.
            edc.HeaderText = name;
            edc.DateText = date;
        }

        /// <summary>
        /// Starts the dialog.
        /// </summary>
        public void Start()
        {
            ShowDialog();
        }

        #region Events

        /// <summary>
        /// The View has requested the Presenter to initiate a search on the datasource
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler<SearchEventArgs> Search;

        /// <summary>
        /// Adds the selected items from the result grid to the users cart
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler<SearchEventArgs> ItemAdded = delegate { };

        /// <summary>
        /// The View has requested the Presenter to initiate a browse on the datasource
        /// </summary>
        [field: NonSerialized()] 
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>
        /// UI is ready to be closed with View populating the user items on close
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler<ClosingEventArgs> Done;

        #endregion

        #endregion
        #endregion
        #region IDeductionValuationView Properties
        #region Public Properties

        /// <summary>
        /// Collection of user items
        /// </summary>
        /// <value>The item cart list.</value>
        public Collection<DeductionsUserData> ItemCartList
        {
            get { return myItemCartList; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [data changed].
        /// </summary>
        /// <value><c>true</c> if [data changed]; otherwise, <c>false</c>.</value>
        public bool DataChanged
        {
            get { return myUserDataChanged; }
            set { myUserDataChanged = value; }
        }

        #endregion

        #endregion
        #region Event Handlers

        /// <summary>
        /// Handles the KeyUp event of the searchTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void searchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) DoSearch();
        }

        /// <summary>
        /// Handles the Click event of the searchButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void searchButton_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        /// <summary>
        /// Handles the Click event of the bottomRightButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bottomRightButton_Click(object sender, EventArgs e)
        {
            // The button's mode lives in its Text. ToggleControls and ShowCustomItemControl set it
            // only to these constants, and the comparisons are exact. The designer label is
            // replaced by ToggleControls(false) in the constructor, so only the constants are ever
            // compared here.
            if (bottomRightButton.Text.Equals(kDoneButtonText))
            {
                FireCloseEvent();
                // The flag must be set inside the click. DialogResult.OK closes the form only
                // after this handler returns, so FormClosing then sees the flag and skips the
                // unsaved-data prompt.
                mySaveButtonClicked = true;
            }
            else if (bottomRightButton.Text.Equals(kAddButtonText))
            {
                AddItemsToCart(true);
            }
            else if (bottomRightButton.Text.Equals(kCustomButtonText))
            {
                if (ValidCustomItem())
                {
                    DataChanged = true;
                    ItemCartList.Add(cic.UserData);
                    UpdateCart();
                    SetDialogInitialState();
                }
            }
        }

        /// <summary>
        /// Handles the CellFormatting event of the itemDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellFormattingEventArgs"/> instance containing the event data.</param>
        private void itemDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Cart rows are rebuilt from ItemCartList in the same order, so row index equals list
            // index. The Count guard keeps the placeholder row shown for an empty cart from being
            // looked up.
            if (e.RowIndex > -1 && ItemCartList.Count > 0 && e.RowIndex < ItemCartList.Count)
            {
                DeductionsUserData item = ItemCartList[e.RowIndex];

                DataGridViewCell cell = itemDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                string details = "";
                if (item.HighQuantity.Length > 0)
                {
                    // The line break follows the high line, so with both quantities the tooltip
                    // reads, e.g., "2 @ High Quality" over "3 @ Medium Quality".
                    details = String.Format("{0} @ High Quality {1}", item.HighQuantity, Environment.NewLine);
                }
                if (item.MediumQuantity.Length > 0)
                {
                    details += String.Format("{0} @ Medium Quality", item.MediumQuantity);
                }

                cell.ToolTipText = details;
            }
        }
        
        /// <summary>
        /// Handles the Click event of the browseListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void browseListBox_Click(object sender, EventArgs e)
        {
            if (browseListBox.SelectedItem != null)
            {
                DeductionValuationData item = (DeductionValuationData)browseListBox.SelectedItem;
                if (item.IsCategory)
                {
                    dynamicLinkPanel.Show();
                    resultsDataGridView.Size = myResultsGridSize;
                    // The id is pushed before the browse request, so the history top already
                    // matches the view the presenter fills.
                    myHistory.Push(item.Id.ToString());
                    subTitleLabel.Text = kBrowseTitle;
                    FireBrowseRequestEvent(item.Id);

                    //Create a static breadcrumb
                    if (dynamicLinkPanel.Controls.Count > 1)
                    {
                        // The last breadcrumb is the static label for the current category. It is
                        // swapped for a clickable link with the same Tag (the category id), and
                        // then a static label for the newly opened category is added after it.
                        // Index 0 is always Home.
                        Control ctrl = dynamicLinkPanel.Controls[dynamicLinkPanel.Controls.Count - 1];
                        LinkLabel link = new LinkLabel();
                        link.Text = ctrl.Text;
                        link.AutoSize = true;
                        link.Tag = ctrl.Tag;
                        link.UseMnemonic = false;
                        dynamicLinkPanel.Controls.RemoveAt(dynamicLinkPanel.Controls.Count - 1);
                        dynamicLinkPanel.Controls.Add(link);
                        link.LinkClicked += new LinkLabelLinkClickedEventHandler(breadCrumb_LinkClicked);
                    }

                    Label label = CreateStaticBreadCrumb(item.ToString(), item.Id.ToString());
                    dynamicLinkPanel.Controls.Add(label);
                    backButton.Visible = true;
                }
            }
        }

        private void browseListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index > -1)
            {
                e.Graphics.DrawString(browseListBox.Items[e.Index].ToString(), e.Font, Brushes.SteelBlue, (RectangleF)e.Bounds, StringFormat.GenericDefault);
            }
        }

        /// <summary>
        /// Handles the Click event of the backToBrowseLinkLabel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void backToBrowseLinkLabel_Click(object sender, EventArgs e)
        {
            QueryForSave();
            SetDialogInitialState();
        }

        /// <summary>
        /// Handles the Click event of the backButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void backButton_Click(object sender, EventArgs e)
        {
            // History entries are category ids as strings, search entries as "search" plus the
            // text, or the custom-item marker. The top entry is the current view, so Back pops it,
            // pops and replays the one beneath, then pushes that one back as the new current
            // entry.
            if (myHistory.Count > 0)
            {
                string id = myHistory.Pop();

                //We are popping till we get back to custom item
                if (myHistory.Count > 0 && myHistory.Peek().Equals(kCustomID))
                {
                    // The custom-item marker is skipped so Back leaves the custom form and replays
                    // whatever was shown before it.
                    id = myHistory.Pop();
                }

                // This must run before replaying history, because it clears the results grid and
                // any typed quantities would otherwise be lost unasked.
                QueryForSave();
                if (myHistory.Count > 0)
                {
                    id = myHistory.Pop();
                    if (id.StartsWith(kSearchID))
                    {
                        // Strips the prefix, e.g. "searchshoes" is searched again as "shoes".
                        FireSearchEvent(id.Remove(0, kSearchID.Length));
                    }
                    else
                    {
                        int newID = Convert.ToInt32(id);
                        // The root id means the top-level browse, which is shown through the full
                        // reset rather than through breadcrumbs.
                        if (newID == kRootID)
                        {
                            SetDialogInitialState();
                        }
                        else
                        {
                            ManageBreadCrumbsOnBack();
                            subTitleLabel.Text = kBrowseTitle;
                            FireBrowseRequestEvent(newID);
                        }
                    }
                    myHistory.Push(id);
                }
                else
                {
                    SetDialogInitialState();
                }
            }
            else
            {
                SetDialogInitialState();
            }
        }

        /// <summary>
        /// Handles the EditingControlShowing event of the resultsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewEditingControlShowingEventArgs"/> instance containing the event data.</param>
        private void resultsDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control is reused across cells, so the handler is removed before it is
            // added. Without this, each edit would attach another copy and fire the checks more
            // than once.
            resultsDataGridView.EditingControl.KeyPress -= new KeyPressEventHandler(KeyPressHandler);
            resultsDataGridView.EditingControl.KeyPress += new KeyPressEventHandler(KeyPressHandler);
        }

        /// <summary>
        /// Handles the LinkClicked event of the homeBreadCrumb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void homeBreadCrumb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            QueryForSave();
            SetDialogInitialState();
        }
        
        /// <summary>
        /// Handles the LinkClicked event of the breadCrumb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void breadCrumb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            QueryForSave();

            Control ctrl = sender as Control;
            if (ctrl != null)
            {
                //Clicking the breadcrumb gets us back in history
                myHistory.Push(ctrl.Tag.ToString());

                subTitleLabel.Text = kBrowseTitle;
                FireBrowseRequestEvent(Convert.ToInt32(ctrl.Tag.ToString()));
            }

            // now convert it to static breadcrumb and remove all children
            Label label = CreateStaticBreadCrumb(ctrl.Text, ctrl.Tag);

            // Everything after Home is removed, so the trail becomes Home plus the clicked
            // category. Any deeper crumbs are discarded.
            for (int i = dynamicLinkPanel.Controls.Count - 1; i > 0; i--)
            {
                dynamicLinkPanel.Controls.RemoveAt(i);
            }
            dynamicLinkPanel.Controls.Add(label);
        }

        /// <summary>
        /// Handles the Click event of the editChangeButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void editChangeButton_Click(object sender, EventArgs e)
        {
            // Pending quantities reach the cart before the edit view shows it.
            QueryForSave();
            edc.ItemCartList = ItemCartList;
            mainPanel.Visible = false;
            edc.Visible = true;
        }

        /// <summary>
        /// Handles the Done event of the edc control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void edc_Done(object sender, EventArgs e)
        {
            // The cart is redrawn after the reset so edits made in the edit view appear.
            if (edc.DataChanged) DataChanged = true;
            SetDialogInitialState();
            UpdateCart();
        }

        /// <summary>
        /// Handles the FormClosing event of the IDImportDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void IDImportDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // if save was clicked, don't prompt
            if (!mySaveButtonClicked)
            {
                // The prompt appears only for unsaved changes. Choosing No cancels the close and
                // keeps the dialog open.
                if (DataChanged)
                {
                    string warning = "You have not saved this donation to your tax return. " +
                        "If you close it now, you will lose all the items entered so far." +
                        Environment.NewLine + Environment.NewLine + "Do you still want to proceed?";
                    DialogResult result = MessageBox.Show(warning, "Cancel Item Donation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    e.Cancel = true;
                }
            }
            else mySaveButtonClicked = false;
        }

        /// <summary>
        /// Handles the CellPainting event of the resultsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellPaintingEventArgs"/> instance containing the event data.</param>
        private void resultsDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {            
            // let the infragistics (+link) middle columns work on their own
            e.Handled = false;

            // highlight El-G columns
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == kHiValCol || e.ColumnIndex == kMedValCol) // Don't highlight the justification column header
                {                   
                    // The Border part is omitted, so value cells are drawn without their cell
                    // border.
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.ContentBackground | 
                        DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | 
                        DataGridViewPaintParts.Focus |DataGridViewPaintParts.SelectionBackground);
                    e.Handled = true;
                }
                else if (e.ColumnIndex == kHiQtyCol || e.ColumnIndex == kMedQtyCol)
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                    // only highlight cell border
                    using (Pen boxPen = new Pen(Color.DimGray, 2))
                    {
                        // The quantity box is inset 3 pixels on each side, e.g. a 65 by 22 cell
                        // gets a 59 by 16 rectangle.
                        e.Graphics.DrawRectangle(boxPen, e.CellBounds.X + 3, e.CellBounds.Y + 3, e.CellBounds.Width - 6, e.CellBounds.Height - 6);
                    }
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        
        private void customItemButton_Click(object sender, EventArgs e)
        {
            ShowCustomItemControl();
        }
        
        private void customItemLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowCustomItemControl();
        }

        private void ShowCustomItemControl()
        {
            QueryForSave();

            // The visibility check keeps a second click from pushing the custom marker twice.
            if (!cic.Visible)
            {
                mainLayoutPanel.Visible = false;
                cic.Visible = true;
                myHistory.Push(kCustomID);
                resultsDataGridView.Rows.Clear();
                backButton.Visible = true;
                subTitleLabel.Text = kCustomTitle;
                browseSubTitleLabel.Visible = false;
                bottomRightButton.Visible = true;
                bottomRightButton.Text = kCustomButtonText;
                // With DialogResult None the button no longer closes the dialog and acts as the
                // custom-item add.
                bottomRightButton.DialogResult = DialogResult.None;
            }
        }

        private void resultsDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == kHiValCol || e.ColumnIndex == kMedValCol)
            {
                string path = Application.StartupPath + "/local/dlg/ItsDeductibleValue.htm";
                HtmlPopup popup = new HtmlPopup(new Uri(path));
                popup.ShowDialog();
                // The popup is modal, so it is disposed only after the user closes it.
                popup.Dispose();
            }
        }

        private void resultsDataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so only header cells react to the mouse.
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == kHiValCol || e.ColumnIndex == kMedValCol)
                {
                    resultsDataGridView.Cursor = Cursors.Hand;
                    resultsDataGridView.Columns[e.ColumnIndex].HeaderCell.Style.ForeColor = Color.SteelBlue;
                }
            }
            
        }

        private void resultsDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == kHiValCol || e.ColumnIndex == kMedValCol)
                {
                    resultsDataGridView.Cursor = Cursors.Default;
                    // The header colour returns to that of the Description header rather than to a
                    // fixed colour.
                    resultsDataGridView.Columns[e.ColumnIndex].HeaderCell.Style.ForeColor = resultsDataGridView.Columns[kDescCol].HeaderCell.Style.ForeColor;
                }
            }
        }

        #endregion

        #region Private Methods
        private void FireSearchEvent(string searchText)
        {
            if (Search != null)
            {
                Search(this, new SearchEventArgs(searchText));
            }
        }

        private void FireCloseEvent()
        {
            if (Done != null)
            {
                // populate the user items selected
                ClosingEventArgs closeEvent = new ClosingEventArgs(ItemCartList, DataChanged);
                closeEvent.OkResponse = true;
                Done(this, closeEvent);
            }
        }

        private void FireBrowseRequestEvent(int id)
        {
            if (ItemSelected != null)
            {
                ItemSelected(this, new ItemSelectedEventArgs(id));
            }
        }

        private void AddItemsToCart(bool restoreDialog)
        {
            int qty;
            string hiQty, medQty;
            DeductionsUserData item;

            foreach (DataGridViewRow row in resultsDataGridView.Rows)
            {
                if (!row.IsNewRow)
                {
                    // good time to harvest last row
                    qty = 0;
                    hiQty = "";
                    medQty = "";

                    // Quantities that are zero, negative or not numeric are left empty, and a row
                    // becomes a cart item only if at least one quantity survives.
                    if (int.TryParse(CellValue(row, kHighQty), out qty))
                    {
                        if (qty > 0) hiQty = qty.ToString();
                    }
                    if (int.TryParse(CellValue(row, kMediumQty), out qty))
                    {
                        if (qty > 0) medQty = qty.ToString();
                    }
                    if (hiQty.Length > 0 || medQty.Length > 0)
                    {
                        item = new DeductionsUserData();
                        item.Description = CellValue(row, kDescription);
                        item.HighValue = CellValue(row, kHighValue);
                        item.HighQuantity = hiQty;
                        item.MedValue = CellValue(row, kMediumValue);
                        item.MediumQuantity = medQty;
                        // Custom stays false for grid rows. Only items from the custom form reach
                        // the cart without this assignment.
                        item.Custom = false;
                        // add item (not author custom) into cart
                        ItemCartList.Add(item);
                        DataChanged = true;
                    }
                }
            }

            UpdateCart();
            if (restoreDialog) SetDialogInitialState();
        }

        /// <summary>
        /// Updates the viewable Cart
        /// </summary>
        private void UpdateCart()
        {
            // clear what we have...in case the user adds more items 
            itemDataGridView.Rows.Clear();

            foreach (DeductionsUserData item in ItemCartList)
            {
                //General row population
                itemDataGridView.Rows.Add(item.Description, String.Format("{0:C}", item.Total));
            }

            if (ItemCartList.Count > 0)
            {
                itemDataGridView.ColumnHeadersVisible = true;
                editChangeButton.Visible = true;
                // Scrolls to and selects the last row so the most recently added item is visible.
                itemDataGridView.FirstDisplayedScrollingRowIndex = itemDataGridView.Rows.Count - 1;
                itemDataGridView.Rows[itemDataGridView.Rows.Count - 1].Selected = true;
            }
            else
            {
                itemDataGridView.ColumnHeadersVisible = false;
                editChangeButton.Visible = false;
                // The placeholder row is unselected so it does not look like a cart item.
                int rowId = itemDataGridView.Rows.Add("You have no items in this donation yet");
                itemDataGridView.Rows[rowId].Selected = false;
            }

            UpdateTotal();
        }

        /// <summary>
        /// Returns the string value of supplied row at the named column
        /// </summary>
        /// <param name="r">Row</param>
        /// <param name="columnID">Column name</param>
        /// <returns>string result</returns>
        private string CellValue(DataGridViewRow r, string columnID)
        {
            string value = "";

            if (r.Cells[columnID].Value != null)
            {
                string cellText = r.Cells[columnID].Value.ToString();
                // Values in the grid are currency formatted, and only the leading '$' is removed,
                // e.g. "$1,250.00" becomes "1,250.00". A null cell yields an empty string, which
                // the TryParse callers treat as no quantity.
                value = cellText.TrimStart(kDollarSign);
            }
            return value;
        }

        /// <summary>
        /// sets the visibility of controls
        /// </summary>
        /// <param name="showResults">bool to indicate results going to be shown</param>
        private void ToggleControls(bool showResults)
        {
            browseSubTitleLabel.Visible = !showResults;
            backToBrowseLinkLabel.Visible = showResults;

            if (showResults)
            {
                bottomRightButton.Text = kAddButtonText;
                // In add mode the button must not close the form; the Done mode below restores OK.
                bottomRightButton.DialogResult = DialogResult.None;
                bottomRightButton.Visible = false;
                resultsDataGridView.Show();
                browseListBox.Hide();
            }
            else
            {
                bottomRightButton.Text = kDoneButtonText;
                bottomRightButton.DialogResult = DialogResult.OK;
                resultsDataGridView.Hide();
                resultsDataGridView.Rows.Clear();
                browseListBox.Show();
            }
        }

        private void UpdateTotal()
        {
            itemCartTotalLabel.Text = Total();
        }

        private string Total()
        {
            double total = 0;
            foreach (DeductionsUserData deduction in ItemCartList)
            {
                total += deduction.Total;
            }
            return String.Format("{0:C}", total);
        }

        private void SetDialogInitialState()
        {
            mainPanel.Visible = true;
            mainLayoutPanel.Visible = true;
            edc.Visible = false;
            cic.Visible = false;
            bottomRightButton.DialogResult = DialogResult.OK;
            bottomRightButton.Visible = true;
            ToggleControls(false);
            subTitleLabel.Text = kBrowseTitle;
            // Requests the top-level list, which the presenter supplies through ListOfItems.
            FireBrowseRequestEvent(kRootID);
            backButton.Visible = false;
            SetBreadCrumbInitialState();

            dynamicLinkPanel.Hide();
            resultsDataGridView.Size = myResultsGridExpandedSize;

            //Remove any children breadcrumbs
            for (int i = dynamicLinkPanel.Controls.Count - 1; i > 0; i--)
            {
               // Index 0 is kept, so only the Home link set above remains.
               dynamicLinkPanel.Controls.RemoveAt(i);
            }
        }

        /// <summary>
        /// Unloads a populated result DTO into the viewable grid
        /// </summary>
        /// <param name="items">The items.</param>
        private void FillResultsControl(ICollection<DeductionValuationData> items)
        {
            resultsDataGridView.Rows.Clear();

            mainLayoutPanel.Visible = true;
            cic.Visible = false;

            if (items.Count > 0)
            {
                ToggleControls(true);
                backButton.Visible = true;
                subTitleLabel.Text = kItemEntryTitle;
                foreach (DeductionValuationData item in items)
                {
                    if (!item.IsCategory)
                    {
                        // get our text right
                        string hiVal = item.HighValue;
                        string medVal = item.MedValue;
                        if (hiVal.Length > 0)
                        {
                            // Values arrive as strings and are reformatted as currency. An empty
                            // value stays blank rather than failing conversion.
                            hiVal = String.Format("{0:C}", Convert.ToDouble(hiVal));
                        }
                        if (medVal.Length > 0)
                        {
                            medVal = String.Format("{0:C}", Convert.ToDouble(item.MedValue));
                        }

                        // The high quantity starts as an empty string and the medium one stays
                        // null. CellValue reads both as empty.
                        int r = resultsDataGridView.Rows.Add(item.Description, hiVal, "", medVal);
                        // Rows.Add can leave the new row selected, so selection is cleared to keep
                        // rows unhighlighted.
                        resultsDataGridView.Rows[r].Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the additional controls in this View.
        /// </summary>
        private void InitializeAdditionalControls()
        {
            // hook up our search control
            edc.Location = mainPanel.Location;
            edc.Visible = false;
            // The edit control overlays the whole main panel at its position and is shown in place
            // of it.
            edc.Done += new EventHandler<EventArgs>(edc_Done);
            Controls.Add(edc);

            cic.Location = mainLayoutPanel.Location;
            cic.Visible = false;
            // The custom form sits at the layout panel's position inside the main panel and is
            // shown instead of it.
            mainPanel.Controls.Add(cic);
            
            // set initial breadcrumb 'Home'
            SetBreadCrumbInitialState();

            // change headers of El-G css
            // The font stays with the header styles for the life of the dialog.
            Font headerFont = new Font(resultsDataGridView.Font, FontStyle.Bold | FontStyle.Underline);
            resultsDataGridView.Columns[kHighValue].HeaderCell.Style.Font = headerFont;
            resultsDataGridView.Columns[kMediumValue].HeaderCell.Style.Font = headerFont;

            resultsDataGridView.Columns[kHighValue].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            resultsDataGridView.Columns[kMediumValue].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

            // images
            // Forward slashes serve both Windows and the native image loader under Mono, which does not map backslashes.
            string imgPath = Application.StartupPath + "/local/img/";
            this.searchPictureBox.Image = System.Drawing.Image.FromFile(imgPath + "ItsDeductibleSearch.png");
            this.browsePictureBox.Image = System.Drawing.Image.FromFile(imgPath + "ItsDeductibleBrowse.png");
            this.brandingPictureBox.Image = System.Drawing.Image.FromFile(imgPath + "ItsDeductibleEBay.png");
        }

        private void ManageBreadCrumbsOnBack()
        {
            // Two controls means Home plus the current category; going back leaves Home alone.
            if (dynamicLinkPanel.Controls.Count == 2)
            {
                for (int i = dynamicLinkPanel.Controls.Count - 1; i > 0; i--)
                {
                    dynamicLinkPanel.Controls.RemoveAt(i);
                }

                dynamicLinkPanel.Show();
                resultsDataGridView.Size = myResultsGridSize;
            }
            else if (dynamicLinkPanel.Controls.Count == 3)
            {
                // Three controls means Home, a parent link and the current label. The parent
                // becomes the static current crumb.
                Control ctrl = dynamicLinkPanel.Controls[1];
                Label newLabel = CreateStaticBreadCrumb(ctrl.Text, ctrl.Tag);
                for (int i = dynamicLinkPanel.Controls.Count - 1; i > 0; i--)
                {
                    dynamicLinkPanel.Controls.RemoveAt(i);
                }
                dynamicLinkPanel.Controls.Add(newLabel);
                dynamicLinkPanel.Show();
                resultsDataGridView.Size = myResultsGridSize;
            }
        }

        private static Label CreateStaticBreadCrumb(string text, object tag)
        {
            Label staticLabel = new Label();
            staticLabel.Text = text;
            staticLabel.AutoSize = true;
            staticLabel.UseMnemonic = false;
            staticLabel.Tag = tag;
            return staticLabel;
        }

        #region Validation

        private bool ValidCustomItem()
        {
            bool validItem = false;
            DeductionsUserData item = cic.UserData;


            // Needs a description plus at least one complete quantity and value pair.
            if (item.Description.Length > 0)
            {
                if (item.HighQuantity.Length > 0 && item.HighValue.Length > 0)
                {
                    validItem = true;
                }

                if (item.MediumQuantity.Length > 0 && item.MedValue.Length > 0)
                {
                    validItem = true;
                }
            }

            if (validItem)
            {
                // The comparison is strict, so a total of exactly $500 is accepted.
                if (item.Total > 500)
                {
                    string msg = "Custom item values must be less than or equal to $500. Please return to TurboTax to enter this value.";
                    MessageBox.Show(msg, "Custom Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    validItem = false;
                }
            }
            else
            {
                string msg = "Please ensure you've entered information for all the custom item fields.";
                MessageBox.Show(msg, "Custom Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return validItem;
        }
        #endregion

        private void SetBreadCrumbInitialState()
        {
            // Unlike the other loops this one also removes index 0, and a fresh Home link is then
            // created.
            for (int i = dynamicLinkPanel.Controls.Count - 1; i >= 0; i--)
            {
                dynamicLinkPanel.Controls.RemoveAt(i);
            }

            LinkLabel homeLink = new LinkLabel();
            homeLink.AutoSize = true;
            homeLink.Text = "Home";
            homeLink.LinkClicked += new LinkLabelLinkClickedEventHandler(homeBreadCrumb_LinkClicked);
            dynamicLinkPanel.Controls.Add(homeLink);
        }

        private void CreateCustomItemLink()
        {
            // Home is removed too; the next reset through SetDialogInitialState puts it back.
            for (int i = dynamicLinkPanel.Controls.Count - 1; i >= 0; i--)
            {
                dynamicLinkPanel.Controls.RemoveAt(i);
            }

            Label noResultLabel = new Label();
            noResultLabel.AutoSize = true;
            noResultLabel.Text = "No results found. Would you like to create a ";
            dynamicLinkPanel.Controls.Add(noResultLabel);

            LinkLabel customItemLink = new LinkLabel();
            customItemLink.Text = "Custom Item?";
            customItemLink.LinkClicked += new LinkLabelLinkClickedEventHandler(customItemLinkLabel_LinkClicked);
            dynamicLinkPanel.Controls.Add(customItemLink);
            dynamicLinkPanel.Show();
        }

        private void KeyPressHandler(object sender, KeyPressEventArgs e)
        {
            int c = resultsDataGridView.CurrentCell.ColumnIndex;
            if (c == kHiQtyCol || c == kMedQtyCol)
            {
                if (Char.IsDigit(e.KeyChar))
                {
                    DataGridViewTextBoxEditingControl textBoxControl = sender as DataGridViewTextBoxEditingControl;
                    if (textBoxControl != null)
                    {
                        string pendingQuantity;
                        // Builds the text the cell would hold if this key were accepted, e.g. "20"
                        // with the caret at the end plus "3" gives "203". The cap is then checked
                        // against that value, not the current one.
                        pendingQuantity = textBoxControl.Text.Insert(textBoxControl.SelectionStart, e.KeyChar.ToString());

                        DeductionsUserData item = new DeductionsUserData();

                        DataGridViewRow r = resultsDataGridView.Rows[resultsDataGridView.CurrentCell.RowIndex];
                        item.HighValue = CellValue(r, kHighValue);
                        item.MedValue = CellValue(r, kMediumValue);
                        // Only the edited quantity uses the pending text. The other quantity comes
                        // from its committed cell value, so the check covers the whole row.
                        if (c == kHiQtyCol)
                        {
                            item.HighQuantity = pendingQuantity;
                            item.MediumQuantity = CellValue(r, kMediumQty);
                        }
                        else
                        {
                            item.HighQuantity = CellValue(r, kHighQty);
                            item.MediumQuantity = pendingQuantity;
                        }

                        // Setting Handled drops the keystroke, so the cell keeps its previous
                        // text. The limit is per row and is separate from the $500 cap on custom
                        // items.
                        if (item.Total > kMaxItemValue)
                        {
                            e.Handled = true;
                            MessageBox.Show("Item donations over $5,000 cannot be entered here, please add this as a separate Item donation within TurboTax", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                    // The Add button stays hidden after ToggleControls(true) until at least one
                    // digit is accepted.
                    if (!e.Handled) bottomRightButton.Visible = true;
                }
                else if (e.KeyChar == (char)8) // backspace
                {
                    // ignore them
                }
                else
                {
                    // beep and tell user entry is invalid
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show("Please enter a number greater than zero.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Any other character, including '-' and '.', is rejected. Quantities
                    // therefore only ever hold digits.
                    e.Handled = true;
                }
            }
        }

        private void QueryForSave()
        {
            // Sums both quantity columns over all rows, e.g. high 2 and medium 3 on one row and
            // high 1 on another gives 6.
            int numberOfItems = 0;
            int newItems = 0;
            foreach (DataGridViewRow row in resultsDataGridView.Rows)
            {
                if (!row.IsNewRow)
                {
                    if (int.TryParse(CellValue(row, kHighQty), out newItems))
                    {
                        numberOfItems += newItems;
                    }

                    if (int.TryParse(CellValue(row, kMediumQty), out newItems))
                    {
                        numberOfItems += newItems;
                    }
                }
            }

            if (numberOfItems > 0)
            {
                string msg = String.Format("You've entered {0} items. {1}{2} Would you like to add them?", numberOfItems, Environment.NewLine, Environment.NewLine);
                DialogResult result = MessageBox.Show(msg, "Save Items", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    // restoreDialog is false because the caller handles navigation right after.
                    // Resetting here would fire a root browse in the middle of that navigation.
                    AddItemsToCart(false);
                }
            }

            // The grid is cleared whether or not the user chose to add. Every caller runs this
            // before changing views, so the quantities are always asked about before being
            // dropped.
            resultsDataGridView.Rows.Clear();
        }

        private void DoSearch()
        {
            // The search replaces the grid, so pending quantities are offered to the cart first.
            QueryForSave();
            // History keeps the raw text after the prefix, so Back can replay the same search.
            myHistory.Push(kSearchID + searchTextBox.Text);
            FireSearchEvent(searchTextBox.Text);
        }
        #endregion
    }
}
