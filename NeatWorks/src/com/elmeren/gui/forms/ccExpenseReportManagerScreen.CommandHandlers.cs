/*
 * Handles the toolbar, menu and context-menu commands of the expense report manager screen, mostly
 * by passing each click on to a helper, a print manager or the export manager. It also sets the
 * comment tab titles from the focused grid column, restores default panel sizes on this screen and
 * its sibling manager screens, and runs the keyword search. The largest piece copies or moves the
 * selected receipts into a chosen folder inside one database transaction, which may be in another
 * module. When the destination folder has another document type, each receipt is turned into a
 * digital document. Grid header count messages are set here as well.
 */
namespace com.elmeren.gui.forms
{
	# region Directives
	using System;
	using System.IO;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Windows.Forms;

    using com.elmeren;
	using com.elmeren.io;
	using com.elmeren.database;
	using com.elmeren.database.factories;
	using com.elmeren.state;
	using com.elmeren.documents;
	using com.elmeren.utilities;
	using com.elmeren.printing;
	using com.elmeren.gui.controls;
	using com.elmeren.gui.controls.findcontrol;
	using com.elmeren.gui.controls.printing;
    using com.elmeren.gui.popupmessages;
	using com.elmeren.gui.utilities;
	using com.elmeren.datamodel;
	using com.elmeren.gui.menus;
	using com.elmeren.containers;
	using com.elmeren.database.utilities;
	using com.elmeren.documents.lineitem;
	using com.elmeren.utilities.import;
	using com.elmeren.utilities.export;
	using com.elmeren.utilities.interfaces;
	using ExportType = com.elmeren.printing.ExportType;

    using MiraTro.Components;
    using MiraTro.Components.Database;
    using MiraTro.Components.Help;
    using MiraTro.Components.Interfaces;
    using MiraTro.Components.Logging;
	#endregion Directives


	internal partial class ccExpenseReportManagerScreen : System.Windows.Forms.Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
	{
		#region Methods

		# region RenameCommentTab
		/// <summary>
		/// Builds a comment tab title from the focused grid cell. For expense reports it is the
		/// container name plus the focused column's display name. For receipts it is "Receipt" plus
		/// the display name, and for the expense category and tax schedule columns it also adds the
		/// focused value. Example: a category column showing "Food &amp; Drink" gives "Receipt -
		/// Category: Food &amp;&amp; Drink".
		/// </summary>
		internal void RenameCommentTab(enumObjectTypes eObjectType)
		{
			string sNewTitle;
			ccGridDescriptor oTempDescriptor;


			switch (eObjectType)
			{
				case enumObjectTypes.ExpenseReport:

					sNewTitle = ccObjectManager.getContainerName();
					// Both a focused column and a focused row are required, or the title stays as
					// the bare container name.
					if (ERManagerGridManager.ContainerGridView.FocusedColumn != null && ERManagerGridManager.ContainerGridView.HasFocusedRow)
					{
						// The display name comes from the container descriptor manager, looked up
						// by the column's FieldName.
						sNewTitle += " - " + ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMContainerDescriptorManager).GetDescriptor(ERManagerGridManager.ContainerGridView.FocusedColumn.FieldName).DisplayName;
					}

					this.tabERCommentPanel.Text = sNewTitle;

					break;
				case enumObjectTypes.ElRec:

					sNewTitle = "Receipt";
					if (ERManagerGridManager.DocumentGridView.FocusedColumn != null && ERManagerGridManager.DocumentGridView.HasFocusedRow)
					{
						oTempDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(ERManagerGridManager.DocumentGridView.FocusedColumn.FieldName);
						// For descriptors with ids 10 and 11 no column suffix is added, so the
						// title stays "Receipt".
						if (oTempDescriptor.DescriptorId != 10 && oTempDescriptor.DescriptorId != 11)
						{
							sNewTitle += " - " + ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(ERManagerGridManager.DocumentGridView.FocusedColumn.FieldName).DisplayName;
							// The FieldName is matched against the enum member names, so the field
							// names must spell those members exactly.
							if (ERManagerGridManager.DocumentGridView.FocusedColumn.FieldName.Equals(enumObjectTypes.ExpenseCategoryId.ToString()) || ERManagerGridManager.DocumentGridView.FocusedColumn.FieldName.Equals(enumObjectTypes.TaxScheduleId.ToString()))
							{
								// Ampersands in the value are doubled so they show as text rather
								// than being read as a mnemonic marker.
								sNewTitle += ": " + ERManagerGridManager.DocumentGridView.FocusedValue.ToString().Replace("&", "&&");
							}
						}
					}

					this.tabReceiptCommentPanel.Text = sNewTitle;

					break;
				// Other object types leave both tab titles unchanged.
				default:
					break;
			}
		}
		#endregion RenameCommentTab


		// *****************************************************************
		private void cmdSendExpenseReport_Click(object sender, System.EventArgs e)
		{
			// Sending reuses the mail line handler with the same sender and event args.
			ERMailLineHandler(sender, e);
		}
		// *****************************************************************
		// *****************************************************************
		private void cmdDeleteExpenseReport_Click(object sender, System.EventArgs e)
		{
			// Focus moves to the expense report grid before the delete runs, so the grid holds
			// focus rather than the toolbar button.
			oERGrid.Focus();
			DeleteExpenseReportLine();
		}
		// *****************************************************************
		// *****************************************************************
		private void cmdCombineReceipts_Click(object sender, System.EventArgs e)
		{
			// The receipt commands below also focus the receipt grid first, then call their
			// helper.
			oReceiptGrid.Focus();
			CombineLine();
		}
		// *****************************************************************
		// *****************************************************************
		private void cmdSplitReceipt_Click(object sender, System.EventArgs e)
		{
			oReceiptGrid.Focus();
			SplitTransaction();
		}
		// *****************************************************************
		private void cmdDeleteReceipt_Click(object sender, System.EventArgs e)
		{
			oReceiptGrid.Focus();
			DeleteReceiptLine();
		}


		// *****************************************************************
		internal void resetScreenLayout()
		{
			// Restores this screen's default panel sizes, then resets the contact, digital
			// document and tax manager screens in turn.
			pnlLeft.Width = 301;
			folderPanel.Height = 144;

			//----------------------------------------------------
			// Shortcut to force resetting of pnlCommentBox to
			// default heights
			//----------------------------------------------------
			if (DisplayAdvancedSearch)
			{
				// The comment box is shorter while advanced search is shown: 100 instead of 150.
				pnlCommentBox.Height = 100;
			}
			else
			{
				pnlCommentBox.Height = 150;
			}

			// An opened contact screen resets itself. For one not yet opened, its defaults are
			// written straight into the user session.
			if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.ContactManagerScreen))
			{
				((ccContactManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen)).resetScreenLayout();
			}
			else
			{
				ccObjectManager.getUserSession().BCO_PnlMainLeftWidth = 447;
				ccObjectManager.getUserSession().BCO_PnlCMGridHeight = 221;
				ccObjectManager.getUserSession().BCO_PnlCMCommentsHeight = 159;
			}


			// The same rule applies to the digital document screen and its session values.
			if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen))
			{
				((ccDigitalDocManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen)).resetScreenLayout();
			}
			else
			{
				ccObjectManager.getUserSession().PnlLeftWidthDD = 444;
				ccObjectManager.getUserSession().PnlDigitalDocContainerHeight = 144;
				ccObjectManager.getUserSession().PnlCommentBoxHeightDD = 150;
			}


			// The tax screen is reset only if it has been opened, and nothing is stored for it
			// otherwise.
			if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.TaxManagerScreen))
			{
				((ccTaxManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.TaxManagerScreen)).resetScreenLayout();
			}
		}
        // *****************************************************************

		#region .   Command Handlers and Helper Methods   .

		#region File Menu
        // *****************************************************************
		private void newFolderToolStripButton_Click(object sender, EventArgs e)
		{
			CreateNewContainer();
		}
		// *****************************************************************
		private void newReceiptToolStripButton_Click(object sender, System.EventArgs e)
		{
			createNewExpenseReportAndDocument(true);
		}
		// *****************************************************************
		#endregion File Menu

		#region Search
		// *****************************************************************
		private void searchToolStrip_RunSearch()
		{
			// The search bar event goes to the public search method so that other callers share
			// one path.
			PerformFullTextSearch();
		}
		// *****************************************************************
		public void PerformFullTextSearch()
		{
			bool originalSearchBarValueSet;

			// The main window runs the search against this screen's text box. Only when it returns
			// true is the find panel activated and the results shown. The out flag is passed on to
			// the find control as is.
			if (ccObjectManager.getMDI().PerformFullTextSearch(searchToolStripTextEdit, out originalSearchBarValueSet) == true)
			{
				this.oAdvancedFindControl_StateChanged(ccFindControl.State.Activated);

				// The label is pluralized from the current receipt count: 1 gives "receipt", while
				// 0 or 3 give "receipts".
				string keywordSearchResultLabel = "receipt";
				if (this._iReceiptCount != 1)
				{
					keywordSearchResultLabel += "s";
				}

				this.oAdvancedFindControl.DisplayKeywordSearchResults(this._iReceiptCount, keywordSearchResultLabel, this.searchToolStripTextEdit.Text, originalSearchBarValueSet);

				// The search panel is resized to the find control's height after the results text
				// is set.
				this.pnlSearch.Height = this.oAdvancedFindControl.ControlHeight;
			}
		}
		// *****************************************************************
		private void helpToolStripButton_Click(object sender, EventArgs e)
		{
            HelpPresenter.ShowHelpTopic(this, HelpTopic.RO);
		}
		// *****************************************************************
		private void advancedSearchToolStripButton_Click(object sender, System.EventArgs e)
		{
			// The keyword text is cleared before the advanced find panel is activated.
			this.searchToolStripTextEdit.Text = string.Empty;
			this.oAdvancedFindControl_StateChanged(ccFindControl.State.Activated);
		}
		#endregion Search

		#region Tools Menu
		// *****************************************************************
		private void iRecycleBinExpenseReports_ItemClick(object sender, System.EventArgs e)
		{
			ccRecycleBinzForm oForm = new ccRecycleBinzForm(enumObjectTypes.RecycleBinExpenseReport);
			oForm.ShowDialog(this);
		}
		// *****************************************************************
		private void iRecycleBinReceipts_ItemClick(object sender, System.EventArgs e)
		{
			ccRecycleBinzForm oForm = new ccRecycleBinzForm(enumObjectTypes.RecycleBinElRec);
			oForm.ShowDialog(this);

			// If the current screen is this one, make its image viewer the active one.
			if (ccObjectManager.getActiveForm() is ccExpenseReportManagerScreen)
			{
				ccObjectManager.setActiveImageViewer(ccObjectManager.ExpenseReportManagerScreen.getImageViewer());
			}
		}
		// *****************************************************************
		private void bsiSortER_ItemClick(object sender, System.EventArgs e)
		{
			ccSortGrid oForm = new ccSortGrid(ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).ContainerGridView);
			oForm.ShowDialog(this);

			//------------------------------------------------
			// After sort grid is closed, check doc grid for
			// rows and enable controls in this screen based
			// on if rows are there or not.
			//------------------------------------------------
			ccGridView docGrid = ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).DocumentGridView;
			// Screen controls are updated only when the receipt grid has rows. An empty grid
			// leaves them as they were.
			if (docGrid.RowCount > 0)
			{
				EnableOrDisableControlsBasedOnNewState(AppState.Doc_Selected_Grid2, docGrid.RowCount);
			}
		}
	    // *****************************************************************
		private void bsiSortReceipts_ItemClick(object sender, System.EventArgs e)
		{
			ccSortGrid oForm = new ccSortGrid(ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).DocumentGridView);
			// The current row is refocused only when the sort dialog returns OK.
			if( oForm.ShowDialog(this) == DialogResult.OK )
				ccObjectManager.ExpenseReportManagerScreen.ERManagerGridManager.DocumentGridView.refocusCurrentRow();
		}
		// *****************************************************************
		private void bbiAutoSizeER_ItemClick(object sender, System.EventArgs e)
		{
			ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).ContainerGridView.autoSizeColumnHeaders();
		}
		// *****************************************************************
		private void bbiAutoSizeRec_ItemClick(object sender, System.EventArgs e)
		{
			ccGridManager.getManageDualGrids(enumObjectTypes.ExpenseReport).DocumentGridView.autoSizeColumnHeaders();
		}
		// *****************************************************************
		private void CopyOrMoveSelectedReceipts(bool keepOriginals)
		{

			// keepOriginals true copies the receipts, and false moves them by deleting the
			// originals after cloning. The two strings form the dialog titles and messages.
			// Example: a move shows "Move Receipt(s)" and then "Moving Receipt(s)".
			string sCopyOrMove = keepOriginals ? "Copy" : "Move";
			string sCopyingOrMoving = keepOriginals ? "Copying" : "Moving";
			FolderInfo selectedFolderInfo = GetDestinationFolder(true, sCopyOrMove + " Receipt(s)");

			// A null folder ends the method before the cursor or progress dialog is touched.
			if (selectedFolderInfo == null)
			{
				return;
			}

			try
			{
				ccCursor.WaitCursor();

				ccInProgressDialog.RunInProgressDialog(sCopyingOrMoving + " Receipt(s)");

				ccID oSelectedContainerID = new ccID(selectedFolderInfo.ID.ToString());
				// The destination container is looked up in the cache for the folder's own
				// document type. It may be null.
				acContainer oSelectedContainer = ccObjectManager.getContainerCache(selectedFolderInfo.DocumentType).getContainer(oSelectedContainerID);
				// Cross-module means the chosen folder's document type differs from this screen's,
				// which turns the copy into a conversion to digital documents.
				bool isCrossModuleCopy = !selectedFolderInfo.DocumentType.Equals(DocumentType);
				bool isDestinationScreenOpened = ccObjectManager.HasManagerScreenBeenOpened(selectedFolderInfo.DocumentType);

				// Both grids of this screen are disabled before any documents are touched. The
				// exception path never turns them back on here.
				GridManager.ContainerGridView.DisableGridOperations();
				GridManager.DocumentGridView.DisableGridOperations();

				// If the container is not cached but its screen is open, it is created through
				// that screen and inserted into its grid. Otherwise it stays null, and copies are
				// later saved with their ContainerID set directly.
				if (oSelectedContainer == null)
				{
					if (isDestinationScreenOpened)
					{
						IManagerScreen selectedFolderContainerScreen = ccObjectManager.GetManagerScreen(selectedFolderInfo.DocumentType);
						oSelectedContainer = (acContainer)selectedFolderContainerScreen.FolderContainer.createDocument(oSelectedContainerID);
						oSelectedContainer.insertIntoGrid(true);
					}
				}

				oReceiptGrid.Focus();

				List<acDocument> receiptsToCopy = GridManager.DocumentGridView.GetSelectedDocuments();
				// The count before filtering is kept so the warning can tell "nothing selected"
				// apart from "everything was already in that folder".
				int countOfSelectedReceiptsBeforeFiltering = receiptsToCopy.Count;

				// Filtering happens only for a same-module move. Copying into the folder a receipt
				// already sits in keeps every receipt.
				if ((!isCrossModuleCopy) && (keepOriginals == false))
				{
					// filter out the selected receipts that belong to the selected destination folder
					for (int i = 0; i < receiptsToCopy.Count; i++)
					{
						acDocument receiptToCopy = receiptsToCopy[i];
						// Containers are compared by Guid, not by ccID instance.
						if (receiptToCopy.ContainerID.ToGuid() == oSelectedContainerID.ToGuid())
						{
							receiptsToCopy.RemoveAt(i);
							// Stepping i back after RemoveAt rechecks the item that shifted into
							// slot i. Example: for [A, B, C] where A and B are in the destination,
							// A is removed, i returns to 0, and B is then checked and removed.
							i--;
						}
					}
				}

				// If the filter leaves nothing, the warning branch runs and no transaction starts.
				if (receiptsToCopy.Count > 0)
				{
					try
					{
						// Maps each original receipt ID to its clone's ID. Entries are added only
						// in the same-module branch.
						Dictionary<ccID, ccID> oExportHistoryLookup = new Dictionary<ccID, ccID>();
						List<acDocument> copiedReceipts = new List<acDocument>();
						List<acContainer> modifiedContainers = new List<acContainer>();

						List<ccID> originalReceiptSourceIDs = new List<ccID>();

						// Everything from here to the commit runs in one transaction, with the
						// main window's rollback handler registered.
						DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

						if (!isCrossModuleCopy)
						{
							// Same module: each receipt is cloned and its UserID copied onto the
							// clone. Dictionary.Add throws on a repeated receipt ID, which leads
							// to the rollback below.
							for (int i = 0; i < receiptsToCopy.Count; i++)
							{
								acDocument oReceiptToCopy = receiptsToCopy[i];

								originalReceiptSourceIDs.Add(oReceiptToCopy.ID);

								acDocument oNewlyCopiedReceipt = (acDocument)oReceiptToCopy.Clone();
								oNewlyCopiedReceipt.UserID = oReceiptToCopy.UserID;
								copiedReceipts.Add(oNewlyCopiedReceipt);
								oExportHistoryLookup.Add(oReceiptToCopy.ID, oNewlyCopiedReceipt.ID);
							}

							// Source containers are gathered once per receipt, so a container
							// holding several selected receipts is listed, and saved, that many
							// times.
							foreach (ccID oReceiptID in originalReceiptSourceIDs)
							{
								modifiedContainers.Add(ccObjectManager.getContainerCache(DocumentType).getContainerByDocID(oReceiptID));
							}
						}
						else
						{
							// Cross module: the foreach casts each selected document to ccElRec,
							// so any other type throws and rolls back.
							foreach (ccElRec oReceiptToCopy in receiptsToCopy)
							{

								originalReceiptSourceIDs.Add(oReceiptToCopy.ID);

								// check if containter exists if yes then attach this doc to that container
								oSelectedContainer = ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).getContainer(oSelectedContainerID);
								ccDigitalDoc oNewlyCopiedDoc = null;

								// An existing container creates the document through the digital
								// document screen's grid, owned by the container's user. Otherwise
								// a standalone document keeps the receipt's user.
								if (oSelectedContainer != null)
								{
									oNewlyCopiedDoc = (ccDigitalDoc)((IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen)).GridManager.ContainerGridView.createDocument(oSelectedContainer.ID);
									oNewlyCopiedDoc.UserID = oSelectedContainer.UserID;
								}
								else
								{
									oNewlyCopiedDoc = new ccDigitalDoc(oSelectedContainerID, oReceiptToCopy.UserID);
								}

								ccElRecLineItem oLineItemOfReceiptToCopy = oReceiptToCopy.getLineItem();
								ccDigitalDocLineItem oLineItemNewlyCopiedDoc = (ccDigitalDocLineItem)oNewlyCopiedDoc.getLineItem();

								// Receipt fields map onto the digital document: Taxable goes to
								// UserBool1, Billable to UserBool2 and TransactionId to UserText1.
								oLineItemNewlyCopiedDoc.ExpenseCategoryId = oLineItemOfReceiptToCopy.ExpenseCategoryId;
								oLineItemNewlyCopiedDoc.ClientNameId = oLineItemOfReceiptToCopy.ClientNameId;
								oLineItemNewlyCopiedDoc.DateModified = oLineItemOfReceiptToCopy.DateModified;
								oLineItemNewlyCopiedDoc.Personal = oLineItemOfReceiptToCopy.Personal;
								oLineItemNewlyCopiedDoc.ProjectNameId = oLineItemOfReceiptToCopy.ProjectNameId;
								oLineItemNewlyCopiedDoc.DocDate = oReceiptToCopy.DocDate;
								oLineItemNewlyCopiedDoc.TaxScheduleId = oLineItemOfReceiptToCopy.TaxScheduleId;
								oLineItemNewlyCopiedDoc.UserBool1 = oLineItemOfReceiptToCopy.Taxable;
								oLineItemNewlyCopiedDoc.UserBool2 = oLineItemOfReceiptToCopy.Billable;
								oLineItemNewlyCopiedDoc.UserText1 = oLineItemOfReceiptToCopy.TransactionId;

								// The payment type is carried over by its text. Its value is read
								// from the receipt list, then looked up by that same text in the
								// first user lookup list. Empty text keeps ID "0".
								string paymentTypeValue = ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId).GetItemById(oReceiptToCopy.PaymentTypeId).ItemValue;

								ccID digDocPaymentTypeID = new ccID("0");
								if (paymentTypeValue.Length > 0)
								{
									digDocPaymentTypeID = ccObjectManager.getListManager().getList(enumObjectTypes.DigDocUserLookup1Id).GetIDByValue(paymentTypeValue, true);
								}
								oLineItemNewlyCopiedDoc.DigDocUserLookup1Id = digDocPaymentTypeID.ToInt();

								// The vendor name is translated the same way into the second user
								// lookup list, with 0 when the name is empty.
								string vendorName = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetItemById(oLineItemOfReceiptToCopy.VendorNameId).ItemValue;
								ccID digDocVendorNameID = new ccID("0");
								if (vendorName.Length > 0)
								{
									digDocVendorNameID = ccObjectManager.getListManager().getList(enumObjectTypes.DigDocUserLookup2Id).GetIDByValue(vendorName, true);
								}
								oLineItemNewlyCopiedDoc.DigDocUserLookup2Id = digDocVendorNameID.ToInt();

								// The receipt's images are merged into the new document.
								oNewlyCopiedDoc.DocumentImageManager.mergeImagesInto(oReceiptToCopy.DocumentImageManager.getImageList());
								copiedReceipts.Add(oNewlyCopiedDoc);
							}

							foreach (ccID oReceiptID in originalReceiptSourceIDs)
							{
								modifiedContainers.Add(ccObjectManager.getContainerCache(enumObjectTypes.ExpenseReport).getContainerByDocID(oReceiptID));
							}

							// The list manager is saved once, after every receipt is converted and
							// still inside the transaction.
							ccObjectManager.getListManager().save();
						}

						if (keepOriginals == false)
						{
							// For a move, the originals are deleted before the copies are pasted,
							// and the IDs returned by the delete drive the cleanup.
							List<ccID> oDeletedDocIDs = GridManager.DocumentGridView.DeleteDocuments(originalReceiptSourceIDs, false, true);
							this.CleanUpAfterDelete(oDeletedDocIDs);
						}

						ccInProgressDialog.SetMessageLine2Text("Pasting");
						receiptsToCopy = copiedReceipts;
						int iSaveCount = receiptsToCopy.Count;
						for (int i = 0, l = iSaveCount; i < l; i++)
						{
							// Progress shows as "1 of 3", "2 of 3" and so on.
							ccInProgressDialog.SetMessageLine1Text((i + 1) + " of " + iSaveCount);

							acDocument oCopiedReceipt = receiptsToCopy[i];

							// With a container, each copy is added to it. Without one, each copy
							// gets the folder ID as its container, is saved alone and is recorded
							// in the last viewed list.
							if (oSelectedContainer != null)
							{
								oSelectedContainer.addDocument(oCopiedReceipt);
							}
							else
							{
								oCopiedReceipt.ContainerID = new ccID(selectedFolderInfo.ID.ToString());
								oCopiedReceipt.save();
								ccLastViewedDocsUtil.addLastViewedDoc(oCopiedReceipt.ID, ccLastViewedDocsUtil.enumDocumentTypes.DIGGY_DIGGY_DOCS);
							}
						}

						ccInProgressDialog.SetMessageLine2Text("Saving");
						ccInProgressDialog.SetMessageLine1Text("");

						// The destination container is saved once after all copies are added, then
						// each source container is saved.
						if (oSelectedContainer != null)
						{
							oSelectedContainer.save();
						}

						for (int i = 0, l = modifiedContainers.Count; i < l; i++)
						{
							acContainer modifiedContainer = modifiedContainers[i];
							modifiedContainer.save();
						}

						// Export history is moved onto the new document IDs only when moving. A
						// copy leaves the history on the originals.
						if (keepOriginals == false)
						{
							foreach (ccID oOldExportHistoryDocID in oExportHistoryLookup.Keys)
							{
								ccListManagementUtil.UpdateExportDocumentHistoryToNewDocument(oOldExportHistoryDocID, oExportHistoryLookup[oOldExportHistoryDocID]);
							}
						}

						DBConnection.CommitCurrentTransaction();
					}
					catch (Exception)
					{
						// The rollback is followed by a rethrow, so the grid re-enabling below is
						// skipped. The outer finally still closes the dialog and resets the
						// cursor.
						DBConnection.RollBackCurrentTransaction();
						throw;
					}

					// After the commit, this screen's folder grid is renumbered and refocused, and
					// both grids are re-enabled.
					oERManagerGridManager.ContainerGridView.createLineNumberCallBack();
					oERManagerGridManager.ContainerGridView.refocusCurrentRow();
					oERManagerGridManager.ContainerGridView.EnableGridOperations();
					oERManagerGridManager.DocumentGridView.EnableGridOperations();

					// When the receipts went to another module's existing container, the digital
					// document screen's grids are refreshed and re-enabled too.
					if ((selectedFolderInfo.DocumentType != DocumentType) && (oSelectedContainer != null))
					{
						IManagerScreen desinationModuleManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.DigitalDocManagerScreen);
						desinationModuleManagerScreen.GridManager.ContainerGridView.createLineNumberCallBack();
						desinationModuleManagerScreen.GridManager.ContainerGridView.refocusCurrentRow();
						desinationModuleManagerScreen.GridManager.ContainerGridView.EnableGridOperations();
						desinationModuleManagerScreen.GridManager.DocumentGridView.EnableGridOperations();
					}
				}
				else
				{
					string sSelectionHint;
					// Example: two receipts are selected and both already sit in the destination
					// folder, so the count is 2 and the same-folder hint is shown.
					if (countOfSelectedReceiptsBeforeFiltering == 0)
					{
						sSelectionHint = "Please select one or more receipts and try again.";
					}
					else
					{
						sSelectionHint = "Please verify that the source and destination folders are not the same and try again.";
					}

					// The progress dialog is hidden before the message box. The grids are
					// re-enabled here because no transaction ran.
					ccInProgressDialog.HideInProgressDialog();
					MessageBox.Show("There are no receipts to " + sCopyOrMove.ToLower() + ".  " + sSelectionHint, sCopyingOrMoving + " Receipts Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					GridManager.ContainerGridView.EnableGridOperations();
					GridManager.DocumentGridView.EnableGridOperations();
				}
			}
			finally
			{
				// This runs on every path once the try is entered, including exceptions from the
				// transaction.
				ccInProgressDialog.StopInProgressDialog();
				ccCursor.ForceDefault();
			}
		}
		// *****************************************************************
		private FolderInfo GetDestinationFolder(bool allowTypeChange, string chooserFormTitle)
		{
			// The receipt folder factory loads all folders before the chooser opens. The chooser
			// is owned by the parent form and uses the given title. The result is filtered by this
			// screen's DocumentType, and may be null.
			IFolderFactory folderFactory = new ReceiptFactoryFacade();
			folderFactory.GetAllFolders();
			ElmeRen.Inbox.Forms.FolderChooserPresenter folderChooser = new ElmeRen.Inbox.Forms.FolderChooserPresenter(this.ParentForm, new Inbox.Forms.FolderChooserForm(chooserFormTitle));
			return folderChooser.GetSelectedFolderInfoFromUser(DocumentType, allowTypeChange);
		}
		// *****************************************************************
		private void bbiAssignReceipts_ItemClick(object sender, System.EventArgs e)
		{
			RecEditLineHandler(sender, e);
		}
		// *****************************************************************
		private void bbiArchive_ItemClick(object sender, System.EventArgs e)
		{
			ccExportManager.ArchiveToNRFile();
		}
		// *****************************************************************
		private void bbiImportFromQuickenAccounts_ItemClick(object sender, System.EventArgs e)
		{
			ccQuickenAccountsForm oForm = new ccQuickenAccountsForm();
			oForm.ShowDialog(this);
		}
		#endregion Tools Menu

		#region Import Menu
		// *****************************************************************
		private void bbiReceiveReceiptFolder_ItemClick(object sender, EventArgs e)
		{
			ReceiveReceiptFolders();
		}
		// *****************************************************************
		private void ReceiveReceiptFolders()
		{
			// Imports files of the expense report type. A failure rolls back the current
			// transaction and is logged, not rethrown.
			try
			{
				ImportManager.ImportDocuments(enumNRFileTypes.ExpenseReports);
			}
			catch (Exception oException)
			{
				DBConnection.RollBackCurrentTransaction();
				ccErrorLogger.logError(GetType().Name, "ReceiveReceiptFolders()", oException);
			}
			finally
			{
				// The progress dialog and cursor are reset whether the import succeeded or failed.
				ccInProgressDialog.StopInProgressDialog();
				ccCursor.ForceDefault();
			}
		}
		#endregion Import Menu

		#region Export Menu
		// *****************************************************************
		private void bbiToNRX_ItemClick(object sender, EventArgs e)
		{
			ccExportManager.ExportToNRFile();
		}
		// *****************************************************************
		private void bbiToCSV_ItemClick(object sender, System.EventArgs e)
		{
			// Each export click makes a new print manager. With no selection type the default
			// scope applies, Containers limits it to the folder grid, and Items to the receipt
			// grid.
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.CSVExport);
		}
		// *****************************************************************
		private void FolderGridExportToCSV_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.CSVExport, ExportSelectionType.Containers);
		}
		// *****************************************************************
		private void ReceiptsGridExportToCSV_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.CSVExport, ExportSelectionType.Items);
		}
		// *****************************************************************
		private void bbiToRTF_ItemClick(object sender, EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.RTFReport);
		}
		// *****************************************************************
		private void FolderGridExportToRTF_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.RTFReport, ExportSelectionType.Containers);
		}
		// *****************************************************************
		private void ReceiptsGridExportToRTF_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.RTFReport, ExportSelectionType.Items);
		}
		// *****************************************************************
		private void bbiAsReportPDF_ItemClick(object sender, EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.PDFReport);
		}
		// *****************************************************************
		private void FolderGridContextExportToReportPDF_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.PDFReport, ExportSelectionType.Containers);
		}
		// *****************************************************************
		private void ReceiptsGridContextExportToReportPDF_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.PDFReport, ExportSelectionType.Items);
		}
		// *****************************************************************
		private void bbiToHTML_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.HTMLReport);
		}
		// *****************************************************************
		private void FolderGridContextToHTML_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.HTMLReport, ExportSelectionType.Containers);
		}
		// *****************************************************************
		private void ReceiptsGridContextToHTML_ItemClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.HTMLReport, ExportSelectionType.Items);
		}
		// *****************************************************************
		private void bbiAsSearchablePDF_ItemClick(object sender, EventArgs e)
		{
			ccExportManager.ExportToPdf();
		}
		// *****************************************************************
		private void bbiToIIF_ItemClick(object sender, System.EventArgs e)
		{
			// The file-format and accounting exports forward the original sender and args to the
			// export manager.
			ccExportManager.ExportUndefinedToIIF_ItemClick(sender, e);
		}
		// *****************************************************************
		private void bbiToOFX_ItemClick(object sender, System.EventArgs e)
		{
			ccExportManager.ExportUndefinedToOFX_ItemClick(sender, e);
		}
		// *****************************************************************
		private void bbiToQIF_ItemClick(object sender, System.EventArgs e)
		{
			ccExportManager.ExportUndefinedToQIF_ItemClick(sender, e);
		}
		// *****************************************************************
		private void bbiDirectlyToQuickBooks_ItemClick(object sender, System.EventArgs e)
		{
			ccExportManager.ExportUndefinedToQBSDK_ItemClick(sender, e);
		}
		// *****************************************************************
		private void bbiToExcel_ItemClick(object sender, System.EventArgs e)
		{
			ccExportManager.ExportUndefinedToXLS_ItemClick(sender, e);
		}
		// *****************************************************************
		#endregion Export Menu

		#region User Menu
		// ****************************************************************
		private void personalizeToolStripButton_Click(object sender, EventArgs e)
		{
            // Personalize opens on the user profiles tab.
            ccObjectManager.getMDI().OpenPersonalizeForm(enumPersonalizeTabs.UserProfiles);
		}
		// ****************************************************************
		private void printToolStripButton_Click(object sender, EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			// Print uses the same initiator as the exports, with the Print type.
			printManager.ImportExportPrintInitiator(ExportType.Print);
		}
		// ****************************************************************
		private void FolderGridPrintContextMenuClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.Print, ExportSelectionType.Containers);
		}
		// ****************************************************************
		private void ReceiptsGridPrintContextMenuClick(object sender, System.EventArgs e)
		{
			ccPrintManager printManager = new ccPrintManager();
			printManager.ImportExportPrintInitiator(ExportType.Print, ExportSelectionType.Items);
		}
		#endregion User Menu

		#endregion .   Command Handlers and Helper Methods   .


		#region Grid Related Methods
		// *****************************************************************
		private void SetFolderCountMessageInGridHeader(int iFolderCount)
		{
			// Header text for 0 is the no-report message and for 1 the singular message. Any other
			// count is prefixed to the plural text, so 5 gives "5" plus sBASE_MESSAGE_ER.
			if (iFolderCount == 0)
			{
				SetFolderHeaderText(sBASE_MESSAGE_NO_ERS);
			}
			else
				if (iFolderCount == 1)
			{
				SetFolderHeaderText(sBASE_MESSAGE_1ER);
			}
			else
			{
				SetFolderHeaderText(iFolderCount + sBASE_MESSAGE_ER);
			}
		}
		// *****************************************************************
		private void SetReceiptCountMessageInGridHeader(int iReceiptCount, string additionalTextAtEndOfMessage)
		{
			// Receipt header text follows the same 0, 1 and many rule, with the extra text added
			// at the end in every case.
			if (iReceiptCount == 0)
			{
				SetReceiptHeaderText(sBASE_MESSAGE_NO_RECEIPTS + additionalTextAtEndOfMessage);
			}
			else
				if (iReceiptCount == 1)
			{
				SetReceiptHeaderText(sBASE_MESSAGE_1RECEIPT + additionalTextAtEndOfMessage);
			}
			else
			{
				SetReceiptHeaderText(iReceiptCount + sBASE_MESSAGE_RECEIPT + additionalTextAtEndOfMessage);
			}
		}
		// *****************************************************************
		private void SetReceiptCountMessageInGridHeader(int iReceiptCount)
		{
			// With no extra text the suffix is empty, so only the count message is shown.
			SetReceiptCountMessageInGridHeader(iReceiptCount, "");
		}
		#endregion Grid Related Methods

		#endregion Methods
	}
}
