/*
 * Shows tax reports as closable tabs, with a setup panel on the left and print, email and export
 * actions on a toolbar. Each open report is keyed by a caption built from its title and date
 * criteria. That caption is both the tab text and the key in htTaxReports, and AddReport,
 * RemoveReport and CloseReport keep the two in step. Print, email and export all open the same
 * modal dialog with the whole table and the selected caption, differing only in mode and format.
 * The constructor registers a global rules manager for the toolbar buttons. AddReport and
 * CloseReport then drive it with the report-available and no-report states.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using com.elmeren.gui.controls.reports;
using com.elmeren.gui.menus;
using MiraTro.Components.Controls;
using com.elmeren.state;
using MiraTro.Components.Help;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Logging;
using MiraTro.Components.Interfaces;
namespace com.elmeren.gui.forms
{
	/// <summary>
	/// Screen for viewing, printing, emailing and exporting tax reports.
	/// </summary>
	internal class ccTaxManagerScreen : System.Windows.Forms.Form, IMakeScreenVisible
	{
		/// <summary>
		/// Used both as the form's Name and as the class label in error log entries.
		/// </summary>
		private const string sCLASS_NAME = "ccTaxManagerScreen";

		/// <summary>
		/// The only panel resetScreenLayout resizes. Its designer MaximumSize caps its width at 600
		/// while its height is left free.
		/// </summary>
		private MiraTro.Components.Controls.MultiTalentedPanel leftPanel;
		private System.Windows.Forms.Splitter splitter;
		private MiraTro.Components.Controls.MultiTalentedPanel rightPanel;
		/// <summary>
		/// Keeps its designer text "No Tax Reports Displayed" until RefreshHeaderBarText first
		/// runs. Initialize does not change it when no tab was open, because CloseReport is then
		/// never called.
		/// </summary>
		private MiraTro.Components.Controls.StripedHeader reportHeader;
		/// <summary>
		/// Holds one tab per open report. A tab's Text is the caption that keys htTaxReports, and
		/// lookups match on it exactly.
		/// </summary>
		private DevComponents.DotNetBar.TabControl tcTaxReports;
		/// <summary>
		/// Initialize and RefreshUserLists pass straight through to this control. It is not used
		/// anywhere else in this class.
		/// </summary>
		private com.elmeren.gui.controls.reports.ccTaxReportSetup oReportSetup;
        private MenuStrip menuStrip;
        private ToolStripMenuItem bsiEdit;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private ImageList imageList1;
        private System.ComponentModel.IContainer components;
        private TabItem tabItem1;
        private TabItem tabItem2;
        private TabItem tabItem3;
        private ToolStrip toolStrip;
        private ToolStripButton printToolStripButton;
        private ToolStripDropDownButton emailToolStripDropDown;
        private ToolStripDropDownButton exportToolStripDropDown;
        private ToolStripButton closeAllToolStripButton;
        private ToolStripButton helpToolStripButton;
        private ToolStripMenuItem emailPdfToolStripMenuItem;
        private ToolStripMenuItem emailXlsToolStripMenuItem;
        private ToolStripMenuItem emailRtfToolStripMenuItem;
        private ToolStripMenuItem emailHtmlToolStripMenuItem;
        private ToolStripMenuItem emailTiffToolStripMenuItem;
        private ToolStripMenuItem emailTxtToolStripMenuItem;
        private ToolStripMenuItem exportPdfToolStripMenuItem;
        private ToolStripMenuItem exportXlsToolStripMenuItem;
        private ToolStripMenuItem exportRtfToolStripMenuItem;
        private ToolStripMenuItem exportHtmlToolStripMenuItem;
        private ToolStripMenuItem exportTiffToolStripMenuItem;
        private ToolStripMenuItem exportTxtToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.Panel paddingPanel;

        /// <summary>
        /// Maps each tab caption to the INeatReport shown in that tab. The whole table goes to the
        /// print, email and export dialog, so every entry must match a tab that is still open.
        /// </summary>
        private Hashtable htTaxReports = new Hashtable();

	
		/// <summary>
		/// DEFAULT_WIDTH is read after InitializeComponent, so it holds the designer width of the
		/// left panel. resetScreenLayout restores that width after the splitter has been dragged.
		/// </summary>
		public ccTaxManagerScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            //set default width of region for drill down
		    DEFAULT_WIDTH = leftPanel.Width;

		    // Set default F1 help topic
            ccObjectManager.getMDI().SetHelpTopicForF1Key(this, HelpTopic.TO);
		    // Renderer for toolbar
		    toolStrip.Renderer = new AwesomeToolStripRenderer();

            // Hidden at run time, so the toolbar below carries all of the screen's actions.
            menuStrip.Visible = false;

            this.Icon = ccGeneralUtil.GetProductIcon();

			// Runs after InitializeComponent because the rules refer to the toolbar buttons
			// created there.
			CreateControlEnablingRules();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is on, so keys reach the form before the focused control. A key the MDI
            // handles skips base.OnKeyDown, and the KeyDown handlers never see it.
            if (ccObjectManager.getMDI().HandleReindex(e))
            {
                return;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns imageList1 and the three designer tab items, so disposing it
            // releases them with the form.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccTaxManagerScreen));
            this.splitter = new System.Windows.Forms.Splitter();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bsiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.emailToolStripDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.emailPdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailXlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailRtfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailHtmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailTiffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailTxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.exportPdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportXlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportRtfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportHtmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTiffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rightPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.tcTaxReports = new DevComponents.DotNetBar.TabControl();
            this.reportHeader = new MiraTro.Components.Controls.StripedHeader();
            this.leftPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
            this.paddingPanel = new System.Windows.Forms.Panel();
            this.oReportSetup = new com.elmeren.gui.controls.reports.ccTaxReportSetup();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcTaxReports)).BeginInit();
            this.leftPanel.SuspendLayout();
            this.paddingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter
            // 
            this.splitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.splitter.Location = new System.Drawing.Point(396, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 728);
            this.splitter.TabIndex = 5;
            this.splitter.TabStop = false;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1048, 24);
            this.menuStrip.TabIndex = 8;
            this.menuStrip.Text = "bar1";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Appearance.BackColor = System.Drawing.Color.Gainsboro;
            this.barDockControlTop.Appearance.Options.UseBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // bsiEdit
            // 
            this.bsiEdit.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.bsiEdit.MergeIndex = 1;
            this.bsiEdit.Name = "bsiEdit";
            this.bsiEdit.Size = new System.Drawing.Size(32, 19);
            this.bsiEdit.Text = "&Edit";
            // 
            // tabItem1
            // 
            this.tabItem1.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "      Scan";
            // 
            // tabItem2
            // 
            this.tabItem2.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "Find Receipts";
            // 
            // tabItem3
            // 
            this.tabItem3.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.Text = "Advanced Find";
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripButton,
            this.emailToolStripDropDown,
            this.exportToolStripDropDown,
            this.closeAllToolStripButton,
            this.helpToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(1048, 40);
            this.toolStrip.TabIndex = 7;
            this.toolStrip.TabStop = true;
            this.toolStrip.Text = "toolStrip1";
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.AutoToolTip = false;
            this.printToolStripButton.Image = global::com.elmeren.gui.forms.ToolBarIcons.PrintButtonIcon;
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.printToolStripButton.Size = new System.Drawing.Size(63, 34);
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // emailToolStripDropDown
            // 
            this.emailToolStripDropDown.AutoToolTip = false;
            this.emailToolStripDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.emailPdfToolStripMenuItem,
            this.emailXlsToolStripMenuItem,
            this.emailRtfToolStripMenuItem,
            this.emailHtmlToolStripMenuItem,
            this.emailTiffToolStripMenuItem,
            this.emailTxtToolStripMenuItem});
            this.emailToolStripDropDown.Image = global::com.elmeren.gui.forms.ToolBarIcons.EmailButtonIcon;
            this.emailToolStripDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.emailToolStripDropDown.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.emailToolStripDropDown.Name = "emailToolStripDropDown";
            this.emailToolStripDropDown.Padding = new System.Windows.Forms.Padding(7);
            this.emailToolStripDropDown.Size = new System.Drawing.Size(74, 34);
            this.emailToolStripDropDown.Text = "Email";
            // 
            // emailPdfToolStripMenuItem
            // 
            this.emailPdfToolStripMenuItem.Name = "emailPdfToolStripMenuItem";
            this.emailPdfToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.emailPdfToolStripMenuItem.Text = "Adobe PDF (.pdf)";
            this.emailPdfToolStripMenuItem.Click += new System.EventHandler(this.emailPdfToolStripMenuItem_Click);
            // 
            // emailXlsToolStripMenuItem
            // 
            this.emailXlsToolStripMenuItem.Name = "emailXlsToolStripMenuItem";
            this.emailXlsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.emailXlsToolStripMenuItem.Text = "Excel (.xls)";
            this.emailXlsToolStripMenuItem.Click += new System.EventHandler(this.emailXlsToolStripMenuItem_Click);
            // 
            // emailRtfToolStripMenuItem
            // 
            this.emailRtfToolStripMenuItem.Name = "emailRtfToolStripMenuItem";
            this.emailRtfToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.emailRtfToolStripMenuItem.Text = "Word (.rtf)";
            this.emailRtfToolStripMenuItem.Click += new System.EventHandler(this.emailRtfToolStripMenuItem_Click);
            // 
            // emailHtmlToolStripMenuItem
            // 
            this.emailHtmlToolStripMenuItem.Name = "emailHtmlToolStripMenuItem";
            this.emailHtmlToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.emailHtmlToolStripMenuItem.Text = "Web Page (.html)";
            this.emailHtmlToolStripMenuItem.Click += new System.EventHandler(this.emailHtmlToolStripMenuItem_Click);
            // 
            // emailTiffToolStripMenuItem
            // 
            this.emailTiffToolStripMenuItem.Name = "emailTiffToolStripMenuItem";
            this.emailTiffToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.emailTiffToolStripMenuItem.Text = "Image (.tiff)";
            this.emailTiffToolStripMenuItem.Click += new System.EventHandler(this.emailTiffToolStripMenuItem_Click);
            // 
            // emailTxtToolStripMenuItem
            // 
            this.emailTxtToolStripMenuItem.Name = "emailTxtToolStripMenuItem";
            this.emailTxtToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.emailTxtToolStripMenuItem.Text = "Text File (.txt)";
            this.emailTxtToolStripMenuItem.Click += new System.EventHandler(this.emailTxtToolStripMenuItem_Click);
            // 
            // exportToolStripDropDown
            // 
            this.exportToolStripDropDown.AutoToolTip = false;
            this.exportToolStripDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportPdfToolStripMenuItem,
            this.exportXlsToolStripMenuItem,
            this.exportRtfToolStripMenuItem,
            this.exportHtmlToolStripMenuItem,
            this.exportTiffToolStripMenuItem,
            this.exportTxtToolStripMenuItem});
            this.exportToolStripDropDown.Image = global::com.elmeren.gui.forms.ToolBarIcons.ExportButtonIcon;
            this.exportToolStripDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportToolStripDropDown.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.exportToolStripDropDown.Name = "exportToolStripDropDown";
            this.exportToolStripDropDown.Padding = new System.Windows.Forms.Padding(7);
            this.exportToolStripDropDown.Size = new System.Drawing.Size(82, 34);
            this.exportToolStripDropDown.Text = "Export";
            // 
            // exportPdfToolStripMenuItem
            // 
            this.exportPdfToolStripMenuItem.Name = "exportPdfToolStripMenuItem";
            this.exportPdfToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exportPdfToolStripMenuItem.Text = "Adobe PDF (.pdf)";
            this.exportPdfToolStripMenuItem.Click += new System.EventHandler(this.exportPdfToolStripMenuItem_Click);
            // 
            // exportXlsToolStripMenuItem
            // 
            this.exportXlsToolStripMenuItem.Name = "exportXlsToolStripMenuItem";
            this.exportXlsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exportXlsToolStripMenuItem.Text = "Excel (.xls)";
            this.exportXlsToolStripMenuItem.Click += new System.EventHandler(this.exportXlsToolStripMenuItem_Click);
            // 
            // exportRtfToolStripMenuItem
            // 
            this.exportRtfToolStripMenuItem.Name = "exportRtfToolStripMenuItem";
            this.exportRtfToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exportRtfToolStripMenuItem.Text = "Word (.rtf)";
            this.exportRtfToolStripMenuItem.Click += new System.EventHandler(this.exportRtfToolStripMenuItem_Click);
            // 
            // exportHtmlToolStripMenuItem
            // 
            this.exportHtmlToolStripMenuItem.Name = "exportHtmlToolStripMenuItem";
            this.exportHtmlToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exportHtmlToolStripMenuItem.Text = "Web Page (.html)";
            this.exportHtmlToolStripMenuItem.Click += new System.EventHandler(this.exportHtmlToolStripMenuItem_Click);
            // 
            // exportTiffToolStripMenuItem
            // 
            this.exportTiffToolStripMenuItem.Name = "exportTiffToolStripMenuItem";
            this.exportTiffToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exportTiffToolStripMenuItem.Text = "Image (.tiff)";
            this.exportTiffToolStripMenuItem.Click += new System.EventHandler(this.exportTiffToolStripMenuItem_Click);
            // 
            // exportTxtToolStripMenuItem
            // 
            this.exportTxtToolStripMenuItem.Name = "exportTxtToolStripMenuItem";
            this.exportTxtToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exportTxtToolStripMenuItem.Text = "Text File (.txt)";
            this.exportTxtToolStripMenuItem.Click += new System.EventHandler(this.exportTxtToolStripMenuItem_Click);
            // 
            // closeAllToolStripButton
            // 
            this.closeAllToolStripButton.AutoToolTip = false;
            this.closeAllToolStripButton.Image = global::com.elmeren.gui.forms.ToolBarIcons.CloseAllReportsButtonIcon;
            this.closeAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeAllToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.closeAllToolStripButton.Name = "closeAllToolStripButton";
            this.closeAllToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.closeAllToolStripButton.Size = new System.Drawing.Size(122, 34);
            this.closeAllToolStripButton.Text = "Close All Reports";
            this.closeAllToolStripButton.Click += new System.EventHandler(this.closeAllToolStripButton_Click);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.AutoToolTip = false;
            this.helpToolStripButton.Image = global::com.elmeren.gui.forms.ToolBarIcons.HelpButtonIcon;
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Padding = new System.Windows.Forms.Padding(7);
            this.helpToolStripButton.Size = new System.Drawing.Size(62, 34);
            this.helpToolStripButton.Text = "Help";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // rightPanel
            // 
            this.rightPanel.BorderColor = System.Drawing.Color.DimGray;
            this.rightPanel.BorderWidth = 1;
            this.rightPanel.Controls.Add(this.tcTaxReports);
            this.rightPanel.Controls.Add(this.reportHeader);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.GradientAngle = 0;
            this.rightPanel.GradientColor = System.Drawing.Color.Empty;
            this.rightPanel.Location = new System.Drawing.Point(399, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.ShadowColor = System.Drawing.Color.Empty;
            this.rightPanel.ShadowCornerRadius = 2;
            this.rightPanel.ShadowDepth = 0;
            this.rightPanel.ShadowOffset = 5;
            this.rightPanel.Size = new System.Drawing.Size(646, 728);
            this.rightPanel.TabIndex = 6;
            // 
            // tcTaxReports
            // 
            this.tcTaxReports.AutoHideSystemBox = false;
            this.tcTaxReports.CanReorderTabs = true;
            this.tcTaxReports.CloseButtonVisible = true;
            this.tcTaxReports.ColorScheme.TabBackground = System.Drawing.Color.WhiteSmoke;
            this.tcTaxReports.ColorScheme.TabBackground2 = System.Drawing.Color.WhiteSmoke;
            this.tcTaxReports.ColorScheme.TabItemBackground = System.Drawing.Color.WhiteSmoke;
            this.tcTaxReports.ColorScheme.TabItemBackground2 = System.Drawing.Color.WhiteSmoke;
            this.tcTaxReports.ColorScheme.TabItemHotBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcTaxReports.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcTaxReports.ColorScheme.TabItemHotText = System.Drawing.Color.White;
            this.tcTaxReports.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcTaxReports.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(31)))));
            this.tcTaxReports.ColorScheme.TabItemSelectedText = System.Drawing.Color.White;
            this.tcTaxReports.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(159)))), ((int)(((byte)(90)))));
            this.tcTaxReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTaxReports.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcTaxReports.Location = new System.Drawing.Point(1, 27);
            this.tcTaxReports.Name = "tcTaxReports";
            this.tcTaxReports.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcTaxReports.SelectedTabIndex = 0;
            this.tcTaxReports.Size = new System.Drawing.Size(644, 700);
            this.tcTaxReports.TabIndex = 4;
            this.tcTaxReports.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tcTaxReports.TabItemClose += new DevComponents.DotNetBar.TabStrip.UserActionEventHandler(this.tcTaxReports_TabItemClose);
            // 
            // reportHeader
            // 
            this.reportHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.reportHeader.BackColor = System.Drawing.Color.DimGray;
            this.reportHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.reportHeader.Image = null;
            this.reportHeader.LinksVisible = false;
            this.reportHeader.Location = new System.Drawing.Point(1, 1);
            this.reportHeader.Name = "reportHeader";
            this.reportHeader.ShowFolderImage = false;
            this.reportHeader.Size = new System.Drawing.Size(644, 26);
            this.reportHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.reportHeader.TabIndex = 3;
            this.reportHeader.Text = "No Tax Reports Displayed";
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.Color.DimGray;
            this.leftPanel.BorderColor = System.Drawing.Color.Empty;
            this.leftPanel.BorderWidth = 1;
            this.leftPanel.Controls.Add(this.oReportSetup);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.GradientAngle = 0;
            this.leftPanel.GradientColor = System.Drawing.Color.Empty;
            this.leftPanel.Location = new System.Drawing.Point(3, 0);
            this.leftPanel.MaximumSize = new System.Drawing.Size(600, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.ShadowColor = System.Drawing.Color.Empty;
            this.leftPanel.ShadowCornerRadius = 2;
            this.leftPanel.ShadowDepth = 0;
            this.leftPanel.ShadowOffset = 5;
            this.leftPanel.Size = new System.Drawing.Size(393, 728);
            this.leftPanel.TabIndex = 4;
            // 
            // paddingPanel
            // 
            this.paddingPanel.Controls.Add(this.rightPanel);
            this.paddingPanel.Controls.Add(this.splitter);
            this.paddingPanel.Controls.Add(this.leftPanel);
            this.paddingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paddingPanel.Location = new System.Drawing.Point(0, 64);
            this.paddingPanel.Name = "paddingPanel";
            this.paddingPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.paddingPanel.Size = new System.Drawing.Size(1048, 731);
            this.paddingPanel.TabIndex = 13;
            // 
            // oReportSetup
            // 
            this.oReportSetup.AutoScroll = true;
            this.oReportSetup.AutoSize = true;
            this.oReportSetup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.oReportSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oReportSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oReportSetup.Location = new System.Drawing.Point(1, 1);
            this.oReportSetup.Margin = new System.Windows.Forms.Padding(2);
            this.oReportSetup.Name = "oReportSetup";
            this.oReportSetup.Size = new System.Drawing.Size(391, 726);
            this.oReportSetup.TabIndex = 0;
            // 
            // ccTaxManagerScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1048, 795);
            this.Controls.Add(this.paddingPanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = sCLASS_NAME;
            this.Text = "Tax Organizer";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcTaxReports)).EndInit();
            this.leftPanel.ResumeLayout(false);
            this.leftPanel.PerformLayout();
            this.paddingPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Calls the setup panel first, then empties the tab control, then turns on repeat
        /// scrolling for the tab navigation box.
        /// </summary>
        public void Initialize()
        {
			oReportSetup.Initialize();
			// Closes without a prompt, so the screen starts with no tabs and the report buttons
			// disabled.
			CloseAllReports(false);
			tcTaxReports.TabStrip.TabScrollAutoRepeat = true;
        }

        /// <summary>
        /// Show alone leaves an already open form where it is, so BringToFront moves it above the
        /// other windows.
        /// </summary>
        public void MakeScreenVisible()
        {
            Show();
            BringToFront();
        }

		/// <summary>
		/// Only the setup panel's lists are reloaded. Reports already open in tabs keep what they
		/// show.
		/// </summary>
		public void RefreshUserLists()
		{
			oReportSetup.RefreshLists();
		}

		/// <summary>
		/// The key must be built with BuildTaxReportTabCaption, since string keys compare exactly
		/// and case-sensitively.
		/// </summary>
		public bool DoesReportExist(string sTabCaption)
		{
			// Checks only the table, not the tab control. The result depends on the two staying in
			// step.
			if(htTaxReports.ContainsKey(sTabCaption))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so an existing entry is removed before the new
		/// value goes in.
		/// </summary>
		private static void UpdateHashTable(Hashtable table, object key, object value)
		{
			// if key doesn't exist in the hashtable, adds it. Otherwise replaces the old
			// value you we can go from false -> true and not worry if the value exists.

			if(table.ContainsKey(key))
			{
				table.Remove(key);
				table.Add(key, value); 
			}
				
			else
				table.Add(key, value);
		}

		/// <summary>
		/// Builds the caption first, because the same caption both finds an existing tab and names
		/// a new one. Reopening a report therefore reuses its tab instead of adding a second one.
		/// </summary>
		public void AddReport(INeatReport oReport, bool bEnableViewDocumentsButton)
		{
			string sTabCaption = BuildTaxReportTabCaption(oReport.Title, oReport.DateCriteriaText);
			// Read before any tab is added. With two tabs already open, the new panel, tab and
			// viewer get names ending in 2.
			int iNumTabs =	tcTaxReports.Tabs.Count;

			bool bNewTab = false;
			
			ccExportEnabledReportViewer oReportViewer;

			// If the report is already open, don't open a new tab
			if(htTaxReports.ContainsKey(sTabCaption))
			{
				// A linear scan is enough here, because the table only says that the caption
				// exists, not which tab shows it.
				for(int i=0; i<iNumTabs; i++)
				{
					// If the report is already open, just select the corresponding tab
					DevComponents.DotNetBar.TabItem o = tcTaxReports.Tabs[i];
					if(o.Text.Equals(sTabCaption))
					{
						// Relies on the viewer being the first control of the tab's panel, as the
						// new-tab branch sets it up.
						oReportViewer = (ccExportEnabledReportViewer)o.AttachedControl.Controls[0];
						// The existing viewer is handed the new report object, so the tab shows
						// the latest data under the same caption.
						oReportViewer.Report = oReport;
						oReportViewer.ShowViewDocumentsButton = bEnableViewDocumentsButton;
						tcTaxReports.SelectedTab = o;
						// The stored value is replaced too, so the print, email and export dialogs
						// receive the same object the tab shows.
						UpdateHashTable(htTaxReports, sTabCaption, oReport);
						// The tab count is unchanged here, so the app state and the header text
						// are left as they are.
						return;
					}
				}

				// Reached only when the table holds the caption but no tab has that text. Nothing
				// changes and the header is not refreshed.
				return;
			}
			else // The report's not already open, so create a new tab
			{
				DevComponents.DotNetBar.TabItem oTabItem = new DevComponents.DotNetBar.TabItem();
				TabControlPanel oTabControlPanel = new TabControlPanel();
				ccExportEnabledReportViewer oNewReportViewer = new ccExportEnabledReportViewer();

				// The panel and the tab are added separately. They are tied together further down
				// through TabItem and AttachedControl.
				this.tcTaxReports.Controls.Add(oTabControlPanel);
				this.tcTaxReports.Tabs.Add(oTabItem);

				oTabControlPanel.Controls.Add(oNewReportViewer);
				oTabControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
				oTabControlPanel.DockPadding.All = 1;
				oTabControlPanel.Location = new System.Drawing.Point(0, 26);
				// Names use the tab count at creation time. Lookups go by caption, never by name.
				oTabControlPanel.Name = "tcpReport" + iNumTabs;
				oTabControlPanel.Size = new System.Drawing.Size(752, 681);
				oTabControlPanel.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
				oTabControlPanel.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
				oTabControlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
				oTabControlPanel.Style.BorderColor.Color = Color.FromArgb(59, 97, 156);
				oTabControlPanel.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left|DevComponents.DotNetBar.eBorderSide.Right)
							| DevComponents.DotNetBar.eBorderSide.Bottom)));
				oTabControlPanel.Style.GradientAngle = 90;
				oTabControlPanel.TabIndex = 0;
				// This link and AttachedControl below are what the reuse branch follows to reach
				// the viewer through Controls[0].
				oTabControlPanel.TabItem = oTabItem;

				oTabItem.AttachedControl = oTabControlPanel;
				oTabItem.Name = "tiReport" + iNumTabs;
				oTabItem.Text  = sTabCaption;

				oNewReportViewer.BackColor = System.Drawing.SystemColors.Control;
				oNewReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
				oNewReportViewer.DockPadding.Top = 26;
				oNewReportViewer.Location = new System.Drawing.Point(1, 1);
				oNewReportViewer.Name = "oReportViewer" + iNumTabs;
				oNewReportViewer.Size = new System.Drawing.Size(750, 679);
				oNewReportViewer.TabIndex = 0;
				oNewReportViewer.Report = oReport;
				oNewReportViewer.ShowViewDocumentsButton = bEnableViewDocumentsButton;

				// Make it active
				tcTaxReports.SelectedTab = oTabItem;
				bNewTab = true;
			}

			// The state change and the table entry happen only for a new tab, since an existing
			// tab already has both.
			if(bNewTab)
			{
				// Tax_Reports_Available is the state the rules use to enable print, email, export
				// and close-all.
				EnableOrDisableControlsBasedOnNewState(AppState.Tax_Reports_Available);
				// Add is used here rather than UpdateHashTable, because this branch runs only when
				// the caption is absent.
				htTaxReports.Add(sTabCaption, oReport);
			}

			// With three tabs open the header reads "3 Tax Reports Displayed".
			RefreshHeaderBarText();
		}

        /// <summary>
        /// Only the tab control is affected. The toolbar buttons keep the state set by the enabling
        /// rules.
        /// </summary>
        public void ToggleTabControlEnabledStatus(bool bEnabled)
        {
            tcTaxReports.Enabled = bEnabled;
        }

		/// <summary>
		/// Closes without a prompt and only finds the tab when the report yields the same caption
		/// it had when added.
		/// </summary>
		public void RemoveReport(INeatReport oReport)
		{
			string sTabCaption = BuildTaxReportTabCaption(oReport.Title, oReport.DateCriteriaText);
			int iNumTabs =	tcTaxReports.Tabs.Count;

			// If the report is open, remove it
			if(htTaxReports.ContainsKey(sTabCaption))
			{
				for(int i=0; i<iNumTabs; i++)
				{
					// Close the tab that shows the report
					DevComponents.DotNetBar.TabItem o = tcTaxReports.Tabs[i];
					if(o.Text.Equals(sTabCaption))
					{
						// CloseReport also drops the table entry and refreshes the header, so
						// nothing else is needed here.
						CloseReport(i);
						// Shrinks the bound along with the tab collection so the loop never
						// indexes past its end.
						iNumTabs--;
					}
				}
			}
		}

		/// <summary>
		/// The caption is both the tab text and the key in htTaxReports. Two reports with the same
		/// title, year and criteria therefore share one tab.
		/// </summary>
		public string BuildTaxReportTabCaption(string sTitle, string sDateCriteria)
		{
			// A single "&" in tab text is taken as a mnemonic marker, so it is doubled to show
			// literally.
			string sTabCaption = sTitle.Replace("&", "&&");

			// Tax reports take the form of:
			// "Tax Report As Of 9/22/2005"
			// But we only want the year, so substring to isolate it

			string sDate = sDateCriteria.Substring(sDateCriteria.IndexOf("of") + 3, 4) ;
			// The criteria run from index 4 up to " of", so the text needs at least four
			// characters before it. For "For Q1 of 2005", " of" is at 6, which gives Substring(4,
			// 2) = "Q1" and the caption "Title - 2005 (Q1)".
			string sCriteria = sDateCriteria.Substring(4, sDateCriteria.IndexOf(" of") - 4);


			// For "For Q1 of 2005", "of" is at index 7, so the year is Substring(10, 4) = "2005".
			// Fewer than four characters after "of " make Substring throw
			// ArgumentOutOfRangeException.
			sTabCaption += " - " + sDate;

			// Only quarter criteria and "(to date)" add a suffix. Any other criteria give just
			// "Title - year".
			if(sCriteria.IndexOf("Q") != -1)
				sTabCaption += " ("+sCriteria+")";
			else if(sCriteria.IndexOf("(to date)") != -1)
				sTabCaption += " (year to date)"; 
			
			// Title "A&B" with "For Q1 of 2005" gives "A&&B - 2005 (Q1)". The quarter test runs
			// first, so criteria holding both "Q" and "(to date)" get the quarter suffix.
			return sTabCaption;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// E.g. "1 Tax Report Displayed", "0 Tax Reports Displayed".
		/// </summary>
		private void RefreshHeaderBarText()
		{
			// The count covers every tab in the control. Exactly one tab gives the singular "Tax
			// Report".
			reportHeader.Text = tcTaxReports.Tabs.Count + " Tax Report" +
				(tcTaxReports.Tabs.Count == 1 ? "" : "s") + " Displayed";
		}

		/// <summary>
		/// Returns the selected tab's caption, which is also its key in htTaxReports. The dialogs
		/// can therefore match it against the table they receive.
		/// </summary>
		private string CurrentReport
		{
			get
			{
				if(tcTaxReports.SelectedTab != null)
				{
					return tcTaxReports.SelectedTab.Text;
				}

				return null;
			}
		}

		private void PrintReports()
		{
			// A new dialog is built on each call. ShowDialog with this as owner keeps the screen
			// blocked until it closes.
			ccReportPrintExportForm oForm = new ccReportPrintExportForm();
			// The dialog gets every open report plus the caption of the selected tab. The caption
			// is null when no tab is selected.
			oForm.Initialize(ccReportPrintExportForm.enumModes.Print, ccExportEnabledReportViewer.enumExportTypes.NOTHING, htTaxReports, CurrentReport);
			oForm.ShowDialog(this);
		}

		private void CloseReport(int iTabIndexOfReport)
		{
			// A negative or too-large index is ignored and nothing is closed.
			if(iTabIndexOfReport >= 0 && 
				tcTaxReports.Tabs.Count > iTabIndexOfReport)
			{
				// store the name of the report to be deleted before we delete it
				string sNameOfReportToDelete = tcTaxReports.Tabs[iTabIndexOfReport].Text;

                // The tab is removed before the count check, so closing the last tab is seen as a
                // count of zero.
                tcTaxReports.Tabs.RemoveAt(iTabIndexOfReport);

				// the last tab was closed, so zero out the tab control width so there isn't 
				// any extra space on the tab strip
				if(tcTaxReports.Tabs.Count == 0)
				{
					tcTaxReports.TabStrip.Tabs.Clear();
					tcTaxReports.Refresh();
					tcTaxReports.TabStrip.Width = 0;

					// disable buttons since no reports are shown
					EnableOrDisableControlsBasedOnNewState(AppState.No_Tax_Reports_Available);
				}

				// remove the report from the hash table of currently shown reports
				htTaxReports.Remove(sNameOfReportToDelete);
				// Runs on every close, so each pass of CloseAllReports updates the count, ending
				// at "0 Tax Reports Displayed".
				RefreshHeaderBarText();
			}
		}

		private void CloseAllReports(bool bPrompt)
		{
            // Starts as Yes, so a call with bPrompt false closes everything without asking.
            DialogResult result = DialogResult.Yes;

			if(bPrompt)
			{
				result = MessageBox.Show("Are you sure you wish to close all of the open tax reports?", 
					"Close All Tax Reports?", MessageBoxButtons.YesNo);
			}

			// Answering No leaves every tab, the table and the button states unchanged.
			if(result.Equals(DialogResult.Yes))
			{
				// Always closes index 0, because each close shifts the remaining tabs down. The
				// loop ends once the strip is empty.
				while(tcTaxReports.TabStrip.Tabs.Count > 0)
				{
					CloseReport(0);
				}

				// Set again here so the buttons end up disabled even when no tab was open and
				// CloseReport never reached its last-tab branch.
				EnableOrDisableControlsBasedOnNewState(AppState.No_Tax_Reports_Available);
			}
		}


		/// <summary>
		/// Same dialog as printing, but in Email mode with the chosen format. All open reports are
		/// passed, not only the selected one.
		/// </summary>
		private void EmailReports(ccExportEnabledReportViewer.enumExportTypes eExportType)
		{
			ccReportPrintExportForm oForm = new ccReportPrintExportForm();
			oForm.Initialize(ccReportPrintExportForm.enumModes.Email, eExportType, htTaxReports, CurrentReport);
			oForm.ShowDialog(this);
		}

		/// <summary>
		/// Mirrors EmailReports in Export mode. The format comes from the menu item that was
		/// clicked.
		/// </summary>
		private void ExportReports(ccExportEnabledReportViewer.enumExportTypes eExportType)
		{
			ccReportPrintExportForm oForm = new ccReportPrintExportForm();
			oForm.Initialize(ccReportPrintExportForm.enumModes.Export, eExportType, htTaxReports, CurrentReport);
			oForm.ShowDialog(this);
		}
		#endregion

		/// <summary>
		/// The active form is registered before base.OnActivated raises Activated, so its handlers
		/// already see this screen as active.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			ccObjectManager.setActiveForm(this);

			base.OnActivated(e);
		}

		/// <summary>
		/// Asks about the selected tab, and it is the selected index that CloseReport closes.
		/// </summary>
		private void tcTaxReports_TabItemClose(object sender, DevComponents.DotNetBar.TabStripActionEventArgs e) 
		{
			try
			{
				if(tcTaxReports.SelectedTab != null &&
					MessageBox.Show("Are you sure you wish to close the selected report?",
					"Close Report?",
					MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					// Closes the selected tab. An exception is logged rather than rethrown, so the
					// screen stays open.
					CloseReport(tcTaxReports.TabStrip.SelectedTabIndex);
				}
				else
				{
					// Set when no tab is selected or the user answers No, so the tab control keeps
					// the tab.
					e.Cancel = true;
				}
			}
			catch(Exception ex)
			{
				// Logged under the class name constant and the handler's signature.
				ccErrorLogger.logError(sCLASS_NAME, "tcTaxReports_TabItemClose(object, TabStripActionEventArgs)", ex);
			}
        }

		/// <summary>
		/// Sets up the rules by which this window can enable and disable its controls.
		/// Inherits enabling rules for common controls (like the MDI's core Delete button).
		/// This method only needs to be called on object startup.
		/// </summary>
		private void CreateControlEnablingRules()
		{
			// The manager is stored globally under TaxManagerScreen. A later instance replaces it
			// for every caller of EnableOrDisableControlsBasedOnNewState.
			ControlEnablingRules rules = new ControlEnablingRules();

			// inherit settings from MDI
			rules.Merge(ccObjectManager.getMDI().SharedMenusEnablingRules);

			// populate rules
			rules.Enable(printToolStripButton).When(AppState.Tax_Reports_Available);
			// All four report actions depend on the same state. Help is left out of the rules and
			// stays available.
			rules.Enable(emailToolStripDropDown).When(AppState.Tax_Reports_Available);
			rules.Enable(exportToolStripDropDown).When(AppState.Tax_Reports_Available);
			rules.Enable(closeAllToolStripButton).When(AppState.Tax_Reports_Available);


			// set rules as the manager for this class
			ccObjectManager.TOControlEnablingManager = new ControlEnablingManager(rules, enumObjectTypes.TaxManagerScreen);
		}

		/// <summary>
		/// Enables or disables Tax Manager Screen controls based on the current
		/// application state.
		/// </summary>
		/// <param name="state">Application state</param>
		private static void EnableOrDisableControlsBasedOnNewState(AppState state)
		{
			// Static, so it reaches whichever manager was last registered under TaxManagerScreen,
			// not one tied to this instance.
			ControlEnablingManager mgr = ccObjectManager.GetControlEnablingManager(enumObjectTypes.TaxManagerScreen);

			// A null manager means no rules were registered, and the state change is then dropped.
			if (mgr != null)
				mgr.UpdateToNewState(state);
		}

        /// <summary>
        /// Prints through the shared dialog, with no export format.
        /// </summary>
        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            this.PrintReports();
        }

        /// <summary>
        /// Each email item passes only its own format. The dialog itself works out which reports to
        /// send.
        /// </summary>
        private void emailPdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EmailReports(ccExportEnabledReportViewer.enumExportTypes.PDF);
        }

        private void emailXlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EmailReports(ccExportEnabledReportViewer.enumExportTypes.XLS);
        }

        private void emailRtfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EmailReports(ccExportEnabledReportViewer.enumExportTypes.RTF);
        }

        private void emailHtmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EmailReports(ccExportEnabledReportViewer.enumExportTypes.HTML);
        }

        private void emailTiffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EmailReports(ccExportEnabledReportViewer.enumExportTypes.TIFF);
        }

        private void emailTxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EmailReports(ccExportEnabledReportViewer.enumExportTypes.TXT);
        }

        /// <summary>
        /// The export items mirror the email items one for one, format for format.
        /// </summary>
        private void exportPdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportReports(ccExportEnabledReportViewer.enumExportTypes.PDF);
        }

        private void exportXlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportReports(ccExportEnabledReportViewer.enumExportTypes.XLS);
        }

        private void exportRtfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportReports(ccExportEnabledReportViewer.enumExportTypes.RTF);
        }

        private void exportHtmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportReports(ccExportEnabledReportViewer.enumExportTypes.HTML);
        }

        private void exportTiffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportReports(ccExportEnabledReportViewer.enumExportTypes.TIFF);
        }

        private void exportTxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportReports(ccExportEnabledReportViewer.enumExportTypes.TXT);
        }

        /// <summary>
        /// Passes true, so the user is asked to confirm, unlike the silent close in Initialize.
        /// </summary>
        private void closeAllToolStripButton_Click(object sender, EventArgs e)
        {
            this.CloseAllReports(true);
        }

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // Opens the same help topic that the constructor assigns to F1.
            HelpPresenter.ShowHelpTopic(this, HelpTopic.TO);
        }

        /// <summary>
        /// Only the left panel's width changes. The right panel is docked Fill, so it takes up
        /// whatever width is left.
        /// </summary>
        public void resetScreenLayout()
        {
            leftPanel.Width = DEFAULT_WIDTH;
        }

        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        public readonly int DEFAULT_WIDTH;
	}
}
