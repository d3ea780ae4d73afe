/*
 * Part of the expense report manager form that builds its two-grid layout, its advanced search
 * panel, its receipt image viewer and the receipt grid's context menus, and answers IManagerScreen
 * queries about what is selected or focused. Expense reports sit in the container grid inside
 * folderPanel and receipts in the document grid inside receiptPanel; both grids come from the
 * shared oERManagerGridManager field, which most methods here read. SetupExpenseReportScreen must
 * create oAdvancedFindControl before it calls setupERManagerGridManager, because that method
 * initializes the find control and adds it to pnlSearch. Lookups go from grid row IDs to documents
 * through the ccObjectManager container caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;


using PeltaBex.SynoNix.SDK.Interop;

using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.utilities;
using com.elmeren.printing;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.interfaces;

using MiraTro.Components.Controls;
using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.forms
{
	internal partial class ccExpenseReportManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
	{
		#region IManagerScreen Implementations

		/// <summary>
		/// Returns the documents the user means to act on. Given ContainerGrid, it returns the
		/// documents of the selected expense reports, sorted by the grid manager. Given
		/// DocumentGrid, it returns the selected receipts. Any other defined source returns an
		/// empty list. When nothing comes back, the "no receipts" dialog appears only if
		/// bPromptIfNothingSelected is still true.
		/// </summary>
		public List<acDocument> GetSelectedDocuments(GridSelectionSource eGridSelectionSource, bool bPromptIfNothingSelected)
		{
			List<acDocument> lstSelectedDocuments = new List<acDocument>();

			// With an undefined source the code first guesses one. For example, if the receipt
			// grid has focus but has no selection while two expense reports are selected above,
			// the guess becomes ContainerGrid. If neither grid has a selection, the guess stays
			// Undefined.
			if (eGridSelectionSource.Equals(GridSelectionSource.Undefined))
			{
				if (oERManagerGridManager.DocumentGridView.IsFocusedView)
				{
					if (oERManagerGridManager.DocumentGridView.GetSelectedDocumentIDs().Count > 0)
						eGridSelectionSource = GridSelectionSource.DocumentGrid;
					else if (oERManagerGridManager.ContainerGridView.GetSelectedDocumentIDs().Count > 0)
						eGridSelectionSource = GridSelectionSource.ContainerGrid;
				}
				else if (oERManagerGridManager.ContainerGridView.IsFocusedView)
				{
					if (oERManagerGridManager.ContainerGridView.GetSelectedDocumentIDs().Count > 0)
						eGridSelectionSource = GridSelectionSource.ContainerGrid;
				}

				// The guess is only a preset: the confirmation dialog decides, and its
				// SelectedDocuments is the result.
				using (ccConfirmGridSelectionForm form = new ccConfirmGridSelectionForm())
				{
					form.ContainerObjectType = enumObjectTypes.ExpenseReport;
					form.GridSelectionSource = eGridSelectionSource;
					DialogResult result = form.ShowDialog();

					if (result.Equals(DialogResult.Cancel))
					{
						// Cancelling returns an empty list without also showing the "no receipts"
						// message.
						bPromptIfNothingSelected = false;
					}
					else
					{
						lstSelectedDocuments = form.SelectedDocuments;
					}
				}
			}
			else if (eGridSelectionSource.Equals(GridSelectionSource.ContainerGrid))
			{
				lstSelectedDocuments = oERManagerGridManager.GetSortedDocumentsForSelectedContainers(ContainerCache);
			}
			else if (eGridSelectionSource.Equals(GridSelectionSource.DocumentGrid))
			{
				lstSelectedDocuments = oERManagerGridManager.DocumentGridView.GetSelectedDocuments();
			}

			// An empty result from a confirmed dialog can still raise the message when prompting
			// was requested.
			if (lstSelectedDocuments.Count == 0 && bPromptIfNothingSelected)
			{
				ShowNoReceiptsSelectedDialog();
			}

			return lstSelectedDocuments;
		}

		/// <summary>
		/// This overload never shows the "no receipts" dialog, although an Undefined source still
		/// opens the confirmation dialog.
		/// </summary>
		public List<ccID> GetSelectedDocumentIDs(GridSelectionSource eSourceGrid)
		{
			return GetSelectedDocumentIDs(eSourceGrid, false);
		}

		/// <summary>
		/// Projects GetSelectedDocuments to IDs, keeping its order and its dialogs.
		/// </summary>
		public List<ccID> GetSelectedDocumentIDs(GridSelectionSource eSourceGrid, bool bPromptIfNothingSelected)
		{
			List<ccID> lstSelectedDocumentIDs = new List<ccID>();
			List<acDocument> lstSelectedDocuments = GetSelectedDocuments(eSourceGrid, bPromptIfNothingSelected);

			foreach (acDocument oDoc in lstSelectedDocuments)
			{
				lstSelectedDocumentIDs.Add(oDoc.ID);
			}

			return lstSelectedDocumentIDs;
		}

		/// <summary>
		/// Finds the expense report container that holds the focused container-grid row ID, then
		/// takes the document with that same ID from it. The result is null if that document is not
		/// an acContainer.
		/// </summary>
		public acContainer getFocusedContainer()
		{
			ccID oRowId = oERManagerGridManager.ContainerGridView.FocusedRowId;
			return ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).
				getContainerByDocID(oRowId).getDocument(oRowId) as acContainer;
		}

		/// <summary>
		/// Descriptors here are keyed only by FormType, so they are the Receipt set and not tied to
		/// any user profile.
		/// </summary>
		public ccGridDescriptorManager getGridDescriptorManager()
		{
			return ccObjectManager.getGridDescriptorManager(FormType.Receipt);
		}

		public ccGridDescriptorManager getFormDescriptorManager()
		{
			// handles special formatting, which uses more fields than is strictly necessary, in
			// this case we need the user's profile's container id, which we cannot access
			// from "getGridDescriptorManager" as it is strictly FormType dependent.

			ccID focusedRowId = oERManagerGridManager.ContainerGridView.FocusedRowId;
			// The focused expense report's UserProfileID selects the profile whose own descriptor
			// set is returned, unlike the FormType-based getters.
			ccExpenseReport oER = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainer(focusedRowId) as ccExpenseReport;
			ccUserProfile oUserProfile = ccObjectManager.getUserManager().GetUserProfile(oER.UserProfileID);
			ccGridDescriptorManager oGridDescriptors = oUserProfile.GridDescriptorManager;
		    
			// Each descriptor is associated with the profile's value for its field name before the
			// set is returned, so special formatting can read those values.
			foreach (ccGridDescriptor oGridDescriptor in oGridDescriptors)
			{
				oGridDescriptor.setValueAssociation(oUserProfile.getValue(oGridDescriptor.FieldName));
			}
			return oGridDescriptors;
		}

		/// <summary>
		/// bSelected passes straight to getUnsortedElRecs, and the records it gives are turned into
		/// a data view.
		/// </summary>
		public ccDataView getDataView(bool bSelected)
		{
			ArrayList alunsortedelrecs = getUnsortedElRecs(bSelected);
			return getDataViewFromElRecs(alunsortedelrecs);
		}

		/// <summary>
		/// Maps each row of the view back to the ElRec document held in the cache, in view order.
		/// Callers therefore get cache objects, not data rows.
		/// </summary>
		public ArrayList getElRecs(bool bSelected)
		{
			// population array with unique object references from clone pool.
			ccDataView elrecs = getDataView(bSelected);
			ArrayList ret = new ArrayList();
			for (int i = 0; i < elrecs.Count; i++)
			{
				System.Data.DataRow dr = elrecs[i].Row;
				// The "as" cast yields null when the cell does not hold a ccID.
				ccID elrecid = dr["nr_row_id"] as ccID;
				acDocument orig = ccObjectManager.getContainerCache(enumObjectTypes.ElRec).getContainerByDocID(elrecid).getDocument(elrecid);
				ret.Add(orig);
			}
			return ret;
		}

		/// <summary>
		/// Expense report (container) descriptors, as opposed to the Receipt set from
		/// getGridDescriptorManager.
		/// </summary>
		public ccGridDescriptorManager getContainerDescriptorManager()
		{
			return ccObjectManager.getGridDescriptorManager(FormType.ExpenseReport);
		}

		#endregion IManagerScreen Implementations

		/// <summary>
		/// Returns null when the document grid has no focused row. Otherwise it asks the
		/// ExpenseReport cache for the container holding that row's document, and the result is
		/// null if that container is not a ccExpenseReport.
		/// </summary>
		private ccExpenseReport GetFocusedExpenseReport()
		{
			ccID oFocusedRowID = oERManagerGridManager.DocumentGridView.FocusedRowId;
			if (oFocusedRowID == null)
			{
				return null;
			}
			return ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainerByDocID(oFocusedRowID) as ccExpenseReport;
		}

		private static void ShowNoReceiptsSelectedDialog()
		{
			MessageBox.Show("There are currently no Receipts selected.  Please reselect one or more Receipts and try again.",
						"No Receipts Selected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Static, and it stores the new instance in a static field as well as returning it, so
		/// each call replaces the instance that all code reading oERContainer sees.
		/// </summary>
		internal static ccERContainer createERContainer()
		{
			oERContainer = new ccERContainer(enumObjectTypes.ERContainer);
			return oERContainer;
		}

		/// <summary>
		/// Any exception is logged under sCLASSNAME and not rethrown, so the steps after the one
		/// that failed are skipped and the screen stays partly set up.
		/// </summary>
		internal void SetupExpenseReportScreen(bool bFromDefaultTemplate, FormType oFormType)
		{
			try
			{
				InitializeComponent();
				toolStrip.Renderer = new AwesomeToolStripRenderer();
                menuStrip.Visible = false;
                ccDPIUtil.SetScalingIfNeeded(this);

				// manually remove controls to avoid resize events messing up the mdi1grid2visible button.
				this.receiptPanel.Controls.Remove(this.oERGrid);
				// The grids placed by the designer are removed here; setupERManagerGridManager
				// then adds the grid controls that the grid manager owns.
				this.folderPanel.Controls.Remove(this.oReceiptGrid);

				// Must exist before setupERManagerGridManager, which calls Initialize on it and
				// adds it to pnlSearch.
				oAdvancedFindControl = new ccFindControl();
				oAdvancedFindControl.ContainerObjectType = enumObjectTypes.ExpenseReport;
				oAdvancedFindControl.Quantity = ccFindControl.enumQuantity.Single;
				oAdvancedFindControl.Dock = DockStyle.Fill;
				oAdvancedFindControl.Visible = true;
				oAdvancedFindControl.AutoScroll = true;
				oAdvancedFindControl.StateChanged += oAdvancedFindControl_StateChanged;

				// true wires the key, focus and context menu handlers; later calls with false only
				// re-dock the grids.
				setupERManagerGridManager(true);

				setupFieldOrders();
				
				// The viewer is registered as the active one and subscribed to delete-image
				// events, with this screen as the subscriber.
				oImageViewer = new ccImageViewer("Receipt Image", pnlLeft, splitterImageViewerExpenseReport, enumObjectTypes.ExpenseReport, ImageProcessing.Instance);
				oImageViewer.SubscribeDeleteImageEvent(this);
				ccObjectManager.setActiveImageViewer(oImageViewer);

				// Reparent the image viewer
				pnlLeft.Controls.Add(oImageViewer);
				oImageViewer.Dock = DockStyle.Fill;
				oImageViewer.setControlSettings(pnlLeft, splitterImageViewerExpenseReport);
				// Starts with no images until a document is chosen.
				oImageViewer.SetImageList(null);

				tabInformation.SelectedTabIndex = (int)enumInformationTabs.Folder;

				// The tab-change handler is called directly with the Folder tab, so the setup for
				// that tab runs at load.
				tabInformation_SelectedTabChanged(tabInformation, new DevComponents.DotNetBar.TabStripTabChangedEventArgs(null, tabInformation.SelectedTab, eEventSource.Code));

				ERCommentPanel.Tag = ccObjectManager.getContainerName();
				ReceiptCommentPanel.Tag = "Receipt";
				tabControlPanel2.Tag = "User Profile";

				// Sizes saved in the user session; zero or less means none was saved and the
				// designer size stays.
				int pnlLeftWidth = ccObjectManager.getUserSession().PnlLeftWidthER;
				int folderPanelHeight = ccObjectManager.getUserSession().PnlExpenseReportHeight;
				int pnlCommentBoxHeight = ccObjectManager.getUserSession().PnlCommentBoxHeightER;

				if (pnlLeftWidth > 0)
					pnlLeft.Width = pnlLeftWidth;

				if (folderPanelHeight > 0)
					folderPanel.Height = folderPanelHeight;

				if (pnlCommentBoxHeight > 0)
					pnlCommentBox.Height = pnlCommentBoxHeight;

				// If the saved sizes leave the receipt panel too short for its header plus 15
				// pixels, the layout is reset. For example, a 40-pixel header in a 50-pixel panel
				// gives 55 > 50, so the reset runs.
				if (receiptHeader.Height + 15 > receiptPanel.Height)
				{
					resetScreenLayout();
				}

				editToolStripMenuItem.DropDownOpening += editToolStripMenuItem_DropDownOpening;
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME, "SetupExpenseReportScreen", ex);
			}
		}

		/// <summary>
		/// Reacts to find-control states. Minimized shrinks pnlSearch to the header height, and
		/// Maximized gives it the full control height. Close hides the search area, and the ShowAll
		/// states reload every receipt. Activated only restores a minimized control; otherwise it
		/// shows the search area at full height. States not listed change nothing.
		/// </summary>
		private void oAdvancedFindControl_StateChanged(ccFindControl.State state)
		{
			switch (state)
			{
				case ccFindControl.State.Minimized:
					pnlSearch.AutoSize = true;
					pnlSearch.Height = oAdvancedFindControl.HeaderHeight;
					break;
				case ccFindControl.State.Maximized:
					pnlSearch.AutoSize = false;
					pnlSearch.Height = oAdvancedFindControl.ControlHeight;
					break;
				case ccFindControl.State.Close:
					DisplayAdvancedSearch = false;
					break;
				case ccFindControl.State.ShowAll:
					ShowAllItems();
					break;
				case ccFindControl.State.CloseAndShowAll:
					DisplayAdvancedSearch = false;
					ShowAllItems();
					break;
				case ccFindControl.State.Activated:
					if (oAdvancedFindControl.Minimized)
						oAdvancedFindControl.Minimized = false;
					else
					{
						DisplayAdvancedSearch = true;
						pnlSearch.Height = oAdvancedFindControl.ControlHeight;
					}
					break;
				case ccFindControl.State.SingleCriteriaSelected:
				case ccFindControl.State.MultipleCriteriaSelected:
					// When criteria change the control height, pnlSearch is resized with the find
					// control's scrolling switched off, and scrolling is switched back on
					// afterwards.
					oAdvancedFindControl.AutoScroll = false;
					pnlSearch.Height = oAdvancedFindControl.ControlHeight;
					oAdvancedFindControl.AutoScroll = true; 
					break;
			}
		}

		/// <summary>
		/// Visibility follows pnlSearch. Setting either value always returns the find control to
		/// its criteria view and shows or hides the splitter together with the panel.
		/// </summary>
		private bool DisplayAdvancedSearch
		{
			get { return pnlSearch.Visible; }
			set
			{
				oAdvancedFindControl.ResetViewToCriteriaPanel();
				splitterSearchAndEditArea.Visible = value;
				pnlSearch.Visible = value;
				
				if (!pnlSearch.Visible)
				{
					// Hiding the search area also clears the toolbar search text.
					this.searchToolStripTextEdit.Text = String.Empty;
				}
			}
		}


		/// <summary>
		/// Called when popup menu appears before gets displayed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// The label follows the current display name of the TaxScheduleId column. For example,
			// a name of "Category" gives "&Assign Receipt(s) to Category Value", and the & marks A
			// as the access key.
			bbiAssignValue.Text = "&Assign Receipt(s) to " + oERManagerGridManager.DocumentGridView.GridDescriptorManager.GetDescriptor("TaxScheduleId").DisplayName + " Value";
		}

		/// <summary>
		/// Can be called again with bNewLoad false to re-dock the grids. In every case it
		/// initializes the find control and adds it to pnlSearch. Errors are logged, not rethrown.
		/// </summary>
		internal void  setupERManagerGridManager(bool bNewLoad)
		{
			try
			{
				// The grid manager comes from ccGridManager for the ExpenseReport type and is kept
				// in a field that the rest of the form uses.
				oERManagerGridManager = ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport);
				oERManagerGridManager.numberOfRowsChangedDelegateTop = numberOfRowsChangedDelegateTop;
				oERManagerGridManager.numberOfRowsChangedDelegateBottom = numberOfRowsChangedDelegateBottom;
				
				oERGrid = oERManagerGridManager.ContainerGridControl;
				oReceiptGrid = oERManagerGridManager.DocumentGridControl;

				oERGrid.Dock = DockStyle.Fill;
				oReceiptGrid.Dock = DockStyle.Fill;

				// manually remove controls to avoid resize events messing up the mdi1grid2visible button.
				receiptPanel.Controls.Remove(oReceiptGrid);
				folderPanel.Controls.Remove(oERGrid);

				receiptPanel.Controls.Add(oReceiptGrid);
				folderPanel.Controls.Add(oERGrid);

				// Brought to front so the docked grids fill their panels above sibling controls.
				oReceiptGrid.BringToFront();
				oERGrid.BringToFront();

				if (bNewLoad)
				{
					setupEventHandler();
					CreateGridContextMenus();
							
					oERManagerGridManager.ContainerGridView.KeyDown += ContainerGridView_KeyDown;
					oERManagerGridManager.DocumentGridView.KeyDown += DocumentGridView_KeyDown;
					oERManagerGridManager.ContainerGridView.GotFocus += ContainerGridView_GotFocus;
					oERManagerGridManager.DocumentGridView.GotFocus += DocumentGridView_GotFocus;
					// Both data views sort internally by the er_sort_column column.
					oERManagerGridManager.ContainerDataView.setInternalSortColumnName("er_sort_column");
					oERManagerGridManager.DocumentDataView.setInternalSortColumnName("er_sort_column");
					oERManagerGridManager.ContainerGridView.Columns.View.Images = ccObjectManager.getMDI().GridImageList;
					oERManagerGridManager.DocumentGridView.Columns.View.Images = ccObjectManager.getMDI().GridImageList;
					oERManagerGridManager.ContainerGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveVertScroll | DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveHorzScroll;
					oERManagerGridManager.DocumentGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveVertScroll | DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveHorzScroll;
				}
				oAdvancedFindControl.Initialize();
				pnlSearch.Controls.Add(oAdvancedFindControl);
			}
			catch (Exception e)
			{
				ccErrorLogger.logError(sCLASSNAME, "setupERManagerGridManager", e);
			}
		}

		/// <summary>
		/// Before the receipt grid menu opens, any item whose text starts with "Assign" has
		/// sFIELD_VALUES_TOKEN replaced with the TaxScheduleId display name plus " Value". Once
		/// replaced, later popups find no token and leave the text as it is.
		/// </summary>
		private void oBaseContextMenu_Popup(object sender, System.EventArgs e)
		{
			ccGridView oGrid = ERManagerGridManager.DocumentGridView;
			ccContextMenu oMenu = oGrid.getMenuContext();
            
			// adjust text of assign field menu
			foreach (System.Windows.Forms.MenuItem mi in oMenu.MenuItems)
			{
				if (mi.Text.StartsWith("Assign"))
				{
					mi.Text = mi.Text.Replace(sFIELD_VALUES_TOKEN, ERManagerGridManager.DocumentDescriptorManager.GetDescriptor("TaxScheduleId").DisplayName + " Value");
				}
			}
		}

		/// <summary>
		/// Seeds the dialog with the focused row's TaxScheduleId. A null NewValue means no new
		/// value was given, and nothing changes. Errors, including failed casts, are logged and not
		/// rethrown.
		/// </summary>
		internal void RecEditLineHandler(object sender, EventArgs e)
		{
			try
			{
				ccEditMultipleDocDataForm oEditLineForm = new ccEditMultipleDocDataForm();

				// set the display names
				oEditLineForm.Initialize("Receipt", ERManagerGridManager.DocumentDescriptorManager.GetDescriptor("TaxScheduleId").DisplayName, "TaxScheduleId",
					ERManagerGridManager.DocumentGridView.GetRowCellValue(ERManagerGridManager.DocumentGridView.FocusedRowHandle, ERManagerGridManager.DocumentGridView.Columns["TaxScheduleId"]));

				// Display form to gather new value
				oEditLineForm.ShowDialog();

				// Only have work if we have a new value and have data in the container list
				if (oEditLineForm.NewValue != null)
				{
					// Shows the TaxScheduleId column so that the assigned values can be seen.
					ccGridDescriptor oGridDescriptor = this.getGridDescriptorManager().GetDescriptor(enumObjectTypes.TaxScheduleId.ToString());
					oERManagerGridManager.DocumentGridView.SetGridColumnVisibility(oGridDescriptor, true);
						
					// Every selected receipt is treated as a ccElRec and receives the same value.
					ArrayList oOldContainers = oERManagerGridManager.DocumentGridView.getSelectedDocuments();
					ccElRecLineItem oElRecLineItem;

					// Step through the transactions selected
					foreach (ccElRec oOldTransaction in oOldContainers)
					{
						// Get the line item object for this transaction and field we are changing and populate the new value
						oElRecLineItem = oOldTransaction.getLineItem();
						// The unboxing cast needs NewValue to hold an int.
						oElRecLineItem.TaxScheduleId = (int)oEditLineForm.NewValue;
						// Refreshes the line item's display after the value changes.
						oElRecLineItem.populateVisualDisplay();
					}
				}
			}
			catch (Exception x)
			{
				ccErrorLogger.logError(sCLASSNAME, "RecEditLineHandler", x);
			}
		}

		/// <summary>
		/// Fills the grids with every receipt through AllReceiptsFactory.
		/// </summary>
		public void ShowAllItems()
		{
			AllReceiptsFactory oAllReceiptsFactory = new AllReceiptsFactory();
			LoadFoundRecordsIntoGrids(oAllReceiptsFactory, enumObjectTypes.ExpenseReport);
		}

		/// <summary>
		/// Fills the grids with the last viewed expense reports.
		/// </summary>
		internal void displayLastViewedDocs()
		{
			LastViewedExpenseReportFactory oLastViewedExpenseReports = new LastViewedExpenseReportFactory();
			LoadFoundRecordsIntoGrids(oLastViewedExpenseReports, enumObjectTypes.ElRec);
		}
		
		/// <summary>
		/// Only called on a first load, from setupERManagerGridManager.
		/// </summary>
		private void CreateGridContextMenus()
		{
			SetupFolderGridContextMenu();
			SetupReceiptGridContextMenu();
		}

		/// <summary>
		/// Builds the receipt grid menu in display order, with separators between groups and the
		/// two submenus built by the helpers below.
		/// </summary>
		private void SetupReceiptGridContextMenu()
		{
			// Receipt Grid 2 context menu
			List<ccMenuItem> lstContextMenuItems = new List<ccMenuItem>();

			// Receipt Grid 2
			ccMenuItem mi = new ccMenuItem("New Receipt", 0, new EventHandler(RecInsertLineHandler), AppState.Doc_Selected_Grid1);
			lstContextMenuItems.Add(mi);
			mi = new ccMenuItem("Import Image to Current Receipt", 1, new EventHandler(imageToCurrentReceiptToolStripMenuItem_Click), AppState.Doc_Selected_Grid2);
			lstContextMenuItems.Add(mi);
			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(1));                    
			mi = new ccMenuItem("Move Receipt(s)", 2, new EventHandler(moveReceiptContextHandler), AppState.Multiple_Doc_Selected_Grid2);
			lstContextMenuItems.Add(mi);
			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(3));

			SetupExportReceiptsSubContextMenu(lstContextMenuItems);

			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(4));

			SetupReportReceiptSubContextMenu(lstContextMenuItems);

			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(9));

			// The text starts with "Assign", so oBaseContextMenu_Popup rewrites its field token
			// when the menu opens.
			mi = new ccMenuItem("assignReceiptMenuItem", "Assign Receipt(s) to FIELD_VALUES", 6, new EventHandler(RecEditLineHandler), AppState.Multiple_Doc_Selected_Grid2);
			lstContextMenuItems.Add(mi);
			mi = new ccMenuItem("Split Receipt", 7, new EventHandler(RecSplitTransaction), AppState.Doc_Selected_Grid2);
			lstContextMenuItems.Add(mi);
			mi = new ccMenuItem("Combine Receipts", 8, new EventHandler(RecCombineTransaction), AppState.Multiple_Doc_Selected_Grid2);
			lstContextMenuItems.Add(mi);

			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(9));

			mi = new ccMenuItem("Delete Receipt(s)", 10, new EventHandler(RecDeleteLineHandler), AppState.Multiple_Doc_Selected_Grid2);
			lstContextMenuItems.Add(mi);

			lstContextMenuItems.Add(ccMenuItem.GetSeparatorItem(10));

			mi = new ccMenuItem("Print Receipt(s)", 11, new EventHandler(ReceiptsGridPrintContextMenuClick), AppState.Multiple_Doc_Selected_Grid2);
			lstContextMenuItems.Add(mi);

			// MenuPopUpEventHandler goes to the menu's constructor, and oBaseContextMenu_Popup is
			// added to Popup, so the assign label is rewritten each time the menu opens.
			ccContextMenu oContextMenu = new ccContextMenu(lstContextMenuItems, MenuPopUpEventHandler);
			oContextMenu.Popup += oBaseContextMenu_Popup;

			oERManagerGridManager.DocumentGridView.setMenuContext(oContextMenu);
		}

		/// <summary>
		/// Builds the "Expense Reports" submenu, with PDF, Excel, Word and HTML outputs, and adds
		/// it to the list passed in.
		/// </summary>
		private void SetupReportReceiptSubContextMenu(List<ccMenuItem> lstContextMenuItems)
		{
			// SubMenu
			List<ccMenuItem> lstSubContextMenuItems = new List<ccMenuItem>();

			ccMenuItem mi = new ccMenuItem("PDF", 2, new EventHandler(ReceiptsGridContextExportToReportPDF_ItemClick), AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(mi);

			lstSubContextMenuItems.Add(ccMenuItem.GetSeparatorItem(4));

			mi = new ccMenuItem("Excel", 5, new EventHandler(ccExportManager.ExportReceiptsToXLS_ItemClick), AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(mi);

			mi = new ccMenuItem("Word (.rtf)", 7, new EventHandler(ReceiptsGridExportToRTF_ItemClick), AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(mi);

			mi = new ccMenuItem("Web Page (.html)", 8, new EventHandler(ReceiptsGridContextToHTML_ItemClick), AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(mi);

			// The parent item gets a null handler and carries the submenu items as its children.
			mi = new ccMenuItem("receiptExpenseReport", "Expense Reports", 3, null, AppState.Multiple_Doc_Selected_Grid2, lstSubContextMenuItems.ToArray());
			lstContextMenuItems.Add(mi);
		}

		/// <summary>
		/// Builds the export submenu (CSV, searchable PDF, QIF, QuickBooks direct and IIF, OFX) and
		/// adds it to the list passed in.
		/// </summary>
		private void SetupExportReceiptsSubContextMenu(List<ccMenuItem> lstContextMenuItems)
		{
			// SubMenu
			List<ccMenuItem> lstSubContextMenuItems = new List<ccMenuItem>();

			ccMenuItem mi = new ccMenuItem("Access/Excel (.csv)", 6, new EventHandler(ReceiptsGridExportToCSV_ItemClick), AppState.Multiple_Doc_Selected_Grid1);
			lstSubContextMenuItems.Add(mi);

			lstSubContextMenuItems.Add(ccMenuItem.GetSeparatorItem(4));

			mi = new ccMenuItem("PDF (Searchable)", 3, new EventHandler(ccExportManager.ExportReceiptsToPDF_ItemClick), AppState.Multiple_Doc_Selected_Grid1);
			lstSubContextMenuItems.Add(mi);

			lstSubContextMenuItems.Add(ccMenuItem.GetSeparatorItem(9));

			mi = new ccMenuItem("Quicken (.qif)", 10, new EventHandler(ccExportManager.ExportReceiptsToQIF_ItemClick), AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(mi);

			mi = new ccMenuItem("QuickBooks (Direct)", 11, new EventHandler(ccExportManager.ExportReceiptsToQBSDK_ItemClick), AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(mi);

			mi = new ccMenuItem("QuickBooks (.iif)", 12, new EventHandler(ccExportManager.ExportReceiptsToIIF_ItemClick), AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(mi);

			mi = new ccMenuItem("MS Money (.ofx)", 13, new EventHandler(ccExportManager.ExportReceiptsToOFX_ItemClick), AppState.Multiple_Doc_Selected_Grid2);
			lstSubContextMenuItems.Add(mi);

			// This parent item has its own handler as well as the submenu items.
			mi = new ccMenuItem("receiptExport", "Export Receipt(s) to", 3, new EventHandler(ERInsertExpenseReportLineHandler), AppState.Multiple_Doc_Selected_Grid2, lstSubContextMenuItems.ToArray());
			lstContextMenuItems.Add(mi);
		}
	}
}
