namespace com.elmeren.gui.forms
{
    partial class ccContactManagerScreen
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccContactManagerScreen));
            this.pnlBasicFindControl = new MiraTro.Components.Controls.MultiTalentedPanel();
            this._basicContactManagerFindControl = new com.elmeren.gui.controls.findcontrol.ccBasicCMFindControl();
            this.cbeTitleId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonListNew = new System.Windows.Forms.ImageList(this.components);
            this.buttonList = new System.Windows.Forms.ImageList(this.components);
            this.pnlCMInformation = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.pnlContactInformation = new System.Windows.Forms.Panel();
            this.nbcCMInformation = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgNameAddress = new DevExpress.XtraNavBar.NavBarGroup();
            this.nccNameAddress = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.pnlNameAddress = new System.Windows.Forms.Panel();
            this.nameAndAddressTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.gbxAddressFields = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cbeCountryId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStreet1 = new System.Windows.Forms.Label();
            this.lblCountryId = new System.Windows.Forms.Label();
            this.teZip = new DevExpress.XtraEditors.TextEdit();
            this.cbeStateId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teStreet1 = new DevExpress.XtraEditors.TextEdit();
            this.lblZip = new System.Windows.Forms.Label();
            this.lblStateId = new System.Windows.Forms.Label();
            this.lblStreet2 = new System.Windows.Forms.Label();
            this.cbeCityId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teStreet2 = new DevExpress.XtraEditors.TextEdit();
            this.lblCityId = new System.Windows.Forms.Label();
            this.teFullAddress = new DevExpress.XtraEditors.TextEdit();
            this.teDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.gbxFullNameFields = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.cbeSuffixId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbePrefixId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPrefixId = new System.Windows.Forms.Label();
            this.teFirstName = new DevExpress.XtraEditors.TextEdit();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblSuffixId = new System.Windows.Forms.Label();
            this.lblMiddleName = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.teMiddleName = new DevExpress.XtraEditors.TextEdit();
            this.teLastName = new DevExpress.XtraEditors.TextEdit();
            this.teCompany = new DevExpress.XtraEditors.TextEdit();
            this.teFullName = new DevExpress.XtraEditors.TextEdit();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblTitleId = new System.Windows.Forms.Label();
            this.btnFullName = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnAddress = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.nccPhoneInternet = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.pnlPhoneInternet = new System.Windows.Forms.Panel();
            this.phoneAndInternetTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.sbtnFullEmail = new DevExpress.XtraEditors.SimpleButton();
            this.teFullUrl = new DevExpress.XtraEditors.TextEdit();
            this.lblFullUrl = new System.Windows.Forms.Label();
            this.teFullPhone5 = new DevExpress.XtraEditors.TextEdit();
            this.teFullPhone3 = new DevExpress.XtraEditors.TextEdit();
            this.teFullEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblFullPhone5 = new System.Windows.Forms.Label();
            this.teFullPhone4 = new DevExpress.XtraEditors.TextEdit();
            this.lblFullPhone4 = new System.Windows.Forms.Label();
            this.lblFullEmail = new System.Windows.Forms.Label();
            this.teFullPhone1 = new DevExpress.XtraEditors.TextEdit();
            this.teFullPhone2 = new DevExpress.XtraEditors.TextEdit();
            this.lblFullPhone1 = new System.Windows.Forms.Label();
            this.lblFullPhone2 = new System.Windows.Forms.Label();
            this.lblFullPhone3 = new System.Windows.Forms.Label();
            this.sbtnFullUrl = new DevExpress.XtraEditors.SimpleButton();
            this.nccSupplemental = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.pnlSupplemental = new System.Windows.Forms.Panel();
            this.supplementalInfoTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.teDateCreated = new DevExpress.XtraEditors.TextEdit();
            this.meOther = new DevExpress.XtraEditors.MemoEdit();
            this.chkFavorite = new DevExpress.XtraEditors.CheckEdit();
            this.lblOther = new System.Windows.Forms.Label();
            this.lblProjectNameId = new System.Windows.Forms.Label();
            this.lblFavorite = new System.Windows.Forms.Label();
            this.cbeProjectNameId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMeetingPointId = new System.Windows.Forms.Label();
            this.cbeMeetingPointId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDateCreated = new System.Windows.Forms.Label();
            this.teDateModified = new DevExpress.XtraEditors.TextEdit();
            this.cbeContactTypeId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeClientNameId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblClientNameId = new System.Windows.Forms.Label();
            this.lblContactTypeId = new System.Windows.Forms.Label();
            this.lblDateModified = new System.Windows.Forms.Label();
            this.nbgPhoneInternet = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbgSupplemental = new DevExpress.XtraNavBar.NavBarGroup();
            this.contactInfoHeader = new MiraTro.Components.Controls.StripedHeader();
            this.pnlCMComments = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.pnlActionItemsAndNotes = new System.Windows.Forms.Panel();
            this.actionItemHeader = new MiraTro.Components.Controls.StripedHeader();
            this.tcCMContactItems = new System.Windows.Forms.TabControl();
            this.tiActionItems = new System.Windows.Forms.TabPage();
            this.tcpActionItems = new DevComponents.DotNetBar.TabControlPanel();
            this.tiNotes = new System.Windows.Forms.TabPage();
            this.pnlxContactNotes = new DevComponents.DotNetBar.PanelEx();
            this.actionCommandPanel = new System.Windows.Forms.TableLayoutPanel();
            this.imageList2MDI = new System.Windows.Forms.ImageList(this.components);
            this.bar1 = new System.Windows.Forms.MenuStrip();
            this.bsiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiClearGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiScan = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiShowHideColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiContactGridColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiContactInformationFields = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSortContacts = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiAutoSizeColumnWidths = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiGoToRecycleBin = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiFindContactsBasic = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiFindContactsAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiExportContactsTovCard = new System.Windows.Forms.ToolStripMenuItem();
            this.blbiSendEmailTo = new System.Windows.Forms.ToolStripMenuItem();
            this.blbiCreateNewContact = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSendEmailToOther = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList2CM = new System.Windows.Forms.ImageList(this.components);
            this.blbiPersonalize = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barLinkContainerItem2 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1CM = new System.Windows.Forms.ImageList(this.components);
            this.splBasicFindControl = new System.Windows.Forms.Splitter();
            this.pnlMainLeft = new System.Windows.Forms.Panel();
            this.imageViewerPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.splMainLeftHoriz = new System.Windows.Forms.Splitter();
            this.pnlMainRight = new System.Windows.Forms.Panel();
            this.splMainRightHoriz = new System.Windows.Forms.Splitter();
            this.pnlCMGrid = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.contactCommandPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblTempLabelForSizing = new System.Windows.Forms.Label();
            this.contactHeader = new MiraTro.Components.Controls.StripedHeader();
            this.splSearchContact = new System.Windows.Forms.Splitter();
            this.pnlAdvancedSearch = new MiraTro.Components.Controls.MultiTalentedPanel();
            this._contactManagerFindControl = new com.elmeren.gui.controls.findcontrol.ccCMFindControl();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.splMainVert = new System.Windows.Forms.Splitter();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newContactToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.importToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.contactFilenrtToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.vCardFilevcfToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.imageToCurrentContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPdfToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.contactFilenrtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vCardFilevcfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFSearchableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.syncToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.syncWithServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureSyncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.personalizeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.advancedSearchToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSearchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolStripButton = new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchButton();
            this.searchToolStripTextEdit = new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchBox();
            this.paddingPanel = new System.Windows.Forms.Panel();
            this.pnlBasicFindControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTitleId.Properties)).BeginInit();
            this.pnlCMInformation.SuspendLayout();
            this.pnlContactInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbcCMInformation)).BeginInit();
            this.nbcCMInformation.SuspendLayout();
            this.nccNameAddress.SuspendLayout();
            this.pnlNameAddress.SuspendLayout();
            this.nameAndAddressTableLayoutPanel.SuspendLayout();
            this.gbxAddressFields.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCountryId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeStateId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStreet1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCityId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStreet2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDisplayName.Properties)).BeginInit();
            this.gbxFullNameFields.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSuffixId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbePrefixId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMiddleName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullName.Properties)).BeginInit();
            this.nccPhoneInternet.SuspendLayout();
            this.pnlPhoneInternet.SuspendLayout();
            this.phoneAndInternetTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teFullUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone2.Properties)).BeginInit();
            this.nccSupplemental.SuspendLayout();
            this.pnlSupplemental.SuspendLayout();
            this.supplementalInfoTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teDateCreated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meOther.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFavorite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeProjectNameId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMeetingPointId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDateModified.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeContactTypeId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeClientNameId.Properties)).BeginInit();
            this.pnlCMComments.SuspendLayout();
            this.pnlActionItemsAndNotes.SuspendLayout();
            this.tcCMContactItems.SuspendLayout();
            this.tiActionItems.SuspendLayout();
            this.tiNotes.SuspendLayout();
            this.bar1.SuspendLayout();
            this.pnlMainLeft.SuspendLayout();
            this.pnlMainRight.SuspendLayout();
            this.pnlCMGrid.SuspendLayout();
            this.pnlAdvancedSearch.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.paddingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasicFindControl
            // 
            this.pnlBasicFindControl.AutoScroll = true;
            this.pnlBasicFindControl.AutoSize = false;
            this.pnlBasicFindControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBasicFindControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlBasicFindControl.BorderColor = System.Drawing.Color.DimGray;
            this.pnlBasicFindControl.BorderWidth = 0;
            this.pnlBasicFindControl.CausesValidation = false;
            this.pnlBasicFindControl.Controls.Add(this._basicContactManagerFindControl);
            this.pnlBasicFindControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBasicFindControl.GradientAngle = 0;
            this.pnlBasicFindControl.GradientColor = System.Drawing.Color.Empty;
            this.pnlBasicFindControl.Location = new System.Drawing.Point(3, 3);
            this.pnlBasicFindControl.Name = "pnlBasicFindControl";
            this.pnlBasicFindControl.ShadowColor = System.Drawing.Color.Empty;
            this.pnlBasicFindControl.ShadowCornerRadius = 2;
            this.pnlBasicFindControl.ShadowDepth = 0;
            this.pnlBasicFindControl.ShadowOffset = 5;
            this.pnlBasicFindControl.Size = new System.Drawing.Size(1070, 23);
            this.pnlBasicFindControl.TabIndex = 0;
            this.pnlBasicFindControl.SizeChanged += new System.EventHandler(this.pnlBasicFindControl_SizeChanged);
            // 
            // _basicContactManagerFindControl
            // 
            this._basicContactManagerFindControl.AutoScroll = true;
            this._basicContactManagerFindControl.AutoSize = true;
            this._basicContactManagerFindControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._basicContactManagerFindControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this._basicContactManagerFindControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._basicContactManagerFindControl.Location = new System.Drawing.Point(0, 0);
            this._basicContactManagerFindControl.Name = "_basicContactManagerFindControl";
            this._basicContactManagerFindControl.Size = new System.Drawing.Size(1070, 23);
            this._basicContactManagerFindControl.TabIndex = 0;
            this.toolTip1.SetToolTip(this._basicContactManagerFindControl, "Click for help");
            // 
            // cbeTitleId
            // 
            this.cbeTitleId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeTitleId.EditValue = "";
            this.cbeTitleId.Location = new System.Drawing.Point(99, 209);
            this.cbeTitleId.Name = "cbeTitleId";
            this.cbeTitleId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeTitleId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeTitleId.Properties.MaxLength = 100;
            this.cbeTitleId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeTitleId.Size = new System.Drawing.Size(477, 20);
            this.cbeTitleId.TabIndex = 9;
            this.cbeTitleId.Visible = false;
            // 
            // buttonListNew
            // 
            this.buttonListNew.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonListNew.ImageStream")));
            this.buttonListNew.TransparentColor = System.Drawing.Color.Magenta;
            this.buttonListNew.Images.SetKeyName(0, "");
            this.buttonListNew.Images.SetKeyName(1, "");
            this.buttonListNew.Images.SetKeyName(2, "");
            this.buttonListNew.Images.SetKeyName(3, "");
            this.buttonListNew.Images.SetKeyName(4, "");
            this.buttonListNew.Images.SetKeyName(5, "");
            this.buttonListNew.Images.SetKeyName(6, "");
            // 
            // buttonList
            // 
            this.buttonList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonList.ImageStream")));
            this.buttonList.TransparentColor = System.Drawing.Color.Transparent;
            this.buttonList.Images.SetKeyName(0, "");
            this.buttonList.Images.SetKeyName(1, "");
            this.buttonList.Images.SetKeyName(2, "");
            this.buttonList.Images.SetKeyName(3, "");
            this.buttonList.Images.SetKeyName(4, "");
            this.buttonList.Images.SetKeyName(5, "");
            this.buttonList.Images.SetKeyName(6, "");
            this.buttonList.Images.SetKeyName(7, "");
            this.buttonList.Images.SetKeyName(8, "");
            this.buttonList.Images.SetKeyName(9, "");
            this.buttonList.Images.SetKeyName(10, "");
            this.buttonList.Images.SetKeyName(11, "");
            this.buttonList.Images.SetKeyName(12, "");
            this.buttonList.Images.SetKeyName(13, "");
            this.buttonList.Images.SetKeyName(14, "");
            this.buttonList.Images.SetKeyName(15, "");
            this.buttonList.Images.SetKeyName(16, "");
            this.buttonList.Images.SetKeyName(17, "");
            // 
            // pnlCMInformation
            // 
            this.pnlCMInformation.BorderColor = System.Drawing.Color.DimGray;
            this.pnlCMInformation.BorderWidth = 1;
            this.pnlCMInformation.Controls.Add(this.pnlContactInformation);
            this.pnlCMInformation.Controls.Add(this.contactInfoHeader);
            this.pnlCMInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCMInformation.GradientAngle = 0;
            this.pnlCMInformation.GradientColor = System.Drawing.Color.Empty;
            this.pnlCMInformation.Location = new System.Drawing.Point(0, 364);
            this.pnlCMInformation.Name = "pnlCMInformation";
            this.pnlCMInformation.ShadowColor = System.Drawing.Color.Empty;
            this.pnlCMInformation.ShadowCornerRadius = 2;
            this.pnlCMInformation.ShadowDepth = 0;
            this.pnlCMInformation.ShadowOffset = 5;
            this.pnlCMInformation.Size = new System.Drawing.Size(620, 379);
            this.pnlCMInformation.TabIndex = 2;
            // 
            // pnlContactInformation
            // 
            this.pnlContactInformation.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlContactInformation.Controls.Add(this.nbcCMInformation);
            this.pnlContactInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContactInformation.Location = new System.Drawing.Point(1, 27);
            this.pnlContactInformation.Name = "pnlContactInformation";
            this.pnlContactInformation.Size = new System.Drawing.Size(618, 351);
            this.pnlContactInformation.TabIndex = 270;
            // 
            // nbcCMInformation
            // 
            this.nbcCMInformation.ActiveGroup = this.nbgNameAddress;
            this.nbcCMInformation.AllowDrop = true;
            this.nbcCMInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.nbcCMInformation.Controls.Add(this.nccNameAddress);
            this.nbcCMInformation.Controls.Add(this.nccPhoneInternet);
            this.nbcCMInformation.Controls.Add(this.nccSupplemental);
            this.nbcCMInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nbcCMInformation.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgNameAddress,
            this.nbgPhoneInternet,
            this.nbgSupplemental});
            this.nbcCMInformation.Location = new System.Drawing.Point(0, 0);
            this.nbcCMInformation.Name = "nbcCMInformation";
            this.nbcCMInformation.Size = new System.Drawing.Size(618, 351);
            this.nbcCMInformation.Styles.AddReplace("GroupHeader", new DevExpress.Utils.ViewStyleEx("GroupHeader", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.LightGray, System.Drawing.Color.Black, System.Drawing.Color.DarkGray, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.nbcCMInformation.Styles.AddReplace("Background", new DevExpress.Utils.ViewStyleEx("Background", null, "", true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.DimGray, System.Drawing.Color.Silver, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.nbcCMInformation.TabIndex = 1;
            this.nbcCMInformation.Text = "navBarControl1";
            this.nbcCMInformation.View = new DevExpress.XtraNavBar.ViewInfo.AdvExplorerBarViewInfoRegistrator();
            // 
            // nbgNameAddress
            // 
            this.nbgNameAddress.Caption = "Name & Address";
            this.nbgNameAddress.ControlContainer = this.nccNameAddress;
            this.nbgNameAddress.Expanded = true;
            this.nbgNameAddress.GroupClientHeight = 433;
            this.nbgNameAddress.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbgNameAddress.Name = "nbgNameAddress";
            // 
            // nccNameAddress
            // 
            this.nccNameAddress.Controls.Add(this.pnlNameAddress);
            this.nccNameAddress.Name = "nccNameAddress";
            this.nccNameAddress.Size = new System.Drawing.Size(579, 432);
            this.nccNameAddress.TabIndex = 0;
            // 
            // pnlNameAddress
            // 
            this.pnlNameAddress.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlNameAddress.Controls.Add(this.nameAndAddressTableLayoutPanel);
            this.pnlNameAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNameAddress.Location = new System.Drawing.Point(0, 0);
            this.pnlNameAddress.Name = "pnlNameAddress";
            this.pnlNameAddress.Size = new System.Drawing.Size(579, 432);
            this.pnlNameAddress.TabIndex = 0;
            // 
            // nameAndAddressTableLayoutPanel
            // 
            this.nameAndAddressTableLayoutPanel.AutoSize = true;
            this.nameAndAddressTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.nameAndAddressTableLayoutPanel.ColumnCount = 2;
            this.nameAndAddressTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.nameAndAddressTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.lblDisplayName, 0, 0);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.gbxAddressFields, 1, 6);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.teFullAddress, 1, 5);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.teDisplayName, 1, 0);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.gbxFullNameFields, 1, 2);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.teCompany, 1, 4);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.teFullName, 1, 1);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.lblCompany, 0, 4);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.lblTitleId, 0, 3);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.cbeTitleId, 1, 3);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.btnFullName, 0, 1);
            this.nameAndAddressTableLayoutPanel.Controls.Add(this.btnAddress, 0, 5);
            this.nameAndAddressTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameAndAddressTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.nameAndAddressTableLayoutPanel.Name = "nameAndAddressTableLayoutPanel";
            this.nameAndAddressTableLayoutPanel.RowCount = 7;
            this.nameAndAddressTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.nameAndAddressTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.nameAndAddressTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.nameAndAddressTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.nameAndAddressTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.nameAndAddressTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.nameAndAddressTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.nameAndAddressTableLayoutPanel.Size = new System.Drawing.Size(579, 438);
            this.nameAndAddressTableLayoutPanel.TabIndex = 14;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(14, 6);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(79, 13);
            this.lblDisplayName.TabIndex = 0;
            this.lblDisplayName.Text = "lblDisplayName";
            this.lblDisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxAddressFields
            // 
            this.gbxAddressFields.Controls.Add(this.tableLayoutPanel5);
            this.gbxAddressFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAddressFields.Location = new System.Drawing.Point(99, 290);
            this.gbxAddressFields.Name = "gbxAddressFields";
            this.gbxAddressFields.Size = new System.Drawing.Size(477, 145);
            this.gbxAddressFields.TabIndex = 13;
            this.gbxAddressFields.TabStop = false;
            this.gbxAddressFields.Text = "Address Sub-Fields";
            this.gbxAddressFields.Visible = false;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.cbeCountryId, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.lblStreet1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblCountryId, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.teZip, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.cbeStateId, 3, 2);
            this.tableLayoutPanel5.Controls.Add(this.teStreet1, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblZip, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.lblStateId, 2, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblStreet2, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.cbeCityId, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.teStreet2, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblCityId, 0, 2);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 5;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(471, 126);
            this.tableLayoutPanel5.TabIndex = 19;
            // 
            // cbeCountryId
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.cbeCountryId, 3);
            this.cbeCountryId.EditValue = "";
            this.cbeCountryId.Location = new System.Drawing.Point(71, 103);
            this.cbeCountryId.Name = "cbeCountryId";
            this.cbeCountryId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeCountryId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeCountryId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeCountryId.Size = new System.Drawing.Size(195, 20);
            this.cbeCountryId.TabIndex = 18;
            // 
            // lblStreet1
            // 
            this.lblStreet1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblStreet1.AutoSize = true;
            this.lblStreet1.Location = new System.Drawing.Point(14, 6);
            this.lblStreet1.Name = "lblStreet1";
            this.lblStreet1.Size = new System.Drawing.Size(51, 13);
            this.lblStreet1.TabIndex = 1;
            this.lblStreet1.Text = "lblStreet1";
            this.lblStreet1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCountryId
            // 
            this.lblCountryId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCountryId.AutoSize = true;
            this.lblCountryId.Location = new System.Drawing.Point(3, 106);
            this.lblCountryId.Name = "lblCountryId";
            this.lblCountryId.Size = new System.Drawing.Size(62, 13);
            this.lblCountryId.TabIndex = 5;
            this.lblCountryId.Text = "lblCountryId";
            this.lblCountryId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teZip
            // 
            this.teZip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.SetColumnSpan(this.teZip, 3);
            this.teZip.EditValue = "";
            this.teZip.Location = new System.Drawing.Point(71, 78);
            this.teZip.Name = "teZip";
            this.teZip.Properties.MaxLength = 10;
            this.teZip.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teZip.Size = new System.Drawing.Size(397, 20);
            this.teZip.TabIndex = 17;
            // 
            // cbeStateId
            // 
            this.cbeStateId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeStateId.EditValue = "";
            this.cbeStateId.Location = new System.Drawing.Point(301, 53);
            this.cbeStateId.Name = "cbeStateId";
            this.cbeStateId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeStateId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeStateId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeStateId.Size = new System.Drawing.Size(167, 20);
            this.cbeStateId.TabIndex = 16;
            // 
            // teStreet1
            // 
            this.teStreet1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.SetColumnSpan(this.teStreet1, 3);
            this.teStreet1.EditValue = "";
            this.teStreet1.Location = new System.Drawing.Point(71, 3);
            this.teStreet1.Name = "teStreet1";
            this.teStreet1.Properties.MaxLength = 100;
            this.teStreet1.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teStreet1.Size = new System.Drawing.Size(397, 20);
            this.teStreet1.TabIndex = 13;
            // 
            // lblZip
            // 
            this.lblZip.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblZip.AutoSize = true;
            this.lblZip.Location = new System.Drawing.Point(33, 81);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(32, 13);
            this.lblZip.TabIndex = 4;
            this.lblZip.Text = "lblZip";
            this.lblZip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStateId
            // 
            this.lblStateId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblStateId.AutoSize = true;
            this.lblStateId.Location = new System.Drawing.Point(244, 56);
            this.lblStateId.Name = "lblStateId";
            this.lblStateId.Size = new System.Drawing.Size(51, 13);
            this.lblStateId.TabIndex = 12;
            this.lblStateId.Text = "lblStateId";
            this.lblStateId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStreet2
            // 
            this.lblStreet2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblStreet2.AutoSize = true;
            this.lblStreet2.Location = new System.Drawing.Point(14, 31);
            this.lblStreet2.Name = "lblStreet2";
            this.lblStreet2.Size = new System.Drawing.Size(51, 13);
            this.lblStreet2.TabIndex = 2;
            this.lblStreet2.Text = "lblStreet2";
            this.lblStreet2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbeCityId
            // 
            this.cbeCityId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeCityId.EditValue = "";
            this.cbeCityId.Location = new System.Drawing.Point(71, 53);
            this.cbeCityId.Name = "cbeCityId";
            this.cbeCityId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeCityId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeCityId.Properties.MaxLength = 50;
            this.cbeCityId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeCityId.Size = new System.Drawing.Size(167, 20);
            this.cbeCityId.TabIndex = 15;
            // 
            // teStreet2
            // 
            this.teStreet2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.SetColumnSpan(this.teStreet2, 3);
            this.teStreet2.EditValue = "";
            this.teStreet2.Location = new System.Drawing.Point(71, 28);
            this.teStreet2.Name = "teStreet2";
            this.teStreet2.Properties.MaxLength = 100;
            this.teStreet2.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teStreet2.Size = new System.Drawing.Size(397, 20);
            this.teStreet2.TabIndex = 14;
            // 
            // lblCityId
            // 
            this.lblCityId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCityId.AutoSize = true;
            this.lblCityId.Location = new System.Drawing.Point(22, 56);
            this.lblCityId.Name = "lblCityId";
            this.lblCityId.Size = new System.Drawing.Size(43, 13);
            this.lblCityId.TabIndex = 3;
            this.lblCityId.Text = "lblCityId";
            this.lblCityId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teFullAddress
            // 
            this.teFullAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teFullAddress.EditValue = "";
            this.teFullAddress.Location = new System.Drawing.Point(99, 261);
            this.teFullAddress.Name = "teFullAddress";
            this.teFullAddress.Properties.ReadOnly = true;
            this.teFullAddress.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.WindowText);
            this.teFullAddress.Size = new System.Drawing.Size(477, 20);
            this.teFullAddress.TabIndex = 12;
            this.teFullAddress.Click += new System.EventHandler(this.teFullAddress_Click);
            // 
            // teDisplayName
            // 
            this.teDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teDisplayName.EditValue = "";
            this.teDisplayName.Location = new System.Drawing.Point(99, 3);
            this.teDisplayName.Name = "teDisplayName";
            this.teDisplayName.Properties.MaxLength = 128;
            this.teDisplayName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teDisplayName.Size = new System.Drawing.Size(477, 20);
            this.teDisplayName.TabIndex = 1;
            // 
            // gbxFullNameFields
            // 
            this.gbxFullNameFields.Controls.Add(this.tableLayoutPanel4);
            this.gbxFullNameFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxFullNameFields.Location = new System.Drawing.Point(99, 58);
            this.gbxFullNameFields.Name = "gbxFullNameFields";
            this.gbxFullNameFields.Size = new System.Drawing.Size(477, 145);
            this.gbxFullNameFields.TabIndex = 4;
            this.gbxFullNameFields.TabStop = false;
            this.gbxFullNameFields.Text = "Full Name Sub-Fields";
            this.gbxFullNameFields.Visible = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.cbeSuffixId, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.cbePrefixId, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblPrefixId, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.teFirstName, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblFirstName, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblSuffixId, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblMiddleName, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblLastName, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.teMiddleName, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.teLastName, 1, 3);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(471, 126);
            this.tableLayoutPanel4.TabIndex = 14;
            // 
            // cbeSuffixId
            // 
            this.cbeSuffixId.EditValue = "";
            this.cbeSuffixId.Location = new System.Drawing.Point(85, 103);
            this.cbeSuffixId.Name = "cbeSuffixId";
            this.cbeSuffixId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeSuffixId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeSuffixId.Properties.MaxLength = 10;
            this.cbeSuffixId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeSuffixId.Size = new System.Drawing.Size(135, 20);
            this.cbeSuffixId.TabIndex = 8;
            // 
            // cbePrefixId
            // 
            this.cbePrefixId.EditValue = "";
            this.cbePrefixId.Location = new System.Drawing.Point(85, 3);
            this.cbePrefixId.Name = "cbePrefixId";
            this.cbePrefixId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbePrefixId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbePrefixId.Properties.MaxLength = 10;
            this.cbePrefixId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbePrefixId.Size = new System.Drawing.Size(135, 19);
            this.cbePrefixId.TabIndex = 4;
            // 
            // lblPrefixId
            // 
            this.lblPrefixId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPrefixId.AutoSize = true;
            this.lblPrefixId.Location = new System.Drawing.Point(27, 6);
            this.lblPrefixId.Name = "lblPrefixId";
            this.lblPrefixId.Size = new System.Drawing.Size(52, 13);
            this.lblPrefixId.TabIndex = 1;
            this.lblPrefixId.Text = "lblPrefixId";
            this.lblPrefixId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teFirstName
            // 
            this.teFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teFirstName.EditValue = "";
            this.teFirstName.Location = new System.Drawing.Point(85, 28);
            this.teFirstName.Name = "teFirstName";
            this.teFirstName.Properties.MaxLength = 25;
            this.teFirstName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teFirstName.Size = new System.Drawing.Size(383, 20);
            this.teFirstName.TabIndex = 5;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(15, 31);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(64, 13);
            this.lblFirstName.TabIndex = 2;
            this.lblFirstName.Text = "lblFirstName";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSuffixId
            // 
            this.lblSuffixId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSuffixId.AutoSize = true;
            this.lblSuffixId.Location = new System.Drawing.Point(27, 106);
            this.lblSuffixId.Name = "lblSuffixId";
            this.lblSuffixId.Size = new System.Drawing.Size(52, 13);
            this.lblSuffixId.TabIndex = 5;
            this.lblSuffixId.Text = "lblSuffixId";
            this.lblSuffixId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMiddleName
            // 
            this.lblMiddleName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMiddleName.AutoSize = true;
            this.lblMiddleName.Location = new System.Drawing.Point(3, 56);
            this.lblMiddleName.Name = "lblMiddleName";
            this.lblMiddleName.Size = new System.Drawing.Size(76, 13);
            this.lblMiddleName.TabIndex = 3;
            this.lblMiddleName.Text = "lblMiddleName";
            this.lblMiddleName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLastName
            // 
            this.lblLastName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(14, 81);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(65, 13);
            this.lblLastName.TabIndex = 4;
            this.lblLastName.Text = "lblLastName";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teMiddleName
            // 
            this.teMiddleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teMiddleName.EditValue = "";
            this.teMiddleName.Location = new System.Drawing.Point(85, 53);
            this.teMiddleName.Name = "teMiddleName";
            this.teMiddleName.Properties.MaxLength = 25;
            this.teMiddleName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teMiddleName.Size = new System.Drawing.Size(383, 20);
            this.teMiddleName.TabIndex = 6;
            // 
            // teLastName
            // 
            this.teLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teLastName.EditValue = "";
            this.teLastName.Location = new System.Drawing.Point(85, 78);
            this.teLastName.Name = "teLastName";
            this.teLastName.Properties.MaxLength = 25;
            this.teLastName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teLastName.Size = new System.Drawing.Size(383, 20);
            this.teLastName.TabIndex = 7;
            // 
            // teCompany
            // 
            this.teCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teCompany.EditValue = "";
            this.teCompany.Location = new System.Drawing.Point(99, 235);
            this.teCompany.Name = "teCompany";
            this.teCompany.Properties.MaxLength = 64;
            this.teCompany.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teCompany.Size = new System.Drawing.Size(477, 20);
            this.teCompany.TabIndex = 10;
            // 
            // teFullName
            // 
            this.teFullName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teFullName.EditValue = "";
            this.teFullName.Location = new System.Drawing.Point(99, 29);
            this.teFullName.Name = "teFullName";
            this.teFullName.Properties.ReadOnly = true;
            this.teFullName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.WindowText);
            this.teFullName.Size = new System.Drawing.Size(477, 20);
            this.teFullName.TabIndex = 3;
            this.teFullName.Click += new System.EventHandler(this.teFullName_Click);
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(3, 232);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(90, 20);
            this.lblCompany.TabIndex = 2;
            this.lblCompany.Text = "lblCompany";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTitleId
            // 
            this.lblTitleId.Location = new System.Drawing.Point(3, 206);
            this.lblTitleId.Name = "lblTitleId";
            this.lblTitleId.Size = new System.Drawing.Size(90, 20);
            this.lblTitleId.TabIndex = 3;
            this.lblTitleId.Text = "lblTitleId";
            this.lblTitleId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnFullName
            // 
            this.btnFullName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFullName.Location = new System.Drawing.Point(3, 29);
            this.btnFullName.Name = "btnFullName";
            this.btnFullName.Size = new System.Drawing.Size(90, 23);
            this.btnFullName.TabIndex = 14;
            this.btnFullName.Text = "Full Name...";
            this.btnFullName.Click += new System.EventHandler(this.sbtnFullName_Click);
            // 
            // btnAddress
            // 
            this.btnAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddress.Location = new System.Drawing.Point(3, 261);
            this.btnAddress.Name = "btnAddress";
            this.btnAddress.Size = new System.Drawing.Size(90, 23);
            this.btnAddress.TabIndex = 15;
            this.btnAddress.Text = "Address...";
            this.btnAddress.Click += new System.EventHandler(this.sbtnFullAddress_Click);
            // 
            // nccPhoneInternet
            // 
            this.nccPhoneInternet.Controls.Add(this.pnlPhoneInternet);
            this.nccPhoneInternet.Name = "nccPhoneInternet";
            this.nccPhoneInternet.Size = new System.Drawing.Size(579, 128);
            this.nccPhoneInternet.TabIndex = 1;
            // 
            // pnlPhoneInternet
            // 
            this.pnlPhoneInternet.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPhoneInternet.Controls.Add(this.phoneAndInternetTableLayoutPanel);
            this.pnlPhoneInternet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPhoneInternet.Location = new System.Drawing.Point(0, 0);
            this.pnlPhoneInternet.Name = "pnlPhoneInternet";
            this.pnlPhoneInternet.Size = new System.Drawing.Size(579, 128);
            this.pnlPhoneInternet.TabIndex = 1;
            // 
            // phoneAndInternetTableLayoutPanel
            // 
            this.phoneAndInternetTableLayoutPanel.AutoSize = true;
            this.phoneAndInternetTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.phoneAndInternetTableLayoutPanel.ColumnCount = 4;
            this.phoneAndInternetTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.phoneAndInternetTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.phoneAndInternetTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.phoneAndInternetTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.sbtnFullEmail, 3, 3);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.teFullUrl, 1, 4);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.lblFullUrl, 0, 4);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.teFullPhone5, 3, 1);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.teFullPhone3, 1, 2);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.teFullEmail, 1, 3);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.lblFullPhone5, 2, 1);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.teFullPhone4, 3, 0);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.lblFullPhone4, 2, 0);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.lblFullEmail, 0, 3);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.teFullPhone1, 1, 0);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.teFullPhone2, 1, 1);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.lblFullPhone1, 0, 0);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.lblFullPhone2, 0, 1);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.lblFullPhone3, 0, 2);
            this.phoneAndInternetTableLayoutPanel.Controls.Add(this.sbtnFullUrl, 3, 4);
            this.phoneAndInternetTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.phoneAndInternetTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.phoneAndInternetTableLayoutPanel.Name = "phoneAndInternetTableLayoutPanel";
            this.phoneAndInternetTableLayoutPanel.RowCount = 5;
            this.phoneAndInternetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.phoneAndInternetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.phoneAndInternetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.phoneAndInternetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.phoneAndInternetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.phoneAndInternetTableLayoutPanel.Size = new System.Drawing.Size(579, 132);
            this.phoneAndInternetTableLayoutPanel.TabIndex = 28;
            // 
            // sbtnFullEmail
            // 
            this.sbtnFullEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.sbtnFullEmail.Location = new System.Drawing.Point(368, 81);
            this.sbtnFullEmail.Name = "sbtnFullEmail";
            this.sbtnFullEmail.Size = new System.Drawing.Size(124, 21);
            this.sbtnFullEmail.TabIndex = 23;
            this.sbtnFullEmail.Text = "Email...";
            this.toolTip1.SetToolTip(this.sbtnFullEmail, "Send Email");
            this.sbtnFullEmail.Click += new System.EventHandler(this.sbtnFullEmail_Click);
            // 
            // teFullUrl
            // 
            this.teFullUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.phoneAndInternetTableLayoutPanel.SetColumnSpan(this.teFullUrl, 2);
            this.teFullUrl.EditValue = "";
            this.teFullUrl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.teFullUrl.Location = new System.Drawing.Point(79, 108);
            this.teFullUrl.Name = "teFullUrl";
            this.teFullUrl.Properties.MaxLength = 255;
            this.teFullUrl.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teFullUrl.Size = new System.Drawing.Size(283, 20);
            this.teFullUrl.TabIndex = 24;
            // 
            // lblFullUrl
            // 
            this.lblFullUrl.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFullUrl.AutoSize = true;
            this.lblFullUrl.Location = new System.Drawing.Point(27, 112);
            this.lblFullUrl.Name = "lblFullUrl";
            this.lblFullUrl.Size = new System.Drawing.Size(46, 13);
            this.lblFullUrl.TabIndex = 18;
            this.lblFullUrl.Text = "lblFullUrl";
            this.lblFullUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teFullPhone5
            // 
            this.teFullPhone5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.teFullPhone5.EditValue = "";
            this.teFullPhone5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.teFullPhone5.Location = new System.Drawing.Point(368, 29);
            this.teFullPhone5.Name = "teFullPhone5";
            this.teFullPhone5.Properties.MaxLength = 25;
            this.teFullPhone5.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teFullPhone5.Size = new System.Drawing.Size(208, 20);
            this.teFullPhone5.TabIndex = 27;
            // 
            // teFullPhone3
            // 
            this.teFullPhone3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.teFullPhone3.EditValue = "";
            this.teFullPhone3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.teFullPhone3.Location = new System.Drawing.Point(79, 55);
            this.teFullPhone3.Name = "teFullPhone3";
            this.teFullPhone3.Properties.MaxLength = 25;
            this.teFullPhone3.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teFullPhone3.Size = new System.Drawing.Size(207, 20);
            this.teFullPhone3.TabIndex = 21;
            // 
            // teFullEmail
            // 
            this.teFullEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.phoneAndInternetTableLayoutPanel.SetColumnSpan(this.teFullEmail, 2);
            this.teFullEmail.EditValue = "";
            this.teFullEmail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.teFullEmail.Location = new System.Drawing.Point(79, 81);
            this.teFullEmail.Name = "teFullEmail";
            this.teFullEmail.Properties.MaxLength = 50;
            this.teFullEmail.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teFullEmail.Size = new System.Drawing.Size(283, 20);
            this.teFullEmail.TabIndex = 22;
            // 
            // lblFullPhone5
            // 
            this.lblFullPhone5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFullPhone5.AutoSize = true;
            this.lblFullPhone5.Location = new System.Drawing.Point(292, 32);
            this.lblFullPhone5.Name = "lblFullPhone5";
            this.lblFullPhone5.Size = new System.Drawing.Size(70, 13);
            this.lblFullPhone5.TabIndex = 22;
            this.lblFullPhone5.Text = "lblFullPhone5";
            this.lblFullPhone5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teFullPhone4
            // 
            this.teFullPhone4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.teFullPhone4.EditValue = "";
            this.teFullPhone4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.teFullPhone4.Location = new System.Drawing.Point(368, 3);
            this.teFullPhone4.Name = "teFullPhone4";
            this.teFullPhone4.Properties.MaxLength = 25;
            this.teFullPhone4.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teFullPhone4.Size = new System.Drawing.Size(208, 20);
            this.teFullPhone4.TabIndex = 26;
            // 
            // lblFullPhone4
            // 
            this.lblFullPhone4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFullPhone4.AutoSize = true;
            this.lblFullPhone4.Location = new System.Drawing.Point(292, 6);
            this.lblFullPhone4.Name = "lblFullPhone4";
            this.lblFullPhone4.Size = new System.Drawing.Size(70, 13);
            this.lblFullPhone4.TabIndex = 20;
            this.lblFullPhone4.Text = "lblFullPhone4";
            this.lblFullPhone4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFullEmail
            // 
            this.lblFullEmail.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFullEmail.AutoSize = true;
            this.lblFullEmail.Location = new System.Drawing.Point(15, 85);
            this.lblFullEmail.Name = "lblFullEmail";
            this.lblFullEmail.Size = new System.Drawing.Size(58, 13);
            this.lblFullEmail.TabIndex = 16;
            this.lblFullEmail.Text = "lblFullEmail";
            this.lblFullEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teFullPhone1
            // 
            this.teFullPhone1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.teFullPhone1.EditValue = "";
            this.teFullPhone1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.teFullPhone1.Location = new System.Drawing.Point(79, 3);
            this.teFullPhone1.Name = "teFullPhone1";
            this.teFullPhone1.Properties.MaxLength = 25;
            this.teFullPhone1.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teFullPhone1.Size = new System.Drawing.Size(207, 20);
            this.teFullPhone1.TabIndex = 19;
            // 
            // teFullPhone2
            // 
            this.teFullPhone2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.teFullPhone2.EditValue = "";
            this.teFullPhone2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.teFullPhone2.Location = new System.Drawing.Point(79, 29);
            this.teFullPhone2.Name = "teFullPhone2";
            this.teFullPhone2.Properties.MaxLength = 25;
            this.teFullPhone2.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.teFullPhone2.Size = new System.Drawing.Size(207, 20);
            this.teFullPhone2.TabIndex = 20;
            // 
            // lblFullPhone1
            // 
            this.lblFullPhone1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFullPhone1.AutoSize = true;
            this.lblFullPhone1.Location = new System.Drawing.Point(3, 6);
            this.lblFullPhone1.Name = "lblFullPhone1";
            this.lblFullPhone1.Size = new System.Drawing.Size(70, 13);
            this.lblFullPhone1.TabIndex = 6;
            this.lblFullPhone1.Text = "lblFullPhone1";
            this.lblFullPhone1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFullPhone2
            // 
            this.lblFullPhone2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFullPhone2.AutoSize = true;
            this.lblFullPhone2.Location = new System.Drawing.Point(3, 32);
            this.lblFullPhone2.Name = "lblFullPhone2";
            this.lblFullPhone2.Size = new System.Drawing.Size(70, 13);
            this.lblFullPhone2.TabIndex = 10;
            this.lblFullPhone2.Text = "lblFullPhone2";
            this.lblFullPhone2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFullPhone3
            // 
            this.lblFullPhone3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFullPhone3.AutoSize = true;
            this.lblFullPhone3.Location = new System.Drawing.Point(3, 58);
            this.lblFullPhone3.Name = "lblFullPhone3";
            this.lblFullPhone3.Size = new System.Drawing.Size(70, 13);
            this.lblFullPhone3.TabIndex = 12;
            this.lblFullPhone3.Text = "lblFullPhone3";
            this.lblFullPhone3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sbtnFullUrl
            // 
            this.sbtnFullUrl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.sbtnFullUrl.Location = new System.Drawing.Point(368, 108);
            this.sbtnFullUrl.Name = "sbtnFullUrl";
            this.sbtnFullUrl.Size = new System.Drawing.Size(124, 21);
            this.sbtnFullUrl.TabIndex = 25;
            this.sbtnFullUrl.Text = "Browse...";
            this.toolTip1.SetToolTip(this.sbtnFullUrl, "Open URL");
            this.sbtnFullUrl.Click += new System.EventHandler(this.sbtnFullUrl_Click);
            // 
            // nccSupplemental
            // 
            this.nccSupplemental.Controls.Add(this.pnlSupplemental);
            this.nccSupplemental.Name = "nccSupplemental";
            this.nccSupplemental.Size = new System.Drawing.Size(579, 147);
            this.nccSupplemental.TabIndex = 2;
            // 
            // pnlSupplemental
            // 
            this.pnlSupplemental.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlSupplemental.Controls.Add(this.supplementalInfoTableLayoutPanel);
            this.pnlSupplemental.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSupplemental.Location = new System.Drawing.Point(0, 0);
            this.pnlSupplemental.Name = "pnlSupplemental";
            this.pnlSupplemental.Size = new System.Drawing.Size(579, 147);
            this.pnlSupplemental.TabIndex = 1;
            // 
            // supplementalInfoTableLayoutPanel
            // 
            this.supplementalInfoTableLayoutPanel.AutoSize = true;
            this.supplementalInfoTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.supplementalInfoTableLayoutPanel.ColumnCount = 5;
            this.supplementalInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.supplementalInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.90693F));
            this.supplementalInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.supplementalInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.supplementalInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.09308F));
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.teDateCreated, 1, 3);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.meOther, 3, 4);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.chkFavorite, 1, 4);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.lblOther, 2, 4);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.lblProjectNameId, 0, 0);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.lblFavorite, 0, 4);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.cbeProjectNameId, 1, 0);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.lblMeetingPointId, 0, 1);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.cbeMeetingPointId, 1, 1);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.lblDateCreated, 0, 3);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.teDateModified, 4, 3);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.cbeContactTypeId, 4, 1);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.cbeClientNameId, 4, 0);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.lblClientNameId, 3, 0);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.lblContactTypeId, 3, 1);
            this.supplementalInfoTableLayoutPanel.Controls.Add(this.lblDateModified, 3, 3);
            this.supplementalInfoTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.supplementalInfoTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.supplementalInfoTableLayoutPanel.Name = "supplementalInfoTableLayoutPanel";
            this.supplementalInfoTableLayoutPanel.RowCount = 6;
            this.supplementalInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.supplementalInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.supplementalInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.supplementalInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.supplementalInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.supplementalInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.supplementalInfoTableLayoutPanel.Size = new System.Drawing.Size(579, 146);
            this.supplementalInfoTableLayoutPanel.TabIndex = 34;
            // 
            // teDateCreated
            // 
            this.teDateCreated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.supplementalInfoTableLayoutPanel.SetColumnSpan(this.teDateCreated, 2);
            this.teDateCreated.EditValue = "";
            this.teDateCreated.Location = new System.Drawing.Point(97, 55);
            this.teDateCreated.Name = "teDateCreated";
            this.teDateCreated.Properties.ReadOnly = true;
            this.teDateCreated.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.WindowText);
            this.teDateCreated.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", ((DevExpress.Utils.StyleOptions)(((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) 
            | DevExpress.Utils.StyleOptions.UseForeColor))), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.Color.Black);
            this.teDateCreated.Size = new System.Drawing.Size(159, 20);
            this.teDateCreated.TabIndex = 30;
            // 
            // meOther
            // 
            this.meOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.supplementalInfoTableLayoutPanel.SetColumnSpan(this.meOther, 2);
            this.meOther.EditValue = "";
            this.meOther.Location = new System.Drawing.Point(262, 81);
            this.meOther.Name = "meOther";
            this.meOther.Properties.MaxLength = 255;
            this.meOther.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.supplementalInfoTableLayoutPanel.SetRowSpan(this.meOther, 2);
            this.meOther.Size = new System.Drawing.Size(314, 62);
            this.meOther.TabIndex = 33;
            // 
            // chkFavorite
            // 
            this.chkFavorite.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkFavorite.Location = new System.Drawing.Point(97, 82);
            this.chkFavorite.Name = "chkFavorite";
            this.chkFavorite.Properties.Caption = "";
            this.chkFavorite.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.ControlText);
            this.chkFavorite.Size = new System.Drawing.Size(20, 17);
            this.chkFavorite.TabIndex = 32;
            // 
            // lblOther
            // 
            this.lblOther.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOther.AutoSize = true;
            this.lblOther.Location = new System.Drawing.Point(213, 84);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(43, 13);
            this.lblOther.TabIndex = 9;
            this.lblOther.Text = "lblOther";
            this.lblOther.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProjectNameId
            // 
            this.lblProjectNameId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblProjectNameId.AutoSize = true;
            this.lblProjectNameId.Location = new System.Drawing.Point(4, 6);
            this.lblProjectNameId.Name = "lblProjectNameId";
            this.lblProjectNameId.Size = new System.Drawing.Size(87, 13);
            this.lblProjectNameId.TabIndex = 3;
            this.lblProjectNameId.Text = "lblProjectNameId";
            this.lblProjectNameId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFavorite
            // 
            this.lblFavorite.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFavorite.AutoSize = true;
            this.lblFavorite.Location = new System.Drawing.Point(36, 84);
            this.lblFavorite.Name = "lblFavorite";
            this.lblFavorite.Size = new System.Drawing.Size(55, 13);
            this.lblFavorite.TabIndex = 33;
            this.lblFavorite.Text = "lblFavorite";
            this.lblFavorite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbeProjectNameId
            // 
            this.cbeProjectNameId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.supplementalInfoTableLayoutPanel.SetColumnSpan(this.cbeProjectNameId, 2);
            this.cbeProjectNameId.EditValue = "";
            this.cbeProjectNameId.Location = new System.Drawing.Point(97, 3);
            this.cbeProjectNameId.Name = "cbeProjectNameId";
            this.cbeProjectNameId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeProjectNameId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeProjectNameId.Properties.MaxLength = 50;
            this.cbeProjectNameId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeProjectNameId.Size = new System.Drawing.Size(159, 20);
            this.cbeProjectNameId.TabIndex = 26;
            // 
            // lblMeetingPointId
            // 
            this.lblMeetingPointId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMeetingPointId.AutoSize = true;
            this.lblMeetingPointId.Location = new System.Drawing.Point(3, 32);
            this.lblMeetingPointId.Name = "lblMeetingPointId";
            this.lblMeetingPointId.Size = new System.Drawing.Size(88, 13);
            this.lblMeetingPointId.TabIndex = 4;
            this.lblMeetingPointId.Text = "lblMeetingPointId";
            this.lblMeetingPointId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbeMeetingPointId
            // 
            this.cbeMeetingPointId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.supplementalInfoTableLayoutPanel.SetColumnSpan(this.cbeMeetingPointId, 2);
            this.cbeMeetingPointId.EditValue = "";
            this.cbeMeetingPointId.Location = new System.Drawing.Point(97, 29);
            this.cbeMeetingPointId.Name = "cbeMeetingPointId";
            this.cbeMeetingPointId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeMeetingPointId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeMeetingPointId.Properties.MaxLength = 50;
            this.cbeMeetingPointId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeMeetingPointId.Size = new System.Drawing.Size(159, 20);
            this.cbeMeetingPointId.TabIndex = 28;
            // 
            // lblDateCreated
            // 
            this.lblDateCreated.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDateCreated.AutoSize = true;
            this.lblDateCreated.Location = new System.Drawing.Point(14, 58);
            this.lblDateCreated.Name = "lblDateCreated";
            this.lblDateCreated.Size = new System.Drawing.Size(77, 13);
            this.lblDateCreated.TabIndex = 15;
            this.lblDateCreated.Text = "lblDateCreated";
            this.lblDateCreated.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teDateModified
            // 
            this.teDateModified.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.teDateModified.EditValue = "";
            this.teDateModified.Location = new System.Drawing.Point(355, 55);
            this.teDateModified.Name = "teDateModified";
            this.teDateModified.Properties.ReadOnly = true;
            this.teDateModified.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.WindowText);
            this.teDateModified.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", ((DevExpress.Utils.StyleOptions)(((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) 
            | DevExpress.Utils.StyleOptions.UseForeColor))), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.Color.Black);
            this.teDateModified.Size = new System.Drawing.Size(221, 20);
            this.teDateModified.TabIndex = 31;
            // 
            // cbeContactTypeId
            // 
            this.cbeContactTypeId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeContactTypeId.EditValue = "";
            this.cbeContactTypeId.Location = new System.Drawing.Point(355, 29);
            this.cbeContactTypeId.Name = "cbeContactTypeId";
            this.cbeContactTypeId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeContactTypeId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeContactTypeId.Properties.MaxLength = 50;
            this.cbeContactTypeId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeContactTypeId.Size = new System.Drawing.Size(221, 20);
            this.cbeContactTypeId.TabIndex = 29;
            // 
            // cbeClientNameId
            // 
            this.cbeClientNameId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeClientNameId.EditValue = "";
            this.cbeClientNameId.Location = new System.Drawing.Point(355, 3);
            this.cbeClientNameId.Name = "cbeClientNameId";
            this.cbeClientNameId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeClientNameId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeClientNameId.Properties.MaxLength = 50;
            this.cbeClientNameId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.cbeClientNameId.Size = new System.Drawing.Size(221, 20);
            this.cbeClientNameId.TabIndex = 27;
            // 
            // lblClientNameId
            // 
            this.lblClientNameId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblClientNameId.AutoSize = true;
            this.lblClientNameId.Location = new System.Drawing.Point(269, 6);
            this.lblClientNameId.Name = "lblClientNameId";
            this.lblClientNameId.Size = new System.Drawing.Size(80, 13);
            this.lblClientNameId.TabIndex = 5;
            this.lblClientNameId.Text = "lblClientNameId";
            this.lblClientNameId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblContactTypeId
            // 
            this.lblContactTypeId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblContactTypeId.AutoSize = true;
            this.lblContactTypeId.Location = new System.Drawing.Point(262, 32);
            this.lblContactTypeId.Name = "lblContactTypeId";
            this.lblContactTypeId.Size = new System.Drawing.Size(87, 13);
            this.lblContactTypeId.TabIndex = 6;
            this.lblContactTypeId.Text = "lblContactTypeId";
            this.lblContactTypeId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateModified
            // 
            this.lblDateModified.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDateModified.AutoSize = true;
            this.lblDateModified.Location = new System.Drawing.Point(269, 58);
            this.lblDateModified.Name = "lblDateModified";
            this.lblDateModified.Size = new System.Drawing.Size(80, 13);
            this.lblDateModified.TabIndex = 8;
            this.lblDateModified.Text = "lblDateModified";
            this.lblDateModified.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nbgPhoneInternet
            // 
            this.nbgPhoneInternet.Caption = "Phone & Internet";
            this.nbgPhoneInternet.ControlContainer = this.nccPhoneInternet;
            this.nbgPhoneInternet.Expanded = true;
            this.nbgPhoneInternet.GroupClientHeight = 129;
            this.nbgPhoneInternet.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbgPhoneInternet.Name = "nbgPhoneInternet";
            // 
            // nbgSupplemental
            // 
            this.nbgSupplemental.Caption = "Supplemental  Information";
            this.nbgSupplemental.ControlContainer = this.nccSupplemental;
            this.nbgSupplemental.Expanded = true;
            this.nbgSupplemental.GroupClientHeight = 148;
            this.nbgSupplemental.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbgSupplemental.Name = "nbgSupplemental";
            // 
            // contactInfoHeader
            // 
            this.contactInfoHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.contactInfoHeader.BackColor = System.Drawing.Color.DimGray;
            this.contactInfoHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.contactInfoHeader.ForeColor = System.Drawing.Color.White;
            this.contactInfoHeader.Image = null;
            this.contactInfoHeader.LinksVisible = false;
            this.contactInfoHeader.Location = new System.Drawing.Point(1, 1);
            this.contactInfoHeader.Name = "contactInfoHeader";
            this.contactInfoHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.contactInfoHeader.ShowFolderImage = false;
            this.contactInfoHeader.Size = new System.Drawing.Size(618, 26);
            this.contactInfoHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.contactInfoHeader.TabIndex = 253;
            this.contactInfoHeader.TabStop = false;
            this.contactInfoHeader.Tag = "";
            this.contactInfoHeader.Text = "Contact Information";
            // 
            // pnlCMComments
            // 
            this.pnlCMComments.BorderColor = System.Drawing.Color.DimGray;
            this.pnlCMComments.BorderWidth = 1;
            this.pnlCMComments.Controls.Add(this.pnlActionItemsAndNotes);
            this.pnlCMComments.Controls.Add(this.actionCommandPanel);
            this.pnlCMComments.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCMComments.GradientAngle = 0;
            this.pnlCMComments.GradientColor = System.Drawing.Color.Empty;
            this.pnlCMComments.Location = new System.Drawing.Point(0, 585);
            this.pnlCMComments.MaximumSize = new System.Drawing.Size(0, 291);
            this.pnlCMComments.Name = "pnlCMComments";
            this.pnlCMComments.ShadowColor = System.Drawing.Color.Empty;
            this.pnlCMComments.ShadowCornerRadius = 2;
            this.pnlCMComments.ShadowDepth = 0;
            this.pnlCMComments.ShadowOffset = 5;
            this.pnlCMComments.Size = new System.Drawing.Size(447, 158);
            this.pnlCMComments.TabIndex = 3;
            // 
            // pnlActionItemsAndNotes
            // 
            this.pnlActionItemsAndNotes.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlActionItemsAndNotes.Controls.Add(this.actionItemHeader);
            this.pnlActionItemsAndNotes.Controls.Add(this.tcCMContactItems);
            this.pnlActionItemsAndNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActionItemsAndNotes.Location = new System.Drawing.Point(1, 1);
            this.pnlActionItemsAndNotes.Name = "pnlActionItemsAndNotes";
            this.pnlActionItemsAndNotes.Size = new System.Drawing.Size(445, 156);
            this.pnlActionItemsAndNotes.TabIndex = 275;
            // 
            // actionItemHeader
            // 
            this.actionItemHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.actionItemHeader.BackColor = System.Drawing.Color.DimGray;
            this.actionItemHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionItemHeader.ForeColor = System.Drawing.Color.White;
            this.actionItemHeader.Image = global::Properties.Resources.WhitePencilLarge;
            this.actionItemHeader.LinksVisible = false;
            this.actionItemHeader.Location = new System.Drawing.Point(0, 0);
            this.actionItemHeader.Name = "actionItemHeader";
            this.actionItemHeader.ShowFolderImage = false;
            this.actionItemHeader.Size = new System.Drawing.Size(445, 26);
            this.actionItemHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.actionItemHeader.TabIndex = 279;
            this.actionItemHeader.Text = "Action Items && Notes";
            // 
            // tcCMContactItems
            // 
            this.tcCMContactItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tcCMContactItems.Controls.Add(this.tiActionItems);
            this.tcCMContactItems.Controls.Add(this.tiNotes);
            this.tcCMContactItems.ItemSize = new System.Drawing.Size(150, 0);
            this.tcCMContactItems.Location = new System.Drawing.Point(0, 27);
            this.tcCMContactItems.Name = "tcCMContactItems";
            this.tcCMContactItems.SelectedIndex = 0;
            this.tcCMContactItems.Size = new System.Drawing.Size(445, 129);
            this.tcCMContactItems.TabIndex = 2;
            this.tcCMContactItems.SelectedIndexChanged += new System.EventHandler(this.tcCMContactItems_SelectedIndexChanged);
            // 
            // tiActionItems
            // 
            this.tiActionItems.Controls.Add(this.tcpActionItems);
            this.tiActionItems.Location = new System.Drawing.Point(4, 22);
            this.tiActionItems.Name = "tiActionItems";
            this.tiActionItems.Size = new System.Drawing.Size(437, 103);
            this.tiActionItems.TabIndex = 0;
            this.tiActionItems.Text = "Action Items";
            // 
            // tcpActionItems
            // 
            this.tcpActionItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpActionItems.Location = new System.Drawing.Point(0, 0);
            this.tcpActionItems.Name = "tcpActionItems";
            this.tcpActionItems.Padding = new System.Windows.Forms.Padding(1);
            this.tcpActionItems.Size = new System.Drawing.Size(437, 103);
            this.tcpActionItems.TabIndex = 2;
            this.tcpActionItems.Tag = "Action Items";
            // 
            // tiNotes
            // 
            this.tiNotes.Controls.Add(this.pnlxContactNotes);
            this.tiNotes.Location = new System.Drawing.Point(4, 22);
            this.tiNotes.Name = "tiNotes";
            this.tiNotes.Size = new System.Drawing.Size(437, 103);
            this.tiNotes.TabIndex = 1;
            this.tiNotes.Text = "Notes";
            // 
            // pnlxContactNotes
            // 
            this.pnlxContactNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlxContactNotes.Location = new System.Drawing.Point(0, 0);
            this.pnlxContactNotes.Name = "pnlxContactNotes";
            this.pnlxContactNotes.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlxContactNotes.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.pnlxContactNotes.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.pnlxContactNotes.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlxContactNotes.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlxContactNotes.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlxContactNotes.Style.GradientAngle = 90;
            this.pnlxContactNotes.Size = new System.Drawing.Size(437, 103);
            this.pnlxContactNotes.TabIndex = 0;
            this.pnlxContactNotes.Tag = "Notes";
            // 
            // actionCommandPanel
            // 
            this.actionCommandPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.actionCommandPanel.AutoSize = true;
            this.actionCommandPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.actionCommandPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(139)))), ((int)(((byte)(173)))));
            this.actionCommandPanel.ColumnCount = 2;
            this.actionCommandPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.actionCommandPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.actionCommandPanel.Location = new System.Drawing.Point(444, 2);
            this.actionCommandPanel.Margin = new System.Windows.Forms.Padding(0);
            this.actionCommandPanel.Name = "actionCommandPanel";
            this.actionCommandPanel.RowCount = 1;
            this.actionCommandPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.actionCommandPanel.Size = new System.Drawing.Size(0, 0);
            this.actionCommandPanel.TabIndex = 278;
            // 
            // imageList2MDI
            // 
            this.imageList2MDI.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2MDI.ImageStream")));
            this.imageList2MDI.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2MDI.Images.SetKeyName(0, "");
            this.imageList2MDI.Images.SetKeyName(1, "");
            this.imageList2MDI.Images.SetKeyName(2, "");
            this.imageList2MDI.Images.SetKeyName(3, "");
            this.imageList2MDI.Images.SetKeyName(4, "");
            this.imageList2MDI.Images.SetKeyName(5, "");
            this.imageList2MDI.Images.SetKeyName(6, "");
            this.imageList2MDI.Images.SetKeyName(7, "");
            this.imageList2MDI.Images.SetKeyName(8, "");
            this.imageList2MDI.Images.SetKeyName(9, "");
            this.imageList2MDI.Images.SetKeyName(10, "");
            this.imageList2MDI.Images.SetKeyName(11, "");
            this.imageList2MDI.Images.SetKeyName(12, "");
            this.imageList2MDI.Images.SetKeyName(13, "");
            this.imageList2MDI.Images.SetKeyName(14, "");
            this.imageList2MDI.Images.SetKeyName(15, "");
            this.imageList2MDI.Images.SetKeyName(16, "");
            this.imageList2MDI.Images.SetKeyName(17, "");
            this.imageList2MDI.Images.SetKeyName(18, "");
            this.imageList2MDI.Images.SetKeyName(19, "");
            this.imageList2MDI.Images.SetKeyName(20, "");
            this.imageList2MDI.Images.SetKeyName(21, "");
            this.imageList2MDI.Images.SetKeyName(22, "");
            this.imageList2MDI.Images.SetKeyName(23, "");
            this.imageList2MDI.Images.SetKeyName(24, "");
            this.imageList2MDI.Images.SetKeyName(25, "");
            this.imageList2MDI.Images.SetKeyName(26, "");
            this.imageList2MDI.Images.SetKeyName(27, "");
            this.imageList2MDI.Images.SetKeyName(28, "");
            this.imageList2MDI.Images.SetKeyName(29, "");
            this.imageList2MDI.Images.SetKeyName(30, "");
            this.imageList2MDI.Images.SetKeyName(31, "");
            this.imageList2MDI.Images.SetKeyName(32, "");
            this.imageList2MDI.Images.SetKeyName(33, "");
            this.imageList2MDI.Images.SetKeyName(34, "");
            this.imageList2MDI.Images.SetKeyName(35, "");
            this.imageList2MDI.Images.SetKeyName(36, "");
            this.imageList2MDI.Images.SetKeyName(37, "");
            this.imageList2MDI.Images.SetKeyName(38, "");
            this.imageList2MDI.Images.SetKeyName(39, "");
            this.imageList2MDI.Images.SetKeyName(40, "");
            this.imageList2MDI.Images.SetKeyName(41, "");
            this.imageList2MDI.Images.SetKeyName(42, "");
            this.imageList2MDI.Images.SetKeyName(43, "");
            this.imageList2MDI.Images.SetKeyName(44, "");
            this.imageList2MDI.Images.SetKeyName(45, "");
            this.imageList2MDI.Images.SetKeyName(46, "");
            this.imageList2MDI.Images.SetKeyName(47, "");
            this.imageList2MDI.Images.SetKeyName(48, "");
            this.imageList2MDI.Images.SetKeyName(49, "");
            this.imageList2MDI.Images.SetKeyName(50, "");
            this.imageList2MDI.Images.SetKeyName(51, "");
            this.imageList2MDI.Images.SetKeyName(52, "");
            // 
            // bar1
            // 
            this.bar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bsiEdit,
            this.bsiScan,
            this.bsiTools});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1076, 24);
            this.bar1.TabIndex = 0;
            this.bar1.Text = "Custom 1";
            // 
            // bsiEdit
            // 
            this.bsiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiClearGrid});
            this.bsiEdit.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.bsiEdit.MergeIndex = 1;
            this.bsiEdit.Name = "bsiEdit";
            this.bsiEdit.Size = new System.Drawing.Size(39, 20);
            this.bsiEdit.Text = "&Edit";
            // 
            // bbiClearGrid
            // 
            this.bbiClearGrid.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiClearGrid.Name = "bbiClearGrid";
            this.bbiClearGrid.Size = new System.Drawing.Size(126, 22);
            this.bbiClearGrid.Text = "Clear &Grid";
            this.bbiClearGrid.Click += new System.EventHandler(this.ClearGridClickHandler);
            // 
            // bsiScan
            // 
            this.bsiScan.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.bsiScan.Name = "bsiScan";
            this.bsiScan.Size = new System.Drawing.Size(44, 20);
            this.bsiScan.Text = "S&can";
            // 
            // bsiTools
            // 
            this.bsiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bsiShowHideColumns,
            this.bbiSortContacts,
            this.bbiAutoSizeColumnWidths,
            this.bbiGoToRecycleBin});
            this.bsiTools.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.bsiTools.MergeIndex = 4;
            this.bsiTools.Name = "bsiTools";
            this.bsiTools.Size = new System.Drawing.Size(48, 20);
            this.bsiTools.Text = "&Tools";
            // 
            // bsiShowHideColumns
            // 
            this.bsiShowHideColumns.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bsiContactGridColumns,
            this.bsiContactInformationFields});
            this.bsiShowHideColumns.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bsiShowHideColumns.MergeIndex = 0;
            this.bsiShowHideColumns.Name = "bsiShowHideColumns";
            this.bsiShowHideColumns.Size = new System.Drawing.Size(211, 22);
            this.bsiShowHideColumns.Text = "Show / &Hide Columns";
            // 
            // bsiContactGridColumns
            // 
            this.bsiContactGridColumns.Name = "bsiContactGridColumns";
            this.bsiContactGridColumns.Size = new System.Drawing.Size(170, 22);
            this.bsiContactGridColumns.Text = "&Grid Columns";
            // 
            // bsiContactInformationFields
            // 
            this.bsiContactInformationFields.Name = "bsiContactInformationFields";
            this.bsiContactInformationFields.Size = new System.Drawing.Size(170, 22);
            this.bsiContactInformationFields.Text = "&Information Fields";
            // 
            // bbiSortContacts
            // 
            this.bbiSortContacts.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiSortContacts.MergeIndex = 1;
            this.bbiSortContacts.Name = "bbiSortContacts";
            this.bbiSortContacts.Size = new System.Drawing.Size(211, 22);
            this.bbiSortContacts.Text = "&Sort Contacts";
            this.bbiSortContacts.Click += new System.EventHandler(this.bbiSortContacts_ItemClick);
            // 
            // bbiAutoSizeColumnWidths
            // 
            this.bbiAutoSizeColumnWidths.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiAutoSizeColumnWidths.MergeIndex = 2;
            this.bbiAutoSizeColumnWidths.Name = "bbiAutoSizeColumnWidths";
            this.bbiAutoSizeColumnWidths.Size = new System.Drawing.Size(211, 22);
            this.bbiAutoSizeColumnWidths.Text = "A&uto-Size Column Widths";
            this.bbiAutoSizeColumnWidths.Click += new System.EventHandler(this.bbiAutoSizeColumnWidths_ItemClick);
            // 
            // bbiGoToRecycleBin
            // 
            this.bbiGoToRecycleBin.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiGoToRecycleBin.MergeIndex = 8;
            this.bbiGoToRecycleBin.Name = "bbiGoToRecycleBin";
            this.bbiGoToRecycleBin.Size = new System.Drawing.Size(211, 22);
            this.bbiGoToRecycleBin.Text = "&Go To Deleted Items";
            this.bbiGoToRecycleBin.Click += new System.EventHandler(this.bbiGoToRecycleBin_ItemClick);
            // 
            // bbiFindContactsBasic
            // 
            this.bbiFindContactsBasic.Name = "bbiFindContactsBasic";
            this.bbiFindContactsBasic.Size = new System.Drawing.Size(32, 19);
            this.bbiFindContactsBasic.Text = "Basic";
            // 
            // bbiFindContactsAdvanced
            // 
            this.bbiFindContactsAdvanced.Name = "bbiFindContactsAdvanced";
            this.bbiFindContactsAdvanced.Size = new System.Drawing.Size(32, 19);
            this.bbiFindContactsAdvanced.Text = "Advanced";
            // 
            // ToolStripMenuItem2
            // 
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            this.ToolStripMenuItem2.Size = new System.Drawing.Size(32, 19);
            this.ToolStripMenuItem2.Text = "Quick Contacts";
            // 
            // bbiExportContactsTovCard
            // 
            this.bbiExportContactsTovCard.Name = "bbiExportContactsTovCard";
            this.bbiExportContactsTovCard.Size = new System.Drawing.Size(32, 19);
            this.bbiExportContactsTovCard.Text = "vCard";
            // 
            // blbiSendEmailTo
            // 
            this.blbiSendEmailTo.Name = "blbiSendEmailTo";
            this.blbiSendEmailTo.Size = new System.Drawing.Size(32, 19);
            this.blbiSendEmailTo.Text = "Send Email To";
            this.blbiSendEmailTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.blbiSendEmailTo.Click += new System.EventHandler(this.blbiSendEmailTo_ItemClick);
            // 
            // blbiCreateNewContact
            // 
            this.blbiCreateNewContact.Name = "blbiCreateNewContact";
            this.blbiCreateNewContact.Size = new System.Drawing.Size(32, 19);
            this.blbiCreateNewContact.Text = "New Contact";
            this.blbiCreateNewContact.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.blbiCreateNewContact.Click += new System.EventHandler(this.NewContactClickHandler);
            // 
            // bbiSendEmailToOther
            // 
            this.bbiSendEmailToOther.Name = "bbiSendEmailToOther";
            this.bbiSendEmailToOther.Size = new System.Drawing.Size(32, 19);
            this.bbiSendEmailToOther.Text = "&Contact List";
            this.bbiSendEmailToOther.Click += new System.EventHandler(this.bbiSendEmailToOther_ItemClick);
            // 
            // imageList2CM
            // 
            this.imageList2CM.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2CM.ImageStream")));
            this.imageList2CM.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2CM.Images.SetKeyName(0, "");
            this.imageList2CM.Images.SetKeyName(1, "");
            this.imageList2CM.Images.SetKeyName(2, "");
            this.imageList2CM.Images.SetKeyName(3, "");
            this.imageList2CM.Images.SetKeyName(4, "");
            this.imageList2CM.Images.SetKeyName(5, "");
            this.imageList2CM.Images.SetKeyName(6, "");
            this.imageList2CM.Images.SetKeyName(7, "");
            this.imageList2CM.Images.SetKeyName(8, "");
            this.imageList2CM.Images.SetKeyName(9, "");
            this.imageList2CM.Images.SetKeyName(10, "");
            this.imageList2CM.Images.SetKeyName(11, "");
            // 
            // blbiPersonalize
            // 
            this.blbiPersonalize.Id = -1;
            this.blbiPersonalize.Name = "blbiPersonalize";
            // 
            // barLinkContainerItem1
            // 
            this.barLinkContainerItem1.Id = -1;
            this.barLinkContainerItem1.Name = "barLinkContainerItem1";
            // 
            // barLinkContainerItem2
            // 
            this.barLinkContainerItem2.Id = -1;
            this.barLinkContainerItem2.Name = "barLinkContainerItem2";
            // 
            // imageList1CM
            // 
            this.imageList1CM.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1CM.ImageStream")));
            this.imageList1CM.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1CM.Images.SetKeyName(0, "");
            this.imageList1CM.Images.SetKeyName(1, "");
            // 
            // splBasicFindControl
            // 
            this.splBasicFindControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splBasicFindControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.splBasicFindControl.Enabled = false;
            this.splBasicFindControl.Location = new System.Drawing.Point(3, 26);
            this.splBasicFindControl.Name = "splBasicFindControl";
            this.splBasicFindControl.Size = new System.Drawing.Size(1070, 3);
            this.splBasicFindControl.TabIndex = 6;
            this.splBasicFindControl.TabStop = false;
            // 
            // pnlMainLeft
            // 
            this.pnlMainLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMainLeft.Controls.Add(this.imageViewerPanel);
            this.pnlMainLeft.Controls.Add(this.splMainLeftHoriz);
            this.pnlMainLeft.Controls.Add(this.pnlCMComments);
            this.pnlMainLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMainLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlMainLeft.Name = "pnlMainLeft";
            this.pnlMainLeft.Size = new System.Drawing.Size(447, 743);
            this.pnlMainLeft.TabIndex = 278;
            // 
            // imageViewerPanel
            // 
            this.imageViewerPanel.BorderColor = System.Drawing.Color.DimGray;
            this.imageViewerPanel.BorderWidth = 1;
            this.imageViewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageViewerPanel.GradientAngle = 0;
            this.imageViewerPanel.GradientColor = System.Drawing.Color.Empty;
            this.imageViewerPanel.Location = new System.Drawing.Point(0, 0);
            this.imageViewerPanel.Name = "imageViewerPanel";
            this.imageViewerPanel.ShadowColor = System.Drawing.Color.Empty;
            this.imageViewerPanel.ShadowCornerRadius = 2;
            this.imageViewerPanel.ShadowDepth = 0;
            this.imageViewerPanel.ShadowOffset = 5;
            this.imageViewerPanel.Size = new System.Drawing.Size(447, 582);
            this.imageViewerPanel.TabIndex = 5;
            // 
            // splMainLeftHoriz
            // 
            this.splMainLeftHoriz.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splMainLeftHoriz.Location = new System.Drawing.Point(0, 582);
            this.splMainLeftHoriz.Name = "splMainLeftHoriz";
            this.splMainLeftHoriz.Size = new System.Drawing.Size(447, 3);
            this.splMainLeftHoriz.TabIndex = 4;
            this.splMainLeftHoriz.TabStop = false;
            // 
            // pnlMainRight
            // 
            this.pnlMainRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMainRight.Controls.Add(this.pnlCMInformation);
            this.pnlMainRight.Controls.Add(this.splMainRightHoriz);
            this.pnlMainRight.Controls.Add(this.pnlCMGrid);
            this.pnlMainRight.Controls.Add(this.splSearchContact);
            this.pnlMainRight.Controls.Add(this.pnlAdvancedSearch);
            this.pnlMainRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainRight.Location = new System.Drawing.Point(450, 0);
            this.pnlMainRight.Name = "pnlMainRight";
            this.pnlMainRight.Size = new System.Drawing.Size(620, 743);
            this.pnlMainRight.TabIndex = 278;
            // 
            // splMainRightHoriz
            // 
            this.splMainRightHoriz.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splMainRightHoriz.Dock = System.Windows.Forms.DockStyle.Top;
            this.splMainRightHoriz.Location = new System.Drawing.Point(0, 361);
            this.splMainRightHoriz.Name = "splMainRightHoriz";
            this.splMainRightHoriz.Size = new System.Drawing.Size(620, 3);
            this.splMainRightHoriz.TabIndex = 7;
            this.splMainRightHoriz.TabStop = false;
            // 
            // pnlCMGrid
            // 
            this.pnlCMGrid.BorderColor = System.Drawing.Color.DimGray;
            this.pnlCMGrid.BorderWidth = 1;
            this.pnlCMGrid.Controls.Add(this.contactCommandPanel);
            this.pnlCMGrid.Controls.Add(this.lblTempLabelForSizing);
            this.pnlCMGrid.Controls.Add(this.contactHeader);
            this.pnlCMGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCMGrid.GradientAngle = 0;
            this.pnlCMGrid.GradientColor = System.Drawing.Color.Empty;
            this.pnlCMGrid.Location = new System.Drawing.Point(0, 161);
            this.pnlCMGrid.Name = "pnlCMGrid";
            this.pnlCMGrid.ShadowColor = System.Drawing.Color.Empty;
            this.pnlCMGrid.ShadowCornerRadius = 2;
            this.pnlCMGrid.ShadowDepth = 0;
            this.pnlCMGrid.ShadowOffset = 5;
            this.pnlCMGrid.Size = new System.Drawing.Size(620, 200);
            this.pnlCMGrid.TabIndex = 6;
            // 
            // contactCommandPanel
            // 
            this.contactCommandPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.contactCommandPanel.AutoSize = true;
            this.contactCommandPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.contactCommandPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(139)))), ((int)(((byte)(173)))));
            this.contactCommandPanel.ColumnCount = 3;
            this.contactCommandPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.contactCommandPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.contactCommandPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.contactCommandPanel.Location = new System.Drawing.Point(616, 2);
            this.contactCommandPanel.Margin = new System.Windows.Forms.Padding(0);
            this.contactCommandPanel.Name = "contactCommandPanel";
            this.contactCommandPanel.RowCount = 1;
            this.contactCommandPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contactCommandPanel.Size = new System.Drawing.Size(0, 0);
            this.contactCommandPanel.TabIndex = 278;
            // 
            // lblTempLabelForSizing
            // 
            this.lblTempLabelForSizing.AutoSize = true;
            this.lblTempLabelForSizing.Location = new System.Drawing.Point(32, 148);
            this.lblTempLabelForSizing.Name = "lblTempLabelForSizing";
            this.lblTempLabelForSizing.Size = new System.Drawing.Size(112, 13);
            this.lblTempLabelForSizing.TabIndex = 277;
            this.lblTempLabelForSizing.Text = "Temp Label For Sizing";
            this.lblTempLabelForSizing.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblTempLabelForSizing.Visible = false;
            // 
            // contactHeader
            // 
            this.contactHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.contactHeader.BackColor = System.Drawing.Color.DimGray;
            this.contactHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.contactHeader.ForeColor = System.Drawing.Color.White;
            this.contactHeader.Image = null;
            this.contactHeader.LinksVisible = false;
            this.contactHeader.Location = new System.Drawing.Point(1, 1);
            this.contactHeader.Name = "contactHeader";
            this.contactHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.contactHeader.ShowFolderImage = false;
            this.contactHeader.Size = new System.Drawing.Size(618, 26);
            this.contactHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.contactHeader.TabIndex = 252;
            this.contactHeader.TabStop = false;
            this.contactHeader.Tag = "";
            this.contactHeader.Text = "No Contacts";
            // 
            // splSearchContact
            // 
            this.splSearchContact.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splSearchContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.splSearchContact.Location = new System.Drawing.Point(0, 158);
            this.splSearchContact.Name = "splSearchContact";
            this.splSearchContact.Size = new System.Drawing.Size(620, 3);
            this.splSearchContact.TabIndex = 4;
            this.splSearchContact.TabStop = false;
            this.splSearchContact.Visible = false;
            // 
            // pnlAdvancedSearch
            // 
            this.pnlAdvancedSearch.BorderColor = System.Drawing.Color.DimGray;
            this.pnlAdvancedSearch.BorderWidth = 1;
            this.pnlAdvancedSearch.Controls.Add(this._contactManagerFindControl);
            this.pnlAdvancedSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvancedSearch.GradientAngle = 0;
            this.pnlAdvancedSearch.GradientColor = System.Drawing.Color.Empty;
            this.pnlAdvancedSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvancedSearch.Name = "pnlAdvancedSearch";
            this.pnlAdvancedSearch.ShadowColor = System.Drawing.Color.Empty;
            this.pnlAdvancedSearch.ShadowCornerRadius = 2;
            this.pnlAdvancedSearch.ShadowDepth = 0;
            this.pnlAdvancedSearch.ShadowOffset = 5;
            this.pnlAdvancedSearch.Size = new System.Drawing.Size(620, 158);
            this.pnlAdvancedSearch.TabIndex = 3;
            this.pnlAdvancedSearch.Visible = false;
            // 
            // _contactManagerFindControl
            // 
            this._contactManagerFindControl.AutoScroll = true;
            this._contactManagerFindControl.AutoSize = true;
            this._contactManagerFindControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this._contactManagerFindControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._contactManagerFindControl.Location = new System.Drawing.Point(1, 1);
            this._contactManagerFindControl.Minimized = false;
            this._contactManagerFindControl.Name = "_contactManagerFindControl";
            this._contactManagerFindControl.Size = new System.Drawing.Size(618, 156);
            this._contactManagerFindControl.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMain.Controls.Add(this.pnlMainRight);
            this.pnlMain.Controls.Add(this.splMainVert);
            this.pnlMain.Controls.Add(this.pnlMainLeft);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(3, 29);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1070, 743);
            this.pnlMain.TabIndex = 282;
            // 
            // splMainVert
            // 
            this.splMainVert.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splMainVert.Location = new System.Drawing.Point(447, 0);
            this.splMainVert.Name = "splMainVert";
            this.splMainVert.Size = new System.Drawing.Size(3, 743);
            this.splMainVert.TabIndex = 279;
            this.splMainVert.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newContactToolStripButton,
            this.importToolStripDropDownButton,
            this.exportPdfToolStripButton,
            this.emailToolStripButton,
            this.syncToolStripButton,
            this.printToolStripButton,
            this.personalizeToolStripButton,
            this.helpToolStripButton,
            this.advancedSearchToolStripButton,
            this.toolStripSearchSeparator,
            this.searchToolStripButton,
            this.searchToolStripTextEdit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(1076, 43);
            this.toolStrip1.TabIndex = 283;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // newContactToolStripButton
            // 
            this.newContactToolStripButton.AutoToolTip = false;
            this.newContactToolStripButton.Image = ToolBarIcons.NewButtonIcon;
            this.newContactToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newContactToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.newContactToolStripButton.Name = "newContactToolStripButton";
            this.newContactToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.newContactToolStripButton.Size = new System.Drawing.Size(65, 37);
            this.newContactToolStripButton.Text = "New";
            this.newContactToolStripButton.Click += new System.EventHandler(this.NewContactClickHandler);
            // 
            // importToolStripDropDownButton
            // 
            this.importToolStripDropDownButton.AutoToolTip = false;
            this.importToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contactFilenrtToolStripMenuItem1,
            this.vCardFilevcfToolStripMenuItem1,
            this.toolStripMenuItem1,
            this.imageToCurrentContactToolStripMenuItem});
            this.importToolStripDropDownButton.Image = ToolBarIcons.ImportButtonIcon;
            this.importToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.importToolStripDropDownButton.Name = "importToolStripDropDownButton";
            this.importToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(7);
            this.importToolStripDropDownButton.Size = new System.Drawing.Size(86, 34);
            this.importToolStripDropDownButton.Text = "Import";
            // 
            // contactFilenrtToolStripMenuItem1
            // 
            this.contactFilenrtToolStripMenuItem1.Name = "contactFilenrtToolStripMenuItem1";
            this.contactFilenrtToolStripMenuItem1.Size = new System.Drawing.Size(209, 22);
            this.contactFilenrtToolStripMenuItem1.Text = "Contact &File (.nrt)";
            this.contactFilenrtToolStripMenuItem1.Click += new System.EventHandler(this.ImportContactFileClickHandler);
            // 
            // vCardFilevcfToolStripMenuItem1
            // 
            this.vCardFilevcfToolStripMenuItem1.Name = "vCardFilevcfToolStripMenuItem1";
            this.vCardFilevcfToolStripMenuItem1.Size = new System.Drawing.Size(209, 22);
            this.vCardFilevcfToolStripMenuItem1.Text = "&vCard File (.vcf)";
            this.vCardFilevcfToolStripMenuItem1.Click += new System.EventHandler(this.ImportVCFClickHandler);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(206, 6);
            // 
            // imageToCurrentContactToolStripMenuItem
            // 
            this.imageToCurrentContactToolStripMenuItem.Name = "imageToCurrentContactToolStripMenuItem";
            this.imageToCurrentContactToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.imageToCurrentContactToolStripMenuItem.Text = "Image to Current Contact";
            this.imageToCurrentContactToolStripMenuItem.Click += new System.EventHandler(this.imageToCurrentContactToolStripMenuItem_Click);
            // 
            // exportPdfToolStripButton
            // 
            this.exportPdfToolStripButton.AutoToolTip = false;
            this.exportPdfToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contactFilenrtToolStripMenuItem,
            this.vCardFilevcfToolStripMenuItem,
            this.toolStripMenuItem3,
            this.pDFToolStripMenuItem,
            this.pDFSearchableToolStripMenuItem,
            this.wordToolStripMenuItem,
            this.textToolStripMenuItem});
            this.exportPdfToolStripButton.Image = ToolBarIcons.ExportButtonIcon;
            this.exportPdfToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportPdfToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.exportPdfToolStripButton.Name = "exportPdfToolStripButton";
            this.exportPdfToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.exportPdfToolStripButton.Size = new System.Drawing.Size(83, 37);
            this.exportPdfToolStripButton.Text = "Export";
            // 
            // contactFilenrtToolStripMenuItem
            // 
            this.contactFilenrtToolStripMenuItem.Name = "contactFilenrtToolStripMenuItem";
            this.contactFilenrtToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.contactFilenrtToolStripMenuItem.Text = "Contact &File (.nrt)";
            this.contactFilenrtToolStripMenuItem.Click += new System.EventHandler(this.ExportContactFileClickHandler);
            // 
            // vCardFilevcfToolStripMenuItem
            // 
            this.vCardFilevcfToolStripMenuItem.Name = "vCardFilevcfToolStripMenuItem";
            this.vCardFilevcfToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.vCardFilevcfToolStripMenuItem.Text = "&vCard File (.vcf)";
            this.vCardFilevcfToolStripMenuItem.Click += new System.EventHandler(this.ExportVCFClickHandler);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(163, 6);
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            this.pDFToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.pDFToolStripMenuItem.Text = "PDF (&Report)";
            this.pDFToolStripMenuItem.Click += new System.EventHandler(this.ExportPDFReportClickHandler);
            // 
            // pDFSearchableToolStripMenuItem
            // 
            this.pDFSearchableToolStripMenuItem.Name = "pDFSearchableToolStripMenuItem";
            this.pDFSearchableToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.pDFSearchableToolStripMenuItem.Text = "PDF (&Searchable)";
            this.pDFSearchableToolStripMenuItem.Click += new System.EventHandler(this.ExportPDFSearchableClickHandler);
            // 
            // wordToolStripMenuItem
            // 
            this.wordToolStripMenuItem.Name = "wordToolStripMenuItem";
            this.wordToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.wordToolStripMenuItem.Text = "&Word (.rtf)";
            this.wordToolStripMenuItem.Click += new System.EventHandler(this.ExportRTFClickHandler);
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.textToolStripMenuItem.Text = "&Text (.csv)";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.ExportCSVClickHandler);
            // 
            // emailToolStripButton
            // 
            this.emailToolStripButton.AutoToolTip = false;
            this.emailToolStripButton.Image = ToolBarIcons.EmailButtonIcon;
            this.emailToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.emailToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.emailToolStripButton.Name = "emailToolStripButton";
            this.emailToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.emailToolStripButton.Size = new System.Drawing.Size(99, 37);
            this.emailToolStripButton.Text = "Send Email";
            this.emailToolStripButton.Click += new System.EventHandler(this.SendEmailClickHandler);
            // 
            // syncToolStripButton
            // 
            this.syncToolStripButton.AutoToolTip = false;
            this.syncToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.syncWithServiceToolStripMenuItem,
            this.configureSyncToolStripMenuItem});
            this.syncToolStripButton.Image = ToolBarIcons.SyncButtonIcon;
            this.syncToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.syncToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.syncToolStripButton.Name = "syncToolStripButton";
            this.syncToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.syncToolStripButton.Size = new System.Drawing.Size(75, 37);
            this.syncToolStripButton.Text = "Sync";
            // 
            // syncWithServiceToolStripMenuItem
            // 
            this.syncWithServiceToolStripMenuItem.Name = "syncWithServiceToolStripMenuItem";
            this.syncWithServiceToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.syncWithServiceToolStripMenuItem.Text = "S&ync With Outlook";
            this.syncWithServiceToolStripMenuItem.Click += new System.EventHandler(this.SyncClickHandler);
            // 
            // configureSyncToolStripMenuItem
            // 
            this.configureSyncToolStripMenuItem.Name = "configureSyncToolStripMenuItem";
            this.configureSyncToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.configureSyncToolStripMenuItem.Text = "&Configure Sync";
            this.configureSyncToolStripMenuItem.Click += new System.EventHandler(this.ConfigureSyncClickHandler);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.AutoToolTip = false;
            this.printToolStripButton.Image = ToolBarIcons.PrintButtonIcon;
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.printToolStripButton.Size = new System.Drawing.Size(66, 37);
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.Click += new System.EventHandler(this.PrintContactsClickHandler);
            // 
            // personalizeToolStripButton
            // 
            this.personalizeToolStripButton.AutoToolTip = false;
            this.personalizeToolStripButton.Image = ToolBarIcons.PersonalizeButtonIcon;
            this.personalizeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.personalizeToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.personalizeToolStripButton.Name = "personalizeToolStripButton";
            this.personalizeToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.personalizeToolStripButton.Size = new System.Drawing.Size(100, 37);
            this.personalizeToolStripButton.Text = "Personalize";
            this.personalizeToolStripButton.Click += new System.EventHandler(this.PersonalizeClickHandler);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.AutoToolTip = false;
            this.helpToolStripButton.Image = ToolBarIcons.HelpButtonIcon;
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.helpToolStripButton.Size = new System.Drawing.Size(66, 37);
            this.helpToolStripButton.Text = "Help";
            this.helpToolStripButton.Click += new System.EventHandler(this.HelpClickHandler);
            // 
            // advancedSearchToolStripButton
            // 
            this.advancedSearchToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.advancedSearchToolStripButton.AutoToolTip = false;
            this.advancedSearchToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.advancedSearchToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.advancedSearchToolStripButton.Name = "advancedSearchToolStripButton";
            this.advancedSearchToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.advancedSearchToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.advancedSearchToolStripButton.Size = new System.Drawing.Size(116, 37);
            this.advancedSearchToolStripButton.Text = "Advanced Search";
            this.advancedSearchToolStripButton.Click += new System.EventHandler(this.advancedSearchToolStripButton_Click);
            // 
            // toolStripSearchSeparator
            // 
            this.toolStripSearchSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSearchSeparator.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSearchSeparator.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSearchSeparator.Name = "toolStripSearchSeparator";
            this.toolStripSearchSeparator.Size = new System.Drawing.Size(6, 37);
            // 
            // searchToolStripButton
            // 
            this.searchToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.searchToolStripButton.Image = ToolBarIcons.SearchButtonIcon;
            this.searchToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchToolStripButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.searchToolStripButton.Name = "searchToolStripButton";
            this.searchToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.searchToolStripButton.Padding = new System.Windows.Forms.Padding(2, 7, 7, 7);
            this.searchToolStripButton.Size = new System.Drawing.Size(25, 36);
            this.searchToolStripButton.RunSearch += new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchButton.RunSearchDelegate(this.searchToolStrip_RunSearch);
            // 
            // searchToolStripTextEdit
            // 
            this.searchToolStripTextEdit.AcceptsReturn = true;
            this.searchToolStripTextEdit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchToolStripTextEdit.AutoSize = false;
            this.searchToolStripTextEdit.ForeColor = System.Drawing.Color.DimGray;
            this.searchToolStripTextEdit.Margin = new System.Windows.Forms.Padding(0);
            this.searchToolStripTextEdit.Name = "searchToolStripTextEdit";
            this.searchToolStripTextEdit.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.searchToolStripTextEdit.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.searchToolStripTextEdit.Size = new System.Drawing.Size(163, 21);
            this.searchToolStripTextEdit.Tag = "Type your search here";
            this.searchToolStripTextEdit.Text = "Type your search here";
            this.searchToolStripTextEdit.RunSearch += new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchButton.RunSearchDelegate(this.searchToolStrip_RunSearch);
            // 
            // paddingPanel
            // 
            this.paddingPanel.Controls.Add(this.pnlMain);
            this.paddingPanel.Controls.Add(this.splBasicFindControl);
            this.paddingPanel.Controls.Add(this.pnlBasicFindControl);
            this.paddingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paddingPanel.Location = new System.Drawing.Point(0, 67);
            this.paddingPanel.Name = "paddingPanel";
            this.paddingPanel.Padding = new System.Windows.Forms.Padding(3);
            this.paddingPanel.Size = new System.Drawing.Size(1076, 775);
            this.paddingPanel.TabIndex = 1;
            // 
            // ccContactManagerScreen
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1076, 842);
            this.Controls.Add(this.paddingPanel);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.bar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.bar1;
            this.Name = sCLASS_NAME;
            this.pnlBasicFindControl.ResumeLayout(false);
            this.pnlBasicFindControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTitleId.Properties)).EndInit();
            this.pnlCMInformation.ResumeLayout(false);
            this.pnlContactInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbcCMInformation)).EndInit();
            this.nbcCMInformation.ResumeLayout(false);
            this.nccNameAddress.ResumeLayout(false);
            this.pnlNameAddress.ResumeLayout(false);
            this.pnlNameAddress.PerformLayout();
            this.nameAndAddressTableLayoutPanel.ResumeLayout(false);
            this.nameAndAddressTableLayoutPanel.PerformLayout();
            this.gbxAddressFields.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCountryId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeStateId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStreet1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCityId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStreet2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDisplayName.Properties)).EndInit();
            this.gbxFullNameFields.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSuffixId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbePrefixId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMiddleName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullName.Properties)).EndInit();
            this.nccPhoneInternet.ResumeLayout(false);
            this.pnlPhoneInternet.ResumeLayout(false);
            this.pnlPhoneInternet.PerformLayout();
            this.phoneAndInternetTableLayoutPanel.ResumeLayout(false);
            this.phoneAndInternetTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teFullUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFullPhone2.Properties)).EndInit();
            this.nccSupplemental.ResumeLayout(false);
            this.pnlSupplemental.ResumeLayout(false);
            this.pnlSupplemental.PerformLayout();
            this.supplementalInfoTableLayoutPanel.ResumeLayout(false);
            this.supplementalInfoTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teDateCreated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meOther.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFavorite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeProjectNameId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMeetingPointId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDateModified.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeContactTypeId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeClientNameId.Properties)).EndInit();
            this.pnlCMComments.ResumeLayout(false);
            this.pnlCMComments.PerformLayout();
            this.pnlActionItemsAndNotes.ResumeLayout(false);
            this.tcCMContactItems.ResumeLayout(false);
            this.tiActionItems.ResumeLayout(false);
            this.tiNotes.ResumeLayout(false);
            this.bar1.ResumeLayout(false);
            this.bar1.PerformLayout();
            this.pnlMainLeft.ResumeLayout(false);
            this.pnlMainRight.ResumeLayout(false);
            this.pnlCMGrid.ResumeLayout(false);
            this.pnlCMGrid.PerformLayout();
            this.pnlAdvancedSearch.ResumeLayout(false);
            this.pnlAdvancedSearch.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.paddingPanel.ResumeLayout(false);
            this.paddingPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
