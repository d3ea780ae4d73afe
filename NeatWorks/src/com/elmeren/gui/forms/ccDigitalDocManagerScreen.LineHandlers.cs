/*
 * Holds the digital document manager screen's handlers for folder and document actions: inserting,
 * saving, mailing and deleting folders; creating documents; copying or moving documents to another
 * folder; combining documents; and splitting multi-page documents. All of them work through the
 * shared grid manager, with its folder (container) grid above and document grid below, and through
 * the object manager's caches, keyed by object type. Handlers that change data wrap their steps in
 * a wait cursor, and often in the in-progress dialog. Copy/move and combine run their database
 * writes inside one transaction, commit at the end, and roll back on failure. Copy/move disables
 * grid operations on both grids before changing rows and enables them again afterwards.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using MiraTro.Components.Utilities;
using MiraTro.Components.Database;
using MiraTro.Components.Logging;
using PeltaBex.SynoNix.SDK.Interop;
using ElmeRen.Inbox.Forms;

using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.interfaces;
using com.elmeren.state;
using com.elmeren.printing;
using com.elmeren.documents.image;
using com.elmeren.database;
using com.elmeren.database.factories;
using com.elmeren.database.utilities;
using com.elmeren.containers;
using com.elmeren.gui.controls;
using com.elmeren.gui.utilities;
using com.elmeren.gui.popupmessages;

namespace com.elmeren.gui.forms
{
    internal partial class ccDigitalDocManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, MiraTro.Components.Interfaces.IMakeScreenVisible
    {

        /// <summary>
        /// Runs the shared find-control search with a factory for the last-viewed documents and
        /// shows the results as digital documents.
        /// </summary>
        public void displayLastViewedDocs()
        {
            LastViewedDocumentFolderFactory oFactory = new LastViewedDocumentFolderFactory();
            this.processFindControlSearch(oFactory, enumObjectTypes.DigitalDoc);
        }

        /// <summary>
        /// The same missing-key-data factory type serves documents and folders; the object type
        /// given to the factory must match the type given to the search.
        /// </summary>
        public void DisplayDocumentsMissingKeyData()
        {
            MissingKeyDataDocumentFolderFactory oFactory = new MissingKeyDataDocumentFolderFactory(enumObjectTypes.DigitalDoc);
            this.processFindControlSearch(oFactory, enumObjectTypes.DigitalDoc); 
        }

        public void DisplayContainersMissingKeyData()
        {
            MissingKeyDataDocumentFolderFactory oFactory = new MissingKeyDataDocumentFolderFactory(enumObjectTypes.DigitalDocContainer);
            this.processFindControlSearch(oFactory, enumObjectTypes.DigitalDocContainer);
        }

        /// <summary>
        /// Column-visibility menu items come from the folder grid for the top list and from the
        /// document grid for the bottom list.
        /// </summary>
        public List<ToolStripMenuItem> TopMenuCheckList
        {
            get
            {
                return this.GridManager.ContainerGridView.ColumnVisibilityMenuItems;
            }
        }

        public List<ToolStripMenuItem> BottomMenuCheckList
        {
            get
            {
                return this.GridManager.DocumentGridView.ColumnVisibilityMenuItems;
            }
        }

        public DevComponents.DotNetBar.TabControl InformationTabs
        {
            get
            {
                return this.tabInformation;
            }
        }

        public WorkflowDocumentType DocumentType 
        {
            get
            {
                return WorkflowDocumentType.DigitalDoc;
            }
        }

        public acManageGrids GridManager
        {
            get
            {
                return oGridManager;
            }
        }

        /// <summary>
        /// DDContainer and FolderContainer both return the same static container, so every instance
        /// of this screen shares it; FolderContainer exposes it as acContainer for IManagerScreen
        /// callers.
        /// </summary>
        public static ccDDContainer DDContainer
        {
            get
            {
                return ccDigitalDocManagerScreen.oDDContainer;
            }
        }

        public acContainer FolderContainer
        {
            get
            {
                return ccDigitalDocManagerScreen.oDDContainer;
            }
        }

        public bool getExitOnClose()
        {
            return this.bExitOnClose;
        }

        /// <summary>
        /// Not stored on the screen; the folder cache is looked up from the object manager on every
        /// access.
        /// </summary>
        public ccContainerCache ContainerCache
        {
            get
            {
                return ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer);
            }
        }

        public DevExpress.XtraBars.ItemClickEventHandler BbiSendEmailFoldersToFavoritesDelegate
        {
            get { return bbiSendEmailFoldersToFavoritesDelegate; }
        }

        public DevExpress.XtraBars.ItemClickEventHandler BbiSendEmailDocumentsToFavoritesDelegate
        {
            get { return bbiSendEmailDocumentsToFavoritesDelegate; }
        }

        public void MenuPopUpEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forces both grids to set their current cell, so an edit still in progress is committed
        /// before code reads or deletes rows.
        /// </summary>
        private void ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved()
        {
            this.GridManager.ContainerGridView.forceCellSet();
            this.GridManager.DocumentGridView.forceCellSet();
        }

        /// <summary>
        /// Exceptions are logged and not rethrown, so a failed folder creation does not escape the
        /// UI event.
        /// </summary>
        public void DDCInsertLineHandler(object sender, EventArgs e)
        {
            try
            {
                this.CreateNewContainer();
            }
            catch(Exception e2)
            {
                ccErrorLogger.logError(sCLASSNAME, "DDCInsertLineHandler(object, EventArgs)", e2);
            }
        }

        /// <summary>
        /// Reuses the save-folder button handler and passes null sender and args, so that handler
        /// must not depend on them.
        /// </summary>
        public void DDCSaveLineHandler(object sender, EventArgs e)
        {
            try
            {
                cmdSaveDigitalDocContainer_Click(null, null);
            }
            catch (Exception e2)
            {
                ccErrorLogger.logError(sCLASSNAME, "DDCSaveLineHandler", e2);
            }

        }

        /// <summary>
        /// Focuses the folder grid, then asks the MDI parent to send the selected items of the
        /// folder type.
        /// </summary>
        public void DDCMailLineHandler(object sender, EventArgs e)
        {
            try
            {
                this.oDDCGrid.Focus();
                ccObjectManager.getMDI().sendToMultipleClients(true, enumObjectTypes.DigitalDocContainer);
            }
            catch (Exception e2)
            {
                ccErrorLogger.logError(sCLASSNAME, "DDCMailLineHandler", e2);
            }

        }

        /// <summary>
        /// Deletes the selected folders and drops their cached data, then resets the screen if no
        /// folder rows remain. The cursor is restored in finally, even when deletion fails.
        /// </summary>
        public void DDCDeleteLineHandler(object sender, EventArgs e)
        {
            try
            {

                this.oDDCGrid.Focus();
                ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
                ccCursor.WaitCursor();

                // On the folder grid, DeleteDocuments deletes folders and returns the IDs of those
                // actually deleted; an empty list skips the cache cleanup.
                List<ccID> oDeletedDocumentIds = GridManager.ContainerGridView.DeleteDocuments();
                if (oDeletedDocumentIds.Count > 0)
                {

                    ArrayList oDocumentList = new ArrayList();
                    for (int i = 0, iCount = oDeletedDocumentIds.Count; i < iCount; i++)
                    {
                        ccID oDocId = oDeletedDocumentIds[i];
                        // Each folder's document IDs are collected from the container cache before
                        // the folder's own entry is removed from the data cache, so the second
                        // loop can remove every contained document as well.
                        ArrayList oContainerDocumentList = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainer(oDocId).getAllDocumentIds();
                        oDocumentList.AddRange(oContainerDocumentList);
                        ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).removeData(oDocId);
                    }

                    for (int i = 0, iCount = oDocumentList.Count; i < iCount; i++)
                    {
                        ccID oDocId = oDocumentList[i] as ccID;
                        ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).removeData(oDocId);
                    }
                }


                // With no folder rows left, the whole screen is cleared; otherwise the current
                // folder row is focused again.
                if (this.GridManager.ContainerGridView.RowCount == 0)
                {
                    this.ClearAllNow();
                }
                else
                {
                    this.GridManager.ContainerGridView.refocusCurrentRow();
                }
            }
            catch (Exception e2)
            {
                ccErrorLogger.logError(ccDigitalDocManagerScreen.sCLASSNAME, "DDCDeleteLineHandler", e2);
            }
            finally
            {
                ccCursor.Default();
            }
        }


        /// <summary>
        /// Passes true, so the new document is shown in the image viewer.
        /// </summary>
        public void DDInsertLineHandler(object sender, EventArgs e)
        {
            try
            {
                this.createDocumentAndDDC(true);
            }
            catch(Exception e2)
            {
                ccErrorLogger.logError(sCLASSNAME, "DDInsertLineHandler(object, EventArgs)", e2);
            }
        }

        /// <summary>
        /// A new folder is created first when no folder row is focused, or when the focused ID is
        /// not in the folder cache or belongs to a sample folder. In the sample case the
        /// in-progress dialog is hidden while the warning box is shown and restored afterwards.
        /// createDocument then reads the focused folder again, so it uses whatever folder is
        /// focused after CreateNewContainer runs.
        /// </summary>
        public acDocument createDocumentAndDDC(bool bSetImageViewer)
        {
            bool bCreateNewFolder = false;

            ccID oNrRowId = this.GridManager.ContainerGridView.FocusedRowId;
            if (oNrRowId != null)
            {
                acContainer oFocusedContainer = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainer(oNrRowId);
                if (oFocusedContainer == null || oFocusedContainer.IsSample)
                {
                    ccInProgressDialog.HideInProgressDialog();
                    MessageBox.Show(ccObjectManager.GetActiveDialog(), "You are trying to create an item in a sample folder.  This is not recommended.  A new folder will automatically be created.", "New Item", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ccInProgressDialog.UnHideInProgressDialog();
                    bCreateNewFolder = true;
                }
            }
            else
            {
                bCreateNewFolder = true;
            }

            if (bCreateNewFolder)
            {
                this.CreateNewContainer();
            }
            return this.createDocument(bSetImageViewer);
        }

        /// <summary>
        /// Returns null and stops the in-progress dialog when no folder is focused; callers must
        /// handle a null document.
        /// </summary>
        private acDocument createDocument(bool bSetImageViewer)
        {
            ccID oContainerID = this.GridManager.ContainerGridView.FocusedRowId;
            if (oContainerID == null)
            {
                MessageBox.Show(this, "Please select a folder to continue.", "Insert Row", MessageBoxButtons.OK, MessageBoxIcon.None);
                ccInProgressDialog.StopInProgressDialog();
                return null;
            }

            return this.CreateDocument(oContainerID, bSetImageViewer);
        }

        /// <summary>
        /// Checks that the given folder is the focused row being worked on, creates the document
        /// through the document grid and stamps its modified time. If the folder is not among the
        /// selected folders, the new document's ID is removed from the document data view's filter.
        /// </summary>
        public acDocument CreateDocument(ccID oContainerID, bool bSetImageViewer)
        {
            GridManager.ContainerGridView.ValidateFocusedRowIsRowBeingWorkedOn(oContainerID);

            acDocument oDoc = this.GridManager.DocumentGridView.createDocument(oContainerID);
            oDoc.getLineItem().DateModified = DateTime.Now;

            if (bSetImageViewer)
            {
                this.setImageViewerImage(oDoc.ID);
            }

            oDoc.populateVisualDisplay();

            if (!GridManager.ContainerGridView.GetSelectedDocumentIDs().Contains(oContainerID))
                GridManager.DocumentDataView.removeFromFilter(oDoc.ID.ToString());

            return oDoc;
        }


        /// <summary>
        /// Delegates archiving to the export manager; it does not use any screen state.
        /// </summary>
        private static void ArchiveHandler(object sender, EventArgs e)
        {
            ccExportManager.ArchiveToNRFile();
        }

        private void copyDocumentsLink_Click(object sender, EventArgs e)
        {
            CopyOrMoveSelectedDocuments(true);
        }

        private void moveDocumentsLink_Click(object sender, EventArgs e)
        {
            CopyOrMoveSelectedDocuments(false);
        }

        /// <summary>
        /// keepOriginals true copies and false moves. The user picks a destination folder, which
        /// may belong to another module. Same-type documents are cloned; other-type destinations
        /// turn each digital document into a new expense record (ccElRec). All writes share one
        /// transaction. On a move the originals are deleted and their export history is moved to
        /// the new IDs.
        /// </summary>
        private void CopyOrMoveSelectedDocuments(bool keepOriginals)
        {
            string operationName = keepOriginals ? "Copy" : "Move";
            string operationInProgressName = keepOriginals ? "Copying" : "Moving";

            // Type changes are allowed, so the destination may be another module's folder; a null
            // result ends the operation before the cursor or the progress dialog changes.
            FolderInfo destInfo = this.GetDestinationFolder(true, operationName + " Document(s)");
            if (destInfo == null)
            {
                return;
            }

            try
            {
                ccCursor.WaitCursor();
                ccInProgressDialog.RunInProgressDialog(operationInProgressName + " Document(s)");
                ccID oContainerId = new ccID(destInfo.ID.ToString());
                // The destination is looked up in the cache for its own document type, so this can
                // be null when that folder is not loaded there.
                acContainer oCopyContainer = ccObjectManager.getContainerCache(destInfo.DocumentType).getContainer(oContainerId);
                // Decides whether documents are converted to expense records or cloned.
                bool bDifferentType = !destInfo.DocumentType.Equals(this.DocumentType);
                bool bManagerScreenHasBeenOpened = ccObjectManager.HasManagerScreenBeenOpened(destInfo.DocumentType);

                // Make sure the view is not in-process
                GridManager.ContainerGridView.DisableGridOperations();
                GridManager.DocumentGridView.DisableGridOperations();


                // A missing destination container is created only through an already opened
                // manager screen of the destination type; otherwise it stays null, and each
                // spawned document is later saved directly with the destination folder ID.
                if (oCopyContainer == null)
                {
                    // We have a copy-to-different-module situation and the parent container hasn't been
                    // created yet...
                    if (bManagerScreenHasBeenOpened)
                    {
                        IManagerScreen destManagerScreen = ccObjectManager.GetManagerScreen(destInfo.DocumentType);
                        oCopyContainer = (acContainer)destManagerScreen.FolderContainer.createDocument(oContainerId);
                        oCopyContainer.insertIntoGrid(true);  // for use later
                    }
                }

                // Activate our grid to enable the Data Changing event so the copy works
                oDigitalDocGrid.Focus();


                // The count is taken before filtering, so the failure message can tell an empty
                // selection from one where every document was already in the destination.
                List<acDocument> docsToMove = GridManager.DocumentGridView.GetSelectedDocuments();
                int numSelectedDocsTotal = docsToMove.Count;

                // For a same-type move, documents already in the destination folder are dropped;
                // i-- makes up for the shift after RemoveAt. Example: A, B, C with B in the
                // destination: at i=1 B is removed, i returns to 0, then rises to 1, and C is
                // checked.
                if (!bDifferentType && !keepOriginals)
                {
                    // Remove any items that would result in the same parent container
                    for (int i = 0; i < docsToMove.Count; i++)
                    {
                        acDocument doc = docsToMove[i];
                        if (doc.ContainerID.ToGuid() == oContainerId.ToGuid())
                        {
                            docsToMove.RemoveAt(i);
                            i--;
                        }
                    }
                }

                if (docsToMove.Count > 0)
                {
                    Dictionary<ccID, ccID> oldToNewDocIdDictionary = null;

                    List<acDocument> spawnedDocs = null;
                    List<acContainer> oParentContainersToSave = null;
                    List<ccID> oOriginalDocIdList = null;

                    try
                    {
                        oldToNewDocIdDictionary = new Dictionary<ccID, ccID>();

                        spawnedDocs = new List<acDocument>();
                        oParentContainersToSave = new List<acContainer>();
                        oOriginalDocIdList = new List<ccID>();

                        // The rollback delegate clears the grids; every write until the commit
                        // belongs to this one transaction.
                        DBConnection.StartTransaction( new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids) );

                        if (bDifferentType)
                        {
                            // Each digital document becomes a new expense record. When a
                            // destination container exists, the record is created through the
                            // expense report screen's folder grid and takes the container's user
                            // ID; otherwise it is built directly with the original's user ID.
                            foreach (acDocument oOriginalDoc in docsToMove)
                            {
                                ccDigitalDoc oOriginalDigitalDoc = (ccDigitalDoc)oOriginalDoc;
                                oOriginalDocIdList.Add(oOriginalDigitalDoc.ID);
                                ccElRec oSpawnedExpense;

                                // First determine if we have a temporary container to save the child under...
                                if (oCopyContainer != null)
                                {
                                    // We have to use the container to enable the NRID generation...
                                    oSpawnedExpense = (ccElRec)((IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen)).GridManager.ContainerGridView.createDocument(oContainerId);
                                    oSpawnedExpense.UserID = oCopyContainer.UserID;
                                }
                                else
                                {
                                    oSpawnedExpense = new ccElRec(oContainerId, oOriginalDigitalDoc.UserID);
                                }

                                // One the way, map over the line item data
                                ccDigitalDocLineItem oDigitalDocLineItem = (ccDigitalDocLineItem)oOriginalDigitalDoc.getLineItem();
                                ccElRecLineItem oElRecLineItem = oSpawnedExpense.getLineItem();

                                // Assigning some well-known fields that are
                                // attached to the same data in both modules...
                                oElRecLineItem.ExpenseCategoryId = oDigitalDocLineItem.ExpenseCategoryId;
                                oElRecLineItem.ClientNameId = oDigitalDocLineItem.ClientNameId;
                                oElRecLineItem.DateModified = oDigitalDocLineItem.DateModified;
                                oElRecLineItem.Personal = oDigitalDocLineItem.Personal;
                                oElRecLineItem.ProjectNameId = oDigitalDocLineItem.ProjectNameId;
                                oSpawnedExpense.DocDate = oDigitalDocLineItem.DocDate;
                                oElRecLineItem.TaxScheduleId = oDigitalDocLineItem.TaxScheduleId;
                                oElRecLineItem.Taxable = oDigitalDocLineItem.UserBool1;
                                oElRecLineItem.Billable = oDigitalDocLineItem.UserBool2;
                                oElRecLineItem.TransactionId = oDigitalDocLineItem.UserText1;

                                // Mapping user-defined lookup value 1 - cash or credit
                                string cash_or_credit = ccObjectManager.getListManager().getList(enumObjectTypes.DigDocUserLookup1Id).GetItemById(oDigitalDocLineItem.DigDocUserLookup1Id).ItemValue;
                                ccID payment_type_id = new ccID("0");
                                if (cash_or_credit.Length > 0)
                                {
                                    payment_type_id = ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId).GetIDByValue(cash_or_credit, true);
                                }
                                oSpawnedExpense.PaymentTypeId = payment_type_id.ToInt();

                                // Mapping user-defined lookup value 2 - vendor name
                                string vendor_name = ccObjectManager.getListManager().getList(enumObjectTypes.DigDocUserLookup2Id).GetItemById(oDigitalDocLineItem.DigDocUserLookup2Id).ItemValue;
                                ccID vendor_id = new ccID("0");
                                if (vendor_name.Length > 0)
                                {
                                    vendor_id = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetIDByValue(vendor_name, true);
                                }
                                oElRecLineItem.VendorNameId = vendor_id.ToInt();
                                if (oElRecLineItem.VendorNameId != 0) // Don't bother if no vendor...
                                {
                                    ccObjectManager.getVendorExpenseCategoryLinkManager().setNewVendorAssociation(new ccID(oElRecLineItem.VendorNameId.ToString()), new ccID(oElRecLineItem.ExpenseCategoryId.ToString()));
                                }


                                // The new record receives the original document's images.
                                oSpawnedExpense.DocumentImageManager.mergeImagesInto(oOriginalDigitalDoc.DocumentImageManager.getImageList());

                                spawnedDocs.Add(oSpawnedExpense);
                            }

                            // Cache any parent containers involved
                            foreach (ccID oIdDocToMove in oOriginalDocIdList)
                            {
                                oParentContainersToSave.Add(ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainerByDocID(oIdDocToMove));
                            }

                            // The list manager is saved inside the transaction, after all lookups
                            // have been mapped.
                            ccObjectManager.getListManager().save();
                        }
                        else
                        {
                            // For same-type destinations each document is cloned and keeps its
                            // user ID; old-to-new IDs are recorded for the export history update
                            // on a move.
                            foreach (acDocument oOriginalDoc in docsToMove)
                            {
                                oOriginalDocIdList.Add(oOriginalDoc.ID);

                                acDocument oDuplicatedDoc = (acDocument)oOriginalDoc.Clone();
                                oDuplicatedDoc.UserID = oOriginalDoc.UserID;
                                spawnedDocs.Add(oDuplicatedDoc);

                                oldToNewDocIdDictionary.Add(oOriginalDoc.ID, oDuplicatedDoc.ID);
                            }

                            // Cache any parent containers involved
                            foreach (ccID oIdDocToMove in oOriginalDocIdList)
                            {
                                oParentContainersToSave.Add(ccObjectManager.getContainerCache(this.DocumentType).getContainerByDocID(oIdDocToMove));
                            }
                        }


                        // Originals are deleted before the copies are pasted, and the deleted IDs
                        // are passed to the post-delete cleanup.
                        if (!keepOriginals)
                        {
                            List<ccID> docIdsThatHaveBeenDeleted = GridManager.DocumentGridView.DeleteDocuments(oOriginalDocIdList, false, true);
                            CleanUpAfterDelete(docIdsThatHaveBeenDeleted);
                        }


                        ccInProgressDialog.SetMessageLine2Text("Pasting");

                        // At this point, the transaction is still open, so we can pre-save everything
                        for(int i = 0, iCount = spawnedDocs.Count; i < iCount; i++)
                        {
                            ccInProgressDialog.SetMessageLine1Text((i + 1) + " of " + iCount);
                            acDocument oSpawnedDoc = spawnedDocs[i];
                            if (oCopyContainer != null)
                            {
                                oCopyContainer.addDocument(oSpawnedDoc);
                            }
                            else
                            {
                                // Otherwise, just save the child...
                                oSpawnedDoc.ContainerID = new ccID(destInfo.ID.ToString());
                                oSpawnedDoc.save();
                                ccLastViewedDocsUtil.addLastViewedDoc(oSpawnedDoc.ID, ccLastViewedDocsUtil.enumDocumentTypes.RECEIPTS);
                            }
                        }


                        ccInProgressDialog.SetMessageLine2Text("Saving");
                        ccInProgressDialog.SetMessageLine1Text("");

                        // .. and the destination container (once all children are 'added'
                        if (oCopyContainer != null)
                        {
                            oCopyContainer.save();
                        }

                        for (int i = 0, iCount = oParentContainersToSave.Count; i < iCount; i++)
                        {
                            acContainer oParentContainer = oParentContainersToSave[i];

                            oParentContainer.save();
                        }

                        // The ID map is filled only on the same-type path, so after a cross-type
                        // move this loop has nothing to update.
                        if (!keepOriginals)
                        {
                            // Attach updated NRIDs to Page History records:
                            foreach (ccID oldId in oldToNewDocIdDictionary.Keys)
                            {
                                ccListManagementUtil.UpdateExportDocumentHistoryToNewDocument(oldId, oldToNewDocIdDictionary[oldId]);
                            }
                        }
                   
                        // Any exception before this commit rolls back and is rethrown; the outer
                        // finally still stops the dialog and cursor.
                        DBConnection.CommitCurrentTransaction();

                    }
                    catch (Exception)
                    {
                        DBConnection.RollBackCurrentTransaction();
                        throw;
                    }

                    // And update the interface...
                    oGridManager.ContainerGridView.createLineNumberCallBack();
                    oGridManager.ContainerGridView.refocusCurrentRow();
                    oGridManager.ContainerGridView.EnableGridOperations();
                    oGridManager.DocumentGridView.EnableGridOperations();

                    if (destInfo.DocumentType != this.DocumentType)
                    {
                        if (oCopyContainer != null)
                        {
                            IManagerScreen destManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen);
                            destManagerScreen.GridManager.ContainerGridView.createLineNumberCallBack();
                            destManagerScreen.GridManager.ContainerGridView.refocusCurrentRow();
                            destManagerScreen.GridManager.ContainerGridView.EnableGridOperations();
                            destManagerScreen.GridManager.DocumentGridView.EnableGridOperations();
                        }
                    }
                }
                else
                {
                    // Reached when nothing is left to copy or move. Example: three selected
                    // documents all in the destination gives a count of 0 and a total of 3, so the
                    // same-folder message is shown. The grids are re-enabled and the progress
                    // dialog hidden before the message box.
                    string failureMessage = "";
                    if (numSelectedDocsTotal == 0)
                    {
                        failureMessage = "Please select one or more documents and try again.";
                    }
                    else
                    {
                        failureMessage = "Please verify that the source and destination folders are not the same and try again.";
                    }

                    oGridManager.ContainerGridView.EnableGridOperations();
                    oGridManager.DocumentGridView.EnableGridOperations();
                    ccInProgressDialog.HideInProgressDialog();
                    System.Windows.Forms.MessageBox.Show("There are no documents to " + operationName.ToLower() + ".  " + failureMessage, operationInProgressName + " Documents Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
            finally
            {
                // Runs on every exit from the try, including the nothing-to-move branch and
                // rethrown errors.
                ccInProgressDialog.StopInProgressDialog();
                ccCursor.ForceDefault();
            }
        }

        /// <summary>
        /// Loads all folders through the facade, then shows the folder chooser, parented to this
        /// screen's parent form, for this screen's document type.
        /// </summary>
        private FolderInfo GetDestinationFolder(bool allowTypeChange, string chooserFormTitle)
        {
            IFolderFactory factory = new DocumentFactoryFacade();
            factory.GetAllFolders();

            FolderChooserPresenter presenter = new FolderChooserPresenter(this.ParentForm, new Inbox.Forms.FolderChooserForm(chooserFormTitle));
            return presenter.GetSelectedFolderInfoFromUser(this.DocumentType, allowTypeChange);
        }

        /// <summary>
        /// Merges the images of all selected documents into the focused one and deletes the others.
        /// At least two rows must be selected, and the focused row must be one of them.
        /// </summary>
        public void DDCombineLineHandler(object sender, EventArgs e)
        {
            try
            {
                int[] a = oGridManager.DocumentGridView.GetSelectedRows();
                int iRowCount = a.Length;
                if (iRowCount <= 1)
                {
                    System.Windows.Forms.MessageBox.Show(this, "Please select multiple documents to combine.", "Combine Documents", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                    return;
                }

                bool bActiveRowFound = false;
                // Keys are row handle + 1; each key holds, in order, the document (index 0), its
                // title text (1) and its date text (2).
                ccMultiValueHashTable oDocs = new ccMultiValueHashTable();
                for (int i = 0; i < iRowCount; i++)
                {
                    int iRowHandle = a[i];
                    DataRow oRow = oGridManager.DocumentDataView[iRowHandle].Row;
                    ccID oDocId = (ccID)oRow[ "nr_row_id" ];
                    ccDigitalDoc oDocument = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getDocumentByDocID(oDocId) as ccDigitalDoc;

                    oDocs.Add(a[i] + 1, oDocument); // 0th row number
                    
                    string docTitle = ((ccDigitalDocLineItem)oDocument.getLineItem()).DocTitle;
                    if (!String.IsNullOrEmpty(docTitle))
                    {
                        string titleLabel = ccObjectManager.getGridDescriptorManager(enumObjectTypes.DigitalDoc).GetDescriptor("DocTitle").DisplayName;
                        docTitle = titleLabel + ": \"" + (docTitle).Trim() + "\"";
                    }
                    else
                    { 
                        docTitle = "";
                    }

                    oDocs.Add(a[i] + 1, docTitle); // 1th row number
                    
                    object oDateVal = ((ccDigitalDocLineItem)oDocument.getLineItem()).DocDate;
                    string dateInfo = "";
                    // A DBNull date leaves the date text empty; any other value is parsed and
                    // shown as a short date after the column's display name.
                    if (oDateVal != DBNull.Value)
                    {
                        string dateLabel = ccObjectManager.getGridDescriptorManager(enumObjectTypes.DigitalDoc).GetDescriptor("DocDate").DisplayName;
                        dateInfo = dateLabel + ": " + DateTime.Parse(oDateVal.ToString()).ToShortDateString();
                    }
                    oDocs.Add(a[i] + 1, dateInfo.Trim()); // 2nd row number

                    if (oGridManager.DocumentGridView.FocusedRowHandle == iRowHandle)
                    {
                        bActiveRowFound = true;
                    }
                }

                if (!bActiveRowFound)
                {
                    System.Windows.Forms.MessageBox.Show(this, "The active row (indicated by an arrow) is not highlighted. Please make sure all the rows you wish to combine are highlighted.", "Combine Documents", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                    return;
                }

                // The dialog is given the selected row count and the label "Document".
                ccCombineLineItemsDialog _dialog = new ccCombineLineItemsDialog(iRowCount, "Document"); // Label replacement for grid label e.g. 'Page' in 'Page 2'
                GridManager.DocumentGridView.UpdateCurrentRow();
                DialogResult r = _dialog.ShowDialog(ccObjectManager.getMDI());

                // Only an OK result changes data. The focused document is found with the same +1
                // key. Example: rows 2, 5 and 7 selected with 5 focused give keys 3, 6 and 8; the
                // document at key 6 is kept, and those at 3 and 8 are merged into it and deleted.
                if (r == DialogResult.OK)
                {


                    ccCursor.WaitCursor();
                    DBConnection.StartTransaction( new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids) );
                    int iFocusedRow = oGridManager.DocumentGridView.FocusedRowHandle;
                    ccDigitalDoc oFirstDoc = (oDocs[iFocusedRow + 1] as ArrayList)[0] as ccDigitalDoc;

                    IDictionaryEnumerator Enumerator = oDocs.GetEnumerator();

                    List<ccID> deletingIDs = new List<ccID>();

                    while (Enumerator.MoveNext())
                    {
                        if ((int)Enumerator.Key != iFocusedRow + 1) // peek count! ... zero based!!
                        {
                            ccDigitalDoc oDoc = (Enumerator.Value as ArrayList)[0] as ccDigitalDoc;
                            deletingIDs.Add(oDoc.ID);
                            oFirstDoc.DocumentImageManager.mergeImagesInto(oDoc.DocumentImageManager.getImageList());
                        }
                    }

                    // Other documents are deleted before the kept one is saved, and both happen
                    // before the commit.
                    this.GridManager.DocumentGridView.DeleteDocuments(deletingIDs, false, true); 
                    #pragma warning restore 612,618

                    oFirstDoc.save();
                    DBConnection.CommitCurrentTransaction();

                    // After the commit the kept document is redisplayed, selected and shown in the
                    // viewer, and the clipboard for the folder type is cleared.
                    oFirstDoc.populateVisualDisplay();
                    oGridManager.DocumentGridView.selectRowByID(oFirstDoc.ID, true);
                    this.setImageViewerImage(oFirstDoc.ID);
                    ccNRClipBoard.clearClipBoardz(enumObjectTypes.DigitalDocContainer);
                }
            }
            catch (Exception e2)
            {
                // Errors are logged and not rethrown; the rollback runs from this catch.
                DBConnection.RollBackCurrentTransaction();
                ccErrorLogger.logError(sCLASSNAME, "DDCombineLineHandler()", e2);
            }
            finally
            {
                ccCursor.ForceDefault();
            }

        }

        /// <summary>
        /// Splits each selected multi-page document into one document per page; the first page
        /// stays with the original.
        /// </summary>
        public void DDSeparateAllLineHandler(object sender, EventArgs e)
        {
            try
            {


                int[] a = oGridManager.DocumentGridView.GetSelectedRows();
                int iRowCount = a.Length;
                if (iRowCount == 0)
                {
                    System.Windows.Forms.MessageBox.Show(this, "Please select a Multi-Page document to separate.", "Separate Multi-Page Document", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                    return;
                }

                ccCursor.WaitCursor();
                for (int i = 0; i < iRowCount; i++)
                {
                    int iRowHandle = a[i];
                    DataRow oRow = oGridManager.DocumentDataView[iRowHandle].Row;
                    ccID oDocId = (ccID)oRow[ "nr_row_id" ];
                    ccDigitalDoc oDocument = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getDocumentByDocID(oDocId) as ccDigitalDoc;

                    int iImageCount = oDocument.DocumentImageManager.ImageCount;
                    // duplicateRows creates ImageCount - 1 new documents. Pages are moved from the
                    // last index down to 1, so deleting a page never shifts the pages still to be
                    // moved. Example: 3 pages: page 2 goes to newDocs[1] and page 1 to newDocs[0],
                    // and the original keeps page 0.
                    if (iImageCount > 1)
                    {
                        ArrayList newDocs = oGridManager.DocumentGridView.duplicateRows(oDocument, iImageCount - 1, true, false);
                        for (int newDocIndex = iImageCount - 1; newDocIndex >= 1; newDocIndex--)
                        {
                            // The image data is disposed after each page, and a collection is
                            // forced before the next one.
                            using (IImageData oImageData = oDocument.DocumentImageManager.getExistingImageData(newDocIndex))
                            {
                                ccDigitalDoc newDoc = newDocs[newDocIndex - 1] as ccDigitalDoc;

                                // Each new document is added to the original's folder before it
                                // takes the page image.
                                acContainer newDocContainer = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainer(oDocument.ContainerID);
                                newDocContainer.addDocument(newDoc);
                                newDoc.DocumentImageManager.mergeImageInto(oImageData);
                                newDoc.populateVisualDisplay();
                                oDocument.DocumentImageManager.delete(newDocIndex, true);
                            }
                            System.GC.Collect();
                        }
                    }
                    else
                    {
                        // A selected document with one page stops the loop here: documents split
                        // earlier stay split, and the final reselect is skipped.
                        System.Windows.Forms.MessageBox.Show(this, "Please select a Multi-Page document to separate.", "Separate Multi-Page Document", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                        return;
                    }
                }
                // Reselects the focused row and shows its image.
                oGridManager.DocumentGridView.selectRowByID(oGridManager.DocumentGridView.FocusedRowId, true);
                this.setImageViewerImage(oGridManager.DocumentGridView.FocusedRowId);
            }
            catch (Exception e2)
            {
                ccErrorLogger.logError(sCLASSNAME, "DDSeparateAllLineHandler()", e2);
            }
            finally
            {
                ccCursor.ForceDefault();
            }

        }
    }
}
