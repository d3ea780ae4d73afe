namespace com.elmeren.gui.controls.findcontrol
{
    partial class ccFindControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccFindControl));
            this.tTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlSearchResults = new System.Windows.Forms.Panel();
            this.searchCriteriaDisplayPanel = new SearchCriteriaDisplayPanel();
            this.btnCancelSearchResults = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnReviseSearch = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lblResults = new System.Windows.Forms.Label();
            this.orangeImageButton1 = new MiraTro.Components.Controls.Buttons.OrangeImageButton();
            this.pnlSearchCriteria = new MiraTro.Components.Controls.SmartScrollingTableLayoutPanel();
            this.pbStep3 = new System.Windows.Forms.PictureBox();
            this.btnCancelSearch = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnAdd = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.oCriteriaDisplay = new ccSearchCriteriaDisplay();
            this.lblStep2Text = new System.Windows.Forms.Label();
            this.pnlActiveCriteria = new System.Windows.Forms.Panel();
            this.oActiveCriteriaGenerator = new ccGenericCriteriaGenerator();
            this.lblReturnResults = new System.Windows.Forms.Label();
            this.lblLookingAt = new System.Windows.Forms.Label();
            this.cbeFields = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCriteria = new System.Windows.Forms.Label();
            this.lblStep3Text = new System.Windows.Forms.Label();
            this.lblStep1Text = new System.Windows.Forms.Label();
            this.cbeCriteriaQuantity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblUsing = new System.Windows.Forms.Label();
            this.chkDocuments = new System.Windows.Forms.RadioButton();
            this.chkContainers = new System.Windows.Forms.RadioButton();
            this.btnSearch = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.pbStep1 = new System.Windows.Forms.PictureBox();
            this.pbStep2 = new System.Windows.Forms.PictureBox();
            this.stripedHeader = new MiraTro.Components.Controls.StripedHeader();
            this.pnlSearchResults.SuspendLayout();
            this.pnlSearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep3)).BeginInit();
            this.pnlActiveCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFields.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCriteriaQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSearchResults
            // 
            this.pnlSearchResults.AutoScroll = true;
            this.pnlSearchResults.AutoSize = true;
            this.pnlSearchResults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSearchResults.Controls.Add(this.searchCriteriaDisplayPanel);
            this.pnlSearchResults.Controls.Add(this.btnCancelSearchResults);
            this.pnlSearchResults.Controls.Add(this.btnReviseSearch);
            this.pnlSearchResults.Controls.Add(this.lblResults);
            this.pnlSearchResults.Location = new System.Drawing.Point(6, 280);
            this.pnlSearchResults.Name = "pnlSearchResults";
            this.pnlSearchResults.Size = new System.Drawing.Size(722, 106);
            this.pnlSearchResults.TabIndex = 0;
            this.pnlSearchResults.Visible = false;
            // 
            // searchCriteriaDisplayPanel
            // 
            this.searchCriteriaDisplayPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchCriteriaDisplayPanel.AutoScroll = true;
            this.searchCriteriaDisplayPanel.AutoSize = true;
            this.searchCriteriaDisplayPanel.BackColor = System.Drawing.Color.Transparent;
            this.searchCriteriaDisplayPanel.Location = new System.Drawing.Point(20, 41);
            this.searchCriteriaDisplayPanel.MinimumSize = new System.Drawing.Size(695, 62);
            this.searchCriteriaDisplayPanel.Name = "searchCriteriaDisplayPanel";
            this.searchCriteriaDisplayPanel.Size = new System.Drawing.Size(697, 62);
            this.searchCriteriaDisplayPanel.TabIndex = 3;
            // 
            // btnCancelSearchResults
            // 
            this.btnCancelSearchResults.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelSearchResults.Location = new System.Drawing.Point(609, 10);
            this.btnCancelSearchResults.Name = "btnCancelSearchResults";
            this.btnCancelSearchResults.Size = new System.Drawing.Size(100, 26);
            this.btnCancelSearchResults.TabIndex = 2;
            this.btnCancelSearchResults.Text = "Cancel Search";
            this.btnCancelSearchResults.Click += new System.EventHandler(this.btnCancelSearch_Click);
            // 
            // btnReviseSearch
            // 
            this.btnReviseSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReviseSearch.Location = new System.Drawing.Point(488, 10);
            this.btnReviseSearch.Name = "btnReviseSearch";
            this.btnReviseSearch.Size = new System.Drawing.Size(100, 26);
            this.btnReviseSearch.TabIndex = 1;
            this.btnReviseSearch.Text = "Revise Search";
            this.btnReviseSearch.Click += new System.EventHandler(this.btnReviseSearch_Click);
            // 
            // lblResults
            // 
            this.lblResults.AutoSize = true;
            this.lblResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResults.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblResults.Location = new System.Drawing.Point(21, 18);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new System.Drawing.Size(256, 13);
            this.lblResults.TabIndex = 0;
            this.lblResults.Text = "5 receipts found using the following criteria:";
            // 
            // orangeImageButton1
            // 
            this.orangeImageButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.orangeImageButton1.BackColor = System.Drawing.Color.DimGray;
            this.orangeImageButton1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(92)))), ((int)(((byte)(95)))));
            this.orangeImageButton1.Image = ((System.Drawing.Image)(resources.GetObject("orangeImageButton1.Image")));
            this.orangeImageButton1.Location = new System.Drawing.Point(747, 5);
            this.orangeImageButton1.Name = "orangeImageButton1";
            this.orangeImageButton1.Size = new System.Drawing.Size(17, 17);
            this.orangeImageButton1.TabIndex = 254;
            this.orangeImageButton1.Text = "orangeImageButton1";
            this.orangeImageButton1.UseVisualStyleBackColor = false;
            this.orangeImageButton1.Click += new System.EventHandler(this.lblMaximizeMinimize_Click);
            // 
            // pnlSearchCriteria
            // 
            this.pnlSearchCriteria.AutoScroll = true;
            this.pnlSearchCriteria.AutoSize = true;
            this.pnlSearchCriteria.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSearchCriteria.ColumnCount = 10;
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 199F));
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSearchCriteria.Controls.Add(this.pbStep3, 6, 0);
            this.pnlSearchCriteria.Controls.Add(this.btnCancelSearch, 9, 4);
            this.pnlSearchCriteria.Controls.Add(this.btnAdd, 5, 4);
            this.pnlSearchCriteria.Controls.Add(this.oCriteriaDisplay, 8, 1);
            this.pnlSearchCriteria.Controls.Add(this.lblStep2Text, 5, 0);
            this.pnlSearchCriteria.Controls.Add(this.pnlActiveCriteria, 5, 1);
            this.pnlSearchCriteria.Controls.Add(this.lblCriteria, 3, 3);
            this.pnlSearchCriteria.Controls.Add(this.lblStep3Text, 8, 0);
            this.pnlSearchCriteria.Controls.Add(this.lblStep1Text, 1, 0);
            this.pnlSearchCriteria.Controls.Add(this.cbeCriteriaQuantity, 2, 3);
            this.pnlSearchCriteria.Controls.Add(this.lblUsing, 1, 3);
            this.pnlSearchCriteria.Controls.Add(this.chkDocuments, 1, 1);
            this.pnlSearchCriteria.Controls.Add(this.chkContainers, 1, 2);
            this.pnlSearchCriteria.Controls.Add(this.btnSearch, 8, 4);
            this.pnlSearchCriteria.Controls.Add(this.pbStep1, 0, 0);
            this.pnlSearchCriteria.Controls.Add(this.pbStep2, 4, 0);
            this.pnlSearchCriteria.Location = new System.Drawing.Point(6, 31);
            this.pnlSearchCriteria.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.pnlSearchCriteria.Name = "pnlSearchCriteria";
            this.pnlSearchCriteria.Padding = new System.Windows.Forms.Padding(0, 0, 17, 0);
            this.pnlSearchCriteria.RowCount = 5;
            this.pnlSearchCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlSearchCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlSearchCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlSearchCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlSearchCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlSearchCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlSearchCriteria.Size = new System.Drawing.Size(726, 248);
            this.pnlSearchCriteria.TabIndex = 0;
            // 
            // pbStep3
            // 
            this.pbStep3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbStep3.Image = ((System.Drawing.Image)(resources.GetObject("pbStep3.Image")));
            this.pbStep3.Location = new System.Drawing.Point(450, 3);
            this.pbStep3.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pbStep3.Name = "pbStep3";
            this.pbStep3.Size = new System.Drawing.Size(20, 20);
            this.pbStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbStep3.TabIndex = 256;
            this.pbStep3.TabStop = false;
            // 
            // btnCancelSearch
            // 
            this.btnCancelSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelSearch.Location = new System.Drawing.Point(585, 219);
            this.btnCancelSearch.Margin = new System.Windows.Forms.Padding(12, 3, 0, 3);
            this.btnCancelSearch.Name = "btnCancelSearch";
            this.btnCancelSearch.Size = new System.Drawing.Size(100, 26);
            this.btnCancelSearch.TabIndex = 14;
            this.btnCancelSearch.Text = "Cancel Search";
            this.btnCancelSearch.Click += new System.EventHandler(this.btnCancelSearch_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlSearchCriteria.SetColumnSpan(this.btnAdd, 2);
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(282, 219);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 26);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // oCriteriaDisplay
            // 
            this.oCriteriaDisplay.AutoSize = true;
            this.oCriteriaDisplay.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlSearchCriteria.SetColumnSpan(this.oCriteriaDisplay, 2);
            this.oCriteriaDisplay.Instructions = "No criteria defined";
            this.oCriteriaDisplay.Location = new System.Drawing.Point(470, 34);
            this.oCriteriaDisplay.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.oCriteriaDisplay.Name = "oCriteriaDisplay";
            this.pnlSearchCriteria.SetRowSpan(this.oCriteriaDisplay, 3);
            this.oCriteriaDisplay.Size = new System.Drawing.Size(239, 167);
            this.oCriteriaDisplay.TabIndex = 12;
            this.oCriteriaDisplay.ManageCriteria += new ManageCriteriaHandler(this.oCriteriaDisplay_ManageCriteria);
            // 
            // lblStep2Text
            // 
            this.lblStep2Text.AutoSize = true;
            this.lblStep2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep2Text.Location = new System.Drawing.Point(197, 5);
            this.lblStep2Text.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblStep2Text.Name = "lblStep2Text";
            this.lblStep2Text.Size = new System.Drawing.Size(193, 13);
            this.lblStep2Text.TabIndex = 8;
            this.lblStep2Text.Text = "Select a field and define criteria:";
            // 
            // pnlActiveCriteria
            // 
            this.pnlSearchCriteria.SetColumnSpan(this.pnlActiveCriteria, 2);
            this.pnlActiveCriteria.Controls.Add(this.oActiveCriteriaGenerator);
            this.pnlActiveCriteria.Controls.Add(this.lblReturnResults);
            this.pnlActiveCriteria.Controls.Add(this.lblLookingAt);
            this.pnlActiveCriteria.Controls.Add(this.cbeFields);
            this.pnlActiveCriteria.Location = new System.Drawing.Point(194, 34);
            this.pnlActiveCriteria.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlActiveCriteria.Name = "pnlActiveCriteria";
            this.pnlSearchCriteria.SetRowSpan(this.pnlActiveCriteria, 3);
            this.pnlActiveCriteria.Size = new System.Drawing.Size(276, 179);
            this.pnlActiveCriteria.TabIndex = 9;
            // 
            // oActiveCriteriaGenerator
            // 
            this.oActiveCriteriaGenerator.AutoSize = true;
            this.oActiveCriteriaGenerator.GridDescriptor = null;
            this.oActiveCriteriaGenerator.Location = new System.Drawing.Point(3, 57);
            this.oActiveCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
            this.oActiveCriteriaGenerator.Name = "oActiveCriteriaGenerator";
            this.oActiveCriteriaGenerator.OldCriteria = null;
            this.oActiveCriteriaGenerator.Size = new System.Drawing.Size(270, 91);
            this.oActiveCriteriaGenerator.TabIndex = 2;
            // 
            // lblReturnResults
            // 
            this.lblReturnResults.AutoSize = true;
            this.lblReturnResults.Location = new System.Drawing.Point(20, 35);
            this.lblReturnResults.Name = "lblReturnResults";
            this.lblReturnResults.Size = new System.Drawing.Size(141, 13);
            this.lblReturnResults.TabIndex = 1;
            this.lblReturnResults.Text = "Return results with a value...";
            // 
            // lblLookingAt
            // 
            this.lblLookingAt.AutoSize = true;
            this.lblLookingAt.Location = new System.Drawing.Point(20, 7);
            this.lblLookingAt.Name = "lblLookingAt";
            this.lblLookingAt.Size = new System.Drawing.Size(66, 13);
            this.lblLookingAt.TabIndex = 1;
            this.lblLookingAt.Text = "Looking at...";
            // 
            // cbeFields
            // 
            this.cbeFields.EditValue = "comboBoxEdit1";
            this.cbeFields.Location = new System.Drawing.Point(90, 4);
            this.cbeFields.Name = "cbeFields";
            this.cbeFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeFields.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeFields.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbeFields.Size = new System.Drawing.Size(159, 20);
            this.cbeFields.TabIndex = 0;
            this.cbeFields.SelectedIndexChanged += new System.EventHandler(this.cbeFields_SelectedIndexChanged);
            // 
            // lblCriteria
            // 
            this.lblCriteria.AutoSize = true;
            this.lblCriteria.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblCriteria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCriteria.ForeColor = System.Drawing.Color.Black;
            this.lblCriteria.Location = new System.Drawing.Point(136, 101);
            this.lblCriteria.Margin = new System.Windows.Forms.Padding(0, 10, 0, 5);
            this.lblCriteria.Name = "lblCriteria";
            this.lblCriteria.Size = new System.Drawing.Size(38, 13);
            this.lblCriteria.TabIndex = 6;
            this.lblCriteria.Text = "criteria";
            this.lblCriteria.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStep3Text
            // 
            this.lblStep3Text.AutoSize = true;
            this.pnlSearchCriteria.SetColumnSpan(this.lblStep3Text, 2);
            this.lblStep3Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep3Text.Location = new System.Drawing.Point(473, 5);
            this.lblStep3Text.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblStep3Text.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblStep3Text.Name = "lblStep3Text";
            this.lblStep3Text.Size = new System.Drawing.Size(219, 26);
            this.lblStep3Text.TabIndex = 11;
            this.lblStep3Text.Text = "Review criteria and repeat steps 2 as needed:";
            // 
            // lblStep1Text
            // 
            this.lblStep1Text.AutoSize = true;
            this.pnlSearchCriteria.SetColumnSpan(this.lblStep1Text, 3);
            this.lblStep1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep1Text.Location = new System.Drawing.Point(26, 5);
            this.lblStep1Text.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblStep1Text.MaximumSize = new System.Drawing.Size(150, 0);
            this.lblStep1Text.Name = "lblStep1Text";
            this.lblStep1Text.Size = new System.Drawing.Size(124, 26);
            this.lblStep1Text.TabIndex = 1;
            this.lblStep1Text.Text = "Select what you are looking for:";
            // 
            // cbeCriteriaQuantity
            // 
            this.cbeCriteriaQuantity.EditValue = "a single";
            this.cbeCriteriaQuantity.Location = new System.Drawing.Point(63, 99);
            this.cbeCriteriaQuantity.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.cbeCriteriaQuantity.Name = "cbeCriteriaQuantity";
            this.cbeCriteriaQuantity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeCriteriaQuantity.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeCriteriaQuantity.Properties.Items.AddRange(new object[] {
            "a single",
            "multiple"});
            this.cbeCriteriaQuantity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbeCriteriaQuantity.Size = new System.Drawing.Size(70, 20);
            this.cbeCriteriaQuantity.TabIndex = 5;
            this.cbeCriteriaQuantity.SelectedIndexChanged += new System.EventHandler(this.cbeCriteriaQuantity_SelectedIndexChanged);
            // 
            // lblUsing
            // 
            this.lblUsing.AutoSize = true;
            this.lblUsing.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblUsing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsing.ForeColor = System.Drawing.Color.Black;
            this.lblUsing.Location = new System.Drawing.Point(28, 101);
            this.lblUsing.Margin = new System.Windows.Forms.Padding(5, 10, 0, 5);
            this.lblUsing.Name = "lblUsing";
            this.lblUsing.Size = new System.Drawing.Size(32, 13);
            this.lblUsing.TabIndex = 4;
            this.lblUsing.Text = "using";
            this.lblUsing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDocuments
            // 
            this.chkDocuments.AutoSize = true;
            this.chkDocuments.Checked = true;
            this.pnlSearchCriteria.SetColumnSpan(this.chkDocuments, 2);
            this.chkDocuments.Location = new System.Drawing.Point(28, 46);
            this.chkDocuments.Margin = new System.Windows.Forms.Padding(5, 15, 0, 3);
            this.chkDocuments.Name = "chkDocuments";
            this.chkDocuments.Size = new System.Drawing.Size(67, 17);
            this.chkDocuments.TabIndex = 2;
            this.chkDocuments.TabStop = true;
            this.chkDocuments.Text = "Receipts";
            this.chkDocuments.UseVisualStyleBackColor = true;
            this.chkDocuments.CheckedChanged += new System.EventHandler(this.chkReceiptsFolders_CheckedChanged);
            // 
            // chkContainers
            // 
            this.chkContainers.AutoSize = true;
            this.pnlSearchCriteria.SetColumnSpan(this.chkContainers, 2);
            this.chkContainers.Location = new System.Drawing.Point(28, 71);
            this.chkContainers.Margin = new System.Windows.Forms.Padding(5, 5, 0, 3);
            this.chkContainers.Name = "chkContainers";
            this.chkContainers.Size = new System.Drawing.Size(59, 17);
            this.chkContainers.TabIndex = 3;
            this.chkContainers.Text = "Folders";
            this.chkContainers.UseVisualStyleBackColor = true;
            this.chkContainers.CheckedChanged += new System.EventHandler(this.chkReceiptsFolders_CheckedChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Location = new System.Drawing.Point(470, 219);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 26);
            this.btnSearch.TabIndex = 13;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pbStep1
            // 
            this.pbStep1.Image = ((System.Drawing.Image)(resources.GetObject("pbStep1.Image")));
            this.pbStep1.Location = new System.Drawing.Point(3, 3);
            this.pbStep1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pbStep1.Name = "pbStep1";
            this.pbStep1.Size = new System.Drawing.Size(20, 20);
            this.pbStep1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbStep1.TabIndex = 254;
            this.pbStep1.TabStop = false;
            // 
            // pbStep2
            // 
            this.pbStep2.Image = ((System.Drawing.Image)(resources.GetObject("pbStep2.Image")));
            this.pbStep2.Location = new System.Drawing.Point(174, 3);
            this.pbStep2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pbStep2.Name = "pbStep2";
            this.pbStep2.Size = new System.Drawing.Size(20, 20);
            this.pbStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbStep2.TabIndex = 255;
            this.pbStep2.TabStop = false;
            // 
            // stripedHeader
            // 
            this.stripedHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stripedHeader.BackColor = System.Drawing.Color.DimGray;
            this.stripedHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.stripedHeader.ForeColor = System.Drawing.Color.White;
            this.stripedHeader.Image = Properties.Resources.AdvancedSearchIcon;
            this.stripedHeader.LinksVisible = false;
            this.stripedHeader.Location = new System.Drawing.Point(0, 0);
            this.stripedHeader.Name = "stripedHeader";
            this.stripedHeader.ShowFolderImage = false;
            this.stripedHeader.Size = new System.Drawing.Size(767, 26);
            this.stripedHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.stripedHeader.TabIndex = 253;
            this.stripedHeader.Text = "Advanced Search";
            // 
            // ccFindControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.orangeImageButton1);
            this.Controls.Add(this.pnlSearchCriteria);
            this.Controls.Add(this.stripedHeader);
            this.Controls.Add(this.pnlSearchResults);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ccFindControl";
            this.Size = new System.Drawing.Size(767, 427);
            this.pnlSearchResults.ResumeLayout(false);
            this.pnlSearchResults.PerformLayout();
            this.pnlSearchCriteria.ResumeLayout(false);
            this.pnlSearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep3)).EndInit();
            this.pnlActiveCriteria.ResumeLayout(false);
            this.pnlActiveCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFields.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCriteriaQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ToolTip tTip;
        private ccSearchCriteriaDisplay oCriteriaDisplay;
        private System.Windows.Forms.Panel pnlActiveCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbeFields;
        private System.Windows.Forms.Label lblReturnResults;
        private System.Windows.Forms.Label lblLookingAt;
        private ccListItemCriteriaGenerator oListItemCriteriaGenerator;
        private ccDateCriteriaGenerator oDateCriteriaGenerator;
        private ccTextCriteriaGenerator oTextCriteriaGenerator;
        private ccNumericCriteriaGenerator oNumericCriteriaGenerator;
        private ccBooleanCriteriaGenerator oBooleanCriteriaGenerator;
        private ccGenericCriteriaGenerator oActiveCriteriaGenerator;
        private System.Windows.Forms.Label lblStep1Text;
        private System.Windows.Forms.Label lblStep2Text;
        private System.Windows.Forms.Label lblUsing;
        private DevExpress.XtraEditors.ComboBoxEdit cbeCriteriaQuantity;
        private System.Windows.Forms.Label lblCriteria;
        private System.Windows.Forms.Label lblStep3Text;
        private System.Windows.Forms.Panel pnlSearchResults;
        private MiraTro.Components.Controls.Buttons.StandardButton btnAdd;
        private MiraTro.Components.Controls.Buttons.StandardButton btnSearch;
        private MiraTro.Components.Controls.Buttons.StandardButton btnCancelSearch;
        private MiraTro.Components.Controls.Buttons.StandardButton btnCancelSearchResults;
        private MiraTro.Components.Controls.Buttons.StandardButton btnReviseSearch;
        private System.Windows.Forms.Label lblResults;
        private MiraTro.Components.Controls.SmartScrollingTableLayoutPanel pnlSearchCriteria;
        private System.Windows.Forms.RadioButton chkDocuments;
        private System.Windows.Forms.RadioButton chkContainers;
        private SearchCriteriaDisplayPanel searchCriteriaDisplayPanel;
        private MiraTro.Components.Controls.StripedHeader stripedHeader;
        private System.Windows.Forms.PictureBox pbStep1;
        private MiraTro.Components.Controls.Buttons.OrangeImageButton orangeImageButton1;
        private System.Windows.Forms.PictureBox pbStep3;
        private System.Windows.Forms.PictureBox pbStep2;
    }
}
