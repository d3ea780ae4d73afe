/*
 * Handles the click, menu and validation events of a business-card (contact) manager form, and
 * implements the screen interfaces through which other code reads its grid selection, searches it
 * and makes it visible. Most handlers wrap their work in try/catch and send any exception to
 * ccErrorLogger with the class name and a handler label, so a failure is logged and the screen
 * stays open. Before the toolbar acts, when the form closes and on Save,
 * ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved runs so that a grid cell still being
 * edited is stored first. Selection queries always read the container grid, whatever source the
 * caller asks for. Search results pass through _contactsFound, which PerformTextSearch sets to 0
 * on no hits and which PerformFullTextSearch shows to the user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.gui.menus;
using com.elmeren.gui.utilities;
using com.elmeren.printing;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.favorites;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Controls;
using MiraTro.Components.Help;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.forms
{
    internal partial class ccContactManagerScreen : Form, IImageViewerHostScreen, MiraTro.Components.Interfaces.IMakeScreenVisible, IPrintDocument, IManagerScreen
    {
        #region Variables
        /// <summary>
        /// Static, so every instance of this screen shares one container; FolderContainer returns
        /// it, and nothing in this file assigns it.
        /// </summary>
        private static ccContactContainer _contactContainer;
        #endregion

        #region ClickHandlers

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // As on the other screens, a value still being edited in a grid cell is saved before
            // the toolbar command acts.
            ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
        }

        /// <summary>
        /// Focus goes to the contact grid and both grid views refocus their current column before
        /// ClearAllData runs; PerformTextSearch does the same refocus pair before it loads results.
        /// </summary>
        private void ClearGridClickHandler(object sender, EventArgs e)
        {
            try
            {
                GridManager.ContactGrid.Focus();
                GridManager.ContainerGridView.refocusCurrentColumn();
                GridManager.DocumentGridView.refocusCurrentColumn();
                ClearAllData(true);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failed clear leaves the grid as
                // it was; the string is only a label in the log.
                ccErrorLogger.logError(sCLASS_NAME, "ClearGridClickHandler(object, ItemClickEventArgs)", ex);
            }
        }

        private void bbiSortContacts_ItemClick(object sender, EventArgs e)
        {
            try
            {
                // The sort dialog works on the container grid view and is modal, with this form as
                // its owner.
                ccSortGrid oSortGrid = new ccSortGrid(_gridManager.ContainerGridView);
                oSortGrid.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "bbiSortContacts_ItemClick(object, ItemClickEventArgs)", ex);
            }
        }

        private void bbiAutoSizeColumnWidths_ItemClick(object sender, EventArgs e)
        {
            try
            {
                _gridManager.ContainerGridView.autoSizeColumnHeaders();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "bbiAutoSizeColumnWidths_ItemClick(object, ItemClickEventArgs)", ex);
            }
        }

        private void bbiGoToRecycleBin_ItemClick(object sender, EventArgs e)
        {
            try
            {
                // The recycle bin form is opened for the RecycleBinContact type, so it deals only
                // with deleted contacts.
                ccRecycleBinzForm oRecycleBin = new ccRecycleBinzForm(enumObjectTypes.RecycleBinContact);
                oRecycleBin.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "bbiGoToRecycleBin_ItemClick()", ex);
            }
        }

        private void ExportContactFileClickHandler(object sender, EventArgs e)
        {
            try
            {
                SaveContactsToNRFile(false);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "ExportContactFileClickHandler(object, ItemClickEventArgs)", ex);
            }
        }

        #region Send Email Handlers
        private void bbiSendEmailToOther_ItemClick(object sender, EventArgs e)
        {
            try
            {
                // The send goes through the MDI parent and passes false with the Contact type;
                // this handler only reports errors.
                ccObjectManager.getMDI().sendToMultipleClients(false, enumObjectTypes.Contact);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "bbiSendEmailToOther_ItemClick(object, ItemClickEventArgs)", ex);
            }
        }


        private void bbiSendEmailToFavoritesX_ItemClick(object sender, EventArgs e)
        {
            // Each favorite menu item carries its favorite's ccID in Tag. This handler has no
            // try/catch, so a bad Tag or a favorite that is not an inEmailFavorite throws out to
            // the caller.
            ToolStripItem oItem = (ToolStripItem)sender;
            ccID oFaveID = (ccID)oItem.Tag;

            inFavorite iFave = ccObjectManager.GetFavoriteManager().getFavorite(oFaveID);
            SendEmailToContact((inEmailFavorite)iFave);
        }
        #endregion

        #region Contact Line Item Validating
        private void oContactLineItem_Validating(object sender, EventArgs e)
        {
            try
            {
                // The quick-contact check runs only while the favorite box is ticked.
                if (chkFavorite.Checked)
                {
                    ValidateContactCanBeQuickContact(true);
                }

                // A blank display name takes the trimmed company name: display name "  " and
                // company " Lakeside Books " give "Lakeside Books". A display name with any text
                // is left alone.
                if (teDisplayName.Text.Trim().Length == 0 && teCompany.Text.Trim().Length > 0)
                {
                    teDisplayName.Text = teCompany.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "oContactLineItem_Validating(object, EventArgs)", ex);
            }
        }
        #endregion

        private void ConfigureSyncClickHandler(object sender, EventArgs e)
        {
            ConfigureContactSync csync = new ConfigureContactSync();
            csync.ShowDialog(this);
            // DoSyncSetup runs after the dialog closes, however the dialog was closed.
            DoSyncSetup();
        }

        private void DeleteNoteClickHandler(object sender, EventArgs e)
        {
            try
            {
                // DELETE
                ccSupplimentalPanel supPanel = pnlxContactNotes.Controls[0] as ccSupplimentalPanel;
                // Controls[0] throws if the notes panel has no child; the catch logs that. If the
                // first child is not a ccSupplimentalPanel, "as" gives null and nothing is
                // cleared.
                if (supPanel != null)
                {
                    // Clearing is left to the panel's own handler, called with the panel as sender
                    // and no event args.
                    supPanel.ClearHandler(supPanel, null);
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "DeleteNoteClickHandler(object, EventArgs)", ex);
            }
        }
        #endregion

        #region Events
        private void ccContactManagerScreen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The pending cell value is saved; the close itself is never cancelled here.
            ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
        }
        #endregion

        #region IMakeScreenVisible members
        /// <summary>
        /// Backed by hasBeenShown, which MakeScreenVisible sets to true.
        /// </summary>
        public bool HasBeenShown
        {
            get { return hasBeenShown; }
            set { hasBeenShown = value; }
        }

        public void MakeScreenVisible()
        {
            base.Show();
            this.BringToFront();
            this.hasBeenShown = true;

            getImageViewer().BroadcastState();
            // Controls are first set for AllStates and then narrowed by how many container rows
            // are selected, so the last call decides the final state.
            EnableOrDisableControlsBasedOnNewState(AppState.AllStates);

            // Three selected rows fall to the default case and give Multiple_Doc_Selected_Grid1;
            // none gives No_Doc_Selected_Grid1.
            switch (_gridManager.ContainerGridView.SelectedRowsCount)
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

            _contactImageViewer.MakeScreenVisible();
        }

        #region Tab Navigation Display Methods
        private void sbtnFullEmail_Click(object sender, EventArgs e)
        {
            string sFullEmailText = teFullEmail.Text.Trim();

            // The text is checked only for being blank; the address itself comes from the focused
            // row's contact, looked up by row ID in the contact container cache.
            if (!sFullEmailText.Equals(""))
            {
                // If that cached line item is not a ccContactLineItem, "as" yields null and null
                // is passed on.
                ccContactLineItem oContactLineItem = ccObjectManager.getContactContainerCache().getDocumentByDocID(_gridManager.ContainerGridView.FocusedRowId).getLineItem() as ccContactLineItem;
                SendEmailToContact(oContactLineItem);
            }
        }

        private void sbtnFullUrl_Click(object sender, EventArgs e)
        {
            string sURL = teFullUrl.Text.Trim();

            if (!sURL.Equals(""))
            {
                if (!sURL.ToLower().StartsWith("http://") && !sURL.ToLower().StartsWith("https://"))
                {
                    sURL = "http://" + sURL;
                }
                Process p1 = new Process();
                p1.StartInfo = new ProcessStartInfo(sURL);
                p1.Start();
            }
        }
        #endregion

        #endregion

        #region IManagerScreen members
        /// <summary>
        /// Only the grid descriptor manager exists on this screen; the form and container
        /// descriptor getters below return null.
        /// </summary>
        public ccGridDescriptorManager getGridDescriptorManager()
        {
            return _cmGridDescriptorManager;
        }

        public ccGridDescriptorManager getFormDescriptorManager()
        {
            return null;
        }

        public ccGridDescriptorManager getContainerDescriptorManager()
        {
            return null;
        }

        public ccDataView getDataView(bool bSelected)
        {
            return null;
        }

        /// <summary>
        /// With bSelected true the selected documents are copied in reverse: a selection list [A,
        /// B, C] comes back as [C, B, A]. Otherwise the grid's list of all visible rows is returned
        /// as is.
        /// </summary>
        public ArrayList getElRecs(bool bSelected)
        {
            if (bSelected)
            {
                ArrayList elRecs = new ArrayList();
                ArrayList selectedList = this.GridManager.ContainerGridView.getSelectedDocuments();
                for (int i = selectedList.Count-1; i > -1; i--)
                {
                    elRecs.Add(selectedList[i]);
                }
                return elRecs;
            }
            return this.GridManager.ContainerGridView.getAllVisibleRows();
        }

        public acContainer getFocusedContainer()
        {
            return null;
        }

        #region Find Control Methods
        private void pnlBasicFindControl_SizeChanged(object sender, EventArgs e)
        {
            // A panel narrower than the find control's iBtnAllRightPosition + 3 gets 20 more
            // pixels of height: with iBottomMostControl at 100, the height is 123 when narrow and
            // 103 when wide.
            if (pnlBasicFindControl.Width < _basicContactManagerFindControl.iBtnAllRightPosition + 3)
            {
                pnlBasicFindControl.Height = _basicContactManagerFindControl.iBottomMostControl + 23;
            }
            else
            {
                pnlBasicFindControl.Height = _basicContactManagerFindControl.iBottomMostControl + 3;
            }
        }
        #endregion

        /// <summary>
        /// Searches the index for contacts only. No hits clear the grid, set _contactsFound to 0
        /// and return false; otherwise the IDs feed an IDListContactFactory for
        /// ProcessFindControlSearch and the method returns true.
        /// </summary>
        public bool PerformTextSearch(string queryText)
        {
            List<ccID> oIDsForQueriedDocuments = ccObjectManager.GetIndexManager().Search(queryText, WorkflowDocumentType.Contact);
            if (oIDsForQueriedDocuments.Count <= 0)
            {
                ClearAllData(true);
                _contactsFound = 0;
                return false;
            }
            else
            {
                _gridManager.ContainerGridView.refocusCurrentColumn();
                _gridManager.DocumentGridView.refocusCurrentColumn();

                IDListContactFactory oFolderFactory = new IDListContactFactory(oIDsForQueriedDocuments);
                ProcessFindControlSearch(oFolderFactory);
                return true;
            }

        }

        public WorkflowDocumentType DocumentType
        {
            get { return WorkflowDocumentType.Contact; }
        }

        /// <summary>
        /// Saving here only stores the value of a grid cell under edit, and always reports success.
        /// </summary>
        public bool Save()
        {
            ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
            return true;
        }

        acManageGrids IManagerScreen.GridManager
        {
            get { return _gridManager; }
        }
        #endregion

        #region IImageViewerHostScreen Members
        public acContainer FolderContainer
        {
            get { return ccContactManagerScreen._contactContainer; }
        }

        /// <summary>
        /// Each get builds a new, empty TabControl; it is not one placed on this form.
        /// </summary>
        public DevComponents.DotNetBar.TabControl InformationTabs
        {
            get
            {
                return new DevComponents.DotNetBar.TabControl();
            }
        }

        #endregion

        #region DocToolManager Methods

        public DevExpress.XtraBars.ItemClickEventHandler BbiSendEmailToFavoritesDelegate
        {
            get { return bbiSendEmailToFavoritesDelegate; }
        }

        public ccID CreateNewContainer()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ccID CreateNewDocument()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// New documents on this screen are always contacts.
        /// </summary>
        public acDocument CreateDocument()
        {
            return CreateContact();
        }

        public void DisplayContainersMissingKeyData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DisplayDocumentsMissingKeyData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ClearAll(bool updateHeaderText)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Tool Button Methods
        /// <summary>
        /// This method should return the docs in the order in which they were selected,
        /// if that order is still intact (within this method).
        /// </summary>
        /// <param name="eGridSelectionSource"></param>
        /// <returns></returns>
        public List<acDocument> GetSelectedDocuments(GridSelectionSource eGridSelectionSource)
        {
            return GetSelectedDocuments(eGridSelectionSource, false);
        }

        public List<acDocument> GetSelectedDocuments(GridSelectionSource eGridSelectionSource, bool bPromptIfNothingSelected)
        {
            List<acDocument> docs = new List<acDocument>();
            // Any other source is replaced by ContainerGrid, so the test below always holds and
            // the container grid is always read.
            if (!eGridSelectionSource.Equals(GridSelectionSource.ContainerGrid))
            {
                eGridSelectionSource = GridSelectionSource.ContainerGrid;
            }

            if (eGridSelectionSource.Equals(GridSelectionSource.ContainerGrid))
            {
                docs = GridManager.ContainerGridView.GetSelectedDocuments();
            }
            // An empty selection is returned as an empty list either way; the dialog appears only
            // when the caller asks for a prompt.
            if (docs.Count == 0)
            {
                if (bPromptIfNothingSelected)
                {
                    ShowNoContactsSelectedDialog();
                }
            }

            return docs;
        }

        /// <summary>
        /// This method should return the doc IDs in the order in which they were selected,
        /// if that order is still intact.
        /// </summary>
        /// <param name="eGridSelectionSource"></param>
        /// <returns></returns>
        public List<ccID> GetSelectedDocumentIDs(GridSelectionSource eGridSelectionSource)
        {
            return GetSelectedDocumentIDs(eGridSelectionSource, false);
        }

        /// <summary>
        /// IDs keep the order of GetSelectedDocuments, and the prompt flag is passed through to it.
        /// </summary>
        public List<ccID> GetSelectedDocumentIDs(GridSelectionSource eGridSelectionSource, bool bPromptIfNothingSelected)
        {
            List<ccID> docIDs = new List<ccID>();
            List<acDocument> docs = GetSelectedDocuments(eGridSelectionSource, bPromptIfNothingSelected);
            foreach (acDocument doc in docs)
            {
                docIDs.Add(doc.ID);
            }

            return docIDs;
        }

        private static void ShowNoContactsSelectedDialog()
        {
            MessageBox.Show("There are currently no Business Cards selected.  Please select one or more Business Cards and try again.", "No Business Cards Selected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        #endregion

        /// <summary>
        /// The send-to button behaves the same as the send-to-other menu item.
        /// </summary>
        private void blbiSendEmailTo_ItemClick(object sender, EventArgs e)
        {
            bbiSendEmailToOther_ItemClick(sender, e);
        }

        #region Item Click Event Handlers

        private void NewContactClickHandler(object sender, EventArgs e)
        {
            CTInsertLineHandler(sender, e);
        }

        private void SendEmailClickHandler(object sender, EventArgs e)
        {
            CTMailLineHandler(sender, e);
        }

        private void SyncClickHandler(object sender, EventArgs e)
        {
            // An unconfigured sync opens the setup dialog rather than syncing; a configured one
            // starts the mechanism chosen by the session's ContactSyncType.
            if (!ccContactSyncManager.IsSyncConfigured())
            {
                ConfigureContactSync sync = new ConfigureContactSync();
                sync.ShowDialog(this);
            }
            else
            {
                ccContactSyncManager.LaunchAppropriateSyncMechanism(ccObjectManager.getUserSession().ContactSyncType);
            }

            // DoSyncSetup runs on both paths.
            DoSyncSetup();
        }

        private void searchToolStrip_RunSearch()
        {
            PerformFullTextSearch();
        }

        public void PerformFullTextSearch()
        {
            bool showSearchMessage;
            // The MDI parent runs the search on this screen's search box text. Only on success is
            // the advanced panel shown, filled with the query text, _contactsFound and the message
            // flag, and then restored.
            if (ccObjectManager.getMDI().PerformFullTextSearch(this.searchToolStripTextEdit, out showSearchMessage))
            {
                ShowAdvancedSearch(true);
                _contactManagerFindControl.SetSearchResultsForFullTextSearch(searchToolStripTextEdit.Text, _contactsFound, showSearchMessage);
                _contactManagerFindControl.RestoreControl();
            }
        }

        private void advancedSearchToolStripButton_Click(object sender, EventArgs e)
        {
            // A minimized find control is restored before it is shown and initialized.
            if (_contactManagerFindControl.Minimized)
                _contactManagerFindControl.Minimized = false;

            ShowAdvancedSearch(true);
            _contactManagerFindControl.Initialize();
            SetAdvancedSearchPanelDefaultHeight();
        }

        public void SetAdvancedSearchPanelDefaultHeight()
        {
            // Fixed default height in pixels, applied after the find control is initialized.
            this.pnlAdvancedSearch.Height = 158;
        }

        private void HelpClickHandler(object sender, EventArgs e)
        {
            HelpPresenter.ShowHelpTopic(this, HelpTopic.BCO);
        }
        #endregion

        /// <summary>
        /// Nothing to pin on this screen.
        /// </summary>
        public void PinItems()
        {
            return;
        }

        public void ShowAdvancedSearch(bool visible)
        {
            // The search panel and its splitter are always shown or hidden together.
            this.pnlAdvancedSearch.Visible = visible;
            this.splSearchContact.Visible = visible;
        }

        #region GridHeaderText Methods

        private void SetContactHeaderText(string sText)
        {
            this.contactHeader.Text = sText;
        }

        private void SetContactCountMessageInGridHeader(int iContactCount)
        {
            // The plural message is appended to the number: 5 gives "5" followed by
            // sBASE_MESSAGE_CONTACTS, while 0 and 1 use their own fixed messages.
            if (iContactCount == 0) { SetContactHeaderText(sBASE_MESSAGE_NO_CONTACTS); }
            else if (iContactCount == 1) { SetContactHeaderText(sBASE_MESSAGE_1CONTACT); }
            else { SetContactHeaderText(iContactCount + sBASE_MESSAGE_CONTACTS); }
        }

        #endregion

        #region Action Items Methods

        private void tcCMContactItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bActionItemsTabIsOpen = false;
            if (ActionItemsTabIsSelected())
            {
                bActionItemsTabIsOpen = true;
            }
            // The action item header shows its links only while the action items tab is selected.
            this.actionItemHeader.LinksVisible = bActionItemsTabIsOpen;
        }

        private bool ActionItemsTabIsSelected()
        {
            // The action items tab is taken to be the first tab, index 0.
            return (tcCMContactItems.SelectedIndex == 0);
        }
        #endregion

        #region TabSwitch Event Handlers
        private void imageToCurrentContactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The image is imported through the active image viewer, and Save then stores any cell
            // still under edit.
            ccObjectManager.getActiveImageViewer().ImportImage();
            Save();
        }
       #endregion

    }
}
