/*
 * Provides a contact advanced-search panel: the user picks a field from a combo, and the control
 * shows a matching criteria input (list, date or text) in the search table. Search combines that
 * input's criterion with a filter on deleted contacts, builds a SQL select and hands it to the
 * contact manager screen, which returns the match count. The view then switches to a results
 * layout, and the same button toggles back to editing. lstAdvancedFields, the combo items and
 * oActiveCriteriaGenerator are shared state filled by Initialize, so the owner must call
 * Initialize after construction and before any search. The header button collapses or expands the
 * body and raises OnMinimized or OnMaximized, and keyword results come in through
 * SetSearchResultsForFullTextSearch.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using MiraTro.Components.Controls.Buttons;
using com.elmeren.database.factories;
using com.elmeren.database.sql;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Controls;
using DevExpress.XtraEditors.Controls;

namespace com.elmeren.gui.controls.findcontrol
{
	/// <summary>
	/// Summary description for ccCMFindControl.
	/// </summary>
    internal class ccCMFindControl : UserControl
	{
        /// <summary>
        /// Each name here is passed as a string to GetDescriptor in Initialize, so it must match a
        /// descriptor name in the contact grid descriptor manager. The order of names does not set
        /// the combo order, because the list is sorted afterwards.
        /// </summary>
        public enum enumAdvancedFieldNames : int
        {
            DisplayName, FullName, PrefixId, FirstName, MiddleName, LastName, SuffixId, TitleId, 
            Company, FullAddress, Street1, Street2, CityId, StateId, Zip, CountryId, FullPhone1, 
            FullPhone2, FullPhone3, FullPhone4, FullPhone5, FullEmail, FullUrl, 
            ProjectNameId, ClientNameId, MeetingPointId, ContactTypeId, DateCreated, 
            DateModified, Other
        }

        /// <summary>
        /// Created in the constructor before InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// After Initialize, index i here is the descriptor for combo item i. Both are filled from
        /// the same sorted list, and ToggleCriteriaGeneratorControl relies on that pairing.
        /// </summary>
        private ArrayList lstAdvancedFields = new ArrayList();
        /// <summary>
        /// Shows the DisplayName of each descriptor in lstAdvancedFields. Text editing is disabled,
        /// so only listed items can be chosen.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbeAdvancedFields;
        private MiraTro.Components.Controls.SmartScrollingTableLayoutPanel tableLayoutPanelForSearch;
        private Label lblAdavancedOptions;
        private Label lblContactsFound;
        private TableLayoutPanel tableLayoutPanelSearchResults;
        private MiraTro.Components.Controls.SmartScrollingTableLayoutPanel baseTableLayoutPanel;
        private SearchCriteriaDisplayPanel searchCriteriaDisplayPanel;
        private MiraTro.Components.Controls.StripedHeader stripedHeader1;
        private Panel topPanel;
        private Panel pnlButtons;
        private MiraTro.Components.Controls.Buttons.StandardButton btnClearSeach;
        private MiraTro.Components.Controls.Buttons.StandardButton btnSearch;
        private OrangeImageButton orangeImageButton1;
        private PictureBox pbStep2;
        private PictureBox pbStep1;
        private MultiTalentedPanel mainPanel;

        /// <summary>
        /// Raised only by the Cancel Search button. The control changes none of its own state when
        /// it fires, so the handler decides what clearing means.
        /// </summary>
        public event System.EventHandler SearchCleared = delegate { };

        /// <summary>
        /// Raised by RestoreControl with a null sender and null args, so handlers cannot use the
        /// sender to find this control.
        /// </summary>
        public event System.EventHandler OnMaximized = delegate { };

        /// <summary>
        /// Raised by MinimizeControl with a null sender and null args, after the body is already
        /// hidden.
        /// </summary>
        public event System.EventHandler OnMinimized = delegate { };

        /// <summary>
        /// Null until Initialize runs. Initialize reads it to resolve every field name to a
        /// descriptor.
        /// </summary>
        ccGridDescriptorManager oDescriptorManager;
         
        //criteria generators
        ccListItemCriteriaGenerator oListItemCriteriaGenerator = null;
        /// <summary>
        /// Created on first use. Every get puts the control back into cell (1,1) spanning two
        /// columns, so reading this property also shows it in the layout. Use the field when only
        /// the instance is needed.
        /// </summary>
        ccListItemCriteriaGenerator ListItemCriteriaGenerator
        {
            get
            {
                // The instance is kept across field switches, so a removed generator keeps its
                // state until it is shown again.
                if (oListItemCriteriaGenerator == null)
                {
                    this.oListItemCriteriaGenerator = new ccListItemCriteriaGenerator();
                    oListItemCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
                    oListItemCriteriaGenerator.GridDescriptor = null;
                    oListItemCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
                    oListItemCriteriaGenerator.Name = "oListItemCriteriaGenerator";
                    oListItemCriteriaGenerator.OldCriteria = null;
                    oListItemCriteriaGenerator.Size = new System.Drawing.Size(288, 68);
                    oListItemCriteriaGenerator.Style = enum_ccListItemCriteriaGenerator_Styles.StandardHorizontalLayOut;
                    oListItemCriteriaGenerator.TabIndex = 78;
                    // Starts hidden. ToggleCriteriaGeneratorControl makes it visible only after
                    // assigning its GridDescriptor.
                    oListItemCriteriaGenerator.Visible = false;
                    oListItemCriteriaGenerator.Initialize();
                }
                // Re-adding is needed because ToggleCriteriaGeneratorControl removes the previous
                // generator from the panel.
                tableLayoutPanelForSearch.Controls.Add(this.oListItemCriteriaGenerator, 1,1);
                tableLayoutPanelForSearch.SetColumnSpan(oListItemCriteriaGenerator, 2);
                return this.oListItemCriteriaGenerator;
            }
        }

        
        ccDateCriteriaGenerator oDateCriteriaGenerator = null;
        /// <summary>
        /// Same pattern as ListItemCriteriaGenerator: each get places the control in cell (1,1).
        /// </summary>
        ccDateCriteriaGenerator DateCriteriaGenerator
        {
            get
            {
                // Built on the first read, like the list generator, and kept afterwards.
                if(oDateCriteriaGenerator == null)
                {
                    this.oDateCriteriaGenerator = new ccDateCriteriaGenerator();
                    oDateCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
                    oDateCriteriaGenerator.GridDescriptor = null;
                    oDateCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
                    oDateCriteriaGenerator.Name = "oDateCriteriaGenerator";
                    oDateCriteriaGenerator.OldCriteria = null;
                    oDateCriteriaGenerator.Style = ccDateCriteriaGenerator.enumStyles.StandardAndMostRecentHorizontal;
                    oDateCriteriaGenerator.Size = new System.Drawing.Size(288, 107);
                    oDateCriteriaGenerator.TabIndex = 77;
                    oDateCriteriaGenerator.Visible = false;
                }
                tableLayoutPanelForSearch.Controls.Add(this.oDateCriteriaGenerator, 1, 1);
                tableLayoutPanelForSearch.SetColumnSpan(oDateCriteriaGenerator, 2);
                return this.oDateCriteriaGenerator;
            }
        }

        ccTextCriteriaGenerator oTextCriteriaGenerator = null;
        /// <summary>
        /// Same pattern. It is created at height 50, then every get sets the height to 30 after
        /// placing it.
        /// </summary>
        ccTextCriteriaGenerator TextCriteriaGenerator
        {
            get
            {
                // Built on the first read and kept, so text typed earlier stays when the user
                // returns to a text field.
                if (oTextCriteriaGenerator == null)
                {
                    this.oTextCriteriaGenerator = new ccTextCriteriaGenerator();
                    oTextCriteriaGenerator.BackColor = System.Drawing.Color.WhiteSmoke;
                    oTextCriteriaGenerator.GridDescriptor = null;
                    oTextCriteriaGenerator.Mode = enum_ccGenericCriteriaGenerator_Modes.SingleAdd;
                    oTextCriteriaGenerator.Name = "oTextCriteriaGenerator";
                    oTextCriteriaGenerator.OldCriteria = null;
                    oTextCriteriaGenerator.Size = new System.Drawing.Size(288, 50);
                    oTextCriteriaGenerator.TabIndex = 79;
                    oTextCriteriaGenerator.Visible = false;
                    oTextCriteriaGenerator.Initialize();
                }
                tableLayoutPanelForSearch.Controls.Add(this.oTextCriteriaGenerator, 1, 1);
                tableLayoutPanelForSearch.SetColumnSpan(oTextCriteriaGenerator, 2);
                oTextCriteriaGenerator.Size = new System.Drawing.Size(288, 30);
                return this.oTextCriteriaGenerator;

            }
        }
        
        /// <summary>
        /// The generator currently in the panel. Search reads its criteria, so it must be set
        /// before Search runs. Initialize sets it through ToggleCriteriaGeneratorControl(0).
        /// </summary>
        ccGenericCriteriaGenerator oActiveCriteriaGenerator = null;

        /// <summary>
        /// False by default, so the control starts expanded. Only MinimizeControl and
        /// RestoreControl change it.
        /// </summary>
        bool _minimized;
        /// <summary>
        /// Holds only the user's criterion, not the deleted-contact filter. SetSearchResults hands
        /// it to the display panel. It is replaced on each Search, even when that search returns
        /// early.
        /// </summary>
        ccMultiValueHashTable _selectedCriteria;

        /// <summary>
        /// Does not call Initialize. The combo stays empty and no generator is active until the
        /// owner calls it.
        /// </summary>
        public ccCMFindControl()
        {
            // The container exists before InitializeComponent runs, and Dispose only disposes it
            // when it is non-null.
            components = new System.ComponentModel.Container();
            InitializeComponent();
        }

        /// <summary>
        /// Only the components container is released here. The base Dispose handles the child
        /// controls.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if(components != null)
				    components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccCMFindControl));
            this.cbeAdvancedFields = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblContactsFound = new System.Windows.Forms.Label();
            this.tableLayoutPanelForSearch = new MiraTro.Components.Controls.SmartScrollingTableLayoutPanel();
            this.pbStep2 = new System.Windows.Forms.PictureBox();
            this.lblAdavancedOptions = new System.Windows.Forms.Label();
            this.pbStep1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelSearchResults = new System.Windows.Forms.TableLayoutPanel();
            this.searchCriteriaDisplayPanel = new com.elmeren.gui.controls.findcontrol.SearchCriteriaDisplayPanel();
            this.baseTableLayoutPanel = new MiraTro.Components.Controls.SmartScrollingTableLayoutPanel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.orangeImageButton1 = new MiraTro.Components.Controls.Buttons.OrangeImageButton();
            this.stripedHeader1 = new MiraTro.Components.Controls.StripedHeader();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClearSeach = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnSearch = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.mainPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAdvancedFields.Properties)).BeginInit();
            this.tableLayoutPanelForSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep1)).BeginInit();
            this.tableLayoutPanelSearchResults.SuspendLayout();
            this.baseTableLayoutPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbeAdvancedFields
            // 
            this.cbeAdvancedFields.EditValue = "Date Created";
            this.cbeAdvancedFields.Location = new System.Drawing.Point(273, 3);
            this.cbeAdvancedFields.Name = "cbeAdvancedFields";
            this.cbeAdvancedFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeAdvancedFields.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeAdvancedFields.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Top, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeAdvancedFields.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbeAdvancedFields.Size = new System.Drawing.Size(156, 20);
            this.cbeAdvancedFields.TabIndex = 75;
            this.cbeAdvancedFields.SelectedIndexChanged += new System.EventHandler(this.cbeAdvancedFields_SelectedIndexChanged);
            // 
            // lblContactsFound
            // 
            this.lblContactsFound.AutoSize = true;
            this.lblContactsFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactsFound.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblContactsFound.Location = new System.Drawing.Point(3, 3);
            this.lblContactsFound.Margin = new System.Windows.Forms.Padding(3);
            this.lblContactsFound.Name = "lblContactsFound";
            this.lblContactsFound.Size = new System.Drawing.Size(176, 13);
            this.lblContactsFound.TabIndex = 0;
            this.lblContactsFound.Text = "Contacts Found Using Search";
            // 
            // tableLayoutPanelForSearch
            // 
            this.tableLayoutPanelForSearch.AutoSize = true;
            this.tableLayoutPanelForSearch.ColumnCount = 3;
            this.tableLayoutPanelForSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelForSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelForSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelForSearch.Controls.Add(this.pbStep2, 0, 1);
            this.tableLayoutPanelForSearch.Controls.Add(this.lblAdavancedOptions, 1, 0);
            this.tableLayoutPanelForSearch.Controls.Add(this.cbeAdvancedFields, 2, 0);
            this.tableLayoutPanelForSearch.Controls.Add(this.pbStep1, 0, 0);
            this.tableLayoutPanelForSearch.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanelForSearch.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelForSearch.Name = "tableLayoutPanelForSearch";
            this.tableLayoutPanelForSearch.Padding = new System.Windows.Forms.Padding(0, 0, 17, 0);
            this.tableLayoutPanelForSearch.RowCount = 2;
            this.tableLayoutPanelForSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelForSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelForSearch.Size = new System.Drawing.Size(449, 59);
            this.tableLayoutPanelForSearch.TabIndex = 84;
            // 
            // pbStep2
            // 
            this.pbStep2.Image = global::Properties.Resources.LittleTwoIcon;
            this.pbStep2.Location = new System.Drawing.Point(3, 36);
            this.pbStep2.Name = "pbStep2";
            this.pbStep2.Size = new System.Drawing.Size(20, 20);
            this.pbStep2.TabIndex = 80;
            this.pbStep2.TabStop = false;
            // 
            // lblAdavancedOptions
            // 
            this.lblAdavancedOptions.AutoSize = true;
            this.lblAdavancedOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdavancedOptions.Location = new System.Drawing.Point(29, 5);
            this.lblAdavancedOptions.Margin = new System.Windows.Forms.Padding(3, 5, 3, 15);
            this.lblAdavancedOptions.Name = "lblAdavancedOptions";
            this.lblAdavancedOptions.Size = new System.Drawing.Size(238, 13);
            this.lblAdavancedOptions.TabIndex = 77;
            this.lblAdavancedOptions.Text = "Select a field, then define criteria below:";
            // 
            // pbStep1
            // 
            this.pbStep1.Image = global::Properties.Resources.LittleOneIcon;
            this.pbStep1.Location = new System.Drawing.Point(3, 3);
            this.pbStep1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pbStep1.Name = "pbStep1";
            this.pbStep1.Size = new System.Drawing.Size(20, 20);
            this.pbStep1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbStep1.TabIndex = 255;
            this.pbStep1.TabStop = false;
            // 
            // tableLayoutPanelSearchResults
            // 
            this.tableLayoutPanelSearchResults.AutoSize = true;
            this.tableLayoutPanelSearchResults.ColumnCount = 1;
            this.tableLayoutPanelSearchResults.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSearchResults.Controls.Add(this.lblContactsFound, 0, 0);
            this.tableLayoutPanelSearchResults.Controls.Add(this.searchCriteriaDisplayPanel, 0, 1);
            this.tableLayoutPanelSearchResults.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelSearchResults.Name = "tableLayoutPanelSearchResults";
            this.tableLayoutPanelSearchResults.RowCount = 2;
            this.tableLayoutPanelSearchResults.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSearchResults.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSearchResults.Size = new System.Drawing.Size(182, 25);
            this.tableLayoutPanelSearchResults.TabIndex = 85;
            this.tableLayoutPanelSearchResults.Visible = false;
            // 
            // searchCriteriaDisplayPanel
            // 
            this.searchCriteriaDisplayPanel.AutoScroll = true;
            this.searchCriteriaDisplayPanel.AutoSize = true;
            this.searchCriteriaDisplayPanel.BackColor = System.Drawing.Color.Transparent;
            this.searchCriteriaDisplayPanel.Location = new System.Drawing.Point(3, 22);
            this.searchCriteriaDisplayPanel.Name = "searchCriteriaDisplayPanel";
            this.searchCriteriaDisplayPanel.Size = new System.Drawing.Size(0, 0);
            this.searchCriteriaDisplayPanel.TabIndex = 1;
            // 
            // baseTableLayoutPanel
            // 
            this.baseTableLayoutPanel.AutoSize = true;
            this.baseTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseTableLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.baseTableLayoutPanel.ColumnCount = 1;
            this.baseTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.baseTableLayoutPanel.Controls.Add(this.tableLayoutPanelSearchResults, 0, 0);
            this.baseTableLayoutPanel.Controls.Add(this.tableLayoutPanelForSearch, 0, 1);
            this.baseTableLayoutPanel.Location = new System.Drawing.Point(4, 6);
            this.baseTableLayoutPanel.Name = "baseTableLayoutPanel";
            this.baseTableLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 17, 0);
            this.baseTableLayoutPanel.RowCount = 2;
            this.baseTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTableLayoutPanel.Size = new System.Drawing.Size(466, 90);
            this.baseTableLayoutPanel.TabIndex = 88;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.orangeImageButton1);
            this.topPanel.Controls.Add(this.stripedHeader1);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(859, 30);
            this.topPanel.TabIndex = 92;
            // 
            // orangeImageButton1
            // 
            this.orangeImageButton1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.orangeImageButton1.BackColor = System.Drawing.Color.DimGray;
            this.orangeImageButton1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(92)))), ((int)(((byte)(95)))));
            this.orangeImageButton1.Image = ((System.Drawing.Image)(resources.GetObject("orangeImageButton1.Image")));
            this.orangeImageButton1.Location = new System.Drawing.Point(839, 5);
            this.orangeImageButton1.Name = "orangeImageButton1";
            this.orangeImageButton1.Size = new System.Drawing.Size(17, 17);
            this.orangeImageButton1.TabIndex = 91;
            this.orangeImageButton1.Text = "orangeImageButton1";
            this.orangeImageButton1.UseVisualStyleBackColor = false;
            this.orangeImageButton1.Click += new System.EventHandler(this.minimizeMaximizePictureBox_Click);
            // 
            // stripedHeader1
            // 
            this.stripedHeader1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stripedHeader1.BackColor = System.Drawing.Color.DimGray;
            this.stripedHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.stripedHeader1.ForeColor = System.Drawing.Color.White;
            this.stripedHeader1.Image = global::Properties.Resources.AdvancedSearchIcon;
            this.stripedHeader1.LinksVisible = false;
            this.stripedHeader1.Location = new System.Drawing.Point(0, 0);
            this.stripedHeader1.Name = "stripedHeader1";
            this.stripedHeader1.ShowFolderImage = false;
            this.stripedHeader1.Size = new System.Drawing.Size(859, 26);
            this.stripedHeader1.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.stripedHeader1.TabIndex = 89;
            this.stripedHeader1.Text = "Advanced Search";
            // 
            // pnlButtons
            // 
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlButtons.Controls.Add(this.btnClearSeach);
            this.pnlButtons.Controls.Add(this.btnSearch);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtons.Location = new System.Drawing.Point(720, 1);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(138, 190);
            this.pnlButtons.TabIndex = 93;
            // 
            // btnClearSeach
            // 
            this.btnClearSeach.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearSeach.Location = new System.Drawing.Point(18, 36);
            this.btnClearSeach.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.btnClearSeach.Name = "btnClearSeach";
            this.btnClearSeach.Size = new System.Drawing.Size(100, 26);
            this.btnClearSeach.TabIndex = 1;
            this.btnClearSeach.Text = "Cancel Search";
            this.btnClearSeach.Click += new System.EventHandler(this.btnClearSeach_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Location = new System.Drawing.Point(18, 3);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 26);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.sbtnFind_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScroll = true;
            this.mainPanel.BorderColor = System.Drawing.Color.Empty;
            this.mainPanel.BorderWidth = 1;
            this.mainPanel.Controls.Add(this.baseTableLayoutPanel);
            this.mainPanel.Controls.Add(this.pnlButtons);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.GradientAngle = 0;
            this.mainPanel.GradientColor = System.Drawing.Color.Empty;
            this.mainPanel.Location = new System.Drawing.Point(0, 30);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.ShadowColor = System.Drawing.Color.Empty;
            this.mainPanel.ShadowCornerRadius = 2;
            this.mainPanel.ShadowDepth = 0;
            this.mainPanel.ShadowOffset = 5;
            this.mainPanel.Size = new System.Drawing.Size(859, 192);
            this.mainPanel.TabIndex = 94;
            // 
            // ccCMFindControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "ccCMFindControl";
            this.Size = new System.Drawing.Size(859, 222);
            ((System.ComponentModel.ISupportInitialize)(this.cbeAdvancedFields.Properties)).EndInit();
            this.tableLayoutPanelForSearch.ResumeLayout(false);
            this.tableLayoutPanelForSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep1)).EndInit();
            this.tableLayoutPanelSearchResults.ResumeLayout(false);
            this.tableLayoutPanelSearchResults.PerformLayout();
            this.baseTableLayoutPanel.ResumeLayout(false);
            this.baseTableLayoutPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        #region DBP_METHODS

        /// <summary>
        /// Calling this again rebuilds the field list and the combo from scratch. The generator
        /// instances already created are reused.
        /// </summary>
        public void Initialize()
        {
           // This must come first, because the field list below is built from this manager.
           oDescriptorManager = ccObjectManager.getGridDescriptorManager(enumObjectTypes.CMGridDescriptorManager);

            // A fresh list replaces the old one, so stale descriptors never pair with new combo
            // items.
            lstAdvancedFields = new ArrayList();
            cbeAdvancedFields.Properties.Items.Clear();
            foreach(string fieldName in Enum.GetNames(typeof(enumAdvancedFieldNames)))
            {
                // Each enum name is resolved through the manager, and the descriptor is stored as
                // returned.
                lstAdvancedFields.Add(oDescriptorManager.GetDescriptor(fieldName));
            }
            // The list is sorted by visible name, so the combo lists fields alphabetically rather
            // than in enum order.
            lstAdvancedFields.Sort(new ccGridDescriptor.ccGridDescriptorSorter(enumGridDescriptor_SortTypes.BY_VISIBLENAME, true));
            
            // Items are added in list order, which gives the index pairing that
            // ToggleCriteriaGeneratorControl depends on.
            for(int i=0; i<lstAdvancedFields.Count; i++)
            {
                cbeAdvancedFields.Properties.Items.Add(((ccGridDescriptor)lstAdvancedFields[i]).DisplayName);
            }

            //create an accompanying search control for each field input type
            cbeAdvancedFields.SelectedIndexChanged -= new System.EventHandler(this.cbeAdvancedFields_SelectedIndexChanged);
            // The handler is detached while the index is set, so the generator is switched exactly
            // once, by the explicit call below.
            cbeAdvancedFields.SelectedIndex = 0;
            // SelectedIndex was set to 0 just before, so the combo index read inside the toggle
            // agrees with the argument. Index 0 is the first field alphabetically.
            ToggleCriteriaGeneratorControl(0);
            // Reattached only now, so later user selections switch generators through the handler.
            cbeAdvancedFields.SelectedIndexChanged += new System.EventHandler(this.cbeAdvancedFields_SelectedIndexChanged); 

            // The panel starts in search mode with the results area hidden.
            SetSearchAvailable(); 
        }

        /// <summary>
        /// Hides and removes the current generator, then picks one by field kind. List fields use
        /// the list generator, data type 5 uses the date generator, and types 1 and 7 use the text
        /// generator.
        /// </summary>
        void ToggleCriteriaGeneratorControl(int iSelectedIndex)
        {
            //hide what is visible and remove it from the collection
            if(oActiveCriteriaGenerator != null)
            {
                // Clearing OldCriteria keeps the previous field's criteria from carrying over into
                // the next field.
                if(oActiveCriteriaGenerator.OldCriteria != null)
                {
                    // Cleared only when set, so a generator without old criteria is left
                    // untouched.
                    oActiveCriteriaGenerator.OldCriteria = null;
                }
                oActiveCriteriaGenerator.Visible = false;
                // Only removed from the panel, not disposed. The field still holds it, and the
                // next property read re-adds it.
                tableLayoutPanelForSearch.Controls.Remove(oActiveCriteriaGenerator);
            }

            //change criteria generator control
            ccGridDescriptor oDesc = lstAdvancedFields[iSelectedIndex] as ccGridDescriptor;
            // The list check comes first, so a list field uses the list generator whatever its
            // DataTypeId is.
            if(oDesc.IsList == true)
            {
                // Reading the property creates the generator if needed and places it in cell (1,1)
                // spanning two columns.
                oActiveCriteriaGenerator = this.ListItemCriteriaGenerator;
                ((ccListItemCriteriaGenerator)oActiveCriteriaGenerator).SetCheckedStateForAll(false);
            }
            else
            {
                switch(oDesc.DataTypeId)
                {
                    case 5:
                        {
                            oActiveCriteriaGenerator = this.DateCriteriaGenerator;
                        } break;

                    case 1:
                    case 7:
                        {
                            oActiveCriteriaGenerator = this.TextCriteriaGenerator;
                        } break;
                    // For any other data type the switch leaves oActiveCriteriaGenerator as it
                    // was.
                    default: break;
                }
            }

            //refresh the criteria generator
            if(oActiveCriteriaGenerator != null)
            {
                // The descriptor is taken from the combo's current index, not from iSelectedIndex.
                // The two agree whenever the combo has raised the change.
                oActiveCriteriaGenerator.GridDescriptor = lstAdvancedFields[cbeAdvancedFields.SelectedIndex] as ccGridDescriptor;
                // Visibility is restored only after the descriptor is set, so the generator is
                // shown already bound to the new field.
                oActiveCriteriaGenerator.Visible = true;
            }
            // Reading the property again re-places the list generator and unchecks all items a
            // second time, this time after GridDescriptor has been assigned.
            if(oDesc.IsList == true)
            {
                ListItemCriteriaGenerator.SetCheckedStateForAll(false);
            }
        }

        /// <summary>
        /// Returns false, and runs no query, when the active generator produces no criteria. The
        /// caller then stays in search mode.
        /// </summary>
        bool Search()
        {
            // htCriteria feeds the SQL and receives both the user's criterion and the deleted
            // filter. _selectedCriteria gets only the first.
            ccMultiValueHashTable htCriteria = new ccMultiValueHashTable();
            _selectedCriteria = new ccMultiValueHashTable();

            // A null result means the inputs give no condition, and the method stops before any
            // SQL is built.
            ccSearchConditionCriteria srchCriteria = oActiveCriteriaGenerator.GenerateCriteria();

            if(srchCriteria == null)
            {
                return false;
            }

            // Entries are keyed by the criterion's own descriptor. With one user field, each table
            // holds a single user entry.
            htCriteria.Add(srchCriteria.Descriptor, srchCriteria);
            _selectedCriteria.Add(srchCriteria.Descriptor, srchCriteria);
            // Every search also requires Deleted = 0, so deleted contacts never appear. This
            // filter goes into htCriteria only, so the criteria display shows just the user's
            // condition.
            ccSearchConditionCriteria srchCriteria2 = new ccSearchConditionCriteria();
            System.Collections.ArrayList oValues = new System.Collections.ArrayList();
            // A single value of 0 pairs with the comparator below to match rows whose Deleted
            // column is 0.
            oValues.Add(0);
            srchCriteria2.ValueList = oValues;
            srchCriteria2.VisibleSearchCriteria = "Only non-deleted contacts."; 
            srchCriteria2.Descriptor = new ccGridDescriptor(enumObjectTypes.Contact, null, 1, "Deleted", "CompleteContactView", "", true, 10, 0, 0, true, 0, null, null, 50, 1, true, true, false, null);
            srchCriteria2.DBOperations = enumDBOperations.DBPStandardFindQuery;
            // @col and @value stand for the column and the value in this comparator text.
            srchCriteria2.Comparator = " (@col = @value) ";
            // Removing before adding keeps a single entry under the Deleted descriptor.
            htCriteria.Remove(srchCriteria2.Descriptor);
            htCriteria.Add(srchCriteria2.Descriptor, srchCriteria2);
           
            // The selected columns come from the Contact table definition, not from the searched
            // field.
            System.Collections.ArrayList oListOfFields = com.elmeren.database.sql.ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.Contact, false);
            // One statement is built from the field list and both criteria, so the user condition
            // and the deleted filter apply together.
            string sql = ccSQLFactory.getSQLSelectStatement(oListOfFields, htCriteria, null, true, true);
            QueriedContactFactory oFactory = new QueriedContactFactory(sql);

            // The contact manager screen runs the query and returns the match count. That count
            // drives the label.
            int contactsFound = ((ccContactManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen)).ProcessFindControlSearch(oFactory);
            // The label is updated here, but the layout switch is left to the caller, which calls
            // SetSearchResults only when this returns true.
            this.SetResultsLabel(contactsFound);
            return true;
        }

        /// <summary>
        /// Uses the singular form only for exactly 1. For example, 0 gives "0 Contacts found…" and
        /// 3 gives "3 Contacts found…".
        /// </summary>
        void SetResultsLabel(int contactsFound)
        {
            if(contactsFound == 1)
            {
                this.lblContactsFound.Text = "1 Contact found using the following criteria:";
                return;
            }
            // Every count other than 1, including 0 and negatives, takes the plural form.
            this.lblContactsFound.Text = contactsFound.ToString() + " Contacts found using the following criteria:";
        }

        #endregion

        #region EVENT_HANDLERS

        private void cbeAdvancedFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no item is selected. Indexing lstAdvancedFields with it would throw, so
            // that case is ignored.
            if(cbeAdvancedFields.SelectedIndex != -1)
            {
                ToggleCriteriaGeneratorControl(cbeAdvancedFields.SelectedIndex);
            }
        }

        private void sbtnFind_Click(object sender, EventArgs e)
        {
            // The button text doubles as the mode flag. SetSearchAvailable sets it to "Search" and
            // SetSearchResults sets it to "Revise Search", so changing either string changes which
            // branch runs.
            if(btnSearch.Text == "Search")
            {
                // On false nothing changes: the criteria inputs stay visible and the button still
                // reads "Search".
                if(Search())
                {
                    //layout panel with search results
                    this.SetSearchResults();
                }
            }
            else
            {
                // "Revise Search" goes back to the criteria inputs and asks the screen to restore
                // the panel's default height.
                SetSearchAvailable();
                ((ccContactManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen)).SetAdvancedSearchPanelDefaultHeight();
            }
        }

        /// <summary>
        /// Leaves the active generator and its inputs untouched, so revising starts from the last
        /// criteria entered.
        /// </summary>
        public void SetSearchAvailable()
        {
            tableLayoutPanelSearchResults.Visible = false;
            tableLayoutPanelForSearch.Visible = true;
            // Needed because SetSearchResultsForFullTextSearch hides the button, and this is how
            // it comes back.
            btnSearch.Visible = true;
            btnSearch.Text = "Search";
            stripedHeader1.Text = "Advanced Search";
        }

        /// <summary>
        /// Shows the criteria saved by the last Search. It is meant to follow a Search that
        /// returned true, since a false return also replaces _selectedCriteria.
        /// </summary>
        public void SetSearchResults()
        {
            tableLayoutPanelForSearch.Visible = false;
            tableLayoutPanelSearchResults.Visible = true;
            btnSearch.Visible = true;
            btnSearch.Text = "Revise Search";
            // Only the user's condition reaches the display. The deleted filter stays out of it.
            searchCriteriaDisplayPanel.Criteria = _selectedCriteria;
            stripedHeader1.Text = "Search Results";
        }

        /// <summary>
        /// For keyword searches the Search button is hidden, because there are no field criteria to
        /// revise. Cancel Search stays available.
        /// </summary>
        public void SetSearchResultsForFullTextSearch(string keywordSearch, int contactsFound, bool bIndexingInProcess)
        {
            tableLayoutPanelForSearch.Visible = false;
            tableLayoutPanelSearchResults.Visible = true;
            btnSearch.Visible = false;
            // The keyword text and indexing flag go to the display panel in place of field
            // criteria, and _selectedCriteria is not touched.
            searchCriteriaDisplayPanel.setCriteriaForKeywordSearch(keywordSearch, bIndexingInProcess, 550);
            // The count comes from the caller, because no query runs in this control for keyword
            // searches.
            this.SetResultsLabel(contactsFound);
            stripedHeader1.Text = "Search Results";
        }

        private void btnClearSeach_Click(object sender, EventArgs e)
        {
            // The events start with an empty delegate, so raising them needs no null check. The
            // args are passed as null.
            SearchCleared(this, null);
        }

        /// <summary>
        /// The same header button toggles both ways, and _minimized decides the direction.
        /// </summary>
        private void minimizeMaximizePictureBox_Click(object sender, EventArgs e)
        {
            if(_minimized == true)
            {
                this.RestoreControl();
                return;
            }
            this.MinimizeControl();
        }

        #endregion

        #region PUBLIC_METHODS

        /// <summary>
        /// Setting this property goes through MinimizeControl or RestoreControl, so the button
        /// image and panel visibility always follow the flag.
        /// </summary>
        public bool Minimized
        {
            get
            {
                return _minimized;
            }
            set
            {
                if(value == true)
                {
                    this.MinimizeControl();
                    return;
                }
                this.RestoreControl();
            } 
        }

        /// <summary>
        /// Public and also called by the Minimized setter. Calling it while already expanded raises
        /// OnMaximized again.
        /// </summary>
        public void RestoreControl()
        {
            _minimized = false;
            orangeImageButton1.Image = global::Properties.Resources.CollapseIconTransparent;

            // OnMaximized is raised before the panels are shown again.
            OnMaximized(null, null);

            this.baseTableLayoutPanel.Visible = true;
            this.pnlButtons.Visible = true;

            // Turns back on the scrolling that MinimizeControl turned off.
            this.AutoScroll = true;
        }

        /// <summary>
        /// Private, so outside code collapses the control through the Minimized property.
        /// </summary>
        void MinimizeControl()
        {
            _minimized = true;
            orangeImageButton1.Image = global::Properties.Resources.ExpandIconTransparent;

            //for space issues when resizing the form
            this.AutoScroll = false;
    
            // Only the body panels are hidden. topPanel with the header and toggle button stays
            // visible.
            this.baseTableLayoutPanel.Visible = false;
            this.pnlButtons.Visible = false;

            // OnMinimized is raised only after the panels are hidden and AutoScroll is off.
            OnMinimized(null, null);
        }

        #endregion
    }
}
