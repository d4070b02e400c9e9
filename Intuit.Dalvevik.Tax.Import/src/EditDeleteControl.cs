/*
 * Shows a cart of DeductionsUserData items in a grid, one row per item in collection order. The
 * user can type high and medium quantities or delete the current row, and pressing the Done button
 * raises the Done event. Assigning ItemCartList refills the grid and clears DataChanged. A typed
 * quantity is checked in CellValidating, then CellValueChanged writes it into the same collection
 * entry and shows that item's Total. Row indexes double as collection indexes, because rows are
 * added in order and users cannot sort, add or delete rows directly.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using Intuit.Dalvevik.Wte.IDImport;

namespace Intuit.Dalvevik.Tax.Import
{
	/// <summary>
	/// This control is used to let a user change the quantities of, or delete, the items in the donation cart.
	/// </summary>
	public class EditDeleteControl : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label headerLabel;
		private System.Windows.Forms.Label dateLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.DataGridView itemsDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn Description;
		private System.Windows.Forms.DataGridViewTextBoxColumn HighValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn HighQty;
		private System.Windows.Forms.DataGridViewTextBoxColumn MedValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn MedQty;
		private System.Windows.Forms.DataGridViewTextBoxColumn Total;
		private Infragistics.Win.Misc.UltraButton deleteButton;
		private Infragistics.Win.Misc.UltraButton doneButton;

		/// <summary>
		/// These must equal the Name values the designer gives the quantity and total columns,
		/// because the handlers test column names and index cells with them.
		/// </summary>
		private readonly string kHighQty = "HighQty";
		private readonly string kMediumQty = "MedQty";
		private readonly string kTotal = "Total";

		/// <summary>
		/// Starts empty so FillGrid and the handlers work before any cart is assigned.
		/// </summary>
		private Collection<DeductionsUserData> myItemCartList = new Collection<DeductionsUserData>();
		private bool myDataChanged;
		/// <summary>
		/// True while FillGrid rebuilds the rows, so CellValueChanged writes nothing back during
		/// the fill.
		/// </summary>
		private bool myFilling;

		/// <summary>
		/// This control is used to let a user edit or delete the items in the donation cart.
		/// </summary>
		public EditDeleteControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		#region Public Properties
		/// <summary>
		/// Name shown at the top of the control.
		/// </summary>
		public string HeaderText
		{
			get { return headerLabel.Text; }
			set { headerLabel.Text = value; }
		}

		/// <summary>
		/// Date shown under the name.
		/// </summary>
		public string DateText
		{
			get { return dateLabel.Text; }
			set { dateLabel.Text = value; }
		}

		/// <summary>
		/// The cart being edited. Edits and deletions change this collection itself.
		/// </summary>
		public Collection<DeductionsUserData> ItemCartList
		{
			get { return myItemCartList; }
			set
			{
				// The caller's collection itself is kept, so later edits show up in it; a null
				// value makes FillGrid's foreach throw.
				myItemCartList = value;
				myDataChanged = false;
				FillGrid();
			}
		}

		/// <summary>
		/// True once an item was edited or deleted since the cart was handed over.
		/// </summary>
		public bool DataChanged
		{
			get { return myDataChanged; }
		}
		#endregion

		#region Events
		/// <summary>
		/// The user has finished editing.
		/// </summary>
		public event EventHandler<EventArgs> Done;
		#endregion

		#region Private Methods
		private void FillGrid()
		{
			myFilling = true;
			itemsDataGridView.Rows.Clear();
			foreach (DeductionsUserData item in myItemCartList)
			{
				// Values go in column order; Total is formatted as currency in the current
				// culture, so 12.5 shows as $12.50 under en-US.
				itemsDataGridView.Rows.Add(item.Description, item.HighValue, item.HighQuantity, item.MedValue, item.MediumQuantity, String.Format("{0:C}", item.Total));
			}
			myFilling = false;
		}

		private void itemsDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			string name = itemsDataGridView.Columns[e.ColumnIndex].Name;
			if (name != kHighQty && name != kMediumQty)
			{
				return;
			}

			// Quantities stay whole numbers, or empty for no items at that level.
			int qty;
			string text = e.FormattedValue.ToString();
			itemsDataGridView.Rows[e.RowIndex].ErrorText = "";
			// Empty text and whole numbers from 0 up pass: "" and "3" are accepted, while "-1" or
			// "2.5" are refused. MaxInputLength caps entries at 999.
			if (text.Length > 0 && (!int.TryParse(text, out qty) || qty < 0))
			{
				itemsDataGridView.Rows[e.RowIndex].ErrorText = "Please enter a number greater than zero.";
				// Cancelling keeps the cell in edit mode with the value uncommitted, so
				// CellValueChanged does not see it.
				e.Cancel = true;
			}
		}

		private void itemsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index is the column header row.
			if (myFilling || e.RowIndex < 0)
			{
				return;
			}

			string name = itemsDataGridView.Columns[e.ColumnIndex].Name;
			if (name != kHighQty && name != kMediumQty)
			{
				return;
			}

			object value = itemsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			// A cleared cell reads as null and is stored as an empty quantity.
			string text = value == null ? "" : value.ToString();

			// The cart holds structs, so the changed copy is written back in place.
			DeductionsUserData item = myItemCartList[e.RowIndex];
			if (name == kHighQty)
			{
				item.HighQuantity = text;
			}
			else
			{
				item.MediumQuantity = text;
			}
			myItemCartList[e.RowIndex] = item;
			myDataChanged = true;

			// Only this row's Total cell is updated; the CellValueChanged this raises for the
			// Total column returns at the name check.
			itemsDataGridView.Rows[e.RowIndex].Cells[kTotal].Value = String.Format("{0:C}", item.Total);
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			if (itemsDataGridView.CurrentRow == null)
			{
				return;
			}

			int index = itemsDataGridView.CurrentRow.Index;
			// The current row's index is the item's index in the collection, and the refill
			// afterwards realigns the remaining rows.
			myItemCartList.RemoveAt(index);
			myDataChanged = true;
			FillGrid();
		}

		private void doneButton_Click(object sender, EventArgs e)
		{
			// A pending cell edit is committed before the cart is handed back.
			itemsDataGridView.EndEdit();
			if (Done != null)
			{
				Done(this, EventArgs.Empty);
			}
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent leaves components null; the child controls are disposed by
			// base.Dispose through the Controls collection.
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.headerLabel = new System.Windows.Forms.Label();
			this.dateLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.itemsDataGridView = new System.Windows.Forms.DataGridView();
			this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.HighValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.HighQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MedQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.deleteButton = new Infragistics.Win.Misc.UltraButton();
			this.doneButton = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.itemsDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// headerLabel
			// 
			this.headerLabel.AutoEllipsis = true;
			this.headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.headerLabel.Location = new System.Drawing.Point(8, 8);
			this.headerLabel.Name = "headerLabel";
			this.headerLabel.Size = new System.Drawing.Size(400, 18);
			this.headerLabel.TabIndex = 0;
			this.headerLabel.UseMnemonic = false;
			// 
			// dateLabel
			// 
			this.dateLabel.Location = new System.Drawing.Point(8, 28);
			this.dateLabel.Name = "dateLabel";
			this.dateLabel.Size = new System.Drawing.Size(400, 16);
			this.dateLabel.TabIndex = 1;
			this.dateLabel.UseMnemonic = false;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(8, 56);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.TabIndex = 2;
			this.titleLabel.Text = "Edit or delete the items in this donation";
			// 
			// itemsDataGridView
			// 
			this.itemsDataGridView.AllowUserToAddRows = false;
			this.itemsDataGridView.AllowUserToDeleteRows = false;
			this.itemsDataGridView.BackgroundColor = System.Drawing.Color.White;
			this.itemsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.itemsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Description,
			this.HighValue,
			this.HighQty,
			this.MedValue,
			this.MedQty,
			this.Total});
			this.itemsDataGridView.Location = new System.Drawing.Point(8, 88);
			this.itemsDataGridView.MultiSelect = false;
			this.itemsDataGridView.Name = "itemsDataGridView";
			this.itemsDataGridView.RowHeadersVisible = false;
			this.itemsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.itemsDataGridView.Size = new System.Drawing.Size(676, 340);
			this.itemsDataGridView.TabIndex = 3;
			this.itemsDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.itemsDataGridView_CellValidating);
			this.itemsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.itemsDataGridView_CellValueChanged);
			// 
			// Description
			// 
			this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Description.HeaderText = "Description";
			this.Description.Name = "Description";
			this.Description.ReadOnly = true;
			this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// HighValue
			// 
			this.HighValue.HeaderText = "High Value";
			this.HighValue.Name = "HighValue";
			this.HighValue.ReadOnly = true;
			this.HighValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.HighValue.Width = 70;
			// 
			// HighQty
			// 
			this.HighQty.HeaderText = "Quantity";
			this.HighQty.MaxInputLength = 3;
			this.HighQty.Name = "HighQty";
			this.HighQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.HighQty.Width = 65;
			// 
			// MedValue
			// 
			this.MedValue.HeaderText = "Medium Value";
			this.MedValue.Name = "MedValue";
			this.MedValue.ReadOnly = true;
			this.MedValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.MedValue.Width = 70;
			// 
			// MedQty
			// 
			this.MedQty.HeaderText = "Quantity";
			this.MedQty.MaxInputLength = 3;
			this.MedQty.Name = "MedQty";
			this.MedQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.MedQty.Width = 65;
			// 
			// Total
			// 
			this.Total.HeaderText = "Value";
			this.Total.Name = "Total";
			this.Total.ReadOnly = true;
			this.Total.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Total.Width = 80;
			// 
			// deleteButton
			// 
			this.deleteButton.Location = new System.Drawing.Point(8, 440);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(120, 24);
			this.deleteButton.TabIndex = 4;
			this.deleteButton.Text = "Delete Item";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// doneButton
			// 
			this.doneButton.Location = new System.Drawing.Point(564, 440);
			this.doneButton.Name = "doneButton";
			this.doneButton.Size = new System.Drawing.Size(120, 24);
			this.doneButton.TabIndex = 5;
			this.doneButton.Text = "Done";
			this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
			// 
			// EditDeleteControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.doneButton);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.itemsDataGridView);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.dateLabel);
			this.Controls.Add(this.headerLabel);
			this.Name = "EditDeleteControl";
			this.Size = new System.Drawing.Size(692, 490);
			((System.ComponentModel.ISupportInitialize)(this.itemsDataGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
