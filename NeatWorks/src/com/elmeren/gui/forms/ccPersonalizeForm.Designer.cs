using PeltaBex.SynoNix.SDK.Interop;
using com.elmeren.gui.controls.export;
using com.elmeren.gui.controls.listmanager;

namespace com.elmeren.gui.forms
{
    partial class ccPersonalizeForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnOk = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnApply = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.UserPreferenceTab = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.gbRules6 = new System.Windows.Forms.GroupBox();
            this.lblDontShowThisTipAgain = new System.Windows.Forms.Label();
            this.btnResetDontShowThisTipAgain = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.gbRules5 = new System.Windows.Forms.GroupBox();
            this.RatePerMile = new DevExpress.XtraEditors.CalcEdit();
            this.lblWhatRatePerMile = new System.Windows.Forms.Label();
            this.gbRules4 = new System.Windows.Forms.GroupBox();
            this.chkDefaultTipRounding = new System.Windows.Forms.CheckBox();
            this.lblTipPercentage = new System.Windows.Forms.Label();
            this.DefaultTipPercentage = new DevExpress.XtraEditors.SpinEdit();
            this.chkEnableTipRules = new System.Windows.Forms.CheckBox();
            this.gbRules3 = new System.Windows.Forms.GroupBox();
            this.chkBillable_DM = new DevExpress.XtraEditors.CheckEdit();
            this.chkPersonal_DM = new DevExpress.XtraEditors.CheckEdit();
            this.chkUnusedDocumentCheck2 = new DevExpress.XtraEditors.CheckEdit();
            this.chkUnusedDocumentCheck1 = new DevExpress.XtraEditors.CheckEdit();
            this.chkUnusedFolderCheck2 = new DevExpress.XtraEditors.CheckEdit();
            this.chkUnusedFolderCheck1 = new DevExpress.XtraEditors.CheckEdit();
            this.chkAutoPopChecks = new System.Windows.Forms.CheckBox();
            this.chkAutoPopulateLastValue = new System.Windows.Forms.CheckBox();
            this.chkTaxable = new DevExpress.XtraEditors.CheckEdit();
            this.chkReimbursable = new DevExpress.XtraEditors.CheckEdit();
            this.chkPersonal = new DevExpress.XtraEditors.CheckEdit();
            this.chkPaidByCo = new DevExpress.XtraEditors.CheckEdit();
            this.chkBillable = new DevExpress.XtraEditors.CheckEdit();
            this.DefaultPaymentType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblUseThisDefaultPaymentType = new System.Windows.Forms.Label();
            this.userRules = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.gbContact = new System.Windows.Forms.GroupBox();
            this.CellPhone = new DevExpress.XtraEditors.TextEdit();
            this.Email = new DevExpress.XtraEditors.TextEdit();
            this.FAX = new DevExpress.XtraEditors.TextEdit();
            this.chkFAX = new DevExpress.XtraEditors.CheckEdit();
            this.chkEmail = new DevExpress.XtraEditors.CheckEdit();
            this.chkCellPhone = new DevExpress.XtraEditors.CheckEdit();
            this.Phone1 = new DevExpress.XtraEditors.TextEdit();
            this.chkPhone1 = new DevExpress.XtraEditors.CheckEdit();
            this.gbCompany = new System.Windows.Forms.GroupBox();
            this.Title = new DevExpress.XtraEditors.TextEdit();
            this.Web = new DevExpress.XtraEditors.TextEdit();
            this.GroupId = new DevExpress.XtraEditors.TextEdit();
            this.LocationNameId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.CompanyName = new DevExpress.XtraEditors.TextEdit();
            this.EmployeeId = new DevExpress.XtraEditors.TextEdit();
            this.chkEmployeeId = new DevExpress.XtraEditors.CheckEdit();
            this.chkLocationNameId = new DevExpress.XtraEditors.CheckEdit();
            this.chkCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.chkGroupId = new DevExpress.XtraEditors.CheckEdit();
            this.chkWeb = new DevExpress.XtraEditors.CheckEdit();
            this.chkTitle = new DevExpress.XtraEditors.CheckEdit();
            this.gbPersonal = new System.Windows.Forms.GroupBox();
            this.FirstName = new DevExpress.XtraEditors.TextEdit();
            this.CountryId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.StateId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.LastName = new DevExpress.XtraEditors.TextEdit();
            this.Street = new DevExpress.XtraEditors.TextEdit();
            this.City = new DevExpress.XtraEditors.TextEdit();
            this.POBox = new DevExpress.XtraEditors.TextEdit();
            this.SSN = new DevExpress.XtraEditors.TextEdit();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.chkPostalCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkLastName = new DevExpress.XtraEditors.CheckEdit();
            this.chkCountryId = new DevExpress.XtraEditors.CheckEdit();
            this.chkStateId = new DevExpress.XtraEditors.CheckEdit();
            this.chkSSN = new DevExpress.XtraEditors.CheckEdit();
            this.chkPOBox = new DevExpress.XtraEditors.CheckEdit();
            this.chkCity = new DevExpress.XtraEditors.CheckEdit();
            this.chkStreet = new DevExpress.XtraEditors.CheckEdit();
            this.chkFirstName = new DevExpress.XtraEditors.CheckEdit();
            this.PostalCode = new DevExpress.XtraEditors.TextEdit();
            this.personalDetails = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
            this.backupControl = new com.elmeren.gui.controls.BackupControl();
            this.tabBackup = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.folderSelectionCustomizationTab1 = new com.elmeren.gui.controls.FolderSelectionCustomizationTab();
            this.tabFolderSelection = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.oManageUserLists = new com.elmeren.gui.controls.listmanager.ccManageUserLists();
            this.tabUserLists = new DevComponents.DotNetBar.TabItem(this.components);
            this.tcpExportMappings = new DevComponents.DotNetBar.TabControlPanel();
            this.oExportMappingControl = new com.elmeren.gui.controls.export.ccExportMappingControl();
            this.tabUserExportMappings = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.oFieldManager = new com.elmeren.gui.controls.ccFieldManager();
            this.tabUserFields = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlInfoIcon = new System.Windows.Forms.Panel();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.UserPreferenceTab)).BeginInit();
            this.UserPreferenceTab.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.gbRules6.SuspendLayout();
            this.gbRules5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RatePerMile.Properties)).BeginInit();
            this.gbRules4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultTipPercentage.Properties)).BeginInit();
            this.gbRules3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkBillable_DM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPersonal_DM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnusedDocumentCheck2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnusedDocumentCheck1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnusedFolderCheck2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnusedFolderCheck1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTaxable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReimbursable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPersonal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPaidByCo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBillable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultPaymentType.Properties)).BeginInit();
            this.tabControlPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.gbContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CellPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Email.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FAX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFAX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCellPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Phone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPhone1.Properties)).BeginInit();
            this.gbCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Title.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Web.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationNameId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployeeId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLocationNameId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWeb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTitle.Properties)).BeginInit();
            this.gbPersonal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StateId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Street.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.City.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.POBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPostalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCountryId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStateId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSSN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPOBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PostalCode.Properties)).BeginInit();
            this.tabControlPanel7.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.tcpExportMappings.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(410, 455);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Tag = "";
            this.btnCancel.Text = "&Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(330, 455);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 26);
            this.btnOk.TabIndex = 0;
            this.btnOk.Tag = "";
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(490, 455);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 26);
            this.btnApply.TabIndex = 2;
            this.btnApply.Tag = "";
            this.btnApply.Text = "&Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // UserPreferenceTab
            // 
            this.UserPreferenceTab.CanReorderTabs = false;
            // 
            // 
            // 
            this.UserPreferenceTab.ColorScheme.TabBackground = System.Drawing.Color.WhiteSmoke;
            this.UserPreferenceTab.ColorScheme.TabBackground2 = System.Drawing.Color.WhiteSmoke;
            this.UserPreferenceTab.ColorScheme.TabItemBackground = System.Drawing.Color.WhiteSmoke;
            this.UserPreferenceTab.ColorScheme.TabItemBackground2 = System.Drawing.Color.WhiteSmoke;
            this.UserPreferenceTab.ColorScheme.TabItemHotBackground = System.Drawing.Color.FromArgb(244, 121, 31);
            this.UserPreferenceTab.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(244, 121, 31);
            this.UserPreferenceTab.ColorScheme.TabItemHotText = System.Drawing.Color.White;
            this.UserPreferenceTab.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(244, 121, 31);
            this.UserPreferenceTab.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(244, 121, 31);
            this.UserPreferenceTab.ColorScheme.TabItemSelectedText = System.Drawing.Color.White;
            this.UserPreferenceTab.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(108, 159, 90);
            this.UserPreferenceTab.Controls.Add(this.tabControlPanel1);
            this.UserPreferenceTab.Controls.Add(this.tabControlPanel2);
            this.UserPreferenceTab.Controls.Add(this.tabControlPanel7);
            this.UserPreferenceTab.Controls.Add(this.tabControlPanel6);
            this.UserPreferenceTab.Controls.Add(this.tabControlPanel3);
            this.UserPreferenceTab.Controls.Add(this.tcpExportMappings);
            this.UserPreferenceTab.Controls.Add(this.tabControlPanel5);
            this.UserPreferenceTab.Location = new System.Drawing.Point(6, 6);
            this.UserPreferenceTab.Name = "UserPreferenceTab";
            this.UserPreferenceTab.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.UserPreferenceTab.SelectedTabIndex = 0;
            this.UserPreferenceTab.Size = new System.Drawing.Size(560, 444);
            this.UserPreferenceTab.TabIndex = 3;
            this.UserPreferenceTab.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineFixed;
            this.UserPreferenceTab.Tabs.Add(this.personalDetails);
            this.UserPreferenceTab.Tabs.Add(this.userRules);
            this.UserPreferenceTab.Tabs.Add(this.tabUserLists);
            this.UserPreferenceTab.Tabs.Add(this.tabUserFields);
            this.UserPreferenceTab.Tabs.Add(this.tabUserExportMappings);
            this.UserPreferenceTab.Tabs.Add(this.tabFolderSelection);
            this.UserPreferenceTab.Tabs.Add(this.tabBackup);
            this.UserPreferenceTab.SelectedTabChanging += new DevComponents.DotNetBar.TabStrip.SelectedTabChangingEventHandler(this.UserPreferencesTab_SelectedTabChanging);
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.panelEx2);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(560, 418);
            // 
            // 
            // 
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(108, 159, 90);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 121, 31);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.userRules;
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.gbRules6);
            this.panelEx2.Controls.Add(this.gbRules5);
            this.panelEx2.Controls.Add(this.gbRules4);
            this.panelEx2.Controls.Add(this.gbRules3);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(1, 1);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(558, 416);
            // 
            // 
            // 
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.panelEx2.TabIndex = 0;
            // 
            // gbRules6
            // 
            this.gbRules6.BackColor = System.Drawing.Color.Transparent;
            this.gbRules6.Controls.Add(this.lblDontShowThisTipAgain);
            this.gbRules6.Controls.Add(this.btnResetDontShowThisTipAgain);
            this.gbRules6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRules6.Location = new System.Drawing.Point(284, 240);
            this.gbRules6.Name = "gbRules6";
            this.gbRules6.Size = new System.Drawing.Size(262, 117);
            this.gbRules6.TabIndex = 5;
            this.gbRules6.TabStop = false;
            this.gbRules6.Text = "System Rules";
            // 
            // lblDontShowThisTipAgain
            // 
            this.lblDontShowThisTipAgain.BackColor = System.Drawing.Color.Transparent;
            this.lblDontShowThisTipAgain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDontShowThisTipAgain.Location = new System.Drawing.Point(83, 20);
            this.lblDontShowThisTipAgain.Name = "lblDontShowThisTipAgain";
            this.lblDontShowThisTipAgain.Size = new System.Drawing.Size(159, 30);
            this.lblDontShowThisTipAgain.TabIndex = 9;
            this.lblDontShowThisTipAgain.Text = "\"Don\'t Show This Tip Again\"" +
    " messages";
            // 
            // btnResetDontShowThisTipAgain
            // 
            this.btnResetDontShowThisTipAgain.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnResetDontShowThisTipAgain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetDontShowThisTipAgain.Location = new System.Drawing.Point(14, 20);
            this.btnResetDontShowThisTipAgain.Name = "btnResetDontShowThisTipAgain";
            this.btnResetDontShowThisTipAgain.Size = new System.Drawing.Size(66, 26);
            this.btnResetDontShowThisTipAgain.TabIndex = 0;
            this.btnResetDontShowThisTipAgain.Tag = "";
            this.btnResetDontShowThisTipAgain.Text = "&Reset";
            this.btnResetDontShowThisTipAgain.Click += new System.EventHandler(this.btnResetDontShowThisTipAgain_Click);
            // 
            // gbRules5
            // 
            this.gbRules5.BackColor = System.Drawing.Color.Transparent;
            this.gbRules5.Controls.Add(this.RatePerMile);
            this.gbRules5.Controls.Add(this.lblWhatRatePerMile);
            this.gbRules5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRules5.Location = new System.Drawing.Point(284, 145);
            this.gbRules5.Name = "gbRules5";
            this.gbRules5.Size = new System.Drawing.Size(262, 88);
            this.gbRules5.TabIndex = 4;
            this.gbRules5.TabStop = false;
            this.gbRules5.Text = "Rate Per Mile Rules";
            // 
            // RatePerMile
            // 
            this.RatePerMile.Location = new System.Drawing.Point(35, 50);
            this.RatePerMile.Name = "RatePerMile";
            this.RatePerMile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RatePerMile.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.RatePerMile.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.RatePerMile.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.RatePerMile.Properties.Precision = 3;
            this.RatePerMile.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.RatePerMile.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.RatePerMile.Size = new System.Drawing.Size(54, 19);
            this.RatePerMile.TabIndex = 0;
            this.RatePerMile.EditValueChanged += new System.EventHandler(this.RatePerMile_EditValueChanged);
            // 
            // lblWhatRatePerMile
            // 
            this.lblWhatRatePerMile.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatRatePerMile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWhatRatePerMile.Location = new System.Drawing.Point(18, 18);
            this.lblWhatRatePerMile.Name = "lblWhatRatePerMile";
            this.lblWhatRatePerMile.Size = new System.Drawing.Size(224, 30);
            this.lblWhatRatePerMile.TabIndex = 2;
            this.lblWhatRatePerMile.Text = "Set default \"Rate Per Mile\" value for Fuel/Auto receipt comments to:";
            // 
            // gbRules4
            // 
            this.gbRules4.BackColor = System.Drawing.Color.Transparent;
            this.gbRules4.Controls.Add(this.chkDefaultTipRounding);
            this.gbRules4.Controls.Add(this.lblTipPercentage);
            this.gbRules4.Controls.Add(this.DefaultTipPercentage);
            this.gbRules4.Controls.Add(this.chkEnableTipRules);
            this.gbRules4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRules4.Location = new System.Drawing.Point(284, 10);
            this.gbRules4.Name = "gbRules4";
            this.gbRules4.Size = new System.Drawing.Size(262, 129);
            this.gbRules4.TabIndex = 3;
            this.gbRules4.TabStop = false;
            this.gbRules4.Text = "Restaurant Receipt Rules";
            // 
            // chkDefaultTipRounding
            // 
            this.chkDefaultTipRounding.BackColor = System.Drawing.Color.Transparent;
            this.chkDefaultTipRounding.Checked = true;
            this.chkDefaultTipRounding.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefaultTipRounding.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDefaultTipRounding.Location = new System.Drawing.Point(16, 78);
            this.chkDefaultTipRounding.Name = "chkDefaultTipRounding";
            this.chkDefaultTipRounding.Size = new System.Drawing.Size(240, 41);
            this.chkDefaultTipRounding.TabIndex = 2;
            this.chkDefaultTipRounding.Text = "Round bill to the nearest dollar before applying tip";
            this.chkDefaultTipRounding.UseVisualStyleBackColor = false;
            this.chkDefaultTipRounding.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // lblTipPercentage
            // 
            this.lblTipPercentage.AutoSize = true;
            this.lblTipPercentage.BackColor = System.Drawing.Color.Transparent;
            this.lblTipPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipPercentage.Location = new System.Drawing.Point(81, 54);
            this.lblTipPercentage.Name = "lblTipPercentage";
            this.lblTipPercentage.Size = new System.Drawing.Size(15, 13);
            this.lblTipPercentage.TabIndex = 0;
            this.lblTipPercentage.Text = "%";
            // 
            // DefaultTipPercentage
            // 
            this.DefaultTipPercentage.EditValue = 15;
            this.DefaultTipPercentage.Location = new System.Drawing.Point(35, 51);
            this.DefaultTipPercentage.Name = "DefaultTipPercentage";
            this.DefaultTipPercentage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DefaultTipPercentage.Properties.IsFloatValue = false;
            this.DefaultTipPercentage.Properties.MaxLength = 4;
            this.DefaultTipPercentage.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.DefaultTipPercentage.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DefaultTipPercentage.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.DefaultTipPercentage.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.DefaultTipPercentage.Properties.UseCtrlIncrement = false;
            this.DefaultTipPercentage.Size = new System.Drawing.Size(45, 19);
            this.DefaultTipPercentage.TabIndex = 1;
            this.DefaultTipPercentage.EditValueChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkEnableTipRules
            // 
            this.chkEnableTipRules.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableTipRules.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableTipRules.Location = new System.Drawing.Point(18, 18);
            this.chkEnableTipRules.Name = "chkEnableTipRules";
            this.chkEnableTipRules.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkEnableTipRules.Size = new System.Drawing.Size(220, 34);
            this.chkEnableTipRules.TabIndex = 0;
            this.chkEnableTipRules.Text = "Auto-calculate tip using this percentage:";
            this.chkEnableTipRules.UseVisualStyleBackColor = false;
            this.chkEnableTipRules.CheckedChanged += new System.EventHandler(this.chkEnableTipRules_CheckedChanged);
            // 
            // gbRules3
            // 
            this.gbRules3.BackColor = System.Drawing.Color.Transparent;
            this.gbRules3.Controls.Add(this.chkBillable_DM);
            this.gbRules3.Controls.Add(this.chkPersonal_DM);
            this.gbRules3.Controls.Add(this.chkUnusedDocumentCheck2);
            this.gbRules3.Controls.Add(this.chkUnusedDocumentCheck1);
            this.gbRules3.Controls.Add(this.chkUnusedFolderCheck2);
            this.gbRules3.Controls.Add(this.chkUnusedFolderCheck1);
            this.gbRules3.Controls.Add(this.chkAutoPopChecks);
            this.gbRules3.Controls.Add(this.chkAutoPopulateLastValue);
            this.gbRules3.Controls.Add(this.chkTaxable);
            this.gbRules3.Controls.Add(this.chkReimbursable);
            this.gbRules3.Controls.Add(this.chkPersonal);
            this.gbRules3.Controls.Add(this.chkPaidByCo);
            this.gbRules3.Controls.Add(this.chkBillable);
            this.gbRules3.Controls.Add(this.DefaultPaymentType);
            this.gbRules3.Controls.Add(this.lblUseThisDefaultPaymentType);
            this.gbRules3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRules3.Location = new System.Drawing.Point(12, 10);
            this.gbRules3.Name = "gbRules3";
            this.gbRules3.Size = new System.Drawing.Size(262, 347);
            this.gbRules3.TabIndex = 1;
            this.gbRules3.TabStop = false;
            this.gbRules3.Text = "Auto-Populate Rules";
            // 
            // chkBillable_DM
            // 
            this.chkBillable_DM.Location = new System.Drawing.Point(34, 322);
            this.chkBillable_DM.Name = "chkBillable_DM";
            this.chkBillable_DM.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkBillable_DM.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkBillable_DM.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkBillable_DM.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkBillable_DM.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkBillable_DM.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkBillable_DM.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkBillable_DM.Size = new System.Drawing.Size(213, 19);
            this.chkBillable_DM.TabIndex = 13;
            this.chkBillable_DM.Tag = "";
            this.chkBillable_DM.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkPersonal_DM
            // 
            this.chkPersonal_DM.Location = new System.Drawing.Point(34, 303);
            this.chkPersonal_DM.Name = "chkPersonal_DM";
            this.chkPersonal_DM.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkPersonal_DM.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkPersonal_DM.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkPersonal_DM.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkPersonal_DM.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkPersonal_DM.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkPersonal_DM.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkPersonal_DM.Size = new System.Drawing.Size(213, 19);
            this.chkPersonal_DM.TabIndex = 12;
            this.chkPersonal_DM.Tag = "";
            this.chkPersonal_DM.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkUnusedDocumentCheck2
            // 
            this.chkUnusedDocumentCheck2.Location = new System.Drawing.Point(34, 284);
            this.chkUnusedDocumentCheck2.Name = "chkUnusedDocumentCheck2";
            this.chkUnusedDocumentCheck2.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkUnusedDocumentCheck2.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkUnusedDocumentCheck2.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkUnusedDocumentCheck2.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkUnusedDocumentCheck2.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkUnusedDocumentCheck2.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkUnusedDocumentCheck2.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkUnusedDocumentCheck2.Size = new System.Drawing.Size(213, 19);
            this.chkUnusedDocumentCheck2.TabIndex = 11;
            this.chkUnusedDocumentCheck2.Tag = "";
            this.chkUnusedDocumentCheck2.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkUnusedDocumentCheck1
            // 
            this.chkUnusedDocumentCheck1.Location = new System.Drawing.Point(34, 265);
            this.chkUnusedDocumentCheck1.Name = "chkUnusedDocumentCheck1";
            this.chkUnusedDocumentCheck1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkUnusedDocumentCheck1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkUnusedDocumentCheck1.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkUnusedDocumentCheck1.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkUnusedDocumentCheck1.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkUnusedDocumentCheck1.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkUnusedDocumentCheck1.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkUnusedDocumentCheck1.Size = new System.Drawing.Size(213, 19);
            this.chkUnusedDocumentCheck1.TabIndex = 10;
            this.chkUnusedDocumentCheck1.Tag = "";
            this.chkUnusedDocumentCheck1.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkUnusedFolderCheck2
            // 
            this.chkUnusedFolderCheck2.Location = new System.Drawing.Point(34, 246);
            this.chkUnusedFolderCheck2.Name = "chkUnusedFolderCheck2";
            this.chkUnusedFolderCheck2.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkUnusedFolderCheck2.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkUnusedFolderCheck2.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkUnusedFolderCheck2.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkUnusedFolderCheck2.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkUnusedFolderCheck2.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkUnusedFolderCheck2.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkUnusedFolderCheck2.Size = new System.Drawing.Size(213, 19);
            this.chkUnusedFolderCheck2.TabIndex = 9;
            this.chkUnusedFolderCheck2.Tag = "";
            this.chkUnusedFolderCheck2.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkUnusedFolderCheck1
            // 
            this.chkUnusedFolderCheck1.Location = new System.Drawing.Point(34, 227);
            this.chkUnusedFolderCheck1.Name = "chkUnusedFolderCheck1";
            this.chkUnusedFolderCheck1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkUnusedFolderCheck1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkUnusedFolderCheck1.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkUnusedFolderCheck1.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkUnusedFolderCheck1.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkUnusedFolderCheck1.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkUnusedFolderCheck1.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkUnusedFolderCheck1.Size = new System.Drawing.Size(213, 19);
            this.chkUnusedFolderCheck1.TabIndex = 8;
            this.chkUnusedFolderCheck1.Tag = "";
            this.chkUnusedFolderCheck1.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkAutoPopChecks
            // 
            this.chkAutoPopChecks.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoPopChecks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutoPopChecks.Location = new System.Drawing.Point(18, 96);
            this.chkAutoPopChecks.Name = "chkAutoPopChecks";
            this.chkAutoPopChecks.Size = new System.Drawing.Size(236, 34);
            this.chkAutoPopChecks.TabIndex = 2;
            this.chkAutoPopChecks.Text = "Auto-check these cell types when a new row is created:";
            this.chkAutoPopChecks.UseVisualStyleBackColor = false;
            this.chkAutoPopChecks.CheckedChanged += new System.EventHandler(this.chkAutoPopChecks_CheckedChanged);
            // 
            // chkAutoPopulateLastValue
            // 
            this.chkAutoPopulateLastValue.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoPopulateLastValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutoPopulateLastValue.Location = new System.Drawing.Point(18, 57);
            this.chkAutoPopulateLastValue.Name = "chkAutoPopulateLastValue";
            this.chkAutoPopulateLastValue.Size = new System.Drawing.Size(236, 34);
            this.chkAutoPopulateLastValue.TabIndex = 1;
            this.chkAutoPopulateLastValue.Text = "Auto-populate \"drop down list\" cell types with the last values entered";
            this.chkAutoPopulateLastValue.UseVisualStyleBackColor = false;
            this.chkAutoPopulateLastValue.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkTaxable
            // 
            this.chkTaxable.Location = new System.Drawing.Point(34, 208);
            this.chkTaxable.Name = "chkTaxable";
            this.chkTaxable.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkTaxable.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkTaxable.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkTaxable.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkTaxable.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkTaxable.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkTaxable.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkTaxable.Size = new System.Drawing.Size(213, 19);
            this.chkTaxable.TabIndex = 7;
            this.chkTaxable.Tag = "";
            this.chkTaxable.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkReimbursable
            // 
            this.chkReimbursable.Location = new System.Drawing.Point(34, 189);
            this.chkReimbursable.Name = "chkReimbursable";
            this.chkReimbursable.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkReimbursable.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkReimbursable.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkReimbursable.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkReimbursable.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkReimbursable.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkReimbursable.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkReimbursable.Size = new System.Drawing.Size(213, 19);
            this.chkReimbursable.TabIndex = 6;
            this.chkReimbursable.Tag = "";
            this.chkReimbursable.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkPersonal
            // 
            this.chkPersonal.Location = new System.Drawing.Point(34, 170);
            this.chkPersonal.Name = "chkPersonal";
            this.chkPersonal.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkPersonal.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkPersonal.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkPersonal.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkPersonal.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkPersonal.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkPersonal.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkPersonal.Size = new System.Drawing.Size(213, 19);
            this.chkPersonal.TabIndex = 5;
            this.chkPersonal.Tag = "";
            this.chkPersonal.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkPaidByCo
            // 
            this.chkPaidByCo.Location = new System.Drawing.Point(34, 151);
            this.chkPaidByCo.Name = "chkPaidByCo";
            this.chkPaidByCo.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkPaidByCo.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkPaidByCo.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkPaidByCo.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkPaidByCo.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkPaidByCo.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkPaidByCo.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkPaidByCo.Size = new System.Drawing.Size(213, 19);
            this.chkPaidByCo.TabIndex = 4;
            this.chkPaidByCo.Tag = "";
            this.chkPaidByCo.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // chkBillable
            // 
            this.chkBillable.Location = new System.Drawing.Point(34, 132);
            this.chkBillable.Name = "chkBillable";
            this.chkBillable.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.chkBillable.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.chkBillable.Properties.LookAndFeel.UseWindowsXPTheme = false;
            this.chkBillable.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkBillable.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
            this.chkBillable.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Control);
            this.chkBillable.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark);
            this.chkBillable.Size = new System.Drawing.Size(213, 19);
            this.chkBillable.TabIndex = 3;
            this.chkBillable.Tag = "";
            this.chkBillable.CheckedChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // DefaultPaymentType
            // 
            this.DefaultPaymentType.EditValue = "";
            this.DefaultPaymentType.Location = new System.Drawing.Point(58, 35);
            this.DefaultPaymentType.Name = "DefaultPaymentType";
            this.DefaultPaymentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DefaultPaymentType.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.DefaultPaymentType.Properties.MaxLength = 50;
            this.DefaultPaymentType.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.DefaultPaymentType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.DefaultPaymentType.Size = new System.Drawing.Size(172, 19);
            this.DefaultPaymentType.TabIndex = 0;
            this.DefaultPaymentType.Tag = "";
            this.DefaultPaymentType.SelectedIndexChanged += new System.EventHandler(this.ActivateApplyButton);
            // 
            // lblUseThisDefaultPaymentType
            // 
            this.lblUseThisDefaultPaymentType.BackColor = System.Drawing.Color.Transparent;
            this.lblUseThisDefaultPaymentType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUseThisDefaultPaymentType.Location = new System.Drawing.Point(18, 18);
            this.lblUseThisDefaultPaymentType.Name = "lblUseThisDefaultPaymentType";
            this.lblUseThisDefaultPaymentType.Size = new System.Drawing.Size(225, 28);
            this.lblUseThisDefaultPaymentType.TabIndex = 0;
            this.lblUseThisDefaultPaymentType.Text = "Auto-populate payment type when unknown with:";
            // 
            // userRules
            // 
            this.userRules.AttachedControl = this.tabControlPanel2;
            this.userRules.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.userRules.Name = "userRules";
            this.userRules.Text = "Rules";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.panelEx1);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(560, 418);
            // 
            // 
            // 
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(108, 159, 90);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 121, 31);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.personalDetails;
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.gbContact);
            this.panelEx1.Controls.Add(this.gbCompany);
            this.panelEx1.Controls.Add(this.gbPersonal);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(1, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(558, 416);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.panelEx1.TabIndex = 0;
            // 
            // gbContact
            // 
            this.gbContact.Controls.Add(this.CellPhone);
            this.gbContact.Controls.Add(this.Email);
            this.gbContact.Controls.Add(this.FAX);
            this.gbContact.Controls.Add(this.chkFAX);
            this.gbContact.Controls.Add(this.chkEmail);
            this.gbContact.Controls.Add(this.chkCellPhone);
            this.gbContact.Controls.Add(this.Phone1);
            this.gbContact.Controls.Add(this.chkPhone1);
            this.gbContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbContact.Location = new System.Drawing.Point(12, 326);
            this.gbContact.Name = "gbContact";
            this.gbContact.Size = new System.Drawing.Size(534, 84);
            this.gbContact.TabIndex = 52;
            this.gbContact.TabStop = false;
            this.gbContact.Text = "Contact";
            // 
            // CellPhone
            // 
            this.CellPhone.Location = new System.Drawing.Point(368, 24);
            this.CellPhone.Name = "CellPhone";
            this.CellPhone.Properties.MaxLength = 20;
            this.CellPhone.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.CellPhone.Size = new System.Drawing.Size(150, 19);
            this.CellPhone.TabIndex = 3;
            this.CellPhone.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // Email
            // 
            this.Email.Location = new System.Drawing.Point(368, 54);
            this.Email.Name = "Email";
            this.Email.Properties.MaxLength = 50;
            this.Email.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.Email.Size = new System.Drawing.Size(150, 19);
            this.Email.TabIndex = 7;
            this.Email.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // FAX
            // 
            this.FAX.Location = new System.Drawing.Point(100, 54);
            this.FAX.Name = "FAX";
            this.FAX.Properties.MaxLength = 20;
            this.FAX.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.FAX.Size = new System.Drawing.Size(150, 19);
            this.FAX.TabIndex = 5;
            this.FAX.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // chkFAX
            // 
            this.chkFAX.Location = new System.Drawing.Point(10, 56);
            this.chkFAX.Name = "chkFAX";
            this.chkFAX.Properties.Caption = "FAX";
            this.chkFAX.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkFAX.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkFAX.Size = new System.Drawing.Size(92, 22);
            this.chkFAX.TabIndex = 4;
            this.chkFAX.Tag = "19";
            this.chkFAX.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkEmail
            // 
            this.chkEmail.Location = new System.Drawing.Point(278, 56);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Properties.Caption = "Email";
            this.chkEmail.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkEmail.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkEmail.Size = new System.Drawing.Size(92, 22);
            this.chkEmail.TabIndex = 6;
            this.chkEmail.Tag = "20";
            this.chkEmail.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkCellPhone
            // 
            this.chkCellPhone.Location = new System.Drawing.Point(278, 26);
            this.chkCellPhone.Name = "chkCellPhone";
            this.chkCellPhone.Properties.Caption = "Cell Phone";
            this.chkCellPhone.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkCellPhone.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkCellPhone.Size = new System.Drawing.Size(92, 22);
            this.chkCellPhone.TabIndex = 2;
            this.chkCellPhone.Tag = "18";
            this.chkCellPhone.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // Phone1
            // 
            this.Phone1.Location = new System.Drawing.Point(100, 24);
            this.Phone1.Name = "Phone1";
            this.Phone1.Properties.MaxLength = 20;
            this.Phone1.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.Phone1.Size = new System.Drawing.Size(150, 19);
            this.Phone1.TabIndex = 1;
            this.Phone1.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // chkPhone1
            // 
            this.chkPhone1.Location = new System.Drawing.Point(10, 26);
            this.chkPhone1.Name = "chkPhone1";
            this.chkPhone1.Properties.Caption = "Phone";
            this.chkPhone1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkPhone1.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkPhone1.Size = new System.Drawing.Size(92, 22);
            this.chkPhone1.TabIndex = 0;
            this.chkPhone1.Tag = "16";
            this.chkPhone1.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // gbCompany
            // 
            this.gbCompany.Controls.Add(this.Title);
            this.gbCompany.Controls.Add(this.Web);
            this.gbCompany.Controls.Add(this.GroupId);
            this.gbCompany.Controls.Add(this.LocationNameId);
            this.gbCompany.Controls.Add(this.CompanyName);
            this.gbCompany.Controls.Add(this.EmployeeId);
            this.gbCompany.Controls.Add(this.chkEmployeeId);
            this.gbCompany.Controls.Add(this.chkLocationNameId);
            this.gbCompany.Controls.Add(this.chkCompanyName);
            this.gbCompany.Controls.Add(this.chkGroupId);
            this.gbCompany.Controls.Add(this.chkWeb);
            this.gbCompany.Controls.Add(this.chkTitle);
            this.gbCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCompany.Location = new System.Drawing.Point(12, 200);
            this.gbCompany.Name = "gbCompany";
            this.gbCompany.Size = new System.Drawing.Size(534, 114);
            this.gbCompany.TabIndex = 51;
            this.gbCompany.TabStop = false;
            this.gbCompany.Text = "Company";
            // 
            // Title
            // 
            this.Title.Location = new System.Drawing.Point(369, 24);
            this.Title.Name = "Title";
            this.Title.Properties.MaxLength = 100;
            this.Title.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.Title.Size = new System.Drawing.Size(150, 19);
            this.Title.TabIndex = 3;
            this.Title.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // Web
            // 
            this.Web.Location = new System.Drawing.Point(369, 54);
            this.Web.Name = "Web";
            this.Web.Properties.MaxLength = 50;
            this.Web.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.Web.Size = new System.Drawing.Size(150, 19);
            this.Web.TabIndex = 7;
            this.Web.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // GroupId
            // 
            this.GroupId.Location = new System.Drawing.Point(369, 84);
            this.GroupId.Name = "GroupId";
            this.GroupId.Properties.MaxLength = 25;
            this.GroupId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.GroupId.Size = new System.Drawing.Size(150, 19);
            this.GroupId.TabIndex = 11;
            this.GroupId.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // LocationNameId
            // 
            this.LocationNameId.EditValue = "";
            this.LocationNameId.Location = new System.Drawing.Point(100, 54);
            this.LocationNameId.Name = "LocationNameId";
            this.LocationNameId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LocationNameId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.LocationNameId.Properties.MaxLength = 50;
            this.LocationNameId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.LocationNameId.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.LocationNameId.Size = new System.Drawing.Size(150, 19);
            this.LocationNameId.TabIndex = 5;
            this.LocationNameId.Tag = "";
            // 
            // CompanyName
            // 
            this.CompanyName.Location = new System.Drawing.Point(100, 24);
            this.CompanyName.Name = "CompanyName";
            this.CompanyName.Properties.MaxLength = 40;
            this.CompanyName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.CompanyName.Size = new System.Drawing.Size(150, 19);
            this.CompanyName.TabIndex = 1;
            this.CompanyName.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // EmployeeId
            // 
            this.EmployeeId.Location = new System.Drawing.Point(100, 84);
            this.EmployeeId.Name = "EmployeeId";
            this.EmployeeId.Properties.MaxLength = 25;
            this.EmployeeId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.EmployeeId.Size = new System.Drawing.Size(150, 19);
            this.EmployeeId.TabIndex = 9;
            this.EmployeeId.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // chkEmployeeId
            // 
            this.chkEmployeeId.Location = new System.Drawing.Point(10, 86);
            this.chkEmployeeId.Name = "chkEmployeeId";
            this.chkEmployeeId.Properties.Caption = "Employee ID";
            this.chkEmployeeId.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkEmployeeId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkEmployeeId.Size = new System.Drawing.Size(92, 22);
            this.chkEmployeeId.TabIndex = 8;
            this.chkEmployeeId.Tag = "14";
            this.chkEmployeeId.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkLocationNameId
            // 
            this.chkLocationNameId.Location = new System.Drawing.Point(10, 56);
            this.chkLocationNameId.Name = "chkLocationNameId";
            this.chkLocationNameId.Properties.Caption = "Location Id";
            this.chkLocationNameId.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkLocationNameId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkLocationNameId.Size = new System.Drawing.Size(90, 22);
            this.chkLocationNameId.TabIndex = 4;
            this.chkLocationNameId.Tag = "12";
            this.chkLocationNameId.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkCompanyName
            // 
            this.chkCompanyName.Location = new System.Drawing.Point(10, 26);
            this.chkCompanyName.Name = "chkCompanyName";
            this.chkCompanyName.Properties.Caption = "Co. Name";
            this.chkCompanyName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkCompanyName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkCompanyName.Size = new System.Drawing.Size(90, 22);
            this.chkCompanyName.TabIndex = 0;
            this.chkCompanyName.Tag = "10";
            this.chkCompanyName.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkGroupId
            // 
            this.chkGroupId.Location = new System.Drawing.Point(278, 86);
            this.chkGroupId.Name = "chkGroupId";
            this.chkGroupId.Properties.Caption = "Group ID";
            this.chkGroupId.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkGroupId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkGroupId.Size = new System.Drawing.Size(92, 22);
            this.chkGroupId.TabIndex = 10;
            this.chkGroupId.Tag = "15";
            this.chkGroupId.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkWeb
            // 
            this.chkWeb.Location = new System.Drawing.Point(278, 56);
            this.chkWeb.Name = "chkWeb";
            this.chkWeb.Properties.Caption = "Web Address";
            this.chkWeb.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkWeb.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkWeb.Size = new System.Drawing.Size(95, 22);
            this.chkWeb.TabIndex = 6;
            this.chkWeb.Tag = "13";
            this.chkWeb.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkTitle
            // 
            this.chkTitle.Location = new System.Drawing.Point(278, 26);
            this.chkTitle.Name = "chkTitle";
            this.chkTitle.Properties.Caption = "Title";
            this.chkTitle.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkTitle.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkTitle.Size = new System.Drawing.Size(92, 22);
            this.chkTitle.TabIndex = 2;
            this.chkTitle.Tag = "11";
            this.chkTitle.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // gbPersonal
            // 
            this.gbPersonal.Controls.Add(this.FirstName);
            this.gbPersonal.Controls.Add(this.CountryId);
            this.gbPersonal.Controls.Add(this.StateId);
            this.gbPersonal.Controls.Add(this.LastName);
            this.gbPersonal.Controls.Add(this.Street);
            this.gbPersonal.Controls.Add(this.City);
            this.gbPersonal.Controls.Add(this.POBox);
            this.gbPersonal.Controls.Add(this.SSN);
            this.gbPersonal.Controls.Add(this.lblFirstName);
            this.gbPersonal.Controls.Add(this.lblLastName);
            this.gbPersonal.Controls.Add(this.chkPostalCode);
            this.gbPersonal.Controls.Add(this.chkLastName);
            this.gbPersonal.Controls.Add(this.chkCountryId);
            this.gbPersonal.Controls.Add(this.chkStateId);
            this.gbPersonal.Controls.Add(this.chkSSN);
            this.gbPersonal.Controls.Add(this.chkPOBox);
            this.gbPersonal.Controls.Add(this.chkCity);
            this.gbPersonal.Controls.Add(this.chkStreet);
            this.gbPersonal.Controls.Add(this.chkFirstName);
            this.gbPersonal.Controls.Add(this.PostalCode);
            this.gbPersonal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPersonal.Location = new System.Drawing.Point(12, 14);
            this.gbPersonal.Name = "gbPersonal";
            this.gbPersonal.Size = new System.Drawing.Size(534, 174);
            this.gbPersonal.TabIndex = 50;
            this.gbPersonal.TabStop = false;
            this.gbPersonal.Text = "Personal";
            // 
            // FirstName
            // 
            this.FirstName.Location = new System.Drawing.Point(100, 24);
            this.FirstName.Name = "FirstName";
            this.FirstName.Properties.MaxLength = 25;
            this.FirstName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.FirstName.Size = new System.Drawing.Size(150, 19);
            this.FirstName.TabIndex = 1;
            this.FirstName.Tag = "";
            this.FirstName.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // CountryId
            // 
            this.CountryId.EditValue = "";
            this.CountryId.Location = new System.Drawing.Point(310, 114);
            this.CountryId.Name = "CountryId";
            this.CountryId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CountryId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.CountryId.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.CountryId.Size = new System.Drawing.Size(210, 20);
            this.CountryId.TabIndex = 16;
            this.CountryId.SelectedIndexChanged += new System.EventHandler(this.UserProfileInt_EditValueChanged);
            this.CountryId.Click += new System.EventHandler(this.CountryId_Click);
            // 
            // StateId
            // 
            this.StateId.EditValue = "";
            this.StateId.Location = new System.Drawing.Point(310, 84);
            this.StateId.Name = "StateId";
            this.StateId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StateId.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.StateId.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.StateId.Size = new System.Drawing.Size(100, 20);
            this.StateId.TabIndex = 10;
            this.StateId.Tag = "";
            this.StateId.SelectedIndexChanged += new System.EventHandler(this.UserProfileInt_EditValueChanged);
            this.StateId.Click += new System.EventHandler(this.StateId_Click);
            // 
            // LastName
            // 
            this.LastName.Location = new System.Drawing.Point(369, 24);
            this.LastName.Name = "LastName";
            this.LastName.Properties.MaxLength = 25;
            this.LastName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.LastName.Size = new System.Drawing.Size(150, 19);
            this.LastName.TabIndex = 4;
            this.LastName.Tag = "";
            this.LastName.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // Street
            // 
            this.Street.Location = new System.Drawing.Point(100, 54);
            this.Street.Name = "Street";
            this.Street.Properties.MaxLength = 100;
            this.Street.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.Street.Size = new System.Drawing.Size(420, 19);
            this.Street.TabIndex = 6;
            this.Street.Tag = "";
            this.Street.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // City
            // 
            this.City.Location = new System.Drawing.Point(100, 84);
            this.City.Name = "City";
            this.City.Properties.MaxLength = 25;
            this.City.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.City.Size = new System.Drawing.Size(114, 19);
            this.City.TabIndex = 8;
            this.City.Tag = "";
            this.City.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // POBox
            // 
            this.POBox.Location = new System.Drawing.Point(100, 114);
            this.POBox.Name = "POBox";
            this.POBox.Properties.MaxLength = 15;
            this.POBox.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.POBox.Size = new System.Drawing.Size(114, 19);
            this.POBox.TabIndex = 14;
            this.POBox.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // SSN
            // 
            this.SSN.Location = new System.Drawing.Point(100, 144);
            this.SSN.Name = "SSN";
            this.SSN.Properties.MaxLength = 11;
            this.SSN.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.SSN.Size = new System.Drawing.Size(114, 19);
            this.SSN.TabIndex = 18;
            this.SSN.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstName.Location = new System.Drawing.Point(29, 30);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(57, 13);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name";
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastName.Location = new System.Drawing.Point(298, 30);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(58, 13);
            this.lblLastName.TabIndex = 2;
            this.lblLastName.Text = "Last Name";
            // 
            // chkPostalCode
            // 
            this.chkPostalCode.Location = new System.Drawing.Point(420, 86);
            this.chkPostalCode.Name = "chkPostalCode";
            this.chkPostalCode.Properties.Caption = "Zip";
            this.chkPostalCode.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkPostalCode.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkPostalCode.Size = new System.Drawing.Size(46, 22);
            this.chkPostalCode.TabIndex = 11;
            this.chkPostalCode.Tag = "5";
            this.chkPostalCode.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkLastName
            // 
            this.chkLastName.EditValue = true;
            this.chkLastName.Location = new System.Drawing.Point(279, 26);
            this.chkLastName.Name = "chkLastName";
            this.chkLastName.Properties.Caption = "Last Name";
            this.chkLastName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkLastName.Properties.ReadOnly = true;
            this.chkLastName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkLastName.Size = new System.Drawing.Size(92, 22);
            this.chkLastName.TabIndex = 3;
            this.chkLastName.Tag = "1";
            this.chkLastName.Visible = false;
            this.chkLastName.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkCountryId
            // 
            this.chkCountryId.Location = new System.Drawing.Point(236, 116);
            this.chkCountryId.Name = "chkCountryId";
            this.chkCountryId.Properties.Caption = "Country";
            this.chkCountryId.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkCountryId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkCountryId.Size = new System.Drawing.Size(76, 22);
            this.chkCountryId.TabIndex = 15;
            this.chkCountryId.Tag = "7";
            this.chkCountryId.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkStateId
            // 
            this.chkStateId.Location = new System.Drawing.Point(236, 86);
            this.chkStateId.Name = "chkStateId";
            this.chkStateId.Properties.AutoHeight = false;
            this.chkStateId.Properties.Caption = "State / Province";
            this.chkStateId.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkStateId.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, true, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkStateId.Properties.StyleBorder = new DevExpress.Utils.ViewStyle("ControlStyleBorder", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, false, true, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.Control);
            this.chkStateId.Size = new System.Drawing.Size(76, 26);
            this.chkStateId.TabIndex = 9;
            this.chkStateId.Tag = "4";
            this.chkStateId.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkSSN
            // 
            this.chkSSN.Location = new System.Drawing.Point(10, 146);
            this.chkSSN.Name = "chkSSN";
            this.chkSSN.Properties.Caption = "SSN";
            this.chkSSN.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkSSN.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkSSN.Size = new System.Drawing.Size(92, 22);
            this.chkSSN.TabIndex = 17;
            this.chkSSN.Tag = "8";
            this.chkSSN.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkPOBox
            // 
            this.chkPOBox.Location = new System.Drawing.Point(10, 116);
            this.chkPOBox.Name = "chkPOBox";
            this.chkPOBox.Properties.Caption = "PO Box";
            this.chkPOBox.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkPOBox.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkPOBox.Size = new System.Drawing.Size(92, 22);
            this.chkPOBox.TabIndex = 13;
            this.chkPOBox.Tag = "6";
            this.chkPOBox.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkCity
            // 
            this.chkCity.Location = new System.Drawing.Point(10, 86);
            this.chkCity.Name = "chkCity";
            this.chkCity.Properties.Caption = "City";
            this.chkCity.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkCity.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkCity.Size = new System.Drawing.Size(92, 22);
            this.chkCity.TabIndex = 7;
            this.chkCity.Tag = "3";
            this.chkCity.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkStreet
            // 
            this.chkStreet.Location = new System.Drawing.Point(10, 56);
            this.chkStreet.Name = "chkStreet";
            this.chkStreet.Properties.Caption = "Street";
            this.chkStreet.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkStreet.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkStreet.Size = new System.Drawing.Size(92, 22);
            this.chkStreet.TabIndex = 5;
            this.chkStreet.Tag = "2";
            this.chkStreet.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // chkFirstName
            // 
            this.chkFirstName.EditValue = true;
            this.chkFirstName.Location = new System.Drawing.Point(10, 26);
            this.chkFirstName.Name = "chkFirstName";
            this.chkFirstName.Properties.Caption = "First Name";
            this.chkFirstName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkFirstName.Properties.ReadOnly = true;
            this.chkFirstName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.chkFirstName.Size = new System.Drawing.Size(92, 22);
            this.chkFirstName.TabIndex = 0;
            this.chkFirstName.Tag = "0";
            this.chkFirstName.Visible = false;
            this.chkFirstName.CheckedChanged += new System.EventHandler(this.UserProfileDescriptor_CheckedChanged);
            // 
            // PostalCode
            // 
            this.PostalCode.EditValue = "";
            this.PostalCode.Location = new System.Drawing.Point(472, 84);
            this.PostalCode.Name = "PostalCode";
            this.PostalCode.Properties.MaxLength = 20;
            this.PostalCode.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.PostalCode.Size = new System.Drawing.Size(48, 19);
            this.PostalCode.TabIndex = 12;
            this.PostalCode.Tag = "";
            this.PostalCode.EditValueChanged += new System.EventHandler(this.UserProfileString_EditValueChanged);
            // 
            // personalDetails
            // 
            this.personalDetails.AttachedControl = this.tabControlPanel1;
            this.personalDetails.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.personalDetails.Name = "personalDetails";
            this.personalDetails.Text = "User";
            // 
            // tabControlPanel7
            // 
            this.tabControlPanel7.Controls.Add(this.backupControl);
            this.tabControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel7.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel7.Size = new System.Drawing.Size(560, 418);
            // 
            // 
            // 
            this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(108, 159, 90);
            this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 121, 31);
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel7.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel7.Style.GradientAngle = 90;
            this.tabControlPanel7.TabIndex = 9;
            this.tabControlPanel7.TabItem = this.tabBackup;
            // 
            // backupControl
            // 
            this.backupControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.backupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backupControl.Location = new System.Drawing.Point(1, 1);
            this.backupControl.Name = "backupControl";
            this.backupControl.Size = new System.Drawing.Size(558, 416);
            this.backupControl.TabIndex = 0;
            this.backupControl.DirtyStateChanged += new com.elmeren.utilities.events.DirtyStateChangedHandler(this.DirtyStateChanged);
            // 
            // tabBackup
            // 
            this.tabBackup.AttachedControl = this.tabControlPanel7;
            this.tabBackup.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabBackup.Name = "tabBackup";
            this.tabBackup.Text = "Backup";
            // 
            // tabControlPanel6
            // 
            this.tabControlPanel6.Controls.Add(this.folderSelectionCustomizationTab1);
            this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel6.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel6.Size = new System.Drawing.Size(560, 418);
            // 
            // 
            // 
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(108, 159, 90);
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 121, 31);
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel6.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel6.Style.GradientAngle = 90;
            this.tabControlPanel6.TabIndex = 8;
            this.tabControlPanel6.TabItem = this.tabFolderSelection;
            // 
            // folderSelectionCustomizationTab1
            // 
            this.folderSelectionCustomizationTab1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.folderSelectionCustomizationTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderSelectionCustomizationTab1.Location = new System.Drawing.Point(1, 1);
            this.folderSelectionCustomizationTab1.Name = "folderSelectionCustomizationTab1";
            this.folderSelectionCustomizationTab1.Padding = new System.Windows.Forms.Padding(8);
            this.folderSelectionCustomizationTab1.Size = new System.Drawing.Size(558, 416);
            this.folderSelectionCustomizationTab1.TabIndex = 0;
            // 
            // tabFolderSelection
            // 
            this.tabFolderSelection.AttachedControl = this.tabControlPanel6;
            this.tabFolderSelection.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabFolderSelection.Name = "tabFolderSelection";
            this.tabFolderSelection.Text = "Folder Selection";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.panelEx3);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(560, 418);
            // 
            // 
            // 
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(108, 159, 90);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 121, 31);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 3;
            this.tabControlPanel3.TabItem = this.tabUserLists;
            // 
            // panelEx3
            // 
            this.panelEx3.Controls.Add(this.oManageUserLists);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(1, 1);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(558, 416);
            // 
            // 
            // 
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.panelEx3.TabIndex = 0;
            this.panelEx3.Text = "panelEx3";
            // 
            // oManageUserLists
            // 
            this.oManageUserLists.BackColor = System.Drawing.Color.Transparent;
            this.oManageUserLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oManageUserLists.Location = new System.Drawing.Point(0, 0);
            this.oManageUserLists.Margin = new System.Windows.Forms.Padding(2);
            this.oManageUserLists.Name = "oManageUserLists";
            this.oManageUserLists.Size = new System.Drawing.Size(558, 416);
            this.oManageUserLists.TabIndex = 6;
            this.oManageUserLists.DirtyStateChanged += new com.elmeren.utilities.events.DirtyStateChangedHandler(this.DirtyStateChanged);
            // 
            // tabUserLists
            // 
            this.tabUserLists.AttachedControl = this.tabControlPanel3;
            this.tabUserLists.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabUserLists.Name = "tabUserLists";
            this.tabUserLists.Text = "Lists";
            // 
            // tcpExportMappings
            // 
            this.tcpExportMappings.Controls.Add(this.oExportMappingControl);
            this.tcpExportMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpExportMappings.Location = new System.Drawing.Point(0, 26);
            this.tcpExportMappings.Name = "tcpExportMappings";
            this.tcpExportMappings.Padding = new System.Windows.Forms.Padding(1);
            this.tcpExportMappings.Size = new System.Drawing.Size(560, 418);
            // 
            // 
            // 
            this.tcpExportMappings.Style.BackColor1.Color = System.Drawing.Color.FromArgb(108, 159, 90);
            this.tcpExportMappings.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 121, 31);
            this.tcpExportMappings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpExportMappings.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tcpExportMappings.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tcpExportMappings.Style.GradientAngle = 90;
            this.tcpExportMappings.TabIndex = 6;
            this.tcpExportMappings.TabItem = this.tabUserExportMappings;
            // 
            // oExportMappingControl
            // 
            this.oExportMappingControl.BackColor = System.Drawing.Color.Transparent;
            this.oExportMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oExportMappingControl.IsDirty = false;
            this.oExportMappingControl.Location = new System.Drawing.Point(1, 1);
            this.oExportMappingControl.Name = "oExportMappingControl";
            this.oExportMappingControl.Size = new System.Drawing.Size(558, 416);
            this.oExportMappingControl.TabIndex = 4;
            this.oExportMappingControl.DirtyStateChanged += new com.elmeren.utilities.events.DirtyStateChangedHandler(this.DirtyStateChanged);
            // 
            // tabUserExportMappings
            // 
            this.tabUserExportMappings.AttachedControl = this.tcpExportMappings;
            this.tabUserExportMappings.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabUserExportMappings.Name = "tabUserExportMappings";
            this.tabUserExportMappings.Text = "Export Maps";
            // 
            // tabControlPanel5
            // 
            this.tabControlPanel5.Controls.Add(this.panelEx5);
            this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel5.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel5.Size = new System.Drawing.Size(560, 418);
            // 
            // 
            // 
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(108, 159, 90);
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 121, 31);
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel5.Style.GradientAngle = 90;
            this.tabControlPanel5.TabIndex = 5;
            this.tabControlPanel5.TabItem = this.tabUserFields;
            // 
            // panelEx5
            // 
            this.panelEx5.Controls.Add(this.oFieldManager);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(1, 1);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(558, 416);
            // 
            // 
            // 
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.panelEx5.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.panelEx5.TabIndex = 0;
            this.panelEx5.Text = "panelEx5";
            // 
            // oFieldManager
            // 
            this.oFieldManager.BackColor = System.Drawing.Color.Transparent;
            this.oFieldManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oFieldManager.IsDirty = false;
            this.oFieldManager.Location = new System.Drawing.Point(0, 0);
            this.oFieldManager.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.oFieldManager.Name = "oFieldManager";
            this.oFieldManager.Size = new System.Drawing.Size(558, 416);
            this.oFieldManager.TabIndex = 0;
            this.oFieldManager.DirtyStateChanged += new com.elmeren.utilities.events.DirtyStateChangedHandler(this.DirtyStateChanged);
            // 
            // tabUserFields
            // 
            this.tabUserFields.AttachedControl = this.tabControlPanel5;
            this.tabUserFields.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabUserFields.Name = "tabUserFields";
            this.tabUserFields.Text = "Column/Field Names";
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.Location = new System.Drawing.Point(9, 458);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon.TabIndex = 4;
            this.tTip.SetToolTip(this.pnlInfoIcon, "Click for help");
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
            // 
            // tabItem1
            // 
            this.tabItem1.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "tabItem1";
            // 
            // tabItem2
            // 
            this.tabItem2.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "tabItem2";
            // 
            // tabItem3
            // 
            this.tabItem3.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.Text = "tabItem3";
            // 
            // ccPersonalizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(572, 488);
            this.Controls.Add(pnlInfoIcon);
            this.Controls.Add(this.UserPreferenceTab);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = sCLASSNAME;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Personalize";
            ((System.ComponentModel.ISupportInitialize)(this.UserPreferenceTab)).EndInit();
            this.UserPreferenceTab.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.gbRules6.ResumeLayout(false);
            this.gbRules5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RatePerMile.Properties)).EndInit();
            this.gbRules4.ResumeLayout(false);
            this.gbRules4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultTipPercentage.Properties)).EndInit();
            this.gbRules3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkBillable_DM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPersonal_DM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnusedDocumentCheck2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnusedDocumentCheck1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnusedFolderCheck2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnusedFolderCheck1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTaxable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReimbursable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPersonal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPaidByCo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBillable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultPaymentType.Properties)).EndInit();
            this.tabControlPanel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.gbContact.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CellPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Email.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FAX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFAX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCellPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Phone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPhone1.Properties)).EndInit();
            this.gbCompany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Title.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Web.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationNameId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployeeId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLocationNameId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroupId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWeb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTitle.Properties)).EndInit();
            this.gbPersonal.ResumeLayout(false);
            this.gbPersonal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StateId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Street.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.City.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.POBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPostalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCountryId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStateId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSSN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPOBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PostalCode.Properties)).EndInit();
            this.tabControlPanel7.ResumeLayout(false);
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.tcpExportMappings.ResumeLayout(false);
            this.tabControlPanel5.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
