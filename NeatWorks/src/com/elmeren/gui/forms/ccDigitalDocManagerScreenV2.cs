/*
 * Builds and runs the document manager screen, which shows a folder grid on top, a document grid
 * below it, an image viewer on the left and a collapsible search panel. The constructor calls
 * SetupDigitalDocContainerScreen, and that method's order matters: grids come from
 * setupGridManager, then the image viewer, then the header links, and only then the enabling
 * rules, which read all of these. The folder grid, the document grid, their context menus, the
 * header links and the toolbar items are tied together by one ControlEnablingManager. That manager
 * enables or disables each control for an AppState, such as one or several rows being selected in
 * grid 1 or grid 2. Search panel visibility is kept in pnlSearch.Visible and changed only through
 * DisplayAdvancedSearch, which also resets the find control and clears the toolbar search text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using com.elmeren.datamodel;
using com.elmeren.containers;
using com.elmeren.database;
using com.elmeren.database.factories;
using com.elmeren.gui.controls;
using com.elmeren.gui.utilities;
using com.elmeren.gui.forms;
using com.elmeren.gui.menus;
using com.elmeren.printing;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components;
using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;
using DevExpress.XtraBars;
using DevComponents.DotNetBar;

using MiraTro.Components.Controls;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Narrative: Digital Document Manager Screen
    /// This screen serves as the container screen for both
    /// the Digital Document Container grid and the Digital Document grid.
    /// It also serves as the main  host screen for the SearchDocManagerControl which provides four identical search panels.
    /// The final features is the form that hosts the ImageViewer.
    /// 
    /// </summary>
    internal partial class ccDigitalDocManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
    {

        private bool bExitOnClose = true;

        /// <summary>
        /// These labels are built once, when the form is created, from the container name the user
        /// has set. For a container name of Folder they read "1 Document Folder", " Document
        /// Folders" and "No Folders". The middle one starts with a space so that a count can be put
        /// in front of it.
        /// </summary>
        private readonly string sBASE_MESSAGE_1DDC = "1 Document " + ccObjectManager.getContainerName();
        private readonly string sBASE_MESSAGE_DDC = " Document " + ccObjectManager.getContainerName() + "s";
        private readonly string sBASE_MESSAGE_NO_DDCS = "No " + ccObjectManager.getContainerName() + "s";

        private bool _updateHeaderText = true;

        internal ccDigitalDocManagerScreen() 
        {            
            // All layout, grids, menus and enabling rules are built here before the state is
            // applied below, because that call needs the enabling manager that setup registers.
            SetupDigitalDocContainerScreen();            

            // Syncs every rule-driven control to the MDI's current application state, so the
            // screen opens with the same enabled and disabled items as the rest of the app.
            EnableOrDisableControlsBasedOnNewState(ccObjectManager.getMDI().ScanningAppState);
        }

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each toolstrip item click passes through this grid helper, whichever item was
            // clicked.
            ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
        }
        #region Cleanup

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. It is null when the designer added
            // none, so it is checked before disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Setup Digital Document Container related components.
        /// While this feature will be removed at a future release, the current setup is that of a Tabbed Pane.
        /// On the top is the DigitalDocContainer (DDC)
        /// On the bottom is the corresponding Documents(s) associated with the DDC 
        /// </summary>     
        public void SetupDigitalDocContainerScreen()
        {

            // Any exception stops setup at the failing step and is only logged, not rethrown. The
            // constructor still finishes, but the screen may be partly built.
            try
            {
                // Initialize main screen attributes.
                InitializeComponent();
                toolStrip.Renderer = new AwesomeToolStripRenderer();
                menuStrip.Visible = false;

                ccObjectManager.getMDI().SetHelpTopicForF1Key(this, MiraTro.Components.Help.HelpTopic.DO);
                // Scaling runs right after InitializeComponent, so it applies to the designer
                // controls before grids and the viewer are added in code.
                ccDPIUtil.SetScalingIfNeeded(this);

                // Takes the designer-placed grid instances out of the panels. setupGridManager
                // then puts the grid manager's own grid controls into pnlDigitalDoc and
                // pnlDigitalDocContainer.
                pnlDigitalDoc.Controls.Remove(oDDCGrid);
                pnlDigitalDocContainer.Controls.Remove(oDigitalDocGrid);

                // The find control is set to search folder containers with a single criteria set.
                // It is only initialized and added to pnlSearch at the very end of setup.
                oAdvancedFindControl = new com.elmeren.gui.controls.findcontrol.ccFindControl();
                oAdvancedFindControl.ContainerObjectType = enumObjectTypes.DigitalDocContainer;
                oAdvancedFindControl.Quantity = controls.findcontrol.ccFindControl.enumQuantity.Single;
                oAdvancedFindControl.Dock = DockStyle.Fill;
                oAdvancedFindControl.Visible = true;
                oAdvancedFindControl.AutoScroll = true;
                // Every find control state change is routed to oAdvancedFindControl_StateChanged,
                // which resizes or shows pnlSearch and can reload all folders.
                oAdvancedFindControl.StateChanged += new controls.findcontrol.ccFindControl.StateChangedDelegate(oAdvancedFindControl_StateChanged);

                // Must run before the lines below. It supplies GridManager.DocumentGridView for
                // the assign label and the context menus that GetControlEnablingRules merges.
                // Passing true also attaches the grid event handlers once.
                setupGridManager(true);

                // The label takes its field name from the grid descriptor of TaxScheduleId, so
                // renaming that descriptor changes the menu text. For a display name of X it reads
                // "&Assign Document(s) to X Value", where & makes A the mnemonic key.
                bbiAssignValue.Text = "&Assign Document(s) to " + GridManager.DocumentGridView.GridDescriptorManager.GetDescriptor("TaxScheduleId").DisplayName + " Value";

                // The viewer gets the left panel and its splitter, so it can size them, and this
                // screen is subscribed to its delete image event.
                oImageViewer = new ccImageViewer("Document Image", pnlLeft, splitterImageViewerDigitalDocContainer, enumObjectTypes.DigitalDocContainer, PeltaBex.SynoNix.SDK.Interop.ImageProcessing.Instance);
                oImageViewer.SubscribeDeleteImageEvent(this);

                // Registers this viewer as the app-wide active image viewer, so other code that
                // goes through ccObjectManager acts on this screen's viewer.
                ccObjectManager.setActiveImageViewer(oImageViewer);

                pnlLeft.Controls.Add(oImageViewer);
                oImageViewer.Dock = System.Windows.Forms.DockStyle.Fill;

                // This is a bit redundant because we can and should use the value from the shared_settings.xml, but it is what the Document Edit does
                oImageViewer.setControlSettings(pnlLeft, splitterImageViewerDigitalDocContainer);
                // Starts the viewer with no images, before any folder or document row is selected.
                oImageViewer.SetImageList(null);

                tabInformation.SelectedTabIndex = (int)InformationTab.Folder;
                // Calls the tab change handler directly, with the Folder tab as the new tab, null
                // as the old one and Code as the source, so the tab-dependent setup runs now and
                // not only on a user click.
                tabInformation_SelectedTabChanged(tabInformation, new DevComponents.DotNetBar.TabStripTabChangedEventArgs(null, tabInformation.SelectedTab, eEventSource.Code));

                //setup labels for comment preview boxes
                DDCommentPanel.Tag = "DigitalDocContainer";
                DigitalDocCommentPanel.Tag = "DigitalDoc";

                // Restores the panel sizes saved in the user session. A value of zero or less
                // means nothing was saved, and the designer size is kept. For example, a saved
                // PnlLeftWidthDD of 400 makes the image viewer panel 400 pixels wide, while 0
                // leaves it unchanged.
                int imageViewerWidth = ccObjectManager.getUserSession().PnlLeftWidthDD;
                int upperPanelHeight = ccObjectManager.getUserSession().PnlDigitalDocContainerHeight;
                int commentPanelHeight = ccObjectManager.getUserSession().PnlCommentBoxHeightDD;
                if (imageViewerWidth > 0)
                    pnlLeft.Width = imageViewerWidth;

                if (upperPanelHeight > 0)
                    pnlDigitalDocContainer.Height = upperPanelHeight;

                if (commentPanelHeight > 0)
                    pnlCommentBox.Height = commentPanelHeight;

                // Must come before the enabling manager is built. The links it creates are stored
                // in fields that GetControlEnablingRules refers to.
                CreateGridHeaderLinks();

                // The manager is stored on ccObjectManager rather than on this form, so state
                // changes raised elsewhere in the app can enable or disable this screen's
                // controls.
                ccObjectManager.DOControlEnablingManager = new com.elmeren.gui.menus.ControlEnablingManager
                                                            (GetControlEnablingRules(),
                                                            com.elmeren.utilities.enumObjectTypes.DigitalDocContainer);

                // Moves the prebuilt column check items into the toolbar drop-downs, one for the
                // folder grid columns and one for the document grid columns.
                foreach (ToolStripMenuItem tsubItem in TopMenuCheckList)
                {
                    bbiShowHideFolderColumns.DropDownItems.Add(tsubItem);
                }

                foreach (ToolStripMenuItem tsubItem in BottomMenuCheckList)
                {
                    bbiShowHideDocumentColumns.DropDownItems.Add(tsubItem);
                }

                // This is here to make sure that the cut/paste document icons are correct
                if (ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport).getAllDocuments().Count > 0 && ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport).getDocumentOperation() == enumDocumentOperation.CUT)
                {
                    EnableOrDisableControlsBasedOnNewState(AppState.PasteRowAvailable);
                }

                // These favorites email handlers are stored as fields rather than attached to an
                // item event here, so the same delegate instance can be referenced later.
                bbiSendEmailFoldersToFavoritesDelegate = new ItemClickEventHandler(bbiSendEmailFoldersToFavoritesX_ItemClick);
                bbiSendEmailDocumentsToFavoritesDelegate = new ItemClickEventHandler(bbiSendEmailDocumentsToFavoritesX_ItemClick);
                // The find control is initialized only after its state handler is attached. It is
                // added to pnlSearch last, after the grids and viewer are in place.
                oAdvancedFindControl.Initialize();
                pnlSearch.Controls.Add(oAdvancedFindControl);
            }
            catch (System.Exception error)
            {
                ccErrorLogger.logError(sCLASSNAME, "SetupDigitalDocContainerScreen", error);
            }
        }

        /// <summary>
        /// Header dependent links are containd within the individual grids' headers.
        /// </summary>
        private void CreateGridHeaderLinks()
        {
            // The Show All link is not kept in a field, so no enabling rule here refers to it. The
            // stored links below are enabled only in the multiple-selection states set in
            // GetControlEnablingRules.
            btnDigitalDocContainer.AddLink("Show All", new EventHandler(ShowAllClickHandler));
            _emailFolderLink = btnDigitalDocContainer.AddLink("Email Folder", new EventHandler(DDCMailLineHandler));
            _deleteFolderLink = btnDigitalDocContainer.AddLink("Delete", new EventHandler(DDCDeleteLineHandler));
            _archiveFolderLink = btnDigitalDocContainer.AddLink("Archive", new EventHandler(ArchiveHandler));

            _copyDocLink = btnDigitalDoc.AddLink("Copy", new EventHandler(copyDocumentsLink_Click));
            _moveDocLink = btnDigitalDoc.AddLink("Move", new EventHandler(moveDocumentsLink_Click));
            _deleteDocLink = btnDigitalDoc.AddLink("Delete", new EventHandler(deleteDocumentsLineHandler));
        }

        private void ShowAllClickHandler(object sender, EventArgs args)
        {
            // If the search panel is open, it is closed first through the same state handler. That
            // clears the toolbar search text and resets the find control before every folder is
            // reloaded.
            if (DisplayAdvancedSearch)
            {
                oAdvancedFindControl_StateChanged(controls.findcontrol.ccFindControl.State.Close);
            }

            ShowAllItems();
        }

        private void oAdvancedFindControl_StateChanged(controls.findcontrol.ccFindControl.State state)
        {
            // Maps each find control state to a change in layout or data. Minimized and Maximized
            // only resize pnlSearch. Close hides the panel. ShowAll reloads every folder.
            // CloseAndShowAll does both, hiding the panel before the reload.
            switch (state)
            {
                case controls.findcontrol.ccFindControl.State.Minimized:
                    pnlSearch.AutoSize = true;
                    // When minimized, the panel auto-sizes around the find control header only.
                    // Maximized turns auto-size off and uses the find control's full height.
                    pnlSearch.Height = oAdvancedFindControl.HeaderHeight;
                    break;

                case controls.findcontrol.ccFindControl.State.Maximized:
                    pnlSearch.AutoSize = false;
                    pnlSearch.Height = oAdvancedFindControl.ControlHeight;
                    break;

                case controls.findcontrol.ccFindControl.State.Close:
                    DisplayAdvancedSearch = false;
                    break;

                case controls.findcontrol.ccFindControl.State.ShowAll:
                    ShowAllItems();
                    break;

                case controls.findcontrol.ccFindControl.State.CloseAndShowAll:
                    DisplayAdvancedSearch = false;
                    ShowAllItems();
                    break;

                case controls.findcontrol.ccFindControl.State.Activated:

                    // Activating a minimized control only restores it and stops there. Activating
                    // one that is not minimized shows the search panel and gives it the full
                    // control height.
                    if (oAdvancedFindControl.Minimized)
                    {
                        oAdvancedFindControl.Minimized = false;
                        break;
                    };

                    DisplayAdvancedSearch = true;

                    pnlSearch.Height = oAdvancedFindControl.ControlHeight;
                    break;

                case controls.findcontrol.ccFindControl.State.SingleCriteriaSelected:
                // Both criteria cases resize the panel to the find control's current full height.
                // AutoScroll is off only while the height is being set.
                case controls.findcontrol.ccFindControl.State.MultipleCriteriaSelected:
                    oAdvancedFindControl.AutoScroll = false;
                    pnlSearch.Height = oAdvancedFindControl.ControlHeight;
                    oAdvancedFindControl.AutoScroll = true;
                    break;
            }
        }

        /// <summary>
        /// Visibility of pnlSearch is the single source of truth for whether advanced search is
        /// shown, and there is no separate flag. Setting it always resets the find control to its
        /// criteria panel, even when the value does not change.
        /// </summary>
        private bool DisplayAdvancedSearch
        {
            get
            {
                return pnlSearch.Visible;
            }

            set
            {
                oAdvancedFindControl.ResetViewToCriteriaPanel();
                // The splitter is shown or hidden together with the panel, so no bare splitter is
                // left when search is closed.
                splitterSearchAndEditArea.Visible = value;
                pnlSearch.Visible = value;

                if (!pnlSearch.Visible)
                {
                    // Closing the search also empties the toolbar search box.
                    searchToolStripTextEdit.Text = string.Empty;
                }
            }
        }


        /// <summary>
        /// GridManager manages the two separate grid controls, each containing its own grid and dataview.
        /// If not new, the caller must call updateModel in the respective grid controls to have 
        /// the model regenerated from the database.
        /// </summary>
        /// <param name="bNewLoad"></param>
        public void setupGridManager(bool bNewLoad)
        {

            try
            {
                // The grid controls and views come from the dual-grid manager for folder
                // containers, not from the designer. Both row-count callbacks are reattached on
                // every call, including when bNewLoad is false.
                oGridManager = com.elmeren.gui.utilities.ccGridManager.getManageDualDDGrids(enumObjectTypes.DigitalDocContainer);
                oGridManager.numberOfRowsChangedDelegateTop = new com.elmeren.gui.utilities.numberOfRowsChangedDelegate(numberOfRowsChangedDelegateTop);
                oGridManager.numberOfRowsChangedDelegateBottom = new com.elmeren.gui.utilities.numberOfRowsChangedDelegate(numberOfRowsChangedDelegateBottom);

                oDDCGrid = oGridManager.ContainerGridControl;
                oDigitalDocGrid = oGridManager.DocumentGridControl;

                oDDCGrid.Dock = DockStyle.Fill;
                oDigitalDocGrid.Dock = DockStyle.Fill;

                // Removing each grid before adding it back lets this method run again without the
                // grid ending up twice in a panel.
                pnlDigitalDoc.Controls.Remove(oDigitalDocGrid);
                pnlDigitalDocContainer.Controls.Remove(oDDCGrid);

                pnlDigitalDoc.Controls.Add(oDigitalDocGrid);
                pnlDigitalDocContainer.Controls.Add(oDDCGrid);

                // Bringing each Fill-docked grid to the front of its panel makes it dock last, so
                // it takes the space left after the other docked controls in that panel.
                oDigitalDocGrid.BringToFront();
                oDDCGrid.BringToFront();

                // Context menus and event handlers are attached only on a new load. Calling this
                // method again with false re-places the grids without subscribing KeyDown,
                // GotFocus or Click a second time.
                if (bNewLoad)
                {

                    SetupFolderGridContextMenu();

                    SetupDocumentGridContextMenu();

                    //event handlers for selecting and unselecting rows in DDC for show/hide columns.
                    oGridManager.ContainerGridView.setFocusGainedHandler(new GridChangedDelegate(TopGridRowChangedHandler));                    
                    // The folder grid gets both a focus handler and a line item handler for
                    // content changes. The document grid below gets only a focus handler.
                    oGridManager.ContainerGridView.setLineItemHandler(new RowNumberDelegate(TopGridContentsChangedHandler));

                    oGridManager.DocumentGridView.setFocusGainedHandler(new GridChangedDelegate(BottomGridRowChangedHandler));
                   
                    oGridManager.ContainerGridView.KeyDown += new KeyEventHandler(ContainerGridView_KeyDown);
                    oGridManager.DocumentGridView.KeyDown += new KeyEventHandler(DocumentGridView_KeyDown);

                    //event handler to manage paste operations
                    oGridManager.ContainerGridView.GotFocus += new EventHandler(ContainerGridView_GotFocus);
                    oGridManager.DocumentGridView.GotFocus += new EventHandler(DocumentGridView_GotFocus);

                    // Both data views use the same internal sort column name.
                    oGridManager.ContainerDataView.setInternalSortColumnName("er_sort_column");
                    oGridManager.DocumentDataView.setInternalSortColumnName("er_sort_column");

                    //using the utility, setup strings and icons
                    oGridManager.ContainerGridView.Columns.View.Images = ccObjectManager.getMDI().GridImageList;
                    oGridManager.DocumentGridView.Columns.View.Images = ccObjectManager.getMDI().GridImageList;

                    // Live scrolling redraws the grid rows while the scroll thumb is dragged, not
                    // only when it is released.
                    oGridManager.ContainerGridView.ScrollStyle = ScrollStyleFlags.LiveHorzScroll | ScrollStyleFlags.LiveVertScroll; 
                    oGridManager.DocumentGridView.ScrollStyle = ScrollStyleFlags.LiveHorzScroll | ScrollStyleFlags.LiveVertScroll; 

                    // Clicking either grid's header button moves the keyboard focus into that
                    // grid.
                    btnDigitalDocContainer.Click += new EventHandler(btnDigitalDocContainer_Click);
                    btnDigitalDoc.Click += new EventHandler(btnDigitalDoc_Click);

                    btnDigitalDocContainer.Image = Properties.Resources.WhiteFolder;
                    commentBoxHeader.Image = global::Properties.Resources.CommentIndicatorWhite;
                }

            }
            catch (Exception error)
            {
                ccErrorLogger.logError(sCLASSNAME, "setupGridManager", error);
            }
        }

        private void btnDigitalDoc_Click(object sender, EventArgs e)
        {
            oDigitalDocGrid.Focus();            
        }

        private void btnDigitalDocContainer_Click(object sender, EventArgs e)
        {            
            oDDCGrid.Focus();
        }

        /// <summary>
        /// setup context menu on folder (top) grid
        /// </summary>
        private void SetupFolderGridContextMenu()
        {
            // Get User-defined folder name to use in menu item labels since
            // a Folder might not always be the name used to describe a
            // collection of documents.
            string sFolderName = ccObjectManager.getContainerName();
           
            // Each ccMenuItem has a label, a position index, a click handler and the AppState in
            // which it is enabled. These states are later merged into the enabling rules through
            // the menu's ControlEnablingRules.
            List<ccMenuItem> exportDDCMenuItems = new List<ccMenuItem>();
            exportDDCMenuItems.Add(new ccMenuItem("Document Folder File (.nrf)", 0, this.ExportFolderToFileClickHandler, AppState.Multiple_Doc_Selected_Grid1));
            exportDDCMenuItems.Add(ccMenuItem.GetSeparatorItem(1));
            exportDDCMenuItems.Add(new ccMenuItem("PDF (Report)", 2, this.ContainerGridExportPDFReportClickHandler, AppState.Multiple_Doc_Selected_Grid1));
            exportDDCMenuItems.Add(new ccMenuItem("PDF (Searchable)", 3, this.ExportFolderToSearchablePDF, AppState.Multiple_Doc_Selected_Grid1));
            exportDDCMenuItems.Add(ccMenuItem.GetSeparatorItem(4));
            exportDDCMenuItems.Add(new ccMenuItem("Text (.csv)", 5, this.ContainerGridExportCSVClickHandler, AppState.Multiple_Doc_Selected_Grid1));
            exportDDCMenuItems.Add(new ccMenuItem("Word (.rtf)", 6, this.ContainerGridExportRTFClickHandler, AppState.Multiple_Doc_Selected_Grid1));
            exportDDCMenuItems.Add(new ccMenuItem("Web Page (.html)", 7, this.ContainerGridContextMenuExportHTMLClickHandler, AppState.Multiple_Doc_Selected_Grid1));

            List<ccMenuItem> DDCExportOptionMenu = new List<ccMenuItem>();
            DDCExportOptionMenu.Add(new ccMenuItem("New " + sFolderName, 0, this.DDCInsertLineHandler, AppState.AllStates));
            DDCExportOptionMenu.Add(ccMenuItem.GetSeparatorItem(1));
            DDCExportOptionMenu.Add(new ccMenuItem("Email " + sFolderName + "(s)", 2, this.DDCMailLineHandler, AppState.Multiple_Doc_Selected_Grid1));
            // The Export parent item has no handler of its own and only opens the export submenu
            // built above.
            DDCExportOptionMenu.Add(new ccMenuItem("Export " + sFolderName + "(s) to", 3, null, AppState.Multiple_Doc_Selected_Grid1, exportDDCMenuItems.ToArray()));
            DDCExportOptionMenu.Add(new ccMenuItem("Archive Folder(s)", 4 , ArchiveHandler, AppState.Multiple_Doc_Selected_Grid1));
            DDCExportOptionMenu.Add(ccMenuItem.GetSeparatorItem(5));
            DDCExportOptionMenu.Add(new ccMenuItem("Delete " + sFolderName + "(s)", 6, this.DDCDeleteLineHandler, AppState.Multiple_Doc_Selected_Grid1));
            DDCExportOptionMenu.Add(ccMenuItem.GetSeparatorItem(7));
            DDCExportOptionMenu.Add(new ccMenuItem("Print " + sFolderName, 8, this.ContainerGridPrintClickHandler, AppState.Doc_Selected_Grid1));
            DDCExportOptionMenu.Add(ccMenuItem.GetSeparatorItem(9));
            // The Pin All item's position comes from iPinAllMenuIndex rather than a literal, and
            // its text is refreshed each time the menu pops up.
            DDCExportOptionMenu.Add(new ccMenuItem("Pin All " + sFolderName + "s", iPinAllMenuIndex, new EventHandler(this.cmdPin_Click), AppState.Multiple_Doc_Selected_Grid1));

            ccContextMenu grid1MenuContext = new ccContextMenu(DDCExportOptionMenu, this.MenuPopUpEventHandler);
            grid1MenuContext.Popup += new EventHandler(this.baseContextMenu_Popup);
            oGridManager.ContainerGridView.setMenuContext(grid1MenuContext);
        }

        private void baseContextMenu_Popup(object sender, System.EventArgs e)
        {
            // Updates the Pin All item's label just before the folder grid menu is shown.
            SetPinContextMenuItemText();
        }

        /// <summary>
        /// setup context menu on document (bottom) grid
        /// </summary>
        private void SetupDocumentGridContextMenu()
        {
            List<ccMenuItem> exportMenuItems = new List<ccMenuItem>();
            // The export submenu items share the name exportMenuItem. Each is enabled only when
            // several documents are selected in the document grid.
            exportMenuItems.Add(new ccMenuItem("exportMenuItem", "PDF (Report)", 0, this.DocumentGridExportPDFReportClickHandler, AppState.Multiple_Doc_Selected_Grid2));
            exportMenuItems.Add(new ccMenuItem("exportMenuItem", "PDF (Searchable)", 0, this.ExportDocumentToSearchablePDF, AppState.Multiple_Doc_Selected_Grid2));
            exportMenuItems.Add(ccMenuItem.GetSeparatorItem(1));
            exportMenuItems.Add(new ccMenuItem("exportMenuItem", "Text (.csv)", 0, this.DocumentGridExportCSVClickHandler, AppState.Multiple_Doc_Selected_Grid2));
            exportMenuItems.Add(new ccMenuItem("exportMenuItem", "Word (.rtf)", 0, this.DocumentGridExportRTFClickHandler, AppState.Multiple_Doc_Selected_Grid2));
            exportMenuItems.Add(new ccMenuItem("exportMenuItem", "Web Page (.html)", 0, this.DocumentGridContextMenuExportHTMLClickHandler, AppState.Multiple_Doc_Selected_Grid2));

            List<ccMenuItem> gridControlMenuItems = new List<ccMenuItem>();

            // First three menu items are the same but must be recreated for ccDigitalDocManager and ccDigitalDocEditScreen because sub-menu items cannot be re-used.
            ccMenuItem menuItem = new ccMenuItem("newMenuItem", "New Document", 0, this.DDInsertLineHandler, AppState.Doc_Selected_Grid1);
            gridControlMenuItems.Add(menuItem);

            menuItem = new ccMenuItem("Import Image to Selected Document", 1, new EventHandler(imageToCurrentDocumentToolStripMenuItem_Click), AppState.Doc_Selected_Grid2);
            gridControlMenuItems.Add(menuItem);

            //// Add a separator.
            gridControlMenuItems.Add(ccMenuItem.GetSeparatorItem(2));

            menuItem = new ccMenuItem("copyMenuItem", "Copy Document(s)", 3, new EventHandler(copyDocumentsLink_Click), AppState.Multiple_Doc_Selected_Grid2);
            gridControlMenuItems.Add(menuItem);
            menuItem = new ccMenuItem("moveMenuItem", "Move Document(s)", 4, new EventHandler(moveDocumentsLink_Click), AppState.Multiple_Doc_Selected_Grid2);
            gridControlMenuItems.Add(menuItem);

            // Export menu: Has sub menu so has to be special built
            gridControlMenuItems.Add(ccMenuItem.GetSeparatorItem(5));
            menuItem = new ccMenuItem("Export Document(s) to", 6, null, AppState.Multiple_Doc_Selected_Grid1, exportMenuItems.ToArray());
            gridControlMenuItems.Add(menuItem);
            gridControlMenuItems.Add(ccMenuItem.GetSeparatorItem(7));
            menuItem = new ccMenuItem("assignMenuItem", "Assign Document(s) to FIELD_VALUES", 8, new EventHandler(DocEditLineHandler), AppState.Multiple_Doc_Selected_Grid2);
            gridControlMenuItems.Add(menuItem);
            gridControlMenuItems.Add(ccMenuItem.GetSeparatorItem(9));
            menuItem = new ccMenuItem("deleteMenuItem", "Delete Document(s)", 10, new EventHandler(deleteDocumentsLineHandler), AppState.Multiple_Doc_Selected_Grid2);
            gridControlMenuItems.Add(menuItem);
            gridControlMenuItems.Add(ccMenuItem.GetSeparatorItem(11));
            menuItem = new ccMenuItem("printMenuItem", "Print Document(s)", 12, new EventHandler(DocumentsGridPrintClickHandler), AppState.Multiple_Doc_Selected_Grid2);
            gridControlMenuItems.Add(menuItem);

            // The same MenuPopUpEventHandler used for the folder grid menu is passed here. This
            // menu's Popup event is handled by oBaseContextMenu_Popup.
            ccContextMenu baseContextMenu = new ccContextMenu(gridControlMenuItems, this.MenuPopUpEventHandler);
            baseContextMenu.Popup += new EventHandler(this.oBaseContextMenu_Popup);
            GridManager.DocumentGridView.setMenuContext(baseContextMenu);
        }

        public ControlEnablingRules GetControlEnablingRules()
        {
            // The rules start from the MDI's shared menu rules, and this screen's controls are
            // added on top. Each Enable(...).When(...) ties one control to one AppState.
            ControlEnablingRules rules = new ControlEnablingRules();

            rules.Merge(ccObjectManager.getMDI().SharedMenusEnablingRules);

            rules.Enable(_emailFolderLink).When(AppState.Multiple_Doc_Selected_Grid1);
            rules.Enable(_deleteFolderLink).When(AppState.Multiple_Doc_Selected_Grid1);
            rules.Enable(_archiveFolderLink).When(AppState.Multiple_Doc_Selected_Grid1);

            rules.Enable(_copyDocLink).When(AppState.Multiple_Doc_Selected_Grid2);
            rules.Enable(_deleteDocLink).When(AppState.Multiple_Doc_Selected_Grid2);
            rules.Enable(_moveDocLink).When(AppState.Multiple_Doc_Selected_Grid2);

            // The image viewer is given four rules, one for each of these states: image available,
            // folder selected, no folder selected and the special image event.
            rules.Enable(oImageViewer).When(AppState.Image_Available);
            rules.Enable(this.oImageViewer).When(AppState.Doc_Selected_Grid1);
            rules.Enable(this.oImageViewer).When(AppState.No_Doc_Selected_Grid1);
            rules.Enable(this.oImageViewer).When(AppState.Special_Image_Event);
            rules.Merge(this.oImageViewer.GetContextMenuEnablingRules());

            rules.Enable(this.imageToCurrentDocumentToolStripMenuItem).When(AppState.Doc_Selected_Grid2);


            // Reads the context menus that setupGridManager(true) attached to both grid views, so
            // those menus must exist before this method runs.
            rules.Merge(oGridManager.ContainerGridView.getMenuContext().ControlEnablingRules);
            rules.Merge(oGridManager.DocumentGridView.getMenuContext().ControlEnablingRules);

            rules.Enable(this.newDocumentToolStripButton).When(AppState.Doc_Selected_Grid1);
            rules.Enable(this.printToolStripButton).When(AppState.Doc_Selected_Grid1);

            rules.Enable(bbiAssignValue).When(AppState.Multiple_Doc_Selected_Grid2);
            rules.Enable(bbiCombineLineItems).When(AppState.Multiple_Doc_Selected_Grid2);

            rules.Enable(bsiSeparateDocument).When(AppState.Image_Available);
            rules.Enable(bsiSort).When(AppState.Multiple_Doc_Selected_Grid1);
            rules.Enable(bsiSortDocuments).When(AppState.Multiple_Doc_Selected_Grid2);

            // New Folder is tied to AllStates, so selection changes do not disable it.
            rules.Enable(newFolderToolStripButton).When(AppState.AllStates);

            // The export button and the folder file export item follow folder selection in grid 1.
            // The other export formats follow document selection in grid 2.
            rules.Enable(btnExport).When(AppState.Multiple_Doc_Selected_Grid1);
            rules.Enable(documentFolderFilenrfToolStripMenuItem1).When(AppState.Multiple_Doc_Selected_Grid1);
            rules.Enable(pDFReportToolStripMenuItem).When(AppState.Multiple_Doc_Selected_Grid2);
            rules.Enable(pDFSearchableToolStripMenuItem).When(AppState.Multiple_Doc_Selected_Grid2);
            rules.Enable(textToolStripMenuItem).When(AppState.Multiple_Doc_Selected_Grid2);
            rules.Enable(wordToolStripMenuItem).When(AppState.Multiple_Doc_Selected_Grid2);
            rules.Enable(webPageToolStripMenuItem).When(AppState.Multiple_Doc_Selected_Grid2);

            return rules;
        }

        public void ShowAllItems()
        {
            // Show All runs the same search path as the find control, using a factory that returns
            // every folder, so the grids reload through processFindControlSearch.
            AllDigitalDocFolderFactory myFactory = new AllDigitalDocFolderFactory();
            this.processFindControlSearch(myFactory, enumObjectTypes.DigitalDocContainer);
        }

        /// <summary>
        /// Creates a new model of the class ccDDContainerModel.
        /// Throws an exception if the addition of the container exceeds any preset limit defined by the mdi (which defines our max in its constructor).
        /// </summary>
        /// <returns>Returns a DocumentContainerModel.</returns>
        public static ccDDContainer createDDContainer()
        {
            // The new container is stored in a static field as well as returned. Each call
            // replaces the container that the previous call stored, across all instances of this
            // screen.
            oDDContainer = new ccDDContainer(enumObjectTypes.DDContainer);
            return oDDContainer;
        }
    }
}
