#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using Microsoft.Win32;
using System.Security.Principal;
using System.Windows.Forms;

//  Our Components
using MiraTro.Components.Controls;
using com.elmeren.gui.controls;
using com.elmeren.printing;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

using System.Xml.XPath;
using System.Windows.Forms.Design;
using DevComponents.DotNetBar;

using System.Runtime.InteropServices.ComTypes;
using com.elmeren.gui.utilities;
using ElmeRen.Plaxo.API;
using System.Xml.Xsl;
using System.Threading;

using DevExpress.XtraBars;
using com.elmeren.gui.controls.findcontrol;
using System.Net.Mail;

using log4net;

using MiraTro.Components.Interfaces;
using IPrintDocument = com.elmeren.printing.IPrintDocument;
using System.Collections.Generic;
using MiraTro.Components;
using System.Data.SqlTypes;

using DevExpress.XtraEditors;

#endregion

namespace com.elmeren.gui.forms
{
    internal partial class ccExpenseReportManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
    {
        //This method is called by the Microsoft Form Designer and should not be edited using the code editor
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccExpenseReportManagerScreen));
            this.pnlLeft = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.splitterImageViewerExpenseReport = new System.Windows.Forms.Splitter();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.receiptPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.receiptHeader = new MiraTro.Components.Controls.StripedHeader();
            this.splitterReceiptsInformationTabs = new System.Windows.Forms.Splitter();
            this.pnlCommentBox = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.domainUpDown1 = new System.Windows.Forms.DomainUpDown();
            this.tabInformation = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.xFirstNameLabel = new System.Windows.Forms.Label();
            this.FirstName = new DevExpress.XtraEditors.TextEdit();
            this.xLastNameLabel = new System.Windows.Forms.Label();
            this.LastName = new DevExpress.XtraEditors.TextEdit();
            this.xStreetLabel = new System.Windows.Forms.Label();
            this.Street = new DevExpress.XtraEditors.TextEdit();
            this.xCityLabel = new System.Windows.Forms.Label();
            this.City = new DevExpress.XtraEditors.TextEdit();
            this.xStateIdLabel = new System.Windows.Forms.Label();
            this.StateId = new DevExpress.XtraEditors.TextEdit();
            this.xPostalCodeLabel = new System.Windows.Forms.Label();
            this.PostalCode = new DevExpress.XtraEditors.TextEdit();
            this.xPOBoxLabel = new System.Windows.Forms.Label();
            this.POBox = new DevExpress.XtraEditors.TextEdit();
            this.xCountryIdLabel = new System.Windows.Forms.Label();
            this.CountryId = new DevExpress.XtraEditors.TextEdit();
            this.xSSNLabel = new System.Windows.Forms.Label();
            this.SSN = new DevExpress.XtraEditors.TextEdit();
            this.xUserRoleIdLabel = new System.Windows.Forms.Label();
            this.UserRoleId = new DevExpress.XtraEditors.TextEdit();
            this.xCompanyNameLabel = new System.Windows.Forms.Label();
            this.CompanyName = new DevExpress.XtraEditors.TextEdit();
            this.xTitleLabel = new System.Windows.Forms.Label();
            this.Title = new DevExpress.XtraEditors.TextEdit();
            this.xLocationNameIdLabel = new System.Windows.Forms.Label();
            this.LocationNameId = new DevExpress.XtraEditors.TextEdit();
            this.xWebLabel = new System.Windows.Forms.Label();
            this.Web = new DevExpress.XtraEditors.TextEdit();
            this.xEmployeeIdLabel = new System.Windows.Forms.Label();
            this.EmployeeId = new DevExpress.XtraEditors.TextEdit();
            this.xGroupIdLabel = new System.Windows.Forms.Label();
            this.GroupId = new DevExpress.XtraEditors.TextEdit();
            this.xPhone1Label = new System.Windows.Forms.Label();
            this.Phone1 = new DevExpress.XtraEditors.TextEdit();
            this.xCellPhoneLabel = new System.Windows.Forms.Label();
            this.CellPhone = new DevExpress.XtraEditors.TextEdit();
            this.xFAXLabel = new System.Windows.Forms.Label();
            this.FAX = new DevExpress.XtraEditors.TextEdit();
            this.xEmailLabel = new System.Windows.Forms.Label();
            this.Email = new DevExpress.XtraEditors.TextEdit();
            this.tabUserProfile = new DevComponents.DotNetBar.TabItem(this.components);
            this.ERCommentPanel = new DevComponents.DotNetBar.PanelEx();
            this.pnlHeaderBackgroundFocus = new System.Windows.Forms.Panel();
            this.pnlHeaderBackgroundDefault = new System.Windows.Forms.Panel();
            this.ReceiptCommentPanel = new DevComponents.DotNetBar.PanelEx();
            this.tabERCommentPanel = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabReceiptCommentPanel = new DevComponents.DotNetBar.TabItem(this.components);
            this.commentBoxHeader = new MiraTro.Components.Controls.StripedHeader();
            this.splitterExpenseReportsReceipts = new System.Windows.Forms.Splitter();
            this.folderPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.lblSaving = new System.Windows.Forms.Label();
            this.folderHeader = new MiraTro.Components.Controls.StripedHeader();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.buttonListNew = new System.Windows.Forms.ImageList(this.components);
            this.buttonList = new System.Windows.Forms.ImageList(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonListYis = new System.Windows.Forms.ImageList(this.components);
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerSave = new System.Windows.Forms.Timer(this.components);
            this.timerRetrieve = new System.Windows.Forms.Timer(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.newFolderToolStripItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newReceiptToolStripItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedSearchToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSearchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolStripButton = new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchButton();
            this.searchToolStripTextEdit = new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchBox();
            this.importToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.bbiReceiveExpenseReports = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiImportFromQuickenAccounts = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.imageToCurrentReceiptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.bbiToNRX = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.bbiToCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bsiExportToPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bbiToQIF = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiDirectlyToQuickBooks = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiToIIF = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiToOFX = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.bsiFolderReports = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByClientFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByProjectFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByPurpose = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByReportPeriod = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiReceiptReports = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByClient = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByExpenseCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByPaymentType = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByProject = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByVendor = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiSpendingByPaymentClass = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByBillable = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByPaidByCo = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByPersonal = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByReimbursable = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSpendingByTaxable = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiRunCustomReport = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiExpenseReports = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiExpenseReportPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bbiToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiToRTF = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiToHTML = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.personalizeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiAssignValue = new System.Windows.Forms.ToolStripMenuItem();
            this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiptColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderColumnsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.receiptColumnsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiColumnWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiAutoSizeER = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiAutoSizeRec = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.bbiFindFoldersMissingKeyData = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiFindReceiptsMissingKeyData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.siRecycleBin = new System.Windows.Forms.ToolStripMenuItem();
            this.iRecycleBinExpenseReports = new System.Windows.Forms.ToolStripMenuItem();
            this.iRecycleBinReceipts = new System.Windows.Forms.ToolStripMenuItem();
            this.splitterSearchAndEditArea = new System.Windows.Forms.Splitter();
            this.pnlSearch = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.paddingPanel = new System.Windows.Forms.Panel();
            this.pnlRight.SuspendLayout();
            this.receiptPanel.SuspendLayout();
            this.pnlCommentBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabInformation)).BeginInit();
            this.tabInformation.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Street.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.City.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StateId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PostalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.POBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserRoleId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Title.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationNameId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Web.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Phone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CellPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FAX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Email.Properties)).BeginInit();
            this.ERCommentPanel.SuspendLayout();
            this.folderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.paddingPanel.SuspendLayout();
            this.SuspendLayout();
            // pnlLeft
            this.pnlLeft.AutoScroll = true;
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlLeft.BorderWidth = 1;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.GradientAngle = 0;
            this.pnlLeft.GradientColor = System.Drawing.Color.Empty;
            this.pnlLeft.Location = new System.Drawing.Point(3, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlLeft.ShadowColor = System.Drawing.Color.Empty;
            this.pnlLeft.ShadowCornerRadius = 2;
            this.pnlLeft.ShadowDepth = 0;
            this.pnlLeft.ShadowOffset = 5;
            this.pnlLeft.Size = new System.Drawing.Size(301, 673);
            this.pnlLeft.TabIndex = 109;
            // tabItem1
            this.tabItem1.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Scan";
            // splitterImageViewerExpenseReport
            this.splitterImageViewerExpenseReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterImageViewerExpenseReport.Location = new System.Drawing.Point(304, 0);
            this.splitterImageViewerExpenseReport.Name = "splitterImageViewerExpenseReport";
            this.splitterImageViewerExpenseReport.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterImageViewerExpenseReport.Size = new System.Drawing.Size(3, 673);
            this.splitterImageViewerExpenseReport.TabIndex = 110;
            this.splitterImageViewerExpenseReport.TabStop = false;
            // pnlRight
            this.pnlRight.AutoScroll = true;
            this.pnlRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlRight.Controls.Add(this.receiptPanel);
            this.pnlRight.Controls.Add(this.splitterReceiptsInformationTabs);
            this.pnlRight.Controls.Add(this.pnlCommentBox);
            this.pnlRight.Controls.Add(this.splitterExpenseReportsReceipts);
            this.pnlRight.Controls.Add(this.folderPanel);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(307, 119);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlRight.Size = new System.Drawing.Size(688, 554);
            this.pnlRight.TabIndex = 253;
            // receiptPanel
            this.receiptPanel.AutoScroll = true;
            this.receiptPanel.BorderColor = System.Drawing.Color.DimGray;
            this.receiptPanel.BorderWidth = 1;
            this.receiptPanel.Controls.Add(this.receiptHeader);
            this.receiptPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.receiptPanel.GradientAngle = 0;
            this.receiptPanel.GradientColor = System.Drawing.Color.Empty;
            this.receiptPanel.Location = new System.Drawing.Point(0, 147);
            this.receiptPanel.Name = "receiptPanel";
            this.receiptPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.receiptPanel.ShadowColor = System.Drawing.Color.Empty;
            this.receiptPanel.ShadowCornerRadius = 2;
            this.receiptPanel.ShadowDepth = 0;
            this.receiptPanel.ShadowOffset = 5;
            this.receiptPanel.Size = new System.Drawing.Size(688, 254);
            this.receiptPanel.TabIndex = 257;
            this.receiptPanel.Tag = "ER";
            // receiptHeader
            this.receiptHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.receiptHeader.BackColor = System.Drawing.Color.DimGray;
            this.receiptHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.receiptHeader.ForeColor = System.Drawing.Color.White;
            this.receiptHeader.Image = global::Properties.Resources.receipt_icon_120;
            this.receiptHeader.LinksVisible = false;
            this.receiptHeader.Location = new System.Drawing.Point(1, 1);
            this.receiptHeader.Margin = new System.Windows.Forms.Padding(4);
            this.receiptHeader.Name = "receiptHeader";
            this.receiptHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.receiptHeader.ShowFolderImage = false;
            this.receiptHeader.Size = new System.Drawing.Size(686, 24);
            this.receiptHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.receiptHeader.TabIndex = 267;
            this.receiptHeader.Tag = "ER";
            this.receiptHeader.Text = "No Receipts Displayed";
            // splitterReceiptsInformationTabs
            this.splitterReceiptsInformationTabs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterReceiptsInformationTabs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterReceiptsInformationTabs.Location = new System.Drawing.Point(0, 401);
            this.splitterReceiptsInformationTabs.Name = "splitterReceiptsInformationTabs";
            this.splitterReceiptsInformationTabs.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterReceiptsInformationTabs.Size = new System.Drawing.Size(688, 3);
            this.splitterReceiptsInformationTabs.TabIndex = 256;
            this.splitterReceiptsInformationTabs.TabStop = false;
            // pnlCommentBox
            this.pnlCommentBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlCommentBox.BorderWidth = 1;
            this.pnlCommentBox.Controls.Add(this.domainUpDown1);
            this.pnlCommentBox.Controls.Add(this.tabInformation);
            this.pnlCommentBox.Controls.Add(this.commentBoxHeader);
            this.pnlCommentBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommentBox.GradientAngle = 0;
            this.pnlCommentBox.GradientColor = System.Drawing.Color.Empty;
            this.pnlCommentBox.Location = new System.Drawing.Point(0, 404);
            this.pnlCommentBox.Name = "pnlCommentBox";
            this.pnlCommentBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlCommentBox.ShadowColor = System.Drawing.Color.Empty;
            this.pnlCommentBox.ShadowCornerRadius = 2;
            this.pnlCommentBox.ShadowDepth = 0;
            this.pnlCommentBox.ShadowOffset = 5;
            this.pnlCommentBox.Size = new System.Drawing.Size(688, 150);
            this.pnlCommentBox.TabIndex = 255;
            this.pnlCommentBox.Tag = "CB";
            // domainUpDown1
            this.domainUpDown1.Location = new System.Drawing.Point(400, 16);
            this.domainUpDown1.Name = "domainUpDown1";
            this.domainUpDown1.Size = new System.Drawing.Size(120, 20);
            this.domainUpDown1.TabIndex = 271;
            this.domainUpDown1.Text = "domainUpDown1";
            this.domainUpDown1.Visible = false;
            // tabInformation
            this.tabInformation.CanReorderTabs = false;
            this.tabInformation.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.Orange;
            this.tabInformation.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.White;
            this.tabInformation.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(147)))), ((int)(((byte)(208)))));
            this.tabInformation.ColorScheme.TabPanelBackground = System.Drawing.Color.Empty;
            this.tabInformation.ColorScheme.TabPanelBackground2 = System.Drawing.Color.Empty;
            this.tabInformation.Controls.Add(this.tabControlPanel2);
            this.tabInformation.Controls.Add(this.ERCommentPanel);
            this.tabInformation.Controls.Add(this.ReceiptCommentPanel);
            this.tabInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabInformation.Location = new System.Drawing.Point(1, 25);
            this.tabInformation.Name = "tabInformation";
            this.tabInformation.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabInformation.SelectedTabIndex = 0;
            this.tabInformation.Size = new System.Drawing.Size(686, 124);
            this.tabInformation.TabIndex = 0;
            this.tabInformation.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabInformation.Tabs.Add(this.tabUserProfile);
            this.tabInformation.Tabs.Add(this.tabERCommentPanel);
            this.tabInformation.Tabs.Add(this.tabReceiptCommentPanel);
            this.tabInformation.TabsVisible = false;
            this.tabInformation.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabInformation_SelectedTabChanged);
            // tabControlPanel2
            this.tabControlPanel2.Controls.Add(this.tableLayoutPanel);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(686, 124);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tabControlPanel2.Style.BorderWidth = 0;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 1;
            this.tabControlPanel2.TabItem = this.tabUserProfile;
            this.tabControlPanel2.Tag = "User Profile";
            // tableLayoutPanel
            this.tableLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanel.ColumnCount = 8;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.Controls.Add(this.xFirstNameLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.FirstName, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.xLastNameLabel, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.LastName, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.xStreetLabel, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.Street, 5, 0);
            this.tableLayoutPanel.Controls.Add(this.xCityLabel, 6, 0);
            this.tableLayoutPanel.Controls.Add(this.City, 7, 0);
            this.tableLayoutPanel.Controls.Add(this.xStateIdLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.StateId, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.xPostalCodeLabel, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.PostalCode, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.xPOBoxLabel, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.POBox, 5, 1);
            this.tableLayoutPanel.Controls.Add(this.xCountryIdLabel, 6, 1);
            this.tableLayoutPanel.Controls.Add(this.CountryId, 7, 1);
            this.tableLayoutPanel.Controls.Add(this.xSSNLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.SSN, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.xUserRoleIdLabel, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.UserRoleId, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.xCompanyNameLabel, 4, 2);
            this.tableLayoutPanel.Controls.Add(this.CompanyName, 5, 2);
            this.tableLayoutPanel.Controls.Add(this.xTitleLabel, 6, 2);
            this.tableLayoutPanel.Controls.Add(this.Title, 7, 2);
            this.tableLayoutPanel.Controls.Add(this.xLocationNameIdLabel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.LocationNameId, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.xWebLabel, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.Web, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.xEmployeeIdLabel, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.EmployeeId, 5, 3);
            this.tableLayoutPanel.Controls.Add(this.xGroupIdLabel, 6, 3);
            this.tableLayoutPanel.Controls.Add(this.GroupId, 7, 3);
            this.tableLayoutPanel.Controls.Add(this.xPhone1Label, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.Phone1, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.xCellPhoneLabel, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.CellPhone, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.xFAXLabel, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.FAX, 5, 4);
            this.tableLayoutPanel.Controls.Add(this.xEmailLabel, 6, 4);
            this.tableLayoutPanel.Controls.Add(this.Email, 7, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel.MinimumSize = new System.Drawing.Size(533, 144);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(684, 144);
            this.tableLayoutPanel.TabIndex = 137;
            // xFirstNameLabel
            this.xFirstNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xFirstNameLabel.AutoSize = true;
            this.xFirstNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.xFirstNameLabel.Location = new System.Drawing.Point(3, 6);
            this.xFirstNameLabel.Name = "xFirstNameLabel";
            this.xFirstNameLabel.Size = new System.Drawing.Size(57, 13);
            this.xFirstNameLabel.TabIndex = 100;
            this.xFirstNameLabel.Tag = "User Profile";
            this.xFirstNameLabel.Text = "First Name";
            this.xFirstNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // FirstName
            this.FirstName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.FirstName.EditValue = "";
            this.FirstName.Location = new System.Drawing.Point(88, 3);
            this.FirstName.Name = "FirstName";
            this.FirstName.Properties.ReadOnly = true;
            this.FirstName.Size = new System.Drawing.Size(93, 20);
            this.FirstName.TabIndex = 0;
            this.FirstName.Tag = "User Profile";
            this.FirstName.Click += new System.EventHandler(this.ProfileField_Click);
            // xLastNameLabel
            this.xLastNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xLastNameLabel.AutoSize = true;
            this.xLastNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.xLastNameLabel.Location = new System.Drawing.Point(187, 6);
            this.xLastNameLabel.Name = "xLastNameLabel";
            this.xLastNameLabel.Size = new System.Drawing.Size(58, 13);
            this.xLastNameLabel.TabIndex = 101;
            this.xLastNameLabel.Tag = "User Profile";
            this.xLastNameLabel.Text = "Last Name";
            this.xLastNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // LastName
            this.LastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LastName.EditValue = "";
            this.LastName.Location = new System.Drawing.Point(264, 3);
            this.LastName.Name = "LastName";
            this.LastName.Properties.ReadOnly = true;
            this.LastName.Size = new System.Drawing.Size(93, 20);
            this.LastName.TabIndex = 1;
            this.LastName.Tag = "User Profile";
            this.LastName.Click += new System.EventHandler(this.ProfileField_Click);
            // xStreetLabel
            this.xStreetLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xStreetLabel.AutoSize = true;
            this.xStreetLabel.BackColor = System.Drawing.Color.Transparent;
            this.xStreetLabel.Location = new System.Drawing.Point(363, 6);
            this.xStreetLabel.Name = "xStreetLabel";
            this.xStreetLabel.Size = new System.Drawing.Size(35, 13);
            this.xStreetLabel.TabIndex = 128;
            this.xStreetLabel.Tag = "User Profile";
            this.xStreetLabel.Text = "Street";
            this.xStreetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Street
            this.Street.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Street.EditValue = "";
            this.Street.Location = new System.Drawing.Point(434, 3);
            this.Street.Name = "Street";
            this.Street.Properties.ReadOnly = true;
            this.Street.Size = new System.Drawing.Size(93, 20);
            this.Street.TabIndex = 2;
            this.Street.Tag = "User Profile";
            this.Street.Click += new System.EventHandler(this.ProfileField_Click);
            // xCityLabel
            this.xCityLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xCityLabel.AutoSize = true;
            this.xCityLabel.BackColor = System.Drawing.Color.Transparent;
            this.xCityLabel.Location = new System.Drawing.Point(533, 6);
            this.xCityLabel.Name = "xCityLabel";
            this.xCityLabel.Size = new System.Drawing.Size(24, 13);
            this.xCityLabel.TabIndex = 123;
            this.xCityLabel.Tag = "User Profile";
            this.xCityLabel.Text = "City";
            this.xCityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // City
            this.City.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.City.EditValue = "";
            this.City.Location = new System.Drawing.Point(587, 3);
            this.City.Name = "City";
            this.City.Properties.ReadOnly = true;
            this.City.Size = new System.Drawing.Size(94, 20);
            this.City.TabIndex = 3;
            this.City.Tag = "User Profile";
            this.City.Click += new System.EventHandler(this.ProfileField_Click);
            // xStateIdLabel
            this.xStateIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xStateIdLabel.AutoSize = true;
            this.xStateIdLabel.BackColor = System.Drawing.Color.Transparent;
            this.xStateIdLabel.Location = new System.Drawing.Point(3, 32);
            this.xStateIdLabel.Name = "xStateIdLabel";
            this.xStateIdLabel.Size = new System.Drawing.Size(79, 13);
            this.xStateIdLabel.TabIndex = 108;
            this.xStateIdLabel.Tag = "User Profile";
            this.xStateIdLabel.Text = "State/Province";
            this.xStateIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // StateId
            this.StateId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.StateId.EditValue = "";
            this.StateId.Location = new System.Drawing.Point(88, 29);
            this.StateId.Name = "StateId";
            this.StateId.Properties.ReadOnly = true;
            this.StateId.Size = new System.Drawing.Size(93, 20);
            this.StateId.TabIndex = 4;
            this.StateId.Tag = "User Profile";
            this.StateId.Click += new System.EventHandler(this.ProfileField_Click);
            // xPostalCodeLabel
            this.xPostalCodeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xPostalCodeLabel.AutoSize = true;
            this.xPostalCodeLabel.BackColor = System.Drawing.Color.Transparent;
            this.xPostalCodeLabel.Location = new System.Drawing.Point(187, 32);
            this.xPostalCodeLabel.Name = "xPostalCodeLabel";
            this.xPostalCodeLabel.Size = new System.Drawing.Size(22, 13);
            this.xPostalCodeLabel.TabIndex = 125;
            this.xPostalCodeLabel.Tag = "User Profile";
            this.xPostalCodeLabel.Text = "Zip";
            this.xPostalCodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // PostalCode
            this.PostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.PostalCode.EditValue = "";
            this.PostalCode.Location = new System.Drawing.Point(264, 29);
            this.PostalCode.Name = "PostalCode";
            this.PostalCode.Properties.ReadOnly = true;
            this.PostalCode.Size = new System.Drawing.Size(93, 20);
            this.PostalCode.TabIndex = 5;
            this.PostalCode.Tag = "User Profile";
            this.PostalCode.Click += new System.EventHandler(this.ProfileField_Click);
            // xPOBoxLabel
            this.xPOBoxLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xPOBoxLabel.AutoSize = true;
            this.xPOBoxLabel.BackColor = System.Drawing.Color.Transparent;
            this.xPOBoxLabel.Location = new System.Drawing.Point(363, 32);
            this.xPOBoxLabel.Name = "xPOBoxLabel";
            this.xPOBoxLabel.Size = new System.Drawing.Size(43, 13);
            this.xPOBoxLabel.TabIndex = 124;
            this.xPOBoxLabel.Tag = "User Profile";
            this.xPOBoxLabel.Text = "PO Box";
            this.xPOBoxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // POBox
            this.POBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.POBox.EditValue = "";
            this.POBox.Location = new System.Drawing.Point(434, 29);
            this.POBox.Name = "POBox";
            this.POBox.Properties.ReadOnly = true;
            this.POBox.Size = new System.Drawing.Size(93, 20);
            this.POBox.TabIndex = 6;
            this.POBox.Tag = "User Profile";
            this.POBox.Click += new System.EventHandler(this.ProfileField_Click);
            // xCountryIdLabel
            this.xCountryIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xCountryIdLabel.AutoSize = true;
            this.xCountryIdLabel.BackColor = System.Drawing.Color.Transparent;
            this.xCountryIdLabel.Location = new System.Drawing.Point(533, 32);
            this.xCountryIdLabel.Name = "xCountryIdLabel";
            this.xCountryIdLabel.Size = new System.Drawing.Size(43, 13);
            this.xCountryIdLabel.TabIndex = 120;
            this.xCountryIdLabel.Tag = "User Profile";
            this.xCountryIdLabel.Text = "Country";
            this.xCountryIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // CountryId
            this.CountryId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.CountryId.EditValue = "";
            this.CountryId.Location = new System.Drawing.Point(587, 29);
            this.CountryId.Name = "CountryId";
            this.CountryId.Properties.ReadOnly = true;
            this.CountryId.Size = new System.Drawing.Size(94, 20);
            this.CountryId.TabIndex = 7;
            this.CountryId.Tag = "User Profile";
            this.CountryId.Click += new System.EventHandler(this.ProfileField_Click);
            // xSSNLabel
            this.xSSNLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xSSNLabel.AutoSize = true;
            this.xSSNLabel.BackColor = System.Drawing.Color.Transparent;
            this.xSSNLabel.Location = new System.Drawing.Point(3, 58);
            this.xSSNLabel.Name = "xSSNLabel";
            this.xSSNLabel.Size = new System.Drawing.Size(29, 13);
            this.xSSNLabel.TabIndex = 109;
            this.xSSNLabel.Tag = "User Profile";
            this.xSSNLabel.Text = "SSN";
            this.xSSNLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // SSN
            this.SSN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SSN.EditValue = "";
            this.SSN.Location = new System.Drawing.Point(88, 55);
            this.SSN.Name = "SSN";
            this.SSN.Properties.ReadOnly = true;
            this.SSN.Size = new System.Drawing.Size(93, 20);
            this.SSN.TabIndex = 8;
            this.SSN.Tag = "User Profile";
            this.SSN.Click += new System.EventHandler(this.ProfileField_Click);
            // xUserRoleIdLabel
            this.xUserRoleIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xUserRoleIdLabel.AutoSize = true;
            this.xUserRoleIdLabel.BackColor = System.Drawing.Color.Transparent;
            this.xUserRoleIdLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.xUserRoleIdLabel.Location = new System.Drawing.Point(187, 58);
            this.xUserRoleIdLabel.Name = "xUserRoleIdLabel";
            this.xUserRoleIdLabel.Size = new System.Drawing.Size(29, 13);
            this.xUserRoleIdLabel.TabIndex = 97;
            this.xUserRoleIdLabel.Tag = "User Profile";
            this.xUserRoleIdLabel.Text = "Role";
            this.xUserRoleIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // UserRoleId
            this.UserRoleId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.UserRoleId.EditValue = "";
            this.UserRoleId.Location = new System.Drawing.Point(264, 55);
            this.UserRoleId.Name = "UserRoleId";
            this.UserRoleId.Properties.ReadOnly = true;
            this.UserRoleId.Size = new System.Drawing.Size(93, 20);
            this.UserRoleId.TabIndex = 9;
            this.UserRoleId.Tag = "User Profile";
            this.UserRoleId.Click += new System.EventHandler(this.ProfileField_Click);
            // xCompanyNameLabel
            this.xCompanyNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xCompanyNameLabel.AutoSize = true;
            this.xCompanyNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.xCompanyNameLabel.Location = new System.Drawing.Point(363, 58);
            this.xCompanyNameLabel.Name = "xCompanyNameLabel";
            this.xCompanyNameLabel.Size = new System.Drawing.Size(54, 13);
            this.xCompanyNameLabel.TabIndex = 121;
            this.xCompanyNameLabel.Tag = "User Profile";
            this.xCompanyNameLabel.Text = "Co. Name";
            this.xCompanyNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // CompanyName
            this.CompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.CompanyName.EditValue = "";
            this.CompanyName.Location = new System.Drawing.Point(434, 55);
            this.CompanyName.Name = "CompanyName";
            this.CompanyName.Properties.ReadOnly = true;
            this.CompanyName.Size = new System.Drawing.Size(93, 20);
            this.CompanyName.TabIndex = 10;
            this.CompanyName.Tag = "User Profile";
            this.CompanyName.Click += new System.EventHandler(this.ProfileField_Click);
            // xTitleLabel
            this.xTitleLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xTitleLabel.AutoSize = true;
            this.xTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.xTitleLabel.Location = new System.Drawing.Point(533, 58);
            this.xTitleLabel.Name = "xTitleLabel";
            this.xTitleLabel.Size = new System.Drawing.Size(27, 13);
            this.xTitleLabel.TabIndex = 122;
            this.xTitleLabel.Tag = "User Profile";
            this.xTitleLabel.Text = "Title";
            this.xTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Title
            this.Title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Title.EditValue = "";
            this.Title.Location = new System.Drawing.Point(587, 55);
            this.Title.Name = "Title";
            this.Title.Properties.ReadOnly = true;
            this.Title.Size = new System.Drawing.Size(94, 20);
            this.Title.TabIndex = 11;
            this.Title.Tag = "User Profile";
            this.Title.Click += new System.EventHandler(this.ProfileField_Click);
            // xLocationNameIdLabel
            this.xLocationNameIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xLocationNameIdLabel.AutoSize = true;
            this.xLocationNameIdLabel.BackColor = System.Drawing.Color.Transparent;
            this.xLocationNameIdLabel.Location = new System.Drawing.Point(3, 84);
            this.xLocationNameIdLabel.Name = "xLocationNameIdLabel";
            this.xLocationNameIdLabel.Size = new System.Drawing.Size(60, 13);
            this.xLocationNameIdLabel.TabIndex = 110;
            this.xLocationNameIdLabel.Tag = "User Profile";
            this.xLocationNameIdLabel.Text = "Location Id";
            this.xLocationNameIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // LocationNameId
            this.LocationNameId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LocationNameId.EditValue = "";
            this.LocationNameId.Location = new System.Drawing.Point(88, 81);
            this.LocationNameId.Name = "LocationNameId";
            this.LocationNameId.Properties.ReadOnly = true;
            this.LocationNameId.Size = new System.Drawing.Size(93, 20);
            this.LocationNameId.TabIndex = 12;
            this.LocationNameId.Tag = "User Profile";
            this.LocationNameId.Click += new System.EventHandler(this.ProfileField_Click);
            // xWebLabel
            this.xWebLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xWebLabel.AutoSize = true;
            this.xWebLabel.BackColor = System.Drawing.Color.Transparent;
            this.xWebLabel.Location = new System.Drawing.Point(187, 84);
            this.xWebLabel.Name = "xWebLabel";
            this.xWebLabel.Size = new System.Drawing.Size(71, 13);
            this.xWebLabel.TabIndex = 111;
            this.xWebLabel.Tag = "User Profile";
            this.xWebLabel.Text = "Web Address";
            this.xWebLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Web
            this.Web.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Web.EditValue = "";
            this.Web.Location = new System.Drawing.Point(264, 81);
            this.Web.Name = "Web";
            this.Web.Properties.ReadOnly = true;
            this.Web.Size = new System.Drawing.Size(93, 20);
            this.Web.TabIndex = 13;
            this.Web.Tag = "User Profile";
            this.Web.Click += new System.EventHandler(this.ProfileField_Click);
            // xEmployeeIdLabel
            this.xEmployeeIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xEmployeeIdLabel.AutoSize = true;
            this.xEmployeeIdLabel.BackColor = System.Drawing.Color.Transparent;
            this.xEmployeeIdLabel.Location = new System.Drawing.Point(363, 84);
            this.xEmployeeIdLabel.Name = "xEmployeeIdLabel";
            this.xEmployeeIdLabel.Size = new System.Drawing.Size(65, 13);
            this.xEmployeeIdLabel.TabIndex = 112;
            this.xEmployeeIdLabel.Tag = "User Profile";
            this.xEmployeeIdLabel.Text = "Employee Id";
            this.xEmployeeIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // EmployeeId
            this.EmployeeId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.EmployeeId.EditValue = "";
            this.EmployeeId.Location = new System.Drawing.Point(434, 81);
            this.EmployeeId.Name = "EmployeeId";
            this.EmployeeId.Properties.ReadOnly = true;
            this.EmployeeId.Size = new System.Drawing.Size(93, 20);
            this.EmployeeId.TabIndex = 14;
            this.EmployeeId.Tag = "User Profile";
            this.EmployeeId.Click += new System.EventHandler(this.ProfileField_Click);
            // xGroupIdLabel
            this.xGroupIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xGroupIdLabel.AutoSize = true;
            this.xGroupIdLabel.BackColor = System.Drawing.Color.Transparent;
            this.xGroupIdLabel.Location = new System.Drawing.Point(533, 84);
            this.xGroupIdLabel.Name = "xGroupIdLabel";
            this.xGroupIdLabel.Size = new System.Drawing.Size(48, 13);
            this.xGroupIdLabel.TabIndex = 113;
            this.xGroupIdLabel.Tag = "User Profile";
            this.xGroupIdLabel.Text = "Group Id";
            this.xGroupIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // GroupId
            this.GroupId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupId.EditValue = "";
            this.GroupId.Location = new System.Drawing.Point(587, 81);
            this.GroupId.Name = "GroupId";
            this.GroupId.Properties.ReadOnly = true;
            this.GroupId.Size = new System.Drawing.Size(94, 20);
            this.GroupId.TabIndex = 15;
            this.GroupId.Tag = "User Profile";
            this.GroupId.Click += new System.EventHandler(this.ProfileField_Click);
            // xPhone1Label
            this.xPhone1Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xPhone1Label.AutoSize = true;
            this.xPhone1Label.BackColor = System.Drawing.Color.Transparent;
            this.xPhone1Label.Location = new System.Drawing.Point(3, 110);
            this.xPhone1Label.Name = "xPhone1Label";
            this.xPhone1Label.Size = new System.Drawing.Size(38, 13);
            this.xPhone1Label.TabIndex = 133;
            this.xPhone1Label.Tag = "User Profile";
            this.xPhone1Label.Text = "Phone";
            this.xPhone1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Phone1
            this.Phone1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Phone1.EditValue = "";
            this.Phone1.Location = new System.Drawing.Point(88, 107);
            this.Phone1.Name = "Phone1";
            this.Phone1.Properties.ReadOnly = true;
            this.Phone1.Size = new System.Drawing.Size(93, 20);
            this.Phone1.TabIndex = 16;
            this.Phone1.Tag = "User Profile";
            this.Phone1.Click += new System.EventHandler(this.ProfileField_Click);
            // xCellPhoneLabel
            this.xCellPhoneLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xCellPhoneLabel.AutoSize = true;
            this.xCellPhoneLabel.BackColor = System.Drawing.Color.Transparent;
            this.xCellPhoneLabel.Location = new System.Drawing.Point(187, 110);
            this.xCellPhoneLabel.Name = "xCellPhoneLabel";
            this.xCellPhoneLabel.Size = new System.Drawing.Size(58, 13);
            this.xCellPhoneLabel.TabIndex = 134;
            this.xCellPhoneLabel.Tag = "User Profile";
            this.xCellPhoneLabel.Text = "Cell Phone";
            this.xCellPhoneLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // CellPhone
            this.CellPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.CellPhone.EditValue = "";
            this.CellPhone.Location = new System.Drawing.Point(264, 107);
            this.CellPhone.Name = "CellPhone";
            this.CellPhone.Properties.ReadOnly = true;
            this.CellPhone.Size = new System.Drawing.Size(93, 20);
            this.CellPhone.TabIndex = 17;
            this.CellPhone.Tag = "User Profile";
            this.CellPhone.Click += new System.EventHandler(this.ProfileField_Click);
            // xFAXLabel
            this.xFAXLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xFAXLabel.AutoSize = true;
            this.xFAXLabel.BackColor = System.Drawing.Color.Transparent;
            this.xFAXLabel.Location = new System.Drawing.Point(363, 110);
            this.xFAXLabel.Name = "xFAXLabel";
            this.xFAXLabel.Size = new System.Drawing.Size(27, 13);
            this.xFAXLabel.TabIndex = 135;
            this.xFAXLabel.Tag = "User Profile";
            this.xFAXLabel.Text = "FAX";
            this.xFAXLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // FAX
            this.FAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.FAX.EditValue = "";
            this.FAX.Location = new System.Drawing.Point(434, 107);
            this.FAX.Name = "FAX";
            this.FAX.Properties.ReadOnly = true;
            this.FAX.Size = new System.Drawing.Size(93, 20);
            this.FAX.TabIndex = 18;
            this.FAX.Tag = "User Profile";
            this.FAX.Click += new System.EventHandler(this.ProfileField_Click);
            // xEmailLabel
            this.xEmailLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.xEmailLabel.AutoSize = true;
            this.xEmailLabel.BackColor = System.Drawing.Color.Transparent;
            this.xEmailLabel.Location = new System.Drawing.Point(533, 110);
            this.xEmailLabel.Name = "xEmailLabel";
            this.xEmailLabel.Size = new System.Drawing.Size(32, 13);
            this.xEmailLabel.TabIndex = 136;
            this.xEmailLabel.Tag = "User Profile";
            this.xEmailLabel.Text = "Email";
            this.xEmailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Email
            this.Email.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Email.EditValue = "";
            this.Email.Location = new System.Drawing.Point(587, 107);
            this.Email.Name = "Email";
            this.Email.Properties.ReadOnly = true;
            this.Email.Size = new System.Drawing.Size(94, 20);
            this.Email.TabIndex = 19;
            this.Email.Tag = "User Profile";
            this.Email.Click += new System.EventHandler(this.ProfileField_Click);
            // tabUserProfile
            this.tabUserProfile.AttachedControl = this.tabControlPanel2;
            this.tabUserProfile.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabUserProfile.Name = "tabUserProfile";
            this.tabUserProfile.Text = "User Profile";
            // ERCommentPanel
            this.ERCommentPanel.Controls.Add(this.pnlHeaderBackgroundFocus);
            this.ERCommentPanel.Controls.Add(this.pnlHeaderBackgroundDefault);
            this.ERCommentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ERCommentPanel.Location = new System.Drawing.Point(0, 0);
            this.ERCommentPanel.Name = "ERCommentPanel";
            this.ERCommentPanel.Size = new System.Drawing.Size(686, 124);
            this.ERCommentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ERCommentPanel.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.ERCommentPanel.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.ERCommentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ERCommentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ERCommentPanel.Style.GradientAngle = 90;
            this.ERCommentPanel.TabIndex = 2;
            this.ERCommentPanel.Tag = "Folder";
            // pnlHeaderBackgroundFocus
            this.pnlHeaderBackgroundFocus.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeaderBackgroundFocus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlHeaderBackgroundFocus.BackgroundImage")));
            this.pnlHeaderBackgroundFocus.Location = new System.Drawing.Point(643, 92);
            this.pnlHeaderBackgroundFocus.Name = "pnlHeaderBackgroundFocus";
            this.pnlHeaderBackgroundFocus.Size = new System.Drawing.Size(19, 19);
            this.pnlHeaderBackgroundFocus.TabIndex = 138;
            this.pnlHeaderBackgroundFocus.Visible = false;
            // pnlHeaderBackgroundDefault
            this.pnlHeaderBackgroundDefault.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeaderBackgroundDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlHeaderBackgroundDefault.BackgroundImage")));
            this.pnlHeaderBackgroundDefault.Location = new System.Drawing.Point(682, 92);
            this.pnlHeaderBackgroundDefault.Name = "pnlHeaderBackgroundDefault";
            this.pnlHeaderBackgroundDefault.Size = new System.Drawing.Size(19, 19);
            this.pnlHeaderBackgroundDefault.TabIndex = 137;
            this.pnlHeaderBackgroundDefault.Visible = false;
            // ReceiptCommentPanel
            this.ReceiptCommentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReceiptCommentPanel.Location = new System.Drawing.Point(0, 0);
            this.ReceiptCommentPanel.Name = "ReceiptCommentPanel";
            this.ReceiptCommentPanel.Size = new System.Drawing.Size(686, 124);
            this.ReceiptCommentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ReceiptCommentPanel.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.ReceiptCommentPanel.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.ReceiptCommentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ReceiptCommentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ReceiptCommentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ReceiptCommentPanel.Style.GradientAngle = 90;
            this.ReceiptCommentPanel.TabIndex = 3;
            this.ReceiptCommentPanel.Tag = "Receipt";
            // tabERCommentPanel
            this.tabERCommentPanel.AttachedControl = this.ERCommentPanel;
            this.tabERCommentPanel.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabERCommentPanel.Name = "tabERCommentPanel";
            this.tabERCommentPanel.Text = "Folder";
            // tabReceiptCommentPanel
            this.tabReceiptCommentPanel.AttachedControl = this.ReceiptCommentPanel;
            this.tabReceiptCommentPanel.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabReceiptCommentPanel.Name = "tabReceiptCommentPanel";
            this.tabReceiptCommentPanel.Text = "Receipt";
            // commentBoxHeader
            this.commentBoxHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commentBoxHeader.BackColor = System.Drawing.Color.DimGray;
            this.commentBoxHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.commentBoxHeader.ForeColor = System.Drawing.Color.White;
            this.commentBoxHeader.Image = global::Properties.Resources.whitepencil_16px;
            this.commentBoxHeader.LinksVisible = false;
            this.commentBoxHeader.Location = new System.Drawing.Point(1, 1);
            this.commentBoxHeader.Margin = new System.Windows.Forms.Padding(4);
            this.commentBoxHeader.Name = "commentBoxHeader";
            this.commentBoxHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.commentBoxHeader.ShowFolderImage = false;
            this.commentBoxHeader.Size = new System.Drawing.Size(686, 24);
            this.commentBoxHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.commentBoxHeader.TabIndex = 253;
            this.commentBoxHeader.Tag = "CB";
            this.commentBoxHeader.Text = "Information Tabs";
            // splitterExpenseReportsReceipts
            this.splitterExpenseReportsReceipts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterExpenseReportsReceipts.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterExpenseReportsReceipts.Location = new System.Drawing.Point(0, 144);
            this.splitterExpenseReportsReceipts.Name = "splitterExpenseReportsReceipts";
            this.splitterExpenseReportsReceipts.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterExpenseReportsReceipts.Size = new System.Drawing.Size(688, 3);
            this.splitterExpenseReportsReceipts.TabIndex = 254;
            this.splitterExpenseReportsReceipts.TabStop = false;
            // folderPanel
            this.folderPanel.BorderColor = System.Drawing.Color.DimGray;
            this.folderPanel.BorderWidth = 1;
            this.folderPanel.Controls.Add(this.lblSaving);
            this.folderPanel.Controls.Add(this.folderHeader);
            this.folderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.folderPanel.GradientAngle = 0;
            this.folderPanel.GradientColor = System.Drawing.Color.Empty;
            this.folderPanel.Location = new System.Drawing.Point(0, 0);
            this.folderPanel.Name = "folderPanel";
            this.folderPanel.ShadowColor = System.Drawing.Color.Empty;
            this.folderPanel.ShadowCornerRadius = 2;
            this.folderPanel.ShadowDepth = 0;
            this.folderPanel.ShadowOffset = 5;
            this.folderPanel.Size = new System.Drawing.Size(688, 144);
            this.folderPanel.TabIndex = 253;
            this.folderPanel.Tag = "User Profile";
            // lblSaving
            this.lblSaving.AutoSize = true;
            this.lblSaving.BackColor = System.Drawing.Color.Transparent;
            this.lblSaving.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaving.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblSaving.Image = ((System.Drawing.Image)(resources.GetObject("lblSaving.Image")));
            this.lblSaving.Location = new System.Drawing.Point(126, 8);
            this.lblSaving.Name = "lblSaving";
            this.lblSaving.Size = new System.Drawing.Size(0, 16);
            this.lblSaving.TabIndex = 266;
            this.lblSaving.Visible = false;
            // folderHeader
            this.folderHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.folderHeader.BackColor = System.Drawing.Color.DimGray;
            this.folderHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.folderHeader.ForeColor = System.Drawing.Color.White;
            this.folderHeader.Image = global::Properties.Resources.folder_icon_120;
            this.folderHeader.LinksVisible = false;
            this.folderHeader.Location = new System.Drawing.Point(1, 1);
            this.folderHeader.Margin = new System.Windows.Forms.Padding(4);
            this.folderHeader.Name = "folderHeader";
            this.folderHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.folderHeader.ShowFolderImage = false;
            this.folderHeader.Size = new System.Drawing.Size(686, 24);
            this.folderHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.folderHeader.TabIndex = 251;
            this.folderHeader.Tag = "User Profile";
            this.folderHeader.Text = "No Folders Displayed";
            // imageList3
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Brown;
            this.imageList3.Images.SetKeyName(0, "");
            this.imageList3.Images.SetKeyName(1, "");
            this.imageList3.Images.SetKeyName(2, "");
            // buttonListNew
            this.buttonListNew.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonListNew.ImageStream")));
            this.buttonListNew.TransparentColor = System.Drawing.Color.Magenta;
            this.buttonListNew.Images.SetKeyName(0, "");
            this.buttonListNew.Images.SetKeyName(1, "");
            this.buttonListNew.Images.SetKeyName(2, "");
            this.buttonListNew.Images.SetKeyName(3, "");
            this.buttonListNew.Images.SetKeyName(4, "");
            this.buttonListNew.Images.SetKeyName(5, "");
            this.buttonListNew.Images.SetKeyName(6, "");
            this.buttonListNew.Images.SetKeyName(7, "");
            this.buttonListNew.Images.SetKeyName(8, "");
            this.buttonListNew.Images.SetKeyName(9, "");
            this.buttonListNew.Images.SetKeyName(10, "");
            this.buttonListNew.Images.SetKeyName(11, "");
            this.buttonListNew.Images.SetKeyName(12, "");
            // buttonList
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
            this.buttonList.Images.SetKeyName(18, "");
            this.buttonList.Images.SetKeyName(19, "");
            this.buttonList.Images.SetKeyName(20, "");
            this.buttonList.Images.SetKeyName(21, "");
            // buttonListYis
            this.buttonListYis.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonListYis.ImageStream")));
            this.buttonListYis.TransparentColor = System.Drawing.Color.Transparent;
            this.buttonListYis.Images.SetKeyName(0, "");
            this.buttonListYis.Images.SetKeyName(1, "");
            this.buttonListYis.Images.SetKeyName(2, "");
            this.buttonListYis.Images.SetKeyName(3, "");
            this.buttonListYis.Images.SetKeyName(4, "");
            this.buttonListYis.Images.SetKeyName(5, "");
            this.buttonListYis.Images.SetKeyName(6, "");
            this.buttonListYis.Images.SetKeyName(7, "");
            // gridView2
            this.gridView2.GridControl = null;
            this.gridView2.Name = "gridView2";
            // gridView1
            this.gridView1.GridControl = null;
            this.gridView1.Name = "gridView1";
            // imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "UpArrowY.bmp");
            this.imageList1.Images.SetKeyName(1, "DownArrowY.bmp");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "ThumbTack_Black13x13.gif");
            // imageList2
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.White;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            this.imageList2.Images.SetKeyName(9, "");
            this.imageList2.Images.SetKeyName(10, "");
            this.imageList2.Images.SetKeyName(11, "");
            // toolTip1
            this.toolTip1.AutomaticDelay = 300;
            // timerSave
            this.timerSave.Interval = 5000;
            this.timerSave.Tick += new System.EventHandler(this.timerSave_Tick);
            // timerRetrieve
            this.timerRetrieve.Interval = 7000;
            this.timerRetrieve.Tick += new System.EventHandler(this.timerRetrieve_Tick);
            // toolStrip
            this.toolStrip.AutoSize = false;
            this.toolStrip.BackColor = System.Drawing.Color.Gray;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.advancedSearchToolStripButton,
            this.toolStripSearchSeparator,
            this.searchToolStripButton,
            this.searchToolStripTextEdit,
            this.importToolStripDropDownButton,
            this.exportToolStripDropDownButton,
            this.reportsToolStripDropDownButton,
            this.printToolStripButton,
            this.personalizeToolStripButton,
            this.helpToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(998, 40);
            this.toolStrip.TabIndex = 255;
            this.toolStrip.TabStop = true;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // toolStripDropDownButton1
            this.toolStripDropDownButton1.AutoToolTip = false;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFolderToolStripItem,
            this.newReceiptToolStripItem});
            this.toolStripDropDownButton1.Image = global::com.elmeren.gui.forms.ToolBarIcons.NewButtonIcon;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Padding = new System.Windows.Forms.Padding(7);
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(71, 31);
            this.toolStripDropDownButton1.Text = "New";
            // newFolderToolStripItem
            this.newFolderToolStripItem.Name = "newFolderToolStripItem";
            this.newFolderToolStripItem.Size = new System.Drawing.Size(121, 22);
            this.newFolderToolStripItem.Text = "Folder";
            this.newFolderToolStripItem.Click += new System.EventHandler(this.newFolderToolStripButton_Click);
            // newReceiptToolStripItem
            this.newReceiptToolStripItem.Name = "newReceiptToolStripItem";
            this.newReceiptToolStripItem.Size = new System.Drawing.Size(121, 22);
            this.newReceiptToolStripItem.Text = "Receipt";
            this.newReceiptToolStripItem.Click += new System.EventHandler(this.newReceiptToolStripButton_Click);
            // advancedSearchToolStripButton
            this.advancedSearchToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.advancedSearchToolStripButton.AutoToolTip = false;
            this.advancedSearchToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.advancedSearchToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.advancedSearchToolStripButton.Name = "advancedSearchToolStripButton";
            this.advancedSearchToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.advancedSearchToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.advancedSearchToolStripButton.Size = new System.Drawing.Size(109, 34);
            this.advancedSearchToolStripButton.Text = "Advanced Search";
            this.advancedSearchToolStripButton.Click += new System.EventHandler(this.advancedSearchToolStripButton_Click);
            // toolStripSearchSeparator
            this.toolStripSearchSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSearchSeparator.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSearchSeparator.Name = "toolStripSearchSeparator";
            this.toolStripSearchSeparator.Size = new System.Drawing.Size(6, 34);
            // searchToolStripButton
            this.searchToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.searchToolStripButton.Image = com.elmeren.gui.forms.ToolBarIcons.SearchButtonIcon;
            this.searchToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchToolStripButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.searchToolStripButton.Name = "searchToolStripButton";
            this.searchToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.searchToolStripButton.Padding = new System.Windows.Forms.Padding(2, 7, 7, 7);
            this.searchToolStripButton.Size = new System.Drawing.Size(25, 33);
            this.searchToolStripButton.RunSearch += new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchButton.RunSearchDelegate(this.searchToolStrip_RunSearch);
            // searchToolStripTextEdit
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
            // importToolStripDropDownButton
            this.importToolStripDropDownButton.AutoToolTip = false;
            this.importToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiReceiveExpenseReports,
            this.bbiImportFromQuickenAccounts,
            this.toolStripMenuItem4,
            this.imageToCurrentReceiptToolStripMenuItem});
            this.importToolStripDropDownButton.Image = global::com.elmeren.gui.forms.ToolBarIcons.ImportButtonIcon;
            this.importToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.importToolStripDropDownButton.Name = "importToolStripDropDownButton";
            this.importToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(7);
            this.importToolStripDropDownButton.Size = new System.Drawing.Size(82, 31);
            this.importToolStripDropDownButton.Text = "Import";
            // bbiReceiveExpenseReports
            this.bbiReceiveExpenseReports.Name = "bbiReceiveExpenseReports";
            this.bbiReceiveExpenseReports.Size = new System.Drawing.Size(207, 22);
            this.bbiReceiveExpenseReports.Text = "Receipt Folder &File (.nrx)";
            this.bbiReceiveExpenseReports.Click += new System.EventHandler(this.bbiReceiveReceiptFolder_ItemClick);
            // bbiImportFromQuickenAccounts
            this.bbiImportFromQuickenAccounts.Name = "bbiImportFromQuickenAccounts";
            this.bbiImportFromQuickenAccounts.Size = new System.Drawing.Size(207, 22);
            this.bbiImportFromQuickenAccounts.Text = "&Quicken (Accounts)";
            this.bbiImportFromQuickenAccounts.Click += new System.EventHandler(this.bbiImportFromQuickenAccounts_ItemClick);
            // toolStripMenuItem4
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(204, 6);
            // imageToCurrentReceiptToolStripMenuItem
            this.imageToCurrentReceiptToolStripMenuItem.Name = "imageToCurrentReceiptToolStripMenuItem";
            this.imageToCurrentReceiptToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.imageToCurrentReceiptToolStripMenuItem.Text = "Image to Current Receipt";
            this.imageToCurrentReceiptToolStripMenuItem.Click += new System.EventHandler(this.imageToCurrentReceiptToolStripMenuItem_Click);
            // exportToolStripDropDownButton
            this.exportToolStripDropDownButton.AutoToolTip = false;
            this.exportToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiToNRX,
            this.toolStripMenuItem1,
            this.bbiToCSV,
            this.toolStripSeparator2,
            this.bsiExportToPDF,
            this.toolStripSeparator4,
            this.bbiToQIF,
            this.bbiDirectlyToQuickBooks,
            this.bbiToIIF,
            this.bbiToOFX});
            this.exportToolStripDropDownButton.Image = global::com.elmeren.gui.forms.ToolBarIcons.ExportButtonIcon;
            this.exportToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.exportToolStripDropDownButton.Name = "exportToolStripDropDownButton";
            this.exportToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(7);
            this.exportToolStripDropDownButton.Size = new System.Drawing.Size(82, 31);
            this.exportToolStripDropDownButton.Text = "Export";
            // bbiToNRX
            this.bbiToNRX.Name = "bbiToNRX";
            this.bbiToNRX.Size = new System.Drawing.Size(204, 22);
            this.bbiToNRX.Text = "Receipt Folder &File (.nrx)";
            this.bbiToNRX.Click += new System.EventHandler(this.bbiToNRX_ItemClick);
            // toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(201, 6);
            // bbiToCSV
            this.bbiToCSV.Name = "bbiToCSV";
            this.bbiToCSV.Size = new System.Drawing.Size(204, 22);
            this.bbiToCSV.Text = "Access/Excel (.&csv)";
            this.bbiToCSV.Click += new System.EventHandler(this.bbiToCSV_ItemClick);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(201, 6);
            // bsiExportToPDF
            this.bsiExportToPDF.Name = "bsiExportToPDF";
            this.bsiExportToPDF.Size = new System.Drawing.Size(204, 22);
            this.bsiExportToPDF.Text = "&PDF (Searchable)";
            this.bsiExportToPDF.Click += new System.EventHandler(this.bbiAsSearchablePDF_ItemClick);
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(201, 6);
            // bbiToQIF
            this.bbiToQIF.Name = "bbiToQIF";
            this.bbiToQIF.Size = new System.Drawing.Size(204, 22);
            this.bbiToQIF.Text = "&Quicken (.qif)";
            this.bbiToQIF.Click += new System.EventHandler(this.bbiToQIF_ItemClick);
            // bbiDirectlyToQuickBooks
            this.bbiDirectlyToQuickBooks.Name = "bbiDirectlyToQuickBooks";
            this.bbiDirectlyToQuickBooks.Size = new System.Drawing.Size(204, 22);
            this.bbiDirectlyToQuickBooks.Text = "Quick&Books (Direct)";
            this.bbiDirectlyToQuickBooks.Click += new System.EventHandler(this.bbiDirectlyToQuickBooks_ItemClick);
            // bbiToIIF
            this.bbiToIIF.Name = "bbiToIIF";
            this.bbiToIIF.Size = new System.Drawing.Size(204, 22);
            this.bbiToIIF.Text = "QuickBoo&ks (.iif)";
            this.bbiToIIF.Click += new System.EventHandler(this.bbiToIIF_ItemClick);
            // bbiToOFX
            this.bbiToOFX.Name = "bbiToOFX";
            this.bbiToOFX.Size = new System.Drawing.Size(204, 22);
            this.bbiToOFX.Text = "MS &Money (.ofx)";
            this.bbiToOFX.Click += new System.EventHandler(this.bbiToOFX_ItemClick);
            // reportsToolStripDropDownButton
            this.reportsToolStripDropDownButton.AutoToolTip = false;
            this.reportsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bsiFolderReports,
            this.bsiReceiptReports,
            this.bsiRunCustomReport,
            this.bsiExpenseReports});
            this.reportsToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("reportsToolStripDropDownButton.Image")));
            this.reportsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reportsToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.reportsToolStripDropDownButton.Name = "reportsToolStripDropDownButton";
            this.reportsToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(7);
            this.reportsToolStripDropDownButton.Size = new System.Drawing.Size(88, 31);
            this.reportsToolStripDropDownButton.Text = "Reports";
            // bsiFolderReports
            this.bsiFolderReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiSpendingByClientFolder,
            this.bbiSpendingByLocation,
            this.bbiSpendingByProjectFolder,
            this.bbiSpendingByPurpose,
            this.bbiSpendingByReportPeriod});
            this.bsiFolderReports.Name = "bsiFolderReports";
            this.bsiFolderReports.Size = new System.Drawing.Size(188, 22);
            this.bsiFolderReports.Text = "&Folder Reports";
            // bbiSpendingByClientFolder
            this.bbiSpendingByClientFolder.Name = "bbiSpendingByClientFolder";
            this.bbiSpendingByClientFolder.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByClientFolder.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByLocation
            this.bbiSpendingByLocation.Name = "bbiSpendingByLocation";
            this.bbiSpendingByLocation.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByLocation.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByProjectFolder
            this.bbiSpendingByProjectFolder.Name = "bbiSpendingByProjectFolder";
            this.bbiSpendingByProjectFolder.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByProjectFolder.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByPurpose
            this.bbiSpendingByPurpose.Name = "bbiSpendingByPurpose";
            this.bbiSpendingByPurpose.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByPurpose.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByReportPeriod
            this.bbiSpendingByReportPeriod.Name = "bbiSpendingByReportPeriod";
            this.bbiSpendingByReportPeriod.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByReportPeriod.Click += new System.EventHandler(this.startReportSetupWizard);
            // bsiReceiptReports
            this.bsiReceiptReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiSpendingByClient,
            this.bbiSpendingByExpenseCategory,
            this.bbiSpendingByPaymentType,
            this.bbiSpendingByProject,
            this.bbiSpendingByVendor,
            this.bsiSpendingByPaymentClass});
            this.bsiReceiptReports.Name = "bsiReceiptReports";
            this.bsiReceiptReports.Size = new System.Drawing.Size(188, 22);
            this.bsiReceiptReports.Text = "&Receipt Reports";
            // bbiSpendingByClient
            this.bbiSpendingByClient.Name = "bbiSpendingByClient";
            this.bbiSpendingByClient.Size = new System.Drawing.Size(217, 22);
            this.bbiSpendingByClient.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByExpenseCategory
            this.bbiSpendingByExpenseCategory.Name = "bbiSpendingByExpenseCategory";
            this.bbiSpendingByExpenseCategory.Size = new System.Drawing.Size(217, 22);
            this.bbiSpendingByExpenseCategory.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByPaymentType
            this.bbiSpendingByPaymentType.Name = "bbiSpendingByPaymentType";
            this.bbiSpendingByPaymentType.Size = new System.Drawing.Size(217, 22);
            this.bbiSpendingByPaymentType.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByProject
            this.bbiSpendingByProject.Name = "bbiSpendingByProject";
            this.bbiSpendingByProject.Size = new System.Drawing.Size(217, 22);
            this.bbiSpendingByProject.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByVendor
            this.bbiSpendingByVendor.Name = "bbiSpendingByVendor";
            this.bbiSpendingByVendor.Size = new System.Drawing.Size(217, 22);
            this.bbiSpendingByVendor.Click += new System.EventHandler(this.startReportSetupWizard);
            // bsiSpendingByPaymentClass
            this.bsiSpendingByPaymentClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiSpendingByBillable,
            this.bbiSpendingByPaidByCo,
            this.bbiSpendingByPersonal,
            this.bbiSpendingByReimbursable,
            this.bbiSpendingByTaxable});
            this.bsiSpendingByPaymentClass.Name = "bsiSpendingByPaymentClass";
            this.bsiSpendingByPaymentClass.Size = new System.Drawing.Size(217, 22);
            this.bsiSpendingByPaymentClass.Text = "Spending by Pa&yment Class";
            // bbiSpendingByBillable
            this.bbiSpendingByBillable.Name = "bbiSpendingByBillable";
            this.bbiSpendingByBillable.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByBillable.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByPaidByCo
            this.bbiSpendingByPaidByCo.Name = "bbiSpendingByPaidByCo";
            this.bbiSpendingByPaidByCo.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByPaidByCo.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByPersonal
            this.bbiSpendingByPersonal.Name = "bbiSpendingByPersonal";
            this.bbiSpendingByPersonal.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByPersonal.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByReimbursable
            this.bbiSpendingByReimbursable.Name = "bbiSpendingByReimbursable";
            this.bbiSpendingByReimbursable.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByReimbursable.Click += new System.EventHandler(this.startReportSetupWizard);
            // bbiSpendingByTaxable
            this.bbiSpendingByTaxable.Name = "bbiSpendingByTaxable";
            this.bbiSpendingByTaxable.Size = new System.Drawing.Size(78, 22);
            this.bbiSpendingByTaxable.Click += new System.EventHandler(this.startReportSetupWizard);
            // bsiRunCustomReport
            this.bsiRunCustomReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem22});
            this.bsiRunCustomReport.Name = "bsiRunCustomReport";
            this.bsiRunCustomReport.Size = new System.Drawing.Size(188, 22);
            this.bsiRunCustomReport.Text = "Run a Custom Report";
            this.bsiRunCustomReport.Visible = false;
            // ToolStripMenuItem22
            this.ToolStripMenuItem22.Name = "ToolStripMenuItem22";
            this.ToolStripMenuItem22.Size = new System.Drawing.Size(144, 22);
            this.ToolStripMenuItem22.Text = "Find more...";
            // bsiExpenseReports
            this.bsiExpenseReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiExpenseReportPDF,
            this.toolStripSeparator1,
            this.bbiToExcel,
            this.bbiToRTF,
            this.bbiToHTML});
            this.bsiExpenseReports.Name = "bsiExpenseReports";
            this.bsiExpenseReports.Size = new System.Drawing.Size(188, 22);
            this.bsiExpenseReports.Text = "&Expense Reports";
            // bbiExpenseReportPDF
            this.bbiExpenseReportPDF.Name = "bbiExpenseReportPDF";
            this.bbiExpenseReportPDF.Size = new System.Drawing.Size(169, 22);
            this.bbiExpenseReportPDF.Text = "PDF";
            this.bbiExpenseReportPDF.Click += new System.EventHandler(this.bbiAsReportPDF_ItemClick);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(166, 6);
            // bbiToExcel
            this.bbiToExcel.Name = "bbiToExcel";
            this.bbiToExcel.Size = new System.Drawing.Size(169, 22);
            this.bbiToExcel.Text = "E&xcel";
            this.bbiToExcel.Click += new System.EventHandler(this.bbiToExcel_ItemClick);
            // bbiToRTF
            this.bbiToRTF.Name = "bbiToRTF";
            this.bbiToRTF.Size = new System.Drawing.Size(169, 22);
            this.bbiToRTF.Text = "Word (.&rtf)";
            this.bbiToRTF.Click += new System.EventHandler(this.bbiToRTF_ItemClick);
            // bbiToHTML
            this.bbiToHTML.Name = "bbiToHTML";
            this.bbiToHTML.Size = new System.Drawing.Size(169, 22);
            this.bbiToHTML.Text = "Web Page (.&html)";
            this.bbiToHTML.Click += new System.EventHandler(this.bbiToHTML_ItemClick);
            // printToolStripButton
            this.printToolStripButton.AutoToolTip = false;
            this.printToolStripButton.Image = global::com.elmeren.gui.forms.ToolBarIcons.PrintButtonIcon;
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.printToolStripButton.Size = new System.Drawing.Size(63, 34);
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // personalizeToolStripButton
            this.personalizeToolStripButton.AutoToolTip = false;
            this.personalizeToolStripButton.Image = global::com.elmeren.gui.forms.ToolBarIcons.PersonalizeButtonIcon;
            this.personalizeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.personalizeToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.personalizeToolStripButton.Name = "personalizeToolStripButton";
            this.personalizeToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.personalizeToolStripButton.Size = new System.Drawing.Size(95, 34);
            this.personalizeToolStripButton.Text = "Personalize";
            this.personalizeToolStripButton.Click += new System.EventHandler(this.personalizeToolStripButton_Click);
            // helpToolStripButton
            this.helpToolStripButton.AutoToolTip = false;
            this.helpToolStripButton.Image = global::com.elmeren.gui.forms.ToolBarIcons.HelpButtonIcon;
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.helpToolStripButton.Size = new System.Drawing.Size(62, 34);
            this.helpToolStripButton.Text = "Help";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // menuStrip
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.imageToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(998, 24);
            this.menuStrip.TabIndex = 256;
            this.menuStrip.Text = "menuStrip1";
            // editToolStripMenuItem
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiAssignValue});
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // bbiAssignValue
            this.bbiAssignValue.Enabled = false;
            this.bbiAssignValue.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiAssignValue.MergeIndex = 0;
            this.bbiAssignValue.Name = "bbiAssignValue";
            this.bbiAssignValue.Size = new System.Drawing.Size(279, 22);
            this.bbiAssignValue.Text = "&Assign Receipt(s) to Tax Category Value";
            this.bbiAssignValue.Click += new System.EventHandler(this.bbiAssignReceipts_ItemClick);
            // imageToolStripMenuItem
            this.imageToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
            this.imageToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.imageToolStripMenuItem.Text = "&Image";
            // toolsToolStripMenuItem
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHideColumnsToolStripMenuItem,
            this.sortToolStripMenuItem,
            this.bsiColumnWidth,
            this.toolStripMenuItem2,
            this.bbiFindFoldersMissingKeyData,
            this.bbiFindReceiptsMissingKeyData,
            this.toolStripMenuItem3,
            this.siRecycleBin});
            this.toolsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // showHideColumnsToolStripMenuItem
            this.showHideColumnsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.folderColumnsToolStripMenuItem,
            this.receiptColumnsToolStripMenuItem});
            this.showHideColumnsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.showHideColumnsToolStripMenuItem.MergeIndex = 0;
            this.showHideColumnsToolStripMenuItem.Name = "showHideColumnsToolStripMenuItem";
            this.showHideColumnsToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.showHideColumnsToolStripMenuItem.Text = "&Show/Hide Columns";
            // folderColumnsToolStripMenuItem
            this.folderColumnsToolStripMenuItem.Name = "folderColumnsToolStripMenuItem";
            this.folderColumnsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.folderColumnsToolStripMenuItem.Text = "&Folder Columns";
            // receiptColumnsToolStripMenuItem
            this.receiptColumnsToolStripMenuItem.Name = "receiptColumnsToolStripMenuItem";
            this.receiptColumnsToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.receiptColumnsToolStripMenuItem.Text = "&Receipt Columns";
            // sortToolStripMenuItem
            this.sortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.folderColumnsToolStripMenuItem1,
            this.receiptColumnsToolStripMenuItem1});
            this.sortToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.sortToolStripMenuItem.MergeIndex = 1;
            this.sortToolStripMenuItem.Name = "sortToolStripMenuItem";
            this.sortToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.sortToolStripMenuItem.Text = "So&rt";
            // folderColumnsToolStripMenuItem1
            this.folderColumnsToolStripMenuItem1.Name = "folderColumnsToolStripMenuItem1";
            this.folderColumnsToolStripMenuItem1.Size = new System.Drawing.Size(126, 22);
            this.folderColumnsToolStripMenuItem1.Text = "&Folders";
            this.folderColumnsToolStripMenuItem1.Click += new System.EventHandler(this.bsiSortER_ItemClick);
            // receiptColumnsToolStripMenuItem1
            this.receiptColumnsToolStripMenuItem1.Name = "receiptColumnsToolStripMenuItem1";
            this.receiptColumnsToolStripMenuItem1.Size = new System.Drawing.Size(126, 22);
            this.receiptColumnsToolStripMenuItem1.Text = "&Receipts";
            this.receiptColumnsToolStripMenuItem1.Click += new System.EventHandler(this.bsiSortReceipts_ItemClick);
            // bsiColumnWidth
            this.bsiColumnWidth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiAutoSizeER,
            this.bbiAutoSizeRec});
            this.bsiColumnWidth.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bsiColumnWidth.MergeIndex = 2;
            this.bsiColumnWidth.Name = "bsiColumnWidth";
            this.bsiColumnWidth.Size = new System.Drawing.Size(233, 22);
            this.bsiColumnWidth.Text = "A&uto-Size Column Widths";
            // bbiAutoSizeER
            this.bbiAutoSizeER.Name = "bbiAutoSizeER";
            this.bbiAutoSizeER.Size = new System.Drawing.Size(164, 22);
            this.bbiAutoSizeER.Text = "&Folder Columns";
            this.bbiAutoSizeER.Click += new System.EventHandler(this.bbiAutoSizeER_ItemClick);
            // bbiAutoSizeRec
            this.bbiAutoSizeRec.Name = "bbiAutoSizeRec";
            this.bbiAutoSizeRec.Size = new System.Drawing.Size(164, 22);
            this.bbiAutoSizeRec.Text = "&Receipt Columns";
            this.bbiAutoSizeRec.Click += new System.EventHandler(this.bbiAutoSizeRec_ItemClick);
            // toolStripMenuItem2
            this.toolStripMenuItem2.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem2.MergeIndex = 3;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(230, 6);
            // bbiFindFoldersMissingKeyData
            this.bbiFindFoldersMissingKeyData.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiFindFoldersMissingKeyData.MergeIndex = 4;
            this.bbiFindFoldersMissingKeyData.Name = "bbiFindFoldersMissingKeyData";
            this.bbiFindFoldersMissingKeyData.Size = new System.Drawing.Size(233, 22);
            this.bbiFindFoldersMissingKeyData.Text = "Find Folders &Missing Key Data";
            this.bbiFindFoldersMissingKeyData.Click += new System.EventHandler(this.bbiFindFoldersMissingKeyData_Click);
            // bbiFindReceiptsMissingKeyData
            this.bbiFindReceiptsMissingKeyData.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiFindReceiptsMissingKeyData.MergeIndex = 5;
            this.bbiFindReceiptsMissingKeyData.Name = "bbiFindReceiptsMissingKeyData";
            this.bbiFindReceiptsMissingKeyData.Size = new System.Drawing.Size(233, 22);
            this.bbiFindReceiptsMissingKeyData.Text = "Find Receipts M&issing Key Data";
            this.bbiFindReceiptsMissingKeyData.Click += new System.EventHandler(this.bbiFindReceiptsMissingKeyData_Click);
            // toolStripMenuItem3
            this.toolStripMenuItem3.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem3.MergeIndex = 6;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(230, 6);
            // siRecycleBin
            this.siRecycleBin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iRecycleBinExpenseReports,
            this.iRecycleBinReceipts});
            this.siRecycleBin.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.siRecycleBin.MergeIndex = 11;
            this.siRecycleBin.Name = "siRecycleBin";
            this.siRecycleBin.Size = new System.Drawing.Size(233, 22);
            this.siRecycleBin.Text = "&Go To Deleted Items";
            // iRecycleBinExpenseReports
            this.iRecycleBinExpenseReports.Name = "iRecycleBinExpenseReports";
            this.iRecycleBinExpenseReports.Size = new System.Drawing.Size(159, 22);
            this.iRecycleBinExpenseReports.Text = "Receipt &Folders";
            this.iRecycleBinExpenseReports.Click += new System.EventHandler(this.iRecycleBinExpenseReports_ItemClick);
            // iRecycleBinReceipts
            this.iRecycleBinReceipts.Name = "iRecycleBinReceipts";
            this.iRecycleBinReceipts.Size = new System.Drawing.Size(159, 22);
            this.iRecycleBinReceipts.Text = "&Receipts";
            this.iRecycleBinReceipts.Click += new System.EventHandler(this.iRecycleBinReceipts_ItemClick);
            // splitterSearchAndEditArea
            this.splitterSearchAndEditArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterSearchAndEditArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterSearchAndEditArea.Location = new System.Drawing.Point(307, 116);
            this.splitterSearchAndEditArea.Name = "splitterSearchAndEditArea";
            this.splitterSearchAndEditArea.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterSearchAndEditArea.Size = new System.Drawing.Size(688, 3);
            this.splitterSearchAndEditArea.TabIndex = 267;
            this.splitterSearchAndEditArea.TabStop = false;
            this.splitterSearchAndEditArea.Visible = false;
            // pnlSearch
            this.pnlSearch.AutoScroll = true;
            this.pnlSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlSearch.BorderWidth = 1;
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.GradientAngle = 0;
            this.pnlSearch.GradientColor = System.Drawing.Color.Empty;
            this.pnlSearch.Location = new System.Drawing.Point(307, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.ShadowColor = System.Drawing.Color.Empty;
            this.pnlSearch.ShadowCornerRadius = 2;
            this.pnlSearch.ShadowDepth = 0;
            this.pnlSearch.ShadowOffset = 5;
            this.pnlSearch.Size = new System.Drawing.Size(688, 116);
            this.pnlSearch.TabIndex = 266;
            this.pnlSearch.Text = "pnlSearch";
            this.pnlSearch.Visible = false;
            // paddingPanel
            this.paddingPanel.Controls.Add(this.pnlRight);
            this.paddingPanel.Controls.Add(this.splitterSearchAndEditArea);
            this.paddingPanel.Controls.Add(this.pnlSearch);
            this.paddingPanel.Controls.Add(this.splitterImageViewerExpenseReport);
            this.paddingPanel.Controls.Add(this.pnlLeft);
            this.paddingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paddingPanel.Location = new System.Drawing.Point(0, 64);
            this.paddingPanel.Name = "paddingPanel";
            this.paddingPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.paddingPanel.Size = new System.Drawing.Size(998, 676);
            this.paddingPanel.TabIndex = 0;
            // ccExpenseReportManagerScreen
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(998, 740);
            this.Controls.Add(this.paddingPanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = sCLASSNAME;
            this.pnlRight.ResumeLayout(false);
            this.receiptPanel.ResumeLayout(false);
            this.pnlCommentBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabInformation)).EndInit();
            this.tabInformation.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Street.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.City.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StateId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PostalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.POBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountryId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserRoleId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Title.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationNameId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Web.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Phone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CellPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FAX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Email.Properties)).EndInit();
            this.ERCommentPanel.ResumeLayout(false);
            this.folderPanel.ResumeLayout(false);
            this.folderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.paddingPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
