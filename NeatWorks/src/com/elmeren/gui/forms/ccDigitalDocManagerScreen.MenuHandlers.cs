/*
 * Menu, toolbar and context-menu handlers for a form that shows a container grid above a document
 * grid. Most handlers forward straight to ccMenuManager, ccExportManager or the MDI, passing this
 * screen's object type. Grid context-menu variants also pass Containers or Items. The data methods
 * find the container on the focused container row through the container cache, then build a
 * filtered copy of the document table that uses the grid's current sort. The selection helpers
 * choose a source grid from focus and selection, confirming through a dialog when no source is
 * given. The keyword search path runs from the index manager through IDListDocumentFactory into
 * processFindControlSearch, and the full text path runs through the MDI, updating
 * _iDigitalDocCount and the find control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using com.elmeren.containers;
using com.elmeren.database;
using com.elmeren.database.factories;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.menus;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.utilities;
using com.elmeren.io;
using com.elmeren.printing;

using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.favorites;
using com.elmeren.utilities.interfaces;
using com.elmeren.user;

using PeltaBex.SynoNix.SDK.Interop;

using MiraTro.Components.Controls;
using MiraTro.Components.Help;
using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;
using ExportType = com.elmeren.printing.ExportType;

namespace com.elmeren.gui.forms
{
    partial class ccDigitalDocManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
    {
        #region CONSTANTS and ENUMS

        public enum enumLeftSideTabs {ScanWindow, FindDigitalDocContainers, FindDigitalDocs};
        public enum InformationTab {Folder, DigitalDocs}

        #endregion

        #region Fields
        /// <summary>
        /// Static, so a single instance is created when the class is first used and is shared by
        /// every screen of this class.
        /// </summary>
        private static ccDDContainer oDDContainer = new ccDDContainer(com.elmeren.utilities.enumObjectTypes.DDContainer);
        #endregion

        /// <summary>
        ///  If all the containers are pinned then unpin all the rows,
        ///  otherwise pin all the rows in the container grid
        /// </summary>
        public void PinItems()
        {
            // Acts as a toggle: if every row is already pinned it calls clearAndSelectAll(false)
            // and stops, otherwise it calls clearAndSelectAll(true).
            if (GridManager.ContainerGridView.AreAllRowsPinned())
            {
                GridManager.ContainerGridView.clearAndSelectAll(false);
                return;
            }

            // With zero rows nothing is done, so pinning an empty grid leaves it unchanged.
            if (GridManager.ContainerGridView.RowCount > 0)
            {
                GridManager.ContainerGridView.clearAndSelectAll(true);
            }
        }

        /// <summary>
        /// performs the same function as the pin command
        /// </summary>

        public void PinDocs()
        {
            // Passes null sender and event args, so cmdPin_Click must not read either of them.
            cmdPin_Click(null, null);
        }

        internal void SetPinContextMenuItemText()
        {
            // Rewrites the item at iPinAllMenuIndex from the current pin state, using the
            // container name from the object manager in both texts. For example, a name of
            // "Folder" gives "Pin All Folders" when some rows are unpinned and "Un-Pin All
            // Folders" when all are pinned.
            GridManager.ContainerGridView.getMenuContext().MenuItems[iPinAllMenuIndex].Text =
                GridManager.ContainerGridView.AreAllRowsPinned() ?
                string.Format("Un-Pin All {0}s", com.elmeren.state.ccObjectManager.getContainerName()) :
                string.Format("Pin All {0}s", com.elmeren.state.ccObjectManager.getContainerName());
        }

        /// <summary>
        /// <p>Returns the container that is associated with the 
        /// current row <p/>that has Gui-Focus.</summary>
        /// 
        /// <returns>acContainer</returns>
        public acContainer getFocusedContainer()
        {
            // The focused row ID is used twice: first to find the owning container in the cache,
            // then to fetch that row's object from it. The "as" cast yields null rather than
            // throwing if that object is not an acContainer.
            ccID oCurrentRowID =  oGridManager.ContainerGridView.FocusedRowId;
            
            return com.elmeren.state.ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer)
                .getContainerByDocID(oCurrentRowID).getDocument(oCurrentRowID) as acContainer;
        }

        public ccGridDescriptorManager getGridDescriptorManager()
        {
            // Keyed by the DigitalDoc object type. getContainerDescriptorManager below instead
            // uses FormType.PaperMacheManager.
            return (com.elmeren.state.ccObjectManager.getGridDescriptorManager(enumObjectTypes.DigitalDoc));
        }


        public ccGridDescriptorManager getFormDescriptorManager()
        {
            // Starts from the default user profile. The descriptor manager returned is the
            // profile's own object, not a fresh one.
            ccUserProfile profile = com.elmeren.state.ccObjectManager.getUserManager().GetDefaultUserProfile();
            ccID oCurrentRowID = oGridManager.ContainerGridView.FocusedRowId;
            com.elmeren.state.ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainer(oCurrentRowID);
            ccGridDescriptorManager gridDescriptorManager = profile.GridDescriptorManager;

            // Each descriptor is tied to the profile's value for its FieldName. Because the
            // manager belongs to the profile, these associations stay on the profile after the
            // method returns.
            foreach (ccGridDescriptor po in gridDescriptorManager)
                {
                    po.setValueAssociation(profile.getValue(po.FieldName));
                }
            return gridDescriptorManager;
        }
        /// <summary>
        /// <p>Returns a ccDataView containing the currently selected
        /// Documents, or if none are selected then a ccDataView containing
        /// all the visible Documents.</p>
        /// 
        /// <p>The Visible Documents returned are restricted to only those that
        /// belong to the currently selected Container.</p>
        /// 
        /// <p><i>The returned view is a copy of the underlying data
        /// and does not change with the changes in Grid selection</i></p>
        /// </summary>
        /// 
        /// <param name="bSelected">If true, the return view will only
        /// contain the selected rows.  False indicates all the visible
        /// rows</param>
        /// 
        /// <returns>ccDataView</returns>
        public ccDataView getDataView(bool bSelected)
        {
            // Two steps: collect the document objects, then project them onto a filtered and
            // sorted view of the document table, so the returned view follows grid order rather
            // than collection order.
            ArrayList oUnsortedDocuments = this.getUnsortedElRecs(bSelected);
            return this.getDataViewFromElRecs(oUnsortedDocuments);
        }


        /// <summary>
        /// get all elrec that are selected
        /// </summary>
        /// <param name="bSelected">all elrec that are selected in GUI via 's'</param>
        /// <returns></returns>
        public ArrayList getElRecs(bool bSelected)
        {
            // The documents are rebuilt from the view's rows, so they come back in the view's
            // sorted order, unlike the unsorted list used to build it.
            ccDataView oView = this.getDataView(bSelected);

            ArrayList oElRecs = new ArrayList();
            for (int i = 0; i < oView.Count; i++)
            {
                DataRow oRow = oView[i].Row;
                // Each row's nr_row_id column is read as a ccID and resolved through the container
                // cache, first to its container and then to the document itself.
                ccID oDocumentID = oRow["nr_row_id"] as ccID;

                acDocument oDocument =             
                    ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer)
                    .getContainerByDocID(oDocumentID).getDocument(oDocumentID);
                
                oElRecs.Add(oDocument);
            }
            return oElRecs;

        }

        /// <summary>
        /// Retrieves the GridDescriptorManager corresponding to 
        /// the containers. 
        /// </summary>
        ///
        /// <returns>
        /// a ccGridDescriptorManager for the container 
        /// objects.
        /// </returns>
        public ccGridDescriptorManager getContainerDescriptorManager()
        {
            return com.elmeren.state.ccObjectManager.getGridDescriptorManager(FormType.PaperMacheManager);
        }

        private ArrayList getUnsortedElRecs(bool bSelected)
        {
            // The focused container row decides which container's documents are used for the
            // visible-rows case.
            ccID oCurrentRowID = oGridManager.ContainerGridView.FocusedRowId;

            acContainer oContainer
                = com.elmeren.state.ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer)
                .getContainerByDocID(oCurrentRowID).getDocument(oCurrentRowID) as acContainer;

            ArrayList oAllDocuments = oContainer.getAllDocuments();
            ArrayList oOnlyVisibleDocuments;

            // When bSelected is true, the document grid's selection is returned as it is. Only the
            // false path is intersected with the focused container's documents.
            if (bSelected)
            {
                oOnlyVisibleDocuments = oGridManager.DocumentGridView.getSelectedDocuments();
                return oOnlyVisibleDocuments;
            }
            else
            {
                oOnlyVisibleDocuments = oGridManager.DocumentGridView.getAllVisibleRows();
                // Keeps the visible grid rows that also belong to the focused container; the
                // meaning of the last argument lies with ccGeneralUtil.
                return ccGeneralUtil.getDocumentIntersection(oOnlyVisibleDocuments, oAllDocuments, true);
            }
        }

        private ccDataView getDataViewFromElRecs(ArrayList documentList)
        {
            // Builds a new view over the shared document table. It clears every filter first, so
            // only the ID filter added below decides which rows appear.
            ccDataView oSortedView = new ccDataView(oGridManager.DocumentDataTable);

            oSortedView.clearAllFilters();

            // Capacity is preset to the document count, since exactly one ID is added per
            // document.
            List<ccID> oDocumentIDs = new List<ccID>(documentList.Count);
            foreach (acDocument oDocument in documentList)
            {
                oDocumentIDs.Add(oDocument.ID);
            }

            // Restricts the view to the collected IDs. For example, documents with IDs A, B and C
            // yield a view holding only those three rows.
            oSortedView.insertIntoFilter(oDocumentIDs, 0, false, true);

            // Copies the grid's current sort, so callers see rows in the same order as on screen.
            oSortedView.Sort = oGridManager.DocumentDataView.Sort;

            return oSortedView;
        }
        

        public bool Save()
        {
            // Calls saveDigitalDocContainers with true, whereas cmdSaveDigitalDocContainer_Click
            // calls it with false.
            return this.saveDigitalDocContainers(true);
        }

        /// <summary>
        /// Performs a search and stores the
        /// results in the appropriate Screens.
        /// 
        /// Returns true if any matches where found. 
        /// </summary>
        /// 
        /// <param name="queryText">
        /// Mandatory String used to search on.</param>
        /// 
        /// <returns>
        /// True if any matches were found.
        /// </returns>
        public bool PerformTextSearch(string queryText)
        {
            List<ccID> listIndexmatchingDocuments;

            // Queries the index for digital documents only and gets back the IDs of the matches.
            listIndexmatchingDocuments = com.elmeren.state.ccObjectManager.GetIndexManager().Search(queryText, WorkflowDocumentType.wdtDigitalDoc);

            // An empty result resets _iDigitalDocCount to zero, clears the screen through
            // ClearAllNow(true) and reports no match without touching the find control.
            if (listIndexmatchingDocuments.Count <= 0)
            {
                _iDigitalDocCount = 0;
                ClearAllNow(true);
                return false;
            }

            // Both grids refocus their current column before the results are loaded into them.
            oGridManager.ContainerGridView.refocusCurrentColumn();
            oGridManager.DocumentGridView.refocusCurrentColumn();

            // IDListDocumentFactory just creates a List<ccID> for the object type
            IDListDocumentFactory oFactory = new IDListDocumentFactory(listIndexmatchingDocuments);

            // The factory's ID list is handed to the shared find-control search path for the
            // DigitalDoc object type.
            processFindControlSearch(oFactory, com.elmeren.utilities.enumObjectTypes.DigitalDoc);

            return true;
        }
        
        /// <summary>
        /// When tabs are switched over, sets the current comment panel
        /// to the panel of the selected tab and refreshes the focused
        /// row of the corresponding grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabInformation_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            try
            {
                // Tabs are matched by their Name string. A tab with any other name leaves the
                // current comment panel as it was.
                if (e.NewTab.Name.Equals("tabDigitalDocCommentPanel"))
                {
                    acComment.CurrentCommentPanel = DigitalDocCommentPanel;
                    // forceCellSet runs only when the grid has a focused row, so switching tabs on
                    // an empty grid refreshes nothing.
                    if(oGridManager.DocumentGridView.HasFocusedRow)
                        oGridManager.DocumentGridView.forceCellSet();
                }
                else if (e.NewTab.Name.Equals("tabDDCommentPanel"))
                {
                    acComment.CurrentCommentPanel = DDCommentPanel;
                    if(oGridManager.ContainerGridView.HasFocusedRow)
                        oGridManager.ContainerGridView.forceCellSet();
                }

            }
            catch (Exception oException)
            {
                // Errors are logged and not rethrown, so a failed switch leaves the previous
                // comment panel in place.
                ccErrorLogger.logError(sCLASSNAME, "tabInformation_SelectedTabChanged()", oException);
            }
        }

        private com.elmeren.gui.controls.supplimental.ccSupplimentalPanel getCommentPanel()
        {
            // Scans the child controls of the selected tab's panel and returns the first
            // ccSupplimentalPanel it finds.
            if (tabInformation.SelectedTab.Name.Equals("tabDigitalDocCommentPanel"))
            {
                for (int i = 0; i < DigitalDocCommentPanel.Controls.Count; i++)
                    if (DigitalDocCommentPanel.Controls[i] is com.elmeren.gui.controls.supplimental.ccSupplimentalPanel)
                        return DigitalDocCommentPanel.Controls[i] as com.elmeren.gui.controls.supplimental.ccSupplimentalPanel;
            }

            else if (tabInformation.SelectedTab.Name.Equals("tabDDCommentPanel"))
            {
                for (int i = 0; i < DDCommentPanel.Controls.Count; i++)
                    if (DDCommentPanel.Controls[i] is com.elmeren.gui.controls.supplimental.ccSupplimentalPanel)
                        return DDCommentPanel.Controls[i] as com.elmeren.gui.controls.supplimental.ccSupplimentalPanel;
            }
            // Reached when the selected tab matches neither name or its panel has no
            // ccSupplimentalPanel child, so callers must handle null.
            return null;
        }

        public void cmdSaveDigitalDocContainer_Click(object sender, EventArgs e)
        {
            oDDCGrid.Focus();
            this.saveDigitalDocContainers(false);
        }

        public void setImageViewerImage(ccID oDocumentID)
        {
            try
            {
                // Uses the DD container cache to find the document. The hard cast throws if the
                // object is not a ccDigitalDoc. That exception is logged and SetImageList is not
                // called, so the viewer keeps whatever it showed before.
                ccDigitalDoc document = (ccDigitalDoc)com.elmeren.state.ccObjectManager.getDDContainerCache().getContainerByDocID(oDocumentID).getDocument(oDocumentID);

                oImageViewer.SetImageList(document);
            }
            catch (Exception oException)
            {
                ccErrorLogger.logError(sCLASSNAME, "setImageViewerImage", oException);
                return;
            }
        }

        /// <summary>
        /// eg. After on image print, ImageVeiwer is back to normal size, so to make the forms position fit it
        /// </summary>
        public void resetScreenLayout()
        {
            // Restores fixed pixel sizes for the left panel and the container panel.
            this.pnlLeft.Width = 444;
            this.pnlDigitalDocContainer.Height = 144;

            // The comment box is 100 pixels high when the advanced search is displayed and 150
            // pixels otherwise.
            if (DisplayAdvancedSearch)
            {
                this.pnlCommentBox.Height = 100;
            }
            else
            {
                this.pnlCommentBox.Height = 150;
            }
        }

        /// <summary>
        /// Create a new container
        /// </summary>
        ///
        private void NewFolderClickHandler(object sender, EventArgs e)
        {
            this.CreateNewContainer();
        }
        private void NewDocumentClickHandler(object sender, EventArgs e)
        {
            this.createDocumentAndDDC(true);
        }

        private void SendByEmailClickHandler(object sender, EventArgs e)
        {
            try
            {
                // Sends containers (folders); the documents handler below makes the same call with
                // DigitalDoc instead.
                com.elmeren.state.ccObjectManager.getMDI().sendToMultipleClients(true, enumObjectTypes.DigitalDocContainer);
            }
            catch (System.Exception oException)
            {
                ccErrorLogger.logError(sCLASSNAME, "SendByEmailClickHandler(object, ItemClickEventArgs)", oException);
            }
        }

        private void bbiDocumentsToOtherRecipient_ItemClick(object sender, EventArgs e)
        {
            try
            {
                com.elmeren.state.ccObjectManager.getMDI().sendToMultipleClients(true, enumObjectTypes.DigitalDoc);
            }
            catch (System.Exception oException)
            {
                ccErrorLogger.logError(sCLASSNAME, "bbiDocumentsToOtherRecipient_ItemClick(object, ItemClickEventArgs)", oException);
            }
        }

        private void bbiSendEmailFoldersToFavoritesX_ItemClick(object sender, EventArgs e)
        {
            // Both favorite handlers pass only the clicked item, so the same export and mail steps
            // run for either.
            sendEmailToFavoritesX(sender as ToolStripItem);
        }

        private void bbiSendEmailDocumentsToFavoritesX_ItemClick(object sender, EventArgs e)
        {
            sendEmailToFavoritesX(sender as ToolStripItem);
        }

        static void sendEmailToFavoritesX(ToolStripItem item)
        {
            // Expects a ToolStripItem whose Tag holds the favorite's ccID; a sender of another
            // type makes item null.
            ccID favoriteID = item.Tag as ccID;
            inFavorite fav = com.elmeren.state.ccObjectManager.GetFavoriteManager().getFavorite(favoriteID);
            // The export happens before any mail is sent. An empty file name from it ends the
            // method with nothing mailed.
            String fileName = ccExportManager.ExportToNRFileForEmail();
            if (fileName.Equals(""))
            {
                return;
            }
            ArrayList oRecipients = new ArrayList();

            //queue it
            oRecipients.Add(fav);

            com.elmeren.state.ccObjectManager.getMAPIForm().MailToRecipients(fileName, oRecipients);
        }


        private void ImportFolderClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.receiveMiraTroFile(enumNRFileTypes.DigitalDocContainer);
        }

        private void ExportFolderToFileClickHandler(object sender, EventArgs e)
        {
            ccExportManager.ExportToNRFile();
        }

        /// <summary>
        /// Each export format has three handlers: the main menu one passes no selection type, the
        /// container grid one passes Containers and the document grid one passes Items.
        /// </summary>
        private void ExportPDFReportClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.PDFReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen);
        }

        private void ContainerGridExportPDFReportClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.PDFReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Containers);
        }

        private void DocumentGridExportPDFReportClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.PDFReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Items);

        }

        private void ExportCSVClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.CSVExport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen);
        }

        private void ContainerGridExportCSVClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.CSVExport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Containers);
        }

        private void DocumentGridExportCSVClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.CSVExport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Items);

        }

        private void ExportRTFClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.RTFReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen);
        }

        private void ContainerGridExportRTFClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.RTFReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Containers);
        }

        private void DocumentGridExportRTFClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.RTFReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Items);
        }

        private void ExportHTMLClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.HTMLReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen);
        }

        private void ContainerGridContextMenuExportHTMLClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.HTMLReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Containers);
        }

        private void DocumentGridContextMenuExportHTMLClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.HTMLReport, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Items);
        }



        private void bbiAssignValue_ItemClick(object sender, EventArgs e)
        {
            // The line-item menu items forward to their handlers with null arguments, so those
            // handlers must not rely on sender or args.
            this.DocEditLineHandler(null, null);
        }

        private void bbiCombineLineItems_ItemClick(object sender, EventArgs e)
        {
            this.DDCombineLineHandler(null, null);
        }

        private void bbiSeparateLineItemAll_ItemClick(object sender, EventArgs e)
        {
            this.DDSeparateAllLineHandler(null, null);
        }

        private void bbiSeparateLineItemCurrent_ItemClick(object sender, EventArgs e)
        {
            this.DDSeparateCurrentLineHandler(null, null);
        }

        private void bsiSortFolders_ItemClick(object sender, EventArgs e)
        {
            // Sorting containers also passes the DigitalDoc type, while sorting documents passes
            // only the screen type.
            ccMenuManager.sortContainers(enumObjectTypes.DigitalDocManagerScreen, enumObjectTypes.DigitalDoc);
        }

        private void bsiSortDocuments_ItemClick(object sender, EventArgs e)
        {
            ccMenuManager.sortDocuments(enumObjectTypes.DigitalDocManagerScreen);
        }


        private void bbiAutoSizeFolders_ItemClick(object sender, EventArgs e)
        {
            ccMenuManager.autoSizeContainerGrid(enumObjectTypes.DigitalDocManagerScreen);
        }

        private void bbiAutoSizeDocuments_ItemClick(object sender, EventArgs e)
        {
            ccMenuManager.autoSizeDocumentGrid(enumObjectTypes.DigitalDocManagerScreen);
        }

        private void bbiRecycleBinFolders_ItemClick(object sender, EventArgs e)
        {
            // Containers and documents have separate recycle bins, each selected by its own object
            // type.
            ccMenuManager.openContainersRecycleBin(enumObjectTypes.RecycleBinDigitalDocContainer);
        }

        private void bbiRecycleBinDocuments_ItemClick(object sender, EventArgs e)
        {
            ccMenuManager.openDocumentsRecycleBin(enumObjectTypes.RecycleBinDigitalDoc, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen);
        }


        /// <summary>
        /// sets the text of the Assign menu items according to the grid descriptor names
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oBaseContextMenu_Popup(object sender, EventArgs e)
        {
            try
            {
                // Runs each time the document grid's context menu opens.
                ccGridView oView = this.GridManager.DocumentGridView;
                ccContextMenu oMenu = oView.getMenuContext();
                // Only items whose text starts with "Assign" are changed. In them
                // sFIELD_VALUES_TOKEN is replaced by the TaxScheduleId descriptor's display name
                // plus " Value"; for a display name of "Category" the token becomes "Category
                // Value". Once replaced the token is gone, so later popups leave the text alone.
                foreach(MenuItem oMenuItem in oMenu.MenuItems)
                    if(oMenuItem.Text.StartsWith("Assign"))
                        oMenuItem.Text = oMenuItem.Text.Replace(sFIELD_VALUES_TOKEN,
                                                                    com.elmeren.state.ccObjectManager.getGridDescriptorManager(
                                                                    enumObjectTypes.DDMDocumentDescriptorManager).
                                                                    GetDescriptor("TaxScheduleId").DisplayName
                                                                    + " Value"
                        );
            }
            catch (Exception oException)
            {
                // Failures only go to the console and are not logged, and the menu still opens
                // with whatever text it had.
                Console.WriteLine(oException);
            }
        }

        public void DocEditLineHandler(object sender, EventArgs e)
        {
            try
            {
                // The dialog is seeded with the TaxScheduleId display name and the focused row's
                // current value. The new value is then applied to every selected document, not
                // just the focused one.
                ccEditMultipleDocDataForm oForm = new ccEditMultipleDocDataForm();
                oForm.Initialize("Document", ccObjectManager.getGridDescriptorManager(enumObjectTypes.DDMDocumentDescriptorManager).GetDescriptor("TaxScheduleId").DisplayName
                    , "TaxScheduleId", oGridManager.DocumentGridView.GetRowCellValue(oGridManager.DocumentGridView.FocusedRowHandle, oGridManager.DocumentGridView.Columns["TaxScheduleId"]));
                oForm.ShowDialog();
                // here, switch to handle the type, in this case Category Id is int
                if (oForm.NewValue != null)
                {
                    // This descriptor comes from the DigitalDoc descriptor manager, and the column
                    // is made visible so the assigned values can be seen.
                    ccGridDescriptor oDescriptor = getGridDescriptorManager().GetDescriptor(enumObjectTypes.TaxScheduleId.ToString());
                    this.GridManager.DocumentGridView.SetGridColumnVisibility(oDescriptor, true);
                    ArrayList list = this.GridManager.DocumentGridView.getSelectedDocuments();
                    int count = list.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // Each selected document's line item gets the new value and its display is
                        // rebuilt. NewValue is cast to int, so a value of another type throws. An
                        // exception partway through leaves the documents already processed changed
                        // and the rest unchanged.
                        ccDigitalDoc doc = list[i] as ccDigitalDoc;
                        ccDigitalDocLineItem oRItem = doc.getLineItem() as ccDigitalDocLineItem;
                        oRItem.TaxScheduleId = (int)oForm.NewValue;
                        doc.populateVisualDisplay();
                    }
                }
            }
            catch (Exception oException)
            {
                ccErrorLogger.logError(sCLASSNAME, "DocEditLineHandler", oException);
            }
        }
        public List<acDocument> GetSelectedDocuments(GridSelectionSource eGridSelectionSource)
        {
            // Same as the two-argument overload with no prompt when the result is empty.
            return GetSelectedDocuments(eGridSelectionSource, false);
        }
        public List<acDocument> GetSelectedDocuments(GridSelectionSource eGridSelectionSource, bool bPromptIfNothingSelected)
        {
            // Returns an empty list when nothing is found, the dialog is cancelled, or the source
            // is neither grid.
            List<acDocument> oSelectedDocuments = new List<acDocument>();
            // default source is the focused grid (doc or container)
            // if both focused, just search the doc grid

            if (eGridSelectionSource.Equals(GridSelectionSource.Undefined))
            {
                // With no source given, the focused grid decides. If the document grid has focus,
                // its selection wins, and the container grid's selection is the fallback. If the
                // container grid has focus, only its own selection counts. For example, a focused
                // document grid with nothing selected and two containers selected gives
                // ContainerGrid.
                if (oGridManager.DocumentGridView.IsFocusedView)
                {
                    if (oGridManager.DocumentGridView.GetSelectedDocumentIDs().Count > 0)
                    {
                        eGridSelectionSource = GridSelectionSource.DocumentGrid;
                    }
                    else
                        if (oGridManager.ContainerGridView.GetSelectedDocumentIDs().Count > 0)
                        {
                            eGridSelectionSource = GridSelectionSource.ContainerGrid;
                        }
                }
                else if (oGridManager.ContainerGridView.IsFocusedView)
                {
                    if (oGridManager.ContainerGridView.GetSelectedDocumentIDs().Count > 0)
                    {
                        eGridSelectionSource = GridSelectionSource.ContainerGrid;
                    }
                }
                // The confirmation dialog is shown every time the source was Undefined, with the
                // guessed source preselected. That source may still be Undefined if neither grid
                // had a selection.
                ccConfirmGridSelectionForm oForm = new ccConfirmGridSelectionForm();
                oForm.GridSelectionSource = eGridSelectionSource;
                oForm.ContainerObjectType = enumObjectTypes.DigitalDocContainer;

                DialogResult oDialogResult = oForm.ShowDialog();
                if (oDialogResult.Equals(DialogResult.Cancel))
                {
                    // Cancelling also turns off the prompt, so the user is not shown the
                    // no-selection error after backing out.
                    bPromptIfNothingSelected = false;
                }
                else
                {
                    // documents selected via dialog
                    oSelectedDocuments = oForm.SelectedDocuments;
                }
            }
            else
            // selected documents either from doc/container grids
            {
                if (eGridSelectionSource.Equals(GridSelectionSource.ContainerGrid))
                {
                    // For the container grid, the documents of all selected containers are
                    // gathered and sorted through the grid manager using the container cache.
                    oSelectedDocuments = oGridManager.GetSortedDocumentsForSelectedContainers(ContainerCache);
                }
                else
                    if (eGridSelectionSource.Equals(GridSelectionSource.DocumentGrid))
                    {
                        oSelectedDocuments = oGridManager.DocumentGridView.GetSelectedDocuments();
                    }
            }

            // The error box appears only when the result is empty and the caller asked for a
            // prompt.
            if (oSelectedDocuments.Count == 0)
            {
                if (bPromptIfNothingSelected)
                {
                    ShowNoDocumentsSelectedDialog();
                }
            }
            return oSelectedDocuments;
        }
        private static void ShowNoDocumentsSelectedDialog()
        {
            MessageBox.Show("There are currently no Documents selected.  Please select one or more Documents and try again.", "No Documents Selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public List<ccID> GetSelectedDocumentIDs(GridSelectionSource eGridSelectionSource)
        {
            return GetSelectedDocumentIDs(eGridSelectionSource, false);
        }
        public List<ccID> GetSelectedDocumentIDs(GridSelectionSource eGridSelectionSource, bool bPromptIfNothingSelected)
        {
            // IDs come out in the same order as the documents returned by GetSelectedDocuments,
            // and this carries the same dialog and prompt behaviour.
            List<ccID> oSelectedDocumentIDs = new List<ccID>();
            List<acDocument> oDocuments = GetSelectedDocuments(eGridSelectionSource, bPromptIfNothingSelected);
            foreach (acDocument oDocument in oDocuments)
            {
                oSelectedDocumentIDs.Add(oDocument.ID);
            }
            return oSelectedDocumentIDs;
        }

        private void PrintClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.Print, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen);
        }

        private void ContainerGridPrintClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.Print, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Containers);
        }

        private void DocumentsGridPrintClickHandler(object sender, EventArgs e)
        {
            ccMenuManager.importExportPrintInitiator(ExportType.Print, com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen, ExportSelectionType.Items);
        }

        private void PersonalizeClickHandler(object sender, EventArgs e)
        {
            com.elmeren.state.ccObjectManager.getMDI().OpenPersonalizeForm(enumPersonalizeTabs.UserProfiles);
        }

        private void HelpClickHandler(object sender, EventArgs e)
        {
            HelpPresenter.ShowHelpTopic(this, HelpTopic.DO);
        }

        private void searchToolStrip_RunSearch()
        {
            PerformFullTextSearch();
        }
        /// <summary>
        /// Runs a full text search with the keyword of the search box.
        /// <p/>
        /// The found number of matching documents can be seen from the 
        /// result of the search in the ccFindControl.
        /// </summary>
        public void PerformFullTextSearch()
        {
            bool bFoundAMatch;

            // The MDI runs the search on the search box text. It returns whether the search ran,
            // and through the out parameter whether anything matched. Nothing on this screen
            // changes when it returns false.
            if (com.elmeren.state.ccObjectManager.getMDI().PerformFullTextSearch(searchToolStripTextEdit, out bFoundAMatch))
            {
                this.oAdvancedFindControl_StateChanged(ccFindControl.State.Activated);

                // Builds the count label from _iDigitalDocCount: 1 gives "document", while 0 or 3
                // give "documents".
                string sAdditionalTextAtEndOfMessage = "document";
                if (_iDigitalDocCount != 1)
                    sAdditionalTextAtEndOfMessage += "s";

                this.oAdvancedFindControl.DisplayKeywordSearchResults(_iDigitalDocCount, sAdditionalTextAtEndOfMessage, searchToolStripTextEdit.Text, bFoundAMatch);
                // The search panel is resized to the find control's height so the result text
                // fits.
                this.pnlSearch.Height = oAdvancedFindControl.ControlHeight;
            }
        }

        private void advancedSearchToolStripButton_Click(object sender, EventArgs e)
        {
            // Clears the keyword box before showing the advanced find control, so the keyword text
            // does not carry over into the advanced search.
            searchToolStripTextEdit.Text = String.Empty;
            oAdvancedFindControl_StateChanged(ccFindControl.State.Activated);
        }

        public void ExportDocumentToSearchablePDF(object sender, EventArgs e)
        {
            ccExportManager.ExportReceiptsToPDF_ItemClick(sender, e);
        }

        public void ExportFolderToSearchablePDF(object sender, EventArgs e)
        {
            ccExportManager.ExportFoldersToPDF_ItemClick(sender, e);
        }

        private void ExportPDFSearchableClickHandler(object sender, EventArgs e)
        {
            ccExportManager.ExportToPdf();
        }
        #region Bulk Processory Menu item click handlers



        private void SetFolderCountMessageInGridHeader(int iFolderCount)
        {
            // Picks one of three header messages: none, exactly one, or the count followed by
            // sBASE_MESSAGE_DDC. For example, 5 gives "5" followed by that text.
            if (iFolderCount == 0)
            {
                SetFolderHeaderText(sBASE_MESSAGE_NO_DDCS);
                return;
            }
            if (iFolderCount == 1)
            {
                SetFolderHeaderText(sBASE_MESSAGE_1DDC);
                return;
            }
            else
            {
                SetFolderHeaderText(iFolderCount + sBASE_MESSAGE_DDC);
                return;
            }
        }

        private void SetDocumentCountMessageInGridHeader(int iDocumentCount, string additionalTextAtEndOfMessage)
        {
            // Uses the same three cases as the folder header, but appends the extra text in every
            // case, including zero and one.
            if (iDocumentCount == 0)
            {
                SetDocumentHeaderText(sBASE_MESSAGE_NO_DigitalDocs + additionalTextAtEndOfMessage);
                return;
            }
            if (iDocumentCount == 1)
            {
                SetDocumentHeaderText(sBASE_MESSAGE_1DigitalDoc + additionalTextAtEndOfMessage);
                return;
            }
            else
            {
                SetDocumentHeaderText(iDocumentCount + sBASE_MESSAGE_DigitalDoc + additionalTextAtEndOfMessage);
                return;
            }
        }
        private void SetDocumentCountMessageInGridHeader(int iDocumentCount)
        {
            // Appends nothing, so the header shows only the count message.
            SetDocumentCountMessageInGridHeader(iDocumentCount, "");
        }

        #region BlankGridFiller methods
        private void bbiFindFoldersMissingKeyData_Click(object sender, EventArgs e)
        {
            // Each missing-key-data handler passes only the screen type; containers and documents
            // use separate ccMenuManager calls.
            ccMenuManager.displayContainersMissingKeyData(com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen);
        }

        private void bbiFindDocumentsMissingKeyData_Click(object sender, EventArgs e)
        {
            ccMenuManager.displayDocumentsMissingKeyData(com.elmeren.utilities.enumObjectTypes.DigitalDocManagerScreen);
        }

        #endregion

        #endregion
        #region Image Import Methods
        private static void ImportImageToCurrentDocument()
        {
            // Static because it uses no instance state; the import target is chosen by
            // ccMenuManager from the screen type.
            com.elmeren.gui.menus.ccMenuManager.importImage(enumObjectTypes.DigitalDocManagerScreen);
        }

        private void imageToCurrentDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportImageToCurrentDocument();
        }
        #endregion
    }
}
