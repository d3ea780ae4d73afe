/*
 * Drives the expense report manager screen's two grids and its user profile panel: a top grid of
 * reports (containers) and a bottom grid of the focused report's receipts (documents).
 * LoadFoundRecordsIntoGrids fills both grids from a factory's results, focuses the first report,
 * shows its receipts sorted with a DateModified key, loads the first receipt's image and writes
 * counts into the grid headers. After that, the row-change handlers keep the user profile panel,
 * the bottom grid's sort, the image viewer and the comment box header in step with the focused
 * rows. The profile panel relies on oControlTable and oControlList, which setupFieldOrders must
 * fill before setUserProfileDisplay and reOrganizeUserVisibleFields read them. Saving writes each
 * dirty report shown in the top grid, and two one-shot timers later reset the saving label and the
 * receipt header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.elmeren.gui.forms {
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data;
    using com.elmeren.datamodel;
    using com.elmeren.gui.events;
    using com.elmeren.utilities;
    using com.elmeren.state;
    using DevExpress.XtraGrid.Views.Grid;
    using com.elmeren.gui.controls;
    using com.elmeren.containers;
    using com.elmeren.utilities.interfaces;
    using MiraTro.Components.Logging;
    using com.elmeren.printing;
    using com.elmeren.user;
    using DevComponents.DotNetBar;
    using com.elmeren.database.factories;
    using MiraTro.Components;
    using com.elmeren.documents;
    using com.elmeren.documents.lineitem;
    using com.elmeren.documents.lineitem.comment;
    using com.elmeren.gui.menus;

    internal partial class ccExpenseReportManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, MiraTro.Components.Interfaces.IMakeScreenVisible
    {
        /// <summary>
        /// Copies the profile's text fields into the panel controls, then applies the profile's
        /// grid descriptors to show or hide each field and relabel it. Each descriptor's FieldName
        /// must have both a control and a label entry in oControlTable, or this loop fails at the
        /// cast or the Visible assignment.
        /// </summary>
        private void setUserProfileDisplay(ccUserProfile oUserProfile)
        {
            FirstName.Text = oUserProfile.FirstName;
            LastName.Text = oUserProfile.LastName;
            Street.Text = oUserProfile.Street;
            City.Text = oUserProfile.City;

            // An ID of zero means no state is set and gives empty text; any other ID is looked up
            // in the shared StateId list and its display value is shown. Country and location
            // below follow the same rule.
            if (oUserProfile.StateId != 0)
                StateId.Text = com.elmeren.state.ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetItemById(oUserProfile.StateId).ItemValue;
            else
                StateId.Text = "";
            PostalCode.Text = oUserProfile.PostalCode;
            POBox.Text = oUserProfile.POBox;
            if (oUserProfile.CountryId != 0)
                CountryId.Text = com.elmeren.state.ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetItemById(oUserProfile.CountryId).ItemValue;
            else
                CountryId.Text = "";
            SSN.Text = oUserProfile.SSN;
            //	UserRoleId
            UserRoleId.Text = "";
            CompanyName.Text = oUserProfile.CompanyName;
            Title.Text = oUserProfile.Title;
            //	LocationNameId
            if (oUserProfile.LocationNameId != 0)
                LocationNameId.Text = com.elmeren.state.ccObjectManager.getListManager().getList(enumObjectTypes.LocationNameId).GetItemById(oUserProfile.LocationNameId).ItemValue;
            else
                LocationNameId.Text = "";

            Web.Text = oUserProfile.Web;
            EmployeeId.Text = oUserProfile.EmployeeId;
            GroupId.Text = oUserProfile.GroupId;
            Phone1.Text = oUserProfile.Phone1;
            CellPhone.Text = oUserProfile.CellPhone;
            FAX.Text = oUserProfile.FAX;
            Email.Text = oUserProfile.Email;

            // Each descriptor pairs a field control with a label named "x" + FieldName + "Label";
            // for example, FieldName "City" pairs the control "City" with the label "xCityLabel".
            foreach (ccGridDescriptor d in oUserProfile.GridDescriptorManager)
            {
                string sField = d.FieldName;
                Control c = (Control) oControlTable[sField];
                Control l = (Control) oControlTable["x" + sField + "Label"];

                c.Visible = d.IsVisible;
                l.Visible = d.IsVisible;

                // Tag holds Boolean.ToString(), so "True" or "False"; reOrganizeUserVisibleFields
                // compares it with Boolean.TrueString to decide which controls go back into the
                // layout.
                c.Tag = d.IsVisible.ToString();
                l.Tag = d.IsVisible.ToString();

                l.Text = d.DisplayName;
            }

            // Only Visible is forced here; FirstName's Tag keeps whatever the descriptor loop
            // wrote, and that Tag is what decides its placement in the next call.
            FirstName.Visible = true;
            reOrganizeUserVisibleFields();
        }

        /// <summary>
        /// Rebuilds the table layout with only the controls tagged "True", in the order of
        /// oControlList, filling row by row. With ColumnCount 4 and six visible controls, they land
        /// at (0,0) through (3,0), then (0,1) and (1,1). Controls tagged "False" are taken out of
        /// the panel entirely, not merely hidden. Every control in oControlList needs a non-null
        /// Tag, because Tag.ToString() is called on each one.
        /// </summary>
        private void reOrganizeUserVisibleFields()
        {
            tableLayoutPanel.Controls.Clear();
            int iCol = 0, iRow = 0;
            foreach (Control c in oControlList)
            {
                if (c.Tag.ToString().Equals(Boolean.TrueString))
                {
                    tableLayoutPanel.Controls.Add(c);
                    tableLayoutPanel.SetCellPosition(c, new TableLayoutPanelCellPosition(iCol, iRow));
                    iCol++;
                    if (iCol >= tableLayoutPanel.ColumnCount)
                    {
                        iCol = 0;
                        iRow++;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of the panel's current children, keeping their order in oControlList
        /// and a name lookup in oControlTable. It must run while the panel still holds every field
        /// control, because reOrganizeUserVisibleFields later clears the panel and re-adds only the
        /// visible ones. Two controls with the same Name make Add throw on the second.
        /// </summary>
        private void setupFieldOrders()
        {
            oControlTable.Clear();
            oControlList.Clear();
            foreach (Control c in tableLayoutPanel.Controls)
            {
                oControlList.Add(c);
                oControlTable.Add(c.Name, c);
            }
        }

        internal void refreshVisibleExpenseReportUserNames()
        {
            //if we are creating a new ERReport, we do not want to process until we have saved the first ER
            try
            {
                // Nothing is rewritten until the manager screen has been opened at least once.
                if (!com.elmeren.state.ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.ExpenseReportManagerScreen))
                    return;

                int iTotal = oERManagerGridManager.ContainerDataView.Count;
                for (int i = 0; i < iTotal; i++)
                {
                    // Each row's nr_row_id resolves its report from the report cache; the report's
                    // UserProfileID resolves the profile whose FullName replaces the UserId cell.
                    DataRow oRow = oERManagerGridManager.ContainerDataView[i].Row;
                    ccExpenseReport oER = (ccExpenseReport)com.elmeren.state.ccObjectManager.getERContainerCache().getContainer(new ccID(oRow["nr_row_id"].ToString()));

                    oRow.BeginEdit();
                    oRow["UserId"] = com.elmeren.state.ccObjectManager.getUserManager().GetUserProfile(oER.UserProfileID).FullName;
                    oRow.EndEdit();
                    // AcceptChanges commits the new name so the row doesn't count as modified;
                    // detached rows are skipped because they are not in a table.
                    if (oRow.RowState != DataRowState.Detached)
                    {
                        oRow.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the loop; rows updated before the failure keep their new names.
                ccErrorLogger.logError(sCLASSNAME, "refreshVisibleExpenseReportUserNames", ex);
            }
        }

        private void ProfileField_Click(object sender, EventArgs e)
        {
            // Focus moves to the tab strip first, then the personalize form opens on its user
            // profiles tab.
            tabInformation.Focus();
            ccObjectManager.getMDI().OpenPersonalizeForm(enumPersonalizeTabs.UserProfiles);
        }

        internal void RefreshUserLists()
        {
            oAdvancedFindControl.RefreshUserLists();
        }

        internal void ReinitializeFindControls()
        {
            oAdvancedFindControl.Initialize();
        }

        internal void showScanWindow(bool bVisible)
        {
            oImageViewer.Visible = bVisible;
        }

        internal int LoadFoundRecordsIntoGrids(IExpenseReportFactory factory, enumObjectTypes objectType)
        {
            // The counters are reset up front, so after an exception the return value reflects
            // only the progress made before it was thrown.
            _iFolderCount = 0;
            _iReceiptCount = 0;
            try
            {
                ccCursor.WaitCursor();
                // If ClearAll(false) reports failure, nothing is loaded and 0 is returned.
                if (ClearAll(false))
                {
                    List<ccExpenseReport> oERs = factory.LoadExpenseReports();

                    bool bFoundExReport = false;
                    int x;

                    // The first pass counts the non-deleted reports, so the second pass can tell
                    // which insert is the last one.
                    for (x = 0; x < oERs.Count; x++)
                    {
                        ccExpenseReport oER = oERs[x];
                        if (!oER.Deleted)
                        {
                            bFoundExReport = true;
                            _iFolderCount++;
                        }
                    }

                    // When every report is deleted or the list is empty, only the headers change,
                    // to the no-results messages.
                    if (!bFoundExReport)
                    {
                        SetFolderHeaderText(sBASE_MESSAGE_NO_ERS);
                        SetReceiptHeaderText(sBASE_MESSAGE_NO_RECEIPTS);
                    }
                    else
                    {
                        // Both views are put into init mode for the bulk insert; the finally block
                        // ends init if an exception leaves either view still loading.
                        oERManagerGridManager.ContainerGridView.BeginInit();
                        oERManagerGridManager.DocumentGridView.BeginInit();

                        //trying to clear all data before we enter new found data
                        oERManagerGridManager.ContainerDataView.clearAllFilters();
                        oERManagerGridManager.DocumentDataView.clearAllFilters();

                        oERManagerGridManager.ContainerDataView.ShowAllLines();
                        oERManagerGridManager.ContainerDataView.sortGrid(oERManagerGridManager.ContainerGridView.getSortedColumns());
                        ERManagerGridManager.ContainerGridView.createLineNumberCallBack();

                        ccExpenseReport oFocusedER = null;
                        int iInserted = 0;

                        for (int i = 0; i < oERs.Count; i++)
                        {
                            oFocusedER = oERs[i];
                            if (!oFocusedER.Deleted)
                            {
                                // True only for the last non-deleted report inserted. With 3
                                // non-deleted reports, only the third insert passes true.
                                iInserted++;
                                bool bClearFilter = ((iInserted == _iFolderCount) ? true : false);
                                oERManagerGridManager.ContainerDataView.insertIntoFilter(oFocusedER.ID.ToString(), -1, false, bClearFilter);
                                // The receipt total adds up VisibleDocuments over all non-deleted
                                // reports, not just the focused one: reports with 2, 0 and 5 give
                                // 7.
                                _iReceiptCount += oFocusedER.VisibleDocuments;
                            }
                        }

                        if (_iFolderCount > 0)
                        {
                            oERManagerGridManager.ContainerGridView.FocusedRowHandle = 0;
                            oERManagerGridManager.ContainerGridView.SelectRow(0);
                        }

                        // If no row is focused, oFocusedER still holds the last report the loop
                        // visited, and the receipts of that report are inserted below.
                        ccID oFocusedERID = oERManagerGridManager.ContainerGridView.FocusedRowId;
                        if (oFocusedERID != null)
                        {
                            RefreshUserProfileForContainer(oFocusedERID);
                            oERManagerGridManager.ContainerGridView.refocusToColumn("row_counter");
                            ccContainerCache oCache = com.elmeren.state.ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport);
                            // The focused report is fetched again from the expense report cache by
                            // its ID, so the bottom grid lists the receipts of the report actually
                            // focused.
                            oFocusedER = oCache.getContainerByDocID(oFocusedERID).getDocument(oFocusedERID) as ccExpenseReport;
                        }

                        if (oFocusedER != null)
                        {
                            foreach (ccID recID in oFocusedER.VisibleDocumentIDs)
                            {
                                // Receipt IDs are added to the bottom filter one by one, without
                                // clearing it first.
                                oERManagerGridManager.DocumentDataView.insertIntoFilter(recID.ToString(), -1, false, false);
                            }
                        }

                        oERManagerGridManager.ContainerGridView.EndInit();
                        oERManagerGridManager.DocumentGridView.EndInit();

                        // Focus and selection are set on the top grid again after EndInit; focus
                        // moves to the current column only when the view doesn't already have it.
                        if (oERManagerGridManager.ContainerGridView.RowCount > 0)
                        {
                            oERManagerGridManager.ContainerGridView.FocusedRowHandle = 0;
                            oERManagerGridManager.ContainerGridView.SelectRow(0);
                            if (!oERManagerGridManager.ContainerGridView.IsFocusedView)
                                oERManagerGridManager.ContainerGridView.refocusCurrentColumn();
                        }

                        // The view's sort columns are cloned, and a DateModified key is added in
                        // descending order when it isn't already present; the clone is then
                        // applied with sortGrid. With a sort on Amount alone, receipts end up
                        // sorted by Amount and then by newest DateModified.
                        ccSortedHashTable oSortedColumns = (ccSortedHashTable)oERManagerGridManager.DocumentGridView.getSortedColumns().Clone();
                        int count = oSortedColumns.Count;
                        bool bFound = false;
                        int i3;
                        for (i3 = 0; i3 < count; i3++)
                        {
                            ccSortedGridColumn oSortedColumn = (ccSortedGridColumn)oSortedColumns.Get(i3);
                            if (oSortedColumn.getSortColumnName().Equals("DateModified"))
                            {
                                bFound = true;
                                break;
                            }
                        }
                        if (!bFound)
                        {
                            oSortedColumns.Add(oERManagerGridManager.DocumentGridView.Columns["DateModified"].FieldName, new ccSortedGridColumn(oERManagerGridManager.DocumentGridView.Columns["DateModified"].FieldName, oERManagerGridManager.DocumentGridView.getGridColumnDataType(oERManagerGridManager.DocumentGridView.Columns["DateModified"].FieldName), DevExpress.Data.ColumnSortOrder.Descending));
                        }
                        oERManagerGridManager.DocumentDataView.sortGrid(oSortedColumns);
                        if (oERManagerGridManager.DocumentGridView.RowCount > 0)
                        {
                            oERManagerGridManager.DocumentGridView.FocusedRowHandle = 0;
                            oERManagerGridManager.DocumentGridView.SelectRow(0);
                        }

                        // The image viewer shows the focused receipt, or is emptied when the
                        // bottom grid has no focused row.
                        ccID oFirstRowID = oERManagerGridManager.DocumentGridView.FocusedRowId;
                        if (oFirstRowID != null)
                        {
                            setImageViewerImage(oFirstRowID);
                            oERManagerGridManager.DocumentGridView.refocusToColumn("row_counter");
                        }
                        else
                        {
                            oImageViewer.SetImageList(null);
                        }

                        // The receipt header turns pale yellow while the " Total Found" count is
                        // displayed; timerRetrieve_Tick later sets it back to white and shows the
                        // visible row count. Stop and Start restart the timer's full interval.
                        receiptHeader.ForeColor = Color.FromArgb(0xff, 0xff, 0x80);

                        SetFolderCountMessageInGridHeader(_iFolderCount);
                        SetReceiptCountMessageInGridHeader(_iReceiptCount, " Total Found");
                        timerRetrieve.Stop();
                        timerRetrieve.Start();
                    }
                    ccCursor.Default();
                }
                else
                {
                    ccCursor.Default();
                    return 0;
                }
            }
            catch (Exception e)
            {
                // ForceDefault is used on failure, where the normal path calls Default.
                ccCursor.ForceDefault();
                ccErrorLogger.logError(sCLASSNAME, "processFindControlSearch", e);
            }
            finally
            {
                if (oERManagerGridManager.ContainerGridView.IsLoading)
                    oERManagerGridManager.ContainerGridView.EndInit();

                if (oERManagerGridManager.DocumentGridView.IsLoading)
                    oERManagerGridManager.DocumentGridView.EndInit();
            }

            // An ExpenseReport query returns the number of non-deleted reports; any other object
            // type returns the summed receipt count.
            if (objectType.Equals(enumObjectTypes.ExpenseReport)) //processing ER query
                return _iFolderCount;
            else //processing ElRec query
                return _iReceiptCount;
        }

        /// <summary>
        /// Expose panel sizes so other code can read the screen's current layout.
        /// </summary>
        internal int getPnlLeftWidth()
        {
            return pnlLeft.Width;
        }

        internal int getPnlExpenseReportHeight()
        {
            return folderPanel.Height;
        }

        internal int getPnlCommentBoxHeight()
        {
            return pnlCommentBox.Height;
        }

        /// <summary>
        /// A save failure is logged, the saving label is hidden and false is returned.
        /// </summary>
        internal bool saveExpenseReports(bool bPromptUser)
        {
            //if we are creating a new ERReport, we do not want to process until we have saved the first ER
            if (!HasBeenShown)
                return true;

            try
            {
                // Saving happens only when the top grid has rows. Before the dirty check, the grid
                // is forced to commit any cell still being edited, so that pending edit counts as
                // a change.
                if (GridManager.ContainerGridView.RowCount > 0)
                {
                    ccCursor.WaitCursor();
                    ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();

                    acContainer oER;
                    // Only the containers shown in the top grid are checked, and each is saved
                    // only when IsDirty.
                    foreach (ccID recordID in GridManager.ContainerGridView.VisibleRowIDs)
                    {
                        oER = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainer(recordID);
                        if (oER.IsDirty)
                        {
                            lblSaving.Text = "";
                            lblSaving.Visible = true;
                            // bSaveTimerOn is false while a save is under way; DoEvents lets the
                            // label paint before save() blocks the UI thread.
                            bSaveTimerOn = false;
                            System.Windows.Forms.Application.DoEvents();

                            oER.save();
                        }
                    }

                    // Once a save has shown the label, bSaveTimerOn is set, and timerSave is
                    // restarted on every call with rows; its tick hides the label.
                    if (lblSaving.Visible && !bSaveTimerOn)
                    {
                        lblSaving.Text = "";
                        Application.DoEvents();
                        bSaveTimerOn = true;
                    }
                    timerSave.Stop();
                    timerSave.Start();

                    // The profile-changed flag is cleared only on this path, that is, when rows
                    // existed and no save threw.
                    bUserProfileChanged = false;
                }
            }
            catch (Exception ex)
            {
                lblSaving.Visible = false;
                ccErrorLogger.logError(sCLASSNAME, "saveExpenseReports", ex, "", false, true);
                // On failure the label is hidden and false is returned; the finally block restores
                // the cursor on every path through the try.
                return false;
            }
            finally
            {
                ccCursor.Default();
            }
            return true;
        }

        internal bool DoesDirtyDataExist()
        {
            // A pending cell edit is committed first, so a change still being typed counts as
            // dirty.
            ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();

            acContainer oER;
            // Returns true at the first dirty report shown in the top grid; reports missing from
            // the cache are skipped. A grid with no rows gives false.
            foreach (ccID recordID in oERManagerGridManager.ContainerGridView.VisibleRowIDs)
            {
                oER = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainer(recordID);
                if (oER != null)
                {
                    if (oER.IsDirty)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One-shot: hides the saving label, clears the save flag and disables the timer until
        /// saveExpenseReports starts it again.
        /// </summary>
        private void timerSave_Tick(object sender, System.EventArgs e)
        {
            lblSaving.Visible = false;
            System.Windows.Forms.Application.DoEvents();
            bSaveTimerOn = false;
            timerSave.Enabled = false;
        }

        /// <summary>
        /// One-shot: replaces the " Total Found" header with the bottom grid's current visible row
        /// count and restores the header color.
        /// </summary>
        private void timerRetrieve_Tick(object sender, System.EventArgs e)
        {
            SetReceiptCountMessageInGridHeader(GridManager.DocumentGridView.VisibleRowCount);
            receiptHeader.ForeColor = Color.White;
            System.Windows.Forms.Application.DoEvents();
            timerRetrieve.Enabled = false;
        }

        private void SetReceiptHeaderText(string sText)
        {
            // Header text is left unchanged whenever _updateHeaderText is false.
            if (!_updateHeaderText)
                return;
            receiptHeader.Text = sText;
        }

        private void SetFolderHeaderText(string sText)
        {
            if (!_updateHeaderText)
                return;
            folderHeader.Text = sText;
        }

        public void SetCommentBoxHeaderText(string sText)
        {
            // Tab names map to header text: "Folder", "Receipt" or empty give the plain prefix,
            // "User Profile" gives "Additional Field Info: User", and any other text such as
            // "Vendor" gives "Additional Field Info: Vendor". sText must not be null.
            if (sText.Equals("Folder") || sText.Equals("Receipt") || sText.Length == 0)
            {
                commentBoxHeader.Text = COMMENT_BOX_HEADER_PREFIX;
                return;
            }

            if (sText.Equals("User Profile"))
            {
                commentBoxHeader.Text = "Additional Field Info: User";
                return;
            }

            commentBoxHeader.Text = "Additional Field Info: " + sText;
        }

        private void TopGridRowChangedHandler(object sender, System.EventArgs e)
        {
            try
            {
                // The sender, not the event args, carries the focus details; a sender of any other
                // type only resets the comment header.
                ccHasFocus oHasFocus = sender as ccHasFocus;
                if (oHasFocus == null)
                {
                    SetCommentBoxHeaderText(string.Empty);
                    return;
                }

                // When the focused cell changes, its descriptor's field name chooses the tab:
                // USERID in any letter case opens the user profile tab, and any other field opens
                // the folder tab. The comment header then follows the chosen tab.
                if (oHasFocus.EventType == enumEventType.CellFocusChange)
                {
                    if (getContainerDescriptorManager().GetDescriptorByID(oHasFocus.DescriptorID).FieldName.ToUpper() == "USERID")
                        tabInformation.SelectedTabIndex = (int)enumInformationTabs.UserProfile;
                    else
                        tabInformation.SelectedTabIndex = (int)enumInformationTabs.Folder;
                    SetCommentBoxHeaderText((tabInformation.SelectedTab).Text);
                }

                // Everything below runs only when the focused row has changed; a cell move within
                // the same row stops here.
                if (!oHasFocus.RowChanged)
                    return;

                ccCursor.WaitCursor();
                RefreshCurrentUserProfile();
                // For the new report, the receipts are re-sorted with the same DateModified rule
                // used in LoadFoundRecordsIntoGrids, and the focused receipt's image is shown.
                // This is skipped while the bottom grid is still loading.
                if (oERManagerGridManager.DocumentGridView.RowCount > 0 && !oERManagerGridManager.DocumentGridView.IsLoading)
                {
                    ccSortedHashTable oSortedColumns = (ccSortedHashTable)oERManagerGridManager.DocumentGridView.getSortedColumns().Clone();
                    int count = oSortedColumns.Count;
                    bool bFound = false;
                    int i;
                    for (i = 0; i < count; i++)
                    {
                        ccSortedGridColumn oSortedColumn = (ccSortedGridColumn)oSortedColumns.Get(i);
                        if (oSortedColumn.getSortColumnName().Equals("DateModified"))
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        oSortedColumns.Add(oERManagerGridManager.DocumentGridView.Columns["DateModified"].FieldName, new ccSortedGridColumn(oERManagerGridManager.DocumentGridView.Columns["DateModified"].FieldName, oERManagerGridManager.DocumentGridView.getGridColumnDataType(oERManagerGridManager.DocumentGridView.Columns["DateModified"].FieldName), DevExpress.Data.ColumnSortOrder.Descending));
                    }
                    oERManagerGridManager.DocumentDataView.sortGrid(oSortedColumns);

                    ccID oFirstRowID = oERManagerGridManager.DocumentGridView.FocusedRowId;
                    if (oFirstRowID == null)
                        oImageViewer.SetImageList(null);
                    else
                        setImageViewerImage(oFirstRowID);
                }
                else
                {
                    // With no receipts to show, both the image and the receipt comment panel are
                    // cleared.
                    oImageViewer.SetImageList(null);
                    ReceiptCommentPanel.Controls.Clear();
                }

                RenameCommentTab(enumObjectTypes.ElRec);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "TopGridRowChangedHandler", ex);
            }
            finally
            {
                // The cursor is reset on every exit, including the early returns that happen
                // before WaitCursor is called.
                ccCursor.Default();
            }
        }

        private void TopGridContentsChangedHandler(object sender, System.EventArgs e)
        {
            try
            {
                // Any change to the top grid's contents enables the image viewer buttons for the
                // selected-document state of the first grid.
                oImageViewer.SetButtonEnabler(AppState.Doc_Selected_Grid1, true);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "TopGridContentsChangedHandler", ex);
            }
        }

        private void BottomGridRowChangedHandler(object sender, System.EventArgs e)
        {
            try
            {
                ccHasFocus oHasFocus = sender as ccHasFocus;
                if (oHasFocus == null)
                {
                    SetCommentBoxHeaderText(string.Empty);
                    return;
                }

                // A cell move in the bottom grid only updates the comment header from the tab
                // already selected; it never switches tabs.
                if (oHasFocus.EventType == enumEventType.CellFocusChange)
                {
                    SetCommentBoxHeaderText(tabInformation.SelectedTab.Text);
                }

                if (!oHasFocus.RowChanged)
                    return;

                // When the row changes, the image viewer switches to the newly focused receipt.
                ccID oID = oHasFocus.getRowId();

                setImageViewerImage(oID);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "BottomGridRowChangedHandler", ex);
            }
        }

        private static void BottomGridValidatingHandler(object sender, System.EventArgs e)
        {
            try
            {
                // Static, so it works only through ccObjectManager and the row behind the sender.
                ccHasFocus oHasFocus = sender as ccHasFocus;
                if (oHasFocus == null)
                    return;
                // Handle setValue directives to set the category when the vendor's value is changed in the grid
                if (oHasFocus.DescriptorID == 32)
                {
                    // The edited cell's text is looked up as a vendor name; when the text matches
                    // no vendor, nothing is changed.
                    ccID oVendorID = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetIDByValue(oHasFocus.getFieldValue().ToString());

                    //	Find a corresponding category.
                    //	If found set the category in the line item associated with the receipt, to be changed in the db and the grid's contents.
                    //	If not found, verify the combination exists.
                    if (oVendorID != null) // there is a vendorname record
                    {
                        ccID oExCatID = ccObjectManager.getVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryID(oVendorID);	//the association between category and vendorname
                        // A category ID of 0 counts as no category, the same as a null link; for
                        // example, a vendor linked to category 0 takes the else branch below.
                        if (oExCatID != null && oExCatID.ToInt() != 0)	// if there is a category, and it is not 'none' ...
                        {
                            // The receipt is located through its report: the row's nr_row_id finds
                            // the report in the cache, then the receipt document, then its line
                            // item.
                            ccID oElRecID = oHasFocus.getRow()["nr_row_id"] as ccID;
                            acContainer oCont = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainerByDocID(oElRecID);
                            acDocument oElRec = oCont.getDocument(oElRecID);
                            acLineItem oLI = oElRec.getLineItem();
                            ((ccElRecLineItem)oLI).VendorNameId = oVendorID.ToInt();

                            ccListItem oExpCat = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).getValueById(oExCatID);
                            // The vendor is written to the line item before this check, so a
                            // deleted or missing category still leaves the new vendor in place.
                            if (oExpCat != null && !oExpCat.Deleted)	// the setting of the value won't work if the ExpenseCategory is deleted
                            {
                                ((ccElRecLineItem)oLI).ExpenseCategoryId = oExpCat.ID.ToInt();
                                oElRec.populateVisualDisplay();
                            }
                        }
                        else // if there is 'none' or an 'empty string' in the grid for 'category', and non-empty string for 'vendor'
                        {
                            // The existing category text of the row is resolved to an ID and
                            // passed with the vendor to verifyVendorsExpenseCategoryLink.
                            if (oHasFocus.getRow()["ExpenseCategoryId"] != null && oHasFocus.getRow()["ExpenseCategoryId"].ToString().Length > 0)
                            {
                                oExCatID = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetIDByValue(oHasFocus.getRow()["ExpenseCategoryId"].ToString());
                                ccObjectManager.getVendorExpenseCategoryLinkManager().verifyVendorsExpenseCategoryLink(oVendorID, oExCatID);
                            }
                        }
                    }
                }
                // Handle setVendor directives to set the vendor column in the bottom grid according to the bottom grid 'expense category' cell.
                else if (oHasFocus.DescriptorID == 33)
                {
                    // The row's vendor text is read as it currently stands; the link check runs
                    // only when the vendor text is non-empty and the new category text resolves to
                    // a category ID.
                    object objVendorID = oHasFocus.getRow()["VendorNameId"];

                    //	When the expense category column changes value
                    //	- verify that:
                    //	- vendorname exists,
                    //	- category exists,
                    //	- create an association(vendor, category), if necessary
                    if (objVendorID != null && objVendorID.ToString().Length > 0 &&
                        ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetIDByValue(oHasFocus.getFieldValue().ToString()) != null &&
                        !oHasFocus.getFieldValue().ToString().Equals(""))
                    {
                        // Both names are resolved to IDs before the vendor-category link is
                        // verified.
                        ccID oVendorID2 = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetIDByValue(objVendorID.ToString());
                        ccObjectManager.getVendorExpenseCategoryLinkManager().verifyVendorsExpenseCategoryLink(oVendorID2, ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetIDByValue(oHasFocus.getFieldValue().ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "BottomGridValidatingHandler", ex);
            }
        }

        private void numberOfRowsChangedDelegateTop(int iCurrentNumber)
        {
            // Forwards the top grid's new row count into the folder header.
            SetFolderCountMessageInGridHeader(iCurrentNumber);
        }

        private void numberOfRowsChangedDelegateBottom(int iCurrentNumber)
        {
            // Forwards the bottom grid's new row count into the receipt header.
            SetReceiptCountMessageInGridHeader(iCurrentNumber);
        }

        private void ContainerGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Marking the key as handled keeps the grid from acting on Delete itself; the
                // delete routine for the report line runs instead.
                e.Handled = true;
                DeleteExpenseReportLine();
            }
        }

        private void DocumentGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete in the bottom grid is routed the same way, to the receipt-line delete.
                e.Handled = true;
                DeleteReceiptLine();
            }
        }

        private void ContainerGridView_GotFocus(object sender, System.EventArgs e)
        {
            // Only the receipt tab is switched away from; the user profile and comment tabs stay
            // as they are.
            if (tabInformation.SelectedTabIndex == (int)enumInformationTabs.Receipt)
                tabInformation.SelectedTabIndex = (int)enumInformationTabs.Folder;
        }

        private void DocumentGridView_GotFocus(object sender, System.EventArgs e)
        {
            // Focusing the bottom grid always brings up the receipt tab.
            tabInformation.SelectedTabIndex = (int)enumInformationTabs.Receipt;
        }

        private void cmdPin_Click(object sender, System.EventArgs e)
        {
            PinItems();
        }

        public void PinItems()
        {
            // Toggles pinning: when every row is pinned, clearAndSelectAll(false) is called;
            // otherwise clearAndSelectAll(true) is called, but only if the grid has rows.
            if (GridManager.ContainerGridView.AreAllRowsPinned())
            {
                oERManagerGridManager.ContainerGridView.clearAndSelectAll(false);
            }
            else
            {
                if (oERManagerGridManager.ContainerGridView.RowCount > 0)
                    oERManagerGridManager.ContainerGridView.clearAndSelectAll(true);
            }
        }

        internal void SetPinContextMenuItemText()
        {
            // The menu text flips with the pin state, using the container name; with a name "X" it
            // reads "Un-Pin All Xs" or "Pin All Xs".
            if (GridManager.ContainerGridView.AreAllRowsPinned())
                oERManagerGridManager.ContainerGridView.getMenuContext().MenuItems[iPinAllMenuIndex].Text = string.Format("Un-Pin All {0}s", ccObjectManager.getContainerName());
            else
                oERManagerGridManager.ContainerGridView.getMenuContext().MenuItems[iPinAllMenuIndex].Text = string.Format("Pin All {0}s", ccObjectManager.getContainerName());
        }

        private ArrayList getUnsortedElRecs(bool bSelected)
        {
            // Requires a focused top row, whose report supplies the full document list.
            ccID containerID = oERManagerGridManager.ContainerGridView.FocusedRowId;
            acDocument containerDocument = ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainerByDocID(containerID).getDocument(containerID);
            acContainer container = (acContainer)containerDocument;
            ArrayList sortedElRecs = container.getAllDocuments();
            ArrayList elRecs;
            // Selected receipts are returned exactly as the grid gives them; otherwise the visible
            // rows are intersected with the report's documents through getDocumentIntersection.
            if (bSelected)
            {
                elRecs = oERManagerGridManager.DocumentGridView.getSelectedDocuments();
                return elRecs;
            }
            else
            {
                elRecs = oERManagerGridManager.DocumentGridView.getAllVisibleRows();
            }
            return ccGeneralUtil.getDocumentIntersection(elRecs, sortedElRecs, true);
        }

        private ccDataView getDataViewFromElRecs(IList oList)
        {
            // Builds a separate view over the same receipt table, filtered to the IDs of the given
            // documents and sorted like the bottom grid's view, so the shared view is left
            // untouched.
            ccDataView oDataView = new ccDataView(oERManagerGridManager.DocumentDataTable);
            oDataView.clearAllFilters();

            List<ccID> oIDList = new List<ccID>();
            foreach (acDocument oDoc in oList)
            {
                oIDList.Add(oDoc.ID);
            }
            oDataView.insertIntoFilter(oIDList, 0, false, true);
            oDataView.Sort = oERManagerGridManager.DocumentDataView.Sort;

            return oDataView;
        }

        private void tabInformation_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            try
            {
                // The static comment panel pointer is switched to the panel of the new tab, and
                // the matching grid has forceCellSet called when it has a focused row.
                if (e.NewTab.Name.Equals("tabReceiptCommentPanel"))
                {
                    acComment.CurrentCommentPanel = ReceiptCommentPanel;
                    if (ERManagerGridManager.DocumentGridView.HasFocusedRow)
                        ERManagerGridManager.DocumentGridView.forceCellSet();
                }
                else if (e.NewTab.Name.Equals("tabERCommentPanel"))
                {
                    acComment.CurrentCommentPanel = ERCommentPanel;
                    if (ERManagerGridManager.ContainerGridView.HasFocusedRow)
                        ERManagerGridManager.ContainerGridView.forceCellSet();
                }

                // Opening the user profile tab reloads the profile of the focused report.
                if (e.NewTab.Name.Equals("tabUserProfile"))
                {
                    RefreshCurrentUserProfile();
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "tabInformation_SelectedTabChanged()", ex);
            }
        }

        public void RefreshCurrentUserProfile()
        {
            // Does nothing when the top grid has no focused row.
            ccID oID = oERManagerGridManager.ContainerGridView.FocusedRowId;
            if (oID != null)
                RefreshUserProfileForContainer(oID);
        }

        private void RefreshUserProfileForContainer(ccID oID)
        {
            // The report comes from the report cache by ID, its UserProfileID gives the profile,
            // and setUserProfileDisplay fills the panel from that profile.
            ccExpenseReport oExpenseReport = (ccExpenseReport)ccObjectManager.getERContainerCache().getContainer(oID);
            setUserProfileDisplay(ccObjectManager.getUserManager().GetUserProfile(oExpenseReport.UserProfileID));
        }
    }
}
