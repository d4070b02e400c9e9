namespace Intuit.Dalvevik.Tax.Import
{
    partial class DeductionsImportDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.itemCartGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.itemCartName = new System.Windows.Forms.Label();
            this.itemCartStaticLabel = new System.Windows.Forms.Label();
            this.itemCartTotalLabel = new System.Windows.Forms.Label();
            this.editChangeButton = new Infragistics.Win.Misc.UltraButton();
            this.itemDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemCartDate = new System.Windows.Forms.Label();
            this.searchTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.searchButton = new Infragistics.Win.Misc.UltraButton();
            this.bottomRightButton = new Infragistics.Win.Misc.UltraButton();
            this.searchLabel = new System.Windows.Forms.Label();
            this.customItemLinkLabel = new System.Windows.Forms.LinkLabel();
            this.subTitleLabel = new System.Windows.Forms.Label();
            this.resultsDataGridView = new System.Windows.Forms.DataGridView();
            this.backToBrowseLinkLabel = new System.Windows.Forms.LinkLabel();
            this.browseSubTitleLabel = new System.Windows.Forms.Label();
            this.browseListBox = new System.Windows.Forms.ListBox();
            this.backButton = new Infragistics.Win.Misc.UltraButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.browsePictureBox = new System.Windows.Forms.PictureBox();
            this.brandingPictureBox = new System.Windows.Forms.PictureBox();
            this.searchPictureBox = new System.Windows.Forms.PictureBox();
            this.bottomGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.customItemButton = new Infragistics.Win.Misc.UltraButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mainLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.dynamicLinkPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.homeBreadCrumb = new System.Windows.Forms.LinkLabel();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HiValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HiAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MedAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.itemCartGroup)).BeginInit();
            this.itemCartGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsDataGridView)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browsePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brandingPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGroupBox)).BeginInit();
            this.bottomGroupBox.SuspendLayout();
            this.mainLayoutPanel.SuspendLayout();
            this.dynamicLinkPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemCartGroup
            // 
            appearance1.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            this.itemCartGroup.Appearance = appearance1;
            this.itemCartGroup.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolidRounded;
            this.itemCartGroup.Controls.Add(this.groupBox2);
            this.itemCartGroup.Controls.Add(this.itemCartName);
            this.itemCartGroup.Controls.Add(this.itemCartStaticLabel);
            this.itemCartGroup.Controls.Add(this.itemCartTotalLabel);
            this.itemCartGroup.Controls.Add(this.editChangeButton);
            this.itemCartGroup.Controls.Add(this.itemDataGridView);
            this.itemCartGroup.Controls.Add(this.itemCartDate);
            this.itemCartGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemCartGroup.ForeColor = System.Drawing.Color.Black;
            this.itemCartGroup.Location = new System.Drawing.Point(0, 6);
            this.itemCartGroup.Name = "itemCartGroup";
            this.itemCartGroup.Size = new System.Drawing.Size(174, 474);
            this.itemCartGroup.TabIndex = 0;
            this.itemCartGroup.WrapText = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.LightGray;
            this.groupBox2.Location = new System.Drawing.Point(11, 414);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(154, 3);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            // 
            // itemCartName
            // 
            this.itemCartName.AutoEllipsis = true;
            this.itemCartName.BackColor = System.Drawing.Color.Transparent;
            this.itemCartName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemCartName.Location = new System.Drawing.Point(3, 8);
            this.itemCartName.Name = "itemCartName";
            this.itemCartName.Size = new System.Drawing.Size(164, 18);
            this.itemCartName.TabIndex = 9;
            this.itemCartName.Text = "Charity Name Long";
            this.itemCartName.UseMnemonic = false;
            // 
            // itemCartStaticLabel
            // 
            this.itemCartStaticLabel.AutoSize = true;
            this.itemCartStaticLabel.BackColor = System.Drawing.Color.Transparent;
            this.itemCartStaticLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemCartStaticLabel.Location = new System.Drawing.Point(6, 423);
            this.itemCartStaticLabel.Name = "itemCartStaticLabel";
            this.itemCartStaticLabel.Size = new System.Drawing.Size(40, 13);
            this.itemCartStaticLabel.TabIndex = 8;
            this.itemCartStaticLabel.Text = "Total:";
            this.itemCartStaticLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // itemCartTotalLabel
            // 
            this.itemCartTotalLabel.AutoSize = true;
            this.itemCartTotalLabel.BackColor = System.Drawing.Color.Transparent;
            this.itemCartTotalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemCartTotalLabel.Location = new System.Drawing.Point(63, 423);
            this.itemCartTotalLabel.Name = "itemCartTotalLabel";
            this.itemCartTotalLabel.Size = new System.Drawing.Size(107, 13);
            this.itemCartTotalLabel.TabIndex = 7;
            this.itemCartTotalLabel.Text = "$N,NNN,NNN.NN";
            this.itemCartTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // editChangeButton
            // 
            appearance2.BackColor = System.Drawing.Color.Azure;
            appearance2.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.editChangeButton.Appearance = appearance2;
            this.editChangeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.editChangeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editChangeButton.Location = new System.Drawing.Point(27, 446);
            this.editChangeButton.Name = "editChangeButton";
            this.editChangeButton.Size = new System.Drawing.Size(108, 21);
            this.editChangeButton.TabIndex = 6;
            this.editChangeButton.Text = "Edit/Delete Items";
            this.editChangeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.editChangeButton.Visible = false;
            this.editChangeButton.Click += new System.EventHandler(this.editChangeButton_Click);
            // 
            // itemDataGridView
            // 
            this.itemDataGridView.AllowUserToAddRows = false;
            this.itemDataGridView.AllowUserToDeleteRows = false;
            this.itemDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.itemDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.itemDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.itemDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.itemDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.itemDataGridView.ColumnHeadersVisible = false;
            this.itemDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.itemDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.itemDataGridView.Location = new System.Drawing.Point(5, 54);
            this.itemDataGridView.MultiSelect = false;
            this.itemDataGridView.Name = "itemDataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.itemDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.itemDataGridView.RowHeadersVisible = false;
            this.itemDataGridView.RowTemplate.Height = 44;
            this.itemDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.itemDataGridView.Size = new System.Drawing.Size(162, 354);
            this.itemDataGridView.TabIndex = 5;
            this.itemDataGridView.TabStop = false;
            this.itemDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.itemDataGridView_CellFormatting);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column1.HeaderText = "Description";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column2.HeaderText = "Total";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 50;
            // 
            // itemCartDate
            // 
            this.itemCartDate.AutoEllipsis = true;
            this.itemCartDate.AutoSize = true;
            this.itemCartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemCartDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.itemCartDate.Location = new System.Drawing.Point(4, 27);
            this.itemCartDate.Name = "itemCartDate";
            this.itemCartDate.Size = new System.Drawing.Size(75, 13);
            this.itemCartDate.TabIndex = 4;
            this.itemCartDate.Text = "mm/dd/yyyy";
            // 
            // searchTextBox
            // 
            appearance3.BackColor = System.Drawing.Color.LightYellow;
            this.searchTextBox.Appearance = appearance3;
            this.searchTextBox.BackColor = System.Drawing.Color.LightYellow;
            this.searchTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.searchTextBox.Location = new System.Drawing.Point(335, 5);
            this.searchTextBox.MaxLength = 50;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(225, 19);
            this.searchTextBox.TabIndex = 1;
            this.searchTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyUp);
            // 
            // searchButton
            // 
            appearance4.BackColor = System.Drawing.Color.DodgerBlue;
            appearance4.BackColor2 = System.Drawing.Color.RoyalBlue;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.ForeColor = System.Drawing.Color.White;
            this.searchButton.Appearance = appearance4;
            this.searchButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.searchButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchButton.Location = new System.Drawing.Point(566, 7);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(50, 17);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "Find";
            this.searchButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // bottomRightButton
            // 
            this.bottomRightButton.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            appearance5.BackColor = System.Drawing.Color.DodgerBlue;
            appearance5.BackColor2 = System.Drawing.Color.RoyalBlue;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.ForeColor = System.Drawing.Color.White;
            this.bottomRightButton.Appearance = appearance5;
            this.bottomRightButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.bottomRightButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bottomRightButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bottomRightButton.Location = new System.Drawing.Point(469, 455);
            this.bottomRightButton.Name = "bottomRightButton";
            this.bottomRightButton.Size = new System.Drawing.Size(201, 25);
            this.bottomRightButton.TabIndex = 5;
            this.bottomRightButton.Text = "Done With This Donation";
            this.bottomRightButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bottomRightButton.Click += new System.EventHandler(this.bottomRightButton_Click);
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.searchLabel.BackColor = System.Drawing.Color.Transparent;
            this.searchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchLabel.Location = new System.Drawing.Point(278, 6);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(57, 16);
            this.searchLabel.TabIndex = 3;
            this.searchLabel.Text = "Search";
            // 
            // customItemLinkLabel
            // 
            this.customItemLinkLabel.AutoSize = true;
            this.customItemLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.customItemLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customItemLinkLabel.LinkColor = System.Drawing.Color.SteelBlue;
            this.customItemLinkLabel.Location = new System.Drawing.Point(29, 7);
            this.customItemLinkLabel.Name = "customItemLinkLabel";
            this.customItemLinkLabel.Size = new System.Drawing.Size(186, 13);
            this.customItemLinkLabel.TabIndex = 1;
            this.customItemLinkLabel.TabStop = true;
            this.customItemLinkLabel.Text = "Create your own item and value";
            this.customItemLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.customItemLinkLabel_LinkClicked);
            // 
            // subTitleLabel
            // 
            this.subTitleLabel.AutoSize = true;
            this.subTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subTitleLabel.Location = new System.Drawing.Point(209, 47);
            this.subTitleLabel.Name = "subTitleLabel";
            this.subTitleLabel.Size = new System.Drawing.Size(83, 25);
            this.subTitleLabel.TabIndex = 10;
            this.subTitleLabel.Text = "Browse";
            // 
            // resultsDataGridView
            // 
            this.resultsDataGridView.AllowUserToAddRows = false;
            this.resultsDataGridView.AllowUserToDeleteRows = false;
            this.resultsDataGridView.AllowUserToResizeColumns = false;
            this.resultsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.resultsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.resultsDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.resultsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.resultsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.resultsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.resultsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Description,
            this.HiValue,
            this.HiAmount,
            this.MedValue,
            this.MedAmount});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.resultsDataGridView.DefaultCellStyle = dataGridViewCellStyle8;
            this.resultsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.resultsDataGridView.Location = new System.Drawing.Point(494, 3);
            this.resultsDataGridView.Name = "resultsDataGridView";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.resultsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.resultsDataGridView.RowHeadersVisible = false;
            this.resultsDataGridView.Size = new System.Drawing.Size(485, 265);
            this.resultsDataGridView.TabIndex = 11;
            this.resultsDataGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.resultsDataGridView_CellMouseLeave);
            this.resultsDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.resultsDataGridView_ColumnHeaderMouseClick);
            this.resultsDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.resultsDataGridView_CellPainting);
            this.resultsDataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.resultsDataGridView_CellMouseEnter);
            this.resultsDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.resultsDataGridView_EditingControlShowing);
            // 
            // backToBrowseLinkLabel
            // 
            this.backToBrowseLinkLabel.AutoSize = true;
            this.backToBrowseLinkLabel.Location = new System.Drawing.Point(586, 58);
            this.backToBrowseLinkLabel.Name = "backToBrowseLinkLabel";
            this.backToBrowseLinkLabel.Size = new System.Drawing.Size(82, 13);
            this.backToBrowseLinkLabel.TabIndex = 12;
            this.backToBrowseLinkLabel.TabStop = true;
            this.backToBrowseLinkLabel.Text = "Back to Browse";
            this.backToBrowseLinkLabel.Click += new System.EventHandler(this.backToBrowseLinkLabel_Click);
            // 
            // browseSubTitleLabel
            // 
            this.browseSubTitleLabel.AutoSize = true;
            this.browseSubTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseSubTitleLabel.Location = new System.Drawing.Point(285, 54);
            this.browseSubTitleLabel.Name = "browseSubTitleLabel";
            this.browseSubTitleLabel.Size = new System.Drawing.Size(94, 16);
            this.browseSubTitleLabel.TabIndex = 13;
            this.browseSubTitleLabel.Text = "by category:";
            // 
            // browseListBox
            // 
            this.browseListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.browseListBox.ColumnWidth = 240;
            this.browseListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.browseListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseListBox.ForeColor = System.Drawing.Color.SteelBlue;
            this.browseListBox.FormattingEnabled = true;
            this.browseListBox.ItemHeight = 20;
            this.browseListBox.Location = new System.Drawing.Point(3, 29);
            this.browseListBox.MultiColumn = true;
            this.browseListBox.Name = "browseListBox";
            this.browseListBox.Size = new System.Drawing.Size(481, 220);
            this.browseListBox.TabIndex = 14;
            this.browseListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.browseListBox_DrawItem);
            this.browseListBox.Click += new System.EventHandler(this.browseListBox_Click);
            // 
            // backButton
            // 
            appearance6.BackColor = System.Drawing.Color.DodgerBlue;
            appearance6.BackColor2 = System.Drawing.Color.RoyalBlue;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.ForeColor = System.Drawing.Color.White;
            this.backButton.Appearance = appearance6;
            this.backButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.backButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.backButton.Location = new System.Drawing.Point(180, 455);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 25);
            this.backButton.TabIndex = 15;
            this.backButton.Text = "Back";
            this.backButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.backButton.Visible = false;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.AutoSize = true;
            this.mainPanel.Controls.Add(this.browsePictureBox);
            this.mainPanel.Controls.Add(this.brandingPictureBox);
            this.mainPanel.Controls.Add(this.searchPictureBox);
            this.mainPanel.Controls.Add(this.bottomGroupBox);
            this.mainPanel.Controls.Add(this.groupBox1);
            this.mainPanel.Controls.Add(this.searchLabel);
            this.mainPanel.Controls.Add(this.mainLayoutPanel);
            this.mainPanel.Controls.Add(this.searchTextBox);
            this.mainPanel.Controls.Add(this.backButton);
            this.mainPanel.Controls.Add(this.searchButton);
            this.mainPanel.Controls.Add(this.itemCartGroup);
            this.mainPanel.Controls.Add(this.browseSubTitleLabel);
            this.mainPanel.Controls.Add(this.bottomRightButton);
            this.mainPanel.Controls.Add(this.backToBrowseLinkLabel);
            this.mainPanel.Controls.Add(this.subTitleLabel);
            this.mainPanel.Location = new System.Drawing.Point(12, 4);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(692, 490);
            this.mainPanel.TabIndex = 16;
            // 
            // browsePictureBox
            // 
            this.browsePictureBox.Location = new System.Drawing.Point(185, 50);
            this.browsePictureBox.Name = "browsePictureBox";
            this.browsePictureBox.Size = new System.Drawing.Size(22, 22);
            this.browsePictureBox.TabIndex = 21;
            this.browsePictureBox.TabStop = false;
            // 
            // brandingPictureBox
            // 
            this.brandingPictureBox.Location = new System.Drawing.Point(621, 1);
            this.brandingPictureBox.Name = "brandingPictureBox";
            this.brandingPictureBox.Size = new System.Drawing.Size(67, 55);
            this.brandingPictureBox.TabIndex = 22;
            this.brandingPictureBox.TabStop = false;
            // 
            // searchPictureBox
            // 
            this.searchPictureBox.Location = new System.Drawing.Point(257, 5);
            this.searchPictureBox.Name = "searchPictureBox";
            this.searchPictureBox.Size = new System.Drawing.Size(18, 18);
            this.searchPictureBox.TabIndex = 20;
            this.searchPictureBox.TabStop = false;
            // 
            // bottomGroupBox
            // 
            appearance7.BackColor = System.Drawing.Color.Gainsboro;
            appearance7.BackColor2 = System.Drawing.Color.White;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.bottomGroupBox.Appearance = appearance7;
            this.bottomGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.bottomGroupBox.Controls.Add(this.customItemButton);
            this.bottomGroupBox.Controls.Add(this.customItemLinkLabel);
            this.bottomGroupBox.Location = new System.Drawing.Point(185, 418);
            this.bottomGroupBox.Name = "bottomGroupBox";
            this.bottomGroupBox.Size = new System.Drawing.Size(488, 22);
            this.bottomGroupBox.TabIndex = 19;
            // 
            // customItemButton
            // 
            appearance8.BackColor = System.Drawing.Color.DodgerBlue;
            appearance8.BackColor2 = System.Drawing.Color.RoyalBlue;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.ForeColor = System.Drawing.Color.White;
            this.customItemButton.Appearance = appearance8;
            this.customItemButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.customItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customItemButton.ImageSize = new System.Drawing.Size(30, 18);
            this.customItemButton.Location = new System.Drawing.Point(6, 4);
            this.customItemButton.Name = "customItemButton";
            this.customItemButton.Size = new System.Drawing.Size(22, 18);
            this.customItemButton.TabIndex = 22;
            this.customItemButton.Text = "+";
            this.customItemButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.customItemButton.Click += new System.EventHandler(this.customItemButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightGray;
            this.groupBox1.Location = new System.Drawing.Point(185, 444);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(488, 3);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainLayoutPanel.Controls.Add(this.dynamicLinkPanel);
            this.mainLayoutPanel.Controls.Add(this.browseListBox);
            this.mainLayoutPanel.Controls.Add(this.resultsDataGridView);
            this.mainLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.mainLayoutPanel.Location = new System.Drawing.Point(184, 80);
            this.mainLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.Size = new System.Drawing.Size(491, 326);
            this.mainLayoutPanel.TabIndex = 17;
            // 
            // dynamicLinkPanel
            // 
            this.dynamicLinkPanel.Controls.Add(this.homeBreadCrumb);
            this.dynamicLinkPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dynamicLinkPanel.Location = new System.Drawing.Point(3, 3);
            this.dynamicLinkPanel.Name = "dynamicLinkPanel";
            this.dynamicLinkPanel.Size = new System.Drawing.Size(485, 20);
            this.dynamicLinkPanel.TabIndex = 18;
            // 
            // homeBreadCrumb
            // 
            this.homeBreadCrumb.AutoSize = true;
            this.homeBreadCrumb.Location = new System.Drawing.Point(3, 0);
            this.homeBreadCrumb.Name = "homeBreadCrumb";
            this.homeBreadCrumb.Size = new System.Drawing.Size(45, 16);
            this.homeBreadCrumb.TabIndex = 0;
            this.homeBreadCrumb.TabStop = true;
            this.homeBreadCrumb.Text = "Home";
            this.homeBreadCrumb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.homeBreadCrumb_LinkClicked);
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Description.DefaultCellStyle = dataGridViewCellStyle10;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // HiValue
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.HiValue.DefaultCellStyle = dataGridViewCellStyle11;
            this.HiValue.HeaderText = "High Value";
            this.HiValue.Name = "HiValue";
            this.HiValue.ReadOnly = true;
            this.HiValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.HiValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HiValue.ToolTipText = "click here for more info";
            this.HiValue.Width = 60;
            // 
            // HiAmount
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.HiAmount.DefaultCellStyle = dataGridViewCellStyle12;
            this.HiAmount.HeaderText = "Quantity";
            this.HiAmount.MaxInputLength = 3;
            this.HiAmount.Name = "HiAmount";
            this.HiAmount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.HiAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HiAmount.ToolTipText = "Enter the number of high value items";
            this.HiAmount.Width = 65;
            // 
            // MedValue
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MedValue.DefaultCellStyle = dataGridViewCellStyle13;
            this.MedValue.HeaderText = "Medium Value";
            this.MedValue.Name = "MedValue";
            this.MedValue.ReadOnly = true;
            this.MedValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MedValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MedValue.ToolTipText = "click here for more info";
            this.MedValue.Width = 60;
            // 
            // MedAmount
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MedAmount.DefaultCellStyle = dataGridViewCellStyle14;
            this.MedAmount.HeaderText = "Quantity";
            this.MedAmount.MaxInputLength = 3;
            this.MedAmount.Name = "MedAmount";
            this.MedAmount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MedAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MedAmount.ToolTipText = "Enter the number of medium value items";
            this.MedAmount.Width = 65;
            // 
            // DeductionsImportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(714, 495);
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeductionsImportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find values for your donated items";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IDImportDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.itemCartGroup)).EndInit();
            this.itemCartGroup.ResumeLayout(false);
            this.itemCartGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsDataGridView)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browsePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brandingPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGroupBox)).EndInit();
            this.bottomGroupBox.ResumeLayout(false);
            this.bottomGroupBox.PerformLayout();
            this.mainLayoutPanel.ResumeLayout(false);
            this.dynamicLinkPanel.ResumeLayout(false);
            this.dynamicLinkPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox itemCartGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor searchTextBox;
        private Infragistics.Win.Misc.UltraButton searchButton;
        private Infragistics.Win.Misc.UltraButton bottomRightButton;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.Label itemCartDate;
        private System.Windows.Forms.LinkLabel customItemLinkLabel;
        private System.Windows.Forms.DataGridView itemDataGridView;
        private System.Windows.Forms.Label subTitleLabel;
        private System.Windows.Forms.DataGridView resultsDataGridView;
        private System.Windows.Forms.LinkLabel backToBrowseLinkLabel;
        private Infragistics.Win.Misc.UltraButton editChangeButton;
        private System.Windows.Forms.Label browseSubTitleLabel;
        private System.Windows.Forms.ListBox browseListBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private Infragistics.Win.Misc.UltraButton backButton;
        private System.Windows.Forms.Label itemCartTotalLabel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.LinkLabel homeBreadCrumb;
        private System.Windows.Forms.FlowLayoutPanel dynamicLinkPanel;
        private System.Windows.Forms.FlowLayoutPanel mainLayoutPanel;
        private System.Windows.Forms.Label itemCartStaticLabel;
        private System.Windows.Forms.Label itemCartName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infragistics.Win.Misc.UltraGroupBox bottomGroupBox;
        private System.Windows.Forms.PictureBox searchPictureBox;
        private System.Windows.Forms.PictureBox browsePictureBox;
        private Infragistics.Win.Misc.UltraButton customItemButton;
        private System.Windows.Forms.PictureBox brandingPictureBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn HiValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn HiAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn MedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn MedAmount;
    }
}
