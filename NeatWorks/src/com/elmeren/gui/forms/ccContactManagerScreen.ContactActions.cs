/*
 * Contact manager screen logic that builds the contact grid, the action-item grid, the contact
 * image viewer and the information panel when the screen is set up. It then handles the user's
 * contact actions: creating, deleting, mailing, importing from vCard and native files, and
 * exporting selected contacts. Most actions read the focused or selected row of the shared grid
 * manager's contact grid view, look up the contact through the object manager caches, and then
 * refresh the image viewer and the intelligent panels. ValidateSelectedRow points the shared
 * _currentContact field at the selected row, and the image-deletion path depends on that.
 * Initialize must run first, because every handler uses the grid manager, grid controls and image
 * viewer that it assigns.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using MiraTro.Components;
using MiraTro.Components.Logging;
using MiraTro.Components.Database;
using MiraTro.Components.Interfaces;
using System.Windows.Forms;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.favorites;
using com.elmeren.utilities.interfaces;
using com.elmeren.datamodel;
using com.elmeren.state;
using com.elmeren.database;
using com.elmeren.database.factories;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using System.Data;
using com.elmeren.gui.popupmessages;
using com.elmeren.ocr;
using com.elmeren.printing;
using com.elmeren.gui.utilities;
using com.elmeren.gui.controls;
using com.elmeren.gui.menus;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars;
using DevComponents.DotNetBar;
using System.Data.Common;
using com.elmeren.io;
using com.elmeren.utilities.import;
using ObjectManager = com.elmeren.state.ccObjectManager;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Summary description for ccContactManagerScreen.
    /// </summary>
    partial class ccContactManagerScreen : Form, IImageViewerHostScreen, IMakeScreenVisible, IPrintDocument, IManagerScreen
    {
        #region Public methods

        /// <summary>
        /// Initialize function me
        /// </summary>
        internal void Initialize()
        {
            // Each setup step runs inside one try block, so the first exception is logged and all
            // later steps are skipped, leaving the screen only partly wired.
            try
            {
                // The descriptor managers and the grid manager are fetched first because nearly
                // every later step reads the grids and views they hold.
                _cmGridDescriptorManager = com.elmeren.state.ccObjectManager.getGridDescriptorManager(enumObjectTypes.CMGridDescriptorManager);
                _cmInfoDescriptorManager = com.elmeren.state.ccObjectManager.getGridDescriptorManager(enumObjectTypes.CMInfoDescriptorManager);
                _gridManager = ccGridManager.getGridManager(enumObjectTypes.ContactManagerScreen);

                oGridControl = _gridManager.ContactGrid;
                oGridControl.Dock = DockStyle.Fill;
                
                // Edits in the contact grid pass through ContainerGridView_ValidatingEditor, which
                // can reject a quick-contact check.
                _gridManager.ContainerGridView.ValidatingEditor += new BaseContainerValidateEditorEventHandler(ContainerGridView_ValidatingEditor);
                
                _gridManager.ContainerGridView.Columns.View.Images = ObjectManager.getMDI().GridImageList;

                // The vertical scroll tip shows the row_counter field of the row at the scroll
                // position.
                _gridManager.ContainerGridView.VertScrollTipFieldName = "row_counter";
                _gridManager.ContainerDataView.setInternalSortColumnName("er_sort_column");
                // Item validation and, further down, focus changes and line-item changes on the
                // contact grid are routed to handlers on this screen.
                _gridManager.ContainerGridView.setItemValidatingHandler(new GridChangedDelegate(oContactLineItem_Validating));

                chkFavorite.Click += new EventHandler(chkFavorite_Click);

                _contactManagerFindControl.SearchCleared += new EventHandler(_contactManagerFindControl_SearchCleared);
                _contactManagerFindControl.OnMaximized += new EventHandler(_contactManagerFindControl_Maximized);
                _contactManagerFindControl.OnMinimized += new EventHandler(_contactManagerFindControl_Minimized);

                // The basic find control is initialized here, but its events are not subscribed in
                // this method.
                _basicContactManagerFindControl.Initialize();

                pnlCMGrid.Controls.Add(oGridControl);
                oGridControl.BringToFront();
                oAIGridControl = _gridManager.ActionItemGrid;
                oAIGridControl.Dock = DockStyle.Fill;

                _gridManager.DocumentGridView.OptionsView.RowAutoHeight = true;
                _gridManager.DocumentGridView.ViewStylesInfo.Row.WordWrap = true;
                _gridManager.DocumentGridView.ViewStylesInfo.FocusedRow.WordWrap = true;

                _gridManager.DocumentGridView.Columns.View.Images = ObjectManager.getMDI().GridImageList;

                _gridManager.ContainerGridView.ScrollStyle = ScrollStyleFlags.LiveHorzScroll | ScrollStyleFlags.LiveVertScroll;
                _gridManager.DocumentGridView.ScrollStyle = ScrollStyleFlags.LiveHorzScroll | ScrollStyleFlags.LiveVertScroll;

                _gridManager.DocumentDataView.setInternalSortColumnName("er_sort_column");

                tcpActionItems.Controls.Add(oAIGridControl);
                oAIGridControl.BringToFront();
                // The image viewer is bound to the left panel and main splitter and registered as
                // the active viewer, so code that calls ObjectManager.getActiveImageViewer()
                // reaches this instance.
                _contactImageViewer = new ccImageViewer("Contact Image", imageViewerPanel, splMainVert, enumObjectTypes.Contact, PeltaBex.SynoNix.SDK.Interop.ImageProcessing.Instance);
                _contactImageViewer.SubscribeDeleteImageEvent(this);
                com.elmeren.state.ccObjectManager.setActiveImageViewer(_contactImageViewer);
                imageViewerPanel.Controls.Add(_contactImageViewer);
                _contactImageViewer.Dock = DockStyle.Fill;
                _contactImageViewer.BringToFront();
                _contactImageViewer.setControlSettings(pnlMainLeft, splMainVert);
                _gridManager.ContainerGridView.setFocusGainedHandler(new GridChangedDelegate(GridRowChangedHandler));
                _gridManager.ContainerGridView.setLineItemHandler(new RowNumberDelegate(GridContentsChangedHandler));
                SetupMenuItems();
                // The control-enabling manager must be registered before
                // EnableOrDisableControlsBasedOnNewState is called further down, since that method
                // does nothing when no manager is found.
                ObjectManager.BCOControlEnablingManager = new ControlEnablingManager(GetControlEnablingRules(), enumObjectTypes.Contact);
                // The viewer starts empty until a contact row is focused.
                _contactImageViewer.SetImageList(null);
                nbgNameAddress.Expanded = true;
                nbgPhoneInternet.Expanded = true;
                nbgSupplemental.Expanded = true;
                if (ccDPIUtil.ScalingRequired())
                {
                    // The address group box is widened leftward to start at the address button
                    // while its right edge stays put. Example: box Left 120 and button Left 20
                    // give 100, so the box grows by 100 and moves to Left 20, and each field
                    // inside grows by 90.
                    int iFarRightWidth = gbxAddressFields.Left - btnAddress.Left;
                    gbxAddressFields.Width += iFarRightWidth;
                    gbxAddressFields.Left = btnAddress.Left;
                    gbxFullNameFields.Width = gbxAddressFields.Width;
                    gbxFullNameFields.Left = btnAddress.Left;

                    // Adjust CM Intelligent Panel Width for High DPI Scaling.

                    // Address
                    teStreet1.Width += iFarRightWidth - 10;
                    // The second street line and the middle and last name boxes copy the width of
                    // the box above them instead of adding the offset again, so each group stays
                    // the same width.
                    teStreet2.Width = teStreet1.Width;
                    cbeStateId.Width += iFarRightWidth - 10;

                    // Full Name
                    teFirstName.Width += iFarRightWidth - 10;
                    teMiddleName.Width = teFirstName.Width;
                    teLastName.Width = teFirstName.Width;
                }

                // The handler is subscribed before EnableDisableIntelligentPanels, which removes
                // it and adds it back, so it stays subscribed once.
                nbcCMInformation.GroupExpanded += new NavBarGroupEventHandler(nbcCMInformation_GroupExpanded);
                // With no contact rows, the panels are collapsed and disabled even though the
                // groups were expanded just above.
                EnableDisableIntelligentPanels(_gridManager.ContainerGridView.RowCount > 0);

                ToggleNameSubFields(false);
                ToggleAddressSubFields(false);

                // Create grid view drop down menu
                foreach (ToolStripMenuItem menuItem in _gridManager.ContainerGridView.ColumnVisibilityMenuItems)
                {
                    // Each column-visibility item from the grid view is moved into the contact
                    // grid columns drop-down.
                    bsiContactGridColumns.DropDownItems.Add(menuItem);
                }

                // Create CM Information Panel Visibility Drop Down and Context Menu
                ContextMenu cmInfoContextMenu = new ContextMenu();
                List<ToolStripMenuItem> cmInfoVisibilityDropDowns = new List<ToolStripMenuItem>();

                // The counter advances only for descriptors that pass the filter, so it forms a
                // dense index. Example: descriptors A (system), B and C give B index 0 and C index
                // 1. That index is used as the context menu item's Index, the drop-down item's Tag
                // and its name suffix, and the association key, so both click handlers can map an
                // item back to its descriptor.
                int intCounter = 0;

                foreach (ccGridDescriptor gd in _cmInfoDescriptorManager)
                {
                    if (!gd.IsSystem && gd.IsVisibleInVisibilityContextMenu)
                    {
                        MenuItem cmInfoMenuItem = new MenuItem();
                        cmInfoMenuItem.Text = gd.DisplayName;
                        cmInfoMenuItem.Index = intCounter;
                        cmInfoMenuItem.Click += new EventHandler(oInfoPanelContextMenuItem_Click);
                        _cmInfoDescriptorManager.SetMenuItemAssociation(intCounter, gd);
                        ToolStripMenuItem infoPanelBarButtonItem = new ToolStripMenuItem();
                        infoPanelBarButtonItem.Text = gd.DisplayName;
                        infoPanelBarButtonItem.Tag = intCounter;
                        infoPanelBarButtonItem.Name = "oInfoPanelBarButtonItem" + intCounter.ToString();
                        // Both menu entries start with their check state matching the descriptor's
                        // current visibility.
                        cmInfoMenuItem.Checked = gd.IsVisible;
                        infoPanelBarButtonItem.Checked = gd.IsVisible;
                        infoPanelBarButtonItem.Click += new EventHandler(oInfoPanelBarCheckItem_CheckedChanged);
                        cmInfoContextMenu.MenuItems.Add(cmInfoMenuItem);
                        cmInfoVisibilityDropDowns.Add(infoPanelBarButtonItem);
                        intCounter++;
                    }
                }

                pnlCMInformation.ContextMenu = cmInfoContextMenu;

                // Add all CM Information Panel Drop Downs
                foreach (ToolStripMenuItem item in cmInfoVisibilityDropDowns)
                {
                    bsiContactInformationFields.DropDownItems.Add(item);
                }

                // Add to implement personalized gridview keyboard shortucts.
                _gridManager.ContainerGridView.KeyDown += GridView_KeyDown;
                // The document grid's key presses go to the action-item key handler.
                _gridManager.DocumentGridView.KeyDown += ActionItemGridView_KeyDown;

                // The screen starts in the no-document-selected state until a row gets focus.
                EnableOrDisableControlsBasedOnNewState(AppState.No_Doc_Selected_Grid1);

                setupMenuIcons();
                // The send-to-favorites handler is stored in a field here and is not attached to
                // any item in this method.
                bbiSendEmailToFavoritesDelegate = new ItemClickEventHandler(bbiSendEmailToFavoritesX_ItemClick);
                ActivateCommentPanel();
                _gridManager.numberOfRowsChangedDelegateTop = new numberOfRowsChangedDelegate(CMNumberOfRowsChangedDelegate);
                //set up panel height default values if available
                int nLeftPanelWidth = ObjectManager.getUserSession().BCO_PnlMainLeftWidth;
                // Saved panel sizes from the user session are applied only when positive. Zero or
                // negative values keep the designer sizes.
                int nMiddlePanelHeight = ObjectManager.getUserSession().BCO_PnlCMGridHeight;
                int nBottomPanelHeight = ObjectManager.getUserSession().BCO_PnlCMCommentsHeight;
                if (nLeftPanelWidth > 0)
                {
                    pnlMainLeft.Width = nLeftPanelWidth;
                }
                if (nMiddlePanelHeight > 0)
                {
                    pnlCMGrid.Height = nMiddlePanelHeight;
                }
                if (nBottomPanelHeight > 0)
                {
                    pnlCMComments.Height = nBottomPanelHeight;
                }
            }
            catch (Exception e)
            {
                ccErrorLogger.logError(sCLASS_NAME, "Initialize()", e);
            }
        }

        void _contactManagerFindControl_Minimized(object sender, EventArgs e)
        {
            // When the advanced find control is minimized, the search panel auto-sizes to it, and
            // when it is maximized, auto-sizing is turned off.
            pnlAdvancedSearch.AutoSize = true;            
        }

        void _contactManagerFindControl_Maximized(object sender, EventArgs e)
        {
            pnlAdvancedSearch.AutoSize = false;
        }

        void _contactManagerFindControl_SearchCleared(object sender, EventArgs e)
        {
            // Clearing the search in the find control closes the advanced search and reloads every
            // contact.
            CloseAndResetSearch();
        }

        private void CloseAndResetSearch()
        {
            // The advanced search is hidden before the grid is reloaded with all contacts, and the
            // toolbar search text is cleared last.
            this.ShowAdvancedSearch(false);

            ShowAllItems();

            // Reset the search text box.
            this.searchToolStripTextEdit.Text = string.Empty;
        }

        private static void EnableOrDisableControlsBasedOnNewState(AppState state)
        {
            // Uses the enabling manager registered for contacts. If none is registered, the state
            // change is ignored silently.
            ControlEnablingManager _cem = ObjectManager.GetControlEnablingManager(enumObjectTypes.Contact);
            if (_cem != null)
            {
                _cem.UpdateToNewState(state);
            }
        }

        private void chkFavorite_Click(object sender, EventArgs e)
        {
            // Runs only when the checkbox reads unchecked and the focused contact fails the
            // quick-contact check, and then the quick-contact flag is removed.
            if (!chkFavorite.Checked && !IsQuickContactValid())
            {
                RemoveQuickContactFlag(true);
            }
        }

        private void ContainerGridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Only an edit that sets the Favorite column to true is checked. The name and email
            // test reads the focused row's stored values, not the value being edited.
            if (_gridManager.ContainerGridView.FocusedColumn.FieldName.Equals("Favorite") && (bool)e.Value && !IsQuickContactValid())
            {
                // Marking the edit invalid rejects the check. The flag is then cleared and focus
                // goes back to the grid.
                e.Valid = false;
                MessageBox.Show(ObjectManager.getMDI(), "The contact must have either a display name, first name or last name, and an email address entered in order to be a quick contact.\n\nIf you wish for this contact to be a quick contact, please enter the missing information and re-check the quick contact checkbox.", "Missing Required Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.RemoveQuickContactFlag(false);
                oGridControl.Focus();
            }
        }

        internal void resetScreenLayout()
        {
            // These fixed sizes restore the default layout and replace any sizes loaded from the
            // user session in Initialize.
            pnlMainLeft.Width = 447;
            pnlCMGrid.Height = 221;
            pnlCMComments.Height = 159;
        }

        /// <summary>
        /// This method is called when the user selects the "All Items" option 
        /// on the view menu. 
        /// </summary>
        public void ShowAllItems()
        {
            // Which rows appear depends entirely on the factory passed to
            // ProcessFindControlSearch. Here it is the all-contacts factory, and
            // displayLastViewedDocs uses the last-viewed factory.
            AllContactFactory oAllContactsFactory = new AllContactFactory();

            ProcessFindControlSearch(oAllContactsFactory);
        }

        internal void displayLastViewedDocs()
        {
            LastViewedContactFactory _factory = new LastViewedContactFactory();

            ProcessFindControlSearch(_factory);
        }

        /// <summary>
        /// Part of the IimageViewerHost interface methods
        /// </summary>
        /// <returns></returns>
        public ccImageViewer getImageViewer()
        {
            return _contactImageViewer;
        }

        /// <summary>
        /// Called by the image viewer when the user wants to delete a single image
        /// </summary>
        public void DeleteVisibleImage()
        {
            try
            {
                // The finally block stops the progress dialog on every path, including the early
                // return when no row can be validated.
                ccInProgressDialog.RunInProgressDialog("Deleting Image");
                //put this in to make sure the validation on the cell occurs and any changes thus made are saved
                oGridControl.Focus();
                //make sure the data you are working with is correct
                if (!ValidateSelectedRow())
                {
                    return;
                }
                // Order matters here: the image is deleted from the validated contact, the panels
                // are updated for the current row count, pending cell edits are committed, and
                // only then is the viewer refreshed.
                this.PerformDeleteScan();
                this.EnableDisableIntelligentPanels(_gridManager.ContainerGridView.RowCount > 0);
                this.ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
                _contactImageViewer.UpdateImageAfterDeletion();
            }
            finally
            {
                ccInProgressDialog.StopInProgressDialog();
            }
        }

        private void PerformDeleteScan()
        {
            ccInProgressDialog.SetProgressText("Deleting Image");
            _currentContact.DocumentImageManager.delete(_contactImageViewer.CurrentDocumentImagePosition, true);

            // The row is read through ContainerDataView with the grid's first selected row handle,
            // so that handle is taken to match the data view's index. The image was deleted from
            // _currentContact, so this assumes ValidateSelectedRow has just pointed
            // _currentContact at this same row.
            DataRow row = _gridManager.ContainerDataView[_gridManager.ContainerGridView.GetSelectedRows()[0]].Row;
            // The row's Image and AttachedText columns are rewritten from the contact after
            // deletion, so the grid shows the new attachment status.
            row.BeginEdit();
            row["Image"] = _currentContact.getAttachedStatus();
            row["AttachedText"] = _currentContact.getAttachedText();
            row.EndEdit();


            // AcceptChanges marks the refreshed row as unchanged, so this display update is not
            // held as a pending edit. Rows that are detached from their table are skipped.
            if (row.RowState != DataRowState.Detached)
            {
                row.AcceptChanges();
            }
        }

        // Validate the selected row and set the data manager to use the correct row.
        // Return false if validation fails.
        public bool ValidateSelectedRow()
        {
            // A null result is treated as "nothing selected". The focused row, if any, is then
            // selected and the query is repeated once.
            int[] selectedRows = _gridManager.ContainerGridView.GetSelectedRows();
            //if there are no selected rows
            if (selectedRows == null)
            {
                //if there is a focused row handle - the row is selected but NOT returned by GetSelectedRows()
                if (_gridManager.ContainerGridView.FocusedRowHandle >= 0)
                {
                    _gridManager.ContainerGridView.SelectRow(_gridManager.ContainerGridView.FocusedRowHandle);
                    selectedRows = _gridManager.ContainerGridView.GetSelectedRows();
                    if (selectedRows == null)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Only the first selected row is used. Its nr_row_id is looked up in the contact
            // container cache, and the line item of the matching document becomes _currentContact
            // for later calls such as PerformDeleteScan.
            int rowHandle = selectedRows[0];
            DataRow row = _gridManager.ContainerDataView[rowHandle].Row;
            ccID containerID = row["nr_row_id"] as ccID;
            _currentContact = ObjectManager.getContactContainerCache().getContainerByDocID(containerID).getDocument(containerID).getLineItem() as ccContactLineItem;
            return true;
        }

        internal void CTInsertLineHandler(Object sender, EventArgs e)
        {
            try
            {
                // Errors while creating a contact are logged and not rethrown, so the insert
                // command fails without a message to the user.
                CreateContact();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "CTInsertLineHandler", ex);
            }
        }

        public com.elmeren.containers.acContainer CreateContainer(ccID oContainerID)
        {
            // The grid takes focus first so that a cell being edited is validated before a new row
            // is added.
            oGridControl.Focus();
            // The new document is created under the screen's contact container with the given
            // container ID. CreateContact passes null here. The intelligent panels are re-enabled
            // once at least one row exists.
            com.elmeren.containers.ccContact _newContact = (com.elmeren.containers.ccContact)_gridManager.ContainerGridView.createDocument(_contactContainer.ID, oContainerID);

            this.EnableDisableIntelligentPanels(_gridManager.ContainerGridView.RowCount > 0);
            return _newContact;
        }

        internal com.elmeren.containers.ccContact CreateContact()
        {
            return (com.elmeren.containers.ccContact)CreateContainer(null);
        }

        internal void CTMailLineHandler(Object sender, EventArgs e)
        {
            try
            {
                oGridControl.Focus();
                // The focused row's document is looked up in the contact cache. If its line item
                // is not a ccContactLineItem, null is passed on and the mail form opens with no
                // recipients.
                ccContactLineItem _item = ObjectManager.getContactContainerCache().getDocumentByDocID(_gridManager.ContainerGridView.FocusedRowId).getLineItem() as ccContactLineItem;

                SendEmailToContact(_item);

            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "CTMailLineHandler", ex);
            }
        }

        internal void CTDeleteLineHandler(Object sender, EventArgs e)
        {
            try
            {
                oGridControl.Focus();

                // Deleting does nothing when no contacts are selected. The finally block still
                // resets the cursor on that early return.
                List<ccID> oSelectedIDs = _gridManager.ContainerGridView.GetSelectedDocumentIDs();

                if (oSelectedIDs.Count < 1)
                {
                    return;
                }

                ccCursor.WaitCursor();

                // DeleteDocuments returns the IDs that were actually deleted, and only those are
                // cleaned up below. The info panel is emptied whether or not any row was deleted.
                List<ccID> oDeletedIDs = _gridManager.ContainerGridView.DeleteDocuments(oSelectedIDs, true, false);

                _gridManager.InfoPanelDataView.FilterOutAllRows();
                //clean up the rows that don't exist anymore
                if (oDeletedIDs.Count > 0)
                {
                    ArrayList _relatedDocIDs = new ArrayList();
                    int counter, count = oDeletedIDs.Count;
                    for (counter = 0; counter < count; counter++)
                    {
                        ccID _containerID = oDeletedIDs[counter];
                        // Each deleted container's document IDs are collected from the container
                        // cache before its data is removed, so its documents can be cleaned up in
                        // the next loop.
                        ArrayList _tmpDocIDs = ObjectManager.getContainerCache(enumObjectTypes.Contact).getContainer(_containerID).getAllDocumentIds();
                        _relatedDocIDs.AddRange(_tmpDocIDs);
                        ObjectManager.getDataCache(enumObjectTypes.Contact).removeData(_containerID);
                    }

                    //remove the line items from the list
                    int _docIDCounter, _docIDCount = _relatedDocIDs.Count;
                    for (_docIDCounter = 0; _docIDCounter < _docIDCount; _docIDCounter++)
                    {
                        ccID _docID = (ccID)_relatedDocIDs[_docIDCounter];
                        // Each related document is dropped from the document view filter and from
                        // the contact data cache.
                        _gridManager.DocumentDataView.removeFromFilter(_docID.ToString());
                        ObjectManager.getDataCache(enumObjectTypes.Contact).removeData(_docID);
                    }

                    // After deletion, the viewer shows the newly focused contact, or is cleared if
                    // no row has focus.
                    ccID rowID = _gridManager.ContainerGridView.FocusedRowId;
                    if (rowID == null)
                    {
                        _contactImageViewer.SetImageList(null);
                    }
                    else
                    {
                        this.setImageViewerImage(rowID);
                    }
                }

                // An empty grid clears all screen data. Otherwise the current row is focused again
                // so its details reload.
                if (_gridManager.ContainerGridView.RowCount == 0)
                {
                    ClearAllData(true);
                }
                else
                {
                    _gridManager.ContainerGridView.refocusCurrentRow();
                }
                this.EnableDisableIntelligentPanels(_gridManager.ContainerGridView.RowCount > 0);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "CTDeleteLineHandler", ex);
            }
            finally
            {
                ccCursor.Default();
            }
        }

        internal void ActionItemOrNoteDeleteHandler(Object sender, EventArgs args)
        {
            // Tab 0 deletes action items and tab 1 deletes notes. Any other tab index does
            // nothing.
            if (tcCMContactItems.SelectedIndex == 0)
            {
                ActionItemDeleteLineHandler(sender, args);
            }
            else if (tcCMContactItems.SelectedIndex == 1)
            {
                DeleteNoteClickHandler(sender, args);
            }
        }

        internal void ActionItemInsertLineHandler(Object sender, EventArgs e)
        {
            try
            {
                oAIGridControl.Focus();
                // The action item is created for the contact in the focused contact row, and the
                // cell-commit step then saves it.
                _gridManager.DocumentGridView.createDocument(_gridManager.ContainerGridView.FocusedRowId);
                this.ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "ActionItemInsertLineHandler", ex);
            }
        }

        internal void ActionItemDeleteLineHandler(Object sender, EventArgs e)
        {
            try
            {
                oGridControl.Focus();

                List<ccID> oSelectedIDs = _gridManager.DocumentGridView.GetSelectedDocumentIDs();

                if (oSelectedIDs.Count < 1)
                {
                    return;
                }

                // The text becomes plural for more than one selection. Example: three items give
                // "...delete the selected Action Items?". Any answer other than Yes cancels
                // without deleting.
                String sDeleteMsg = "Are you sure you wish to permanently delete the selected Action Item";

                if (oSelectedIDs.Count > 1)
                {
                    sDeleteMsg += "s";
                }

                if (MessageBox.Show(ObjectManager.getMDI(), sDeleteMsg + "?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }

                _gridManager.DocumentGridView.DeleteDocuments(oSelectedIDs, false, true);

                if (_gridManager.DocumentGridView.RowCount > 0)
                {
                    // A focused handle above the remaining row count moves the highlight to the
                    // first row. Otherwise the same handle is highlighted again.
                    if (_gridManager.DocumentGridView.FocusedRowHandle > _gridManager.DocumentGridView.RowCount)
                    {
                        _gridManager.DocumentGridView.highlightRow(0);
                    }
                    else
                    {
                        _gridManager.DocumentGridView.highlightRow(_gridManager.DocumentGridView.FocusedRowHandle);
                    }
                    _gridManager.ActionItemGrid.Focus();
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "ActionItemDeleteLineHandler", ex);
            }
        }

        public void CleanUpAfterDelete(List<ccID> oDeletedIDs)
        {
            // Removes rows deleted elsewhere from the contact grid, then refocuses and updates the
            // panels for the remaining row count.
            _gridManager.ContainerGridView.removeDocuments(oDeletedIDs);
            _gridManager.ContainerGridView.refocusCurrentRow();
            EnableDisableIntelligentPanels(_gridManager.ContainerGridView.RowCount > 0);
        }
        #endregion

        #region Private Methods
        private void setupMenuIcons()
        {
            // The toolbar buttons take their images from the ButtonMenuIndex positions in the
            // shared image list.
            bbiClearGrid.ImageIndex = (int)ButtonMenuIndex.Clear;
            bbiGoToRecycleBin.ImageIndex = (int)ButtonMenuIndex.RecycleBin;
        }

        /// <summary>
        /// Theres no such concept as documents in the cm screen
        /// </summary>
        /// <param name="oContainerID"></param>
        /// <returns></returns>
        public acDocument CreateDocument(ccID oContainerID, bool bSetImageViewer)
        {
            // Always returns null and ignores both arguments.
            return null;
        }

        private void ToggleNameSubFields(bool bVisible)
        {
            gbxFullNameFields.Visible = bVisible;
        }

        private void ToggleAddressSubFields(bool bVisible)
        {
            gbxAddressFields.Visible = bVisible;
        }

        internal void EnableDisableIntelligentPanels(bool bEnabled)
        {
            // The group-expanded handler is detached while the groups are expanded or collapsed in
            // code, so these changes do not trigger it. It is attached again afterwards, which
            // keeps a single subscription.
            nbcCMInformation.GroupExpanded -= new NavBarGroupEventHandler(nbcCMInformation_GroupExpanded);

            nbgNameAddress.Expanded = bEnabled;
            nbgPhoneInternet.Expanded = bEnabled;
            nbgSupplemental.Expanded = bEnabled;
            nbcCMInformation.Enabled = bEnabled;

            nbcCMInformation.GroupExpanded += new NavBarGroupEventHandler(nbcCMInformation_GroupExpanded);
        }

        private void SaveContactsToNRFile(bool bTempFile)
        {
            //test for changes before we save/send
            ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
            // Pending cell edits are committed first, so the export includes them. Export needs at
            // least one row and at least one selected contact, and otherwise the user is told to
            // select items.
            ccGridView SavingGridView = _gridManager.ContainerGridView;

            if (SavingGridView != null)
            {
                if (SavingGridView.DataView.Count > 0 && SavingGridView.GetSelectedDocumentIDs().Count > 0)
                {
                    // Passes the negation of bTempFile as the export flag. After export, the
                    // active image viewer's image list is reset.
                    NativeFileFormatManager.ExportDocuments(SavingGridView.getObjectType(),
                    SavingGridView.GetSelectedDocumentIDs(), !bTempFile);
                    ObjectManager.getActiveImageViewer().ResetImageList();
                }
                else
                {
                    MessageBox.Show(ObjectManager.getMDI(), "There are no selected items.  Please select one or more items to continue.", "Select Data To Save To File");
                }
            }
            else
            {
                MessageBox.Show(ObjectManager.getMDI(), "Please select a grid to continue.", "Select A Grid");
            }
        }

        private void PersonalizeClickHandler(object sender, EventArgs args)
        {
            ObjectManager.getMDI().OpenPersonalizeForm(enumPersonalizeTabs.UserProfiles);
        }

        #region File Import/Export
        private void ImportContactsFromVCard()
        {
            // Only .vcf files are offered. Exceptions from reading the file are not caught here,
            // but the progress dialog is still stopped in the finally block.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "vCard files (*.vcf)|*.vcf";
            dlg.FilterIndex = 0;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    ccInProgressDialog.RunInProgressDialog("Importing Contact");

                    // Each parsed contact is added to ContactContainer and inserted into the grid
                    // one at a time.
                    ArrayList _importedContacts = ccVCardManager.readVCards(_contactContainer, dlg.FileName);
                    ArrayList _indexesToHighlight = new ArrayList();
                    foreach (com.elmeren.containers.ccContact _contact in _importedContacts)
                    {
                        ContactContainer.addDocument(_contact);
                        _contact.insertIntoGrid(true);
                    }

                    if (_indexesToHighlight.Count > 0)
                    {
                        _gridManager.ContainerDataView.setFinalFilter();
                        _gridManager.ContainerDataView.sortGrid(_gridManager.ContainerGridView.getSortedColumns());
                        _gridManager.DocumentDataView.setFinalFilter();
                    }

                    // The focused row is re-focused and highlighted, then the grid is sorted
                    // again. Focus is read again after sorting, because the sort can change which
                    // row the focused handle points to.
                    ccID rowID = _gridManager.ContainerGridView.FocusedRowId;
                    if (rowID != null)
                    {
                        _gridManager.ContainerGridView.refocusCurrentRow();
                        _gridManager.ContainerGridView.highlightRow(_gridManager.ContainerGridView.FocusedRowHandle);
                        _gridManager.ContainerGridView.refocusCurrentColumn();
                    }

                    _gridManager.ContainerDataView.sortGrid(_gridManager.ContainerGridView.getSortedColumns());

                    rowID = _gridManager.ContainerGridView.FocusedRowId;
                    if (rowID != null)
                    {
                        setImageViewerImage(rowID);
                    }
                    else
                    {
                        getImageViewer().SetImageList(null);
                    }

                    // Shared lists are reset, and both grid views rebuild their lists, so the
                    // imported values appear in the grid lists.
                    ccListManager.Reset();
                    _gridManager.ContainerGridView.reinitializeLists();
                    _gridManager.DocumentGridView.reinitializeLists();

                    EnableDisableIntelligentPanels(_gridManager.ContainerGridView.RowCount > 0);
                }
                finally
                {
                    ccInProgressDialog.StopInProgressDialog();
                }
            }
        }
        #endregion

        #region EMail
        private void SendEmailToContact(inEmailFavorite oContactToEmail)
        {
            ArrayList oRecipientsToSendEmailTo = new ArrayList();

            // A null contact opens the mail form with an empty recipient list. A non-null contact
            // is accepted only if both its DisplayName and its email address are non-empty.
            // Otherwise the user is warned and focus returns to the grid.
            if (null == oContactToEmail || ((oContactToEmail.DisplayName.Length > 0) && (oContactToEmail.ContactEmail.Email.Length > 0)))
            {
                if (null != oContactToEmail)
                {
                    oRecipientsToSendEmailTo.Add(oContactToEmail);
                }

                ObjectManager.getMAPIForm().MailToRecipients("", oRecipientsToSendEmailTo);
            }
            else
            {
                MessageBox.Show(ObjectManager.getMDI(), "The contact must have either a display name, first name or last name, and an email address entered in order to send an email.", "Missing Information For Contact");

                oGridControl.Focus();
            }
        }

        #endregion

        #region Receive Contacts

        private void ReceiveContactsFromNRFile()
        {
            try
            {
                // Imports business-card native files and re-sorts the contact grid, then commits
                // pending cell edits. On failure, the current database transaction is rolled back
                // before the error is logged. The progress dialog is stopped in every case.
                ImportManager.ImportDocuments(enumNRFileTypes.BusinessCards);

                _gridManager.ContainerDataView.sortGrid(_gridManager.ContainerGridView.getSortedColumns());
                ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
            }
            catch (Exception ex)
            {
                DBConnection.RollBackCurrentTransaction();
                ccErrorLogger.logError(sCLASS_NAME, "ReceiveContactsFromNRFile()", ex);
            }
            finally
            {
                ccInProgressDialog.StopInProgressDialog();
            }
        }
        #endregion

        #region Contact Validation
        private bool IsQuickContactValid()
        {
            // Returns true when no row is focused or its data row is missing. Otherwise the
            // contact is valid when at least one of DisplayName, FirstName or LastName is
            // non-blank and FullEmail is non-blank after trimming. Example: blank DisplayName and
            // FirstName, LastName "Lee" and a filled FullEmail give true, while a blank FullEmail
            // always gives false.
            ccID rowId = _gridManager.ContainerGridView.FocusedRowId;
            if (rowId != null)
            {
                DataRow row = _gridManager.ContainerGridView.GetDataRow(_gridManager.ContainerGridView.FocusedRowHandle);
                if (row != null)
                {
                    if ((((string)row["DisplayName"]).Trim().Length == 0 && ((string)row["FirstName"]).Trim().Length == 0 && ((string)row["LastName"]).Trim().Length == 0)
                        || ((string)row["FullEmail"]).Trim().Length == 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #endregion
    }
}
