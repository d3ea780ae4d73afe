/*
 * Lists items that were deleted in one module (folders, receipts, digital documents or contacts)
 * and lets the user either restore them into the module's live grids or delete them for good.
 * SetupRecycleBin runs from the constructor and does the setup. It picks a grid manager, a module
 * manager screen and display names from the object type, builds the context menu and key handlers,
 * docks the right grid, and calls getRecycleBinDocs to fill that grid's filter with the deleted
 * items. Header links, context-menu entries and the Delete key all lead to RestoreLineHandler or
 * DeleteLineHandler. Those handlers act on the selected row IDs and update both this form's filter
 * and the module screen's filters. eRecycleBinType, oActiveGridManager and oDocumentsHash are
 * shared by every path; the image viewer exists only for receipt and digital-document bins.
 */
namespace com.elmeren.gui.forms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using com.elmeren.containers;
    using com.elmeren.database.factories;
    using com.elmeren.database.utilities;
    using com.elmeren.documents;
    using com.elmeren.documents.lineitem;
    using com.elmeren.gui.controls;
    using com.elmeren.gui.events;
    using com.elmeren.gui.menus;
    using com.elmeren.gui.utilities;
    using com.elmeren.state;
    using com.elmeren.utilities;
    using com.elmeren.utilities.favorites;
    using com.elmeren.utilities.interfaces;
    using DevComponents.DotNetBar;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using PeltaBex.SynoNix.SDK.Interop;
    using MiraTro.Components.Forms;
    using MiraTro.Components.Logging;

    [DesignerCategory("Form")]
    internal class ccRecycleBinzForm : BaseNeatForm
    {
        #region Fields
        /// <summary>
        /// Passed to the error logger by every handler and also used as the form's Name.
        /// </summary>
        private const string sCLASSNAME = "ccRecycleBinzForm";

        /// <summary>
        /// Static, so every instance of the form shares these three containers through the static
        /// properties below; the ER and DD containers can be swapped through their setters, the
        /// contact container cannot.
        /// </summary>
        private readonly static ccContactContainer oContactContainer = new ccContactContainer(enumObjectTypes.RecycleBinContactContainer);
        private static ccDDContainer oDDContainer = new ccDDContainer(enumObjectTypes.RecycleBinDDContainer);
        private static ccERContainer oERContainer = new ccERContainer(enumObjectTypes.RecycleBinERContainer);
        /// <summary>
        /// One slot per context-menu entry (restore, delete), passed straight to ccContextMenu;
        /// both arrays keep their default values, so no separators are drawn and every state is the
        /// default AppState.
        /// </summary>
        private readonly bool[] abRBContextMenuItemSeps = new bool[2];
        private readonly AppState[] aeERContextMenuItemsState = new AppState[2];
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created only in SetupRecycleBin's receipt and digital-document branch; for folder and
        /// contact bins it stays null, so code that touches it must run only for document bins.
        /// </summary>
        private ccImageViewer oImageViewer;
        /// <summary>
        /// Maps an item ID to the deleted container or document loaded by getRecycleBinDocs;
        /// setImageViewerImage looks documents up here, and the load replaces the whole table each
        /// time.
        /// </summary>
        private Hashtable oDocumentsHash = new Hashtable();

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlImageArea;
        private System.Windows.Forms.Splitter splitterImageViewerGridContainer;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private GridControl oContainerGrid;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite barLeftDockSite;
        private DevComponents.DotNetBar.DockSite barRightDockSite;
        private DevComponents.DotNetBar.DockSite barTopDockSite;
        private DevComponents.DotNetBar.DockSite barBottomDockSite;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private GridControl oDocumentGrid;
        private System.Windows.Forms.ImageList imageList2;
        private MiraTro.Components.Controls.StripedHeader recycleBinHeader;
        private System.Windows.Forms.Panel pnlRecycleBin;
        private System.Windows.Forms.ToolTip tTip;

        private ccManageContactManagerGrid _OCONTACTManagerRecycleBinGridManager;
        /// <summary>
        /// Index 0 is restore and index 1 is delete, matching the order of the text in
        /// asRBContextMenuItems, so each menu entry calls the handler at the same index.
        /// </summary>
        private EventHandler[] aoRecycleBinEventHandler;
        private string[] asRBContextMenuItems;
        /// <summary>
        /// BottomGridRowChangedHandler returns at once while this is true.
        /// </summary>
        private readonly bool bFormLoading;
        /// <summary>
        /// Stored first in SetupRecycleBin; every handler branches on it to choose between the
        /// container grid and the document grid.
        /// </summary>
        private enumObjectTypes eRecycleBinType;
        /// <summary>
        /// Points at whichever of the three manager fields below SetupRecycleBin chose; the
        /// handlers use only this reference.
        /// </summary>
        private acManageGrids oActiveGridManager;
        private ccManageDualGrids oDDRecycleBinGridManager;
        /// <summary>
        /// The live module screen whose grids receive restored items; chosen to match the bin type
        /// in SetupRecycleBin.
        /// </summary>
        private IManagerScreen oModuleManagerScreen;
        private ccManageDualGrids oERRecycleBinGridManager;
        /// <summary>
        /// Created in SetupRecycleBin after the data load; setRestoreDeleteEnabled disables both
        /// once the active grid has no rows.
        /// </summary>
        private LinkLabel _deleteLink;
        private LinkLabel _restoreLink;

        #endregion

        #region Constructor

        /// <summary>
        /// All setup, including InitializeComponent, runs inside SetupRecycleBin, so none of the
        /// designer controls exist before that call.
        /// </summary>
        public ccRecycleBinzForm(enumObjectTypes eObjectType) : base()
        {
            SetupRecycleBin(eObjectType);
        }

        #endregion

        /// <summary>
        /// Defaults only; every branch of SetupRecycleBin overwrites both before any message, menu
        /// text or title is built from them.
        /// </summary>
        private String sCONTAINER_NAME = "Expense Report";
        private String sDOCUMENT_NAME = "Receipt";

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the grid controls borrowed from the
            // grid manager are not added to it.
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccRecycleBinzForm));
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlImageArea = new System.Windows.Forms.Panel();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.splitterImageViewerGridContainer = new System.Windows.Forms.Splitter();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlRecycleBin = new System.Windows.Forms.Panel();
            this.recycleBinHeader = new MiraTro.Components.Controls.StripedHeader();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.barBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.barLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this.barRightDockSite = new DevComponents.DotNetBar.DockSite();
            this.barTopDockSite = new DevComponents.DotNetBar.DockSite();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.tTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlRecycleBin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.AutoScroll = true;
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Controls.Add(this.pnlImageArea);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlLeft.Size = new System.Drawing.Size(306, 581);
            this.pnlLeft.TabIndex = 109;
            // 
            // pnlImageArea
            // 
            this.pnlImageArea.AutoScroll = true;
            this.pnlImageArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlImageArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImageArea.Location = new System.Drawing.Point(0, 0);
            this.pnlImageArea.Name = "pnlImageArea";
            this.pnlImageArea.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlImageArea.Size = new System.Drawing.Size(306, 581);
            this.pnlImageArea.TabIndex = 0;
            // 
            // tabItem1
            // 
            this.tabItem1.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Scanned Images";
            // 
            // splitterImageViewerGridContainer
            // 
            this.splitterImageViewerGridContainer.BackColor = System.Drawing.Color.Gainsboro;
            this.splitterImageViewerGridContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitterImageViewerGridContainer.Location = new System.Drawing.Point(306, 0);
            this.splitterImageViewerGridContainer.Name = "splitterImageViewerGridContainer";
            this.splitterImageViewerGridContainer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitterImageViewerGridContainer.Size = new System.Drawing.Size(3, 581);
            this.splitterImageViewerGridContainer.TabIndex = 110;
            this.splitterImageViewerGridContainer.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.AutoScroll = true;
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.Controls.Add(this.pnlRecycleBin);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(309, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlRight.Size = new System.Drawing.Size(707, 581);
            this.pnlRight.TabIndex = 253;
            // 
            // pnlRecycleBin
            // 
            this.pnlRecycleBin.BackColor = System.Drawing.Color.Transparent;
            this.pnlRecycleBin.Controls.Add(this.recycleBinHeader);
            this.pnlRecycleBin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRecycleBin.Location = new System.Drawing.Point(0, 0);
            this.pnlRecycleBin.Name = "pnlRecycleBin";
            this.pnlRecycleBin.Size = new System.Drawing.Size(707, 581);
            this.pnlRecycleBin.TabIndex = 0;
            this.pnlRecycleBin.Tag = "";
            // 
            // recycleBinHeader
            // 
            this.recycleBinHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.recycleBinHeader.BackColor = System.Drawing.Color.DimGray;
            this.recycleBinHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.recycleBinHeader.Image = null;
            this.recycleBinHeader.Location = new System.Drawing.Point(0, 0);
            this.recycleBinHeader.Name = "recycleBinHeader";
            this.recycleBinHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.recycleBinHeader.ShowFolderImage = false;
            this.recycleBinHeader.Size = new System.Drawing.Size(707, 25);
            this.recycleBinHeader.StripeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(121)))), ((int)(((byte)(32)))));
            this.recycleBinHeader.TabIndex = 253;
            this.recycleBinHeader.Text = "Deleted Items";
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
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.barBottomDockSite;
            this.dotNetBarManager1.DefinitionName = "";
            this.dotNetBarManager1.LeftDockSite = this.barLeftDockSite;
            this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.barRightDockSite;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.dotNetBarManager1.ThemeAware = false;
            this.dotNetBarManager1.TopDockSite = this.barTopDockSite;
            // 
            // barBottomDockSite
            // 
            this.barBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barBottomDockSite.BackgroundImageAlpha = ((byte)(255));
            this.barBottomDockSite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBottomDockSite.DocumentDockContainer = null;
            this.barBottomDockSite.Location = new System.Drawing.Point(0, 581);
            this.barBottomDockSite.Name = "barBottomDockSite";
            this.barBottomDockSite.NeedsLayout = false;
            this.barBottomDockSite.Size = new System.Drawing.Size(1016, 0);
            this.barBottomDockSite.TabIndex = 257;
            this.barBottomDockSite.TabStop = false;
            // 
            // barLeftDockSite
            // 
            this.barLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barLeftDockSite.BackgroundImageAlpha = ((byte)(255));
            this.barLeftDockSite.Dock = System.Windows.Forms.DockStyle.Left;
            this.barLeftDockSite.DocumentDockContainer = null;
            this.barLeftDockSite.Location = new System.Drawing.Point(0, 0);
            this.barLeftDockSite.Name = "barLeftDockSite";
            this.barLeftDockSite.NeedsLayout = false;
            this.barLeftDockSite.Size = new System.Drawing.Size(0, 581);
            this.barLeftDockSite.TabIndex = 254;
            this.barLeftDockSite.TabStop = false;
            // 
            // barRightDockSite
            // 
            this.barRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barRightDockSite.BackgroundImageAlpha = ((byte)(255));
            this.barRightDockSite.Dock = System.Windows.Forms.DockStyle.Right;
            this.barRightDockSite.DocumentDockContainer = null;
            this.barRightDockSite.Location = new System.Drawing.Point(1016, 0);
            this.barRightDockSite.Name = "barRightDockSite";
            this.barRightDockSite.NeedsLayout = false;
            this.barRightDockSite.Size = new System.Drawing.Size(0, 581);
            this.barRightDockSite.TabIndex = 255;
            this.barRightDockSite.TabStop = false;
            // 
            // barTopDockSite
            // 
            this.barTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barTopDockSite.BackgroundImageAlpha = ((byte)(255));
            this.barTopDockSite.Dock = System.Windows.Forms.DockStyle.Top;
            this.barTopDockSite.DocumentDockContainer = null;
            this.barTopDockSite.Location = new System.Drawing.Point(0, 0);
            this.barTopDockSite.Name = "barTopDockSite";
            this.barTopDockSite.NeedsLayout = false;
            this.barTopDockSite.Size = new System.Drawing.Size(1016, 0);
            this.barTopDockSite.TabIndex = 256;
            this.barTopDockSite.TabStop = false;
            // 
            // imageList2
            // 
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
            // 
            // ccRecycleBinzForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1016, 581);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.splitterImageViewerGridContainer);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.barLeftDockSite);
            this.Controls.Add(this.barRightDockSite);
            this.Controls.Add(this.barTopDockSite);
            this.Controls.Add(this.barBottomDockSite);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = sCLASSNAME;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Deleted Items";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ccRecycleBinzForm_Load);
            this.Activated += new System.EventHandler(this.ccRecycleBinzForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ccRecycleBinzForm_FormClosing);
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRecycleBin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Utilities


        #region Properties And Accessors
        /// <summary>
        /// Exposes the static recycle-bin ER container; a set replaces it for every instance of the
        /// form.
        /// </summary>
        public static ccERContainer ERContainer
        {
            get
            {
                return oERContainer;
            }

            set
            {
                oERContainer = value;
            }
        }

        /// <summary>
        /// Read-only because the backing field is readonly; callers can change the contents but not
        /// replace the container.
        /// </summary>
        public static ccContactContainer ContactContainer
        {
            get
            {
                return oContactContainer;
            }
        }

        /// <summary>
        /// Same static sharing as ERContainer, for the digital-document recycle-bin container.
        /// </summary>
        public static ccDDContainer DDContainer
        {
            get
            {
                return oDDContainer;
            }

            set
            {
                oDDContainer = value;
            }
        }
        #endregion

        #region General Methods

        /// <summary>
        /// Builds the two-entry handler array used by the context menu and attaches key and focus
        /// handlers to the active grid view. It needs oActiveGridManager already set, which is why
        /// SetupRecycleBin calls it only after choosing the manager. Each call adds one KeyDown
        /// handler, and ccRecycleBinzForm_FormClosing removes it again. Object types not named in
        /// the switch get the handler array but no grid handlers.
        /// </summary>
        public void setupEventHandler(enumObjectTypes eObjectType)
        {
            try
            {
                aoRecycleBinEventHandler = new EventHandler[2];
                aoRecycleBinEventHandler[0] = new EventHandler(this.RestoreLineHandler);
                aoRecycleBinEventHandler[1] = new EventHandler(this.DeleteLineHandler);

                switch (eObjectType)
                {
                    case enumObjectTypes.RecycleBinExpenseReport:
                    case enumObjectTypes.RecycleBinDigitalDocContainer:
                    case enumObjectTypes.RecycleBinContact:
                        // Existing focus-gained handlers on the manager's view are cleared first,
                        // so only handlers attached here stay on it.
                        oActiveGridManager.ContainerGridView.clearFocusGainedHandlers();
                        oActiveGridManager.ContainerGridView.KeyDown += new KeyEventHandler(this.ContainerGridView_KeyDown);
                        break;

                    case enumObjectTypes.RecycleBinElRec:
                    case enumObjectTypes.RecycleBinDigitalDoc:    
                        oActiveGridManager.DocumentGridView.clearFocusGainedHandlers();
                        // Only document bins track focus changes, because only they have an image
                        // viewer to keep in step with the focused row.
                        oActiveGridManager.DocumentGridView.setFocusGainedHandler(new com.elmeren.datamodel.GridChangedDelegate(this.BottomGridRowChangedHandler));
                        oActiveGridManager.DocumentGridView.KeyDown += new KeyEventHandler(this.DocumentGridView_KeyDown);
                        break;
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so the form keeps opening even if handlers
                // could not be attached.
                ccErrorLogger.logError(sCLASSNAME, "setupEventHandler", exc);
            }
        }

        /// <summary>
        /// Restores the rows selected in this form's grid, using one of three branches chosen by
        /// eRecycleBinType. Folder bins restore each cached container and show its documents again
        /// in the module screen. Document bins put each document back into its container, or
        /// restore it through ccRecycleBinUtil when it is not live in the cache. Contact bins do
        /// the same for contacts and their deleted documents. Afterwards focus returns to the grids
        /// and the links are updated. Any exception ends the loop and is only logged, so items
        /// handled before it stay restored.
        /// </summary>
        public void RestoreLineHandler(Object sender, EventArgs e)
        {
            try
            {

                if (eRecycleBinType == enumObjectTypes.RecycleBinExpenseReport || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDocContainer)
                {
                    // An empty selection shows a message and returns before anything is changed.
                    List<ccID> alSelectedContainers = oActiveGridManager.ContainerGridView.GetSelectedDocumentIDs();
                    if (alSelectedContainers.Count == 0)
                    {
                        MessageBox.Show(this, "There are no " + sCONTAINER_NAME + "s selected to restore.", "Restore From Deleted " + sCONTAINER_NAME, MessageBoxButtons.OK, MessageBoxIcon.None);
                        return;
                    }

                    for (int i = 0; i < alSelectedContainers.Count; i++)
                    {
                        ccID ceoOID = alSelectedContainers[i];
                        // The container is taken from the cache for the recycle-bin type, not from
                        // the module's live cache.
                        acContainer oContainer = ccObjectManager.getContainerCache(eRecycleBinType).getContainer(ceoOID);

                        // A container not flagged Deleted stops the whole batch through the catch
                        // below; containers restored earlier in the loop keep their restored
                        // state.
                        if ((!oContainer.Deleted))
                        {
                            throw new Exception("Restored object is not of a RecycleBin type.");
                        }

                        oContainer.restore();

                        // The third argument is true only for the last selected item: with three
                        // containers, indexes 0 and 1 pass false and index 2 passes true, so it is
                        // passed once per batch.
                        if (i == (alSelectedContainers.Count - 1))
                        {
                            oActiveGridManager.ContainerDataView.removeFromFilter(oContainer.ID.ToString(), false, true);
                        }
                        else
                        {
                            oActiveGridManager.ContainerDataView.removeFromFilter(oContainer.ID.ToString(), false, false);
                        }

                        // The restored container's visible documents go into the module screen's
                        // document filter at position -1, with both flags true only on the last
                        // one; an empty list leaves the loop body unrun.
                        ArrayList alDocuments = oContainer.getAllVisibleDocumentIds();

                        int iEnd = alDocuments.Count;

                        // Insert each and saving for last.
                        for (int j = 0; j < iEnd; j++)
                        {
                            if (j == (iEnd - 1))
                            {
                                oModuleManagerScreen.GridManager.DocumentDataView.insertIntoFilter(alDocuments[j].ToString(), -1, true, true);
                            }
                            else
                            {
                                oModuleManagerScreen.GridManager.DocumentDataView.insertIntoFilter(alDocuments[j].ToString(), -1, false, false);
                            }
                        }
                    }


                    // A negative row handle means no data row is focused, so the reselect is
                    // skipped when the grid has no rows left.
                    if (oActiveGridManager.ContainerGridView.FocusedRowHandle >= 0)
                    {
                        oActiveGridManager.ContainerGridView.SelectRow(oActiveGridManager.ContainerGridView.FocusedRowHandle);
                        oActiveGridManager.ContainerGridView.refocusCurrentColumn();
                    }
                }
                else if (eRecycleBinType == enumObjectTypes.RecycleBinElRec || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDoc)
                {
                    List<ccID> alSelectedDocuments = oActiveGridManager.DocumentGridView.GetSelectedDocumentIDs();
                    int iSelectedDocCnt = alSelectedDocuments.Count;
                    if (iSelectedDocCnt == 0)
                    {
                        MessageBox.Show(this, "There are no " +sDOCUMENT_NAME+ "s selected to restore.", "Restore From Deleted " + sDOCUMENT_NAME + "s", MessageBoxButtons.OK, MessageBoxIcon.None);
                        return;
                    }

                    for (int i = 0; i < iSelectedDocCnt; i++)
                    {
                        ccID ceoID = alSelectedDocuments[i];
                        // The document is looked up in the cache for the recycle-bin type.
                        acDocument oDocument = ccObjectManager.getContainerCache(eRecycleBinType).getDocumentByDocID(ceoID);

                        // Two cases. If the document was found and its object type name does not
                        // contain "RecycleBin", it is still held live by a container, so it is
                        // undeleted in memory. In every other case, including null, it is restored
                        // from storage through ccRecycleBinUtil.
                        if ((oDocument != null) && (!oDocument.ObjectType.ToString().Contains("RecycleBin")))
                        {
                            oDocument.Deleted = false;
                            acContainer oContainer = ccObjectManager.getContainerCache(eRecycleBinType).getContainerByDocID(ceoID);
                            // The document is saved only when the data cache holds its container's
                            // ID; the in-memory restore below runs either way.
                            if (ccObjectManager.getDataCache(eRecycleBinType).isObjectExists(oContainer.ID))
                            {
                                oDocument.save();
                            }

                            // Puts the document back among the container's live documents.
                            oContainer.restoreFromDead(oDocument);

                            // The document is shown in the module's document grid only if one of
                            // the containers currently selected there holds it; the loop stops at
                            // the first match, so it is inserted at most once.
                            List<ccID> oNewSelectedContainerIDs = oModuleManagerScreen.GridManager.ContainerGridView.GetSelectedDocumentIDs();
                            int oNewSelectedContainerIDsCount = oNewSelectedContainerIDs.Count;
                            for (int j = 0; j < oNewSelectedContainerIDsCount; j++)
                            {
                                ccID oCurContainerID = oNewSelectedContainerIDs[j];
                                if (ccObjectManager.getContainerCache(eRecycleBinType).getContainer(oCurContainerID).getDocument(oDocument.ID) != null)
                                {
                                    oModuleManagerScreen.GridManager.DocumentDataView.insertIntoFilter(oDocument.ID.ToString(), -1, false, true);                                  
                                    oModuleManagerScreen.GridManager.DocumentGridView.createLineNumberCallBack();
                                    oModuleManagerScreen.setImageViewerImage(oModuleManagerScreen.GridManager.DocumentGridView.FocusedRowId);
                                    break;
                                }
                            }

                            if (eRecycleBinType == enumObjectTypes.RecycleBinElRec)
                            {
                                // For receipts, the owning expense report is looked up in the live
                                // ExpenseReport cache and told through
                                // documentCellChangeHandler(null) that its documents changed.
                                ccExpenseReport oExpenseReport = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainerByDocID(oDocument.ID) as ccExpenseReport;
                                oExpenseReport.documentCellChangeHandler(null);
                            }
                        }
                        else
                        {
                            // This path serves documents not live in the cache. Each goes to
                            // ccRecycleBinUtil.LogicalDeleteDocument with false as its last
                            // argument. Digital documents are then rebuilt from their ID as live
                            // DigitalDoc objects, cleared of Deleted and saved; receipts get no
                            // further step here.
                            if (eRecycleBinType == enumObjectTypes.RecycleBinElRec)
                            {
                                ccRecycleBinUtil.LogicalDeleteDocument(ccRecycleBinUtil.DocumentNames.FinancialDoc, ceoID, false);
                            }
                            else if (eRecycleBinType == enumObjectTypes.RecycleBinDigitalDoc)
                            {
                                ccRecycleBinUtil.LogicalDeleteDocument(ccRecycleBinUtil.DocumentNames.DigitalDoc, ceoID, false);
                                ccDigitalDoc oDigitalDoc = new ccDigitalDoc(ceoID,  enumObjectTypes.DigitalDoc);
                                oDigitalDoc.Deleted = false;
                                oDigitalDoc.save();
                            }
                        }

                        // The same last-item pattern as the container branch: only the final
                        // removal passes true.
                        if (i == (iSelectedDocCnt - 1))
                        {
                            oActiveGridManager.DocumentDataView.removeFromFilter(ceoID.ToString(), false, true);
                        }
                        else
                        {
                            oActiveGridManager.DocumentDataView.removeFromFilter(ceoID.ToString(), false, false);
                        }

                        // After each removal the viewer follows the row that now has focus, or is
                        // cleared when the grid has no focused row.
                        ccID selectedDocumentID = oActiveGridManager.DocumentGridView.FocusedRowId;
                        if (selectedDocumentID != null)
                        {
                            setImageViewerImage(selectedDocumentID);
                        }
                        else
                        {
                            oImageViewer.SetImageList(null);
                        }
                    }

                    if (oActiveGridManager.DocumentGridView.FocusedRowHandle >= 0)
                    {
                        oActiveGridManager.DocumentGridView.SelectRow(oActiveGridManager.DocumentGridView.FocusedRowHandle);
                        oActiveGridManager.DocumentGridView.refocusCurrentColumn();
                    }
                } 
                else if (eRecycleBinType == enumObjectTypes.RecycleBinContact)
                {
                    // The contact branch works like the container branch, but it reads from the
                    // contact cache and also brings back each contact's deleted documents.
                    List<ccID> alSelectedContainers = oActiveGridManager.ContainerGridView.GetSelectedDocumentIDs();
                    int iSelectedContainerCount = alSelectedContainers.Count;

                    if (iSelectedContainerCount == 0)
                    {
                        MessageBox.Show(this, "There are no Contacts selected to restore.", "Restore From Deleted Contacts", MessageBoxButtons.OK, MessageBoxIcon.None);
                        return;
                    }

                    for (int i = 0; i < iSelectedContainerCount; i++)
                    {
                        ccID ceoID = alSelectedContainers[i];
                        ccContact oContainer = ccObjectManager.getContactContainerCache().getContainer(ceoID) as ccContact;
                      
                        // A contact found live with the plain Contact type is restored in memory.
                        // Its line item and every deleted document are marked not deleted, the
                        // contact is saved and put back through restoreFromDead, and it is
                        // inserted into the module's contact grid.
                        if (oContainer!=null && oContainer.ObjectType == enumObjectTypes.Contact) 
                        {
                            oContainer.getLineItem().Deleted = false;

                            ArrayList dels = oContainer.getAllDeletedDocuments();

                            int num = dels.Count;
                            for (int j = 0; j < num; j++)
                            {
                                acDocument doc = dels[j] as acDocument;
                                doc.Deleted = false;
                            }

                            
                            oContainer.save();
                            
                            // The live container is found through the contact's own ID, using
                            // getContainerByDocID on the Contact cache.
                            acContainer oContainerCache = ccObjectManager.getContainerCache(enumObjectTypes.Contact).getContainerByDocID(oContainer.ID);

                            oContainerCache.restoreFromDead(oContainer);

                            oModuleManagerScreen.GridManager.ContainerDataView.insertIntoFilter(oContainer.ID.ToString(), -1, false, true);

                            // When the inserted contact is the only row in the module grid it is
                            // selected, so the module screen has a current contact.
                            if (oModuleManagerScreen.GridManager.ContainerGridView.RowCount == 1)
                            {
                                oModuleManagerScreen.GridManager.ContainerGridView.SelectRow(0);
                            }
                         
                            // As for folders, the contact's visible documents are inserted with
                            // both flags true only on the last one.
                            ArrayList alDocuments = oContainer.getAllVisibleDocumentIds();
                            
                            int iEnd = alDocuments.Count;
                            for (int j = 0; j < iEnd; j++)
                            {                              
                                if (j == (iEnd - 1))
                                {
                                    oModuleManagerScreen.GridManager.DocumentDataView.insertIntoFilter(alDocuments[j].ToString(), -1, true, true);
                                }
                                else
                                {
                                    oModuleManagerScreen.GridManager.DocumentDataView.insertIntoFilter(alDocuments[j].ToString(), -1, false, false);
                                }
                            }
                            
                        }
                        else
                        {
                            // Otherwise the contact is restored in storage first, then reloaded as
                            // a live Contact. It is added back to the favorites manager if its
                            // line item is flagged Favorite, cleared of Deleted, forced dirty and
                            // saved.
                            ccRecycleBinUtil.LogicalDeleteContainer(ccRecycleBinUtil.ContainerNames.Contact, ceoID, false);
                         
                            oContainer = new ccContact(ceoID, enumObjectTypes.Contact);
                          
                            if (((ccContactLineItem)oContainer.getLineItem()).Favorite )
                            {
                                ccObjectManager.GetFavoriteManager().addFavorite((ccContactLineItem)oContainer.getLineItem());
                            }
                       
                            oContainer.Deleted = false;
                            // The freshly loaded contact has no edits of its own, so the dirty
                            // event is raised by hand before save.
                            oContainer.DirtyEvents.forceDirtyBitSetEvent(oContainer);
                            oContainer.save();
                        }

                        // oContainer is the cached contact or the reloaded one, so the filter
                        // removal uses the same ID on both paths.
                        if (i == (iSelectedContainerCount - 1))
                        {
                            oActiveGridManager.ContainerDataView.removeFromFilter(oContainer.ID.ToString(), false, true);
                        }
                        else
                        {
                            oActiveGridManager.ContainerDataView.removeFromFilter(oContainer.ID.ToString(), false, false);
                        }
                    }

                    if (oActiveGridManager.ContainerGridView.FocusedRowHandle >= 0)
                    {
                        oActiveGridManager.ContainerGridView.SelectRow(oActiveGridManager.ContainerGridView.FocusedRowHandle);
                        oActiveGridManager.ContainerGridView.refocusCurrentColumn();
                    }
                }

                // After any restore, focus goes back to this form's grid. If the module screen's
                // grid has rows, its line numbers are rebuilt and its first row is focused and
                // selected.
                if (eRecycleBinType == enumObjectTypes.RecycleBinExpenseReport || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDocContainer)
                {
                    oContainerGrid.Focus();

                    if (oModuleManagerScreen.GridManager.ContainerGridView.RowCount > 0)
                    {
                        oModuleManagerScreen.GridManager.ContainerGridView.createLineNumberCallBack();
                        oModuleManagerScreen.GridManager.ContainerGridView.FocusedRowHandle = 0;
                        oModuleManagerScreen.GridManager.ContainerGridView.SelectRow(0);
                        oModuleManagerScreen.GridManager.ContainerGridView.refocusCurrentRow();
                        oModuleManagerScreen.GridManager.ContainerGridView.SelectRow(oModuleManagerScreen.GridManager.ContainerGridView.FocusedRowHandle);
                    }
                } 
                else if (eRecycleBinType == enumObjectTypes.RecycleBinElRec || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDoc)
                {
                    // For document bins only the module screen's focused document row is
                    // reselected; its focus is not moved.
                    oDocumentGrid.Focus();

                    if (oModuleManagerScreen.GridManager.DocumentGridView.RowCount > 0)
                    {
                        oModuleManagerScreen.GridManager.DocumentGridView.SelectRow(oModuleManagerScreen.GridManager.DocumentGridView.FocusedRowHandle);
                    }
                }
                else if (eRecycleBinType == enumObjectTypes.RecycleBinContact)
                {
                    oContainerGrid.Focus();

                    if (oModuleManagerScreen.GridManager.ContainerGridView.RowCount > 0)
                    {
                        oModuleManagerScreen.GridManager.ContainerGridView.createLineNumberCallBack();
                        oModuleManagerScreen.GridManager.ContainerGridView.FocusedRowHandle = 0;
                        oModuleManagerScreen.GridManager.ContainerGridView.SelectRow(0);
                        oModuleManagerScreen.GridManager.ContainerGridView.refocusCurrentRow();
                    }
                }

                // Runs after every branch so the links and menu are turned off once the bin is
                // empty.
                setRestoreDeleteEnabled();
            }
            catch (Exception exc)
            {
                ccErrorLogger.logError(sCLASSNAME, "RestoreLineHandler", exc);
            }
        }

        /// <summary>
        /// Permanently deletes the selected rows after a Yes/No confirmation. An empty selection
        /// returns silently, with no message as restore gives. Items still in the recycle-bin cache
        /// are deleted through their cached objects; others are deleted in storage by ID through
        /// ccRecycleBinUtil. Each row is then removed from this form's filter with true as the
        /// third argument.
        /// </summary>
        public void DeleteLineHandler(Object sender, EventArgs e)
        {
            try
            {
                if (eRecycleBinType == enumObjectTypes.RecycleBinExpenseReport || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDocContainer || eRecycleBinType == enumObjectTypes.RecycleBinContact)
                {
                    List<ccID> alSelectedContainers = oActiveGridManager.ContainerGridView.GetSelectedDocumentIDs();
                    int iSelectedDocCnt = alSelectedContainers.Count;

                    if (iSelectedDocCnt == 0)
                    {
                        return;
                    }

                    // The message is pluralised by count: one selected folder reads "...the
                    // selected Folder?", three read "...the selected Folders?".
                    string message = "Are you sure you want to delete the selected " + sCONTAINER_NAME;

                    if (iSelectedDocCnt > 1)
                    {
                        message += "s";
                    }

                    // Answering No returns before any item is touched.
                    if (MessageBox.Show(this, message + "?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        return;
                    }


                    for (int i = 0; i < iSelectedDocCnt; i++)
                    {
                        ccID ceoOID = alSelectedContainers[i];

                        // Cached containers are deleted through their own delete(true), so their
                        // in-memory state changes too.
                        if (ccObjectManager.getContainerCache(eRecycleBinType).isContainerExists(ceoOID))
                        {
                            acContainer oContainer = ccObjectManager.getContainerCache(eRecycleBinType).getContainer(ceoOID);
                            
                            oContainer.delete(true);

                            oActiveGridManager.ContainerDataView.removeFromFilter(oContainer.ID.ToString(), false, true);
                        }
                        else
                        {
                            // Uncached containers are deleted in storage by ID, with the container
                            // kind chosen by bin type; a type not listed here is only removed from
                            // the filter.
                            switch ( eRecycleBinType)
                            {
                                case enumObjectTypes.RecycleBinContact:
                                    ccRecycleBinUtil.PhysicalDeleteContainer(ccRecycleBinUtil.ContainerNames.Contact, ceoOID, true);
                                    break;

                                case enumObjectTypes.RecycleBinDigitalDocContainer:
                                    ccRecycleBinUtil.PhysicalDeleteContainer(ccRecycleBinUtil.ContainerNames.DigitalDocContainer, ceoOID, true);
                                    break;
                                
                                case enumObjectTypes.RecycleBinExpenseReport:
                                    ccRecycleBinUtil.PhysicalDeleteContainer(ccRecycleBinUtil.ContainerNames.FinancialContainer, ceoOID, true);
                                    break;
                            }

                            oActiveGridManager.ContainerDataView.removeFromFilter(ceoOID.ToString(), false, true);
                        }
                    }
                }
                else if (eRecycleBinType == enumObjectTypes.RecycleBinElRec || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDoc)
                {
                    List<ccID> alSelectedDocuments = oActiveGridManager.DocumentGridView.GetSelectedDocumentIDs();
                    int iSelectedDocCnt = alSelectedDocuments.Count;
                    if (iSelectedDocCnt == 0)
                    {
                        return;
                    }
                    
                    string message = "Are you sure you want to delete the selected " +sDOCUMENT_NAME;
                    
                    if (iSelectedDocCnt > 1)
                    {
                        message += "s";
                    }
                    
                    if (MessageBox.Show(this, message + "?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        return;
                    }

                    for (int i = 0; i < iSelectedDocCnt; i++)
                    {
                        ccID ceoID = alSelectedDocuments[i];
                        // Documents in the cache are deleted through their owning container, found
                        // by document ID.
                        if (ccObjectManager.getContainerCache(eRecycleBinType).isDocumentIDExists(ceoID))
                        {
                            acContainer oContainer = ccObjectManager.getContainerCache(eRecycleBinType).getContainerByDocID(ceoID);
                            oContainer.deleteDocument(ceoID, true);
                            oActiveGridManager.DocumentDataView.removeFromFilter(ceoID.ToString(), false, true);
                        }
                        else if (eRecycleBinType == enumObjectTypes.RecycleBinElRec)
                        {
                            ccRecycleBinUtil.PhysicalDeleteDocument(ccRecycleBinUtil.DocumentNames.FinancialDoc, ceoID, true);
                            oActiveGridManager.DocumentDataView.removeFromFilter(ceoID.ToString(), false, true);
                        }
                        else if (eRecycleBinType == enumObjectTypes.RecycleBinDigitalDoc)
                        {
                            ccRecycleBinUtil.PhysicalDeleteDocument(ccRecycleBinUtil.DocumentNames.DigitalDoc, ceoID, true);
                            oActiveGridManager.DocumentDataView.removeFromFilter(ceoID.ToString(), false, true);
                        }

                    }
                    // Once the batch ends, the viewer shows the row that now has focus, or is
                    // emptied when no row remains.
                    ccID selectedDocumentID = oActiveGridManager.DocumentGridView.FocusedRowId;
                    if (selectedDocumentID != null)
                    {
                        setImageViewerImage(selectedDocumentID);
                    }
                    else
                    {
                        oImageViewer.SetImageList(null);
                        oImageViewer.RefreshImage();
                        oImageViewer.SetImageList(null);
                        oImageViewer.RefreshImage();

                    }
                }


                // Runs after both branches so the links are off once nothing is left.
                setRestoreDeleteEnabled();
            }
            catch (Exception exc)
            {
                ccErrorLogger.logError(sCLASSNAME, "DeleteLineHandler", exc);
            }
        }

        /// <summary>
        /// Turns off the Delete and Restore links and both context-menu entries (one false per
        /// entry) when the active grid has no rows. It never enables anything; while rows remain it
        /// leaves the controls as they are.
        /// </summary>
        private void setRestoreDeleteEnabled()
        {
            bool[] aeFileMenuDisableItems = new bool[2] { false, false };

            if (eRecycleBinType == enumObjectTypes.RecycleBinExpenseReport || eRecycleBinType == enumObjectTypes.RecycleBinContact || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDocContainer)
            {
                if (oActiveGridManager.ContainerGridView.RowCount == 0)
                {
                    _deleteLink.Enabled = false;
                    _restoreLink.Enabled = false;
                    oActiveGridManager.ContainerGridView.getMenuContext().setEnabled(aeFileMenuDisableItems);
                } 
            }
            else if (eRecycleBinType == enumObjectTypes.RecycleBinElRec || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDoc)
            {
                if (oActiveGridManager.DocumentGridView.RowCount == 0)
                {
                    _deleteLink.Enabled = false;
                    _restoreLink.Enabled = false;
                    oActiveGridManager.DocumentGridView.getMenuContext().setEnabled(aeFileMenuDisableItems);
                }
            }

        }

        /// <summary>
        /// Configures the whole form for one bin type, and the steps depend on this order. The type
        /// is stored and the designer controls are built. A grid manager, module screen and display
        /// names are chosen; handlers and menu text follow, since both read those values. The
        /// matching grid is docked, and getRecycleBinDocs then fills it. The first row is focused,
        /// the header links are added and their enabled state is set. An exception stops setup at
        /// that step and is only logged.
        /// </summary>
        private void SetupRecycleBin(enumObjectTypes eObjectType)
        {
            try
            {
                eRecycleBinType = eObjectType;
                InitializeComponent();
                // The grids are taken out before being added again below from the chosen grid
                // manager's view.
                pnlRecycleBin.Controls.Remove(oContainerGrid);
                pnlRecycleBin.Controls.Remove(oDocumentGrid);

                if (eObjectType == enumObjectTypes.RecycleBinExpenseReport || eObjectType == enumObjectTypes.RecycleBinElRec)
                {
                    // Folder and receipt bins share one dual-grid manager and the expense-report
                    // module screen; only the display names say which side is in use.
                    oERRecycleBinGridManager = ccGridManager.getManageDualGrids(enumObjectTypes.RecycleBin);
                    oActiveGridManager = oERRecycleBinGridManager;
                    oModuleManagerScreen = ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen) as IManagerScreen;
                    sCONTAINER_NAME = "Folder";
                    sDOCUMENT_NAME = "Receipt";
                }
                else if (eObjectType == enumObjectTypes.RecycleBinDigitalDocContainer || eObjectType == enumObjectTypes.RecycleBinDigitalDoc)
                {
                    oDDRecycleBinGridManager = ccGridManager.getManageDualDDGrids(enumObjectTypes.RecycleBin);
                    oActiveGridManager = oDDRecycleBinGridManager;
                    oModuleManagerScreen = ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen) as IManagerScreen;
                    sCONTAINER_NAME = "Folder";
                    sDOCUMENT_NAME = "Document";
                }
                else
                {
                    _OCONTACTManagerRecycleBinGridManager = ccGridManager.getGridManager(enumObjectTypes.RecycleBin);
                    oActiveGridManager = _OCONTACTManagerRecycleBinGridManager;
                    oModuleManagerScreen = ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen) as IManagerScreen;
                    sCONTAINER_NAME = "Contact";
                    sDOCUMENT_NAME = "Action Item";
                }

                // Must follow the manager choice, because setupEventHandler attaches handlers to
                // oActiveGridManager's views.
                setupEventHandler(eObjectType);

                switch (eObjectType)
                {
                    case enumObjectTypes.RecycleBinExpenseReport:
                    case enumObjectTypes.RecycleBinDigitalDocContainer:
                    case enumObjectTypes.RecycleBinContact:
                        // Menu text is built from the names just set, for example "Restore
                        // Selected Folders" and "Delete Selected Folders", in the same order as
                        // aoRecycleBinEventHandler.
                        asRBContextMenuItems = new string[2] { "Restore Selected " + sCONTAINER_NAME + "s", "Delete Selected " + sCONTAINER_NAME + "s" };
                        break;

                    case enumObjectTypes.RecycleBinElRec:
                    case enumObjectTypes.RecycleBinDigitalDoc:
                        asRBContextMenuItems = new string[2] { "Restore Selected " +sDOCUMENT_NAME+ "s", "Delete Selected " +sDOCUMENT_NAME+ "s" };
                        break;
                }
                // The menu is built from three parallel two-entry arrays, so item i calls handler
                // i with separator flag i and state i.
                ccContextMenu oRBContextMenu = new ccContextMenu(asRBContextMenuItems, abRBContextMenuItemSeps, aoRecycleBinEventHandler, null, aeERContextMenuItemsState);

                switch (eObjectType)
                {
                    case enumObjectTypes.RecycleBinExpenseReport:
                    case enumObjectTypes.RecycleBinDigitalDocContainer:
                    case enumObjectTypes.RecycleBinContact:

                        // The grid control belongs to the grid manager's view; it is parented into
                        // pnlRecycleBin here rather than created by the form.
                        oContainerGrid = oActiveGridManager.ContainerGridView.Grid;
                        oContainerGrid.Dock = DockStyle.Fill;
                        pnlRecycleBin.Controls.Add(oContainerGrid);
                        oContainerGrid.BringToFront();
                        oActiveGridManager.ContainerGridView.setMenuContext(oRBContextMenu);
                        oActiveGridManager.ContainerDataView.setInternalSortColumnName("er_sort_column");
                        oActiveGridManager.ContainerGridView.Columns.View.Images = imageList1;
                        // Container and contact bins show no images, so the left panel and
                        // splitter are removed and the grid takes the whole form.
                        this.Controls.Remove(pnlLeft);
                        this.Controls.Remove(splitterImageViewerGridContainer);
                        this.Text = "Deleted " + sCONTAINER_NAME + "s";
                        break;

                    case enumObjectTypes.RecycleBinElRec:
                    case enumObjectTypes.RecycleBinDigitalDoc:
                        this.oDocumentGrid = oActiveGridManager.DocumentGridView.Grid;
                        oDocumentGrid.Dock = DockStyle.Fill;
                        pnlRecycleBin.Controls.Add(oDocumentGrid);
                        oDocumentGrid.BringToFront();
                        oActiveGridManager.DocumentGridView.setMenuContext(oRBContextMenu);
                        oActiveGridManager.DocumentDataView.setInternalSortColumnName("er_sort_column");
                        oActiveGridManager.DocumentGridView.Columns.View.Images = imageList1;

                        // Document bins create the viewer inside pnlImageArea and register it as
                        // the application's active viewer.
                        this.oImageViewer =  new ccImageViewer(String.Empty, pnlImageArea, splitterImageViewerGridContainer, eObjectType, ImageProcessing.Instance);
                        ccObjectManager.setActiveImageViewer(oImageViewer);

                        oImageViewer.Dock = DockStyle.Fill;
                        this.pnlImageArea.Controls.Add(oImageViewer);
                        // Both viewer buttons start disabled; setImageViewerImage fills the viewer
                        // once a row is focused.
                        oImageViewer.SetButtonEnabler(AppState.Doc_Selected_Grid1, false);
                        oImageViewer.SetButtonEnabler(AppState.Image_Available, false);
                        oImageViewer.setControlSettings(this.pnlLeft, this.splitterImageViewerGridContainer);
                        this.Text = "Deleted " +sDOCUMENT_NAME+ "s";
                        break;
                }

                // The header repeats the window title, for example "Deleted Receipts".
                this.recycleBinHeader.Text = this.Text;
                // Loading comes after the grid is docked and the viewer exists, because
                // getRecycleBinDocs fills both.
                getRecycleBinDocs(eObjectType);

                if (eObjectType == enumObjectTypes.RecycleBinExpenseReport || eObjectType == enumObjectTypes.RecycleBinContact || eObjectType == enumObjectTypes.RecycleBinDigitalDocContainer)
                {
                    if (oActiveGridManager.ContainerGridView.RowCount > 0)
                    {
                        oActiveGridManager.ContainerGridView.Grid.Focus();
                        oActiveGridManager.ContainerGridView.SelectRow(0);
                    }
                }
                else if (eObjectType == enumObjectTypes.RecycleBinElRec || eObjectType == enumObjectTypes.RecycleBinDigitalDoc)
                {
                    if (oActiveGridManager.DocumentGridView.RowCount > 0)
                    {
                        this.oDocumentGrid.Focus();
                        oActiveGridManager.DocumentGridView.SelectRow(0);
                        this.oDocumentGrid.Focus();
                    }
                }

                // The links are kept so setRestoreDeleteEnabled can disable them; the Close link
                // is not kept because nothing changes its state.
                _deleteLink = recycleBinHeader.AddLink("Delete",new EventHandler(this.btnDelete_Click));      
                _restoreLink = recycleBinHeader.AddLink("Restore",new EventHandler(this.btnRestore_Click));    
                recycleBinHeader.AddLink("Close", new EventHandler(this.btnClose_Click)); 

                setRestoreDeleteEnabled();
            }
            catch (Exception exc)
            {
                ccErrorLogger.logError(sCLASSNAME, "SetupRecycleBin", exc);
            }
        }

        /// <summary>
        /// Refills the active grid with the bin's deleted items. For each type the manager is
        /// cleared and oDocumentsHash is replaced with the table from ccRBDocumentFactory. For
        /// receipts and digital documents, the deleted documents of containers visible in the
        /// module screen are added too. Filters are then cleared, all lines shown and sorted, and
        /// each table entry is inserted into the matching data view. Errors are logged and leave
        /// whatever was loaded so far.
        /// </summary>
        public void getRecycleBinDocs(enumObjectTypes eObjectType)
        {
            try
            {
                if (eObjectType == enumObjectTypes.RecycleBinExpenseReport)
                {
                    oActiveGridManager.clearAll();
                    oDocumentsHash = ccRBDocumentFactory.setupExpenseReports();
                }
                else if (eObjectType == enumObjectTypes.RecycleBinElRec)
                {
                    oActiveGridManager.clearAll();
                    oDocumentsHash = ccRBDocumentFactory.setupElRecs();
					
					// Covers deleted receipts still held in memory by the expense-report
					// containers visible in the module screen.
					foreach (ccID oERContainerKey in this.oModuleManagerScreen.GridManager.ContainerGridView.VisibleRowIDs)
                    {
                        ArrayList dels = ccObjectManager.getERContainerCache().getContainer(oERContainerKey).getAllDeletedDocuments();
						
						int num = dels.Count;
                        for (int i = 0; i < num; i++)
                        {
                            ccElRec original = dels[i] as ccElRec;
							
							// The ID check keeps a receipt from both the factory and a container
							// from being added twice, since Hashtable.Add throws on a duplicate
							// key.
							if (!oDocumentsHash.Contains(original.ID))
							{
								// The original is cleared from and put back into the data cache
								// before a RecycleBinElRec object is built on the same ID and
								// image manager for this grid.
								original.clearInDataCache();
	                            original.putInDataCache();
	                            ccElRec elRec2 = new ccElRec(original.ID, enumObjectTypes.RecycleBinElRec, original.DocumentImageManager);
	                            oDocumentsHash.Add(elRec2.ID, elRec2);
							}
                        }
                    }

                }
                else if (eObjectType == enumObjectTypes.RecycleBinContact)
                {
                    oActiveGridManager.clearAll();
                    oDocumentsHash = ccRBDocumentFactory.setupContacts();
                }
                else if (eObjectType == enumObjectTypes.RecycleBinDigitalDocContainer)
                {
                    oActiveGridManager.clearAll();
                    oDocumentsHash = ccRBDocumentFactory.setupDigitalDocContainers();
                }
                else if (eObjectType == enumObjectTypes.RecycleBinDigitalDoc)
                {
                    oActiveGridManager.clearAll();
                    oDocumentsHash = ccRBDocumentFactory.setupDigitalDocs();

                   // The same pass as for receipts, over the visible digital-document containers
                   // and their deleted documents.
                   foreach (ccID oDDContainerKey in this.oModuleManagerScreen.GridManager.ContainerGridView.VisibleRowIDs)
                    {
                        ArrayList dels = ccObjectManager.getDDContainerCache().getContainer(oDDContainerKey).getAllDeletedDocuments();
						
						int num = dels.Count;
                        for (int i = 0; i < num; i++)
                        {
                            ccDigitalDoc original = dels[i] as ccDigitalDoc;
							
                            // Same duplicate guard as the receipt loop.
                            if (!oDocumentsHash.Contains(original.ID))
							{
								original.clearInDataCache();
	                            original.putInDataCache();
	                            ccDigitalDoc digitalDoc2 = new ccDigitalDoc(original.ID, enumObjectTypes.RecycleBinDigitalDoc, original.DocumentImageManager);
	                            oDocumentsHash.Add(digitalDoc2.ID, digitalDoc2);
							}
                        }
                    }
                }

                // Both data views are cleared even though only one is shown, so no rows from an
                // earlier load stay behind.
                oActiveGridManager.ContainerDataView.clearAllFilters();
                oActiveGridManager.DocumentDataView.clearAllFilters();

                // A Hashtable enumerates in no set order; the grid's sort, not this loop, decides
                // the order shown.
                IDictionaryEnumerator ienum = this.oDocumentsHash.GetEnumerator();

                switch (eObjectType)
                {
                    case enumObjectTypes.RecycleBinExpenseReport:
                    case enumObjectTypes.RecycleBinContact:
                    case enumObjectTypes.RecycleBinDigitalDocContainer:
                        oActiveGridManager.ContainerDataView.ShowAllLines();
                        oActiveGridManager.ContainerDataView.sortGrid(oActiveGridManager.ContainerGridView.getSortedColumns());
                        break;

                    case enumObjectTypes.RecycleBinElRec:
                    case enumObjectTypes.RecycleBinDigitalDoc:
                        oActiveGridManager.DocumentDataView.ShowAllLines();
                        oActiveGridManager.DocumentDataView.sortGrid(oActiveGridManager.DocumentGridView.getSortedColumns());
                        break;
                }

                // Each value is cast by bin type; a value of the other kind would throw
                // InvalidCastException, which the catch below logs.
                while (ienum.MoveNext())
                {
                    switch (eObjectType)
                    {
                        case enumObjectTypes.RecycleBinExpenseReport:
                        case enumObjectTypes.RecycleBinContact:
                        case enumObjectTypes.RecycleBinDigitalDocContainer:
                            acContainer oContainer = (acContainer)ienum.Value;
                            // All inserts pass false for both flags, unlike the restore path.
                            oActiveGridManager.ContainerDataView.insertIntoFilter(oContainer.ID.ToString(), -1, false, false);
                            break;

                        case enumObjectTypes.RecycleBinElRec:
                        case enumObjectTypes.RecycleBinDigitalDoc:
                            acDocument oDocument = (acDocument)ienum.Value;
                            oActiveGridManager.DocumentDataView.insertIntoFilter(oDocument.ID.ToString(), -1, false, false);
                            break;
                    }
                }

                // Only document bins have a viewer; it shows the focused row's images or is
                // cleared when no row is focused.
                if (eObjectType == enumObjectTypes.RecycleBinElRec || eObjectType == enumObjectTypes.RecycleBinDigitalDoc)
                {
                    ccID oSelectedDocumentID = oActiveGridManager.DocumentGridView.FocusedRowId;

                    if (oSelectedDocumentID != null)
                    {
                        setImageViewerImage(oSelectedDocumentID);
                    }
                    else
                    {
                        oImageViewer.SetImageList(null);
                    }
                }
            }
            catch (Exception exc)
            {
                ccErrorLogger.logError(sCLASSNAME, "getRecycleBinDocs", exc);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Focuses the active grid and selects its first row when it has any rows; an empty grid is
        /// left alone. Called on Load and on every Activated.
        /// </summary>
        private void focusTheStupidGridWhichWontFocus()
        {
            if (eRecycleBinType == enumObjectTypes.RecycleBinExpenseReport || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDocContainer || eRecycleBinType == enumObjectTypes.RecycleBinContact)
            {
                if (oActiveGridManager.ContainerGridView.RowCount > 0)
                {
                    this.oContainerGrid.Focus();
                    oActiveGridManager.ContainerGridView.SelectRow(0);
                }
            }
            else if (eRecycleBinType == enumObjectTypes.RecycleBinElRec || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDoc)
            {
                if (oActiveGridManager.DocumentGridView.RowCount > 0)
                {
                    this.oDocumentGrid.Focus();
                    oActiveGridManager.DocumentGridView.SelectRow(0);
                }
            }
        }

        /// <summary>
        /// Installed as the document grid's focus-gained handler in setupEventHandler. It ignores
        /// senders that are not ccHasFocus and calls where the row did not change, so refocusing
        /// the same row does not reload the images.
        /// </summary>
        private void BottomGridRowChangedHandler(Object sender, EventArgs e)
        {
            try
            {
                if (bFormLoading)  return;

                ccHasFocus hasfocus = sender as ccHasFocus;

                if (hasfocus == null) return;
                if (!hasfocus.RowChanged) return;

                setImageViewerImage(hasfocus.getRowId());
            }
            catch (Exception exc)
            {
                ccErrorLogger.logError(sCLASSNAME, "BottomGridRowChangedHandler", exc);
            }
        }

        /// <summary>
        /// Looks the document up in oDocumentsHash and loads it only if it differs from the
        /// viewer's current document. An ID missing from the table yields null, which clears the
        /// viewer. This is only reached in document bins, where oImageViewer exists.
        /// </summary>
        private void setImageViewerImage(ccID oDocumentID)
        {
            acDocument oDoc = (acDocument)this.oDocumentsHash[oDocumentID];
            if (oImageViewer.CurrentDocument == null || !oImageViewer.CurrentDocument.Equals(oDoc))
            {
                oImageViewer.SetImageList(oDoc);
            }
        }

        /// <summary>
        /// Focus is reapplied each time the form is activated, not only on first load.
        /// </summary>
        private void ccRecycleBinzForm_Activated(object sender, EventArgs e)
        {
            String sMETHOD_NAME = "ccRecycleBinzForm_Activated()";

            try
            {
                focusTheStupidGridWhichWontFocus();
            }
            catch (Exception exc)
            {
                ccErrorLogger.logError(sCLASSNAME, sMETHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Removes the KeyDown handler that setupEventHandler added. A new delegate for the same
        /// method and target compares equal, so the -= finds it. The grid views come from the grid
        /// manager rather than this form, so the handler would otherwise stay attached to them.
        /// </summary>
        private void ccRecycleBinzForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (eRecycleBinType == enumObjectTypes.RecycleBinExpenseReport || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDocContainer || eRecycleBinType == enumObjectTypes.RecycleBinContact)
            {
                oActiveGridManager.ContainerGridView.KeyDown -= new KeyEventHandler(this.ContainerGridView_KeyDown);
            }
            else if (eRecycleBinType == enumObjectTypes.RecycleBinElRec || eRecycleBinType == enumObjectTypes.RecycleBinDigitalDoc)
            {
                oActiveGridManager.DocumentGridView.KeyDown -= new KeyEventHandler(this.DocumentGridView_KeyDown);
            }
        }

        /// <summary>
        /// Same focus step as Activated, run once when the form first loads.
        /// </summary>
        private void ccRecycleBinzForm_Load(object sender, EventArgs e)
        {
            focusTheStupidGridWhichWontFocus();
        }

        /// <summary>
        /// Target of the header's Restore link; sender and arguments are passed as null because
        /// RestoreLineHandler reads only the form's fields.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                RestoreLineHandler(null, null);
            }
            catch (Exception ecp)
            {

                ccErrorLogger.logError(sCLASSNAME, "btnRestore_Click", ecp);
            }
        }

        /// <summary>
        /// Target of the header's Delete link and of the Delete key in both grids, so every delete
        /// goes through the same confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteLineHandler(null, null);
            }
            catch (Exception ecp)
            {

                ccErrorLogger.logError(sCLASSNAME, "btnDelete_Click", ecp);
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The Delete key goes to the same confirmed delete as the link; Handled is set so the grid
        /// does no delete handling of its own.
        /// </summary>
        private void ContainerGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Delete)
            {
                e.Handled = true;
                btnDelete_Click(null, null);
            }
        }

        /// <summary>
        /// The document-grid counterpart of ContainerGridView_KeyDown, attached only for receipt
        /// and digital-document bins.
        /// </summary>
        private void DocumentGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Delete)
            {
                e.Handled = true;
                btnDelete_Click(null, null);
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
