using System;
using System.Windows.Forms;

using MiraTro.Components;
using MiraTro.Components.Controls;
using MiraTro.Components.Interfaces;

using com.elmeren.gui.controls;
using com.elmeren.printing;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.gui.forms
{
    internal partial class ccDigitalDocManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Controls are added in reverse docking order: later-added Top/Bottom/Left panels dock
        /// first, so reordering Controls.Add calls rearranges the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccDigitalDocManagerScreen));
            this.pnlLeft = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.pnlFindControl = new System.Windows.Forms.Panel();
            this.topLabel = new System.Windows.Forms.Label();
            this.splitterImageViewerDigitalDocContainer = new System.Windows.Forms.Splitter();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlDigitalDoc = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.btnDigitalDoc = new MiraTro.Components.Controls.StripedHeader();
            this.splitterDigitalDocsInformationTabs = new System.Windows.Forms.Splitter();
            this.pnlCommentBox = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.tabInformation = new DevComponents.DotNetBar.TabControl();
            this.DDCommentPanel = new DevComponents.DotNetBar.PanelEx();
            this.pnlHeaderBackgroundFocus = new System.Windows.Forms.Panel();
            this.pnlHeaderBackgroundDefault = new System.Windows.Forms.Panel();
            this.DigitalDocCommentPanel = new DevComponents.DotNetBar.PanelEx();
            this.tabDDCommentPanel = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabDigitalDocCommentPanel = new DevComponents.DotNetBar.TabItem(this.components);
            this.commentBoxHeader = new MiraTro.Components.Controls.StripedHeader();
            this.splitterDigitalDocContainersDigitalDocs = new System.Windows.Forms.Splitter();
            this.pnlDigitalDocContainer = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.lblSaving = new System.Windows.Forms.Label();
            this.btnDigitalDocContainer = new MiraTro.Components.Controls.StripedHeader();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.buttonListNew = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.bsiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiAssignValue = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiCombineLineItems = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiSeparateDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSeparateLineItemCurrent = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiSeparateLineItemAll = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiShowHideColumnHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiShowHideFolderColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiShowHideDocumentColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiSort = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiSortFolders = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiSortDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.bsiColumnWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiAutoSizeFolders = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiAutoSizeDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.bbiFindFoldersMissingKeyData = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiFindDocumentsMissingKeyData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.bbiRecycleBin = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiRecycleBinFolders = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiRecycleBinDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList2MDI = new System.Windows.Forms.ImageList(this.components);
            this.bbiFoldersToOtherRecipient = new System.Windows.Forms.ToolStripMenuItem();
            this.bbiDocumentsToOtherRecipient = new System.Windows.Forms.ToolStripMenuItem();
            this.blbiCheckTaxData = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerSave = new System.Windows.Forms.Timer(this.components);
            this.timerRetrieve = new System.Windows.Forms.Timer(this.components);
            this.timerFindMyStuffTip = new System.Windows.Forms.Timer(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.newFolderToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.folderToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.newDocumentToolStripButton = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImport = new System.Windows.Forms.ToolStripDropDownButton();
            this.documentFolderFilenrfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.imageToCurrentDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.documentFolderFilenrfToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.pDFReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFSearchableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.personalizeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.advancedSearchToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSearchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolStripButton = new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchButton();
            this.searchToolStripTextEdit = new com.elmeren.gui.controls.findcontrol.ToolStripKeywordSearchBox();
            this.folderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitterSearchAndEditArea = new System.Windows.Forms.Splitter();
            this.pnlSearch = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.paddingPanel = new System.Windows.Forms.Panel();
            this.pnlRight.SuspendLayout();
            this.pnlDigitalDoc.SuspendLayout();
            this.pnlCommentBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabInformation)).BeginInit();
            this.tabInformation.SuspendLayout();
            this.DDCommentPanel.SuspendLayout();
            this.pnlDigitalDocContainer.SuspendLayout();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.paddingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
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
            this.pnlLeft.Size = new System.Drawing.Size(444, 673);
            this.pnlLeft.TabIndex = 109;
            // 
            // pnlFindControl
            // 
            this.pnlFindControl.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFindControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFindControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlFindControl.ForeColor = System.Drawing.Color.White;
            this.pnlFindControl.Location = new System.Drawing.Point(0, 0);
            this.pnlFindControl.Name = "pnlFindControl";
            this.pnlFindControl.Size = new System.Drawing.Size(301, 613);
            this.pnlFindControl.TabIndex = 3;
            // 
            // topLabel
            // 
            this.topLabel.BackColor = System.Drawing.SystemColors.Control;
            this.topLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topLabel.Image = ((System.Drawing.Image)(resources.GetObject("topLabel.Image")));
            this.topLabel.Location = new System.Drawing.Point(0, 0);
            this.topLabel.Name = "topLabel";
            this.topLabel.Size = new System.Drawing.Size(301, 0);
            this.topLabel.TabIndex = 0;
            // 
            // splitterImageViewerDigitalDocContainer
            // 
            this.splitterImageViewerDigitalDocContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterImageViewerDigitalDocContainer.Location = new System.Drawing.Point(447, 0);
            this.splitterImageViewerDigitalDocContainer.Name = "splitterImageViewerDigitalDocContainer";
            this.splitterImageViewerDigitalDocContainer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterImageViewerDigitalDocContainer.Size = new System.Drawing.Size(3, 673);
            this.splitterImageViewerDigitalDocContainer.TabIndex = 110;
            this.splitterImageViewerDigitalDocContainer.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.AutoScroll = true;
            this.pnlRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlRight.Controls.Add(this.pnlDigitalDoc);
            this.pnlRight.Controls.Add(this.splitterDigitalDocsInformationTabs);
            this.pnlRight.Controls.Add(this.pnlCommentBox);
            this.pnlRight.Controls.Add(this.splitterDigitalDocContainersDigitalDocs);
            this.pnlRight.Controls.Add(this.pnlDigitalDocContainer);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(450, 5);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlRight.Size = new System.Drawing.Size(563, 668);
            this.pnlRight.TabIndex = 253;
            // 
            // pnlDigitalDoc
            // 
            this.pnlDigitalDoc.AutoScroll = true;
            this.pnlDigitalDoc.BorderColor = System.Drawing.Color.DimGray;
            this.pnlDigitalDoc.BorderWidth = 1;
            this.pnlDigitalDoc.Controls.Add(this.btnDigitalDoc);
            this.pnlDigitalDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDigitalDoc.GradientAngle = 0;
            this.pnlDigitalDoc.GradientColor = System.Drawing.Color.Empty;
            this.pnlDigitalDoc.Location = new System.Drawing.Point(0, 147);
            this.pnlDigitalDoc.Name = "pnlDigitalDoc";
            this.pnlDigitalDoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlDigitalDoc.ShadowColor = System.Drawing.Color.Empty;
            this.pnlDigitalDoc.ShadowCornerRadius = 2;
            this.pnlDigitalDoc.ShadowDepth = 0;
            this.pnlDigitalDoc.ShadowOffset = 5;
            this.pnlDigitalDoc.Size = new System.Drawing.Size(563, 369);
            this.pnlDigitalDoc.TabIndex = 257;
            this.pnlDigitalDoc.Tag = "DDC";
            // 
            // btnDigitalDoc
            // 
            this.btnDigitalDoc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDigitalDoc.BackColor = System.Drawing.Color.DimGray;
            this.btnDigitalDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDigitalDoc.ForeColor = System.Drawing.Color.White;
            this.btnDigitalDoc.Image = global::Properties.Resources.paper_16px;
            this.btnDigitalDoc.LinksVisible = false;
            this.btnDigitalDoc.Location = new System.Drawing.Point(1, 1);
            this.btnDigitalDoc.Name = "btnDigitalDoc";
            this.btnDigitalDoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDigitalDoc.ShowFolderImage = false;
            this.btnDigitalDoc.Size = new System.Drawing.Size(561, 24);
            this.btnDigitalDoc.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.btnDigitalDoc.TabIndex = 267;
            this.btnDigitalDoc.Tag = "DDC";
            this.btnDigitalDoc.Text = "No Documents Displayed";
            // 
            // splitterDigitalDocsInformationTabs
            // 
            this.splitterDigitalDocsInformationTabs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterDigitalDocsInformationTabs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterDigitalDocsInformationTabs.Location = new System.Drawing.Point(0, 516);
            this.splitterDigitalDocsInformationTabs.Name = "splitterDigitalDocsInformationTabs";
            this.splitterDigitalDocsInformationTabs.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterDigitalDocsInformationTabs.Size = new System.Drawing.Size(563, 3);
            this.splitterDigitalDocsInformationTabs.TabIndex = 256;
            this.splitterDigitalDocsInformationTabs.TabStop = false;
            // 
            // pnlCommentBox
            // 
            this.pnlCommentBox.BorderColor = System.Drawing.Color.DimGray;
            this.pnlCommentBox.BorderWidth = 1;
            this.pnlCommentBox.Controls.Add(this.tabInformation);
            this.pnlCommentBox.Controls.Add(this.commentBoxHeader);
            this.pnlCommentBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommentBox.GradientAngle = 0;
            this.pnlCommentBox.GradientColor = System.Drawing.Color.Empty;
            this.pnlCommentBox.Location = new System.Drawing.Point(0, 519);
            this.pnlCommentBox.Name = "pnlCommentBox";
            this.pnlCommentBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlCommentBox.ShadowColor = System.Drawing.Color.Empty;
            this.pnlCommentBox.ShadowCornerRadius = 2;
            this.pnlCommentBox.ShadowDepth = 0;
            this.pnlCommentBox.ShadowOffset = 5;
            this.pnlCommentBox.Size = new System.Drawing.Size(563, 149);
            this.pnlCommentBox.TabIndex = 255;
            this.pnlCommentBox.Tag = "CB";
            // 
            // tabInformation
            // 
            this.tabInformation.CanReorderTabs = false;
            this.tabInformation.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.Orange;
            this.tabInformation.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.White;
            this.tabInformation.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(147)))), ((int)(((byte)(154)))));
            this.tabInformation.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(147)))), ((int)(((byte)(154)))));
            this.tabInformation.Controls.Add(this.DDCommentPanel);
            this.tabInformation.Controls.Add(this.DigitalDocCommentPanel);
            this.tabInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabInformation.Location = new System.Drawing.Point(1, 25);
            this.tabInformation.Name = "tabInformation";
            this.tabInformation.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabInformation.SelectedTabIndex = 0;
            this.tabInformation.Size = new System.Drawing.Size(561, 123);
            this.tabInformation.TabIndex = 0;
            this.tabInformation.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabInformation.Tabs.Add(this.tabDDCommentPanel);
            this.tabInformation.Tabs.Add(this.tabDigitalDocCommentPanel);
            this.tabInformation.TabsVisible = false;
            this.tabInformation.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabInformation_SelectedTabChanged);
            // 
            // DDCommentPanel
            // 
            this.DDCommentPanel.Controls.Add(this.pnlHeaderBackgroundFocus);
            this.DDCommentPanel.Controls.Add(this.pnlHeaderBackgroundDefault);
            this.DDCommentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DDCommentPanel.Location = new System.Drawing.Point(0, 0);
            this.DDCommentPanel.Name = "DDCommentPanel";
            this.DDCommentPanel.Size = new System.Drawing.Size(561, 123);
            this.DDCommentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.DDCommentPanel.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.DDCommentPanel.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.DDCommentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.DDCommentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.DDCommentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.DDCommentPanel.Style.GradientAngle = 90;
            this.DDCommentPanel.TabIndex = 2;
            this.DDCommentPanel.Tag = "DigitalDocContainer";
            // 
            // pnlHeaderBackgroundFocus
            // 
            this.pnlHeaderBackgroundFocus.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeaderBackgroundFocus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlHeaderBackgroundFocus.BackgroundImage")));
            this.pnlHeaderBackgroundFocus.Location = new System.Drawing.Point(643, 92);
            this.pnlHeaderBackgroundFocus.Name = "pnlHeaderBackgroundFocus";
            this.pnlHeaderBackgroundFocus.Size = new System.Drawing.Size(19, 19);
            this.pnlHeaderBackgroundFocus.TabIndex = 138;
            this.pnlHeaderBackgroundFocus.Visible = false;
            // 
            // pnlHeaderBackgroundDefault
            // 
            this.pnlHeaderBackgroundDefault.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeaderBackgroundDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlHeaderBackgroundDefault.BackgroundImage")));
            this.pnlHeaderBackgroundDefault.Location = new System.Drawing.Point(682, 92);
            this.pnlHeaderBackgroundDefault.Name = "pnlHeaderBackgroundDefault";
            this.pnlHeaderBackgroundDefault.Size = new System.Drawing.Size(19, 19);
            this.pnlHeaderBackgroundDefault.TabIndex = 137;
            this.pnlHeaderBackgroundDefault.Visible = false;
            // 
            // DigitalDocCommentPanel
            // 
            this.DigitalDocCommentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DigitalDocCommentPanel.Location = new System.Drawing.Point(0, 0);
            this.DigitalDocCommentPanel.Name = "DigitalDocCommentPanel";
            this.DigitalDocCommentPanel.Size = new System.Drawing.Size(561, 123);
            this.DigitalDocCommentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.DigitalDocCommentPanel.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.DigitalDocCommentPanel.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.DigitalDocCommentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.DigitalDocCommentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.DigitalDocCommentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.DigitalDocCommentPanel.Style.GradientAngle = 90;
            this.DigitalDocCommentPanel.TabIndex = 3;
            this.DigitalDocCommentPanel.Tag = "DigitalDoc";
            // 
            // tabDDCommentPanel
            // 
            this.tabDDCommentPanel.AttachedControl = this.DDCommentPanel;
            this.tabDDCommentPanel.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabDDCommentPanel.Name = "tabDDCommentPanel";
            this.tabDDCommentPanel.Text = "Folder";
            // 
            // tabDigitalDocCommentPanel
            // 
            this.tabDigitalDocCommentPanel.AttachedControl = this.DigitalDocCommentPanel;
            this.tabDigitalDocCommentPanel.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabDigitalDocCommentPanel.Name = "tabDigitalDocCommentPanel";
            this.tabDigitalDocCommentPanel.Text = "Document";
            // 
            // commentBoxHeader
            // 
            this.commentBoxHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commentBoxHeader.BackColor = System.Drawing.Color.DimGray;
            this.commentBoxHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.commentBoxHeader.ForeColor = System.Drawing.Color.White;
            this.commentBoxHeader.Image = null;
            this.commentBoxHeader.LinksVisible = false;
            this.commentBoxHeader.Location = new System.Drawing.Point(1, 1);
            this.commentBoxHeader.Name = "commentBoxHeader";
            this.commentBoxHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.commentBoxHeader.ShowFolderImage = false;
            this.commentBoxHeader.Size = new System.Drawing.Size(561, 24);
            this.commentBoxHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.commentBoxHeader.TabIndex = 253;
            this.commentBoxHeader.Tag = "CB";
            this.commentBoxHeader.Text = "Information Tabs";
            // 
            // splitterDigitalDocContainersDigitalDocs
            // 
            this.splitterDigitalDocContainersDigitalDocs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterDigitalDocContainersDigitalDocs.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterDigitalDocContainersDigitalDocs.Location = new System.Drawing.Point(0, 144);
            this.splitterDigitalDocContainersDigitalDocs.Name = "splitterDigitalDocContainersDigitalDocs";
            this.splitterDigitalDocContainersDigitalDocs.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterDigitalDocContainersDigitalDocs.Size = new System.Drawing.Size(563, 3);
            this.splitterDigitalDocContainersDigitalDocs.TabIndex = 254;
            this.splitterDigitalDocContainersDigitalDocs.TabStop = false;
            // 
            // pnlDigitalDocContainer
            // 
            this.pnlDigitalDocContainer.BorderColor = System.Drawing.Color.DimGray;
            this.pnlDigitalDocContainer.BorderWidth = 1;
            this.pnlDigitalDocContainer.Controls.Add(this.lblSaving);
            this.pnlDigitalDocContainer.Controls.Add(this.btnDigitalDocContainer);
            this.pnlDigitalDocContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDigitalDocContainer.GradientAngle = 0;
            this.pnlDigitalDocContainer.GradientColor = System.Drawing.Color.Empty;
            this.pnlDigitalDocContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlDigitalDocContainer.Name = "pnlDigitalDocContainer";
            this.pnlDigitalDocContainer.ShadowColor = System.Drawing.Color.Empty;
            this.pnlDigitalDocContainer.ShadowCornerRadius = 2;
            this.pnlDigitalDocContainer.ShadowDepth = 0;
            this.pnlDigitalDocContainer.ShadowOffset = 5;
            this.pnlDigitalDocContainer.Size = new System.Drawing.Size(563, 144);
            this.pnlDigitalDocContainer.TabIndex = 253;
            // 
            // lblSaving
            // 
            this.lblSaving.AutoSize = true;
            this.lblSaving.BackColor = System.Drawing.Color.Transparent;
            this.lblSaving.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaving.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblSaving.Location = new System.Drawing.Point(125, 7);
            this.lblSaving.Name = "lblSaving";
            this.lblSaving.Size = new System.Drawing.Size(0, 16);
            this.lblSaving.TabIndex = 266;
            this.lblSaving.Visible = false;
            // 
            // btnDigitalDocContainer
            // 
            this.btnDigitalDocContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDigitalDocContainer.BackColor = System.Drawing.Color.DimGray;
            this.btnDigitalDocContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDigitalDocContainer.ForeColor = System.Drawing.Color.White;
            this.btnDigitalDocContainer.Image = global::Properties.Resources.WhiteFolder;
            this.btnDigitalDocContainer.LinksVisible = false;
            this.btnDigitalDocContainer.Location = new System.Drawing.Point(1, 1);
            this.btnDigitalDocContainer.Name = "btnDigitalDocContainer";
            this.btnDigitalDocContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDigitalDocContainer.ShowFolderImage = false;
            this.btnDigitalDocContainer.Size = new System.Drawing.Size(561, 24);
            this.btnDigitalDocContainer.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.btnDigitalDocContainer.TabIndex = 251;
            this.btnDigitalDocContainer.TabStop = false;
            this.btnDigitalDocContainer.Text = "No Folders Displayed";
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Brown;
            this.imageList3.Images.SetKeyName(0, "");
            this.imageList3.Images.SetKeyName(1, "");
            this.imageList3.Images.SetKeyName(2, "");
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
            this.buttonListNew.Images.SetKeyName(7, "");
            this.buttonListNew.Images.SetKeyName(8, "");
            this.buttonListNew.Images.SetKeyName(9, "");
            this.buttonListNew.Images.SetKeyName(10, "");
            this.buttonListNew.Images.SetKeyName(11, "");
            this.buttonListNew.Images.SetKeyName(12, "");
            this.buttonListNew.Images.SetKeyName(13, "Document 2 Email_24_4.bmp");
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bsiEdit,
            this.bsiTools});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1016, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // bsiEdit
            // 
            this.bsiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiAssignValue,
            this.bbiCombineLineItems,
            this.bsiSeparateDocument});
            this.bsiEdit.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.bsiEdit.MergeIndex = 1;
            this.bsiEdit.Name = "bsiEdit";
            this.bsiEdit.Size = new System.Drawing.Size(39, 20);
            this.bsiEdit.Text = "&Edit";
            // 
            // bbiAssignValue
            // 
            this.bbiAssignValue.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiAssignValue.MergeIndex = 0;
            this.bbiAssignValue.Name = "bbiAssignValue";
            this.bbiAssignValue.Size = new System.Drawing.Size(240, 22);
            this.bbiAssignValue.Text = "&Assign Document(s)";
            this.bbiAssignValue.Click += new System.EventHandler(this.bbiAssignValue_ItemClick);
            // 
            // bbiCombineLineItems
            // 
            this.bbiCombineLineItems.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiCombineLineItems.MergeIndex = 1;
            this.bbiCombineLineItems.Name = "bbiCombineLineItems";
            this.bbiCombineLineItems.Size = new System.Drawing.Size(240, 22);
            this.bbiCombineLineItems.Text = "C&ombine Documents";
            this.bbiCombineLineItems.Click += new System.EventHandler(this.bbiCombineLineItems_ItemClick);
            // 
            // bsiSeparateDocument
            // 
            this.bsiSeparateDocument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiSeparateLineItemCurrent,
            this.bbiSeparateLineItemAll});
            this.bsiSeparateDocument.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bsiSeparateDocument.MergeIndex = 2;
            this.bsiSeparateDocument.Name = "bsiSeparateDocument";
            this.bsiSeparateDocument.Size = new System.Drawing.Size(240, 22);
            this.bsiSeparateDocument.Text = "&Separate Multi-Page Document";
            // 
            // bbiSeparateLineItemCurrent
            // 
            this.bbiSeparateLineItemCurrent.Name = "bbiSeparateLineItemCurrent";
            this.bbiSeparateLineItemCurrent.Size = new System.Drawing.Size(304, 22);
            this.bbiSeparateLineItemCurrent.Text = "Make &Current Image Into A New Document";
            this.bbiSeparateLineItemCurrent.Click += new System.EventHandler(this.bbiSeparateLineItemCurrent_ItemClick);
            // 
            // bbiSeparateLineItemAll
            // 
            this.bbiSeparateLineItemAll.MergeIndex = 4;
            this.bbiSeparateLineItemAll.Name = "bbiSeparateLineItemAll";
            this.bbiSeparateLineItemAll.Size = new System.Drawing.Size(304, 22);
            this.bbiSeparateLineItemAll.Text = "Make &All Images Into Individual Documents";
            this.bbiSeparateLineItemAll.Click += new System.EventHandler(this.bbiSeparateLineItemAll_ItemClick);
            // 
            // bsiTools
            // 
            this.bsiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bsiShowHideColumnHeaders,
            this.bsiSort,
            this.bsiColumnWidth,
            this.toolStripMenuItem1,
            this.bbiFindFoldersMissingKeyData,
            this.bbiFindDocumentsMissingKeyData,
            this.toolStripMenuItem5,
            this.bbiRecycleBin});
            this.bsiTools.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.bsiTools.Name = "bsiTools";
            this.bsiTools.Size = new System.Drawing.Size(48, 20);
            this.bsiTools.Text = "&Tools";
            // 
            // bsiShowHideColumnHeaders
            // 
            this.bsiShowHideColumnHeaders.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiShowHideFolderColumns,
            this.bbiShowHideDocumentColumns});
            this.bsiShowHideColumnHeaders.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bsiShowHideColumnHeaders.MergeIndex = 0;
            this.bsiShowHideColumnHeaders.Name = "bsiShowHideColumnHeaders";
            this.bsiShowHideColumnHeaders.Size = new System.Drawing.Size(254, 22);
            this.bsiShowHideColumnHeaders.Text = "&Show/Hide Columns";
            // 
            // bbiShowHideFolderColumns
            // 
            this.bbiShowHideFolderColumns.Name = "bbiShowHideFolderColumns";
            this.bbiShowHideFolderColumns.Size = new System.Drawing.Size(181, 22);
            this.bbiShowHideFolderColumns.Text = "&Folder Columns";
            // 
            // bbiShowHideDocumentColumns
            // 
            this.bbiShowHideDocumentColumns.Name = "bbiShowHideDocumentColumns";
            this.bbiShowHideDocumentColumns.Size = new System.Drawing.Size(181, 22);
            this.bbiShowHideDocumentColumns.Text = "&Document Columns";
            // 
            // bsiSort
            // 
            this.bsiSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bsiSortFolders,
            this.bsiSortDocuments});
            this.bsiSort.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bsiSort.MergeIndex = 1;
            this.bsiSort.Name = "bsiSort";
            this.bsiSort.Size = new System.Drawing.Size(254, 22);
            this.bsiSort.Text = "S&ort";
            // 
            // bsiSortFolders
            // 
            this.bsiSortFolders.Name = "bsiSortFolders";
            this.bsiSortFolders.Size = new System.Drawing.Size(135, 22);
            this.bsiSortFolders.Text = "&Folders";
            this.bsiSortFolders.Click += new System.EventHandler(this.bsiSortFolders_ItemClick);
            // 
            // bsiSortDocuments
            // 
            this.bsiSortDocuments.Name = "bsiSortDocuments";
            this.bsiSortDocuments.Size = new System.Drawing.Size(135, 22);
            this.bsiSortDocuments.Text = "&Documents";
            this.bsiSortDocuments.Click += new System.EventHandler(this.bsiSortDocuments_ItemClick);
            // 
            // bsiColumnWidth
            // 
            this.bsiColumnWidth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiAutoSizeFolders,
            this.bbiAutoSizeDocuments});
            this.bsiColumnWidth.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bsiColumnWidth.MergeIndex = 2;
            this.bsiColumnWidth.Name = "bsiColumnWidth";
            this.bsiColumnWidth.Size = new System.Drawing.Size(254, 22);
            this.bsiColumnWidth.Text = "A&uto-Size Column Widths";
            // 
            // bbiAutoSizeFolders
            // 
            this.bbiAutoSizeFolders.Name = "bbiAutoSizeFolders";
            this.bbiAutoSizeFolders.Size = new System.Drawing.Size(181, 22);
            this.bbiAutoSizeFolders.Text = "&Folder Columns";
            this.bbiAutoSizeFolders.Click += new System.EventHandler(this.bbiAutoSizeFolders_ItemClick);
            // 
            // bbiAutoSizeDocuments
            // 
            this.bbiAutoSizeDocuments.Name = "bbiAutoSizeDocuments";
            this.bbiAutoSizeDocuments.Size = new System.Drawing.Size(181, 22);
            this.bbiAutoSizeDocuments.Text = "&Document Columns";
            this.bbiAutoSizeDocuments.Click += new System.EventHandler(this.bbiAutoSizeDocuments_ItemClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem1.MergeIndex = 3;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(251, 6);
            // 
            // bbiFindFoldersMissingKeyData
            // 
            this.bbiFindFoldersMissingKeyData.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiFindFoldersMissingKeyData.MergeIndex = 4;
            this.bbiFindFoldersMissingKeyData.Name = "bbiFindFoldersMissingKeyData";
            this.bbiFindFoldersMissingKeyData.Size = new System.Drawing.Size(254, 22);
            this.bbiFindFoldersMissingKeyData.Text = "Find Folders &Missing Key Data";
            this.bbiFindFoldersMissingKeyData.Click += new System.EventHandler(this.bbiFindFoldersMissingKeyData_Click);
            // 
            // bbiFindDocumentsMissingKeyData
            // 
            this.bbiFindDocumentsMissingKeyData.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiFindDocumentsMissingKeyData.MergeIndex = 5;
            this.bbiFindDocumentsMissingKeyData.Name = "bbiFindDocumentsMissingKeyData";
            this.bbiFindDocumentsMissingKeyData.Size = new System.Drawing.Size(254, 22);
            this.bbiFindDocumentsMissingKeyData.Text = "Find Documents M&issing Key Data";
            this.bbiFindDocumentsMissingKeyData.Click += new System.EventHandler(this.bbiFindDocumentsMissingKeyData_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem5.MergeIndex = 6;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(251, 6);
            // 
            // bbiRecycleBin
            // 
            this.bbiRecycleBin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bbiRecycleBinFolders,
            this.bbiRecycleBinDocuments});
            this.bbiRecycleBin.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.bbiRecycleBin.MergeIndex = 11;
            this.bbiRecycleBin.Name = "bbiRecycleBin";
            this.bbiRecycleBin.Size = new System.Drawing.Size(254, 22);
            this.bbiRecycleBin.Text = "&Go To Deleted Items";
            // 
            // bbiRecycleBinFolders
            // 
            this.bbiRecycleBinFolders.Name = "bbiRecycleBinFolders";
            this.bbiRecycleBinFolders.Size = new System.Drawing.Size(171, 22);
            this.bbiRecycleBinFolders.Text = "Document &Folders";
            this.bbiRecycleBinFolders.Click += new System.EventHandler(this.bbiRecycleBinFolders_ItemClick);
            // 
            // bbiRecycleBinDocuments
            // 
            this.bbiRecycleBinDocuments.Name = "bbiRecycleBinDocuments";
            this.bbiRecycleBinDocuments.Size = new System.Drawing.Size(171, 22);
            this.bbiRecycleBinDocuments.Text = "&Documents";
            this.bbiRecycleBinDocuments.Click += new System.EventHandler(this.bbiRecycleBinDocuments_ItemClick);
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
            this.imageList2MDI.Images.SetKeyName(53, "Copy.bmp");
            this.imageList2MDI.Images.SetKeyName(54, "photocopier_16.bmp");
            this.imageList2MDI.Images.SetKeyName(55, "combine.bmp");
            this.imageList2MDI.Images.SetKeyName(56, "separate.bmp");
            this.imageList2MDI.Images.SetKeyName(57, "separate_current.bmp");
            this.imageList2MDI.Images.SetKeyName(58, "separate_all.bmp");
            this.imageList2MDI.Images.SetKeyName(59, "Document 2 Up_16_2.bmp");
            this.imageList2MDI.Images.SetKeyName(60, "document 2 Down_16.bmp");
            this.imageList2MDI.Images.SetKeyName(61, "Document 2 mail16_4.bmp");
            this.imageList2MDI.Images.SetKeyName(62, "blbiArchive.Glyph.png");
            // 
            // bbiFoldersToOtherRecipient
            // 
            this.bbiFoldersToOtherRecipient.Name = "bbiFoldersToOtherRecipient";
            this.bbiFoldersToOtherRecipient.Size = new System.Drawing.Size(32, 19);
            this.bbiFoldersToOtherRecipient.Text = "&Contact List";
            this.bbiFoldersToOtherRecipient.Click += new System.EventHandler(this.SendByEmailClickHandler);
            // 
            // bbiDocumentsToOtherRecipient
            // 
            this.bbiDocumentsToOtherRecipient.Name = "bbiDocumentsToOtherRecipient";
            this.bbiDocumentsToOtherRecipient.Size = new System.Drawing.Size(32, 19);
            this.bbiDocumentsToOtherRecipient.Text = "&Contact List";
            this.bbiDocumentsToOtherRecipient.Click += new System.EventHandler(this.bbiDocumentsToOtherRecipient_ItemClick);
            // 
            // blbiCheckTaxData
            // 
            this.blbiCheckTaxData.Name = "blbiCheckTaxData";
            this.blbiCheckTaxData.Size = new System.Drawing.Size(32, 19);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = null;
            this.gridView2.Name = "gridView2";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = null;
            this.gridView1.Name = "gridView1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "ThumbTack_Black13x13.gif");
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 300;
            // 
            // timerSave
            // 
            this.timerSave.Interval = 5000;
            this.timerSave.Tick += new System.EventHandler(this.timerSave_Tick);
            // 
            // timerRetrieve
            // 
            this.timerRetrieve.Interval = 7000;
            this.timerRetrieve.Tick += new System.EventHandler(this.timerRetrieve_Tick);
            // 
            // timerFindMyStuffTip
            // 
            this.timerFindMyStuffTip.Interval = 5000;
            this.timerFindMyStuffTip.Tick += new System.EventHandler(this.timerFindMyStuffTip_Tick);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFolderToolStripButton,
            this.btnImport,
            this.btnExport,
            this.printToolStripButton,
            this.personalizeToolStripButton,
            this.helpToolStripButton,
            this.advancedSearchToolStripButton,
            this.toolStripSearchSeparator,
            this.searchToolStripButton,
            this.searchToolStripTextEdit});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(1016, 40);
            this.toolStrip.TabIndex = 254;
            this.toolStrip.TabStop = true;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // newFolderToolStripButton
            // 
            this.newFolderToolStripButton.AutoToolTip = false;
            this.newFolderToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.folderToolStripMenuItem1,
            this.newDocumentToolStripButton});
            this.newFolderToolStripButton.Image = ToolBarIcons.NewButtonIcon;
            this.newFolderToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newFolderToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.newFolderToolStripButton.Name = "newFolderToolStripButton";
            this.newFolderToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.newFolderToolStripButton.Size = new System.Drawing.Size(74, 34);
            this.newFolderToolStripButton.Text = "New";
            // 
            // folderToolStripMenuItem1
            // 
            this.folderToolStripMenuItem1.Name = "folderToolStripMenuItem1";
            this.folderToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.folderToolStripMenuItem1.Text = "&Folder";
            this.folderToolStripMenuItem1.Click += new System.EventHandler(this.NewFolderClickHandler);
            // 
            // newDocumentToolStripButton
            // 
            this.newDocumentToolStripButton.Name = "newDocumentToolStripButton";
            this.newDocumentToolStripButton.Size = new System.Drawing.Size(130, 22);
            this.newDocumentToolStripButton.Text = "&Document";
            this.newDocumentToolStripButton.Click += new System.EventHandler(this.NewDocumentClickHandler);
            // 
            // btnImport
            // 
            this.btnImport.AutoToolTip = false;
            this.btnImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentFolderFilenrfToolStripMenuItem,
            this.toolStripMenuItem4,
            this.imageToCurrentDocumentToolStripMenuItem});
            this.btnImport.Image = ToolBarIcons.ImportButtonIcon;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.btnImport.Name = "btnImport";
            this.btnImport.Padding = new System.Windows.Forms.Padding(7);
            this.btnImport.Size = new System.Drawing.Size(86, 34);
            this.btnImport.Text = "Import";
            // 
            // documentFolderFilenrfToolStripMenuItem
            // 
            this.documentFolderFilenrfToolStripMenuItem.Name = "documentFolderFilenrfToolStripMenuItem";
            this.documentFolderFilenrfToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.documentFolderFilenrfToolStripMenuItem.Text = "Document Folder &File (.nrf)";
            this.documentFolderFilenrfToolStripMenuItem.Click += new System.EventHandler(this.ImportFolderClickHandler);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(220, 6);
            // 
            // imageToCurrentDocumentToolStripMenuItem
            // 
            this.imageToCurrentDocumentToolStripMenuItem.Name = "imageToCurrentDocumentToolStripMenuItem";
            this.imageToCurrentDocumentToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.imageToCurrentDocumentToolStripMenuItem.Text = "Image to Current Document";
            this.imageToCurrentDocumentToolStripMenuItem.Click += new System.EventHandler(this.imageToCurrentDocumentToolStripMenuItem_Click);
            // 
            // btnExport
            // 
            this.btnExport.AutoToolTip = false;
            this.btnExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentFolderFilenrfToolStripMenuItem1,
            this.toolStripMenuItem2,
            this.pDFReportToolStripMenuItem,
            this.pDFSearchableToolStripMenuItem,
            this.toolStripMenuItem3,
            this.textToolStripMenuItem,
            this.wordToolStripMenuItem,
            this.webPageToolStripMenuItem});
            this.btnExport.Image = ToolBarIcons.ExportButtonIcon;
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Padding = new System.Windows.Forms.Padding(7);
            this.btnExport.Size = new System.Drawing.Size(83, 34);
            this.btnExport.Text = "Export";
            // 
            // documentFolderFilenrfToolStripMenuItem1
            // 
            this.documentFolderFilenrfToolStripMenuItem1.Name = "documentFolderFilenrfToolStripMenuItem1";
            this.documentFolderFilenrfToolStripMenuItem1.Size = new System.Drawing.Size(216, 22);
            this.documentFolderFilenrfToolStripMenuItem1.Text = "Document Folder &File (.nrf)";
            this.documentFolderFilenrfToolStripMenuItem1.Click += new System.EventHandler(this.ExportFolderToFileClickHandler);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(213, 6);
            // 
            // pDFReportToolStripMenuItem
            // 
            this.pDFReportToolStripMenuItem.Name = "pDFReportToolStripMenuItem";
            this.pDFReportToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.pDFReportToolStripMenuItem.Text = "&PDF (Report)";
            this.pDFReportToolStripMenuItem.Click += new System.EventHandler(this.ExportPDFReportClickHandler);
            // 
            // pDFSearchableToolStripMenuItem
            // 
            this.pDFSearchableToolStripMenuItem.Name = "pDFSearchableToolStripMenuItem";
            this.pDFSearchableToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.pDFSearchableToolStripMenuItem.Text = "PDF (&Searchable)";
            this.pDFSearchableToolStripMenuItem.Click += new System.EventHandler(this.ExportPDFSearchableClickHandler);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(213, 6);
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.textToolStripMenuItem.Text = "&Text (.csv)";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.ExportCSVClickHandler);
            // 
            // wordToolStripMenuItem
            // 
            this.wordToolStripMenuItem.Name = "wordToolStripMenuItem";
            this.wordToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.wordToolStripMenuItem.Text = "Word (.&rtf)";
            this.wordToolStripMenuItem.Click += new System.EventHandler(this.ExportRTFClickHandler);
            // 
            // webPageToolStripMenuItem
            // 
            this.webPageToolStripMenuItem.Name = "webPageToolStripMenuItem";
            this.webPageToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.webPageToolStripMenuItem.Text = "Web Page (.&html)";
            this.webPageToolStripMenuItem.Click += new System.EventHandler(this.ExportHTMLClickHandler);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.AutoToolTip = false;
            this.printToolStripButton.Image = ToolBarIcons.PrintButtonIcon;
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.printToolStripButton.Size = new System.Drawing.Size(66, 34);
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.Click += new System.EventHandler(this.PrintClickHandler);
            // 
            // personalizeToolStripButton
            // 
            this.personalizeToolStripButton.AutoToolTip = false;
            this.personalizeToolStripButton.Image = ToolBarIcons.PersonalizeButtonIcon;
            this.personalizeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.personalizeToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.personalizeToolStripButton.Name = "personalizeToolStripButton";
            this.personalizeToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.personalizeToolStripButton.Size = new System.Drawing.Size(100, 34);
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
            this.helpToolStripButton.Size = new System.Drawing.Size(66, 34);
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
            this.advancedSearchToolStripButton.Size = new System.Drawing.Size(116, 34);
            this.advancedSearchToolStripButton.Text = "Advanced Search";
            this.advancedSearchToolStripButton.Click += new System.EventHandler(this.advancedSearchToolStripButton_Click);
            // 
            // toolStripSearchSeparator
            // 
            this.toolStripSearchSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSearchSeparator.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSearchSeparator.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSearchSeparator.Name = "toolStripSearchSeparator";
            this.toolStripSearchSeparator.Size = new System.Drawing.Size(6, 34);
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
            this.searchToolStripButton.Size = new System.Drawing.Size(25, 33);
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
            // folderToolStripMenuItem
            // 
            this.folderToolStripMenuItem.Name = "folderToolStripMenuItem";
            this.folderToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // documentToolStripMenuItem
            // 
            this.documentToolStripMenuItem.Name = "documentToolStripMenuItem";
            this.documentToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // splitterSearchAndEditArea
            // 
            this.splitterSearchAndEditArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterSearchAndEditArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterSearchAndEditArea.Location = new System.Drawing.Point(450, 2);
            this.splitterSearchAndEditArea.Name = "splitterSearchAndEditArea";
            this.splitterSearchAndEditArea.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterSearchAndEditArea.Size = new System.Drawing.Size(563, 3);
            this.splitterSearchAndEditArea.TabIndex = 265;
            this.splitterSearchAndEditArea.TabStop = false;
            this.splitterSearchAndEditArea.Visible = false;
            // 
            // pnlSearch
            // 
            this.pnlSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlSearch.BorderWidth = 1;
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.GradientAngle = 0;
            this.pnlSearch.GradientColor = System.Drawing.Color.Empty;
            this.pnlSearch.Location = new System.Drawing.Point(450, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.ShadowColor = System.Drawing.Color.Empty;
            this.pnlSearch.ShadowCornerRadius = 2;
            this.pnlSearch.ShadowDepth = 0;
            this.pnlSearch.ShadowOffset = 5;
            this.pnlSearch.Size = new System.Drawing.Size(563, 2);
            this.pnlSearch.TabIndex = 264;
            this.pnlSearch.Text = "pnlSearch";
            this.pnlSearch.Visible = false;
            // 
            // paddingPanel
            // 
            this.paddingPanel.Controls.Add(this.pnlRight);
            this.paddingPanel.Controls.Add(this.splitterSearchAndEditArea);
            this.paddingPanel.Controls.Add(this.pnlSearch);
            this.paddingPanel.Controls.Add(this.splitterImageViewerDigitalDocContainer);
            this.paddingPanel.Controls.Add(this.pnlLeft);
            this.paddingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paddingPanel.Location = new System.Drawing.Point(0, 64);
            this.paddingPanel.Name = "paddingPanel";
            this.paddingPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.paddingPanel.Size = new System.Drawing.Size(1016, 676);
            this.paddingPanel.TabIndex = 267;
            // 
            // ccDigitalDocManagerScreen
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1016, 740);
            this.Controls.Add(this.paddingPanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = sCLASSNAME;
            this.pnlRight.ResumeLayout(false);
            this.pnlDigitalDoc.ResumeLayout(false);
            this.pnlCommentBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabInformation)).EndInit();
            this.tabInformation.ResumeLayout(false);
            this.DDCommentPanel.ResumeLayout(false);
            this.pnlDigitalDocContainer.ResumeLayout(false);
            this.pnlDigitalDocContainer.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.paddingPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
