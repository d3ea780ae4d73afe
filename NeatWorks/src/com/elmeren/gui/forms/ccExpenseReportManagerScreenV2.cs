/*
 * Drives the expense report manager screen: a folder grid of expense reports over a receipt grid,
 * plus an image viewer and comment tabs. The constructor adds header links, report menu captions
 * and their report lookup table, and column show/hide menus, then builds the enabling rules.
 * Enabling rules tie each control to AppState values for grid 1 (the container grid) and grid 2
 * (the document grid). Selection changes are pushed as states through the manager fetched from
 * ccObjectManager for ExpenseReport. The adapter region exposes the grids and caches, and lets
 * other code create, save, search and clear; ClearAll saves before it clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.utilities;
using com.elmeren.printing;
using com.elmeren.utilities;
using com.elmeren.reporting;
using com.elmeren.state;
using com.elmeren.utilities.interfaces;

using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;
using MiraTro.Components.Help;

using PeltaBex.SynoNix.SDK.Interop;
using log4net;
using System.Data.SqlTypes;
using MiraTro.Components.Export;

namespace com.elmeren.gui.forms
{
    internal partial class ccExpenseReportManagerScreen:Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
    {
        private readonly ArrayList oControlList = new ArrayList();
        private readonly Hashtable oControlTable = new Hashtable();
        /// <summary>
        /// Keys are the report menu item objects themselves, so a click handler can look up its
        /// report with the sender it receives; the table is filled once by SetupReportMenuItems.
        /// </summary>
        private readonly Hashtable _htReportMenuItems = new Hashtable();

        /// <summary>
        /// Holds the argument ClearAllNow was given only while ClearAllNow runs; its finally block
        /// always puts it back to true.
        /// </summary>
        private bool _updateHeaderText = true;

        /// <summary>
        /// Order matters: the links made in CreateGridHeaderLinks are stored in fields that
        /// CreateControlEnablingRules refers to, and the state updates below only do something once
        /// the rules' manager exists.
        /// </summary>
        internal ccExpenseReportManagerScreen()
        {
            SetupExpenseReportScreen(false, FormType.ExpenseReport);
            // Captions are set before SetupReportMenuItems adds the same menu items as keys to the
            // lookup table.
            setupReportMenuItemCaptions();
            SetupReportMenuItems();

            ccObjectManager.getMDI().SetHelpTopicForF1Key(this, HelpTopic.RO);
            GenerateShowHideMenuItems();
            CreateGridHeaderLinks();
            
            CreateControlEnablingRules();
            bsiReceiptReports.DropDownOpening += bsiReceiptReports_Popup;
            bsiFolderReports.DropDownOpening += bsiFolderReports_Popup;
            // Starts as if nothing is selected in either grid, then applies AllStates for controls
            // that are enabled in every state.
            EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid1);
            EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid2);
            EnableOrDisableControlsBasedOnNewState(AppState.AllStates);
            // Clicking a grid header moves keyboard focus into that header's grid.
            receiptHeader.Click += receiptPanel_Click;
            folderHeader.Click += folderPanel_Click;

            folderHeader.Image = Properties.Resources.WhiteFolder;
        }

        /// <summary>
        /// Each link except Show All is kept in a field so an enabling rule can enable it. Show All
        /// gets no rule and keeps its default state.
        /// </summary>
        private void CreateGridHeaderLinks()
        {
            folderHeader.AddLink("Show All", showAll_Click);
            
            _folderEmailLink = folderHeader.AddLink("Email Folder", cmdSendExpenseReport_Click);
            _folderDeleteLink = folderHeader.AddLink("Delete", cmdDeleteExpenseReport_Click);
            _folderArchiveLink = folderHeader.AddLink("Archive", bbiArchive_ItemClick);
            
            _receiptCombineLink = receiptHeader.AddLink("Combine Receipts", cmdCombineReceipts_Click);
            _receiptSplitLink = receiptHeader.AddLink("Split Receipt", cmdSplitReceipt_Click);
            _receiptMoveLink = receiptHeader.AddLink("Move", moveReceiptsLink_Click);
            _receiptDeleteLink = receiptHeader.AddLink("Delete", cmdDeleteReceipt_Click);
        }
        
        /// <summary>
        /// An open advanced search is closed first, through its own state-change handler, before
        /// every item is shown again.
        /// </summary>
        private void showAll_Click(object sender, EventArgs e)
        {
            if (DisplayAdvancedSearch)
            {
                oAdvancedFindControl_StateChanged(ccFindControl.State.Close);
            }

            ShowAllItems();
        }

        /// <summary>
        /// The Move link calls the same routine as copying and passes false to it.
        /// </summary>
        private void moveReceiptsLink_Click(object sender, EventArgs e)
        {
            CopyOrMoveSelectedReceipts(false);
        }

        private void folderPanel_Click(object sender, EventArgs e)
        {
            oERGrid.Focus();
        }

        private void receiptPanel_Click(object sender, EventArgs e)
        {
            oReceiptGrid.Focus();
        }

        /// <summary>
        /// Starts from the MDI's shared menu rules, adds a state condition for each control on this
        /// screen, merges in the rules of the image viewer's context menu and of both grids'
        /// context menus, and then registers the result.
        /// </summary>
        private void CreateControlEnablingRules()
        {
            ControlEnablingRules newRules = new ControlEnablingRules();

            newRules.Merge(ccObjectManager.getMDI().SharedMenusEnablingRules);

            newRules.Enable(printToolStripButton).When(AppState.Doc_Selected_Grid1);
            // Folder email, archive and delete need one or more selected folders. Split Receipt is
            // narrower and needs a single selected receipt.
            newRules.Enable(_folderEmailLink).When(AppState.Multiple_Doc_Selected_Grid1);
            newRules.Enable(_folderArchiveLink).When(AppState.Multiple_Doc_Selected_Grid1);
            newRules.Enable(_folderDeleteLink).When(AppState.Multiple_Doc_Selected_Grid1);
            newRules.Enable(_receiptDeleteLink).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(_receiptMoveLink).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiAssignValue).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(_receiptSplitLink).When(AppState.Doc_Selected_Grid2);
            newRules.Enable(_receiptCombineLink).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(sortToolStripMenuItem).When(AppState.Multiple_Doc_Selected_Grid1);
            newRules.Enable(receiptColumnsToolStripMenuItem1).When(AppState.Multiple_Doc_Selected_Grid2);

            // Several When calls on one control add states, so the image viewer is enabled in any
            // of these four states.
            newRules.Enable(oImageViewer).When(AppState.Image_Available);
            newRules.Enable(oImageViewer).When(AppState.Doc_Selected_Grid1);
            newRules.Enable(oImageViewer).When(AppState.No_Doc_Selected_Grid1);
            newRules.Enable(oImageViewer).When(AppState.Special_Image_Event);
            newRules.Merge(oImageViewer.GetContextMenuEnablingRules());

            newRules.Enable(imageToCurrentReceiptToolStripMenuItem).When(AppState.Doc_Selected_Grid2);

            newRules.Merge(oERManagerGridManager.ContainerGridView.getMenuContext().ControlEnablingRules);
            newRules.Merge(oERManagerGridManager.DocumentGridView.getMenuContext().ControlEnablingRules);

            // A new folder can be made in any state, but a new receipt needs a folder selected in
            // grid 1.
            newRules.Enable(newFolderToolStripItem).When(AppState.AllStates);
            newRules.Enable(newReceiptToolStripItem).When(AppState.Doc_Selected_Grid1);

            // Folder-level export items depend on folders selected in grid 1. The PDF, spreadsheet
            // and accounting exports below depend on receipts selected in grid 2.
            newRules.Enable(exportToolStripDropDownButton).When(AppState.Multiple_Doc_Selected_Grid1);
            newRules.Enable(bbiToNRX).When(AppState.Multiple_Doc_Selected_Grid1);
            newRules.Enable(toolStripMenuItem1).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bsiExpenseReports).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiExpenseReportPDF).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bsiExportToPDF).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiToExcel).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiToCSV).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiToRTF).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiToHTML).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiToQIF).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiDirectlyToQuickBooks).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiToIIF).When(AppState.Multiple_Doc_Selected_Grid2);
            newRules.Enable(bbiToOFX).When(AppState.Multiple_Doc_Selected_Grid2);

            // State changes later go through the manager that
            // EnableOrDisableControlsBasedOnNewState fetches for enumObjectTypes.ExpenseReport.
            ccObjectManager.ROControlEnablingManager = new ControlEnablingManager(newRules, enumObjectTypes.ExpenseReport);
        }

        /// <summary>
        /// Opens only if saveExpenseReports(true) returns true. The report comes from the clicked
        /// item's entry in _htReportMenuItems. The selection type is whichever one the last opened
        /// report drop-down set.
        /// </summary>
        private void startReportSetupWizard(Object sender, EventArgs e)
        {
            if (ccObjectManager.ExpenseReportManagerScreen.saveExpenseReports(true))
            {
                ccBasicReceiptReportSetupForm oForm = new ccBasicReceiptReportSetupForm(_eSelectedReportType,
                                                                                        (enumReceiptReports) _htReportMenuItems[sender]);
                oForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opening the receipt reports drop-down marks the next wizard as a document report.
        /// </summary>
        private void bsiReceiptReports_Popup(object sender, EventArgs e)
        {
            _eSelectedReportType = enumReportSelectionTypes.DocumentReport;
        }

        /// <summary>
        /// Opening the folder reports drop-down marks the next wizard as a container report.
        /// </summary>
        private void bsiFolderReports_Popup(object sender, EventArgs e)
        {
            _eSelectedReportType = enumReportSelectionTypes.ContainerReport;
        }

        /// <summary>
        /// Any exception from the report definitions is logged, and all fifteen items then get
        /// fixed English captions. The folder and receipt items for client and project share the
        /// same caption.
        /// </summary>
        private void setupReportMenuItemCaptions()
        {
            try
            {
                bbiSpendingByClientFolder.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByClient, false, false);
                bbiSpendingByProjectFolder.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByProject, false, false);
                bbiSpendingByBillable.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByBillable, false, false);
                bbiSpendingByClient.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByClient, false, false);
                bbiSpendingByExpenseCategory.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByExpenseCategory, false, false);
                bbiSpendingByLocation.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByLocation, false, false);
                bbiSpendingByPaidByCo.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByPaidByCo, false, false);
                bbiSpendingByPaymentType.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByPaymentType, false, false);
                bbiSpendingByPersonal.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByPersonal, false, false);
                bbiSpendingByProject.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByProject, false, false);
                bbiSpendingByPurpose.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByPurpose, false, false);
                bbiSpendingByReimbursable.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByReimbursable, false, false);
                bbiSpendingByReportPeriod.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByReportPeriod, false, false);
                bbiSpendingByTaxable.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByTaxable, false, false);
                bbiSpendingByVendor.Text = acStandardReportDefinitions.getReportTitle(enumReceiptReports.SpendingByVendor, false, false);
            }
            catch (Exception oErr)
            {
                ccErrorLogger.logError(sCLASSNAME, "setupReportMenuItemCaptions()", oErr);

                bbiSpendingByClientFolder.Text = "Spending by Client";
                bbiSpendingByProjectFolder.Text = "Spending by Project";
                bbiSpendingByBillable.Text = "Billable";
                bbiSpendingByClient.Text = "Spending by Client";
                bbiSpendingByExpenseCategory.Text = "Spending by Expense";
                bbiSpendingByLocation.Text = "Spending by Location";
                bbiSpendingByPaidByCo.Text = "Paid By Co.";
                bbiSpendingByPaymentType.Text = "Spending by Payment Type";
                bbiSpendingByPersonal.Text = "Personal";
                bbiSpendingByProject.Text = "Spending by Project";
                bbiSpendingByPurpose.Text = "Spending by Purpose";
                bbiSpendingByReimbursable.Text = "Reimbursable";
                bbiSpendingByReportPeriod.Text = "Spending by Period End";
                bbiSpendingByTaxable.Text = "Taxable";
                bbiSpendingByVendor.Text = "Spending by Vendor";
            }
        }

        /// <summary>
        /// Hashtable.Add throws on a key already present, so each menu item may be added only once;
        /// the constructor calls this a single time.
        /// </summary>
        private void SetupReportMenuItems()
        {
            _htReportMenuItems.Add(bbiSpendingByClientFolder, enumReceiptReports.SpendingByClient);
            _htReportMenuItems.Add(bbiSpendingByLocation, enumReceiptReports.SpendingByLocation);
            _htReportMenuItems.Add(bbiSpendingByProjectFolder, enumReceiptReports.SpendingByProject);
            _htReportMenuItems.Add(bbiSpendingByPurpose, enumReceiptReports.SpendingByPurpose);
            _htReportMenuItems.Add(bbiSpendingByReportPeriod, enumReceiptReports.SpendingByReportPeriod);

            // The receipt-level client and project items map to the receipt variants of these
            // reports. The folder-level items above map to SpendingByClient and SpendingByProject.
            _htReportMenuItems.Add(bbiSpendingByClient, enumReceiptReports.SpendingByReceiptClient);
            _htReportMenuItems.Add(bbiSpendingByExpenseCategory, enumReceiptReports.SpendingByExpenseCategory);
            _htReportMenuItems.Add(bbiSpendingByPaymentType, enumReceiptReports.SpendingByPaymentType);
            _htReportMenuItems.Add(bbiSpendingByProject, enumReceiptReports.SpendingByReceiptProject);
            _htReportMenuItems.Add(bbiSpendingByVendor, enumReceiptReports.SpendingByVendor);

            _htReportMenuItems.Add(bbiSpendingByBillable, enumReceiptReports.SpendingByBillable);
            _htReportMenuItems.Add(bbiSpendingByPaidByCo, enumReceiptReports.SpendingByPaidByCo);
            _htReportMenuItems.Add(bbiSpendingByPersonal, enumReceiptReports.SpendingByPersonal);
            _htReportMenuItems.Add(bbiSpendingByReimbursable, enumReceiptReports.SpendingByReimbursable);
            _htReportMenuItems.Add(bbiSpendingByTaxable, enumReceiptReports.SpendingByTaxable);
        }

        /// <summary>
        /// The column visibility items come from the two grid views. Folder grid items go under the
        /// folder columns menu, and receipt grid items go under the receipt columns menu.
        /// </summary>
        private void GenerateShowHideMenuItems()
        {
            foreach (ToolStripMenuItem m in TopMenuCheckList)
            {
                folderColumnsToolStripMenuItem.DropDownItems.Add(m);
            }

            foreach(ToolStripMenuItem m in BottomMenuCheckList)
            {
                receiptColumnsToolStripMenuItem.DropDownItems.Add(m);
            }
        }

        internal List<ToolStripMenuItem> TopMenuCheckList
        {
            get { return oERManagerGridManager.ContainerGridView.ColumnVisibilityMenuItems; }
        }

        internal List<ToolStripMenuItem> BottomMenuCheckList
        {
            get { return oERManagerGridManager.DocumentGridView.ColumnVisibilityMenuItems; }
        }

        internal ccManageDualGrids ERManagerGridManager
        {
            get
            {
                return oERManagerGridManager;
            }
        }

        internal bool UserProfileChanged
        {
            get
            {
                return bUserProfileChanged;
            }
        }

        #region IImageViewerHostScreen Members

        /// <summary>
        /// Deletes the viewer's current page from the first selected receipt. It then refreshes
        /// that receipt's grid row and its expense report. A progress dialog stays up throughout.
        /// </summary>
        public void DeleteVisibleImage()
        {
            ccInProgressDialog.RunInProgressDialog("Deleting Image");
            try
            {
                
                int[] selectedRow = oERManagerGridManager.DocumentGridView.GetSelectedRows();

                // With no selection, the focused receipt row is selected and used. A negative
                // focused handle means there is no data row, so the method returns; the finally
                // block still refocuses the grid and stops the dialog.
                if (selectedRow == null)
                {
                    if (oERManagerGridManager.DocumentGridView.FocusedRowHandle >= 0)
                    {
                        oERManagerGridManager.DocumentGridView.SelectRow(oERManagerGridManager.DocumentGridView.FocusedRowHandle);
                        selectedRow = oERManagerGridManager.DocumentGridView.GetSelectedRows();
                        if (selectedRow == null)
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                int index = selectedRow[0];
                // The first selected row handle is used directly as the index into
                // DocumentDataView.
                DataRow oRow = oERManagerGridManager.DocumentDataView[index].Row;
                ccID DocumentId = oRow["nr_row_id"] as ccID;

                // The receipt is found by asking the container cache for the folder that holds
                // this document ID.
                oCurrentElRec = (ccElRec) ccObjectManager.getERContainerCache().getContainerByDocID(DocumentId).getDocument(DocumentId);
                // CurrentPage is 1-based and delete takes a 0-based index: viewing page 3 deletes
                // index 2.
                oCurrentElRec.DocumentImageManager.delete(oImageViewer.CurrentPage - 1, true);

                oImageViewer.UpdateImageAfterDeletion();

                // The row's Image and AttachedText cells are refreshed from the receipt, so the
                // grid shows the new attachment state.
                oRow.BeginEdit();
                oRow["Image"] = oCurrentElRec.getAttachedStatus();
                oRow["AttachedText"] = oCurrentElRec.getAttachedText();
                oRow.EndEdit();
                // AcceptChanges marks the refreshed row Unchanged, so it is not seen as a pending
                // edit; detached rows are skipped.
                if (oRow.RowState != DataRowState.Detached)
                {
                    oRow.AcceptChanges();
                }

                // force any "Attached status" cells
                // of grids containing this document 
                // to change:

                ccExpenseReport expenseReport = GetFocusedExpenseReport();
                if (expenseReport != null)
                {
                    expenseReport.documentCellChangeHandler(null);
                }
            }
            finally
            {
                oReceiptGrid.Focus();
                ccInProgressDialog.StopInProgressDialog();
            }
        }

        /// <summary>
        /// The image viewer broadcasts its state before the selection states are applied. Each
        /// grid's selected row count is then turned into one state per grid: 0, 1, or more than 1.
        /// For example, three selected folders and no selected receipts give
        /// Multiple_Doc_Selected_Grid1 and No_Doc_Selected_Grid2.
        /// </summary>
        public void MakeScreenVisible()
        {
            Show();
            BringToFront();
            hasBeenShown = true;

            getImageViewer().BroadcastState();

            int selectedRows = oERManagerGridManager.ContainerGridView.SelectedRowsCount;

            switch (selectedRows)
            {
                case 0:
                    EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid1);
                    break;
                case 1:
                    EnableOrDisableControlsBasedOnNewState(AppState.Doc_Selected_Grid1);
                    break;
                default:
                    EnableOrDisableControlsBasedOnNewState(AppState.Multiple_Doc_Selected_Grid1);
                    break;
            }

            switch (oERManagerGridManager.DocumentGridView.SelectedRowsCount)
            {
                case 0:
                    EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid2);
                    break;
                case 1:
                    EnableOrDisableControlsBasedOnNewState(AppState.Doc_Selected_Grid2);
                    break;
                default:
                    EnableOrDisableControlsBasedOnNewState(AppState.Multiple_Doc_Selected_Grid2);
                    break;
            }
        }

        /// <summary>
        /// Does nothing when no manager is registered for ExpenseReport yet.
        /// </summary>
        private static void EnableOrDisableControlsBasedOnNewState(AppState state)
        {
            var expenseManager = ccObjectManager.GetControlEnablingManager(enumObjectTypes.ExpenseReport);
            if (expenseManager != null)
            {
                expenseManager.UpdateToNewState(state);
            }
        }

        /// <summary>
        /// Same as the overload above, but also passes the row count to the manager along with the
        /// state.
        /// </summary>
        private static void EnableOrDisableControlsBasedOnNewState(AppState state, int rowCount)
        {
            var expenseManager = ccObjectManager.GetControlEnablingManager(enumObjectTypes.ExpenseReport);
            if (expenseManager != null)
            {
                expenseManager.UpdateToNewState(state, rowCount);
            }
        }

        public bool HasBeenShown
        {
            get
            {
                return hasBeenShown;
            }
            set
            {
                hasBeenShown = value;
            }
        }

        /// <summary>
        /// The same factory type serves both queries: ElRec finds receipts missing key data, and
        /// ExpenseReport finds folders missing key data.
        /// </summary>
        public void DisplayDocumentsMissingKeyData()
        {
            LoadFoundRecordsIntoGrids(new MissingKeyDataExpenseReportFactory(enumObjectTypes.ElRec),
                                          enumObjectTypes.ElRec);
        }

        public void DisplayContainersMissingKeyData()
        {
            LoadFoundRecordsIntoGrids(new MissingKeyDataExpenseReportFactory(enumObjectTypes.ExpenseReport),
                                          enumObjectTypes.ExpenseReport);
        }

        public DevComponents.DotNetBar.TabControl InformationTabs
        {
            get
            {
                return tabInformation;
            }
        }

        public WorkflowDocumentType DocumentType
        {
            get
            {
                return WorkflowDocumentType.wdtExpenseReport;
            }
        }

        #endregion

        #region adapter methods

        public acManageGrids GridManager
        {
            get { return oERManagerGridManager; }
        }

        public acContainer FolderContainer
        {
            get { return oERContainer; }
        }

        public ccContainerCache ContainerCache
        {
            get
            {
                return ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport);
            }
        }

        /// <summary>
        /// Each deleted ID is dropped from the ExpenseReport data cache. The viewer then follows
        /// the receipt now focused. With no focused receipt, the viewer and receipt comments are
        /// cleared and the comment tab is renamed. A save runs at the end.
        /// </summary>
        public void CleanUpAfterDelete(List<ccID> oDeletedIDs)
        {

            foreach (ccID oID in oDeletedIDs)
            {
                ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).removeData(oID);
            }
            ccID oDocumentID = oERManagerGridManager.DocumentGridView.FocusedRowId;
            if (oDocumentID == null)
            {
                oImageViewer.SetImageList(null);
                ReceiptCommentPanel.Controls.Clear();
                RenameCommentTab(enumObjectTypes.ElRec);
            }
            else
            {
                setImageViewerImage(oDocumentID);
            }
            this.Save();
        }

        public ccImageViewer getImageViewer()
        {
            return oImageViewer;
        }

        /// <summary>
        /// Saves first with saveExpenseReports(true). If that returns false, nothing is cleared and
        /// false is returned. Any exception is logged and also gives false.
        /// </summary>
        public bool ClearAll(bool updateHeaderText)
        {
            try
            {
                if (!saveExpenseReports(true))
                {
                    return false;
                }

                return ClearAllNow(updateHeaderText);
            }
            catch (Exception oErr)
            {
                ccErrorLogger.logError(sCLASSNAME, "clearAll", oErr);
                return false;
            }
        }

        /// <summary>
        /// Clears without saving first and restores the default header messages.
        /// </summary>
        public bool ClearAllNow()
        {
            return ClearAllNow(true);
        }

        /// <summary>
        /// Resets the screen to empty: caches, container, grids, line items, image, comments, tab
        /// captions and header texts. Returns false if any step throws; the exception is logged.
        /// </summary>
        private bool ClearAllNow(bool updateHeaderText)
        {
            try
            {
                _updateHeaderText = updateHeaderText;

                // If the saving label is showing and the timer flag is off, the label is blanked
                // and messages are pumped so the blank shows at once, and the flag is set.
                if (lblSaving.Visible && !bSaveTimerOn)
                {
                    lblSaving.Text = "";
                    Application.DoEvents();
                    bSaveTimerOn = true;
                }

                // Stop followed by Start restarts the save timer.
                timerSave.Stop();
                timerSave.Start();

                ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).clearCache();
                ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).clearCache();

                // A fresh container is created after both caches are emptied, so the grids that
                // are cleared next start from an empty container.
                createERContainer();
                oERManagerGridManager.clearAll();
                acLineItem.clearAll();

                oImageViewer.SetImageList(null);
                ccCommentFactory.clearAll();
                // Tab captions are reset to the text kept in each comment panel's Tag, which drops
                // any caption the tab was given for a selected item.
                tabInformation.Tabs[(int)enumInformationTabs.Receipt].Text = ReceiptCommentPanel.Tag.ToString();
                tabInformation.Tabs[(int)enumInformationTabs.Folder].Text = ERCommentPanel.Tag.ToString();

                ReceiptCommentPanel.Controls.Clear();
                ERCommentPanel.Controls.Clear();

                // With false, the headers are left blank instead of showing the "no reports" and
                // "no receipts" messages.
                if (updateHeaderText)
                {
                    SetFolderHeaderText(sBASE_MESSAGE_NO_ERS);
                    SetReceiptHeaderText(sBASE_MESSAGE_NO_RECEIPTS);
                }
                else
                {
                    SetFolderHeaderText("");
                    SetReceiptHeaderText("");
                }
                // set the main menu item's caption.
                GridManager.ContainerGridView.getMenuContext().MenuItems[iPinAllMenuIndex].Text = "Pin All " + ccObjectManager.getContainerName() + "s";
                SetCommentBoxHeaderText("");
                return true;
            }
            catch (Exception oErr)
            {
                ccErrorLogger.logError(sCLASSNAME, "clearAllNow", oErr);
                return false;
            }
            finally
            {
                _updateHeaderText = true;
            }
        }

        /// <summary>
        /// Passing null leaves the choice of ID to createDocument.
        /// </summary>
        public ccID CreateNewContainer()
        {
            return CreateContainer(null).ID;
        }

        /// <summary>
        /// Pending cell edits are pushed into the data before the new report is added. The folder
        /// grid is then focused and the report is created under oERContainer. Each new report gets
        /// the default user profile.
        /// </summary>
        public acContainer CreateContainer(ccID oContainerID)
        {
            ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();

            oERGrid.Focus();

            ccExpenseReport expenseReport = (ccExpenseReport)oERManagerGridManager.ContainerGridView.createDocument(oERContainer.ID, oContainerID);
            expenseReport.UserProfileID = ccObjectManager.getUserManager().GetDefaultUserProfile().ID;
            return expenseReport;
        }

        /// <summary>
        /// The receipt grid gets focus before createReceipt runs, and only the new receipt's ID is
        /// returned.
        /// </summary>
        public ccID CreateNewDocument()
        {
            oReceiptGrid.Focus();
            ccElRec oNewReceipt = (ccElRec)createReceipt(true);
            return oNewReceipt.ID;
        }


        public acDocument CreateDocument()
        {
            return createReceipt(true);
        }

        /// <summary>
        /// Passes false to saveExpenseReports, unlike ClearAll and the report wizard, which pass
        /// true.
        /// </summary>
        public bool Save()
        {
            return saveExpenseReports(false);
        }


        /// <summary>
        /// Searches the index for expense report documents only. With no match, the receipt count
        /// is zeroed, the grids are cleared, and false is returned. Otherwise the focused column of
        /// each grid is refreshed, and the matching IDs are loaded as receipts.
        /// </summary>
        public bool PerformTextSearch(String queryText)
        {
            List<ccID> matches = ccObjectManager.GetIndexManager().Search(queryText, WorkflowDocumentType.wdtExpenseReport);

            if (matches.Count <= 0)
            {
                _iReceiptCount = 0;
                ClearAllNow();
                return false;
            }

            oERManagerGridManager.ContainerGridView.refocusCurrentColumn();
            oERManagerGridManager.DocumentGridView.refocusCurrentColumn();

            IDListExpenseReportFactory oERFolderFactory = new IDListExpenseReportFactory(matches);
            LoadFoundRecordsIntoGrids(oERFolderFactory, enumObjectTypes.ElRec);

            return true;
        }

        #endregion

        /// <summary>
        /// Errors are logged and not rethrown; the viewer then keeps whatever image it showed
        /// before.
        /// </summary>
        public void setImageViewerImage(ccID oDocumentID)
        {
            try
            {
                acDocument oDocument =
                    ccObjectManager.getERContainerCache().getContainerByDocID(oDocumentID).getDocument(oDocumentID);
                oImageViewer.SetImageList(oDocument);
            }
            catch (Exception oErr)
            {
                ccErrorLogger.logError(sCLASSNAME, "setImageViewerImage", oErr);
            }
        }

        /// <summary>
        /// Passes false as the second argument to the two-argument overload.
        /// </summary>
        public List<acDocument> GetSelectedDocuments(GridSelectionSource eGridSelectionSource)
        {
            return GetSelectedDocuments(eGridSelectionSource, false);
        }
    }
}
