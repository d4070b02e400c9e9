namespace Intuit.Dalvevik.Tax.Import
{
    partial class DeductionsImportView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.header1 = new System.Windows.Forms.Label();
            this.header2 = new System.Windows.Forms.Label();
            this.searchTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.breadCrumbGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.browseListBox = new System.Windows.Forms.ListBox();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.ItemDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HighValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HighQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MediumValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MediumQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.searchListBox = new System.Windows.Forms.ListBox();
            this.searchButton = new Infragistics.Win.Misc.UltraButton();
            this.backButton = new Infragistics.Win.Misc.UltraButton();
            this.continueButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraExpandableGroupBoxItems = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBoxCategories = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraGroupBoxAllCategories = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.searchTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breadCrumbGroup)).BeginInit();
            this.breadCrumbGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxItems)).BeginInit();
            this.ultraExpandableGroupBoxItems.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxCategories)).BeginInit();
            this.ultraExpandableGroupBoxCategories.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAllCategories)).BeginInit();
            this.ultraGroupBoxAllCategories.SuspendLayout();
            this.SuspendLayout();
            // 
            // header1
            // 
            this.header1.AutoSize = true;
            this.header1.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.header1.Location = new System.Drawing.Point(4, 4);
            this.header1.Name = "header1";
            this.header1.Size = new System.Drawing.Size(315, 29);
            this.header1.TabIndex = 0;
            this.header1.Text = "ItsDeductible Item Lookup";
            // 
            // header2
            // 
            this.header2.AutoSize = true;
            this.header2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.header2.Location = new System.Drawing.Point(10, 33);
            this.header2.Name = "header2";
            this.header2.Size = new System.Drawing.Size(117, 16);
            this.header2.TabIndex = 1;
            this.header2.Text = "for <charity name>";
            // 
            // searchTextBox
            // 
            this.searchTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
            this.searchTextBox.Location = new System.Drawing.Point(93, 52);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(284, 23);
            this.searchTextBox.TabIndex = 2;
            this.searchTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyUp);
            // 
            // breadCrumbGroup
            // 
            appearance1.BackColor = System.Drawing.Color.LightGray;
            appearance1.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.breadCrumbGroup.Appearance = appearance1;
            this.breadCrumbGroup.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4Thick;
            this.breadCrumbGroup.Controls.Add(this.linkLabel);
            this.breadCrumbGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.breadCrumbGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.breadCrumbGroup.Location = new System.Drawing.Point(0, 0);
            this.breadCrumbGroup.Name = "breadCrumbGroup";
            this.breadCrumbGroup.Size = new System.Drawing.Size(467, 24);
            this.breadCrumbGroup.TabIndex = 3;
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel.Location = new System.Drawing.Point(11, 5);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(71, 13);
            this.linkLabel.TabIndex = 0;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "All Categories";
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked_1);
            // 
            // browseListBox
            // 
            this.browseListBox.ColumnWidth = 215;
            this.browseListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseListBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseListBox.ForeColor = System.Drawing.Color.Blue;
            this.browseListBox.FormattingEnabled = true;
            this.browseListBox.ItemHeight = 15;
            this.browseListBox.Location = new System.Drawing.Point(1, 0);
            this.browseListBox.Name = "browseListBox";
            this.browseListBox.Size = new System.Drawing.Size(465, 64);
            this.browseListBox.TabIndex = 4;
            this.browseListBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.browseListBox_MouseClick);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemDescription,
            this.HighValue,
            this.HighQty,
            this.MediumValue,
            this.MediumQty,
            this.Value});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.GridColor = System.Drawing.Color.LightGray;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.Size = new System.Drawing.Size(467, 196);
            this.dataGridView.TabIndex = 5;
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            // 
            // ItemDescription
            // 
            this.ItemDescription.FillWeight = 200F;
            this.ItemDescription.HeaderText = "Item Description";
            this.ItemDescription.MaxInputLength = 100;
            this.ItemDescription.Name = "ItemDescription";
            this.ItemDescription.ReadOnly = true;
            this.ItemDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // HighValue
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            dataGridViewCellStyle2.Format = "C2";
            dataGridViewCellStyle2.NullValue = null;
            this.HighValue.DefaultCellStyle = dataGridViewCellStyle2;
            this.HighValue.FillWeight = 75F;
            this.HighValue.HeaderText = "High Value";
            this.HighValue.Name = "HighValue";
            this.HighValue.ReadOnly = true;
            // 
            // HighQty
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.HighQty.DefaultCellStyle = dataGridViewCellStyle3;
            this.HighQty.FillWeight = 50F;
            this.HighQty.HeaderText = "Qty";
            this.HighQty.MaxInputLength = 3;
            this.HighQty.Name = "HighQty";
            this.HighQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MediumValue
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            dataGridViewCellStyle4.Format = "C2";
            dataGridViewCellStyle4.NullValue = null;
            this.MediumValue.DefaultCellStyle = dataGridViewCellStyle4;
            this.MediumValue.FillWeight = 75F;
            this.MediumValue.HeaderText = "Medium Value";
            this.MediumValue.Name = "MediumValue";
            this.MediumValue.ReadOnly = true;
            // 
            // MediumQty
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            this.MediumQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.MediumQty.FillWeight = 50F;
            this.MediumQty.HeaderText = "Qty";
            this.MediumQty.MaxInputLength = 3;
            this.MediumQty.Name = "MediumQty";
            this.MediumQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            this.Value.DefaultCellStyle = dataGridViewCellStyle6;
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // searchListBox
            // 
            this.searchListBox.FormattingEnabled = true;
            this.searchListBox.Location = new System.Drawing.Point(29, 85);
            this.searchListBox.Name = "searchListBox";
            this.searchListBox.Size = new System.Drawing.Size(469, 95);
            this.searchListBox.TabIndex = 6;
            this.searchListBox.Visible = false;
            this.searchListBox.SelectedIndexChanged += new System.EventHandler(this.searchListBox_SelectedIndexChanged);
            // 
            // searchButton
            // 
            this.searchButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.searchButton.Location = new System.Drawing.Point(380, 51);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(67, 23);
            this.searchButton.TabIndex = 7;
            this.searchButton.Text = "search";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // backButton
            // 
            this.backButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.backButton.Location = new System.Drawing.Point(13, 433);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 8;
            this.backButton.Text = "Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // continueButton
            // 
            this.continueButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.continueButton.Location = new System.Drawing.Point(441, 433);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(75, 23);
            this.continueButton.TabIndex = 9;
            this.continueButton.Text = "Continue";
            this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBox1.Controls.Add(this.ultraExpandableGroupBoxItems);
            this.ultraGroupBox1.Controls.Add(this.ultraExpandableGroupBoxCategories);
            this.ultraGroupBox1.Location = new System.Drawing.Point(28, 186);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(473, 241);
            this.ultraGroupBox1.TabIndex = 11;
            // 
            // ultraExpandableGroupBoxItems
            // 
            this.ultraExpandableGroupBoxItems.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.ultraExpandableGroupBoxItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxItems.ExpandedSize = new System.Drawing.Size(194, 105);
            this.ultraExpandableGroupBoxItems.Location = new System.Drawing.Point(1, 22);
            this.ultraExpandableGroupBoxItems.Name = "ultraExpandableGroupBoxItems";
            this.ultraExpandableGroupBoxItems.Size = new System.Drawing.Size(471, 218);
            this.ultraExpandableGroupBoxItems.TabIndex = 1;
            this.ultraExpandableGroupBoxItems.Text = "My Items";
            this.ultraExpandableGroupBoxItems.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.dataGridView);
            this.ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(2, 20);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(467, 196);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxCategories
            // 
            this.ultraExpandableGroupBoxCategories.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBoxCategories.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraExpandableGroupBoxCategories.Expanded = false;
            this.ultraExpandableGroupBoxCategories.ExpandedSize = new System.Drawing.Size(471, 117);
            this.ultraExpandableGroupBoxCategories.Location = new System.Drawing.Point(1, 0);
            this.ultraExpandableGroupBoxCategories.Name = "ultraExpandableGroupBoxCategories";
            this.ultraExpandableGroupBoxCategories.Size = new System.Drawing.Size(471, 22);
            this.ultraExpandableGroupBoxCategories.TabIndex = 0;
            this.ultraExpandableGroupBoxCategories.Text = "Categories";
            this.ultraExpandableGroupBoxCategories.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            this.ultraExpandableGroupBoxCategories.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.ultraExpandableGroupBoxCategories_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ultraGroupBoxAllCategories);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.breadCrumbGroup);
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(467, 95);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // ultraGroupBoxAllCategories
            // 
            this.ultraGroupBoxAllCategories.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBoxAllCategories.Controls.Add(this.browseListBox);
            this.ultraGroupBoxAllCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBoxAllCategories.Location = new System.Drawing.Point(0, 24);
            this.ultraGroupBoxAllCategories.Name = "ultraGroupBoxAllCategories";
            this.ultraGroupBoxAllCategories.Size = new System.Drawing.Size(467, 71);
            this.ultraGroupBoxAllCategories.TabIndex = 5;
            // 
            // DeductionsImportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchListBox);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.header2);
            this.Controls.Add(this.header1);
            this.Name = "DeductionsImportView";
            this.Size = new System.Drawing.Size(596, 457);
            ((System.ComponentModel.ISupportInitialize)(this.searchTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breadCrumbGroup)).EndInit();
            this.breadCrumbGroup.ResumeLayout(false);
            this.breadCrumbGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxItems)).EndInit();
            this.ultraExpandableGroupBoxItems.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxCategories)).EndInit();
            this.ultraExpandableGroupBoxCategories.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAllCategories)).EndInit();
            this.ultraGroupBoxAllCategories.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label header1;
        private System.Windows.Forms.Label header2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor searchTextBox;
        private Infragistics.Win.Misc.UltraGroupBox breadCrumbGroup;
        private System.Windows.Forms.LinkLabel linkLabel;
        private System.Windows.Forms.ListBox browseListBox;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ListBox searchListBox;
        private Infragistics.Win.Misc.UltraButton searchButton;
        private Infragistics.Win.Misc.UltraButton backButton;
        private Infragistics.Win.Misc.UltraButton continueButton;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxItems;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxCategories;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxAllCategories;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn HighValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn HighQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn MediumValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn MediumQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
    }
}
